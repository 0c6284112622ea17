using Branding.Desktop;
using GetText;
using GUI.Win.Util;
using GUI.Win.View.PasswordManager;
using GUI.Win.View.PasswordManager.LightboxContent;
using PWM;
using System;
using System.Security;
using System.Windows;
using System.Windows.Input;
using Utilizr;
using Utilizr.Async;
using Utilizr.Logging;
using Utilizr.Validation;
using Utilzr.WPF;
using Utilzr.WPF.Model;
using Utilzr.WPF.Util;
using Application = System.Windows.Application;
using System.Runtime.CompilerServices;

namespace GUI.Win.ViewModel
{
    // GUI.Win.Strings (the string table) would hide the tags class here.
    using Strings = GUI.Win.Util.Strings;

    /// <summary>
    /// View model for the vault setup lightbox, which steps through SetupState in enum order:
    /// master password, optional browser import, then completion.
    /// </summary>
    public class PasswordVaultSetupViewModel : ParentViewModel, ILightBoxHeaderViewModel, ILightBoxFooterViewModel
    {
        public PasswordVaultViewModel PasswordVaultVm { get; }

        private bool _isSettingMasterPassword;
        public bool IsSettingMasterPassword
        {
            get => _isSettingMasterPassword;
            set
            {
                if (_isSettingMasterPassword == value) return;
                _isSettingMasterPassword = value;

                OnPropertyChanged(nameof(IsSettingMasterPassword));
                // The lightbox buttons stay disabled while the master password is being stored, so
                // the step cannot be started twice.
                OnPropertyChanged(nameof(LightBoxButtonsEnabled));
            }
        }

        private bool _hasChromeEncKey;
        public bool HasChromeEncKey
        {
            get => _hasChromeEncKey;
            private set
            {
                if (_hasChromeEncKey == value) return;
                _hasChromeEncKey = value;
                OnPropertyChanged(nameof(HasChromeEncKey));
            }
        }

        public bool HasChromePasswords => ChromePasswordCount > 0;

        private int _chromePasswordCount;
        public int ChromePasswordCount
        {
            get => _chromePasswordCount;
            set
            {
                if (_chromePasswordCount == value) return;
                _chromePasswordCount = value;

                OnPropertyChanged(nameof(ChromePasswordCount));
                OnPropertyChanged(nameof(HasChromePasswords));
                OnPropertyChanged(nameof(ImportStatusText));
                OnPropertyChanged(nameof(LightBoxSubheaderText));
                OnPropertyChanged(nameof(ChromePasswordImportPercent));
            }
        }

        private int _chromePasswordImportedCount;
        public int ChromePasswordImportedCount {
            get => _chromePasswordImportedCount;
            set
            {
                if (_chromePasswordImportedCount == value) return;
                _chromePasswordImportedCount = value;

                // Raised here too so bindings refresh whenever progress moves, even though
                // HasChromePasswords depends only on the total.
                OnPropertyChanged(nameof(HasChromePasswords));
                OnPropertyChanged(nameof(ImportStatusText));
                OnPropertyChanged(nameof(ChromePasswordImportPercent));
            }
        }

        /// <summary>
        /// Fraction from 0 to 1, not a percent: 5 of 20 imported gives 0.25. A zero count returns 0
        /// rather than dividing by zero.
        /// </summary>
        public double ChromePasswordImportPercent => (ChromePasswordCount <= 0) ? 0 : (double)ChromePasswordImportedCount / ChromePasswordCount;

        private bool _isImportingFromChrome;
        public bool IsImportingFromChrome
        {
            get => _isImportingFromChrome;
            set
            {
                if (_isImportingFromChrome == value) return;
                _isImportingFromChrome = value;

                OnPropertyChanged(nameof(LightBoxButtonsEnabled));
                OnPropertyChanged(nameof(IsDestructiveLightBoxButton));
            }
        }

        public enum SetupState
        {
            SetMasterPassword,
            ImportPasswords,
            Complete
        }

        private SetupState _state;
        public SetupState State
        {
            get => _state;
            set
            {
                if (_state == value) return;
                _state = value;
                OnPropertyChanged(nameof(State));
                OnPropertyChanged(nameof(ShowingMasterPasswordSetup));
                OnPropertyChanged(nameof(LightBoxButtonText));
                OnPropertyChanged(nameof(ShowingSetupComplete));
                OnPropertyChanged(nameof(ShowingChromeImport));
                OnPropertyChanged(nameof(LightBoxHeaderText));
                OnPropertyChanged(nameof(LightBoxSubheaderText));
                OnPropertyChanged(nameof(ShowLightBoxSecondaryButton));
            }
        }

