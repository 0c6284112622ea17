using System.Windows.Controls;

namespace GUI.Win.Controls
{
    /// <summary>
    /// Interaction logic for CleanDone.xaml
    /// </summary>
    public partial class CleanDone : UserControl
    {
        public CleanDone()
        {
            // Loads the XAML markup; the control needs no other setup.
            InitializeComponent();
        }
    }
}
