using System.Diagnostics;

namespace Utilizr
{
    /// <summary>
    /// Lets an action run at most once per interval; calls that come sooner are dropped.
    /// </summary>
    public class RateLimiter
    {
        private readonly long _intervalMs;
        private readonly Stopwatch _sinceLast = new Stopwatch();
        private readonly object _lock = new object();

        public RateLimiter(long intervalMs)
        {
            _intervalMs = intervalMs;
        }

        public void ExecuteActionDrop(Async.Action action)
        {
            lock (_lock)
            {
                if (_sinceLast.IsRunning && _sinceLast.ElapsedMilliseconds < _intervalMs)
                    return;
                _sinceLast.Restart();
            }
            action();
        }
    }
}
