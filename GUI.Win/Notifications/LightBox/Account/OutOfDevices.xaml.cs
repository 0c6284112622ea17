/*
 * Shows a lightbox telling the user they have no device slots left. Its single button opens the
 * upgrade page through the website login link, closes the lightbox and records a tracking event.
 * The message embeds the button's label and is rebuilt on each read, so it follows the current
 * language. A locale-change handler raises PropertyChanged for all four texts and is removed when
 * the control unloads.
 */
using System;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Input;
using Engine.Win;
using static Engine.Win.SSApp;
using SharedDesktop.Website;
using CyleRia;
using GetText;
using Utilzr.WPF;

namespace GUI.Win.Notifications.LightBox.Account
{
    /// <summary>
    /// Interaction logic for OutOfDevices.xaml
    /// </summary>
    public partial class OutOfDevices : UserControl, INotifyPropertyChanged
    {
        private readonly Action _closeAction;

        public event PropertyChangedEventHandler PropertyChanged;

        public ITranslatable Title { get; } = L._i(Translations.Main.i18n("22e7c69f28edddfd9197b0569627a7d6"));

        public ITranslatable Message
        {
            get
            {
                // Embedding the translation of ButtonText keeps the message's reference to the
                // button in step with the button's own label in every locale.
                return L._i(Translations.Main.i18n("6ec18ac305b09a1e71523a7e3e0cbeb6"),
                       () => L.args(ButtonText.Translation));
            }
        }

        public ITranslatable Subtitle { get; } = L._i(Translations.Main.i18n("a8730dc903a1a00e056fe422d9a337f4"));
        public ITranslatable ButtonText { get; } = L._i(Translations.Main.i18n("dbc927bc1cea0fbc47bd59868fe59c89"));

        public ICommand ManageCommand { get; }

        /// <summary>
        /// Must be kept for WPF Designer support.
        /// </summary>
        [Obsolete("Use constructor with parameter. This is only here for WPF designer support.")]
        public OutOfDevices() : this(null) { }

        public OutOfDevices(Action closeAction)
        {
            _closeAction = closeAction;
            InitializeComponent();
            LayoutRoot.DataContext = this;

            ManageCommand = new RelayCommand(Manage);

            EventHandler localeChanged = (s, e) => InitText();
            L.LocaleChanged += localeChanged;
            // Each dialog is made anew, so its handler leaves the static event when it closes.
            Unloaded += (s, e) => L.LocaleChanged -= localeChanged;
        }

        private void InitText()
        {
            OnPropertyChanged(nameof(Title), nameof(Subtitle), nameof(Message), nameof(ButtonText));
        }

        private void Manage(object parameter = null)
        {
            AppState.WebsiteLinks.LoginToWebsite(SS_URL.UPGRADE, SS_URL_ORIGIN.WIN_GUIV2_OUT_OF_DEVICES_LIGHTBOX, SS_URL_ACTION.NONE);
            // The lightbox closes right after the page is requested and before the event is
            // tracked.
            _closeAction?.Invoke();
            AppCenterHelper.TrackEvent(Translations.GUICommon.i18n("89bb2dd71089d71203b2616d300369d2"), null, AccountTypeFilter.All, true);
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
