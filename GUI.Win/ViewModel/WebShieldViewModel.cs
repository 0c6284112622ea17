/*
 * Holds the Web Shield page state as a lazily created singleton and mirrors the enabled state of
 * the URL blocker service reached over IPC. Enable and Disable send a request to
 * IUrlBlockerService and turn on IsChangingState. That flag is cleared when the service's Enabled
 * or Disabled callback arrives through UpdateChangedState, or when the request fails. The
 * constructor wires up service callbacks, connect and disconnect, locale, login and account-type
 * events. It also starts a background loop that waits on the WebShieldWhitelist handle and, on the
 * UI dispatcher, shows a confirmation lightbox for a pending whitelisted domain. Every IsEnabled
 * assignment is pushed on to WebShieldSettingsViewModel.Instance.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Branding.Desktop;
using Engine.Win;
using Engine.Win.ipc.UrlBlock;
using GetText;
using GUI.Win.Notifications;
using GUI.Win.Notifications.LightBox.App;
using GUI.Win.Util;
using static GUI.Win.Util.Mutexes;
using SharedDesktop;
using CyleRia;
using Utilizr;
using Utilizr.Async;
using Utilizr.Logging;
using Utilzr.WPF;
using Utilzr.WPF.Model;
using Utilzr.WPF.Util;
using GUI.Win.View;
using GUI.Win.ViewModel.Settings;
using Engine.Win.ipc;
using Engine.Win.UrlBlock;

namespace GUI.Win.ViewModel
{
	public class WebShieldViewModel : ParentViewModel, INavigationProvider
	{
		public NavigationItemViewModel NavItemVm { get; }

		#region singleton

		private static WebShieldViewModel _instance;
		/// <summary>
		/// Created on first read; the constructor subscribes to events and may query the service
		/// straight away.
		/// </summary>
		public static WebShieldViewModel Instance => _instance ?? (_instance = new WebShieldViewModel());

		#endregion singleton

		private bool _isEnabled;

		protected WebShieldViewModel()
		{
			NavItemVm = new NavigationItemViewModel("Web Shield", L._i("Web Shield", null),
				L._i("Web Shield keeps your web browsing safe and trackers know you're surfing the web. You can pause Web Shield for whitelisted sites.", null),
				NavCategory.Security, true, LocFile.WebShieldIcon);
			// The page view is built only when first needed, with this instance as its
			// DataContext.
			NavItemVm.View = new LazyUI(() => new GUI.Win.View.WebShield { DataContext = this });

			EnableCommand = new RelayCommand(Enable);
			SettingsCommand = new RelayCommand(Settings);
			SubmitCommand = new RelayCommand(Submit);

			// Called after the commands are assigned, so handlers that call Enable find a fully
			// built object.
			SubscribeEvents();
		}

		public string ShieldIcon
		{
			get
			{
				if (!IsEnabled)
				{
					return OldPaths.IconWebShieldOff;
				}

				return OldPaths.IconWebShieldOn;
			}
		}

		public ITranslatable Title
		{
			get
			{
				if (!IsEnabled)
				{
					return L._i("Web Shield is Off", null);
				}
				return L._i("Web Shield is On", null);
			}
		}

		public ITranslatable Message
		{
			get
			{
				if (!IsEnabled)
				{
					return L._i("{0} is currently not keeping your web browsing safe and private.",
						()=>L.args(Config.Instance.BrandDisplayName));
				}
				// The brand name fills {0} in both places it appears in this message.
				return L._i("{0} Web Shield monitors the {0} ComDNS History Protection network to block trackers and help you find dangerous websites.",()=>L.args(Config.Instance.BrandDisplayName));
			}
		}
		public ITranslatable SettingsToolTip
		{
			get{
				return L._i("Go to Web Shield settings", null);
			}
		}

		public ITranslatable EnableText { get; } = L._i("Turn Web Shield On", null);
		public ITranslatable SettingsText { get; } = L._i("Settings", null);
		public ITranslatable SubmitText { get; } = L._i("Restricted site? Submit it to be reviewed.", null);

		public bool IsEnabled
		{
			get => _isEnabled;
			private set
			{
				_isEnabled = value;
				// There is no equality guard, so every assignment notifies the icon, title and
				// message and also updates the settings view model.
				OnPropertyChanged(nameof(IsEnabled), nameof(ShieldIcon), nameof(Title), nameof(Message));
                WebShieldSettingsViewModel.Instance.IsEnabled = value;
            }
		}

		private bool isChangingState;
		public bool IsChangingState
		{
			get => isChangingState;
			set
			{
				if (isChangingState == value) return;
				isChangingState = value;
				OnPropertyChanged(nameof(IsChangingState));
			}
		}

		/// <summary>
		/// Starts as an empty LightBoxInfo rather than null.
		/// </summary>
		LightBoxInfo currentLightBox = LightBoxInfo.Empty();
		public LightBoxInfo CurrentLightBox
		{
			get { return currentLightBox; }
			set
			{
				if (Equals(currentLightBox, value)) return;
				currentLightBox = value;
				OnPropertyChanged(nameof(CurrentLightBox));
			}
		}

		public ICommand EnableCommand { get; }
		public ICommand SettingsCommand { get; }
		public ICommand SubmitCommand { get; }

		public void RefreshState()
		{
            IpcClients.Invoke<IUrlBlockerService>(service =>
            {
                GetStateResult state = service.Wrapper().GetState();
                // On an error the state is left as it was, and IsChangingState is not cleared
                // here.
                if (state.Error != null) return;

                UpdateChangedState(state.IsEnabled);
            });
        }

        private void UpdateChangedState(bool isEnabled)
        {
            IsEnabled = isEnabled;
            WebShieldSettingsViewModel.Instance.IsEnabled = isEnabled;
            IsChangingState = false; // no spinner
        }

        #region commands

        internal void Enable(object paramter = null)
        {
            // Success does not clear this flag here; it waits for the service's Enabled callback,
            // which goes through UpdateChangedState.
            IsChangingState = true;
            IpcClients.Invoke<IUrlBlockerService>(service =>
                service.Wrapper().Enable(),
                ar =>
                {
                    try
                    {
                        // The catch block logs the failure, shows an error lightbox and clears the
                        // spinner, since no state callback will come.
                        IpcClients.EndInvoke(ar);
                    }
                    catch (Exception ex)
                    {
                        Log.Exception(LogCat, ex);
                        // The newline fills {0} twice, which leaves a blank line between "Unable
                        // to enable Web Shield." and "Error: " followed by the exception message.
                        ITranslatable msg = L._i("Unable to enable Web Shield.{0}{0}Error: {1}"
                            ,() => L.args(Environment.NewLine, ex.Message));

                        MainWindowViewModel.Instance.ShowErrorLightgbox(msg);
                        IsChangingState = false;
                    }
                });
        }

        internal void Disable(object paramter = null)
        {
            // Mirrors Enable; the flag is cleared by the Disabled callback, or by the catch block
            // below on failure.
            IsChangingState = true;
            IpcClients.Invoke<IUrlBlockerService>(
                service => service.Wrapper().Disable(),
                    ar =>
                    {
                        try
                        {
                            IpcClients.EndInvoke(ar);
                        }
                        catch (Exception ex)
                        {
                            Log.Exception(LogCat, ex);
                            ITranslatable msg = L._i("Unable to disable Web Shield.{0}{0}Error: {1}"
                                , () => L.args(Environment.NewLine, ex.Message));

                            MainWindowViewModel.Instance.ShowErrorLightgbox(msg);
                            IsChangingState = false;
                        }
                    }
           );
        }

        private void ConfirmWhitelistedDomain()
        {
            try
            {
                // checking the main process value first doesnt work. it's possible to
                // trigger this method twice because of the intialisation checks on both mainwindow and here.
                // in this case, the first one to finish deleted from settings and from Switches.Instance,
                // so we need to read the setting here
                Loadable<WebshieldStoredSwitches>.ReloadInstance();
                // The in-memory switch is checked first, then the stored value that was just
                // reloaded. A null or empty result from both ends the method.
                var domain = Switches.Instance.WebShieldWhitelisted
                    ?? Loadable<WebshieldStoredSwitches>.Instance.WebShieldWhitelisted;
                if (string.IsNullOrEmpty(domain))
                {
                    Log.Info(LogCat, "Issue with Web Shield whitelisted domain: no domain valid.");
                    return;
                }
                
                Log.Info(LogCat, "Confirming that user whitelisted domain: " + domain + ".");

                // Both the in-memory and the stored domain are cleared before the box is shown, so
                // a second trigger finds no domain and returns early. The stored clear is started
                // without waiting for it.
                Switches.Instance.WebShieldWhitelisted = null;
                
                WebshieldStoredSwitches.ClearWebshieldDomainAsync();

                // Navigates to the Web Shield page first so the confirmation lightbox appears on
                // it. CloseCurrentLightBox is passed in as the close action.
                MainWindowViewModel.Instance.CurrentView = this.NavItemVm;
                var confirmBox = new WebShieldConfirm(domain, CloseCurrentLightBox);
                CurrentLightBox = new LightBoxInfo(confirmBox, true, true);
            }
            catch (Exception ex)
            {
                Log.Exception(LogCat, ex);
            }
        }

        private void CloseCurrentLightBox()
        {
            if (CurrentLightBox == null) return;
            // Hides the current box in place rather than replacing it.
            CurrentLightBox.Show = false;
        }

        private void Settings(object paramter = null)
        {
            MainWindowViewModel.Instance.ShowSettingsPage(WebShieldSettingsViewModel.Instance);
        }

        public void Submit(object paramter = null)
        {
            // Opens the site-submission page through the app's website link helper.
            SSApp.AppState.WebsiteLinks.GoToWebsite(SharedDesktop.Website.SS_URL.SUBMIT_MALICIOUS_URL, CyleRia.SS_URL_ORIGIN.NOT_SPECIFIED);
        }

        #endregion commands

        #region events

        private void SubscribeEvents()
        {
            UrlBlockerServiceCallbacks.Instance.Enabled += (s, e) =>
            {
                // Service callbacks are the normal path that settles the state and clears the
                // spinner after Enable or Disable.
                UpdateChangedState(true);
            };

            UrlBlockerServiceCallbacks.Instance.Disabled += (s, e) =>
            {
                UpdateChangedState(false);
            };

            UrlBlockerServiceCallbacks.Instance.UrlBlocked += (s, e) =>
            {
                // Blocked and warning events share one notification handler.
                NotificationHelper.Instance.UrlEvent(e);
            };

            UrlBlockerServiceCallbacks.Instance.UrlWarning += (s, e) =>
            {
                NotificationHelper.Instance.UrlEvent(e);
            };

            IpcClients.WebShieldDisconnected += (s, e) =>
            {
                // A lost connection marks the shield as off without clearing IsChangingState.
                IsEnabled = false;
            };

            IpcClients.WebShieldConnected += (s, e) =>
            {
                Log.Info(LogCat, "Web Shield connected.");
                // On reconnect the real state is queried again instead of being assumed.
                RefreshState();
            };

            L.LocaleChanged += (s, e) => InitText();

            // A user not yet logged in at construction is handled later by the
            // LoginViewModel.Complete handler.
            if (SSApp.AppState.IsLoggedIn)
            {
                RefreshState();
            }

            // corner case. if user login happens later after DelayInit, make sure the whitelist is done
            LoginViewModel.Complete += (object sender, LoginCompleteEventArgs args) =>
            {
                // Enable is called only when the shield is off and the setting asks for it on. An
                // enabled shield, or a disabled setting, just refreshes the state.
                if (IsEnabled || !WebshieldSettingHelper.EnableWebshield)
                {
                    RefreshState();
                }
                else
                {
                    Enable();
                }
            };

            SSApp.AppState.AccountTypeChanged += (object sender, EventArgs args) =>
            {
                //theoretically, there shouldn't be a case where user isnt logged in here, but better safe than sorry.
                if (!SSApp.AppState.IsLoggedIn) return;

                // Asks the service to refresh the user status after an account type change.
                IpcClients.Invoke<IUrlBlockerService>(service =>
                {
                    service.Wrapper().RefreshUserStatus();
                });
            };

            // Runs for the life of the process: each signal of WebShieldWhitelist runs
            // ConfirmWhitelistedDomain on the UI dispatcher. Exceptions are logged and the loop
            // goes on waiting.
            AsyncHelper.BeginExecute(() =>
            {
                while (true)
                {
                    try
                    {
                        WebShieldWhitelist.SafeWaitOne();
                        SafeInvoker.SafeInvoke(Application.Current.Dispatcher,
                            ConfirmWhitelistedDomain);
                    }
                    catch (Exception ex)
                    {
                        Log.Exception(LogCat, ex);
                    }
                }
            });
        }

        #endregion events

        private void InitText()
        {
            // Re-raises the text properties so bindings read them in the new locale.
            OnPropertyChanged(nameof(Title), nameof(Message), "HelpText",
                nameof(EnableText), nameof(SettingsText), nameof(SubmitText));
        }
    }
}
