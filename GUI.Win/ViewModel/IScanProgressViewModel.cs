namespace GUI.Win.ViewModel
{
    /// <summary>
    /// A page with the scan progress screen (percent, current item, data points).
    /// The view binds the page's own members by name, so nothing is called through it.
    /// </summary>
    public interface IScanProgressViewModel
    {
    }
}
