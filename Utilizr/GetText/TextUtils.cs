using System.Globalization;

namespace GetText
{
    public static class TextUtils
    {
        /// <summary>
        /// The current UI locale as an IETF tag (e.g. "en-US"), or "en" when the culture is the
        /// invariant one.
        /// </summary>
        public static string GetStandardizedLocale()
        {
            var name = CultureInfo.CurrentUICulture.Name;
            return string.IsNullOrEmpty(name) ? "en" : name;
        }
    }
}
