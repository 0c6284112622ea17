namespace GUI.Win
{
    /// <summary>
    /// Texts by key. No catalog ships, so a key gives the key itself.
    /// </summary>
    public static class Translations
    {
        public static class Main
        {
            public static string i18n(string key) => key;
        }

        public static class GUICommon
        {
            public static string i18n(string key) => key;
        }
    }
}
