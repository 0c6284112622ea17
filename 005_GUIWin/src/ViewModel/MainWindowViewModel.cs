namespace GUI.Win.ViewModel
{
    /// <summary>
    /// The main window's view model, one for the app.
    /// </summary>
    public class MainWindowViewModel
    {
        public static MainWindowViewModel Instance { get; } = new MainWindowViewModel();
    }
}
