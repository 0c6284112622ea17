/*
 * Shows a lightbox whose title, subtitle, body and icon are supplied by the caller, with one
 * button whose label comes from the translation catalogue and whose click runs the caller's
 * action. On every locale change, the control raises PropertyChanged for the four translatable
 * texts so the bindings re-read them in the new language.
 */
using System;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Input;
using GetText;
using Utilzr.WPF;

namespace GUI.Win.Notifications.LightBox.Account
{
    /// <summary>
    /// Interaction logic for AddonExpired.xaml
    /// </summary>
    public partial class AddonExpired : UserControl, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public ITranslatable Title { get; }
        public ITranslatable Subtitle { get; }
        public ITranslatable Text { get; }
        public ITranslatable ButtonText { get; }
        public string Icon { get; }

        public ICommand ButtonCommand { get; }

        public AddonExpired(ITranslatable title, ITranslatable subtitle, ITranslatable text, string icon, Action buttonAction)
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates LayoutRoot.
            LayoutRoot.DataContext = this;

            Title = title;
            Subtitle = subtitle;
            Text = text;
            Icon = icon;
            ButtonText = L._i(Translations.Main.i18n("0e65f591b364422c5a7f567ae189d284"));

            ButtonCommand = new RelayCommand(_ =>
            {
                // A null action makes the button do nothing.
                buttonAction?.Invoke();
            });

            L.LocaleChanged += (s, e) => 
            {
                OnPropertyChanged(nameof(Title), nameof(Subtitle), nameof(Text), nameof(ButtonText));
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
