using System;
using System.IO;
using System.Linq;
using GetText;
using GUI.Win.Controls;
using GUI.Win.View;
using SharedDesktop.UI;
using Utilizr;
using Utilizr.Async;
using Utilizr.Conversion;
using Utilizr.Logging;
using Utilzr.WPF;
using Utilzr.WPF.Model;
using Utilzr.WPF.Util;

namespace GUI.Win.ViewModel
{
    /// <summary>
    /// The Junk Cleaner page. Its scan measures the leftover files in the user's temporary folder
    /// and records when it last ran.
    /// </summary>
    public class JunkCleanerViewModel : ParentViewModel, INavigationProvider
    {
        private static JunkCleanerViewModel _instance;
        public static JunkCleanerViewModel Instance => _instance ?? (_instance = new JunkCleanerViewModel());

        private OperationControlState _progressState = OperationControlState.Stopped;

        public NavigationItemViewModel NavItemVm { get; }

        public OperationControlState ProgressState
        {
            get => _progressState;
            set
            {
                if (_progressState == value)
                    return;
                _progressState = value;
                OnPropertyChanged(nameof(ProgressState));
            }
        }

        private JunkCleanerViewModel()
        {
            NavItemVm = new NavigationItemViewModel("Junk Cleaner", L._i("Junk Cleaner"),
                L._i("Remove clutter and get back disk space."), NavCategory.Security, false, null);
            NavItemVm.View = new LazyUI(() => new PlainPage { DataContext = this });
        }

        /// <summary>
        /// Scans in the background; does nothing while a scan runs.
        /// </summary>
        public void StartScan()
        {
            // Only a stopped scan can start; a second call during a scan returns here.
            if (ProgressState != OperationControlState.Stopped)
                return;

            ProgressState = OperationControlState.Started;
            AsyncHelper.BeginExecute(() =>
            {
                try
                {
                    // Folders and files the user can't read are skipped rather than thrown on. The
                    // enumeration is lazy, so other errors surface during Sum and are logged
                    // below.
                    var files = new DirectoryInfo(Path.GetTempPath()).EnumerateFiles("*", new EnumerationOptions { RecurseSubdirectories = true, IgnoreInaccessible = true });
                    Log.Info(LogCat, "Junk found: {0} bytes", files.Sum(f => f.Length));
                    // The time is recorded only if the measuring succeeded; an exception skips it.
                    Loadable<UIState>.Instance.JunkLastScannedUtc = DateTime.UtcNow.ToUnixTimestamp();
                    Loadable<UIState>.SaveInstance();
                }
                catch (Exception ex)
                {
                    Log.Exception(LogCat, ex);
                }
                finally
                {
                    // Always returns to Stopped, so a failed scan can be run again.
                    ProgressState = OperationControlState.Stopped;
                }
            });
        }
    }
}
