using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GetText;
using GUI.Win.Notifications.LightBox.Account;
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
    }
}
