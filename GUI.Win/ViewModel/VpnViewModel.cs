/*
 * Backs the VPN page: a single shared instance exposes the server list, the selected location, the
 * connection state and its derived texts, live bandwidth and duration, the killswitch toggle and
 * the page's lightboxes. The constructor subscribes to the VPN controller's events, and each event
 * re-raises the bound state properties, manages IPv6 leak protection and raises notifications.
 * Connect selects a location and node, applies a five-second throttle, optionally enables the
 * killswitch and starts the controller. Killswitch changes go through a helper or IPC, and
 * IsUpdatingKillswitchState disables the toggle until the reply arrives. AutoConnect, triggered by
 * the Wi-Fi watcher on unsecured networks, claims a one-run flag that connection events later
 * clear.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GetText;
using GUI.Win.Model;
using GUI.Win.Notifications;
using GUI.Win.Notifications.LightBox;
using GUI.Win.Notifications.LightBox.Account;
using GUI.Win.Notifications.LightBox.App;
using GUI.Win.Util;
using GUI.Win.View;
using Microsoft.Toolkit.Uwp.Notifications;
using SharedDesktop;
using SharedDesktop.UI;
using SharedDesktop.Website;
using Branding.Desktop;
using Engine.Win;
using Engine.Win.ipc;
using Engine.Win.ipc.VPN;
using static Engine.Win.SSApp;
using Engine.Win.WIFIWatcher;
using Utilizr;
using Utilizr.Async;
using Utilizr.Extensions;
using Utilizr.Info;
using Utilizr.Geo;
using Utilizr.Logging;
using Utilzr.WPF;
using Utilzr.WPF.Model;
using Utilzr.WPF.Util;
using CyleRia;
using CyleRia.Api.Requests;
using CyleRia.User;
using Utilizr.Conversion;
using Utilizr.VPN;
using Utilizr.VPN.Win;
using Timer = System.Timers.Timer;
using Action = System.Action;


namespace GUI.Win.ViewModel
{
    /// <summary>
    /// All three Allowed* members return false, so free, trial and expired-trial accounts are
    /// treated as restricted; Connect enforces this through
    /// UserEnvironment.CanPreformRestrictionCheck(this).
    /// </summary>
    public class VpnViewModel : ParentViewModel, INavigationProvider, IAddonViewModel, IRestrictedViewModel
    {
        /// <summary>
        /// Backing field for the lazily created Instance. Creation takes no lock, so the first
        /// access creates the instance.
        /// </summary>
        static VpnViewModel _instance;

        /// <summary>
        /// Makes the read-and-update of _lastConnectionAttempt in Connect atomic, so two
        /// near-simultaneous callers cannot both pass the throttle check.
        /// </summary>
        readonly object _lastConnectionLock = new object();

        /// <summary>
        /// Serialises the guard checks in AutoConnect and the claim of _isAutoConnect, so
        /// concurrent Wi-Fi detections start at most one auto-connect.
        /// </summary>
        readonly object AUTO_CONNECT_LOCK = new object();

        #region backing fields

        ObservableCollection<VPNLocationWrapper> _servers;

        VPNLocationWrapper _selectedLocation;

        bool _killswitchEnabled;

        /// <summary>
        /// True while an enable or disable request is in flight; IsKillswitchToggleEnabled is its
        /// negation.
        /// </summary>
        bool _isUpdatingKillswitchState;

        /// <summary>
        /// Starts as an empty LightBoxInfo rather than null, so LightBoxVisible can read Show
        /// before any lightbox has been shown.
        /// </summary>
        LightBoxInfo _currentLightBox = LightBoxInfo.Empty();

        #endregion

        /// <summary>
        /// Set by AutoConnect when it claims a run. It is cleared by the Disconnecting,
        /// Disconnected, ConnectError and TAP-driver events, or by AutoConnect itself when Connect
        /// starts nothing. While it is set, further AutoConnect calls return early, and the
        /// Connected handler uses it to choose the notification.
        /// </summary>
        bool _isAutoConnect;

        WifiWatcher _wifiWatcher;

        /// <summary>
        /// Starts at DateTime.MinValue so the first Connect always passes the five-second throttle.
        /// </summary>
        private DateTime _lastConnectionAttempt;

        private BandwidthUsage _bandwidthUsage;

        /// <summary>
        /// Every subscription to controller, settings, account and locale events happens in the
        /// private constructor, so each handler is attached once only when everything goes through
        /// this single instance.
        /// </summary>
        public static VpnViewModel Instance => _instance ?? (_instance = new VpnViewModel());

        private VpnViewModel()
        {
            #region public properties

            Servers = new ObservableCollection<VPNLocationWrapper>();

            this.NavItemVm = new NavigationItemViewModel(
                "vpn",
                L._i("VPN"),
                L._i("Secure your online activity with our advanced VPN service."),
                NavCategory.Security,
                true,
                "../Graphics/Icons/Navigation/Vpn.png",
                null
            );

            // The view is built only when first needed, and its DataContext is this shared
            // instance.
            NavItemVm.View = new LazyUI(() => new Vpn { DataContext = this });
            // The padlock shows when the account has no VPN addon; the AccountDataUpdated handler
            // recomputes it.
            NavItemVm.ShowAddonPadlock = !Account.Instance.HasVpn;
            NavItemVm.AddonPadlockTooltip =
                L._i(
                    "Upgrade to a {0} plan to unlock the vpn routers on your wifi and hotspot",
                    () => L.args(Config.Instance.BrandDisplayName));

            // ButtonCommand chooses between this command and DisconnectCommand according to the
            // connection state.
            ConnectCommand = new RelayCommand(obj => Connect());

            DisconnectCommand = new RelayCommand(obj => UserRequestedDisconnect());

            SettingsCommand = new RelayCommand(o => ShowSettings());

            // The command parameter is passed straight through; ToggleFavourite ignores anything
            // that is not a VPNLocationWrapper.
            ToggleFavouriteCommand = new RelayCommand(ToggleFavourite);

            #endregion

            #region public members

            _lastConnectionAttempt = DateTime.MinValue;

            #endregion

            #region event wiring

            // Settings changes can alter toggle visibility, so the toggle state is re-raised after
            // each save.
            SharedDesktop.Settings.Instance.Saved += (s, e) =>
            {
                RefreshKillswitchToggleState();
            };

            // Leak protection starts as soon as negotiation begins. The Disconnected handler stops
            // it.
            _vpnController.Connecting += (sender, host, error, context) =>
            {
                RefreshVPNState();

                Ipv6Helper.Instance.StartIpv6LeakProtection();
            };

            _vpnController.Connected += (sender, host, error, context) =>
            {
                RefreshVPNState();
                // The context is whatever was handed to the controller in the start parameters,
                // which Connect sets to SelectedLocation; the as-cast yields null for anything
                // else, and location?.DisplayNameUpper then formats as null.
                VPNLocationWrapper location = context as VPNLocationWrapper;
                // An auto-connect gets the unsecured-Wi-Fi notification; a manual connect names
                // the location.
                if (_isAutoConnect)
                {
                    NotificationHelper.Instance.VpnUnsecureWifiAutoConnected();
                }
                else
                {
                    NotificationHelper.Instance.VpnConnected(L._i("You are now connected to {0}", () => L.args(location?.DisplayNameUpper)));
                }

            };

            _vpnController.Disconnecting += (sender, host, error, context) =>
            {
                // Clearing the flag here lets a later unsecured-network detection auto-connect
                // again.
                _isAutoConnect = false;
                RefreshVPNState();
            };

            _vpnController.Disconnected += (sender, host, error, context) =>
            {
                _isAutoConnect = false;
                RefreshVPNState();
                VPNLocationWrapper location = context as VPNLocationWrapper;
                NotificationHelper.Instance.VpnDisconnected(L._i("You have been disconnected from {0}.", () => L.args(location?.DisplayNameUpper)));
                Ipv6Helper.Instance.StopIpv6LeakProtection();
            };

            // Every failure clears the auto-connect claim and refreshes state. Only errors whose
            // message contains "invalid response", compared case-insensitively, skip the lightbox
            // and notification.
            _vpnController.ConnectError += (sender, host, error, context) =>
                                            {
                                                _isAutoConnect = false;
                                                RefreshVPNState();
                if (error.Message.ToLower().Contains("invalid response"))
                    return;
                ShowConnectionError(error);
            };

            _vpnController.BandwidthUpdated += (sender, usage) =>
            {
                // The setter also raises RxFormatted and TxFormatted, so each update refreshes the
                // displayed rates.
                BandwidthUsage = usage;
            };

            // Only raises a change; DurationFormatted reads the current duration from the
            // controller each time.
            _vpnController.DurationUpdate += (sender, args) =>
                OnPropertyChanged(nameof(DurationFormatted));

            // A required driver install ends any auto-connect claim; ShowTapDriverLightbox
            // marshals to the dispatcher itself.
            _vpnController.TapDriverInstallationRequired += (sender, args) =>
            {
                _isAutoConnect = false;
                ShowTapDriverLightbox();
            };

            #endregion

            // Locations are loaded and the real killswitch state is queried before the
            // existing-connection check below.
            RefreshLocations();
            RefreshKillswitchStatus();

            // Reconciles a connection that already exists when the view model is created. If the
            // controller reports no current host, or the host matches no entry in Servers, it
            // disconnects. Otherwise it selects that entry and resumes IPv6 leak protection,
            // because the Connecting handler that normally starts it will not fire for this
            // connection.
            if (IsConnected)
            {
                string serverLocationHost = _vpnController.CurrentServer();

                if (string.IsNullOrEmpty(serverLocationHost))
                    Disconnect();
                else
                {
                    VPNLocationWrapper serverLocation =
                        Servers.FirstOrDefault(p => p.Hostname == serverLocationHost);

                    if(serverLocation == null)
                        Disconnect();
                    else
                    {
                        SelectedLocation = serverLocation;
                        Ipv6Helper.Instance.StartIpv6LeakProtection();
                        RefreshVPNState();
                    }
                }
            }

            // Later list updates only merge in new locations; RefreshLocations never removes
            // existing entries.
            VpnLocationList.Instance.LocationsUpdated += (s, e) =>
            {
                RefreshLocations();
            };

            AppState.AccountDataUpdated += (s, e) =>
            {
                NavItemVm.ShowAddonPadlock = !Account.Instance.HasVpn;
                RefreshKillswitchToggleState();
            };

            AppState.LoggedOut += (s, e) =>
            {
                // Forceful, so the disable request is sent even if this view model believes the
                // killswitch is already off.
                DisableKillswitch(true);
                RefreshKillswitchToggleState();
            };

            L.LocaleChanged += (s, e) =>
            {
                InitText();
            };
        }

        /// <summary>
        /// Re-raises every translatable property so bindings read the texts again in the new
        /// locale. Each server wrapper also invalidates its own localized text.
        /// </summary>
        void InitText()
        {
            OnPropertyChanged(
                nameof(Title),
                nameof(MainButtonTitle),
                nameof(SettingsToolTip),
                nameof(SelectedLocation),
                nameof(TxFormatted),
                nameof(RxFormatted),
                nameof(InfoTooltip),
                nameof(KillswitchToggleText),
                nameof(KillswitchTooltip));

            Servers?.ForEach(p => p.InvalidateLocale());
        }

        /// <summary>
        /// Reports the failure twice: as an error lightbox in the main window and as a desktop
        /// notification carrying the exception message. Both the ConnectError event and Connect's
        /// EndConnectAsync callback use it.
        /// </summary>
        void ShowConnectionError(Exception ex)
        {
            ITranslatable message = L._i("SecureLine could not connect.{0}{0}{1}", () => L.args(Environment.NewLine, ex.Message));

            MainWindowViewModel.Instance.ShowErrorLightgbox(message);

            NotificationHelper.Instance.VpnConnectFailure(L._i(ex.Message));
        }

        /// <summary>
        /// Only adds locations whose Hostname is not already in Servers; existing wrappers are
        /// never updated or removed. For example, with Servers holding A and B and the list holding
        /// A, B and C, only a wrapper for C is added. The previous selection is kept if the
        /// collection still contains it; otherwise the location with the lowest SortAscValue is
        /// selected, or null when Servers is empty.
        /// </summary>
        void RefreshLocations()
        {
            // Captured before the dispatcher call, so it reflects the selection at the time of the
            // call.
            VPNLocationWrapper saveSelected = SelectedLocation;

            //take a copy of the current list for proper addrange notify
            List<string> favouriteServers = SharedDesktop.Settings.Instance.FavouriteServers.ToList();
            // New wrappers take their favourite state from this snapshot of the favourites list.
            List<VPNLocationWrapper> newLocations = VpnLocationList.Instance.Locations
                .Where(location => Servers.All(server => server.Hostname != location.Hostname))
                .Select(location => new VPNLocationWrapper(location, favouriteServers))
                .ToList();

            // Servers is bound to the UI, so it is changed and the selection is set on the
            // dispatcher.
            Application.Current.Dispatcher.SafeInvoke(() =>
            {
                Servers.AddRange(newLocations);

                bool needFirstSelect = false;
                if (saveSelected is null) needFirstSelect = true;

                if (!needFirstSelect)
                {
                    if (Servers.Contains(saveSelected)) SelectedLocation = saveSelected;
                    else needFirstSelect = true;
                }

                if (needFirstSelect)
                    SelectedLocation = Servers.OrderBy(p => p.SortAscValue).FirstOrDefault();
            });
        }

        /// <summary>
        /// All of these derive from the controller's ConnectionState, so they are raised together
        /// whenever a connection event fires.
        /// </summary>
        void RefreshVPNState()
        {
            OnPropertyChanged(nameof(IsBusy), nameof(ConnectionState), nameof(IsConnected), nameof(IsDisconnected), nameof(MainButtonTitle), nameof(Title), nameof(ButtonCommand));
        }

        void RefreshKillswitchToggleState()
        {
            // Visibility depends on both account data and killswitch state, so both names are
            // raised together.
            OnPropertyChanged(nameof(IsUpdatingKillswitchState), nameof(IsKillswitchToggleVisible));
        }

        public void SetAddonOrderedTimestamp()
        {
            // Stored as whole Unix seconds in UTC.
            UIState.Instance.VpnAddonOrderPlacedUtc = DateTime.UtcNow.ToUnixTimestamp(DateTimeKind.Utc);
            // The save is started and not awaited.
            UIState.SaveInstanceAsync();
        }

        /// <summary>
        /// Does nothing for unpaid accounts. Secure connections are ignored. On an unsecured one,
        /// an account with the VPN addon auto-connects, subject to AutoConnect's own checks, and
        /// any other account gets a public-Wi-Fi notification. A failure while creating the watcher
        /// is logged and leaves no watcher listening.
        /// </summary>
        public void ListenForPublicWifi()
        {
            if (!Account.Instance.IsPaid)
                return;

            try
            {
                _wifiWatcher = new WifiWatcher();
                _wifiWatcher.ConnectionDetected += (s, e) =>
                {
                    if (e.SecureConnection)
                        return;

                    if (Account.Instance.HasVpn)
                    {
                        AutoConnect();
                        return;
                    }

                    NotificationHelper.Instance.ShowPublicWifiDetected();
                };
            }
            catch (Exception ex)
            {
                Log.Exception(LogCat, ex);
            }
        }

        #region public properties

        public NavigationItemViewModel NavItemVm { get; }

        public bool AllowedOnFree => false;
        public bool AllowedOnTrial => false;
        public bool AllowedOnExpiredTrial => false;

        public ObservableCollection<VPNLocationWrapper> Servers
        {
            get => _servers;
            set
            {
                // Compares against the current collection so assigning the same instance raises no
                // change.
                if (Equals(Servers, value)) return;
                _servers = value;
                OnPropertyChanged();
            }
        }

        public VPNLocationWrapper SelectedLocation
        {
            get => _selectedLocation;
            set
            {
                if (Equals(_selectedLocation, value)) return;
                _selectedLocation = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// True only in the two transitional states; ButtonCommand returns null in exactly these
        /// states.
        /// </summary>
        public bool IsBusy => _vpnController.ConnectionState == ConnectionState.Connecting
                              || _vpnController.ConnectionState == ConnectionState.Disconnecting;

        public bool IsDisconnected => _vpnController.ConnectionState == ConnectionState.Disconnected;
        public bool IsConnected => _vpnController.ConnectionState == ConnectionState.Connected;

        public ConnectionState ConnectionState => _vpnController.ConnectionState;

        /// <summary>
        /// The setter has no equality check, so each assignment raises PropertyChanged and
        /// KillswitchStatusChanged even when the value is unchanged.
        /// </summary>
        public bool IsKillswitchEnabled
        {
            get => _killswitchEnabled;
            set
            {
                _killswitchEnabled = value;
                OnPropertyChanged();
                OnKillswitchStatusChanged();
            }
        }

        public delegate void KillswitchStatus(bool isEnabled);

        /// <summary>
        /// Subscribers receive the value of IsKillswitchEnabled at the time of the change.
        /// </summary>
        public event KillswitchStatus? KillswitchStatusChanged;

        protected virtual void OnKillswitchStatusChanged()
        {
            KillswitchStatusChanged?.Invoke(IsKillswitchEnabled);
        }

        public bool IsUpdatingKillswitchState
        {
            get => _isUpdatingKillswitchState;
            set
            {
                // The equality check keeps repeated resets from raising IsKillswitchToggleEnabled
                // again.
                if (_isUpdatingKillswitchState == value)
                    return;

                _isUpdatingKillswitchState = value;

                OnPropertyChanged();
                OnPropertyChanged(nameof(IsKillswitchToggleEnabled));
            }
        }

        public bool IsKillswitchToggleEnabled => !IsUpdatingKillswitchState;

        /// <summary>
        /// A user without the VPN addon still sees the toggle while the killswitch is on, so it can
        /// be turned off.
        /// </summary>
        public bool IsKillswitchToggleVisible =>
            Account.Instance.HasVpn || IsKillswitchEnabled;

        /// <summary>
        /// Runs before the UI toggle changes. Enable and disable return true once a request has
        /// been dispatched, and false when the platform is unsupported or the state already
        /// matches. A thrown exception is logged and yields false. The real state arrives later,
        /// when the request's callback sets IsKillswitchEnabled on the dispatcher.
        /// </summary>
        public Func<bool> PreKillswitchToggle => () =>
        {
            bool result = true;

            try
            {
                // Suspending or resuming the killswitch is orthogonal to the connection. We've always had UI to allow
                // the user to change the killswitch state before connecting. We support this by allowing the action to
                // complete so that the slider animation plays and the user is able to see its current state, but
                // prevent the toggle from actually happening so the UI is not switched while we're setting up the
                // killswitch.
                if (IsKillswitchEnabled)
                    result = DisableKillswitch();
                else
                {
                    result = EnableKillswitch();
                    // The warning appears only when an enable request was dispatched and the user
                    // has not suppressed it.
                    if (result &&
                        !UIState.Instance.SuppressKillswitchActivatedWarnings)
                    {
                        ShowKillswitchActivatedWarning();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Exception(LogCat, ex);
                return false;
            }

            return result;
        };

        /// <summary>
        /// Any state outside the four named ones falls back to the disconnected text.
        /// </summary>
        public ITranslatable Title =>
            _vpnController.ConnectionState switch
            {
                ConnectionState.Disconnected => L._i("Status: DISCONNECTED"),
                ConnectionState.Connecting => L._i("Status: NEGOTIATING"),
                ConnectionState.Connected => L._i("Status: CONNECTED"),
                ConnectionState.Disconnecting => L._i("Status: DISCONNECTING"),
                _ => L._i("Status: DISCONNECTED")
            };

        public ITranslatable MainButtonTitle =>
            _vpnController.ConnectionState switch
            {
                ConnectionState.Disconnected => L._i("Connect"),
                ConnectionState.Connecting => L._i("Connecting"),
                ConnectionState.Connected => L._i("Disconnect"),
                ConnectionState.Disconnecting => L._i("Disconnecting"),
                _ => L._i("Connect")
            };

        public BandwidthUsage BandwidthUsage
        {
            get => _bandwidthUsage;
            set
            {
                _bandwidthUsage = value;
                OnPropertyChanged(nameof(BandwidthUsage), nameof(RxFormatted), nameof(TxFormatted));
            }
        }

        /// <summary>
        /// Rates are converted from bytes per second to bits per second before formatting. For
        /// example, 125,000 B/s passes 1,000,000. When no usage has been reported yet, the rate is
        /// 0.
        /// </summary>
        public string TxFormatted => BandwidthConverter.ToBandwidthString((BandwidthUsage?.TxBytesPerSecond ?? 0) * 8);

        public string RxFormatted => BandwidthConverter.ToBandwidthString((BandwidthUsage?.RxBytesPerSecond ?? 0) * 8);

        /// <summary>
        /// Hours, Minutes and Seconds are TimeSpan components, not totals, so the days part is
        /// added only from one full day upward. For example, 26h 3m 4s gives TotalDays of about
        /// 1.09 and "1d 2h 3m 4s", while 2h 5m gives "2h 5m 0s".
        /// </summary>
        public string DurationFormatted
        {
            get
            {
                TimeSpan duration = _vpnController.ConnectedDuration;
                if (duration.TotalDays >= 1)
                    return string.Format("{0}d {1}h {2}m {3}s", duration.Days, duration.Hours, duration.Minutes, duration.Seconds);
                else
                    return string.Format("{0}h {1}m {2}s", duration.Hours, duration.Minutes, duration.Seconds);
            }
        }

        /// <summary>
        /// Builds two localized sentences with inline markup tokens, separated by a blank line. In
        /// the second sentence the settings text fills {3} and offText fills {2}. The string is
        /// rebuilt on each read, so it follows the current locale when InitText re-raises it.
        /// </summary>
        public string KillswitchTooltip
        {
            get
            {
                string vpnString = "VPN";

                string vpnText = "{\\" + vpnString + "}";
                string settingsText = "SETTINGS";
                string activateVpnText =
                    L._("To activate the {0} Protection, click {1}.",
                        vpnText,
                        settingsText);

                string toggleVpnText = "{\\" + vpnString + "}";
                string onText = "{b:" + vpnString + " Protection}";
                string offText = "{b:" + vpnString + "}";
                string toggleText =
                    L._("To turn {0} Protection {1}, go to {3} and select {2}.",
                        toggleVpnText,
                        onText,
                        offText,
                        settingsText);
                return activateVpnText + System.Environment.NewLine + System.Environment.NewLine + toggleText;
            }
        }

        public ICommand ConnectCommand { get; }

        public ICommand DisconnectCommand { get; }

        /// <summary>
        /// Returns null during Connecting and Disconnecting, so the main button has no command
        /// until the state settles.
        /// </summary>
        public ICommand ButtonCommand =>
            _vpnController.ConnectionState switch
            {
                ConnectionState.Disconnected => ConnectCommand,
                ConnectionState.Connecting => null,
                ConnectionState.Connected => DisconnectCommand,
                ConnectionState.Disconnecting => null,
                _ => ConnectCommand,
            };

        public ICommand SettingsCommand { get; }

        public ICommand ToggleFavouriteCommand { get; }

        public string BackgroundImage { get; } = "../Graphics/vpn-background.jpg";

        /// <summary>
        /// Evaluated once when the instance is created. CheckKillswitchSupported and
        /// EnableKillswitch rely on it.
        /// </summary>
        public bool KillswitchSupportedPlatform { get; } = Platform.IsWin7OrHigher;

        public ITranslatable InfoTooltip { get; } = L._i("Why do I need to add a SecureLine device?");

        public ITranslatable SettingsToolTip { get; } = L._i("Settings");

        public ITranslatable KillswitchToggleText { get; } = L._i("Internet Protection");

        #endregion


        /// <summary>
        /// Read from AppState on every access rather than cached.
        /// </summary>
        IVPNController _vpnController => AppState.VPNController;

        public LightBoxInfo CurrentLightBox
        {
            get => _currentLightBox;
            set
            {
                if (Equals(_currentLightBox, value)) return;
                _currentLightBox = value;
                OnPropertyChanged();
                // LightBoxVisible derives from the lightbox, so it is raised with it.
                OnPropertyChanged(nameof(LightBoxVisible));
            }
        }

        /// <summary>
        /// CloseLightbox clears Show on the existing LightBoxInfo instead of assigning a new one,
        /// so the CurrentLightBox setter and its notifications do not run when closing.
        /// </summary>
        public bool LightBoxVisible => CurrentLightBox.Show;

        public void ShowInAppUpgradeLightBox(Addon addon, Action closedCallback)
        {
            // The step texts are passed in order to the in-app purchase flow, and the main window
            // hosts the lightbox.
            var vm = new InAppPurchaseViewModel(
                this,
                addon,
                "SecureLine Upgrade",
                L._i("Please select the 'Secure Line' option to continue."),
                new[] {
                    L._i("After purchasing, click this button to continue."),
                    L._i("Read the link below to go to the upgrade portal."),
                    L._i("Close the upgrade portal."),
                    L._i("Still waiting for your account to update...")
                });

            MainWindowViewModel.Instance.ShowInAppPurchaseLightbox(vm, closedCallback);
        }

        public void ShowPremiumFeatureUpgradeLightBox(Action closedCallback)
        {
            ITranslatable upgradeProtectMore;

            // There are three message variants: child accounts are told to ask their
            // administrator, paid accounts get an upgrade link, and all others are pointed to a
            // Premium plan. The child flag is also passed to the main window.
            bool isChildAccount = Account.Instance.IsChildAccount;

            if (isChildAccount)
            {
                upgradeProtectMore = L._i("To access SecureLine, your family subscription administrator needs to upgrade your main account at{0}https://myaccount.{1}/plans", () => L.args(Environment.NewLine, Config.Instance.BrandDisplayName));
            }
            else if (Account.Instance.IsPaid)
            {
                upgradeProtectMore = L._i("To access {0}, you need to upgrade your account at{1}https://{2}/upgrade", () => L.args(Text.BrandDisplayNameEdition.Translation, Environment.NewLine, Config.Instance.BrandDisplayName));
            }
            else
            {
                upgradeProtectMore = L._i("Choose a Premium plan which includes a SecureLine plan at{0}https://{1}/upgrade", () => L.args(Environment.NewLine, Config.Instance.BrandDisplayName));
            }

            MainWindowViewModel.Instance.ShowPremiumFeatureUpgradeLightbox(
                "vpn",
                L._i("SecureLine Upgrade"),
                upgradeProtectMore,
                PageUrls.VPN_UPSELL_WINDOWS,
                SS_URL.VPN_LEARN_MORE,
                SS_URL_ORIGIN.WIN_GUIV2_VPN_ADDON_ACCESS_UPGRADE_LIGHTBOX,
                isChildAccount,
                closedCallback);
        }

        public void ShowAddonExpiredLightBox(Action closedCallback)
        {
            MainWindowViewModel.Instance.ShowAddonExpiredLightbox(
                "vpn",
                L._i("SecureLine"),
                L._i("{0}'s SecureLine subscription has expired.", () => L.args(Config.Instance.BrandDisplayName)),
                L._i("You are no longer be able to use SecureLine, please renew to stay protected. You are subscription will automatically renew on {0}", () => L.args(Config.Instance.BrandDisplayName)),
                PageUrls.VPN_UPSELL_EXPIRED_WINDOWS,
                SS_URL.VPN_UPGRADE,
                SS_URL_ORIGIN.WIN_GUIV2_VPN_ADDON_EXPIRED,
                closedCallback);
        }

        public void ShowOrderPendingLightbox(Action closedCallback)
        {
            // When no addon is found or it has no name, a fixed localized product name is used
            // instead.
            Addon vpnAddon = AddonStatus.Instance.GetAddonWithInAppPurchaseChecks(PlanCodes.Vpn);
            ITranslatable productName = vpnAddon?.Name?.WrapAsTranslatable() ?? L._i("SecureLine");
            InAppPurchaseOrderProcessing inAppOrderProcessing = new InAppPurchaseOrderProcessing(productName, SS_URL_ORIGIN.WIN_GUIV2_VPN_ADDON_ACCESS_UPGRADE_LIGHTBOX, () => CloseLightbox());
            // Clicking the background does not dismiss this lightbox; closedCallback runs when it
            // closes.
            CurrentLightBox = new LightBoxInfo(inAppOrderProcessing) { SuppressCloseOnClickBackground = true, OnClosed = closedCallback };
        }

        public void ShowKillswitchActivatedWarning()
        {
            CurrentLightBox = new LightBoxInfo(new KillswitchActivatedWarning(CloseLightbox));
        }

        void CloseLightbox()
        {
            CurrentLightBox.Show = false;
        }

        public void ShowTapDriverLightbox()
        {
            // Called from a controller event handler, so the lightbox is assigned on the
            // dispatcher, where bound properties are changed.
            Application.Current.Dispatcher.SafeInvoke(() =>
            {
                CurrentLightBox = new LightBoxInfo(new TapDriverInstall(CloseLightbox), true, true, true, null);
            });
        }

        /// <summary>
        /// Requires an addon that has not expired, unlike HasVpn, which drives the padlock.
        /// </summary>
        public bool HasAddon => Account.Instance.HasVpnAndNotExpired;
        public bool HasAddonExpired => Account.Instance.VpnUpsellExpired;

        public SS_URL_ORIGIN InAppPurchaseTrackingBought => SS_URL_ORIGIN.WIN_GUIV2_VPN_ADDON_INAPP_PURCHASE_BOUGHT;

        public SS_URL_ORIGIN InAppPurchaseTrackingFailed => SS_URL_ORIGIN.WIN_GUIV2_VPN_ADDON_INAPP_PURCHASE_FAILED;

        public SS_URL_ORIGIN InAppPurchaseTrackingStillProcessing => SS_URL_ORIGIN.WIN_GUIV2_VPN_ADDON_INAPP_PURCHASE_BOUGHT_STILL_PROCESSING;

        public string AddonPlanCode => PlanCodes.Vpn;

        public SS_URL AddonUpgradeUrl => SS_URL.VPN_UPGRADE;

        public bool HasOrderedAddonWithin24Hours => UIState.Instance.VpnAddonOrderedWithinLast24Hours;

        public void ShowFreeUserPaywallLightBox(Action closedCallback)
        {
            // Free and trial paywalls both reuse the premium upgrade lightbox.
            ShowPremiumFeatureUpgradeLightBox(closedCallback);
        }

        public void ShowTrialUserPaywallLightBox(Action closedCallback)
        {
            ShowPremiumFeatureUpgradeLightBox(closedCallback);
        }

        private void ShowSettings()
        {
            MainWindowViewModel.Instance.ShowSettingsPage(Settings.VpnSettingsViewModel.Instance);
        }

        /// <summary>
        /// Flips the favourite state, adds or removes the hostname in the saved favourites, updates
        /// the wrapper so the UI reflects it, and saves without awaiting. Any parameter that is not
        /// a VPNLocationWrapper is ignored.
        /// </summary>
        void ToggleFavourite(object parameter = null)
        {
            if (!(parameter is VPNLocationWrapper location)) return;
            if (location == null) return;

            bool isFavourite = !location.IsFavourite;

            if (isFavourite) SharedDesktop.Settings.Instance.FavouriteServers.Add(location.Hostname);
            else SharedDesktop.Settings.Instance.FavouriteServers.Remove(location.Hostname);

            location.IsFavourite = isFavourite;

            SharedDesktop.Settings.SaveInstanceAsync();
        }

        public void AutoConnect()
        {
            //ensure there is only one run of this method at a time
            lock (AUTO_CONNECT_LOCK)
            {
                //if not enabled return
                if (!SharedDesktop.Settings.Instance.EnableVpnAutoConnectOnUnsecuredWifi) return;
                //if has no VPN addon return
                if (!Account.Instance.HasVpnAndNotExpired) return;
                //if connection state is not disconnected return
                if (ConnectionState != ConnectionState.Disconnected) return;
                //if a run of this method has already happened during this session return
                if (_isAutoConnect) return;
                //if list of servers has nothing no need to run this method; there are no servers to connect to or find closes from
                if (!Servers.Any()) return;

                //flag in memory that this method is running
                _isAutoConnect = true;
            }

            // Only the checks and the claim are inside the lock. The location lookup and Connect
            // run outside it, and _isAutoConnect keeps other callers out meanwhile.
            try
            {
                //if a IP-based location could be determined then change the relevant value in VM
                //so that the connect call will use a close VPN server
                double? lat = Details.Instance.VpnUserLatitude;
                double? lon = Details.Instance.VpnUserLongitude;

                // When both coordinates are known, the location nearest to the user is matched to
                // a wrapper by LatLong. If no wrapper matches, the current selection is kept.
                if (lat.HasValue && lon.HasValue)
                {
                    var userLocation = new GeoCoordinate(lat.Value, lon.Value);

                    VpnLocation closest = VpnLocationList.Instance.GetNearestServer(userLocation);

                    VPNLocationWrapper nearestLocation =
                        Servers.FirstOrDefault(p => p.VpnLocation.LatLong == closest.LatLong);

                    if (nearestLocation != null)
                        SelectedLocation = nearestLocation;
                }

                // Connect records a new attempt only when it starts one; otherwise no event will
                // clear the claim, so it is cleared here.
                var lastAttempt = _lastConnectionAttempt;
                // Connect can return early for restriction, selection, node or throttle reasons
                // without updating _lastConnectionAttempt.
                Connect();
                if (_lastConnectionAttempt == lastAttempt)
                    _isAutoConnect = false;
            }
            catch (Exception ex)
            {
                // Any exception releases the claim so a later detection can try again.
                _isAutoConnect = false;
                Log.Exception(LogCat, ex);
            }
        }

        /// <summary>
        /// Returns without connecting in each of these cases: restricted account, already
        /// connected, no location, no node, or an attempt within the last five seconds. It then
        /// optionally enables the killswitch, builds parameters for the configured protocol and
        /// starts the asynchronous connect.
        /// </summary>
        void Connect()
        {
            if (!UserEnvironment.CanPreformRestrictionCheck(this))
                return;

            if (_vpnController.IsConnected)
                return;

            if (SelectedLocation == null)
            {
                Log.Info(LogCat, "Can't connect: No location selected, selecting first in list by sort key");
                // Falls back to the same choice RefreshLocations makes, the lowest SortAscValue;
                // the result is null only when Servers is empty.
                SelectedLocation = Servers.OrderBy(p => p.SortAscValue).FirstOrDefault();
            }

            if (SelectedLocation == null)
            {
                Log.Info(LogCat, "Can't connect: No location selected after reselect on account for no selection, if list is empty: {0}", Servers?.Any());
                return;
            }

            // Picks one node at random from the location's node data; a location without node data
            // gives null.
            VpnNode node = SelectedLocation.VpnLocation?.NodeData?.Random();

            if (node == null)
            {
                Log.Info(LogCat, $"Can't connect: No fastest node found for location {SelectedLocation.Name}");
                return;
            }

            lock (_lastConnectionLock)
            {
                // The throttle window is five seconds. For example, after an attempt at 12:00:00,
                // a call at 12:00:03 is rejected because 12:00:05 is later, and a call at 12:00:06
                // proceeds. The timestamp is recorded before connecting, so an attempt that later
                // fails still counts.
                if (_lastConnectionAttempt.AddSeconds(5) > DateTime.UtcNow)
                {
                    Log.Info(LogCat, "Can't connect: last connection attempt less than 15 seconds ago.");
                    return;
                }
                else
                    _lastConnectionAttempt = DateTime.UtcNow;
            }

            // In automatic mode the killswitch request is only started here; the connect does not
            // wait for it to finish.
            if (SharedDesktop.Settings.Instance.KillswitchMode == KillswitchMode.Automatic)
                EnableKillswitch();

            IConnectionStartParams startParams = null;

            // RAS connects by node hostname. Every other type uses OpenVPN with the node IP and
            // the port and protocol from settings; the protocol enum name is lowercased.
            if (SharedDesktop.Settings.Instance.VpnConnectionType == ConnectionType.Ras)
            {
                startParams = new RasConnectionStartParams(
                    node.Hostname,
                    ConnectionType.Ras,
                    SelectedLocation);
            }
            else
            {
                startParams = new OpenVpnConnectionStartParams(
                    node.OpenVpnIP,
                    SelectedLocation)
                {
                    OpenVpnPort = SharedDesktop.Settings.Instance.OpenVpnPort,
                    Protocol = SharedDesktop.Settings.Instance.OpenVpnProtocol.ToString().ToLower(),
                };
            }

            // The completion callback only surfaces exceptions from EndConnectAsync. Success and
            // state changes arrive through the controller events wired in the constructor.
            _vpnController.ConnectAsync(startParams, (IAsyncResult ar) =>
            {
                try
                {
                    _vpnController.EndConnectAsync(ar);
                }
                catch (Exception ex)
                {
                    if (ex.Message.ToLower().Contains("invalid response"))
                        return;

                    ShowConnectionError(ex);
                }
            });
        }

        void UserRequestedDisconnect()
        {
            // The finally block runs after the disconnect completes, whether it succeeded or
            // threw.
            Disconnect(ar =>
            {
                try
                {
                    AsyncHelper.EndExecute(ar);
                }
                catch (Exception ex)
                {
                    Log.Exception(LogCat, ex);
                }
                finally
                {
                    // This might be too soon to turn the killswitch off.
                    if (SharedDesktop.Settings.Instance.KillswitchMode == KillswitchMode.Automatic)
                        DisableKillswitch();
                }
            });
        }

        /// <summary>
        ///     Disconnects from VPN.
        /// </summary>
        void Disconnect(AsyncCallback callback = null)
        {
            // When not connected, nothing is started, so a caller's callback never runs; for
            // UserRequestedDisconnect this means automatic mode does not disable the killswitch.
            if (!_vpnController.IsConnected) return;

            _vpnController.DisconnectAsync(callback);
        }

        /// <summary>
        /// A true result means a request was started, not that it succeeded; the confirmed state
        /// arrives when the callback sets IsKillswitchEnabled. False means the platform is
        /// unsupported or the killswitch was already on.
        /// </summary>
        public bool EnableKillswitch()
        {
            if (!CheckKillswitchSupported())
                return false;

            if (!KillswitchSupportedPlatform)
            {
                IsKillswitchEnabled = false;
                return false; // killswitch is not supported (it uses Windows Firewall)
            }

            if (IsKillswitchEnabled)
            {
                Log.Info(LogCat, "Kill switch is already enabled.");
                return false; // Already enabled, no need to call IPC
            }

            // Disables the toggle until the request completes; the callback's finally or the catch
            // below resets it.
            IsUpdatingKillswitchState = true;

            Log.Info(LogCat, "Enabling the Kill switch...");

            try
            {
                KillswitchHelper.EnableKillswitch(ar =>
                {
                    try
                    {
                        KillswitchHelper.EndEnableKillswitch(ar);

                        Application.Current.Dispatcher.SafeInvoke(() =>
                        {
                            // The state is set on the dispatcher, while the updating flag is reset
                            // on the callback's own thread.
                            IsKillswitchEnabled = true;
                        });
                    }
                    catch (Exception e)
                    {
                        Log.Exception(LoggingLevel.Error, LogCat, e);
                        // On failure, the actual state is queried from the service instead of
                        // assuming the killswitch is still off.
                        RefreshKillswitchStatus();
                    }
                    finally
                    {
                        IsUpdatingKillswitchState = false;
                    }
                });
            }
            catch (Exception ex)
            {
                Log.Exception(LogCat, ex);
                IsUpdatingKillswitchState = false;
            }

            return true;
        }

        /// <summary>
        /// isForceful skips the already-disabled check so the service is told to disable even when
        /// local state says it is off, as on logout.
        /// </summary>
        public bool DisableKillswitch(bool isForceful = false)
        {
            if (!CheckKillswitchSupported())
                return false;

            if (!IsKillswitchEnabled && !isForceful)
            {
                Log.Info(LogCat, "Killswitch already disable; no need to call the DisableKillswitch IPC method.");
                return false; // Already disabled, no need to call IPC
            }

            IsUpdatingKillswitchState = true;

            Log.Info(LogCat, "Disabling the Kill switch from within VpnViewModel. Forceful? {0}", isForceful);

            try
            {
                IpcClients.Invoke<IVpnService>(service =>
                {
                    VpnIpcResult result = service.Wrapper().DisableKillswitch();

                    // A zero ErrorCode means success; any other code re-queries the real state
                    // instead of guessing.
                    if (result.ErrorCode == 0)
                    {
                        Application.Current.Dispatcher.SafeInvoke(() =>
                        {
                            IsKillswitchEnabled = false;
                        });
                    }
                    else
                    {
                        RefreshKillswitchStatus();
                    }
                }, CheckKillswitchIpcResult, true, false);
            }
            catch (Exception ex)
            {
                Log.Exception(LogCat, ex);
                IsUpdatingKillswitchState = false;
            }

            return true;
        }

        /// <summary>
        /// Completes the disable request. Errors trigger a state re-query, and the updating flag is
        /// always cleared so the toggle becomes usable again.
        /// </summary>
        private void CheckKillswitchIpcResult(IAsyncResult ar)
        {
            try
            {
                IpcClients.EndInvoke(ar);
            }
            catch (Exception ex)
            {
                Log.Exception(LoggingHelper.SwitchToErrorLogCatIfNecessary(LogCat), ex);
                RefreshKillswitchStatus();
            }
            finally
            {
                IsUpdatingKillswitchState = false;
            }
        }

        /// <summary>
        /// Queries the service and applies its IsEnabled value on the dispatcher, even when the
        /// result carries an error code, which is only logged. The optional callback runs after the
        /// call completes, whether or not it threw.
        /// </summary>
        public void RefreshKillswitchStatus(Action callback = null)
        {
            if (!CheckKillswitchSupported())
                return;

            IpcClients.Invoke<IVpnService>(service =>
            {
                KillSwitchStatusResult killSwitchStatusResult = service.Wrapper().IsKillswitchEnabled();
                Application.Current.Dispatcher.SafeInvoke(() =>
                {
                    IsKillswitchEnabled = killSwitchStatusResult.IsEnabled;
                });

                if (killSwitchStatusResult.ErrorCode != 0)
                    Log.Error(LoggingHelper.SwitchToErrorLogCatIfNecessary(LogCat), "The IsKillswitchEnabled remote method returned an error with message '" + killSwitchStatusResult.ErrorMessage + "'");
            }, ar =>
            {
                try
                {
                    IpcClients.EndInvoke(ar);
                }
                catch (Exception ex)
                {
                    Log.Exception(LoggingHelper.SwitchToErrorLogCatIfNecessary(LogCat), ex);
                }
                finally
                {
                    callback?.Invoke();
                }
            }, true, false);
        }

        /// <summary>
        /// On an unsupported platform, also forces IsKillswitchEnabled to false, which raises its
        /// change events each time.
        /// </summary>
        bool CheckKillswitchSupported()
        {
            if (!KillswitchSupportedPlatform)
            {
                IsKillswitchEnabled = false;
                return false;
            }
            return true;
        }
    }
}
