using GetText;
using GUI.Win.View;
using Utilzr.WPF;
using Utilzr.WPF.Model;
using Utilzr.WPF.Util;

namespace GUI.Win.ViewModel
{
    /// <summary>
    /// The Data Breach Check page.
    /// </summary>
    public class DataBreachViewModel : ParentViewModel, INavigationProvider
    {
        /// <summary>
        /// Created on first use and reused for the rest of the session.
        /// </summary>
        private static DataBreachViewModel _instance;
        public static DataBreachViewModel Instance => _instance ?? (_instance = new DataBreachViewModel());

        public NavigationItemViewModel NavItemVm { get; }

        private DataBreachViewModel()
        {
            NavItemVm = new NavigationItemViewModel("Data Breach Check", L._i("Data Breach Check"),
                L._i("Find out whether your personal data was leaked online."), NavCategory.Security, false, null);
            // The factory only runs when the page is first needed, so creating this view model
            // builds no UI.
            NavItemVm.View = new LazyUI(() => new PlainPage { DataContext = this });
        }
    }
}
