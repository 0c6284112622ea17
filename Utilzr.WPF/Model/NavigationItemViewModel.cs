using System.ComponentModel;
using GetText;
using Utilzr.WPF.Util;

namespace Utilzr.WPF.Model
{
    /// <summary>
    /// One page in the main window's navigation: its key, texts, icon and the view shown when it
    /// is the current page.
    /// </summary>
    public class NavigationItemViewModel : INotifyPropertyChanged
    {
        private LazyUI _view;
        private bool _showAddonPadlock;
        private ITranslatable _addonPadlockTooltip;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Key { get; }
        public ITranslatable Title { get; }
        public ITranslatable Description { get; }
        public NavCategory Category { get; }
        /// <summary>
        /// Whether the page shows an on/off state in the navigation.
        /// </summary>
        public bool HasStatus { get; }
        public string Icon { get; }

        /// <summary>
        /// The page's view; pages swap it as they move between their screens.
        /// </summary>
        public LazyUI View
        {
            get => _view;
            set
            {
                if (_view == value)
                    return;
                _view = value;
                OnPropertyChanged(nameof(View));
            }
        }

        /// <summary>
        /// Shows a padlock on pages of an add-on the account lacks.
        /// </summary>
        public bool ShowAddonPadlock
        {
            get => _showAddonPadlock;
            set
            {
                if (_showAddonPadlock == value)
                    return;
                _showAddonPadlock = value;
                OnPropertyChanged(nameof(ShowAddonPadlock));
            }
        }

        public ITranslatable AddonPadlockTooltip
        {
            get => _addonPadlockTooltip;
            set
            {
                if (_addonPadlockTooltip == value)
                    return;
                _addonPadlockTooltip = value;
                OnPropertyChanged(nameof(AddonPadlockTooltip));
            }
        }

        public NavigationItemViewModel(string key, ITranslatable title, ITranslatable description, NavCategory category, bool hasStatus, string icon, LazyUI view = null)
        {
            Key = key;
            Title = title;
            Description = description;
            Category = category;
            HasStatus = hasStatus;
            Icon = icon;
            _view = view;
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
