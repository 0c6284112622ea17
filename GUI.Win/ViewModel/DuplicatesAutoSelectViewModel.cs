/*
 * Backs a dialog that picks which duplicates to mark for deletion, using four file-type flags and
 * one value of DuplicatesAutoSelectCriteria. Apply hands the whole view model to
 * DuplicatesViewModel.UpdateSelection in a background call, then closes the dialog through the UI
 * dispatcher; any error goes to the main window's error lightbox and leaves the dialog open.
 * Cancel closes at once and restores the flags and criteria saved by the last PersistCurrentValues
 * call, so a caller should persist before showing the dialog if Cancel is to undo the user's
 * edits.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using GetText;
using GUI.Win.Model;
using Utilizr.Async;
using Utilzr.WPF;
using Action = System.Action;

namespace GUI.Win.ViewModel
{
    public class DuplicatesAutoSelectViewModel : ParentViewModel
    {
        #region READONLY
        /// <summary>
        /// Callback supplied by the caller that opens the dialog; Close only invokes it, so how the
        /// view is actually dismissed is up to that caller.
        /// </summary>
        private readonly Action _close;
        /// <summary>
        /// Owning duplicates view model; Apply passes this whole instance to its UpdateSelection.
        /// </summary>
        private readonly DuplicatesViewModel _viewModel;
        public ITranslatable Title { get; } = L._i("Auto-select");
        public ITranslatable ButtonText { get; } = L._i("Select");
        public ITranslatable CancelButtonText { get; } = L._i("Cancel");
        #endregion

        #region TRANSLATABLE
        public ITranslatable CriteriaLabel { get; } = L._i("Select for deletion");
        public ITranslatable PhotoLabel { get; } = L._i("Photos");
        public ITranslatable DocumentLabel { get; } = L._i("Documents");
        public ITranslatable VideosLabel { get; } = L._i("Videos");
        public ITranslatable OthersLabel { get; } = L._i("Others");
        #endregion

        #region PUBLIC PROPERTIES
        /// <summary>
        /// Computed from the four flags and never stored, so every flag setter raises it together
        /// with IncludedNothing. Example: with all four flags true, unchecking Photos turns
        /// IncludedEverything from true to false, while IncludedNothing stays false.
        /// </summary>
        public bool IncludedEverything => IncludePhotos && IncludeVideos && IncludeDocuments && IncludeOthers;
        public bool IncludedNothing => !IncludePhotos && !IncludeVideos && !IncludeDocuments && !IncludeOthers;
        /// <summary>
        /// All four flags start true, so a new dialog covers every file type until the user
        /// unchecks one.
        /// </summary>
        bool _includePhotos = true;
        bool _includeDocuments = true;
        bool _includeVideos = true;
        bool _includeOthers = true;
        public bool IncludePhotos
        {
            get { return _includePhotos; }
            set
            {
                // An equal value returns early and raises nothing; otherwise both derived
                // properties are raised before the flag itself. The other three setters follow the
                // same pattern.
                if(_includePhotos == value)
                    return;
                _includePhotos = value;
                OnPropertyChanged(nameof(IncludedEverything));
                OnPropertyChanged(nameof(IncludedNothing));
                OnPropertyChanged(nameof(IncludePhotos));
            }
        }
        public bool IncludeDocuments
        {
            get { return _includeDocuments; }
            set
            {
                if (_includeDocuments == value)
                    return;
                _includeDocuments = value;
                OnPropertyChanged(nameof(IncludedEverything));
                OnPropertyChanged(nameof(IncludedNothing));
                OnPropertyChanged(nameof(IncludeDocuments));
            }
        }
        public bool IncludeVideos
        {
            get { return _includeVideos; }
            set
            {
                if (_includeVideos == value)
                    return;
                _includeVideos = value;
                OnPropertyChanged(nameof(IncludedEverything));
                OnPropertyChanged(nameof(IncludedNothing));
                OnPropertyChanged(nameof(IncludeVideos));
            }
        }
        public bool IncludeOthers
        {
            get { return _includeOthers; }
            set
            {
                if (_includeOthers == value)
                    return;
                _includeOthers = value;
                OnPropertyChanged(nameof(IncludedEverything));
                OnPropertyChanged(nameof(IncludedNothing));
                OnPropertyChanged(nameof(IncludeOthers));
            }
        }

        /// <summary>
        /// Holds the enum's default value until the constructor assigns the first wrapper's
        /// criteria.
        /// </summary>
        DuplicatesAutoSelectCriteria _selectedCriteria;
        public List<DuplicatesAutoSelectCriteriaWrapper> Criterias { get; }
        public DuplicatesAutoSelectCriteria SelectedCriteria
        {
            get { return _selectedCriteria; }
            set
            {
                if (_selectedCriteria == value)
                    return;
                _selectedCriteria = value;
                OnPropertyChanged(nameof(SelectedCriteria));
            }
        }
        public ICommand AutoSelectCommand { get; }
        public ICommand CancelCommand { get; }
        #endregion

        public DuplicatesAutoSelectViewModel(DuplicatesViewModel vm, Action close)
        {
            _close = close;
            _viewModel = vm;

            Criterias = new List<DuplicatesAutoSelectCriteriaWrapper>();
            // Adds one wrapper per enum member in Enum.GetValues order, which is sorted by
            // underlying value, so Criterias[0] holds the lowest-valued criteria.
            foreach (DuplicatesAutoSelectCriteria criteria in Enum.GetValues(typeof(DuplicatesAutoSelectCriteria)))
            {
                Criterias.Add(new DuplicatesAutoSelectCriteriaWrapper(criteria));
            }

            // Setting the variable after the list is instantiated will cause it to instantiate
            // and for the view to be able to reference this list and so can properly select the current element
            SelectedCriteria = Criterias[0].Criteria;

            AutoSelectCommand = new RelayCommand(Apply);
            CancelCommand = new RelayCommand(Cancel);

            // On every locale change, re-raises all label properties and asks each criteria
            // wrapper to refresh its text.
            L.LocaleChanged += (s, e) => InitText();
        }

        private void InitText()
        {
            OnPropertyChanged(nameof(Title), nameof(ButtonText), nameof(CancelButtonText), nameof(CriteriaLabel), nameof(PhotoLabel), nameof(DocumentLabel), nameof(VideosLabel), nameof(OthersLabel));
            Criterias.ForEach(p => p.InvalidateLocale());
        }
        
        private void Apply(object parameter = null)
        {
            try
            {
                AsyncHelper.BeginExecute(() =>
                {
                    // Runs as background work and receives this whole view model rather than
                    // copies of its flags and criteria.
                    _viewModel.UpdateSelection(this);
                }, ar =>
                {
                    try
                    {
                        // If EndExecute or the close throws, ShowError runs instead and the dialog
                        // stays open. Close is sent through the UI dispatcher because this
                        // completion callback follows the background work.
                        AsyncHelper.EndExecute(ar);
                        SafeInvoker.SafeInvoke(Application.Current.Dispatcher, Close);
                    }
                    catch (Exception ex)
                    {
                        ShowError(ex);
                    }
                });
            }
            catch (Exception ex)
            {
                // Covers only failures raised while starting the background call.
                ShowError(ex);
            }
        }

        private void Cancel(object parameter = null)
        {
            // Closes first, then restores the cached values through the property setters, so bound
            // controls receive change notifications for the reverted values.
            Close();

            RevertCurrentValues();
        }

        private void Close()
        {
            _close.Invoke();
        }

        #region CACHED VALUES
        /// <summary>
        /// Snapshot of the editable state. Until PersistCurrentValues runs, these hold false and
        /// the enum default, so a revert before any persist clears all four flags.
        /// </summary>
        bool _cachedIncludePhotos;
        bool _cachedIncludeDocuments;
        bool _cachedIncludeVideos;
        bool _cachedIncludeOthers;
        DuplicatesAutoSelectCriteria _cachedSelectedCriteria;
        public void PersistCurrentValues()
        {
            _cachedIncludeDocuments = IncludeDocuments;
            _cachedIncludeOthers = IncludeOthers;
            _cachedIncludePhotos = IncludePhotos;
            _cachedIncludeVideos = IncludeVideos;
            _cachedSelectedCriteria = SelectedCriteria;
        }
        public void RevertCurrentValues()
        {
            IncludeDocuments = _cachedIncludeDocuments;
            IncludeOthers = _cachedIncludeOthers;
            IncludePhotos = _cachedIncludePhotos;
            IncludeVideos = _cachedIncludeVideos;
            SelectedCriteria = _cachedSelectedCriteria;
        }
        #endregion

        #region STATIC METHODS
        static void ShowError(Exception ex)
        {
            // The exception's message is supplied through a delegate and follows the prefix
            // directly, with no line break.
            ITranslatable message = L._i("An error occurred: {0}", () => L.args(ex.Message));
            MainWindowViewModel.Instance.ShowErrorLightgbox(message);
        }
        #endregion
    }
}
