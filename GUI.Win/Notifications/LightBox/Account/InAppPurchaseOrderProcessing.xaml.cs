/*
 * Shows a lightbox telling the user that an add-on order is being processed, with the add-on named
 * in the title, plus a close button and a support link. Both commands end by running the caller's
 * close callback. The support command first opens the contact-support page through the website
 * login link, tagged with the origin given at construction. On each locale change the control
 * raises PropertyChanged for all five texts. Title is rebuilt on every read, so it picks up the
 * current translation of the add-on name.
 */
using System;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Input;
using static Engine.Win.SSApp;
using GetText;
using CyleRia;
using Utilzr.WPF;

namespace GUI.Win.Notifications.LightBox.Account
{
    public partial class InAppPurchaseOrderProcessing : UserControl, INotifyPropertyChanged
    {
        private readonly Action _closeCallback;
        private readonly ITranslatable _addonName;
        private readonly SS_URL_ORIGIN _origin;

        public event PropertyChangedEventHandler PropertyChanged;

        public ITranslatable Title { get {
                // A new value is built on each read, and the add-on name's translation is fetched
                // lazily as the format argument, so a locale change followed by PropertyChanged
                // yields the name in the new language.
                return L._i(Translations.Main.i18n("a3bd5b212f90338b35c7cbc15c2cb363"), () => L.args(_addonName.Translation));
            }
        }
        public ITranslatable Subtitle { get; } = L._i(Translations.Main.i18n("f8a5176d7da9c2861d85d04c808112fb"));
        public ITranslatable TimeText { get; } = L._i(Translations.Main.i18n("e74d37e93b3ef04dd695f98f387eb1dd"));
        public ITranslatable ButtonText { get; } = L._i(Translations.Main.i18n("5c19f09088e0da8aff300cf110b0f7ab"));
        public ITranslatable SupportLinkText { get; } = L._i(Translations.Main.i18n("843a4e6cf638a50bc2d01ab773880ab1"));

        public ICommand SupportCommand { get; }
        public ICommand CloseCommand { get; }

        /// <summary>
        /// Must be kept for WPF Designer support.
        /// </summary>
        [Obsolete("Use constructor with parameter. This is only here for WPF designer support")]
        public InAppPurchaseOrderProcessing() : this(Translations.Main.i18n("").WrapAsTranslatable(), SS_URL_ORIGIN.NOT_SPECIFIED, null)
        {
        }

        public InAppPurchaseOrderProcessing(ITranslatable addonName, SS_URL_ORIGIN origin, Action closeCallback)
        {
            _addonName = addonName;
            this._origin = origin;
            this._closeCallback = closeCallback;
            InitializeComponent();
            LayoutRoot.DataContext = this;

            SupportCommand = new RelayCommand(OpenSupportLink);
            CloseCommand = new RelayCommand(CloseLightbox);

            L.LocaleChanged += (s, e) => InitText();
        }

        private void InitText()
        {
            OnPropertyChanged(nameof(Title), nameof(Subtitle), nameof(TimeText), nameof(ButtonText), nameof(SupportLinkText));
        }

        private void OpenSupportLink(object parameter = null)
        {
            AppState.WebsiteLinks.LoginToWebsite(SharedDesktop.Website.SS_URL.CONTACT_SUPPORT, _origin, SS_URL_ACTION.NONE);
            // The lightbox closes once the support page has been requested.
            CloseLightbox();
        }

        protected virtual void CloseLightbox(object paramter = null)
        {
            // This is null when the control is built through the designer constructor, so closing
            // then does nothing.
            _closeCallback?.Invoke();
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
