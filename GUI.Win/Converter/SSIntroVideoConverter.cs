/*
 * Resolves a video source from a resource key, using the localised key for the current
 * standardised locale when the lookup finds one; the isLocalised flag is ignored here.
 */
using GetText;
using System;
using System.Globalization;
using System.Windows.Data;
using Utilzr.WPF.Util;

namespace GUI.Win.Converter
{
    public class SSIntroVideoConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            String locale = TextUtils.GetStandardizedLocale();

            Boolean isLocalised;
            // A value that is not a string throws on the cast.
            return ResourceHelper.GetVideoSource(ResourceHelper.GetLocalisedResourceKey((String)value, out isLocalised, locale), locale);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
