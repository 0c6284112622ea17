using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using GetText;
using GUI.Win.Controls;
using GUI.Win.Model;
using GUI.Win.Notifications;
using GUI.Win.Util;
using GUI.Win.View.SmartScan;
using SharedDesktop.UI;
using Utilizr;
using Utilizr.Conversion;
using Utilzr.WPF;
using Utilzr.WPF.Model;
using Utilzr.WPF.Util;
using static Engine.Win.SSApp;

namespace GUI.Win.ViewModel.SmartScan
{
    /// <summary>
    /// The smart scan page: runs the scanners one after another as segments of one scan, then
    /// shows their results, from which the user can clean.
    /// </summary>
    public class SmartScanViewModel : ParentViewModel, INavigationProvider
    {
        private static SmartScanViewModel _instance;

        /// <summary>
        /// Scanners run in list order; each one is one segment of the smart scan.
        /// </summary>
        private readonly List<ISmartScanScannerViewModel> _scanners;
        private readonly LazyUI _guiScan;
        private readonly object _lock = new object();
        private bool _isScanning;
        private double _progressPercent;
        private SmartScanResultsViewModel _resultsViewModel;
        /// <summary>
        /// -1 before the first scanner; equals the scanner count once all have run.
        /// </summary>
        private int _scannerIndex;
        /// <summary>
        /// The segments that found something and haven't been cleaned yet.
        /// </summary>
        private int _segmentsToSatisfy;

        public static SmartScanViewModel Instance => _instance ?? (_instance = new SmartScanViewModel());

        public NavigationItemViewModel NavItemVm { get; }

        public bool IsScanning
        {
            get => _isScanning;
            private set
            {
                if (_isScanning == value) return;
                _isScanning = value;
                OnPropertyChanged(nameof(IsScanning), nameof(IsIdle));
            }
        }

        public bool IsIdle => !IsScanning;

        /// <summary>
        /// True from the end of a smart scan until something is cleaned.
        /// </summary>
        public bool ScanNothingActioned { get; set; }

        public double ProgressPercent
        {
            get => _progressPercent;
            private set
            {
                _progressPercent = value;
                OnPropertyChanged(nameof(ProgressPercent));
            }
        }

        /// <summary>
        /// The results of the last smart scan; null while none are shown.
        /// </summary>
        public SmartScanResultsViewModel ResultsViewModel
        {
            get => _resultsViewModel;
            private set
            {
                if (Equals(_resultsViewModel, value)) return;
                _resultsViewModel = value;
                OnPropertyChanged(nameof(ResultsViewModel));
            }
        }

        public ITranslatable Title { get; } = L._i("Smart Scan");
        public ITranslatable IntroText { get; } = L._i("Checks every area of your computer in one scan.");
        public ITranslatable ScanButtonText { get; } = L._i("Scan");
        public ITranslatable ProgressTitle { get; } = L._i("Please Wait");

        public ICommand ScanCommand { get; }

        private SmartScanViewModel()
        {
            _scanners = new List<ISmartScanScannerViewModel> { BrowsersViewModel.Instance };
            foreach (var scanner in _scanners)
            {
                // An error counts as the end of the segment, so the smart scan moves on to the
                // next scanner.
                scanner.ScanCompleted += Scanner_Done;
                scanner.SmartScanError += Scanner_Done;
                scanner.ProgressPercentChanged += Scanner_ProgressPercentChanged;
            }

            _guiScan = new LazyUI(() => new SmartScanPage { DataContext = this });
            NavItemVm = new NavigationItemViewModel("SmartScan", Title,
                L._i("Scans your computer for privacy and security risks."),
                NavCategory.Security, false, VIcon.SMART_SCAN)
            { View = _guiScan };

            ScanCommand = new RelayCommand(_ => StartScan());
            // Logging out stops the smart scan and drops its results.
            AppState.LoggedOut += (s, e) => StopScan();
            L.LocaleChanged += (s, e) => OnPropertyChanged(nameof(Title), nameof(IntroText), nameof(ScanButtonText), nameof(ProgressTitle));
        }

