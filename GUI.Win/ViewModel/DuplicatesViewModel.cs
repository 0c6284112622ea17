using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using GetText;
using GUI.Win.Model;
using GUI.Win.Notifications.LightBox.App;
using GUI.Win.View;
using Microsoft.Win32;
using SystemToolsWindows.Duplicates;
using Utilizr.Async;
using Utilzr.WPF;
using Utilzr.WPF.Model;
using Utilzr.WPF.Util;

namespace GUI.Win.ViewModel
{
    /// <summary>
    /// The duplicates page: the folders to look in, the groups of duplicate files found there, and
    /// the auto-select and filter and sort dialogs that act on the groups shown.
    /// </summary>
    public class DuplicatesViewModel : ParentViewModel, INavigationProvider
    {
        private static DuplicatesViewModel _instance;
        private readonly DuplicatesAutoSelectViewModel _autoSelectVm;
        private readonly DuplicatesFilterAndSortViewModel _filterVm;
        private readonly LazyUI _autoSelectView, _filterView;
        /// <summary>
        /// Every group from the last scan. Delete acts on all of them; Groups holds only those that
        /// pass the filter, and auto-select works on those.
        /// </summary>
        private List<DuplicateGroup> _allGroups = new List<DuplicateGroup>();
        private IReadOnlyList<DuplicateGroup> _groups = new List<DuplicateGroup>();
        private bool _isScanning;

        public static DuplicatesViewModel Instance => _instance ?? (_instance = new DuplicatesViewModel());

        public NavigationItemViewModel NavItemVm { get; }

        public ITranslatable Title { get; } = L._i("Duplicates");
        public ITranslatable AddFolderText { get; } = L._i("Add folder");
        public ITranslatable RemoveFolderText { get; } = L._i("Remove");
        public ITranslatable ScanText { get; } = L._i("Scan");
        public ITranslatable AutoSelectText { get; } = L._i("Auto-select");
        public ITranslatable FilterAndSortText { get; } = L._i("Filter and sort");
        public ITranslatable DeleteText { get; } = L._i("Delete selected");

        /// <summary>
        /// The folders the scan looks in, with their subfolders.
        /// </summary>
        public ObservableCollection<string> Folders { get; } = new ObservableCollection<string>();

        /// <summary>
        /// The groups found by the last scan that pass the filter, in the chosen order. Replaced
        /// as a whole, so it may be set from any thread.
        /// </summary>
        public IReadOnlyList<DuplicateGroup> Groups
        {
            get { return _groups; }
            private set
            {
                // No equality check: every filter pass raises the change so the list is redrawn.
                _groups = value;
                OnPropertyChanged(nameof(Groups));
            }
        }

        public bool IsScanning
        {
            get { return _isScanning; }
            private set
            {
                // Scan and Delete share this flag, so neither starts while the other runs.
                if (_isScanning == value)
                    return;
                _isScanning = value;
                OnPropertyChanged(nameof(IsScanning));
            }
        }

        public ICommand AddFolderCommand { get; }
        public ICommand RemoveFolderCommand { get; }
        public ICommand ScanCommand { get; }
        public ICommand ShowAutoSelectCommand { get; }
        public ICommand ShowFilterAndSortCommand { get; }
        public ICommand DeleteCommand { get; }

        protected DuplicatesViewModel()
        {
            // Both dialogs close through CloseDialog, which moves the close onto the UI thread.
            _autoSelectVm = new DuplicatesAutoSelectViewModel(this, CloseDialog);
            _filterVm = new DuplicatesFilterAndSortViewModel(this, CloseDialog);
            _autoSelectView = new LazyUI(() => new DuplicatesAutoSelect { DataContext = _autoSelectVm });
            _filterView = new LazyUI(() => new DuplicatesFilterAndSort { DataContext = _filterVm });

            NavItemVm = new NavigationItemViewModel(
                "Duplicates",
                Title,
                L._i("Finds the files you keep more than one copy of, so you can free their space."),
                NavCategory.Security,
                false,
                null,
                new LazyUI(() => new Duplicates { DataContext = this }));

            AddFolderCommand = new RelayCommand(AddFolder);
            // A parameter that isn't a string removes nothing.
            RemoveFolderCommand = new RelayCommand(p => Folders.Remove(p as string));
            ScanCommand = new RelayCommand(Scan);
            ShowAutoSelectCommand = new RelayCommand(ShowAutoSelect);
            ShowFilterAndSortCommand = new RelayCommand(p => ShowDialog(_filterView));
            DeleteCommand = new RelayCommand(Delete);

            // Raised again on a language switch so the bindings re-read the translated texts.
            L.LocaleChanged += (s, e) => OnPropertyChanged(nameof(Title), nameof(AddFolderText), nameof(RemoveFolderText),
                nameof(ScanText), nameof(AutoSelectText), nameof(FilterAndSortText), nameof(DeleteText));
        }

        private void AddFolder(object parameter = null)
        {
            var dialog = new OpenFolderDialog { Multiselect = true };
            if (dialog.ShowDialog() != true)
                return;
            foreach (var folder in dialog.FolderNames)
            {
                // Exact string match, so a folder picked twice is listed once.
                if (!Folders.Contains(folder))
                    Folders.Add(folder);
            }
        }

