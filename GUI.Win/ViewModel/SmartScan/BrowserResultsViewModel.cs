/*
 * Presents browser history and cookie counts as one expandable SmartScan result section, drawing
 * its browser list, cleaning progress and completion data points from the shared
 * BrowsersViewModel.Instance. The constructor subscribes to that instance's progress event and
 * Dispose removes the subscription. The clear button starts ClearSelected on the shared instance
 * and sends any failure message either to the SmartScan results warning or to a main window error
 * lightbox. CurrentView picks which inline panel is visible and sets the button label, while
 * ReloadCookieCount re-raises the count-derived properties and moves to Complete once nothing is
 * left. The counts are summed again on every read, so bindings only see new values after a
 * notification for them is raised.
 */
using GetText;
using GUI.Win.Model;
using GUI.Win.View.SmartScan;
using GUI.Win.ViewModel.Settings;
using SharedDesktop;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Utilizr.Extensions;
using Utilizr.Logging;
using Utilzr.WPF;
using Utilzr.WPF.Util;

namespace GUI.Win.ViewModel.SmartScan
{
    public class BrowserResultsViewModel : ParentViewModel, ISmartScanActionableResultsViewModel
    {
        public bool HasSeparator { get; }

        private string _introText;
        private string _noResultsText;
        private bool _isExpanded;
        private InlineView _inlineView;
        private double _inlineWorkingProgressPercent;
        private ObservableCollection<DataPointInfo> _inlineCompleteDataPoints;
        public event EventHandler IsExpandedInvalidated;

        public int Index { get; } = 5;

        public string ExpanderHeaderIcon { get; } = MaterialDesign.MaterialDesignIcons.BOOKMARK_MULTIPLE_OUTLINE;
        public ITranslatable BrowserColumnHeader { get; } = L._i("Browsers", null);
        public ITranslatable HistoryColumnHeader { get; } = L._i("Browsing<br>history", null);
        public ITranslatable CookieColumnHeader { get; } = L._i("Cookies", null);
        public ITranslatable CleanColumnHeader { get; } = L._i("Clean", null);
        public ITranslatable HistoryError { get; } = L._i("Unable to clear<br>browser history", null);
        public ITranslatable CookieError { get; } = L._i("Unable to clear<br>cookies", null);


        #region Text

        /// <summary>
        /// The plural form follows HistoryCount: a count of 1 gives "1 browsing-history" and a
        /// count of 3 gives "3 browsing-histories".
        /// </summary>
        public ITranslatable ExpanderHeaderTextPt1 =>
            L._ip("{0} browsing-history",
              "{0} browsing-histories",
               () => HistoryCount,
               () => L.args(HistoryCount));

        public ITranslatable ExpanderHeaderTextPt2 =>
            L._ip("{0} cookie",
            "{0} cookies",
            () => CookieCount,
            () => L.args(CookieCount));

        /// <summary>
        /// Joins the two translated parts, so 3 histories and 1 cookie read as "3
        /// browsing-histories with 1 cookie".
        /// </summary>
        public ITranslatable ExpanderHeaderText => L._i("{0} with {1}",
            () => L.args(ExpanderHeaderTextPt1.Translation, ExpanderHeaderTextPt2.Translation));

        public ITranslatable ButtonText
        {
            get
            {
                if (CurrentView == InlineView.Complete || CurrentView == InlineView.Error)
                    return L._i("Completed", null);
                return L._i("Clear", null);
            }
        }

        public string IntroText
        {
            get => _introText;
            set
            {
                // Ordinal comparison means an identical string, including null replacing null,
                // raises no notification.
                if (String.Equals(_introText, value, StringComparison.Ordinal)) return;
                _introText = value;
                OnPropertyChanged(nameof(IntroText));
            }
        }

        public string NoResultsText
        {
            get => _noResultsText;
            set
            {
                if (String.Equals(_noResultsText, value, StringComparison.Ordinal)) return;
                _noResultsText = value;
                OnPropertyChanged(nameof(NoResultsText));
            }
        }
        #endregion

        public string NoResultsTextInfoTip { get; }

        #region Views

        public LazyUI View { get; }

        public LazyUI ResultsView { get; }

        public LazyUI CompleteView { get; }

        public LazyUI ErrorView { get; }
        #endregion 

        public ExpanderTextForeground ExpanderTextForeground { get; }

