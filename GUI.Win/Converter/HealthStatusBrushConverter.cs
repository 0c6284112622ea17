/*
 * Turns a HealthStatus value into a SolidColorBrush for bindings, starting from a default colour
 * and overriding it for some statuses; converting back is not supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using SharedDesktop.Model;

namespace GUI.Win.Converter
{
    public class HealthStatusBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The default colour is kept for any value that is not a HealthStatus, including null,
            // and for statuses without a case below.
            Color color = Extensions.ARGBToColor(0xFF84828C);

            if (value is HealthStatus)
            {
                switch ((HealthStatus)value)
                {
                    // Info and Warning share one colour.
                    case HealthStatus.Info:
                    case HealthStatus.Warning:
                        color = Extensions.ARGBToColor(0xFFFC8437);
                        break;
                    case HealthStatus.Severe:
                        color = Extensions.ARGBToColor(0xFFFF3755);
                        break;
                }
            }

            return new SolidColorBrush(color);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
