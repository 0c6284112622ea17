using System;
using System.Linq;

namespace GetText
{
    /// <summary>
    /// A text whose translation is worked out each time it is read, so it follows the current locale.
    /// </summary>
    public interface ITranslatable
    {
        string Translation { get; }
    }

    public class Translatable : ITranslatable
    {
        private readonly Func<string> _translate;

        public Translatable(Func<string> translate)
        {
            _translate = translate;
        }

        public string Translation => _translate();

        public override string ToString() => Translation;
    }

    public static class TranslatableExtensions
    {
        public static ITranslatable WrapAsTranslatable(this string text)
        {
            return new Translatable(() => text);
        }

        public static ITranslatable Merge(this ITranslatable[] items, string separator)
        {
            return new Translatable(() => string.Join(separator, items.Select(p => p?.Translation)));
        }
    }
}
