using System.Collections.Generic;
using GetText;
using GUI.Win.View.Settings;
using Utilizr;
using Utilzr.WPF;
using Utilzr.WPF.Model;
using Utilzr.WPF.Util;

namespace GUI.Win.ViewModel.Settings
{
    /// <summary>
    /// The settings page: the list of settings menus and the one shown. A change in the vault or
    /// notification menu saves SharedDesktop.Settings.
    /// </summary>
    public class SettingsViewModel : ParentViewModel, INavigationProvider
    {
        private static SettingsViewModel _instance;
        public static SettingsViewModel Instance => _instance ?? (_instance = new SettingsViewModel());

        private ISettingsMenuViewModel _selectedMenu;

        public NavigationItemViewModel NavItemVm { get; }

        public List<ISettingsMenuViewModel> Menus { get; }

        /// <summary>
        /// The menu shown; the notification menu reads its state again each time it is chosen.
        /// </summary>
        public ISettingsMenuViewModel SelectedMenu
        {
            get => _selectedMenu;
            set
            {
                if (Equals(_selectedMenu, value))
                    return;
                _selectedMenu = value;
                (_selectedMenu as NotificationSettingsViewModel)?.LoadState();
                OnPropertyChanged(nameof(SelectedMenu));
            }
        }

        private SettingsViewModel()
        {
            var vault = PasswordVaultSettingsViewModel.Instance;
            var notifications = NotificationSettingsViewModel.Instance;
            Menus = new List<ISettingsMenuViewModel> { GeneralSettingsViewModel.Instance, vault, notifications, VpnSettingsViewModel.Instance };
            vault.SaveState += (s, e) => Loadable<SharedDesktop.Settings>.SaveInstanceAsync();
            notifications.SaveState += (s, e) => Loadable<SharedDesktop.Settings>.SaveInstanceAsync();
            L.LocaleChanged += (s, e) =>
            {
                vault.InitText();
                notifications.InitText();
            };
            SelectedMenu = vault;

            NavItemVm = new NavigationItemViewModel("Settings", L._i("Settings"), L._i("Change how the app works"),
                NavCategory.Security, false, null, new LazyUI(() => new SettingsPage { DataContext = this }));
        }

        /// <summary>
        /// Tells that the service refused or failed a setting's change, which is left as it was.
        /// Safe to call from any thread.
        /// </summary>
        public static void ShowFailedToUpdateValue(string error)
        {
            MainWindowViewModel.Instance.ShowErrorLightgbox(L._i("The setting could not be changed.{0}{0}Error: {1}",
                () => L.args(System.Environment.NewLine, error)));
        }

        /// <summary>
        /// Tells that the menu could not read its state, so its settings are not shown as they are.
        /// Safe to call from any thread.
        /// </summary>
        public void ShowLoadStateFailure(ISettingsMenuViewModel menu)
        {
            MainWindowViewModel.Instance.ShowErrorLightgbox(L._i("The {0} settings could not be loaded.",
                () => L.args(menu.MenuTitle.Translation)));
        }
    }
}
