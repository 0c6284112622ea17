using System.Linq;
using System.Windows;

namespace Utilzr.WPF.Util
{
    public static class WindowHelper
    {
        /// <summary>
        /// Whether one of the app's windows has the focus; safe to call from any thread.
        /// </summary>
        public static bool ApplicationIsActive()
        {
            var app = Application.Current;
            if (app == null)
                return false;

            return app.Dispatcher.CheckAccess() ? IsActive(app) : app.Dispatcher.Invoke(() => IsActive(app));
        }

        private static bool IsActive(Application app)
        {
            return app.Windows.OfType<Window>().Any(w => w.IsActive);
        }
    }
}
