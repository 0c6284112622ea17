/*
 * Runs the browser scan-and-clean workflow: a background scan reads history and cookie counts from
 * each detected browser, adds them into shared data-point totals, and hands a list of
 * BrowserManagerItem rows to the UI. A second background job cleans the rows the user marked. It
 * re-reads the counts afterwards to measure what was actually removed. Three views (scan, results,
 * cleaned) are built from factories and swapped through NavItemVm.View as ProgressState moves
 * between Stopped and Started. The workers and the UI share the _cancelScan flag and one
 * SSProgressEstimator, and adds and clears on WebBrowsers are sent through the application
 * dispatcher. The smart-scan results view models are moved to working and complete states around
 * each clean, so their inline panels follow this view model.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using static Engine.Win.SSApp;
using GetText;
using GUI.Win.Controls;
using GUI.Win.Model;
using GUI.Win.Notifications;
using GUI.Win.Notifications.LightBox.App;
using GUI.Win.Notifications.LightBox.Marketing;
using GUI.Win.Util;
using GUI.Win.View;
using GUI.Win.View.SmartScan;
using GUI.Win.ViewModel.SmartScan;
using Branding.Desktop;
using SharedDesktop;
using SharedDesktop.Model;
using SharedDesktop.UI;
using Utilizr;
using Utilizr.Async;
using Utilizr.Conversion;
using Utilizr.Extensions;
using Utilizr.Logging;
using CyleRia.User;
using CyleRia;
using Utilzr.WPF;
using Utilzr.WPF.Controls.DataPointCounter;
using Utilzr.WPF.Model;
using Utilzr.WPF.Util;
using SystemToolsWindows.WebData;
using SystemToolsWindows.WebData.Implementation;
using GUI.Win.View.Windows;
using Action = System.Action;

namespace GUI.Win.ViewModel
{
    public class BrowsersViewModel : ParentViewModel, INavigationProvider, IScanIntroViewModel, IScanProgressViewModel, ICleanProgressViewModel, ICleanDoneViewModel, IRestrictedViewModel, SmartScan.ISmartScanScannerViewModel
    {
        /// <summary>
        /// Backing field for the lazily created shared instance returned by Instance.
        /// </summary>
        private static BrowsersViewModel _instance;
        private ObservableCollection<BrowserManagerItem> _webBrowsers;
        private double _progressPercent;
        private OperationControlState _progressState;
        private string _progressCurrentObject;
        private bool _hasScanned;
        private bool _hasScannedAsSegmentInCurrentSmartScan;
        private bool _cleaningViaSmartScanResults;
        private bool _hasCleaned;

        /// <summary>
        /// Running totals filled by the scan; HasIssues, HistoryEntries, Cookies and
        /// ResultsHeaderText are all derived from these two, not from the WebBrowsers list.
        /// </summary>
        private readonly DataPointInfo _historyDataPoint;
        private readonly DataPointInfo _cookiesDataPoint;
        /// <summary>
        /// Totals of items actually removed by a clean, computed as before-minus-after counts per
        /// browser.
        /// </summary>
        private readonly DataPointInfo _historyClearedDataPoint;
        private readonly DataPointInfo _cookiesClearedDataPoint;

        /// <summary>
        /// Shared between scan and clean: each run clears its segments and registers two per
        /// browser (history, cookies), and its PercentChanged event feeds ProgressPercent.
        /// </summary>
        private readonly SSProgressEstimator _progressEstimator;

        private readonly LazyUI _guiScan, _guiClean, _guiResults;
        /// <summary>
        /// Warning view reused for every message shown through ShowWarning; only its Message is
        /// replaced each time.
        /// </summary>
        private readonly LazyLoadDispatch<Warning> _guiWarning;

        /// <summary>
        /// Read by the background scan loop between steps; set by StopScan and cleared by
        /// ResetValues.
        /// </summary>
        private bool _cancelScan;

        public event EventHandler ScanCompleted;
        public event EventHandler<PercentEventArgs> ProgressPercentChanged;
        public event EventHandler<SmartScan.SmartScanEventArgs> SmartScanError;

        /// <summary>
        /// Creates the single instance on first access; the constructor is protected, so other code
        /// goes through this property.
        /// </summary>
        public static BrowsersViewModel Instance => _instance ?? (_instance = new BrowsersViewModel());

        public NavigationItemViewModel NavItemVm { get; }

        /// <summary>
        /// Free users may use this screen until the free-scan grace period has expired; expired
        /// trials likewise until the evaluation grace period has expired.
        /// </summary>
        public bool AllowedOnFree => !Account.Instance.FreeScanGracePeriodExpired;
        public bool AllowedOnTrial { get; } = true;
        public bool AllowedOnExpiredTrial => !Account.Instance.EvaluationTrialGracePeriodExpired;

        private LightBoxInfo _currentLightBox = LightBoxInfo.Empty();

        public LightBoxInfo CurrentLightBox
        {
            get => _currentLightBox;
            set
            {
                // Assigning an equal lightbox raises no change notification, so re-showing the
                // same object does not re-trigger bindings.
                if (Equals(_currentLightBox, value)) return;
                _currentLightBox = value;
                OnPropertyChanged(nameof(CurrentLightBox));
            }
        }

        #region Commands

        public ICommand ScanIntroScanCommand { get; }
        public ICommand ScanProgressPauseCommand { get; }
        public ICommand ScanProgressResumeCommand { get; }
        public ICommand ScanProgressStopCommand { get; }
        public ICommand ScanProgressShowIntroCommand { get; }
        public ICommand ScanResultsCleanCommand { get; }

        public ICommand ShowHistoryCommand { get; }
        public ICommand ShowCookieCommand { get; }

        public ICommand CleanDoneButtonCommand { get; }
        public ICommand CleanDoneDismissButtonCommand { get; }

        public ICommand CloseLightBoxCommand { get; }

        #endregion Commands

        #region Text

        public GetText.ITranslatable ResultsHeaderText
        {
            get
            {
                // Built fresh on every read from the current scan totals, which is why
                // ScanCompleteCallback and UpdateTrackingCookieRemoval raise a change for this
                // property after the totals move.
                GetText.ITranslatable entries = GetText.L._ip("{N} entry", "{N} entries", () => _historyDataPoint.Total,
                    () => GetText.L.args(_historyDataPoint.Total));
                GetText.ITranslatable cookies = GetText.L._ip("{N} browser cookie", "{N} browser cookies",
                    () => _cookiesDataPoint.Total, () => GetText.L.args(_cookiesDataPoint.Total));
                return new[] { entries, cookies }.Merge(L.S);
            }
        }

        /// <summary>
        /// Free and evaluation accounts see a title listing the cleared counts; all other accounts
        /// see a fixed title.
        /// </summary>
        public GetText.ITranslatable CleanDoneTitle
            {
            get
                {
                if(Loadable<Account>.Instance.IsFreeOrEvaluation)
                    {
                    ITranslatable history = GetText.L._ip("{N} entry", "{N} entries",
                        () => _historyClearedDataPoint.Total, () => GetText.L.args(_historyClearedDataPoint.Total));

                    ITranslatable cookie = GetText.L._ip("{N} cookie", "{N} cookies",
                        () => _cookiesClearedDataPoint.Total, () => GetText.L.args(_cookiesClearedDataPoint.Total));

                    return GetText.L._i("Cleared {BrandDisplayName}'s {History} and {Cookies}.",
                        () => GetText.L.args(Loadable<Branding.Desktop.Config>.Instance.BrandDisplayName, history.Translation, cookie.Translation));
                    }
                else
                    {
                    return GetText.L._i("Done Cleaning");
                    }
                }
            }

        public GetText.ITranslatable CleanDoneButtonText
            {
            get
                {
                if(Loadable<Account>.Instance.IsFreeOrEvaluation)
                    {
                    return GetText.L._i("Upgrade to Full Version");
                    }
                else
                    {
                    return GetText.L._i("Great");
                    }
                }
            }

        /// <summary>
        /// Checked in order: a free-scan trial gets the grace-period text, an evaluation trial gets
        /// days remaining joined with the protection line, and every other account gets the cleared
        /// history and cookie counts.
        /// </summary>
        public GetText.ITranslatable CleanDoneText
            {
            get
                {
                if(Loadable<Account>.Instance.IsFreeScanTrial)
                    {
                    return
                        GetText.L._i("{BrandDisplayName} just got rid of more harmful traffic than {FreeScanGracePeriodHours} hours of free protection will allow. {BrandDisplayName} will keep rejecting harmful traffic under the watchful eye of our award-winning Threat Analysts.",
                            () => GetText.L.args(Loadable<Branding.Desktop.Config>.Instance.BrandDisplayName, Loadable<Account>.Instance.FreeScanGracePeriodHours));
                    }

                if (Loadable<Account>.Instance.IsEvaluationTrial)
                {
                    // The plural form is chosen from DaysUntilExpiry, while the argument list
                    // passes the brand name first and the day count second.
                    ITranslatable daysRemaining = L._ip("{N} day of protection remaining", "{N} days of protection remaining", () => Loadable<Account>.Instance.DaysUntilExpiry, () => L.args(Loadable<Branding.Desktop.Config>.Instance.BrandDisplayName, Loadable<Account>.Instance.DaysUntilExpiry));
                    ITranslatable protectionText = L._i("{BrandDisplayName} fights against tracking 24/7 AND ads or junk mail that ask for your activity.", () => L.args(Loadable<Branding.Desktop.Config>.Instance.BrandDisplayName));
                    return (daysRemaining.Translation + L.S + protectionText.Translation).WrapAsTranslatable();
                }

                var history = GetText.L._ip("{N} entry", "{N} entries", () => _historyClearedDataPoint.Total, () => GetText.L.args(_historyClearedDataPoint.Total));

                var cookie = GetText.L._ip("{N} cookie", "{N} cookies", () => _cookiesClearedDataPoint.Total, () => GetText.L.args(_cookiesClearedDataPoint.Total));

                return GetText.L._i("Cleared {BrandDisplayName}'s {History} and {Cookies}.", ()=> GetText.L.args(Loadable<Branding.Desktop.Config>.Instance.BrandDisplayName, history.Translation, cookie.Translation));
                }
            }

        public ITranslatable ScanIntroTitle { get; } = GetText.L._i("Browsers");
        public ITranslatable ScanIntroText { get; } = GetText.L._i("{BrandDisplayName} scans your web browsing history, Cookies and cache, and gives you the option to clean them out.");
        public ITranslatable ScanIntroButtonText { get; } = GetText.L._i("Scan");

        public string ScanIntroGhostIcon { get; } = VIcon.BROWSERS_GHOST;

        public string ProgressCircleIcon { get; } = VIcon.NATIVE_BROWSERS;

        public ObservableCollection<DataPointInfo> ScanProgressDataPoints { get; }
        public ObservableCollection<DataPointInfo> CleanProgressDataPoints { get; }
        public GetText.ITranslatable ScanProgressTitle { get; } = GetText.L._i("Please Wait");
        public GetText.ITranslatable ScanProgressNoIssuesTitle { get; } = GetText.L._i("No issues found.");
        public GetText.ITranslatable ScanProgressNoIssuesText { get; } = GetText.L._i("It didn't find any");
        public GetText.ITranslatable ScanProgressCurrentLabel { get; } = GetText.L._i("Current:");

        public bool ScanProgressControlsEnabled => true;
        public bool ShowScanProgressControls => false;

        public GetText.ITranslatable NoResultsButtonText { get; } = GetText.L._i("Great");
        public GetText.ITranslatable ResultsHelpTooltip { get; } = GetText.L._i("These are the items that {BrandDisplayName} recommends you delete to improve privacy and browser speed. You may choose to preserve them by de-selecting them before pressing \"Clean\".");
        public GetText.ITranslatable BrowserColumnHeader { get; } = GetText.L._i("Browser");
        public GetText.ITranslatable HistoryColumnHeader { get; } = GetText.L._i("History");
        public GetText.ITranslatable CookieColumnHeader { get; } = GetText.L._i("Cookies");
        public GetText.ITranslatable CleanColumnHeader { get; } = GetText.L._i("Delete");
        public GetText.ITranslatable BrowserOpenText { get; } = GetText.L._i("OPEN...");
        public GetText.ITranslatable CleanButtonText { get; } = GetText.L._i("Clean");
        public GetText.ITranslatable RescanButtonText { get; } = GetText.L._i("Re-Scan");

        public GetText.ITranslatable CleanProgressTitle { get; } = GetText.L._i("");
        public GetText.ITranslatable CleanProgressCurrentLabel { get; } = GetText.L._i("Current:");
        public GetText.ITranslatable CleanDoneDismissButtonText { get; } = GetText.L._i("");
        public GetText.ITranslatable HistoryError { get; } = GetText.L._i("");
        public GetText.ITranslatable CookieError { get; } = GetText.L._i("");
        public string CleanDoneUpgradeIcon { get; } = "";

        /// <summary>
        /// Replacing the collection also refreshes AnyFailures, which is computed over its items.
        /// </summary>
        public ObservableCollection<BrowserManagerItem> WebBrowsers
        {
            get => _webBrowsers;
            set
            {
                if (Equals(WebBrowsers, value)) return;
                _webBrowsers = value;
                OnPropertyChanged(nameof(WebBrowsers));
                OnPropertyChanged(nameof(AnyFailures));
            }
        }

        #endregion Text

        /// <summary>
        /// True when at least one listed browser reports ErrorBecauseOpenDuringWork; false for an
        /// empty list.
        /// </summary>
        public bool AnyFailures => WebBrowsers.Any(p => p.ErrorBecauseOpenDuringWork);

        public double ProgressPercent
        {
            get => _progressPercent;
            set
            {
                // No equality check here, so every estimator tick raises both the property change
                // and ProgressPercentChanged, even if the value repeats.
                _progressPercent = value;
                OnPropertyChanged(nameof(ProgressPercent));
                OnProgressPercentChanged(value);
            }
        }

        public OperationControlState ProgressState
        {
            get => _progressState;
            set
            {
                if (_progressState == value) return;
                _progressState = value;
                OnPropertyChanged(nameof(ProgressState));
            }
        }

        public string ProgressCurrentObject
        {
            get => _progressCurrentObject;
            set
            {
                if (string.Equals(_progressCurrentObject, value, StringComparison.Ordinal)) return;
                _progressCurrentObject = value;
                OnPropertyChanged(nameof(ProgressCurrentObject));
            }
        }

        /// <summary>
        /// HasIssues and the other listed properties depend on this flag for the UI, so they are
        /// all re-announced whenever it flips.
        /// </summary>
        public bool HasScanned
        {
            get => _hasScanned;
            set
            {
                if (_hasScanned == value) return;
                _hasScanned = value;
                OnPropertyChanged(nameof(HasScanned));
                OnPropertyChanged(nameof(HasIssues));
                OnPropertyChanged(nameof(IsSmartScanSegmentSatisfied));
                OnPropertyChanged(nameof(HasScannedAndFoundIssues));
                OnPropertyChanged(nameof(WebBrowsers));
                OnPropertyChanged(nameof(HasScannedAndFoundNoIssues));
            }
        }

        /// <summary>
        /// Example: totals of 0 history entries and 3 cookies give HasIssues true, and the
        /// smart-scan segment is then not satisfied.
        /// </summary>
        public bool HasIssues => HistoryEntries > 0 || Cookies > 0;
        public bool IsSmartScanSegmentSatisfied => !HasIssues;
        public bool HasScannedAndFoundIssues => HasScanned && HasIssues;
        public bool HasScannedAndFoundNoIssues => HasScanned && !HasIssues;

        public bool HasScannedAsSegmentInCurrentSmartScan
        {
            get => _hasScannedAsSegmentInCurrentSmartScan;
            set
            {
                if (_hasScannedAsSegmentInCurrentSmartScan == value) return;
                _hasScannedAsSegmentInCurrentSmartScan = value;
                OnPropertyChanged(nameof(HasScannedAsSegmentInCurrentSmartScan));
            }
        }

        public string ScannerKeyName => "Browsers";

        public HealthStatus HealthStatus { get; }

        #region Clean Done

        public bool CleaningViaSmartScanResults
        {
            get => _cleaningViaSmartScanResults;
            set
            {
                if (_cleaningViaSmartScanResults == value) return;
                _cleaningViaSmartScanResults = value;
                OnPropertyChanged(nameof(CleaningViaSmartScanResults));
            }
        }

        public bool HasCleaned
        {
            get => _hasCleaned;
            set
            {
                if (_hasCleaned == value) return;
                _hasCleaned = value;
                OnPropertyChanged(nameof(HasCleaned));
            }
        }

        public long HistoryEntries => _historyDataPoint.Total;

        public long Cookies => _cookiesDataPoint.Total;

        public bool CleanDoneShowingUpgrade => Loadable<Account>.Instance.IsFreeOrEvaluation;

        #endregion Clean Done

        /// <summary>
        /// Construction order matters: the data points are created before InitText, because
        /// InitText adds them to the progress collections.
        /// </summary>
        protected BrowsersViewModel()
        {
            // Each view is produced by its factory with this view model as DataContext, so all
            // three screens bind to the same state.
            _guiScan =             new LazyUI(() => new Browsers()        { DataContext = this }, null);
            _guiResults =          new LazyUI(() => new BrowsersResults() { DataContext = this }, null);
            _guiClean =            new LazyUI(() => new BrowsersCleaned() { DataContext = this }, null);

            _guiWarning = new LazyLoadDispatch<Warning>(() => new Warning { ButtonMessage = GetText.L._i("Ok"), ButtonCommand = CloseLightBoxCommand }, null);

            // The navigation item starts on the scan intro view; later steps replace View to move
            // between screens.
            NavItemVm = new NavigationItemViewModel(
                ScannerKeyName,
                ScanIntroTitle,
                GetText.L._i("Prevents saved web history within your browsers and removes and blocks malicious and tracking cookies to keep you private and safe."),
                NavCategory.Security,
                false,
                VIcon.BROWSERS_BIG)
            { View = _guiScan };

            WebBrowsers = new ObservableCollection<BrowserManagerItem>();
            ScanProgressDataPoints = new ObservableCollection<DataPointInfo>();

            CleanProgressDataPoints = new ObservableCollection<DataPointInfo>();

            ScanIntroScanCommand   = new RelayCommand(StartScan);
            // Resetting also sets ProgressState back to Stopped and clears the browser list, which
            // returns the screen to its starting state.
            ScanProgressShowIntroCommand = new RelayCommand(obj => { ResetValues(); } );
            // ShowWarning is the error callback here, so an empty selection or a running browser
            // is reported in the warning lightbox.
            ScanResultsCleanCommand  = new RelayCommand(obj => { ClearSelected(ShowWarning); } );
            CloseLightBoxCommand = new RelayCommand(CloseCurrentLightBox);

            _historyDataPoint = new DataPointInfoPlural(GetText.L._m("History"), GetText.L._m("Browser entries"));
            _cookiesDataPoint = new DataPointInfoPlural(GetText.L._m("Cookies"), GetText.L._m("Browser cookies"));
            _historyClearedDataPoint = new DataPointInfoPlural(GetText.L._m("Cleaned browser entries"), GetText.L._m("Browser entries"));
            _cookiesClearedDataPoint = new DataPointInfoPlural(GetText.L._m("Cleaned cookies"), GetText.L._m("Browser cookies"));

            _progressEstimator = new SSProgressEstimator();
            // The estimator's percent is copied into ProgressPercent on every change, which in
            // turn raises the bindings and ProgressPercentChanged.
            _progressEstimator.PercentChanged += (s, e) => ProgressPercent = _progressEstimator.Percent;

            ShowHistoryCommand = new RelayCommand(ShowHistory);
            ShowCookieCommand = new RelayCommand(ShowCookie);
            CleanDoneButtonCommand = new RelayCommand(CleanDoneButton);
            CleanDoneDismissButtonCommand = new RelayCommand(CleanDoneDismiss);

            // A change of account type can change all clean-done texts, so they are re-announced.
            AppState.AccountTypeChanged += (s, e) => RefreshCleanDoneView();
            // Logging out cancels any scan in progress and resets the screen.
            AppState.LoggedOut += (s, e) => StopScan();

            // On a locale change every translatable property is re-announced so bindings re-read
            // the new language.
            L.LocaleChanged += (s, e) => InitText();
            InitText();
        }

        /// <summary>
        /// Raises change notifications for all text properties, then rebuilds the two data-point
        /// collections on the dispatcher. Clearing before adding keeps repeated calls (one per
        /// locale change) from duplicating the same four data-point objects.
        /// </summary>
        private void InitText()
        {
            OnPropertyChanged(nameof(ResultsHeaderText),
                nameof(WebBrowsers),
                nameof(BrowserColumnHeader),
                nameof(HistoryColumnHeader),
                nameof(CookieColumnHeader),
                nameof(CleanColumnHeader),
                nameof(CleanProgressCurrentLabel),
                nameof(CleanProgressTitle),
                nameof(HistoryError),
                nameof(CookieError),
                nameof(ResultsHelpTooltip),
                nameof(ScanIntroText),
                nameof(ScanIntroButtonText),
                nameof(ScanIntroTitle),
                nameof(ScanIntroGhostIcon),
                nameof(ProgressCircleIcon),
                nameof(ScanProgressCurrentLabel),
                nameof(ScanProgressTitle),
                nameof(ScanProgressNoIssuesText),
                nameof(ScanProgressNoIssuesTitle),
                nameof(NoResultsButtonText),
                nameof(RescanButtonText),
                nameof(CleanButtonText),
                nameof(CleanDoneDismissButtonText),
                nameof(CleanDoneTitle),
                nameof(CleanDoneText),
                nameof(CleanDoneButtonText),
                nameof(BrowserOpenText)
            );

            SafeInvoker.SafeInvoke(Application.Current.Dispatcher, () =>
            {
                ScanProgressDataPoints.Clear();
                ScanProgressDataPoints.Add(_historyDataPoint);
                ScanProgressDataPoints.Add(_cookiesDataPoint);

                CleanProgressDataPoints.Clear();
                CleanProgressDataPoints.Add(_historyClearedDataPoint);
                CleanProgressDataPoints.Add(_cookiesClearedDataPoint);
            });
        }

        /// <summary>
        /// Starts a scan only when no scan or clean is running; calls made while ProgressState is
        /// not Stopped return without effect.
        /// </summary>
        public void StartScan(object parameter = null)
        {
            // The state check and the switch to Started happen under one lock, so two overlapping
            // calls cannot both pass the Stopped test.
            lock (this)
            {
                if (ProgressState != OperationControlState.Stopped) return;
                // ResetValues sets ProgressState to Stopped, so Started must be assigned after it.
                ResetValues();
                CleaningViaSmartScanResults = false;
                ProgressState = OperationControlState.Started;
                // Results left over from a smart scan are dismissed, because this scan replaces
                // them.
                ProtectionStatusViewModel.Instance.SmartScanDismissResultsForIndividualScan();
            }

            // The view switch goes through the dispatcher because StartScan can be reached from
            // non-UI callers such as a smart scan.
            SafeInvoker.SafeInvoke(Application.Current.Dispatcher, () => NavItemVm.View = _guiScan);

            ScanAsync();
        }

        /// <summary>
        /// Returns everything to the pre-scan state: flags off, progress zero, totals cleared, list
        /// emptied and estimator emptied. Besides starting a scan, it is used after a cancel, after
        /// dismissing a clean and when the last issue is removed.
        /// </summary>
        public void ResetValues()
        {
            _cancelScan = false;
            HasScanned = false;
            HasCleaned = false;
            HasScannedAsSegmentInCurrentSmartScan = false;
            ProgressPercent = 0;
            ProgressCurrentObject = null;
            ProgressState = OperationControlState.Stopped;
            // Totals are zeroed in place rather than replaced, so the DataPointInfo objects
            // already bound in the collections stay the same instances.
            DataPointInfoEx.ClearTotals(ScanProgressDataPoints);
            DataPointInfoEx.ClearTotals(CleanProgressDataPoints);

            SafeInvoker.SafeInvoke(Application.Current.Dispatcher, WebBrowsers.Clear);

            // The estimator is marked finished and emptied so the next run can register its own
            // segment count.
            _progressEstimator.Finished(false);
            _progressEstimator.ClearSegments();
        }

        public void StartScanAsSmartScanSegment()
        {
            StartScan();
        }

        /// <summary>
        /// Queues the scan on AsyncHelper and returns at once; ScanCompleteCallback receives the
        /// list when the worker finishes.
        /// </summary>
        private void ScanAsync()
        {
            try
            {
                // The worker builds BrowserManagerItem rows off the UI thread; the rows are added
                // to WebBrowsers only later, on the dispatcher.
                AsyncHelper<List<BrowserManagerItem>>.BeginExecute(() =>
                {
                    var detectedBrowserManagerItems = new List<BrowserManagerItem>();
                    try
                    {
                        // The browser set comes from WebDataManagement for the current user's SID.
                        var manager = WebDataManagement.Create(UserEnvironment.UserSID);
                        // Brave is excluded from scans
                        var loadedDataBrowsers = manager.Browsers
                        .Where(p => p.WebBrowser != Browser.Brave)
                        .ToList();

                        // Every segment is registered before Start, so the estimator knows the
                        // full amount of work. Example: 3 browsers give 6 segments of weight
                        // 10000, and each history or cookie step completes one of them.
                        foreach (var browserData in loadedDataBrowsers)
                        {
                            _progressEstimator.AddSegments(new ProgressEstimatorSegment(10000),
                                                           new ProgressEstimatorSegment(10000));
                        }

                        _progressEstimator.Start();
                        foreach (var browserData in loadedDataBrowsers)
                        {
                            // Cancellation is checked before each of the two steps, so a stop
                            // takes effect at the next step boundary rather than in the middle of
                            // a read.
                            if (_cancelScan) break;
                            ProgressCurrentObject = GetText.L._("Checking {0} history...", browserData.FriendlyName.Translation?.ToLowerInvariant());
                            Sleeper.Sleep(1000);
                            browserData.TryGetHistory();
                            // A null count adds 0. Example: browsers reporting 120 and null
                            // history entries raise the total by 120.
                            _historyDataPoint.Total += browserData.HistoryCount.GetValueOrDefault();
                            ProgressComplete();

                            if (_cancelScan) break;
                            ProgressCurrentObject = GetText.L._("Checking {0} cookies...", browserData.FriendlyName.Translation?.ToLowerInvariant());
                            Sleeper.Sleep(1000);
                            browserData.TryGetCookies();
                            _cookiesDataPoint.Total += browserData.CookieCount.GetValueOrDefault();
                            ProgressComplete();

                            // A row is added only after both steps finish, so a browser
                            // interrupted by a cancel gets no row.
                            BrowserManagerItem browserItem = new BrowserManagerItem(browserData);
                            detectedBrowserManagerItems.Add(browserItem);
                        }
                    }
                    catch (Exception e)
                    {
                        // A failure part-way through is logged and the rows gathered so far are
                        // still returned, so the completion callback runs with a partial list.
                        Log.Exception(LogCat, e, "ScanAsync::Execute");
                    }
                    return detectedBrowserManagerItems;
                }, ScanCompleteCallback);
            }
            catch (Exception e)
            {
                Log.Exception(LogCat, e, "ScanAsync");
            }
        }

        /// <summary>
        /// Runs when the scan worker ends. A cancelled scan is reset and no completion work is
        /// done; otherwise the results are published and the timestamp is saved.
        /// </summary>
        private void ScanCompleteCallback(IAsyncResult result)
        {
            try
            {
                // No scan-completed event is raised and no scan time is saved when the user
                // stopped the scan.
                if (_cancelScan)
                {
                    ResetValues();
                    return;
                }

                // Collects the list returned by the worker.
                var items = AsyncHelper<List<BrowserManagerItem>>.EndExecute(result);

                _progressEstimator.FinishedWithAnimation();
                HasScanned = true;
                ProgressState = OperationControlState.Stopped;

                // A scan that ends during a running smart scan is recorded as that scan's browser
                // segment.
                if (SmartScanViewModel.Instance.IsScanning)
                {
                    HasScannedAsSegmentInCurrentSmartScan = true;
                }

                // Adding rows and switching views change bound UI state, so they run on the
                // dispatcher.
                SafeInvoker.SafeInvoke(Application.Current.Dispatcher, () =>
                {
                    items.ForEach(i => WebBrowsers.Add(i));
                    OnPropertyChanged(nameof(ResultsHeaderText));

                    // Results are shown only when the totals show something to clean. Otherwise
                    // the view stays as it is.
                    if (HasScannedAndFoundIssues)
                    {
                        NavItemVm.View = _guiResults;
                    }
                    else if (HasScannedAndFoundNoIssues && SmartScanViewModel.Instance.IsScanning)
                    {
                        // During a smart scan, a browser scan with nothing found is turned back to
                        // not-scanned, and the results view is never shown.
                        HasScanned = false;
                    }
                });

                // Stored as a Unix timestamp in UTC and saved asynchronously, with failures
                // reported under LogCat.
                Loadable<UIState>.Instance.BrowsersLastScannedUtc = DateTime.UtcNow.ToUnixTimestamp(DateTimeKind.Utc);
                Loadable<UIState>.Instance.SaveAsync(LogCat);

                OnScanCompleted();
            }
            catch (Exception e)
            {
                Log.Exception(LogCat, e, "ScanCompleteCallback");
            }
        }

        /// <summary>
        /// Can be called from any thread: it sets the flag immediately for the worker, then resets
        /// state and returns to the scan view on the dispatcher.
        /// </summary>
        public void StopScan(object parameter = null)
        {
            _cancelScan = true;
            SafeInvoker.SafeInvoke(Application.Current.Dispatcher, () =>
            {
                ResetValues();
                // ResetValues clears the flag, so it is set again for the running scan to see.
                _cancelScan = true;
                NavItemVm.View = _guiScan;
            });
        }

        /// <summary>
        /// A null lightbox from GetShowHistory, meaning the parameter was not a row, leaves the
        /// current lightbox unchanged.
        /// </summary>
        private void ShowHistory(object parameter)
        {
            var lightbox = GetShowHistory(parameter, CloseLightBoxCommand);
            if (lightbox != null) CurrentLightBox = lightbox;
        }

        /// <summary>
        /// Public and parameterised by the close command, so other hosts can show the same history
        /// viewer with their own close action. Returns null when the parameter is not a
        /// BrowserManagerItem.
        /// </summary>
        public LightBoxInfo GetShowHistory(object parameter, ICommand closeLightBoxCommand)
        {
            var item = parameter as BrowserManagerItem;
            if (item == null) return null;
            return new LightBoxInfo(new HistoryViewer(item.BrowserData, closeLightBoxCommand), true, true, false);
        }

        private void ShowCookie(object parameter)
        {
            var lightbox = GetShowCookie(parameter, CloseLightBoxCommand);
            if (lightbox != null) CurrentLightBox = lightbox;
        }

        /// <summary>
        /// Same pattern as GetShowHistory, but the viewer gets the browser type and that browser's
        /// cookie collection.
        /// </summary>
        public LightBoxInfo GetShowCookie(object parameter, ICommand closeLightBoxCommand)
        {
            var item = parameter as BrowserManagerItem;
            if (item == null) return null;
            return new LightBoxInfo(new CookieViewer(item.BrowserData.WebBrowser,
                item.BrowserData.Cookies, closeLightBoxCommand), true, true, false);
        }

        /// <summary>
        /// Applies one tracking cookie deleted elsewhere: removes it from the matching row's cookie
        /// list and lowers the cookie total by one, never below zero.
        /// </summary>
        public void UpdateTrackingCookieRemoval(Browser webBrowser, CookieInfo deletedTrackingCookie)
        {
            // The null-conditional chain skips the removal when no row matches the browser or it
            // has no cookie list, but the total below still drops.
            WebBrowsers.FirstOrDefault(p => p.BrowserData.WebBrowser == webBrowser)?.BrowserData?.Cookies?.Remove(deletedTrackingCookie);
            // Example: a total of 1 becomes 0; a total already at 0 stays 0 instead of going to
            // -1.
            _cookiesDataPoint.Total = Math.Max(0, _cookiesDataPoint.Total - 1);
            OnPropertyChanged(nameof(Cookies), nameof(HasScanned), nameof(ResultsHeaderText));

            // When that was the last cookie and no history entries remain, nothing is left to
            // clean, so the screen resets to the scan intro.
            if(!HasIssues)
            {
                SafeInvoker.SafeInvoke(Application.Current.Dispatcher, () => 
                {
                    ResetValues();
                    NavItemVm.View = _guiScan;
                });
            }

            // Keeps the smart-scan browser panel's cookie count in step with this change.
            SmartScanViewModel.Instance.ResultsViewModel?.BrowserViewModel?.ReloadCookieCount();
        }

        /// <summary>
        /// Cleans history and cookies for every marked browser that has something to clean.
        /// Validation errors go to errorCallback, and the work itself runs in the background.
        /// fromInline makes the completion callback dismiss the clean-done view on its own.
        /// </summary>
        public void ClearSelected(Action<GetText.ITranslatable> errorCallback, bool fromInline = false)
        {
            // Returns silently when the restriction check fails, before any state changes.
            if (!UserEnvironment.CanPreformRestrictionCheck(this)) return;
            SmartScanViewModel.Instance.ScanNothingActioned = false;

            // A browser qualifies only when marked Delete and with a positive history or cookie
            // count. Null counts compare as false, so a row with null history and 0 cookies is
            // skipped.
            var toClean = WebBrowsers.Where(p => p.Delete && (p.BrowserData.HistoryCount > 0 || p.BrowserData.CookieCount > 0)).Select(p => p.BrowserData).ToList();

            // Nothing selected: the user gets a message instead of an empty clean run.
            if (toClean.Count < 1)
            {
                var message = GetText.L._i("Oops! Please select an item to clean by checking the box next to the right of the browser or item before continuing.{0}", () => GetText.L.args(Environment.NewLine));
                errorCallback.Invoke(message);
                return;
            }
            SystemToolsWindows.WebData.Implementation.Browser[] toCheck = toClean.Select(p => p.WebBrowser).ToArray();

            // check to make sure none of the browsers to clean are open
            if (IsAnyBrowserRunning(toCheck, out var runningMessage))
            {
                errorCallback.Invoke(runningMessage);
                return;
            }

            // Validation has passed, so from here the cleaned view is shown and progress is reset
            // for two segments per selected browser.
            NavItemVm.View = _guiClean;

            _progressEstimator.Finished(false);
            _progressEstimator.ClearSegments();
            toClean.ForEach(i =>
            {
                _progressEstimator.AddSegments(new ProgressEstimatorSegment(10000),
                                               new ProgressEstimatorSegment(10000));
            });
            _progressEstimator.Start();

            // Marks an operation as running, so StartScan refuses to start until
            // ClearCompleteCallback sets Stopped again.
            ProgressState = OperationControlState.Started;

            BrowserResultsViewModel browserViewModel = SmartScanViewModel.Instance.ResultsViewModel?.BrowserViewModel;
            if (browserViewModel != null)
            {
                browserViewModel.CurrentView = InlineView.Working;
            }

            var cookieViewModel = SmartScanViewModel.Instance.ResultsViewModel?.CookieViewModel;
            // The cookie panel is moved to Working only if it has not already reached Complete.
            if (cookieViewModel != null && cookieViewModel.CurrentView != InlineView.Complete)
            {
                cookieViewModel.CurrentView = InlineView.Working;
            }

            try
            {
                // Browsers are cleaned one after another on the worker. Each part sits in its own
                // try/finally, so a failing history clean still lets cookies run, and both
                // progress segments are always completed.
                AsyncHelper.BeginExecute(() => toClean.ForEach(browserData =>
                {
                    void ProgressCompleteClean()
                    {
                        _progressEstimator.SegmentDoneWithAnimation(1);
                    }
                    
                    ProgressCurrentObject = GetText.L._("Cleaning {0} history...", browserData.FriendlyName.Translation?.ToLowerInvariant());
                    try
                    {
                        Sleeper.Sleep(1000);

                        // The count is taken before clearing so the removed amount can be worked
                        // out afterwards.
                        var previousHistoryCount = browserData.HistoryCount ?? 0;
                        browserData.ClearHistory();
                        // opera is crazy, and keeps history count sometimes after deletion. we dont want to count 
                        // that has cleaned in such cases, and will only count things that actually got removed
                        //
                        long curHistoryCount = 0;
                        if (browserData.WebBrowser != Browser.Opera)
                        {
                            browserData.TryGetHistory();
                            curHistoryCount = browserData.HistoryCount ?? 0;
                        }

                        // Example: 120 entries before and 20 after add 100. For the browser that
                        // skips the re-read, the after value stays 0, so all 120 are counted. An
                        // after value larger than before adds 0.
                        _historyClearedDataPoint.Total += Math.Max(0, previousHistoryCount - curHistoryCount);
                    }
                    catch (Exception e)
                    {
                        Log.Exception(LogCat, e, "ClearSelected:ClearHistory", new object[] { browserData.FriendlyName });
                    }
                    finally { ProgressCompleteClean(); }

                    ProgressCurrentObject = GetText.L._("Cleaning {0} cookies...", browserData.FriendlyName.Translation?.ToLowerInvariant());
                    try
                    {
                        Sleeper.Sleep(1000);

                        // A null cookie count before clearing is treated as 0.
                        var previousCookies = browserData.CookieCount ?? 0;
                        browserData.ClearCookies();
                        browserData.TryGetCookies();
                        // A null count after re-reading makes the difference null, which adds 0.
                        // Example: 50 before and 5 after add 45; 50 before and 60 after add 0.
                        _cookiesClearedDataPoint.Total += Math.Max(0, (previousCookies - browserData.CookieCount) ?? 0);
                    }
                    catch (Exception e)
                    {
                        Log.Exception(LogCat, e, "ClearSelected:ClearCookies", new object[] { browserData.FriendlyName });
                    }
                    finally { ProgressCompleteClean(); }

                }), ar => ClearCompleteCallback(fromInline));
            }
            catch (Exception e)
            {
                Log.Exception(LogCat, e, "ClearSelected");
            }
        }

        /// <summary>
        /// Runs after every selected browser has been processed. It ends progress, marks the clean
        /// done, shows the nag and post-clean lightboxes, and moves both smart-scan panels to
        /// Complete.
        /// </summary>
        private void ClearCompleteCallback(bool fromInline)
        {
            _progressEstimator.FinishedWithAnimation();
            HasCleaned = true;
            ProgressState = OperationControlState.Stopped;

            // Shows the nag only when the clean came from smart-scan results, something was
            // removed, and the account is a free-scan or evaluation trial.
            ShowFreeOrTrialNagLightbox();

            RefreshCleanDoneView();

            // The segment is reported as satisfied even if some browsers failed to clean.
            SmartScanViewModel.OnSegmentSatisfied();

            BrowserResultsViewModel browserViewModel = SmartScanViewModel.Instance.ResultsViewModel?.BrowserViewModel;

            if (browserViewModel != null)
            {
                browserViewModel.CurrentView = InlineView.Complete;
            }

            CookieResultsViewModel cookieViewModel = SmartScanViewModel.Instance.ResultsViewModel?.CookieViewModel;

            if (cookieViewModel != null)
            {
                cookieViewModel.CurrentView = InlineView.Complete;
                // The cookie panel receives every browser type marked Delete. This can include
                // marked rows that were skipped for having zero counts.
                var cleanedBrowserTypes = WebBrowsers.Where(p => p.Delete).Select(p => p.BrowserData.WebBrowser).ToList();
                cookieViewModel.UpdateCookiesRemoved(cleanedBrowserTypes);
            }

            // An inline clean has no clean-done screen to wait on, so it is dismissed straight
            // away on the dispatcher.
            if(fromInline)
            {
                SafeInvoker.SafeInvoke(Application.Current.Dispatcher, () => CleanDoneDismiss());
            }
            MainWindowViewModel.Instance.ShowPostCleanLightbox(true);
        }

        /// <summary>
        /// Free and evaluation users are sent to the upgrade page, with an origin that tells
        /// free-scan trials apart from evaluation trials. Every user then leaves the clean-done
        /// screen.
        /// </summary>
        private void CleanDoneButton(object parameter = null)
        {
            if (Account.Instance.IsFreeOrEvaluation)
            {
                var origin = Account.Instance.IsFreeScanTrial ? SS_URL_ORIGIN.WIN_GUIV2_FREE_EDITION_BROWSERS_CLEANED : SS_URL_ORIGIN.WIN_GUIV2_TRIAL_EDITION_BROWSERS_CLEANED;
                AppState.WebsiteLinks.LoginToWebsite(SharedDesktop.Website.SS_URL.UPGRADE, origin);
            }
            CleanDoneDismiss();
        }

        /// <summary>
        /// Copies the cleaned counts into the smart-scan browser panel, then resets this screen.
        /// </summary>
        private void CleanDoneDismiss(object parameter = null)
        {
            BrowserResultsViewModel browserViewModel = SmartScanViewModel.Instance.ResultsViewModel?.BrowserViewModel;
            if (browserViewModel != null)
            {
                // Clones are handed over because ResetValues zeroes CleanProgressDataPoints in
                // place. Without the copy the inline panel would show zeros, so the copy must
                // happen before the reset.
                var dataPoints = CleanProgressDataPoints.Select(p => (DataPointInfo)p.Clone());
                browserViewModel.InlineCompleteDataPoints = dataPoints.ToObservableCollection();
            }
            
            ResetValues();
            NavItemVm.View = _guiScan;
        }

        /// <summary>
        /// Re-announces the texts that depend on the account type, so the clean-done screen matches
        /// the current account.
        /// </summary>
        private void RefreshCleanDoneView()
        {
            OnPropertyChanged(nameof(CleanDoneTitle),
                              nameof(CleanDoneText),
                              nameof(CleanDoneButtonText),
                              nameof(CleanDoneUpgradeIcon));
        }

        /// <summary>
        /// Checks whether any of the given browser types is running. If so, it builds a message
        /// listing them one per line, sorted by friendly name and each prefixed with "- ".
        /// </summary>
        public bool IsAnyBrowserRunning(Browser[] toCheck, out GetText.ITranslatable runningMessage)
        {
            runningMessage = null;
            var manager = WebDataManagement.Create(UserEnvironment.UserSID);
            // Running state comes from a fresh WebDataManagement instance, so it reflects the
            // moment of the call, not the time of the scan.
            var openBrowsers = manager.Browsers.Where(p => toCheck.Contains(p.WebBrowser) && p.IsCurrentlyRunning).Select(p => p.WebBrowser);
            if (openBrowsers.Any())
            {
                // Example: two running browsers give a count of 2, with a new line after the
                // heading and then two "- Name" lines.
                runningMessage = GetText.L._ip("Sorry - cleaning cannot continue as {0} currently running:{1}", "Sorry - cleaning cannot continue as {0} currently running:{1}", () => openBrowsers.Count(),
                    () => GetText.L.args(Environment.NewLine, string.Join(Environment.NewLine, openBrowsers.OrderBy(p => p.ToFriendlyName().Translation).Select(p => $"- {p.ToFriendlyName().Translation}").ToArray())));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reuses the one warning view; replacing CurrentLightBox with a new LightBoxInfo shows it.
        /// </summary>
        private void ShowWarning(GetText.ITranslatable message)
        {
            _guiWarning.Value.Message = message;
            CurrentLightBox = new LightBoxInfo(_guiWarning.Value, true, true, false);
        }

        /// <summary>
        /// Closing hides the current lightbox through its Show flag instead of replacing it with
        /// another object.
        /// </summary>
        private void CloseCurrentLightBox(object paramter = null)
        {
            if (CurrentLightBox == null) return;
            CurrentLightBox.Show = false;
        }

        /// <summary>
        /// Passes this screen's key and its upgrade texts, together with the free-edition origin
        /// for this screen, to the shared paywall lightbox on the main window.
        /// </summary>
        public void ShowFreeUserPaywallLightBox(Action closedCallback)
        {
            MainWindowViewModel.Instance.ShowFreeUserPaywallLightBox(
                ScannerKeyName,
                GetText.L._i("Unfortunately your free scan was not able to check all the areas of risk for your computer. With a full {BrandDisplayName} protection you'd been able to see all the risks and have them removed immediately."),
                GetText.L._i("Become fully protected from online threats ", () => GetText.L.args(Loadable<Branding.Desktop.Config>.Instance.BrandDisplayName)),
                GetText.L._i("Unfortunately your free scan was not able to check all the areas of risk for your computer. With a full {BrandDisplayName} protection you'd been able to see all the risks and have them removed immediately.", () => GetText.L.args(Loadable<Branding.Desktop.Config>.Instance.BrandDisplayName, Environment.NewLine)),
                GetText.L._i("Upgrade to Full Version"),
                SS_URL_ORIGIN.WIN_GUIV2_FREE_EDITION_BROWSERS_ATTEMPT,
                "Learn how to prevent {0} from tracking your online activity",
                closedCallback);
        }

        public void ShowTrialUserPaywallLightBox(Action closedCallback)
        {
        }

        /// <summary>
        /// Each guard returns early: the clean did not come from smart-scan results, nothing was
        /// removed, or the account is neither a free-scan nor an evaluation trial.
        /// </summary>
        private void ShowFreeOrTrialNagLightbox()
        {
            if (!CleaningViaSmartScanResults)
                return;

            // Example: 100 history entries and 45 cookies cleared give a count of 145 for the
            // message.
            long count = _historyClearedDataPoint.Total + _cookiesClearedDataPoint.Total;
            if (count < 1)
                return;

            Account account = Loadable<Account>.Instance;
            if (!account.IsFreeScanTrial && !account.IsEvaluationTrial)
                return;

            SS_URL_ORIGIN actionSendUser;
            SS_URL_ORIGIN actionTextLink;

            bool isFree = Loadable<Account>.Instance.IsFreeScanTrial;
            string brandName = Loadable<Branding.Desktop.Config>.Instance.BrandDisplayName;
            ITranslatable message = GetText.L._ip("{BrandDisplayName} successfully protected you against {0} privacy and data breach risks!",
                "{BrandDisplayName} successfully protected you against {0} privacy and data breach risks!",
                () => count, () => GetText.L.args(brandName, count));

            // Free-scan trials get a separate origin for the text link; evaluation trials use one
            // origin for both actions.
            if (isFree)
            {
                actionSendUser = SS_URL_ORIGIN.WIN_GUIV2_FREE_EDITION_BROWSERS_CLEANED;
                actionTextLink = SS_URL_ORIGIN.WIN_GUIV2_FREE_EDITION_BROWSERS_CLEANED_GRACE_PERIOD;
            }
            else
            {
                actionSendUser = SS_URL_ORIGIN.WIN_GUIV2_TRIAL_EDITION_BROWSERS_CLEANED;
                actionTextLink = SS_URL_ORIGIN.WIN_GUIV2_TRIAL_EDITION_BROWSERS_CLEANED;
            }
            // The two nag data points show the cleared cookie and history totals as strings, and
            // the closing array sums up both counts in sentences.
            MainWindowViewModel.Instance.ShowFreeOrTrialUserNagLightBox(
                GetText.L._i("Security Checks"),
                message,
                new List<FreeAndTrialNagDataPoint>
                {
                    new FreeAndTrialNagDataPoint(_cookiesClearedDataPoint.TotalString.WrapAsTranslatable(), GetText.L._i("cookies cleaned")),
                    new FreeAndTrialNagDataPoint(_historyClearedDataPoint.TotalString.WrapAsTranslatable(), GetText.L._i("recommended clean"))
                },
                isFree
                    ? GetText.L._i("{BrandDisplayName} just got rid of more harmful traffic than {FreeScanGracePeriodHours} hours of free protection will allow. {BrandDisplayName} will keep rejecting harmful traffic under the watchful eye of our award-winning Threat Analysts.", () => GetText.L.args(brandName, Loadable<CyleRia.User.Account>.Instance.FreeScanGracePeriodHours))
                    : GetText.L._i("Browser Risks again protected against", () => GetText.L.args(GUI.Win.Util.Text.SafeBrandedEvaulationTrialMessage.Translation, brandName)),
                actionSendUser,
                actionTextLink,
                ScannerKeyName,
                new []
                {
                    $"The clean of my browser history removed {_historyClearedDataPoint.Total} recommended items from my device.",
                    $"\r\nThe clean of my browser cookies removed {_cookiesClearedDataPoint.Total} improperly stored tokens of my surfing session from my device."
                });
        }

        /// <summary>
        /// Raised only after a scan that was not cancelled, once results are published and the scan
        /// time is saved.
        /// </summary>
        protected virtual void OnScanCompleted()
        {
            ScanCompleted?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Called from the ProgressPercent setter, so listeners receive every estimator update.
        /// </summary>
        protected virtual void OnProgressPercentChanged(double value)
        {
            ProgressPercentChanged?.Invoke(this, new PercentEventArgs(value));
        }

        protected virtual void OnSmartScanError()
        {
            SmartScanError?.Invoke(this, new SmartScan.SmartScanEventArgs(LogCat));
        }

        /// <summary>
        /// Completes one scan segment; it is called once after each history read and once after
        /// each cookie read.
        /// </summary>
        private void ProgressComplete()
        {
            _progressEstimator.SegmentDoneWithAnimation(1);
        }
    }
}
