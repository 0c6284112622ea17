using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Authentication;
using System.Windows;
using GetText;
using GUI.Win.Util;
using PWM;
using System.Windows.Input;
using Utilizr;
using Utilizr.Async;
using Utilizr.Logging;
using Utilizr.Validation;
using Utilzr.WPF;
using ParentViewModel = Utilzr.WPF.ParentViewModel;

namespace GUI.Win.ViewModel
{
    // GUI.Win.Strings (the string table) would hide the tags class here.
    using Strings = GUI.Win.Util.Strings;

    /// <summary>
    /// View model for the unlock screen: it checks the typed master password in the background and
    /// turns a dial while the user types.
    /// </summary>
    public class PasswordVaultUnlockViewModel : ParentViewModel
    {
        public PasswordVaultViewModel PasswordVaultVm { get; }

        private string _masterPwd;
        public string MasterPwd
        {
            get => _masterPwd;
            set
            {
                // Clearing the field, or setting the same value, leaves the dial and the result
                // flags alone. Any other change clears the last result and turns the dial.
                if (!string.IsNullOrEmpty(value) && value != MasterPwd)
                {
                    EnteredCorrectPwd = false;
                    EnteredWrongPwd = false;
                    TurnDial(value.Length);
                }
                _masterPwd = value;
                OnPropertyChanged(nameof(MasterPwd));
            }
        }

        private bool _isUnlocking;
        public bool IsUnlocking
        {
            get => _isUnlocking;
            set
            {
                if (_isUnlocking == value) return;
                _isUnlocking = value;
                OnPropertyChanged(nameof(IsUnlocking));
                OnPropertyChanged(nameof(IsEnabled));
            }
        }

        private bool _enteredWrongPwd;
        public bool EnteredWrongPwd
        {
            get => _enteredWrongPwd;
            set
            {
                if (_enteredWrongPwd == value) return;
                _enteredWrongPwd = value;
                OnPropertyChanged(nameof(EnteredWrongPwd));
            }
        }

        private bool _enteredCorrectPwd;
        public bool EnteredCorrectPwd
        {
            get => _enteredCorrectPwd;
            set
            {
                if (_enteredCorrectPwd == value) return;
                _enteredCorrectPwd = value;
                OnPropertyChanged(nameof(EnteredCorrectPwd));
            }
        }

        private double _keyPressAngle;
        public double KeyPressAngle
        {
            get => _keyPressAngle;
            set
            {
                if (_keyPressAngle == value) return;
                _keyPressAngle = value;
                OnPropertyChanged(nameof(KeyPressAngle));
            }
        }

        private Validater _passwordValidater;
        public Validater PasswordValidater {
            get => _passwordValidater;
            set
            {
                if (Equals(_passwordValidater, value)) return;
                _passwordValidater = value;
                OnPropertyChanged(nameof(PasswordValidater));
            }
        }

        /// <summary>
        /// The screen is usable only while the vault is locked and no unlock is in progress. The
        /// Locked and Unlocked events raise this property again.
        /// </summary>
        public bool IsEnabled => PwdManager.IsLocked && !IsUnlocking;

        private Random _random;

        public ITranslatable HeaderText => L._i(Strings.Vault_unlock_header);
        public ITranslatable MessageText => L._i(Strings.Vault_unlock_msg, () => L.args(ButtonText.Translation));

        public ITranslatable WatermarkText => L._i(Strings.Vault_unlock_watermark);

        public ITranslatable ButtonText => L._i(Strings.Vault_unlock_button);

        public ICommand UnlockCommand { get; }

        public int UnlockedAnimationDurationMS { get; } = 1000;

        public PasswordVaultUnlockViewModel(PasswordVaultViewModel passwordVaultVm)
        {
            PasswordVaultVm = passwordVaultVm;
            UnlockCommand = new RelayCommand(Unlock);
            PwdManager.Unlocked += (s, e) => OnPropertyChanged(nameof(IsEnabled));
            PwdManager.Locked += (s, e) => OnPropertyChanged(nameof(IsEnabled));

            L.LocaleChanged += (s, e) =>
            {
                InitText();
            };
        }

