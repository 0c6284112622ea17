using System.Windows.Controls;
using GUI.Win.ViewModel.Settings;

namespace GUI.Win.View.Settings
{
    /// <summary>
    /// The notification settings: one switch per kind of notification, and silent mode.
    /// </summary>
    public partial class NotificationSettings : UserControl
    {
        public NotificationSettings()
        {
            InitializeComponent();
            DataContext = NotificationSettingsViewModel.Instance;
        }
    }
}
