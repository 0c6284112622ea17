using System.Windows.Controls;

namespace GUI.Win.Notifications.LightBox.App
{
    /// <summary>
    /// Interaction logic for DuplicatesFilterAndSort.xaml; its DataContext is a DuplicatesFilterAndSortViewModel.
    /// </summary>
    public partial class DuplicatesFilterAndSort : UserControl
    {
        public DuplicatesFilterAndSort()
        {
            InitializeComponent();
        }
    }
}
