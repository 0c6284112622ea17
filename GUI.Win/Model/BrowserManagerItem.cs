using System.ComponentModel;
using SystemToolsWindows.WebData;

namespace GUI.Win.Model
{
    /// <summary>
    /// One scanned browser in the Browsers results: its data and whether the user ticked it for
    /// cleaning (ticked at first).
    /// </summary>
    public class BrowserManagerItem : INotifyPropertyChanged
    {
        private bool _delete = true;

        public event PropertyChangedEventHandler PropertyChanged;

        public WebBrowserData BrowserData { get; }

        public bool Delete
        {
            get => _delete;
            set
            {
                if (_delete == value) return;
                _delete = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Delete)));
            }
        }

        /// <summary>
        /// Cleaning refuses to start while a ticked browser runs, so no browser is open during the
        /// work and this stays false.
        /// </summary>
        public bool ErrorBecauseOpenDuringWork { get; }

        public BrowserManagerItem(WebBrowserData browserData)
        {
            BrowserData = browserData;
        }
    }
}
