using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CyleRia;
using Engine.Win;
using GetText;
using GUI.Win.Model;
using GUI.Win.Notifications.LightBox.Account;
using GUI.Win.Notifications.LightBox.Marketing;
using GUI.Win.ViewModel.Settings;
using SharedDesktop.Website;
using SharedDesktop.UI;
using Utilizr;
using Utilizr.Conversion;
using Utilzr.WPF;
using Utilzr.WPF.Model;

namespace GUI.Win.ViewModel
{
    /// <summary>
    /// The main window's view model, one for the app: the pages of the navigation, the current
    /// page and the lightbox shown over the window.
    /// </summary>
    public class MainWindowViewModel : ParentViewModel
    {
        private NavigationItemViewModel _currentView;
        private LightBoxInfo _currentLightBox = LightBoxInfo.Empty();

        public static MainWindowViewModel Instance { get; } = new MainWindowViewModel();

        /// <summary>
        /// The pages listed in the navigation, each page's NavItemVm.
        /// </summary>
        public ObservableCollection<NavigationItemViewModel> NavigationItems { get; } = new ObservableCollection<NavigationItemViewModel>();

        /// <summary>
        /// The page shown in the content area.
        /// </summary>
        public NavigationItemViewModel CurrentView
        {
            get => _currentView;
            set
            {
                if (Equals(_currentView, value))
                    return;
                _currentView = value;
                OnPropertyChanged(nameof(CurrentView));
            }
        }

        /// <summary>
        /// The lightbox shown over the window; LightBoxInfo.Empty() until the first one.
        /// </summary>
        public LightBoxInfo CurrentLightBox
        {
            get => _currentLightBox;
            set
            {
                if (Equals(_currentLightBox, value))
                    return;
                _currentLightBox = value;
                OnPropertyChanged(nameof(CurrentLightBox));
            }
        }

        public ICommand CloseLightBoxCommand { get; }

        private MainWindowViewModel()
        {
            CloseLightBoxCommand = new RelayCommand(_ => CloseLightBox());
            NavigationItems.Add(DuplicatesViewModel.Instance.NavItemVm);
            NavigationItems.Add(PasswordVaultViewModel.Instance.NavGroupVm.NavItemVm);
            NavigationItems.Add(MalwareScanViewModel.Instance.NavItemVm);
            NavigationItems.Add(JunkCleanerViewModel.Instance.NavItemVm);
            NavigationItems.Add(DataBreachViewModel.Instance.NavItemVm);
            NavigationItems.Add(IdentityViewModel.Instance.NavItemVm);
            NavigationItems.Add(AdBlockViewModel.Instance.NavItemVm);
            NavigationItems.Add(SettingsViewModel.Instance.NavItemVm);

            // The login lightbox stays until the login completes, and comes back on a logout.
            LoginViewModel.Complete += (s, e) => CloseLightBox();
            SSApp.AppState.LoggedOut += (s, e) => ShowLoginLightbox();
        }

        /// <summary>
        /// At the start: the login lightbox while logged out, otherwise a fetch of the account's
        /// data on a worker thread.
        /// </summary>
        public void Start()
        {
            if (!SSApp.AppState.IsLoggedIn)
                ShowLoginLightbox();
            else
                Utilizr.Async.AsyncHelper.BeginExecute(() => SSApp.AppState.FetchApiCallForSchedule(false));
        }

        /// <summary>
        /// The login lightbox; the user cannot close it, only log in.
        /// </summary>
        public void ShowLoginLightbox()
        {
            Application.Current.Dispatcher.SafeInvoke(() =>
            {
                CurrentLightBox = new LightBoxInfo(new Login(), canUserClose: false);
            });
        }

        /// <summary>
        /// Shown when the account API refuses this device; closing it goes back to the login.
        /// </summary>
        public void ShowOutOfDevicesLightbox()
        {
            Application.Current.Dispatcher.SafeInvoke(() =>
            {
                CurrentLightBox = new LightBoxInfo(new OutOfDevices(ShowLoginLightbox), canUserClose: false);
            });
        }

