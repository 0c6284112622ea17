using System.Threading;

namespace GUI.Win.Util
{
    /// <summary>
    /// Named signals by which other processes of the user's session hand the app work.
    /// </summary>
    public static class Mutexes
    {
        /// <summary>
        /// Set when the web shield handed over a domain to allow (in Switches or
        /// WebshieldStoredSwitches); the web shield page then asks the user to confirm it.
        /// </summary>
        public static EventWaitHandle WebShieldWhitelist { get; } = new EventWaitHandle(false, EventResetMode.AutoReset, "Security.WebShieldWhitelist");

        /// <summary>
        /// Brings the main window up.
        /// </summary>
        public static EventWaitHandle ShowApp { get; } = new EventWaitHandle(false, EventResetMode.AutoReset, "Security.ShowApp");

        /// <summary>
        /// Shows the offer of the evaluation trial.
        /// </summary>
        public static EventWaitHandle StartTrial { get; } = new EventWaitHandle(false, EventResetMode.AutoReset, "Security.StartTrial");

        /// <summary>
        /// Waits for the handle to be signalled.
        /// </summary>
        public static bool SafeWaitOne(this WaitHandle handle, int millisecondsTimeout = Timeout.Infinite)
        {
            return handle.WaitOne(millisecondsTimeout);
        }
    }
}