        [Obsolete("Use constructor with parameter. This is only here for WPF designer support")]
        public PasswordVaultSetupViewModel()
            : this(null)
        {
        }

        #region Lightbox Header

        public ITranslatable LightBoxHeaderText
        {
            get
            {
                if (State == SetupState.Complete)
                    return L._i(Strings.PasswordManagement__setup_complete_header);
                else if (State == SetupState.ImportPasswords)
                    return L._i(Strings.PasswordManagement__setup_imports_header);

                return L._i(Strings.PasswordManagement__setup_start_header);
            }
        }

        public GetText.ITranslatable IntroHeaderTop { get; } = L._i(Strings.PasswordManagement__setup_welcome_header_1);

        public GetText.ITranslatable IntroMessageTop { get; } = L._i(Strings.PasswordManagement__setup_welcome_explanation_1);

        public GetText.ITranslatable IntroHeaderBottom { get; } = L._i(Strings.PasswordManagement__setup_welcome_header_2);

        public GetText.ITranslatable IntroMessageBottom { get; } = L._i(Strings.PasswordManagement__setup_welcome_explanation_2, 
            () => L.args(Loadable<Config>.Instance.BrandDisplayName));

        public ITranslatable LightBoxSubheaderText {
            get
            {
                if (State == SetupState.Complete)
                    return L._i(Strings.PasswordManagement__setup_complete_header_2);
                else if (State == SetupState.ImportPasswords)
                    return L._ip(Strings.PasswordManagement__setup_imports_header_2, Strings.PasswordManagement__setup_imports_header_2_plural, () => ChromePasswordCount, () => L.args(ChromePasswordCount));

                return L._i(Strings.PasswordManagement__setup_start_header_2);
            }
        }

        public ITranslatable IntroStartButton { get; } = L._i(Strings.General__get_started);

        #endregion

        #region Lightbox footer

        public ICommand GetStartedCommand { get; }

        public ICommand LightBoxButtonCommand { get; }

        public ICommand LightBoxSecondaryButtonCommand { get; }

        public ICommand SetMasterPasswordCommand { get; }

        public ITranslatable LightBoxButtonText {
            get
            {
                if (State != SetupState.Complete)
                    return L._i(Strings.PasswordManagement__setup_header_button);

                return L._i(Strings.General__done);
            }
        }

        // Import step status
        public ITranslatable ImportStatusText => L._i(Strings.PasswordManagement__setup_imports_import_status, () => L.args(ChromePasswordImportedCount, ChromePasswordCount, ChromePasswordImportPercent));

        #endregion

        #region Password LightBox

        public Validater PasswordValidater { get; }

        public Validater ConfirmPasswordValidater { get; }

        public ITranslatable LightBoxSecondaryButtonText { get; } = L._i(Strings.PasswordManagement__setup_imports_skip);

        public bool ShowingMasterPasswordSetup => State == SetupState.SetMasterPassword;

        public ITranslatable MasterPasswordWatermarkText { get; } = L._i(Strings.PasswordManagement__create_master_password);

        public ITranslatable ConfirmMasterPasswordWatermarkText { get; } = L._i(Strings.PasswordManagement__confirm_master_password);


        #endregion

        #region Import Chrome LightBox step

        public bool ShowingChromeImport => State == SetupState.ImportPasswords;

        #endregion

        #region Setup Complete LightBox

        public bool ShowingSetupComplete => State == SetupState.Complete;

        public ITranslatable SetupCompleteTextImportant { get; } = L._i(Strings.PasswordManagement__setup_complete_ie_restart_required);

        public ITranslatable SetupCompleteText { get; } = L._i(Strings.PasswordManagement__setup_complete_ie_restart_explanation);

        #endregion

        public bool LightBoxButtonsEnabled => !IsSettingMasterPassword && !IsImportingFromChrome;
        public bool IsDestructiveLightBoxButton => false;
        public bool IsNestedLightBox => false;
        public bool ShowLightBoxSecondaryButton => State == SetupState.ImportPasswords;

        private readonly LazyUI _guiSetup;

        /// <summary>
        /// Starts true so the vault is treated as set up until GetStarted opens the lightbox; only
        /// the Done button sets it back to true.
        /// </summary>
        private bool _setupComplete = true;
        public bool SetupComplete
        {
            get => _setupComplete;
            private set
            {
                if (_setupComplete == value) return;
                _setupComplete = value;
                OnPropertyChanged(nameof(SetupComplete));
            }
        }

