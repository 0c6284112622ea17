using System;

namespace Utilizr.Logging
{
    public static class EventHandlerEx
    {
        /// <summary>
        /// Calls every handler in turn; a handler that throws is logged and the others still run,
        /// so an event raised from native code never lets an exception out.
        /// </summary>
        public static void SafeInvoke<T>(this EventHandler<T> handler, object sender, T args)
        {
            foreach (EventHandler<T> each in handler.GetInvocationList())
            {
                try
                {
                    each(sender, args);
                }
                catch (Exception ex)
                {
                    Log.Exception(ex);
                }
            }
        }
    }
}
