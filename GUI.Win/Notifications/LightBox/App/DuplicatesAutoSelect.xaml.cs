using System.Windows.Controls;

namespace GUI.Win.Notifications.LightBox.App
{
    /// <summary>
    /// Interaction logic for DuplicatesAutoSelect.xaml; its DataContext is a DuplicatesAutoSelectViewModel.
    /// </summary>
    public partial class DuplicatesAutoSelect : UserControl
    {
        public DuplicatesAutoSelect()
        {
            InitializeComponent();
        }
    }
}