        /// <summary>
        /// Called when an area of the last smart scan has been cleaned, from its own page or from
        /// the results. Once every area that found something is cleaned the results say so.
        /// </summary>
        public static void OnSegmentSatisfied()
        {
            var instance = Instance;
            var results = instance.ResultsViewModel;
            // Does nothing while no results are shown.
            if (results == null) return;
            lock (instance._lock)
                instance._segmentsToSatisfy = Math.Max(0, instance._segmentsToSatisfy - 1);
            results.AllSatisfied = instance._segmentsToSatisfy == 0;
        }

        public void StartScan()
        {
            lock (_lock)
            {
                // Checked and set under the lock, so two quick clicks start only one scan.
                if (IsScanning) return;
                IsScanning = true;
                ProgressPercent = 0;
                // -1 so the first increment in NextScanner lands on index 0.
                _scannerIndex = -1;
            }
            DismissResults();
            NextScanner();
        }

        /// <summary>
        /// Drops the results shown and returns the page to the scan.
        /// </summary>
        public void DismissResults()
        {
            var results = ResultsViewModel;
            // Cleared before disposing, so no binding holds a disposed results view model.
            ResultsViewModel = null;
            results?.Dispose();
            // The page switches on the UI thread, whichever thread the call came from.
            SafeInvoker.SafeInvoke(Application.Current.Dispatcher, () => NavItemVm.View = _guiScan);
        }

        private void StopScan()
        {
            // Once cleared, NextScanner and the scanner events do nothing, so a segment that is
            // still running starts no further scanner.
            lock (_lock)
                IsScanning = false;
            DismissResults();
        }

        /// <summary>
        /// Starts the next scanner. A scanner already busy on its own page is left out of this
        /// smart scan; after the last one the results are shown.
        /// </summary>
        private void NextScanner()
        {
            ISmartScanScannerViewModel next = null;
            lock (_lock)
            {
                if (!IsScanning) return;
                // A scanner that is already running on its own page is passed over.
                while (++_scannerIndex < _scanners.Count)
                {
                    if (_scanners[_scannerIndex].ProgressState == OperationControlState.Stopped)
                    {
                        next = _scanners[_scannerIndex];
                        break;
                    }
                }
            }

            // Started after the lock is released, so the scanner's own events can take the lock.
            if (next != null)
                next.StartScanAsSmartScanSegment();
            else
                Complete();
        }

        private void Complete()
        {
            var results = new SmartScanResultsViewModel();
            lock (_lock)
            {
                // Counts every scanner in the list, including any passed over because it was busy.
                _segmentsToSatisfy = _scanners.Count(p => !p.IsSmartScanSegmentSatisfied);
                ScanNothingActioned = true;
                ProgressPercent = 100;
                ResultsViewModel = results;
                IsScanning = false;
            }
            // The completion time is saved at once, and the realtime offer is reset for this scan.
            Loadable<UIState>.Instance.LastSmartScanCompletedUtc = DateTime.UtcNow.ToUnixTimestamp();
            Loadable<UIState>.Instance.FreeUserRealtimeShownForCurrentSmartScan = false;
            Loadable<UIState>.SaveInstance();
            SafeInvoker.SafeInvoke(Application.Current.Dispatcher,
                () => NavItemVm.View = new LazyUI(() => new SmartScanResults { DataContext = results }));
            NotificationHelper.Instance.ShowPostSmartScanNotification(false);
        }

        private bool IsCurrentScanner(object sender)
        {
            lock (_lock)
                return IsScanning && _scannerIndex < _scanners.Count && ReferenceEquals(_scanners[_scannerIndex], sender);
        }

        private void Scanner_Done(object sender, EventArgs e)
        {
            if (IsCurrentScanner(sender))
                NextScanner();
        }

        private void Scanner_ProgressPercentChanged(object sender, PercentEventArgs e)
        {
            if (IsCurrentScanner(sender))
                ProgressPercent = (_scannerIndex + e.Percent / 100) * 100 / _scanners.Count;
        }
    }
}