        /// <summary>
        /// Tells that an add-on expired; its button renews it on the website (url, with origin)
        /// and closes the lightbox. pageUrl names the in-app store page, which this build does not
        /// open: renewal goes through the website.
        /// </summary>
        public void ShowAddonExpiredLightbox(string addonKey, ITranslatable title, ITranslatable subtitle, ITranslatable text, string pageUrl, SS_URL url, SS_URL_ORIGIN origin, Action closedCallback)
        {
            Application.Current.Dispatcher.SafeInvoke(() =>
            {
                var icon = $"pack://application:,,,/Security;component/Resources/Addons/{addonKey}.png";
                var addonExpired = new AddonExpired(title, subtitle, text, icon, () =>
                {
                    SSApp.AppState.WebsiteLinks.LoginToWebsite(url, origin, SS_URL_ACTION.renewal);
                    CloseLightBox();
                });
                CurrentLightBox = new LightBoxInfo(addonExpired, onClosed: closedCallback);
            });
        }

        /// <summary>
        /// Hides the current lightbox, which calls its OnClosed.
        /// </summary>
        public void CloseLightBox()
        {
            CurrentLightBox.Show = false;
        }

        /// <summary>
        /// A click on the dimmed background closes the lightbox when the user may close it and it
        /// does not suppress background clicks.
        /// </summary>
        public void CloseLightBoxFromBackground()
        {
            if (CurrentLightBox.HasClose && !CurrentLightBox.SuppressCloseOnClickBackground)
                CloseLightBox();
        }

        /// <summary>
        /// Shows the message in a lightbox the user closes. Safe to call from any thread.
        /// </summary>
        public void ShowErrorLightgbox(ITranslatable message)
        {
            Application.Current.Dispatcher.SafeInvoke(() =>
            {
                var text = new TextBlock { Text = message?.Translation, TextWrapping = TextWrapping.Wrap, MaxWidth = 420 };
                CurrentLightBox = new LightBoxInfo(text);
            });
        }

        /// <summary>
        /// Shows the in-app purchase lightbox over the given purchase view model; closedCallback
        /// runs when it closes.
        /// </summary>
        public void ShowInAppPurchaseLightbox(object viewModel, Action closedCallback)
        {
            Application.Current.Dispatcher.SafeInvoke(() =>
            {
                CurrentLightBox = new LightBoxInfo(new InAppPurchase { DataContext = viewModel }, onClosed: closedCallback);
            });
        }

        /// <summary>
        /// Tells that a feature needs a plan or add-on the account lacks; its button upgrades on the
        /// website (url, with origin) and closes the lightbox. A family member's account has no
        /// button: the family administrator upgrades. pageUrl names the in-app store page, which
        /// this build does not open.
        /// </summary>
        public void ShowPremiumFeatureUpgradeLightbox(string addonKey, ITranslatable title, ITranslatable text, string pageUrl, SS_URL url, SS_URL_ORIGIN origin, bool isChildAccount, Action closedCallback)
        {
            Application.Current.Dispatcher.SafeInvoke(() =>
            {
                var icon = $"pack://application:,,,/Security;component/Resources/Addons/{addonKey}.png";
                var upgrade = new PremiumFeatureUpgrade(title, text, icon, !isChildAccount, () =>
                {
                    SSApp.AppState.WebsiteLinks.LoginToWebsite(url, origin);
                    CloseLightBox();
                });
                CurrentLightBox = new LightBoxInfo(upgrade, onClosed: closedCallback);
            });
        }

        /// <summary>
        /// Opens the settings page on the given settings menu. Safe to call from any thread.
        /// </summary>
        public void ShowSettingsPage(ISettingsMenuViewModel settingsPage)
        {
            Application.Current.Dispatcher.SafeInvoke(() =>
            {
                SettingsViewModel.Instance.SelectedMenu = settingsPage;
                CurrentView = SettingsViewModel.Instance.NavItemVm;
            });
        }

        /// <summary>
        /// After a clean: a short note that it is complete, unless another lightbox (such as the
        /// free-or-trial nag) is already showing.
        /// </summary>
        public void ShowPostCleanLightbox(bool cleaned)
        {
            if (!cleaned) return;
            Application.Current.Dispatcher.SafeInvoke(() =>
            {
                if (CurrentLightBox.Show) return;
                ShowErrorLightgbox(L._i("Cleaning complete."));
            });
        }

