/*
 * Shows an element only when the bound InlineView equals the InlineView passed as
 * ConverterParameter and collapses it otherwise; converting back is not supported.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using GUI.Win.View.SmartScan;

namespace GUI.Win.Converter
{
    public class InlineViewToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // UnsetValue arrives when the binding has no value yet, so the element stays collapsed
            // instead of throwing.
            if (value == DependencyProperty.UnsetValue)
            {
                return Visibility.Collapsed;
            }

            InlineView viewType;

            if (value is InlineView)
            {
                viewType = (InlineView)value;
            }
            else
            {
                // Any other value type is rejected with an ArgumentException rather than mapped to
                // a visibility.
                throw new ArgumentException(string.Format("value is not an InlineView (on {0})", value.GetType(), typeof(InlineView)));
            }

            InlineView param;

            if (parameter is InlineView)
            {
                param = (InlineView)parameter;
            }
            else
            {
                // The parameter must also be an InlineView, so one converter can serve several
                // views, each passing its own value.
                throw new ArgumentException(string.Format("value is not an InlineView (on {0})", parameter.GetType(), typeof(InlineView)));
            }

            return viewType == param ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
