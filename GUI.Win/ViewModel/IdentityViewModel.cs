using GetText;
using GUI.Win.View;
using Utilzr.WPF;
using Utilzr.WPF.Model;
using Utilzr.WPF.Util;

namespace GUI.Win.ViewModel
{
    /// <summary>
    /// The Identity Protect page.
    /// </summary>
    public class IdentityViewModel : ParentViewModel, INavigationProvider
    {
        private static IdentityViewModel _instance;
        /// <summary>
        /// Created on first use and reused for the rest of the session.
        /// </summary>
        public static IdentityViewModel Instance => _instance ?? (_instance = new IdentityViewModel());

        public NavigationItemViewModel NavItemVm { get; }

        private IdentityViewModel()
        {
            NavItemVm = new NavigationItemViewModel("Identity Protect", L._i("Identity Protect"),
                L._i("Get alerts when your identity is used without your consent."), NavCategory.Security, false, null);
            // The factory only runs when the page is first needed, so creating this view model
            // builds no UI.
            NavItemVm.View = new LazyUI(() => new PlainPage { DataContext = this });
        }
    }
}
