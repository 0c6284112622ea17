using System;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CyleRia.Api;
using Engine.Win;
using GetText;
using Utilizr.Async;
using Utilizr.Logging;
using Utilzr.WPF;

namespace GUI.Win.ViewModel
{
    /// <summary>
    /// The screens of the login lightbox.
    /// </summary>
    public enum SetupGuiMode
    {
        Login,
        IntroAnimation,
        AnonymousCompleteLoginToPaid,
        AnonymousCompleteLoginToPaidSetup
    }

    public class LoginCompleteEventArgs : EventArgs
    {
    }

    /// <summary>
    /// The login lightbox: signs in through the account API, then plays the intro until the user
    /// continues, which completes the login.
    /// </summary>
    public class LoginViewModel : ParentViewModel
    {
        private SetupGuiMode _setupGuiMode = SetupGuiMode.Login;
        private string _email;
        private ITranslatable _errorText;
        private bool _isBusy;

        public static LoginViewModel Instance { get; } = new LoginViewModel();

        /// <summary>
        /// Raised on the UI thread once the user is signed in and has left the intro.
        /// </summary>
        public static event EventHandler<LoginCompleteEventArgs> Complete;

        /// <summary>
        /// Raised on every SetupGuiMode set, even when the value does not change.
        /// </summary>
        public event EventHandler SetupGuiModeInvalidated;

        public SetupGuiMode SetupGuiMode
        {
            get => _setupGuiMode;
            set
            {
                _setupGuiMode = value;
                OnPropertyChanged(nameof(SetupGuiMode));
                SetupGuiModeInvalidated?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Set by the login view once it has tried to start the intro.
        /// </summary>
        public bool IntroAnimationAttempted { get; set; }

        public string Email
        {
            get => _email;
            set
            {
                _email = value;
                OnPropertyChanged(nameof(Email));
            }
        }

        /// <summary>
        /// Why the last login failed; null while there is nothing to report.
        /// </summary>
        public ITranslatable ErrorText
        {
            get => _errorText;
            private set
            {
                _errorText = value;
                OnPropertyChanged(nameof(ErrorText));
            }
        }

        public bool IsBusy
        {
            get => _isBusy;
            private set
            {
                _isBusy = value;
                OnPropertyChanged(nameof(IsBusy));
            }
        }

        public ITranslatable EmailText { get; } = L._i("Email");
        public ITranslatable PasswordText { get; } = L._i("Password");
        public ITranslatable LoginText { get; } = L._i("Log in");
        public ITranslatable ContinueText { get; } = L._i("Continue");

        /// <summary>
        /// Takes the PasswordBox as its parameter, since a password is not bound.
        /// </summary>
        public ICommand LoginCommand { get; }
        public ICommand ContinueCommand { get; }

        private LoginViewModel()
        {
            LoginCommand = new RelayCommand(Login, _ => !IsBusy);
            ContinueCommand = new RelayCommand(Continue);
        }

        /// <summary>
        /// Signs in on a worker thread. The account API refusing the device (403) shows the
        /// out-of-devices lightbox; any other failure shows its message under the form.
        /// </summary>
        private void Login(object parameter)
        {
            string email = Email?.Trim();
            string password = (parameter as PasswordBox)?.Password;
            IsBusy = true;
            ErrorText = null;

            AsyncHelper.BeginExecute(() => SSApp.AppState.Login(email, password), ar =>
            {
                try
                {
                    AsyncHelper.EndExecute(ar);
                    Application.Current.Dispatcher.SafeInvoke(() => SetupGuiMode = SetupGuiMode.IntroAnimation);
                }
                catch (ApiException ex) when (ex.Code == (int)HttpStatusCode.Forbidden)
                {
                    Log.Exception(LogCat, ex);
                    MainWindowViewModel.Instance.ShowOutOfDevicesLightbox();
                }
                catch (Exception ex)
                {
                    Log.Exception(LogCat, ex);
                    ErrorText = L._i("Login failed: {0}", () => L.args(ex.Message));
                }
                finally
                {
                    IsBusy = false;
                    // The login button asks CanExecute again now rather than on the next input.
                    Application.Current.Dispatcher.SafeInvoke(CommandManager.InvalidateRequerySuggested);
                }
            });
        }

        private void Continue(object parameter)
        {
            SetupGuiMode = SetupGuiMode.Login;
            Complete?.Invoke(this, new LoginCompleteEventArgs());
        }
    }
}
