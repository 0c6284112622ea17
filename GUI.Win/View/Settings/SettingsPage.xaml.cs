using System.Windows.Controls;

namespace GUI.Win.View.Settings
{
    /// <summary>
    /// The settings page: the menus and the chosen menu's view (DataContext: SettingsViewModel).
    /// </summary>
    public partial class SettingsPage : UserControl
    {
        public SettingsPage()
        {
            InitializeComponent();
        }
    }
}
