namespace GUI.Win.View.SmartScan
{
    /// <summary>
    /// The colour of an inline smart scan result's button.
    /// </summary>
    public enum InlineViewButtonColour
    {
        Blue
    }
}
