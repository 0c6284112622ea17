using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace GetText
{
    /// <summary>
    /// Translation entry point. No catalog ships, so a text is its own translation, with its
    /// arguments formatted in. Placeholders are either numbered ({0}) or named ({Name}); named
    /// ones take the arguments in the order the names first appear, and {N} is the plural count.
    /// </summary>
    public static class L
    {
        public static event EventHandler LocaleChanged;

        /// <summary>
        /// Separator between two translated sentences.
        /// </summary>
        public static string S { get; } = " ";

        public static object[] args(params object[] values)
        {
            return values;
        }

        public static string _(string text, params object[] args)
        {
            return Format(text, null, args);
        }

        public static ITranslatable _i(string text, Func<object[]> args = null)
        {
            return new Translatable(() => Format(text, null, args?.Invoke()));
        }

        public static ITranslatable _ip(string singular, string plural, Func<long> n, Func<object[]> args = null)
        {
            return new Translatable(() =>
            {
                var count = n();
                return Format(count == 1 ? singular : plural, count, args?.Invoke());
            });
        }

        /// <summary>
        /// Marks a text for translation without translating it.
        /// </summary>
        public static string _m(string text)
        {
            return text;
        }

        private static string Format(string text, long? n, object[] args)
        {
            if (text == null)
                return null;
            if ((args == null || args.Length == 0) && n == null)
                return text;

            var names = new List<string>();
            return Regex.Replace(text, @"\{([A-Za-z_][A-Za-z0-9_]*|\d+)(:[^}]*)?\}", m =>
            {
                var key = m.Groups[1].Value;
                int index;
                if (!int.TryParse(key, out index))
                {
                    if (key == "N" && n != null)
                        return n.Value.ToString();
                    index = names.IndexOf(key);
                    if (index < 0)
                    {
                        names.Add(key);
                        index = names.Count - 1;
                    }
                }
                if (args == null || index >= args.Length)
                    return m.Value;
                var format = m.Groups[2].Success ? "{0" + m.Groups[2].Value + "}" : "{0}";
                return string.Format(format, args[index]);
            });
        }
    }
}