        private void InitText()
        {
            OnPropertyChanged(
                nameof(HeaderText),
                nameof(MessageText),
                nameof(WatermarkText),
                nameof(ButtonText));
        }

        private void Unlock(object parameter = null)
        {
            EnteredWrongPwd = false;
            EnteredCorrectPwd = false;
            // The validator is rebuilt on each attempt because a failed attempt replaces it with
            // one that always reports the credential error.
            PasswordValidater = new Validater(input =>
            {
                ValidationResult result = new ValidationResult {IsValid = !string.IsNullOrEmpty(input)};
                if (!result.IsValid)
                {
                    result.Messages.Add(L._(Strings.PasswordManagement__enter_master_password));
                }
                return result;
            });
            if (!PasswordValidater.Validate(MasterPwd).IsValid)
            {
                return;
            }

            // The flag is tested and set under the lock so overlapping clicks start only one
            // unlock.
            lock (this)
            {
                if (IsUnlocking) return;
                IsUnlocking = true;
            }
            try
            {
                AsyncHelper.BeginExecute(() =>
                {
                    using (SecureString ss = MasterPwd.ToSecureString())
                    {
                        // The auto-lock timeout is read from settings each time the vault is
                        // unlocked.
                        PwdManager.Unlock(ss, Loadable<SharedDesktop.Settings>.Instance.PwdVaultAutoLockMilliseconds);
                    }
                    
                }, ar =>
                {
                    try
                    {
                        AsyncHelper.EndExecute(ar);
                        EnteredCorrectPwd = true;
                        // We need to wait for the unlcoking animation to finish before actually closing the lightbox
                        Sleeper.Sleep(UnlockedAnimationDurationMS);
                        MasterPwd = null;

                    }
                    catch (InvalidCredentialException icEx)
                    {
                        SafeInvoker.SafeInvoke(Application.Current.Dispatcher, () =>
                        {
                            // This validator always fails with the message from the unlock call,
                            // so the field shows the error. It is replaced on the next attempt.
                            PasswordValidater = new Validater(input =>
                            {
                                return new ValidationResult
                                {
                                    IsValid = false,
                                    Messages = {
                                        icEx.Message
                                    }
                                };
                            });
                            PasswordValidater.Validate();
                            EnteredWrongPwd = true;
                        });
                    }
                    catch (Exception e)
                    {
                        Log.Exception(LogCat, e);
                        SafeInvoker.SafeInvoke(Application.Current.Dispatcher, () =>
                        {
                            this.ShowError(e);
                        });
                    }
                    finally
                    {
                        lock (this)
                        {
                            IsUnlocking = false;
                            // Views are refreshed after every attempt, whether it worked or
                            // failed.
                            PasswordVaultVm.UpdateViews();
                        }
                    }

                });
            }
            catch (Exception e)
            {
                Log.Exception(e);
                this.ShowError(e);
                lock (this)
                {
                    IsUnlocking = false;
                }
            }
        }

        private void ShowError(Exception error)
        {
            PasswordVaultVm.ShowError(L._i(Strings.PasswordManagement__error_generic_with_explanation, () => L.args(Environment.NewLine, error.Message)));
        }

        private void TurnDial(int length)
        {
            // Turn 0 - 180 degrees (in either direction from top center)
            double value = GetRandom(min: 0, max: 180);
            // The direction alternates with the length: an odd length turns the dial one way and
            // an even length the other. For example, typing "ab" moves +x then -y.
            if (length % 2 != 0)
            {
                KeyPressAngle += value;
            }
            else
            {
                KeyPressAngle -= value;
            }

        }

        private double GetRandom(double min, double max)
        {
            if (_random == null)
                _random = new Random(Environment.TickCount);
            // Scales NextDouble from [0,1) to [min,max). For example, 0.5 with 0 and 180 gives 90
            // degrees.
            return _random.NextDouble() * (max - min) + min;
        }
    }
}
