namespace GUI.Win.Model
{
    /// <summary>
    /// The order of the groups of duplicates on the page. The first one is the default.
    /// </summary>
    public enum DuplicatesSortOrder
    {
        LargestFirst,
        SmallestFirst,
        MostCopiesFirst
    }
}