        public ObservableCollection<BrowserManagerItem> WebBrowsers { get; }

        #region Evaluations

        /// <summary>
        /// Sums the count across every browser, so browsers holding 10 and 4 history entries give
        /// 14. A null WebBrowsers gives 0, and so does an empty collection.
        /// </summary>
        public long HistoryCount => WebBrowsers?.Select(p => p.BrowserData.HistoryCount).Sum() ?? 0;
        public long CookieCount => WebBrowsers?.Select(p => p.BrowserData.CookieCount).Sum() ?? 0;

        /// <summary>
        /// True when either count is above zero, so a list with cookies but no history still counts
        /// as having results.
        /// </summary>
        public bool HasResults => CookieCount > 0 || HistoryCount > 0;

        #endregion

        public bool IsExpanded
        {
            get => _isExpanded;
            set
            {
                // The event is tracked only on the change from collapsed to expanded. The
                // notification and IsExpandedInvalidated below still fire on every assignment,
                // even when the value does not change.
                if (value && _isExpanded == false)
                {
                    Engine.Win.AppCenterHelper.TrackEvent(nameof(BrowserResultsViewModel), accountFilter: Engine.Win.AccountTypeFilter.FreeOnly);
                }

                _isExpanded = value;
                OnPropertyChanged(nameof(IsExpanded));
                OnIsExpandedInvalidated();
            }
        }

        #region InlineView

        public InlineView CurrentView
        {
            get => _inlineView;
            set
            {
                // Unchanged views return early, so none of the dependent notifications below fire.
                if (_inlineView == value) return;
                _inlineView = value;
                OnPropertyChanged(nameof(CurrentView));
                OnPropertyChanged(nameof(ShowResultsView));
                OnPropertyChanged(nameof(ShowWorkingView));
                OnPropertyChanged(nameof(ShowCompleteView));
                // The button reads Completed once the view is Complete or Error.
                OnPropertyChanged(nameof(ButtonText));
                // HasResults depends only on the counts; it is re-raised here so bindings re-check
                // it when the panel switches.
                OnPropertyChanged(nameof(HasResults));
            }
        }

        public bool ShowResultsView => CurrentView == InlineView.Results;
        public bool ShowWorkingView => CurrentView == InlineView.Working;
        public bool ShowCompleteView => CurrentView == InlineView.Complete || CurrentView == InlineView.Error;
        /// <summary>
        /// Always false; the Error state is shown by the complete panel through ShowCompleteView
        /// instead.
        /// </summary>
        public bool ShowErrorView => false;

        public double InlineWorkingProgressPercent
        {
            get => _inlineWorkingProgressPercent;
            set
            {
                // Exact double comparison, so only a changed percent raises a notification.
                if (_inlineWorkingProgressPercent == value) return;
                _inlineWorkingProgressPercent = value;
                OnPropertyChanged(nameof(InlineWorkingProgressPercent));
            }
        }

        public InlineViewButtonColour ButtonColour { get; } = InlineViewButtonColour.Blue;

        #endregion
        
        #region Commands

        public ICommand ButtonCommand { get; }
        public ICommand ShowHistoryCommand { get; }
        public ICommand ShowCookieCommand { get; }
        #endregion

        public ObservableCollection<DataPointInfo> InlineCompleteDataPoints
        {
            get => _inlineCompleteDataPoints;
            set
            {
                // Uses object.Equals, so assigning the same collection instance is ignored, while
                // a different instance with the same items still notifies.
                if (Equals(InlineCompleteDataPoints, value)) return;
                _inlineCompleteDataPoints = value;
                OnPropertyChanged(nameof(InlineCompleteDataPoints));
            }
        }
        public BrowserResultsViewModel()
        {
            // The shared singleton holds a reference to this handler until Dispose removes it.
            BrowsersViewModel.Instance.ProgressPercentChanged += BrowsersViewModel_ProgressPercentChanged;
            // Holds the same collection object as BrowsersViewModel.Instance, so items added there
            // appear here without reassignment.
            InlineCompleteDataPoints = BrowsersViewModel.Instance.CleanProgressDataPoints;

            View = new LazyUI(() => new InlineActionableContainer());
            ResultsView = new LazyUI(() => new BrowsersResults());
            CompleteView = new LazyUI(() => new DataPointsComplete());
            WebBrowsers = BrowsersViewModel.Instance.WebBrowsers;

            ButtonCommand = new RelayCommand(ClearBrowsers);
            ShowHistoryCommand = new RelayCommand(ShowHistory);
            ShowCookieCommand = new RelayCommand(ShowCookies);
            // Runs last, after the commands and views exist, so the text and notifications start
            // from a fully built object.
            InitText();
        }

