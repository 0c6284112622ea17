using System.ComponentModel;

namespace Engine.Win.UrlBlock
{
    /// <summary>
    /// A domain of the web shield's allow list as the settings page shows it. IsNew marks a row
    /// not yet sent to the service; IsBusy one whose change is under way.
    /// </summary>
    public class DomainListItem : INotifyPropertyChanged
    {
        private string _domain;
        private bool _isBusy;

        public DomainListItem(string domain, bool isNew = false, bool isBusy = false)
        {
            _domain = domain;
            IsNew = isNew;
            _isBusy = isBusy;
        }

        public string Domain
        {
            get => _domain;
            set
            {
                if (_domain == value) return;
                _domain = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Domain)));
            }
        }

        public bool IsNew { get; }

        public bool IsBusy
        {
            get => _isBusy;
            set
            {
                if (_isBusy == value) return;
                _isBusy = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsBusy)));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
