using System;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Input;
using GetText;
using Utilzr.WPF;

namespace GUI.Win.Notifications.LightBox
{
    /// <summary>
    /// Tells the user that the VPN tunnel needs the TAP network driver, which is not installed.
    /// </summary>
    public partial class TapDriverInstall : UserControl, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public ITranslatable Title { get; } = L._i("Network driver required");
        public ITranslatable Text { get; } = L._i("The VPN needs the TAP network driver, which is not installed. Please reinstall the application to install it, then connect again.");
        public ITranslatable ButtonText { get; } = L._i("OK");

        public ICommand CloseCommand { get; }

        public TapDriverInstall(Action closeCallback)
        {
            InitializeComponent();
            LayoutRoot.DataContext = this;

            // A null closeCallback makes OK do nothing.
            CloseCommand = new RelayCommand(_ => closeCallback?.Invoke());

            // Re-raises all three texts so the open dialog switches language.
            L.LocaleChanged += (s, e) =>
            {
                OnPropertyChanged(nameof(Title), nameof(Text), nameof(ButtonText));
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
