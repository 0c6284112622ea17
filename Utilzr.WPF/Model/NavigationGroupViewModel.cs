namespace Utilzr.WPF.Model
{
    /// <summary>
    /// A page's place in the navigation: the item the main window lists and shows.
    /// </summary>
    public class NavigationGroupViewModel
    {
        public NavigationItemViewModel NavItemVm { get; }

        public NavigationGroupViewModel(NavigationItemViewModel navItemVm)
        {
            NavItemVm = navItemVm;
        }
    }
}
