using System.Windows.Controls;

namespace GUI.Win.Controls
{
    /// <summary>
    /// Interaction logic for CleanProgress.xaml
    /// </summary>
    public partial class CleanProgress : UserControl
    {
        public CleanProgress()
        {
            // Loads the XAML markup; the control needs no other setup.
            InitializeComponent();
        }
    }
}
