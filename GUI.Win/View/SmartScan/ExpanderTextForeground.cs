namespace GUI.Win.View.SmartScan
{
    /// <summary>
    /// The colour of an inline smart scan result's header text.
    /// </summary>
    public enum ExpanderTextForeground
    {
        Default
    }
}
