namespace GUI.Win.ViewModel
{
    /// <summary>
    /// A page with the scan intro screen (title, text, scan button).
    /// The view binds the page's own members by name, so nothing is called through it.
    /// </summary>
    public interface IScanIntroViewModel
    {
    }
}
