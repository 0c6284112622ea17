/*
 * Runs the same localised-key lookup as SSIntroVideoConverter but keeps only its isLocalised flag,
 * turning it into a visibility.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using GetText;
using Utilzr.WPF.Util;

namespace GUI.Win.Converter
{
    public class SSIntroVideoToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            String locale = TextUtils.GetStandardizedLocale();

            Boolean isLocalised;
            ResourceHelper.GetLocalisedResourceKey((String)value, out isLocalised, locale);
            // Visible only when the lookup reports a localised key for the current locale;
            // otherwise the element collapses.
            return isLocalised ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
