using GetText;
using GUI.Win.Util;
using GUI.Win.ViewModel;
using GUI.Win.ViewModel.Settings;
using SharedDesktop;
using Utilizr;

namespace GUI.Win
{
    public partial class App
    {
        /// <summary>
        /// The web shield page joins the navigation and its settings menu the settings page, where
        /// choosing it reads the allow list again and a change saves the settings. A domain the web
        /// shield handed over at this start (Switches) or while the app was not running
        /// (WebshieldStoredSwitches) is signalled, so the page asks the user about it.
        /// </summary>
        partial void StartWebShieldPage()
        {
            MainWindowViewModel.Instance.NavigationItems.Add(WebShieldViewModel.Instance.NavItemVm);

            var settings = SettingsViewModel.Instance;
            var webShieldSettings = WebShieldSettingsViewModel.Instance;
            settings.Menus.Add(webShieldSettings);
            settings.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(SettingsViewModel.SelectedMenu) && settings.SelectedMenu == webShieldSettings)
                    webShieldSettings.LoadState();
            };
            webShieldSettings.SaveState += (s, e) => Loadable<SharedDesktop.Settings>.SaveInstanceAsync();
            L.LocaleChanged += (s, e) => webShieldSettings.InitText();

            if (Switches.Instance.WebShieldWhitelisted != null || Loadable<WebshieldStoredSwitches>.Instance.WebShieldWhitelisted != null)
                Mutexes.WebShieldWhitelist.Set();
        }
    }
}