        private Func<string> _pwdDelegate;
        public Func<string> PwdDelegate
        {
            get => _pwdDelegate;
            set
            {
                if (Equals(PwdDelegate, value)) return;
                _pwdDelegate = value;
                OnPropertyChanged(nameof(PwdDelegate));
            }
        }

        private Func<string> _pwdConfirmDelegate;
        public Func<string> PwdConfirmDelegate
        {
            get => _pwdConfirmDelegate;
            set
            {
                if (Equals(PwdConfirmDelegate, value)) return;
                _pwdConfirmDelegate = value;
                OnPropertyChanged(nameof(PwdConfirmDelegate));
            }
        }

        public PasswordVaultSetupViewModel(PasswordVaultViewModel vm)
        {
            _guiSetup = new LazyUI(() => new SetupView(this));
            PasswordVaultVm = vm;

            GetStartedCommand = new RelayCommand(GetStarted);
            LightBoxButtonCommand = new RelayCommand(DoLightBoxButtonAction);
            LightBoxSecondaryButtonCommand = new RelayCommand(SkipLightBoxStep);
            SetMasterPasswordCommand = new RelayCommand(SetMasterPassword);
            // The master password needs at least eight characters.
            PasswordValidater = Validater.CreatePasswordValidater(minLength: 8);
            ConfirmPasswordValidater = new Validater(input =>
            {
                ValidationResult result = new ValidationResult();
                result.IsValid = true;
                if (StringEx.IsNullOrEmpty(input))
                {
                    result.IsValid = false;
                    result.Messages.Add(L._(Strings.PasswordManagement__enter_verification_password));
                }
                // Mismatch is only reported once both fields hold text; an empty confirmation
                // already gets its own message above.
                if (!StringEx.IsNullOrEmpty(input) && !StringEx.IsNullOrEmpty(PwdDelegate()) &&
                    input != PwdDelegate())
                {
                    result.IsValid = false;
                    result.Messages.Add(L._(Strings.PasswordManagement__confirmation_must_match));
                }
                return result;
            });

            // The handler is never removed, so the event keeps this view model alive for as long
            // as L does.
            L.LocaleChanged += (s, e) =>
          {
              InitText();
          };

        }

        private void InitText()
        {
            OnPropertyChanged
                (
                nameof(LightBoxHeaderText),
                nameof(LightBoxSubheaderText),
                nameof(IntroHeaderTop),
                nameof(IntroMessageTop),
                nameof(IntroHeaderBottom),
                nameof(IntroMessageBottom),
                nameof(IntroStartButton),
                nameof(LightBoxButtonText),
                nameof(LightBoxSecondaryButtonText),
                nameof(MasterPasswordWatermarkText),
                nameof(ConfirmMasterPasswordWatermarkText),
                nameof(SetupCompleteTextImportant),
                nameof(SetupCompleteText)
                );
        }

        private void GetStarted(object parameter = null)
        {
            // Setup does not start unless the restriction check passes.
            if (!UserEnvironment.CanPreformRestrictionCheck(PasswordVaultVm))
                return;

            SetupComplete = false;
            PasswordVaultVm.CurrentLightBox = new LightBoxInfo(_guiSetup, canUserClose: true);

        }

        private void DoLightBoxButtonAction(object parameter = null)
        {
            if (State == SetupState.SetMasterPassword)
            {
                SetMasterPassword();
            }
            else if (State == SetupState.ImportPasswords)
            {
                ImportPasswords();
            }
            else
            {
                SetupComplete = true;
                PwdManager.SetAutoLock(Loadable<SharedDesktop.Settings>.Instance.PwdVaultAutoLockMilliseconds);
                PasswordVaultVm.UpdateViews();
                PasswordVaultVm.CloseCurrentLightBox();
            }
        }

        private void SkipLightBoxStep(object parameter = null)
        {
            GoToNextLightBoxPage(State);
        }

        private void GoToNextLightBoxPage(SetupState currentState)
        {
            // Steps advance by adding one to the enum value, so reordering SetupState changes the
            // flow; past Complete the value is undefined and the call does nothing.
            int newState = (int)currentState + 1;
            if (!Enum.IsDefined(typeof(SetupState), newState)) return;

            SetupState newEnumState = (SetupState)newState;
            // With no logins or no key the import page is passed over by recursing one step
            // further, so SetMasterPassword goes straight to Complete.
            if (newEnumState == SetupState.ImportPasswords)
            {
                // If the user has no logins to import, skip importing
                if (!HasChromePasswords || !HasChromeEncKey)
                {
                    GoToNextLightBoxPage(newEnumState);
                    return;
                }
            }

            // This will mean the state is right on import - this logic is now dependent on the order of the enum
            State = newEnumState;
        }