        public void InitText()
        {
            IntroText = L._("Free browsing is faster when you clear your browsing-histories often.");
            NoResultsText = L._("No browsing-histories or cookies to clear for the browsers installed on your computer.");

            // The ITranslatable properties create their text on each read, so re-raising them
            // makes bindings pick up the current locale.
            OnPropertyChanged(nameof(ExpanderHeaderTextPt1), nameof(ExpanderHeaderTextPt2),
                              nameof(ExpanderHeaderText), nameof(ButtonText),
                              nameof(BrowserColumnHeader),
                              nameof(HistoryColumnHeader), nameof(CookieColumnHeader), nameof(CleanColumnHeader));


            // Reads the property once into a local, then returns when it is null. Otherwise each
            // data point refreshes its own localized text.
            var dataPoints = InlineCompleteDataPoints;
            if (dataPoints == null) return;
            dataPoints.ForEach(p => p.InvalidateLocale());
        }

        public void ClearBrowsers(object parameter = null)
        {
            // Sets the flag on the shared instance before the cleaning call below starts.
            BrowsersViewModel.Instance.CleaningViaSmartScanResults = true;
            // The callback receives the failure message. It is shown as a SmartScan warning when a
            // results view model exists, and as a main window error lightbox otherwise.
            BrowsersViewModel.Instance.ClearSelected(msg =>
            {
                SmartScanResultsViewModel ssResultsVm = SmartScanViewModel.Instance.ResultsViewModel;
                if (ssResultsVm != null)
                {
                    ssResultsVm.ShowWarning(msg);
                    return;
                }

                MainWindowViewModel.Instance.ShowErrorLightgbox(msg);
            }, true);
            // Tracked as soon as ClearSelected returns, whatever the result of the cleaning.
            Engine.Win.AppCenterHelper.TrackEvent(nameof(ClearBrowsers), accountFilter: Engine.Win.AccountTypeFilter.FreeOnly);
        }

        public void ShowHistory(object parameter)
        {
            var ssResultsVm = SmartScanViewModel.Instance.ResultsViewModel;
            // The close command of the SmartScan results view is handed on so the lightbox can
            // dismiss itself. A null box leaves the current lightbox unchanged.
            var box = BrowsersViewModel.Instance.GetShowHistory(parameter, ssResultsVm.CloseLightBoxCommand);
            if (box != null)
            {
                ssResultsVm.CurrentLightBox = box;
            }
        }

        public void ShowCookies(object parameter)
        {
            var ssResultsVm = SmartScanViewModel.Instance.ResultsViewModel;
            // Works like ShowHistory but asks for the cookie lightbox.
            var box = BrowsersViewModel.Instance.GetShowCookie(parameter, ssResultsVm.CloseLightBoxCommand);
            if (box != null)
            {
                ssResultsVm.CurrentLightBox = box;
            }
        }

        private void BrowsersViewModel_ProgressPercentChanged(object sender, PercentEventArgs e)
        {
            // Forwards the shared cleaning progress so the working view's bar follows it.
            InlineWorkingProgressPercent = e.Percent;
        }

        public void ReloadCookieCount()
        {
            // The counts and header texts are computed on read, so these notifications are what
            // make bindings show new totals after a clean.
            OnPropertyChanged(nameof(CookieCount), nameof(HistoryCount), nameof(HasResults),
                              nameof(ExpanderHeaderTextPt1), nameof(ExpanderHeaderTextPt2), nameof(ExpanderHeaderText));
            // When both counts are zero the section moves to Complete, which also switches the
            // button to Completed through the CurrentView setter.
            if (!HasResults) CurrentView = InlineView.Complete;
        }

        public void Dispose()
        {
            // Removes the handler added in the constructor; after this the progress bar no longer
            // updates.
            BrowsersViewModel.Instance.ProgressPercentChanged -= BrowsersViewModel_ProgressPercentChanged;
        }

        protected virtual void OnIsExpandedInvalidated()
        {
            // Raised from every IsExpanded assignment, not only when the value changes.
            IsExpandedInvalidated?.Invoke(this, EventArgs.Empty);
        }
    }
}
