using System;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Input;
using GetText;
using SharedDesktop.UI;
using Utilizr;
using Utilzr.WPF;

namespace GUI.Win.Notifications.LightBox.App
{
    /// <summary>
    /// Warns that the killswitch now blocks all traffic outside the VPN. The user can turn the
    /// warning off for good (UIState.SuppressKillswitchActivatedWarnings).
    /// </summary>
    public partial class KillswitchActivatedWarning : UserControl, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public ITranslatable Title { get; } = L._i("Internet Protection is on");
        public ITranslatable Text { get; } = L._i("While Internet Protection is on, your internet connection is blocked whenever the VPN is not connected.");
        public ITranslatable SuppressText { get; } = L._i("Don't show this again");
        public ITranslatable ButtonText { get; } = L._i("OK");

        /// <summary>
        /// Reads and writes the shared UIState instance, so the choice holds for every later
        /// warning.
        /// </summary>
        public bool Suppress
        {
            get => Loadable<UIState>.Instance.SuppressKillswitchActivatedWarnings;
            set
            {
                Loadable<UIState>.Instance.SuppressKillswitchActivatedWarnings = value;
                // The save is started and not awaited, so the setter returns before the state
                // reaches disk.
                UIState.SaveInstanceAsync();
                OnPropertyChanged(nameof(Suppress));
            }
        }

        public ICommand CloseCommand { get; }

        public KillswitchActivatedWarning(Action closeCallback)
        {
            InitializeComponent();
            LayoutRoot.DataContext = this;

            // A null closeCallback leaves the OK button with no effect.
            CloseCommand = new RelayCommand(_ => closeCallback?.Invoke());

            // Re-raises every translated text so bindings pick up the new language. Suppress is
            // not text.
            L.LocaleChanged += (s, e) =>
            {
                OnPropertyChanged(nameof(Title), nameof(Text), nameof(SuppressText), nameof(ButtonText));
            };
        }

        protected virtual void OnPropertyChanged(params string[] propertyNames)
        {
            foreach (var propertyName in propertyNames)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