        /// <summary>
        /// Tells a free account that the feature (featureKey, which fills the {0} of
        /// learnMoreFormat) needs the full version. The button opens the upgrade page with the
        /// origin, the link the help pages.
        /// </summary>
        public void ShowFreeUserPaywallLightBox(string featureKey, ITranslatable subtitle, ITranslatable title, ITranslatable text,
            ITranslatable buttonText, SS_URL_ORIGIN origin, string learnMoreFormat, Action closedCallback)
        {
            Application.Current.Dispatcher.SafeInvoke(() =>
            {
                var paywall = new FreeUserPaywall(title, subtitle, text, buttonText, string.Format(learnMoreFormat, featureKey),
                    () =>
                    {
                        SSApp.AppState.WebsiteLinks.LoginToWebsite(SS_URL.UPGRADE, origin);
                        CloseLightBox();
                    },
                    () => SSApp.AppState.WebsiteLinks.GoToWebsite(SS_URL.HELP, origin));
                CurrentLightBox = new LightBoxInfo(paywall, onClosed: closedCallback);
            });
        }

        /// <summary>
        /// After a clean by a free or evaluation account: what was cleaned, with the upgrade page
        /// (buttonOrigin) and the account's page (linkOrigin) to go on to.
        /// </summary>
        public void ShowFreeOrTrialUserNagLightBox(ITranslatable title, ITranslatable message, List<FreeAndTrialNagDataPoint> dataPoints,
            ITranslatable text, SS_URL_ORIGIN buttonOrigin, SS_URL_ORIGIN linkOrigin, string featureKey, string[] summaryLines)
        {
            AppCenterHelper.TrackEvent(featureKey + "FreeOrTrialNag");
            Application.Current.Dispatcher.SafeInvoke(() =>
            {
                var nag = new FreeOrTrialUserNag(title, message, dataPoints, text, string.Concat(summaryLines),
                    () =>
                    {
                        SSApp.AppState.WebsiteLinks.LoginToWebsite(SS_URL.UPGRADE, buttonOrigin);
                        CloseLightBox();
                    },
                    () =>
                    {
                        SSApp.AppState.WebsiteLinks.LoginToWebsite(SS_URL.ACCOUNT, linkOrigin);
                        CloseLightBox();
                    });
                CurrentLightBox = new LightBoxInfo(nag);
            });
        }

        /// <summary>
        /// Shows the main window, restored and in front. Safe to call from any thread.
        /// </summary>
        public static void OpenMainWindowAndBringIntoFocus()
        {
            Application.Current.Dispatcher.SafeInvoke(() =>
            {
                var window = Application.Current.MainWindow;
                if (window == null)
                    return;
                window.Show();
                if (window.WindowState == WindowState.Minimized)
                    window.WindowState = WindowState.Normal;
                window.Activate();
            });
        }

        /// <summary>
        /// Shows what the app offers beyond the free scan in a lightbox, and records when it was
        /// shown. Safe to call from any thread.
        /// </summary>
        public void ShowWhatsNewLightbox()
        {
            Loadable<UIState>.Instance.WhatsNewLightboxShownUtc = DateTime.UtcNow.ToUnixTimestamp();
            Loadable<UIState>.SaveInstance();

            Application.Current.Dispatcher.SafeInvoke(() =>
            {
                var items = new[]
                {
                    new WhatsNewItem(null, L._i("VPN"), L._i("Stay private on any network with the integrated VPN.")),
                    new WhatsNewItem(null, L._i("Ad Blocker"), L._i("Block ads, load pages faster and save data.")),
                    new WhatsNewItem(null, L._i("Password Vault"), L._i("Keep your logins safe and at hand on every device.")),
                    new WhatsNewItem(null, L._i("Data Breach Check"), L._i("Find out whether your personal data was leaked online."))
                };
                var panel = new StackPanel { MaxWidth = 420 };
                panel.Children.Add(new TextBlock { Text = L._("What's new"), FontSize = 20, Margin = new Thickness(0, 0, 0, 8) });
                foreach (var item in items)
                {
                    panel.Children.Add(new TextBlock { Text = item.Title.Translation, FontWeight = FontWeights.Bold });
                    panel.Children.Add(new TextBlock { Text = item.Message.Translation, TextWrapping = TextWrapping.Wrap, Margin = new Thickness(0, 0, 0, 8) });
                }
                CurrentLightBox = new LightBoxInfo(panel);
            });
        }
    }
}
