using System;
using System.Windows;
using System.Windows.Media;

namespace Utilzr.WPF.Extension
{
    public static class VisualEx
    {
        /// <summary>
        /// The pixels per device-independent pixel of the monitor the visual is on.
        /// </summary>
        public static double GetDpi(this Visual visual)
        {
            return VisualTreeHelper.GetDpi(visual).PixelsPerDip;
        }

        /// <summary>
        /// Calls the action whenever the window holding the element moves to a monitor with another DPI.
        /// </summary>
        public static void RegisterDpiChanged(this FrameworkElement element, Action onDpiChanged)
        {
            element.Loaded += (s, e) =>
            {
                var window = Window.GetWindow(element);
                if (window != null)
                    window.DpiChanged += (ws, we) => onDpiChanged();
            };
        }
    }
}
