namespace GUI.Win.ViewModel
{
    /// <summary>
    /// A page with the clean progress screen (percent, current item, cleaned data points).
    /// The view binds the page's own members by name, so nothing is called through it.
    /// </summary>
    public interface ICleanProgressViewModel
    {
    }
}
