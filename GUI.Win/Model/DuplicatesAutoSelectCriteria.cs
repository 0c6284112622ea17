namespace GUI.Win.Model
{
    /// <summary>
    /// Which copy of each group of duplicates auto-select keeps; every other copy is selected for
    /// deletion. The first one is the dialog's default.
    /// </summary>
    public enum DuplicatesAutoSelectCriteria
    {
        AllButNewest,
        AllButOldest,
        AllButShortestPath
    }
}
