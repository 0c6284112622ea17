namespace GUI.Win.GuiTools
{
    /// <summary>
    /// Name tags the settings pages import with "using static". A tag added here takes its own
    /// name as its value, like TranslationTags.
    /// </summary>
    public static class Names
    {
    }
}
