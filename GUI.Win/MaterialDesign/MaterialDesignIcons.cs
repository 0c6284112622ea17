namespace GUI.Win.MaterialDesign
{
    /// <summary>
    /// Material Design icons by name; each name is its own value.
    /// </summary>
    public static class MaterialDesignIcons
    {
        public const string BOOKMARK_MULTIPLE_OUTLINE = nameof(BOOKMARK_MULTIPLE_OUTLINE);
    }
}
