/*
 * Loads the purchase lightbox markup; its code-behind adds nothing beyond building the component.
 */
using System.Windows;
using System.Windows.Controls;

namespace GUI.Win.Notifications.LightBox.Account
{
    public partial class InAppPurchase : UserControl
    {
        public InAppPurchase()
        {
            InitializeComponent();
        }
    }
}
