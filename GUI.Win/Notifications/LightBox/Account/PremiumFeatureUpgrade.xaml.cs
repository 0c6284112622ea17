using System;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Input;
using GetText;
using Utilzr.WPF;

namespace GUI.Win.Notifications.LightBox.Account
{
    /// <summary>
    /// Tells that a feature needs a plan or add-on the account lacks. The button (upgrade) is only
    /// shown when the account may upgrade itself.
    /// </summary>
    public partial class PremiumFeatureUpgrade : UserControl, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public ITranslatable Title { get; }
        public ITranslatable Text { get; }
        public ITranslatable ButtonText { get; } = L._i("Upgrade");
        public string Icon { get; }
        public bool ShowButton { get; }

        public ICommand ButtonCommand { get; }

        public PremiumFeatureUpgrade(ITranslatable title, ITranslatable text, string icon, bool showButton, Action buttonAction)
        {
            InitializeComponent();
            // The data context is set on LayoutRoot, not on the control, so the control keeps the
            // context its parent gives it.
            LayoutRoot.DataContext = this;

            Title = title;
            Text = text;
            Icon = icon;
            ShowButton = showButton;

            // A null buttonAction makes the button do nothing.
            ButtonCommand = new RelayCommand(_ => buttonAction?.Invoke());

            // Only the translated texts are raised again. Icon and ShowButton do not depend on
            // language.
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
