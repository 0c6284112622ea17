/*
 * Builds a flag image source from a pack URI whose file name ends in the bound value, one way
 * only.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Utilzr.WPF.Util;

namespace GUI.Win.Converter
{
    public class IeftLanguageTagToLanguageFlagConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value of "en" yields flag_en.png; a null value formats as empty, giving flag_.png.
            return ResourceHelper.GetImageSource(String.Format("pack://application:,,,/Security;component/Resources/Flags/flag_{0}.png", value));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
