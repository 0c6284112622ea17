namespace Utilizr
{
    public static class StringEx
    {
        /// <summary>
        /// Being extension methods, these can be called on a null string without throwing.
        /// </summary>
        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        public static bool IsNotNullOrEmpty(this string value)
        {
            return !string.IsNullOrEmpty(value);
        }
    }
}
