using CyleRia.User;
using GetText;
using Utilzr.WPF;

namespace GUI.Win.ViewModel
{
    /// <summary>
    /// What the in-app purchase lightbox is about: the add-on page it was opened from, the add-on,
    /// a title, a description and the steps of the purchase.
    /// </summary>
    public class InAppPurchaseViewModel : ParentViewModel
    {
        public IAddonViewModel Parent { get; }
        public Addon Addon { get; }
        public string Title { get; }
        public ITranslatable Description { get; }
        public ITranslatable[] Steps { get; }

        public InAppPurchaseViewModel(IAddonViewModel parent, Addon addon, string title, ITranslatable description, ITranslatable[] steps)
        {
            Parent = parent;
            Addon = addon;
            Title = title;
            Description = description;
            Steps = steps;
        }
    }
}
