using System.Windows.Input;
using CyleRia.User;
using GetText;
using Utilzr.WPF;
using static Engine.Win.SSApp;

namespace GUI.Win.ViewModel
{
    /// <summary>
    /// What the in-app purchase lightbox is about: the add-on page it was opened from, the add-on,
    /// a title, a description and the steps of the purchase. Its Buy button opens the add-on's
    /// upgrade page, records the order with the page and closes the lightbox.
    /// </summary>
    public class InAppPurchaseViewModel : ParentViewModel
    {
        public IAddonViewModel Parent { get; }
        public Addon Addon { get; }
        public string Title { get; }
        public ITranslatable Description { get; }
        public ITranslatable[] Steps { get; }
        public ITranslatable BuyText { get; } = L._i("Upgrade now");
        public ICommand BuyCommand { get; }

        public InAppPurchaseViewModel(IAddonViewModel parent, Addon addon, string title, ITranslatable description, ITranslatable[] steps)
        {
            Parent = parent;
            Addon = addon;
            Title = title;
            Description = description;
            Steps = steps;
            BuyCommand = new RelayCommand(Buy);
        }

        private void Buy(object parameter = null)
        {
            AppState.WebsiteLinks.LoginToWebsite(Parent.AddonUpgradeUrl, Parent.InAppPurchaseTrackingBought);
            Parent.SetAddonOrderedTimestamp();
            MainWindowViewModel.Instance.CloseLightBox();
        }
    }
}
