namespace GUI.Win.Util
{
    /// <summary>
    /// The app's icons by name; each name is its own value.
    /// </summary>
    public static class VIcon
    {
        public const string BROWSERS_BIG = nameof(BROWSERS_BIG);
        public const string BROWSERS_GHOST = nameof(BROWSERS_GHOST);
        public const string NATIVE_BROWSERS = nameof(NATIVE_BROWSERS);
        public const string SMART_SCAN = nameof(SMART_SCAN);
    }
}
