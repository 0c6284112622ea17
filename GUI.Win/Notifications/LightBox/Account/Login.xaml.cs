/*
 * Hosts the login lightbox, bound to the shared LoginViewModel instance, and resizes and animates
 * itself as the view model's setup mode changes. In intro-animation mode it fades in the setup
 * view while growing from its current size to the setup size. It then starts the intro and picks a
 * large or small setup size depending on whether starting it threw. Other modes hide the setup
 * view and snap the control to a fixed login size or to the setup size. Login completion stops the
 * intro, and both handlers detach on Unloaded.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using GUI.Win.ViewModel;
using Utilizr.Logging;
using Utilzr.WPF;

namespace GUI.Win.Notifications.LightBox.Account
{
    /// <summary>
    /// Interaction logic for Login.xaml
    /// </summary>
    public partial class Login : UserControl, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public Login()
        {
            InitializeComponent();
            this.DataContext = LoginViewModel.Instance;

            // The work runs through the application dispatcher because it touches UI elements and
            // animations.
            EventHandler setupGuiModeInvalidated = (sender, args) => SafeInvoker.SafeInvoke(Application.Current.Dispatcher, () =>
            {
                if (LoginViewModel.Instance.SetupGuiMode == SetupGuiMode.IntroAnimation)
                {
                    SetupView.Opacity = 0;
                    SetupView.Visibility = Visibility.Visible;

                    // Both size animations run from the current rendered size to the setup size
                    // over 300 ms; for example, after login mode has set 455×460, the control
                    // grows to the default 672×430.
                    var widthAnimation = new DoubleAnimation(this.ActualWidth, SetupViewWidth, TimeSpan.FromMilliseconds(300));
                    var heightAnimation = new DoubleAnimation(this.ActualHeight, SetupViewHeight, TimeSpan.FromMilliseconds(300));
                    this.BeginAnimation(FrameworkElement.WidthProperty, widthAnimation);
                    this.BeginAnimation(FrameworkElement.HeightProperty, heightAnimation);

                    // Only a target value is given, so the fade starts from the zero opacity set
                    // above.
                    var animation = new DoubleAnimation(1, TimeSpan.FromMilliseconds(300));
                    animation.Completed += (o, eventArgs) =>
                    {
                        // If starting the intro throws, the exception is logged and the smaller
                        // 500×300 setup size is used instead; either way, IntroAnimationAttempted
                        // is set.
                        try
                        {
                            this.introAnimation.PlayAnimation = true;
                            UpdateSetupSize(true);
                        }
                        catch (Exception ex)
                        {
                            Log.Exception(ex);
                            UpdateSetupSize(false);
                        }
                        finally
                        {
                            LoginViewModel.Instance.IntroAnimationAttempted = true;
                        }
                    };
                    SetupView.BeginAnimation(UIElement.OpacityProperty, animation);
                }
                else
                {
                    // Passing null clears any running opacity animation before the view is
                    // collapsed.
                    SetupView.BeginAnimation(UIElement.OpacityProperty, null);
                    this.SetupView.Visibility = Visibility.Collapsed;
                    LoginViewModel.Instance.IntroAnimationAttempted = false;
                    if (LoginViewModel.Instance.SetupGuiMode == SetupGuiMode.Login)
                    {
                        // The size animations must be cleared first, because an active animation
                        // would override the plain Width and Height assignments below.
                        this.BeginAnimation(FrameworkElement.WidthProperty, null);
                        this.BeginAnimation(FrameworkElement.HeightProperty, null);
                        this.Width = 455;
                        this.Height = 460;
                    }
                    else if (LoginViewModel.Instance.SetupGuiMode == SetupGuiMode.AnonymousCompleteLoginToPaid ||
                             LoginViewModel.Instance.SetupGuiMode == SetupGuiMode.AnonymousCompleteLoginToPaidSetup)
                    {
                        this.BeginAnimation(FrameworkElement.WidthProperty, null);
                        this.BeginAnimation(FrameworkElement.HeightProperty, null);
                        // These modes show the setup size at once, without the grow animation.
                        this.Width = SetupViewWidth;
                        this.Height = SetupViewHeight;
                    }
                }
            });
            LoginViewModel.Instance.SetupGuiModeInvalidated += setupGuiModeInvalidated;

            EventHandler<LoginCompleteEventArgs> complete = (s, e) =>
            {
                // Failures while dispatching the stop are logged rather than thrown back to
                // whatever raised Complete.
                try
                {
                    SafeInvoker.SafeInvoke(Application.Current.Dispatcher, () =>
                    {
                        this.introAnimation.PlayAnimation = false;
                    });
                }
                catch (Exception ex)
                {
                    Log.Exception(ex);
                }
            };
            LoginViewModel.Complete += complete;

            // Each login lightbox is made anew, so its handlers leave both events when it closes.
            Unloaded += (s, e) =>
            {
                LoginViewModel.Instance.SetupGuiModeInvalidated -= setupGuiModeInvalidated;
                LoginViewModel.Complete -= complete;
            };
        }

        /// <summary>
        /// Picks the full setup size when the intro started and a smaller one when it failed; the
        /// setters notify bindings only when the value actually changes.
        /// </summary>
        private void UpdateSetupSize(bool hasAnimation)
        {
            if (hasAnimation)
            {
                SetupViewWidth = 672;
                SetupViewHeight = 430;
            }
            else
            {
                SetupViewWidth = 500;
                SetupViewHeight = 300;
            }
        }

        public double SetupViewWidth
        {
            get => _setupViewWidth;

            set
            {
                if (_setupViewWidth == value)
                    return;
                if (value.Equals(_setupViewWidth))
                    return;
                _setupViewWidth = value;
                OnPropertyChanged(nameof(SetupViewWidth));
            }
        }

        public double SetupViewHeight
        {
            get => _setupViewHeight;

            set
            {
                if (_setupViewHeight == value)
                    return;
                if (value.Equals(_setupViewHeight))
                    return;
                _setupViewHeight = value;
                OnPropertyChanged(nameof(SetupViewHeight));
            }
        }

        /// <summary>
        /// These initial values match the with-animation size in UpdateSetupSize.
        /// </summary>
        private double _setupViewWidth = 672;
        private double _setupViewHeight = 430;

        protected virtual void OnPropertyChanged(params string[] propertyNames)
        {
            foreach (var propertyName in propertyNames)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