        private ValidationResult Validate()
        {
            ValidationResult passwordResult = PasswordValidater.Validate(PwdDelegate());
            ValidationResult confirmationpasswordResult = ConfirmPasswordValidater.Validate(PwdConfirmDelegate());
            return passwordResult.MergeResult(confirmationpasswordResult);
        }


        private void SetMasterPassword(object parameter = null)
        {
            // Both fields are validated on the UI thread before any background work starts.
            if (!Validate().IsValid) return;

            // The flag is tested and set under the lock so a second click cannot start another
            // save while one is running.
            lock (this)
            {
                if (IsSettingMasterPassword) return;
                IsSettingMasterPassword = true;
            }
            try
            {
                // The text is copied into a SecureString before the background call; the
                // callback's finally block always disposes it.
                SecureString ssPwd = PwdDelegate().ToSecureString();
                AsyncHelper.BeginExecute(() =>
                {
                    PwdManager.SetMasterPassword(ssPwd);

                    // Getting info about what's in Chrome takes about a second, let's do it in the background.
                    try
                    {
                        // A failure reading browser data is only logged; the count and key flag
                        // keep their previous values and the import step is then skipped.
                        HasChromeEncKey = ChromeImporter.HasEncyptionKeyOnDisk();
                        ChromePasswordCount = ChromeImporter.GetChromePasswordCount();
                    }
                    catch (Exception ex)
                    {
                        Log.Exception(LogCat,
                            ex, "Failed to determine whether there are passwords to import from chrome");
                    }
                }, ar =>
                {
                    try
                    {
                        AsyncHelper.EndExecute(ar);
                        // Paging and the HasClose change run on the dispatcher because this
                        // callback comes back on a worker thread.
                        SafeInvoker.SafeInvoke(Application.Current.Dispatcher, () =>
                        {
                            GoToNextLightBoxPage(State);

                            // From this point the lightbox cannot be closed by the user, so setup
                            // continues to the end.
                            PasswordVaultVm.CurrentLightBox.HasClose = false;
                            OnMasterPwdConfigured();
                        });

                    }
                    catch (Exception e)
                    {
                        Log.Exception(LogCat, e);

                        SafeInvoker.SafeInvoke(Application.Current.Dispatcher, () =>
                        {
                            ShowSetMasterPwdError(e);
                        });
                    }
                    finally
                    {
                        ssPwd.Dispose();

                        lock (this)
                        {
                            IsSettingMasterPassword = false;
                        }
                    }
                });

            }
            catch (Exception e)
            {
                Log.Exception(LogCat, e);
                ShowSetMasterPwdError(e);
                lock (this)
                {
                    IsSettingMasterPassword = false;
                }
            }
        }

        private void ImportPasswords()
        {
            // Progress is reset inside the same lock that claims the import flag, so a rerun
            // starts counting from zero.
            lock (this)
            {
                if (IsImportingFromChrome) return;
                ChromePasswordImportedCount = 0;
                IsImportingFromChrome = true;
            }

            AsyncHelper.BeginExecute(() =>
            {
                // Runs on the worker thread for each imported login. The 20 ms pause slows the
                // import so the progress display can be seen moving.
                ImportProgressDelegate progressDelegate = (complete, total) =>
                {
                    ChromePasswordImportedCount = complete;
                    Sleeper.Sleep(20);
                };
                PwdManager.ImportFromChrome(progressDelegate);

                // Wait before moving to next step to avoid jarring jump
                Sleeper.Sleep(2000);
            }, ar =>
            {
                try
                {
                    AsyncHelper.EndExecute(ar);
                    PasswordVaultVm.ListVm.ReloadAll();
                }
                catch (Exception ex)
                {
                    Log.Exception(LogCat, ex);
                    SafeInvoker.SafeInvoke(Application.Current.Dispatcher, () =>
                    {
                        var message = L._i(Strings.PasswordManagement__error_import_chrome, () => L.args(Environment.NewLine, ex.Message));
                        PasswordVaultVm.ShowError(message);
                    });
                }
                finally
                {
                    // The page advances whether the import worked or failed, so a failed import
                    // still ends on the completion page.
                    GoToNextLightBoxPage(State);
                    IsImportingFromChrome = false;
                }
            });
        }

        private void ShowSetMasterPwdError(Exception ex)
        {
            var errorMessage = L._i(Strings.PasswordManagement__error_generic_with_explanation, () => L.args(Environment.NewLine, ex.Message));
            PasswordVaultVm.ShowError(errorMessage);
        }

        protected virtual void OnMasterPwdConfigured()
        {
            MasterPwdConfigured?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler MasterPwdConfigured;
    }
}
