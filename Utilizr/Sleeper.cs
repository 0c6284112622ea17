using System.Threading;

namespace Utilizr
{
    /// <summary>
    /// Pauses the calling thread, for waits a user should see (progress, animations).
    /// </summary>
    public static class Sleeper
    {
        public static void Sleep(int milliseconds)
        {
            Thread.Sleep(milliseconds);
        }
    }
}
