namespace GUI.Win.GuiTools.Localization
{
    /// <summary>
    /// The app's hidden asset names. Nothing is decoded here: each accessor returns its own name.
    /// </summary>
    public static class Assests
    {
        public static class static_ns
        {
            public static string cls101() => nameof(cls101);
            public static string cls102() => nameof(cls102);
        }
    }
}
