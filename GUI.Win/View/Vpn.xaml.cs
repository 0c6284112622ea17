using System;
using System.Windows;
using System.Windows.Controls;
using Utilzr.WPF.Model;

namespace GUI.Win.View
{
    /// <summary>
    /// Interaction logic for Vpn.xaml
    /// </summary>
    public partial class Vpn : UserControl
    {
        public Vpn()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The button's Tag is the view model's PreKillswitchToggle, which asks the service to turn
        /// the killswitch the other way; the check box follows once the service answers.
        /// </summary>
        private void KillswitchToggle_Click(object sender, RoutedEventArgs e)
        {
            ((sender as FrameworkElement)?.Tag as Func<bool>)?.Invoke();
        }

        private void LightBoxClose_CloseClicked(object sender, EventArgs e)
        {
            if ((sender as FrameworkElement)?.Tag is LightBoxInfo lightBox)
                lightBox.Show = false;
        }
    }
}
