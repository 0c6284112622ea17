using System.Collections.Generic;
using System.Linq;
using GetText;
using GUI.Win.View.SmartScan;
using SystemToolsWindows.WebData.Implementation;
using Utilzr.WPF;

namespace GUI.Win.ViewModel.SmartScan
{
    /// <summary>
    /// The smart scan results row for cookies. The cookies go with the browsers' data, so the row
    /// follows the browsers row's clean and names the browsers whose cookies were removed.
    /// </summary>
    public class CookieResultsViewModel : ParentViewModel
    {
        private InlineView _currentView;
        private List<Browser> _cookiesRemoved = new List<Browser>();

        public InlineView CurrentView
        {
            get => _currentView;
            set
            {
                if (_currentView == value) return;
                _currentView = value;
                OnPropertyChanged(nameof(CurrentView), nameof(Text));
            }
        }

        public ITranslatable Text
        {
            get
            {
                if (CurrentView == InlineView.Working)
                    return L._i("Removing cookies...");
                if (CurrentView == InlineView.Complete && _cookiesRemoved.Count > 0)
                    return L._i("Cookies removed from {0}.",
                        () => L.args(string.Join(", ", _cookiesRemoved.Select(p => p.ToFriendlyName().Translation))));
                return L._i("Cookies are removed with the browsers' data above.");
            }
        }

        public void UpdateCookiesRemoved(List<Browser> browsers)
        {
            _cookiesRemoved = browsers ?? new List<Browser>();
            OnPropertyChanged(nameof(Text));
        }

        public void InitText()
        {
            OnPropertyChanged(nameof(Text));
        }
    }
}
