namespace GUI.Win.Controls
{
    /// <summary>
    /// The icon a ListItemIcon shows.
    /// </summary>
    public enum ListItemIconType
    {
        Close
    }
}
