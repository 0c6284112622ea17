using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace GUI.Win.Util
{
    /// <summary>
    /// Estimates the percent done of a task made of segments. Finished segments count in full;
    /// the running one counts by its elapsed time against its estimate, held below its end until
    /// it is reported done. While started, a timer moves Percent smoothly toward that estimate.
    /// </summary>
    public class SSProgressEstimator
    {
        private const int TickMilliseconds = 100;

        private readonly object _lock = new object();
        private readonly List<ProgressEstimatorSegment> _segments = new List<ProgressEstimatorSegment>();
        private int _segmentsDone;
        private DateTime _segmentStartedUtc;
        private bool _finished;
        private double _percent;
        private Timer _timer;

        public event EventHandler PercentChanged;

        public double Percent
        {
            get { lock (_lock) return _percent; }
        }

        public void AddSegments(params ProgressEstimatorSegment[] segments)
        {
            lock (_lock) _segments.AddRange(segments);
        }

        public void ClearSegments()
        {
            lock (_lock)
            {
                _segments.Clear();
                _segmentsDone = 0;
            }
        }

        public void Start()
        {
            lock (_lock)
            {
                _finished = false;
                _segmentsDone = 0;
                _segmentStartedUtc = DateTime.UtcNow;
                _timer?.Dispose();
                _timer = new Timer(_ => Tick(), null, 0, TickMilliseconds);
            }
        }

        /// <summary>
        /// Counts the next segments as done; the timer moves Percent up to them.
        /// </summary>
        public void SegmentDoneWithAnimation(int segments)
        {
            lock (_lock)
            {
                _segmentsDone = Math.Min(_segments.Count, _segmentsDone + segments);
                _segmentStartedUtc = DateTime.UtcNow;
            }
        }

        /// <summary>
        /// The timer moves Percent up to 100 and then stops.
        /// </summary>
        public void FinishedWithAnimation()
        {
            lock (_lock)
            {
                _finished = true;
                if (_timer == null)
                    _timer = new Timer(_ => Tick(), null, 0, TickMilliseconds);
            }
        }

        /// <summary>
        /// Stops the timer and sets Percent to 100 when finished, or back to 0 when not.
        /// </summary>
        public void Finished(bool finished)
        {
            lock (_lock)
            {
                _finished = finished;
                StopTimer();
                SetPercent(finished ? 100 : 0);
            }
        }

        private void Tick()
        {
            lock (_lock)
            {
                if (_timer == null) return;
                var target = Estimate();
                SetPercent(Math.Abs(target - _percent) < 0.5 ? target : _percent + (target - _percent) / 2);
                if (_finished && _percent >= 100)
                    StopTimer();
            }
        }

        private double Estimate()
        {
            if (_finished) return 100;
            long total = _segments.Sum(p => p.EstimatedMilliseconds);
            if (total <= 0) return 0;
            double done = _segments.Take(_segmentsDone).Sum(p => p.EstimatedMilliseconds);
            if (_segmentsDone < _segments.Count)
            {
                long current = _segments[_segmentsDone].EstimatedMilliseconds;
                done += Math.Min((DateTime.UtcNow - _segmentStartedUtc).TotalMilliseconds, current * 0.9);
            }
            return done * 100 / total;
        }

        private void StopTimer()
        {
            _timer?.Dispose();
            _timer = null;
        }

        /// <summary>
        /// Called under the lock, so listeners hear the changes in the order they were made.
        /// </summary>
        private void SetPercent(double percent)
        {
            if (_percent == percent) return;
            _percent = percent;
            PercentChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
