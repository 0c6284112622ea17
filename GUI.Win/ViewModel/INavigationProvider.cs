using Utilzr.WPF.Model;

namespace GUI.Win.ViewModel
{
    /// <summary>
    /// A page of the main window's navigation: its NavItemVm goes into
    /// MainWindowViewModel.NavigationItems.
    /// </summary>
    public interface INavigationProvider
    {
        NavigationItemViewModel NavItemVm { get; }
    }
}
