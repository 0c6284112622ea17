namespace GUI.Win.ViewModel
{
    /// <summary>
    /// A page with the clean done screen (title, text, button).
    /// The view binds the page's own members by name, so nothing is called through it.
    /// </summary>
    public interface ICleanDoneViewModel
    {
    }
}
