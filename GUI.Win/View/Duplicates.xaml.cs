using System.Windows.Controls;

namespace GUI.Win.View
{
    /// <summary>
    /// Interaction logic for Duplicates.xaml
    /// </summary>
    public partial class Duplicates : UserControl
    {
        public Duplicates()
        {
            InitializeComponent();
        }
    }
}
