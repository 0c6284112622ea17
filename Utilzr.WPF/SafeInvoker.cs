using System;
using System.Windows.Threading;
using Utilizr.Logging;

namespace Utilzr.WPF
{
    public static class SafeInvoker
    {
        /// <summary>
        /// Runs the action on the dispatcher's thread: at once when already there, otherwise
        /// synchronously through Invoke. Without a dispatcher (no application) it runs in place.
        /// An exception from the action is logged, not thrown.
        /// </summary>
        public static void SafeInvoke(this Dispatcher dispatcher, Action action)
        {
            try
            {
                if (dispatcher == null || dispatcher.CheckAccess())
                    action();
                else if (!dispatcher.HasShutdownStarted)
                    dispatcher.Invoke(action);
            }
            catch (Exception ex)
            {
                Log.Exception(nameof(SafeInvoker), ex);
            }
        }
    }
}
