/*
 * Backs the browser protection settings page as a lazily created singleton. It exposes toggles,
 * update frequencies and an editable list of domains that bypass protection. `BlockLowTrust`,
 * `BlockCrypto` and `SelectedOfflineUpdateFrequency` are read from the shared settings object.
 * Writes to them go to the URL blocker service over IPC first. The local setting is changed and
 * `SaveState` raised only when the service accepts. `LoadState` fetches the whitelist into
 * `Domains` and then sets `StateLoaded`. `AddDomain` and `RemoveDomain` change the whitelist
 * through the same service and update `Domains` on the dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Engine.Win.ipc;
using Engine.Win.ipc.UrlBlock;
using GetText;
using GUI.Win.Model;
using GUI.Win.Util;
using GUI.Win.View.Settings;
using Engine.Win.UrlBlock;
using SharedDesktop;
using Branding.Desktop;
using Utilizr;
using Utilizr.Logging;
using Utilzr.WPF;
using Utilzr.WPF.Util;
using Utilizr.Extensions;
using Utilizr.Async;

namespace GUI.Win.ViewModel.Settings
{
	public class WebShieldSettingsViewModel : ParentViewModel, ISettingsMenuViewModel
	{
		public event EventHandler SaveState;
		private static WebShieldSettingsViewModel _instance;

		/// <summary>
		/// Created on first read. The constructor is protected, so outside subclasses this is the
		/// only way to obtain the view model.
		/// </summary>
		public static WebShieldSettingsViewModel Instance => _instance ?? (_instance = new WebShieldSettingsViewModel());

		public LazyUI View { get; }

		// ISettingsMenuViewModel
		public string MenuIcon { get; } = "/Image/Menu/menu_browser_protection.png";

		// ISettingsMenuViewModel
		public ITranslatable MenuTitle { get; } = L._i("Browser Protection");

		public bool IpcRequired { get; } = true;

		private bool _stateLoaded;
		public bool StateLoaded
		{
			get => _stateLoaded;
			private set
			{
				// The guard skips the notification when the value is unchanged.
				if (_stateLoaded == value) return;

				_stateLoaded = value;
				OnPropertyChanged(nameof(StateLoaded));
			}
		}

        public ICommand SubmitCommand { get; }

		private bool _isEnabled;
		public bool IsEnabled
		{
			get => _isEnabled;
			set
			{
				// There is no equality guard, so every set raises a notification. Each set also
				// re-enables the toggle that `PreToggleCheck` disabled, so the control becomes
				// usable again once the enabled state is reported back.
				_isEnabled = value;
				OnPropertyChanged(nameof(IsEnabled));
				IsToggleEnabled = true;	
			}
		}

		public bool IsEnabledAtStartup
		{
			// Any mode other than `Disabled` counts as enabled. The setter only ever writes
			// `Enable` or `Disabled`.
			get => Loadable<SharedDesktop.Settings>.Instance.WebshieldUserMode != WebshieldUserMode.Disabled;
			set
			{
				Loadable<SharedDesktop.Settings>.Instance.WebshieldUserMode = value
					? WebshieldUserMode.Enable
					: WebshieldUserMode.Disabled;
				
				OnPropertyChanged(nameof(IsEnabledAtStartup));
				// Only the local setting changes here. No IPC call is made, unlike the properties
				// below.
				OnSaveState();
			}
		}

		public bool BlockLowTrust
		{
			get => Loadable<SharedDesktop.Settings>.Instance.WebshieldBlockLowTrust;
			set
			{
				// The setter does not store `value` itself. The delegate asks the service first
				// and updates the setting only on success.
				IpcClients.Invoke<IUrlBlockerService>(service =>
                    {
                        bool success = false;
                        string error = null;
                        try
                        {
     	                    UrlBlockerServiceExeption result = service.Wrapper().UpdateBlockLowTrust(value);
                            // A null result means the service accepted. A non-null result carries
                            // the error message.
                            success = result == null;
                            error = result?.Message;
                        }
                        catch (Exception e)
                        {
	                        error = e.Message;
	                        Log.Exception(LogCat, e);
                        }
                        if (success)
                        {
	                        // Updating the local setting only after the service accepts keeps the
	                        // two in step.
	                        Loadable<SharedDesktop.Settings>.Instance.WebshieldBlockLowTrust = value;
                            OnSaveState();
						}
                        else
                        {
	                        SettingsViewModel.ShowFailedToUpdateValue(error);
                        }

                        // The notification is raised on failure too. Bindings then re-read the
                        // getter, which still returns the old setting, so the control snaps back.
                        SafeInvoker.SafeInvoke(Application.Current.Dispatcher, () => OnPropertyChanged(nameof(BlockLowTrust)));
                    }, 
					ar =>
                    {
	                    // Failures of the IPC call itself, such as an exception from `EndInvoke`,
	                    // are logged and shown here, separately from service errors handled in the
	                    // delegate.
	                    try
	                    {
		                    IpcClients.EndInvoke(ar);
	                    }
	                    catch (Exception e)
	                    {
		                    Log.Exception(LogCat, e);
		                    SettingsViewModel.ShowFailedToUpdateValue(e.Message);
	                    }
                    });
			}
		}

		public bool BlockCrypto
		{
			get => Loadable<SharedDesktop.Settings>.Instance.WebshieldBlockCrypto;
			set
			{
				// This follows the same service-first pattern as `BlockLowTrust`.
				IpcClients.Invoke<IUrlBlockerService>(service =>
				{
					bool success = false;
					string error = null;
					try
					{
						UrlBlockerServiceExeption result = service.Wrapper().UpdateBlockCrypto(value);
						success = result == null;
						error = result?.Message;
					}
					catch (Exception e)
					{
						error = e.Message;
						Log.Exception(LogCat, e);
					}
					if (success)
					{
						Loadable<SharedDesktop.Settings>.Instance.WebshieldBlockCrypto = value;
						OnSaveState();
					}
					else
					{
						SettingsViewModel.ShowFailedToUpdateValue(error);
					}

					SafeInvoker.SafeInvoke(Application.Current.Dispatcher, () => OnPropertyChanged(nameof(BlockCrypto)));
				}, 
					ar =>
					{
						try
						{
							IpcClients.EndInvoke(ar);
						}
						catch (Exception e)
						{
							Log.Exception(LogCat, e);
							SettingsViewModel.ShowFailedToUpdateValue(e.Message);
						}
					});
			}
		}
		/// <summary>
		/// Filled once in the constructor, one entry per configured frequency.
		/// </summary>
		public List<WebshieldUpdateFrequency> OfflineUpdateFrequencies { get; }

		public long SelectedOfflineUpdateFrequency
		{
			get => Loadable<SharedDesktop.Settings>.Instance.WebshieldDefintionsUpdateFrequency;
			set
			{
				// The same service-first pattern, with the frequency value sent to the service.
				IpcClients.Invoke<IUrlBlockerService>(service =>
					{
						bool success = false;
						string error = null;
						try
						{
							UrlBlockerServiceExeption result = service.Wrapper().UpdateOfflineDefinitionFrequency(value);
							success = result == null;
							error = result?.Message;
						}
						catch (Exception e)
						{
							error = e.Message;
							Log.Exception(LogCat, e);
						}
						if (success)
						{
							Loadable<SharedDesktop.Settings>.Instance.WebshieldDefintionsUpdateFrequency = value;
							OnSaveState();
						}
						else
						{
							SettingsViewModel.ShowFailedToUpdateValue(error);
						}

						SafeInvoker.SafeInvoke(Application.Current.Dispatcher, () => OnPropertyChanged(nameof(SelectedOfflineUpdateFrequency)));
					}, 
					ar =>
					{
						try
						{
							IpcClients.EndInvoke(ar);
						}
						catch (Exception e)
						{
							Log.Exception(LogCat, e);
							SettingsViewModel.ShowFailedToUpdateValue(e.Message);
						}
					});
			}
		}

		private bool _isToggleEnabled;
		public bool IsToggleEnabled
		{
			get => _isToggleEnabled;
			set
			{
				if (_isToggleEnabled == value) return;
				_isToggleEnabled = value;
				OnPropertyChanged(nameof(IsToggleEnabled));
			}
		}

		/// <summary>
		/// Always returns false, so the toggle never flips itself. The real state arrives later
		/// through `IsEnabled`. The toggle is disabled first so repeated clicks are ignored.
		/// Disabling runs in the background after an admin check, and a failed check re-enables the
		/// toggle on the dispatcher. Enabling is called directly, with no admin check.
		/// </summary>
		public Func<bool> PreToggleCheck => () =>
		{
			IsToggleEnabled = false;
			if (IsEnabled)
				AsyncHelper.BeginExecute(() =>
				{
					if (UserEnvironment.PerformAdminCheck())
						WebShieldViewModel.Instance.Disable();
					else
						SafeInvoker.SafeInvoke(Application.Current.Dispatcher, 
							() => IsToggleEnabled = true);
				});
			else
				WebShieldViewModel.Instance.Enable();
			return false;
		};

		private ObservableCollection<DomainListItem> _domains;
		public ObservableCollection<DomainListItem> Domains
		{
			get => _domains;
			set
			{
				// `ObservableCollection` does not override `Equals`, so only assigning the same
				// instance is skipped.
				if (Equals(Domains, value)) return;
				_domains = value;
				OnPropertyChanged(nameof(Domains));
			}
		}
		
		/// <summary>
		/// The brand arguments are passed as a delegate, so the brand display name is supplied
		/// through `L.args` each time it is invoked rather than fixed at construction.
		/// </summary>
		public ITranslatable EnableText { get; } = L._i("Enable {brand} Browser Protection",
			() => L.args(Loadable<Config>.Instance.BrandDisplayName));
		public ITranslatable EnableAtStartupText { get; } = L._i("Launch {brand} Browser Protection at startup",
			() => L.args(Loadable<Config>.Instance.BrandDisplayName));
		public ITranslatable BlockLowTrustText { get; } = L._i("Block low trust sites");
		public ITranslatable BlockLowTrustTooltip { get; } = L._i("Prevent visits to websites that are known to be unsafe.");
		public ITranslatable BlockCryptoText { get; } = L._i("Block cryptocurrency mining");
		public ITranslatable BlockCryptoTooltip { get; } = L._i("Prevent cryptocurrency mining on affected websites.");
		public ITranslatable OfflineUpdatesText { get; } = L._i("Offline threat update frequency");
		public ITranslatable AddDomainsText { get; } = L._i("Add domains that bypass Browser Protection");
		public ITranslatable NoDomainsText { get; } = L._i("You have no excluded domains.");
		public ITranslatable SubmitButtonText { get; } = L._i("Add");

		protected WebShieldSettingsViewModel()
		{
			View = new LazyUI(() => new WebShieldSettings());

			// Submitting is handled entirely by `WebShieldViewModel`.
			SubmitCommand = new RelayCommand(WebShieldViewModel.Instance.Submit);

            Domains = new ObservableCollection<DomainListItem>();
            OfflineUpdateFrequencies = new List<WebshieldUpdateFrequency>();
            foreach (long frequency in Loadable<SharedDesktop.Settings>.Instance.WebshieldDefintionsUpdateFrequencies)
            {
                OfflineUpdateFrequencies.Add(new WebshieldUpdateFrequency(frequency));
            }
        }

		// ISettingsMenuViewModel
		public void InitText()
		{
			// Re-announcing the text properties makes bindings pick up a new language. Frequency
			// items are separate objects, so they are told individually below.
			OnPropertyChanged(new[]
			{
				nameof(IsEnabledAtStartup),
				nameof(BlockLowTrustText),
				nameof(AddDomainsText),
				nameof(NoDomainsText),
				nameof(OfflineUpdatesText),
				nameof(SubmitButtonText),
				nameof(EnableText),
				nameof(EnableAtStartupText),
				nameof(BlockLowTrustTooltip),
				nameof(BlockCryptoText),
				nameof(BlockCryptoTooltip)
			});
			foreach (var frequency in OfflineUpdateFrequencies)
			{
				frequency.LocaleChanged();
			}
		}

		// ISettingsMenuViewModel
		public void LoadState()
        {
            string error = null;
            List<string> domains = new List<string>();
            // The delegate only fills the captured `error` and `domains`. The callback reads them
            // after `EndInvoke`.
            IpcClients.Invoke<IUrlBlockerService>(service =>
            {
                var result = service.Wrapper().GetWhitelist();
                error = result.Error?.Message;
                domains.AddRange(result.Urls);
            }, ar =>
            {
                try
                {
                    IpcClients.EndInvoke(ar);
                    // An error the service answers with is a failure too.
                    if (error != null)
                    {
                        SettingsViewModel.Instance.ShowLoadStateFailure(this);
                        return;
                    }
                    // `Domains` is replaced with a new collection rather than changed in place.
                    // `StateLoaded` is set after the dispatcher call is made.
                    SafeInvoker.SafeInvoke(Application.Current.Dispatcher, () => { Domains = domains.Select(p => new DomainListItem(p)).ToObservableCollection();});
                    StateLoaded = true;
                }
                catch (Exception ex)
                {
                    Log.Exception(LogCat, ex);
                    // Any exception, including one from `EndInvoke`, is reported as a load failure
                    // for this page.
                    SettingsViewModel.Instance.ShowLoadStateFailure(this);
                }
            });
		}

        /// <summary>
        /// The callback receives success, then whether the domain already existed. It may be
        /// invoked twice: once on a duplicate, and on the exception path possibly after an earlier
        /// call.
        /// </summary>
        public void AddDomain(DomainListItem item, Action<bool, bool>? callback = null)
        {
            UserDomainsModificationResult result = null;
            String domain = item.Domain;
            IpcClients.Invoke<IUrlBlockerService>(service =>
            {
                result = service.Wrapper().WhitelistUrl(item.Domain);
                if (result.ChangeApplied && !String.IsNullOrEmpty(result.ModifiedDomain))
                {
                    // When the service applies the change and reports a modified domain, the item
                    // takes that form, so the list shows what the service stored.
                    item.Domain = result.ModifiedDomain;
                }
            }, ar =>
            {
                try
                {
                    IpcClients.EndInvoke(ar);
                    // Applied: `callback(true, false)`, then return. Already exists:
                    // `callback(true, true)`, then the item is removed below. Not applied for an
                    // existing item: `callback(true, false)`, and the item stays. Not applied for
                    // a new item: the item is removed and `callback(false, false)` is called.
                    if (result.ChangeApplied || result.AlreadyExists || !item.IsNew)
                    {
                        item.IsBusy = false;
                        callback?.Invoke(true, result.AlreadyExists);
                        if (!result.AlreadyExists)
                        {
                            return;
                        }
                    }
                    // Reached for a duplicate, or for a new item the service did not apply. In the
                    // second case the item is dropped and the callback told of the failure.
                    SafeInvoker.SafeInvoke(Application.Current.Dispatcher, () =>
                    {
                        var existing = Domains.FirstOrDefault(p => p.Domain.Equals(item.Domain, StringComparison.OrdinalIgnoreCase));
                        // Removes this item only. For a duplicate, the entry that was already in
                        // the list stays.
                        Domains.Remove(item);
                    });
                    if (!result.AlreadyExists)
                        callback?.Invoke(false, false);
                }
                catch (Exception ex)
                {
                    Log.Exception(LogCat, ex);
                    // Here the item is removed even if it was not new. `result` is still null if
                    // the service call itself failed, hence the null-conditional.
                    SafeInvoker.SafeInvoke(Application.Current.Dispatcher, () =>
                    {
	                    item.IsBusy = false;
	                    Domains.Remove(item);
                        callback?.Invoke(false, result?.AlreadyExists ?? false);
					});
                }
            });
        }

        /// <summary>
        /// New items were never sent to the service, so they are only dropped locally.
        /// </summary>
        public void RemoveDomain(DomainListItem item, bool isNew)
        {
	        if (isNew)
	        {
		        Domains.Remove(item);
		        return;
	        }

            // `IsBusy` is set before the call and cleared in `finally` on every outcome.
            item.IsBusy = true;
            UserDomainsModificationResult result = null;
            IpcClients.Invoke<IUrlBlockerService>(service => { result = service.Wrapper().RemoveWhitelistUrl(item.Domain);}, ar =>
                {
                    try
                    {
                        IpcClients.EndInvoke(ar);
                        // When the service does not apply the removal, the item stays in the list
                        // and no message is shown.
                        if (!result.ChangeApplied)
                        {
                            return;
                        }
                        SafeInvoker.SafeInvoke(Application.Current.Dispatcher, () => { Domains.Remove(item);});
                    }
                    catch (Exception ex)
                    {
                        Log.Exception(LogCat, ex);
                        SettingsViewModel.ShowFailedToUpdateValue(ex.Message);
                    }
                    finally
                    {
                        item.IsBusy = false;
                    }
                });
        }

		/// <summary>
		/// Raised after each setting change that has been saved locally.
		/// </summary>
		protected virtual void OnSaveState()
        {
            SaveState?.Invoke(this, EventArgs.Empty);
        }
	}
}
