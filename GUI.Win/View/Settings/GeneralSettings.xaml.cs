using System.Windows.Controls;

namespace GUI.Win.View.Settings
{
    public partial class GeneralSettings : UserControl
    {
        /// <summary>
        /// Only loads the XAML. The data context comes from outside.
        /// </summary>
        public GeneralSettings()
        {
            InitializeComponent();
        }
    }
}
