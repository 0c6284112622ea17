using System.Windows;
using GUI.Win.View;

namespace GUI.Win
{
    /// <summary>
    /// The App start: opens the main window over the main view model.
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            MainWindow = new MainWindow();
            MainWindow.Show();
        }
    }
}
