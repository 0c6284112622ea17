/*
 * Asks the user to confirm adding a web page's domain to the web-shield domain list. It offers the
 * subdomain and the root domain as choices, or only the root domain when the two match. Save adds
 * the selected entry through the shared web-shield settings view model, reloads that model's state
 * when the add finishes, and closes. Close clears the busy flag and runs the caller's close
 * action. A locale-change handler refreshes the fixed texts and each item, and leaves the static
 * event on Unloaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using Engine.Win.UrlBlock;
using GetText;
using GUI.Win.Model;
using GUI.Win.ViewModel.Settings;
using Utilzr.WPF;

namespace GUI.Win.Notifications.LightBox.App
{
    /// <summary>
    /// Interaction logic for WebShieldConfirm.xaml
    /// </summary>
    public partial class WebShieldConfirm : UserControl, INotifyPropertyChanged
    {
        private WebShieldConfirmItem _selectedItem;
        private bool _isWhitelisting;
        private readonly Action _closeAction;

        public event PropertyChangedEventHandler PropertyChanged;

        public WebShieldConfirm(string webpage, Action closeAction)
        {
            InitializeComponent();
            this.LayoutRoot.DataContext = this;

            this._closeAction = closeAction;
            this.Items = new List<WebShieldConfirmItem>();
            this.SaveCommand = new RelayCommand(Save);
            this.CloseCommand = new RelayCommand(Close);

            EventHandler localeChanged = (s, e) =>
            {
                OnPropertyChanged(nameof(TitleText), nameof(SubtitleText), nameof(SaveButtonText), nameof(CancelButtonText));
                Items.ForEach(p => p.InvalidateLocale());
            };
            L.LocaleChanged += localeChanged;
            // Each dialog is made anew, so its handler leaves the static event when it closes.
            Unloaded += (s, e) => L.LocaleChanged -= localeChanged;

            UpdateWebpage(webpage);
        }

        private void UpdateWebpage(string webpage)
        {
            IsWhitelisting = false;
            WebshieldSettingHelper.SanitizeUrl(webpage, out var subdomain, out var rootDomain);
            bool singleOption = (subdomain?.Equals(rootDomain, StringComparison.OrdinalIgnoreCase) ?? false);

            Items.Clear();

            if (!singleOption)
            {
                Items.Add(new WebShieldConfirmItem(L._i(Translations.Main.i18n("1f7b7835558281b43eccd3e148ffc323")), subdomain));
            }

            Items.Add(new WebShieldConfirmItem(L._i(Translations.Main.i18n("c1c993ef30120571f6af53bd21e6904d")), rootDomain));

            // The first item is preselected: the subdomain when two items are offered, otherwise
            // the root domain.
            SelectedItem = Items.FirstOrDefault();
            // List raises no change events, so the view is told through a property notification
            // after the rebuild.
            OnPropertyChanged(nameof(Items));
        }

        private void Save(object parameter = null)
        {
            IsWhitelisting = true;

            // This reads SelectedItem.Item, so a selection must exist; UpdateWebpage always
            // preselects one because it always adds the root item.
            var item = new DomainListItem(SelectedItem.Item, false, true);
            // The callback ignores success and alreadyExisted, so the settings are reloaded and
            // the dialog closed in every outcome.
            WebShieldSettingsViewModel.Instance.AddDomain(item, (success, alreadyExisted) => 
            {
                WebShieldSettingsViewModel.Instance.LoadState();
                Close();
            });
        }

        private void Close(object parameter = null)
        {
            IsWhitelisting = false;
            _closeAction?.Invoke();
        }

        public List<WebShieldConfirmItem> Items { get; }

        public WebShieldConfirmItem SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                if (Equals(_selectedItem, value)) return;
                _selectedItem = value;
                OnPropertyChanged(nameof(SelectedItem));
            }
        }

        public bool IsWhitelisting
        {
            get { return _isWhitelisting; }
            set
            {
                if (_isWhitelisting == value) return;
                _isWhitelisting = value;
                OnPropertyChanged(nameof(IsWhitelisting));
            }
        }

        public ITranslatable TitleText { get; } = L._i(Translations.Main.i18n("8a61b542a03f49d1ba0b0bddb7922d17"));
        public ITranslatable SubtitleText { get; } = L._i(Translations.Main.i18n("894ad4e16d69cf350e18766ed5247ffd"));
        public ITranslatable SaveButtonText { get; } = L._i(Translations.Main.i18n("4d0c4ef9fac85d1b217efb1a6a9a3ac0"));
        public ITranslatable CancelButtonText { get; } = L._i(Translations.Main.i18n("d41d8cd98f00b204e9800998ecf8427e"));

        public System.Windows.Input.ICommand SaveCommand { get; }
        public System.Windows.Input.ICommand CloseCommand { get; }

        protected virtual void OnPropertyChanged(params string[] propertyNames)
        {
            foreach (var propertyName in propertyNames)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
