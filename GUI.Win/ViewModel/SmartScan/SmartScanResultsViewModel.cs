using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using GetText;
using GUI.Win.Notifications.LightBox.App;
using Utilizr.Extensions;
using Utilzr.WPF;
using Utilzr.WPF.Model;
using Utilzr.WPF.Util;

namespace GUI.Win.ViewModel.SmartScan
{
    /// <summary>
    /// The results of one smart scan: a row per scanner that can be acted on from here, the
    /// cookies row, and the lightbox area of the results page.
    /// </summary>
    public class SmartScanResultsViewModel : ParentViewModel
    {
        /// <summary>
        /// Starts empty rather than null, so the lightbox area always has an object to bind to.
        /// </summary>
        private LightBoxInfo _currentLightBox = LightBoxInfo.Empty();
        private bool _allSatisfied;
        private readonly LazyLoadDispatch<Warning> _guiWarning;

        public BrowserResultsViewModel BrowserViewModel { get; }
        public CookieResultsViewModel CookieViewModel { get; }
        public ObservableCollection<ISmartScanActionableResultsViewModel> Results { get; }

        public LightBoxInfo CurrentLightBox
        {
            get => _currentLightBox;
            set
            {
                if (Equals(_currentLightBox, value)) return;
                _currentLightBox = value;
                OnPropertyChanged(nameof(CurrentLightBox));
            }
        }

        /// <summary>
        /// True once every segment that found something has been cleaned.
        /// </summary>
        public bool AllSatisfied
        {
            get => _allSatisfied;
            set
            {
                if (_allSatisfied == value) return;
                _allSatisfied = value;
                // TitleText depends on this value, so both are raised together.
                OnPropertyChanged(nameof(AllSatisfied), nameof(TitleText));
            }
        }

        public ITranslatable TitleText => AllSatisfied ? L._i("Everything found has been cleaned.") : L._i("Smart Scan results");
        public ITranslatable DoneButtonText { get; } = L._i("Done");

        public ICommand CloseLightBoxCommand { get; }
        public ICommand DoneCommand { get; }

        public SmartScanResultsViewModel()
        {
            BrowserViewModel = new BrowserResultsViewModel();
            CookieViewModel = new CookieResultsViewModel();
            // The cookies row stays outside Results. A language switch refreshes it on its own,
            // and Dispose doesn't reach it.
            Results = new ObservableCollection<ISmartScanActionableResultsViewModel> { BrowserViewModel };

            // Hides the current lightbox without replacing it.
            CloseLightBoxCommand = new RelayCommand(_ => CurrentLightBox.Show = false);
            DoneCommand = new RelayCommand(_ => SmartScanViewModel.Instance.DismissResults());
            // Built once, on first use. Each warning reuses it and changes only its message.
            _guiWarning = new LazyLoadDispatch<Warning>(() => new Warning { ButtonMessage = L._i("Ok"), ButtonCommand = CloseLightBoxCommand });

            L.LocaleChanged += L_LocaleChanged;
        }

        public void ShowWarning(ITranslatable message)
        {
            _guiWarning.Value.Message = message;
            CurrentLightBox = new LightBoxInfo(_guiWarning.Value, true, true, false);
        }

        public void Dispose()
        {
            // L is static, so while this handler stays subscribed, L keeps the results alive.
            L.LocaleChanged -= L_LocaleChanged;
            Results.ForEach(p => p.Dispose());
        }

        private void L_LocaleChanged(object sender, EventArgs e)
        {
            Results.ForEach(p => p.InitText());
            CookieViewModel.InitText();
            OnPropertyChanged(nameof(TitleText), nameof(DoneButtonText));
        }
    }
}
