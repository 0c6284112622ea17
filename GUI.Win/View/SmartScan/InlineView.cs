namespace GUI.Win.View.SmartScan
{
    /// <summary>
    /// Which screen an inline smart scan result shows.
    /// </summary>
    public enum InlineView
    {
        Results,
        Working,
        Complete,
        Error
    }
}