        private void Scan(object parameter = null)
        {
            // Ignored while a scan or delete runs, and with no folders to look in.
            if (IsScanning || Folders.Count == 0)
                return;
            IsScanning = true;
            // A copy, so the background scan doesn't read the collection while the user edits it.
            var folders = Folders.ToList();
            AsyncHelper.BeginExecute(() =>
            {
                _allGroups = DuplicateFinder.Find(folders);
                // The current filter and order apply to the new results at once.
                ApplySortFilter(_filterVm);
            }, EndWork);
        }

        /// <summary>
        /// Deletes the files selected for deletion off the UI thread and shows the groups left; a
        /// file that can't be deleted stays listed and the error lightbox names it.
        /// </summary>
        private void Delete(object parameter = null)
        {
            // The selection is checked across all groups, including those the filter hides.
            if (IsScanning || !_allGroups.Any(g => g.Files.Any(f => f.Selected)))
                return;
            IsScanning = true;
            AsyncHelper.BeginExecute(() =>
            {
                // Returns the files that couldn't be deleted.
                var failed = DuplicateGroup.DeleteSelected(_allGroups);
                ApplySortFilter(_filterVm);
                if (failed.Count > 0)
                    MainWindowViewModel.Instance.ShowErrorLightgbox(L._i("Couldn't delete {0}",
                        () => L.args(string.Join(", ", failed.Select(f => f.Path)))));
            }, EndWork);
        }

        /// <summary>
        /// Ends both a scan and a delete. An exception from the background work surfaces here; the
        /// flag is cleared in any case so the buttons work again.
        /// </summary>
        private void EndWork(IAsyncResult ar)
        {
            try
            {
                AsyncHelper.EndExecute(ar);
            }
            catch (Exception ex)
            {
                MainWindowViewModel.Instance.ShowErrorLightgbox(L._i("An error occurred: {0}", () => L.args(ex.Message)));
            }
            finally
            {
                IsScanning = false;
            }
        }

        private void ShowAutoSelect(object parameter = null)
        {
            // Stores the values before the dialog opens, so cancelling can restore them.
            _autoSelectVm.PersistCurrentValues();
            ShowDialog(_autoSelectView);
        }

        /// <summary>
        /// The dialogs close only through their own buttons, so auto-select's cancel always restores
        /// its values.
        /// </summary>
        private static void ShowDialog(LazyUI view)
        {
            MainWindowViewModel.Instance.CurrentLightBox = new LightBoxInfo(view, canUserClose: false);
        }

        private static void CloseDialog()
        {
            SafeInvoker.SafeInvoke(Application.Current.Dispatcher, MainWindowViewModel.Instance.CloseLightBox);
        }

        /// <summary>
        /// Selects for deletion, in each group shown, every file of the kinds ticked but the one the
        /// chosen criterion keeps.
        /// </summary>
        public void UpdateSelection(DuplicatesAutoSelectViewModel autoSelectVm)
        {
            var kinds = new List<DuplicateFileKind>();
            if (autoSelectVm.IncludePhotos)
                kinds.Add(DuplicateFileKind.Photo);
            if (autoSelectVm.IncludeDocuments)
                kinds.Add(DuplicateFileKind.Document);
            if (autoSelectVm.IncludeVideos)
                kinds.Add(DuplicateFileKind.Video);
            if (autoSelectVm.IncludeOthers)
                kinds.Add(DuplicateFileKind.Other);

            DuplicateSelection.KeepRule keep;
            switch (autoSelectVm.SelectedCriteria)
            {
                case DuplicatesAutoSelectCriteria.AllButNewest:
                    keep = DuplicateSelection.Newest;
                    break;
                case DuplicatesAutoSelectCriteria.AllButOldest:
                    keep = DuplicateSelection.Oldest;
                    break;
                // Any other criterion keeps the file with the shortest path.
                default:
                    keep = DuplicateSelection.ShortestPath;
                    break;
            }
            DuplicateSelection.SelectAllBut(Groups, kinds, keep);
        }

        /// <summary>
        /// Shows the groups whose file size is within the dialog's bounds, in its order. A maximum
        /// at the top of its range (1 GB) leaves larger files in.
        /// </summary>
        public void ApplySortFilter(DuplicatesFilterAndSortViewModel filterVm)
        {
            var min = filterVm.MinimumFileSize.SizeRawBytes;
            // A maximum at the top of its range means no upper bound. With the maximum set to 1
            // GB, a 3 GB group is still shown. Both bounds are inclusive.
            var max = filterVm.MaximumFileSize.SizeRawBytes >= filterVm.MaximumSizeMaximumValue
                ? double.MaxValue
                : filterVm.MaximumFileSize.SizeRawBytes;
            var shown = _allGroups.Where(g => g.Size >= min && g.Size <= max);
            switch (filterVm.SelectedSortOrder)
            {
                case DuplicatesSortOrder.LargestFirst:
                    shown = shown.OrderByDescending(g => g.Size);
                    break;
                case DuplicatesSortOrder.SmallestFirst:
                    shown = shown.OrderBy(g => g.Size);
                    break;
                default:
                    // Groups with the most copies come first; among equal counts, the largest size
                    // comes first.
                    shown = shown.OrderByDescending(g => g.Files.Count).ThenByDescending(g => g.Size);
                    break;
            }
            // A fixed list, so the view doesn't re-run the query against _allGroups.
            Groups = shown.ToList();
        }
    }
}
