/*
 * Backs the filter-and-sort dialog: a minimum and a maximum file size, each edited through a
 * FileSizeTextBoxInfo, plus a sort order chosen from every DuplicatesSortOrder value. Two
 * size-change handlers keep the minimum from exceeding the maximum by moving whichever side was
 * not edited. OK passes the whole view model to DuplicatesViewModel.ApplySortFilter in a
 * background call and closes the dialog through the UI dispatcher when that call finishes; any
 * error goes to the main window's error lightbox and leaves the dialog open. Cancel only closes
 * and restores nothing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Utilzr.WPF;
using GUI.Win.Model;
using GetText;
using System.Windows;
using Utilizr.Async;
using Utilizr.Conversion;
using Environment = System.Environment;
using Action = System.Action;

namespace GUI.Win.ViewModel
{
    public class DuplicatesFilterAndSortViewModel : ParentViewModel
    {
        #region READONLY

        readonly Action _close;
        readonly DuplicatesViewModel _viewModel;

        public ITranslatable Title { get; } = L._i("Filter and sort");
        public ITranslatable ButtonText { get; } = L._i("OK");
        public ITranslatable CancelButtonText { get; } = L._i("Cancel");
        #endregion

        #region TRANSLATABLE

        public ITranslatable MinimumSizeLabel { get; } = L._i("Minimum file size:");
        public ITranslatable MinimumSizePrefixText { get; } = L._i("at least ");
        public ITranslatable MaximumSizeLabel { get; } = L._i("Maximum file size:");
        public ITranslatable MaximumSizePrefixText { get; } = L._i("at most ");
        public ITranslatable SortByLabel { get; } = L._i("Sort by:");
        /// <summary>
        /// A plain string rather than an ITranslatable, so InitText never raises it and the text
        /// stays the same in every locale.
        /// </summary>
        public string MaximumExceededText { get; } = "Sliding infinitely to the right";

        #endregion

        #region PUBLIC PROPERTIES

        /// <summary>
        /// Binary multiples: Size1MB is 1024 × 1024 = 1,048,576 and Size1GB is 1,073,741,824.
        /// </summary>
        public double Size1KB => 1024;
        public double Size1MB => Size1KB * 1024;
        public double Size1GB => Size1MB * 1024;

        /// <summary>
        /// The minimum-size range starts at 0, while the maximum-size range starts at Size1MB; both
        /// end at Size1GB.
        /// </summary>
        public double MinimumSizeMinimumValue => 0;
        public double MinimumSizeMiddleValue => Size1MB * 100; // 100 MB
        public double MinimumSizeMaximumValue => Size1GB;

        public double MaximumSizeMinimumValue => Size1MB;
        public double MaximumSizeMiddleValue => Size1MB * 100; // 100 MB
        public double MaximumSizeMaximumValue => Size1GB;

        public FileSizeTextBoxInfo MinimumFileSize { get; }
        public FileSizeTextBoxInfo MaximumFileSize { get; }

        /// <summary>
        /// MB is listed first, ahead of KB and B.
        /// </summary>
        public List<ByteUnit> FileSizeSelectionUnits { get; }

        public List<DuplicatesSortOrderWrapper> SortOrders { get; }

        DuplicatesSortOrder _selectedSortOrder;
        public DuplicatesSortOrder SelectedSortOrder
        {
            get { return _selectedSortOrder; }
            set
            {
                if (_selectedSortOrder == value)
                    return;
                _selectedSortOrder = value;
                OnPropertyChanged(nameof(SelectedSortOrder));
            }
        }

        public ICommand OkayCommand { get; }
        public ICommand CancelCommand { get; }
        #endregion

        public DuplicatesFilterAndSortViewModel(DuplicatesViewModel vm, Action close)
        {
            _close = close;
            _viewModel = vm;

            // The minimum starts at 0 and the maximum at Size1GB, both created with ByteUnit.MB.
            // The lambda reads MaximumFileSize when the event fires, not when it is attached.
            // Example: with the maximum at 100 MB, raising the minimum to 200 MB moves the maximum
            // up to 200 MB as well.
            MinimumFileSize = new FileSizeTextBoxInfo(0, ByteUnit.MB, 0, Size1GB);
            MinimumFileSize.SizeChanged += (s, e) =>
            {
                if (MinimumFileSize.SizeRawBytes > MaximumFileSize.SizeRawBytes)
                    MaximumFileSize.SizeRawBytes = MinimumFileSize.SizeRawBytes;
            };

            MaximumFileSize = new FileSizeTextBoxInfo(Size1GB, ByteUnit.MB, 0, Size1GB);
            // Mirror rule for the other side: lowering the maximum below the minimum pulls the
            // minimum down to match, so after either edit the two end up equal rather than
            // crossed.
            MaximumFileSize.SizeChanged += (s, e) =>
            {
                if (MinimumFileSize.SizeRawBytes > MaximumFileSize.SizeRawBytes)
                    MinimumFileSize.SizeRawBytes = MaximumFileSize.SizeRawBytes;
            };

            FileSizeSelectionUnits = new List<ByteUnit>
            {
                ByteUnit.MB,
                ByteUnit.KB,
                ByteUnit.B,
            };

            SortOrders = new List<DuplicatesSortOrderWrapper>();
            // Built the same way as the auto-select criteria list: one wrapper per enum member in
            // ascending value order, with the first becoming the default.
            foreach (DuplicatesSortOrder order in Enum.GetValues(typeof(DuplicatesSortOrder)))
            {
                SortOrders.Add(new DuplicatesSortOrderWrapper(order));
            }

            // Setting the variable after the list is instantiated will cause it to instantiate
            // and for the view to be able to reference this list and so can properly select the current element
            SelectedSortOrder = SortOrders[0].Order;

            OkayCommand = new RelayCommand(Apply);
            CancelCommand = new RelayCommand(Cancel);

            // Refreshes the labels and the sort-order wrapper texts on each locale change;
            // MaximumExceededText and the units list are not included.
            L.LocaleChanged += (s, e) => InitText();
        }

        private void InitText()
        {
            OnPropertyChanged(nameof(Title), nameof(ButtonText), nameof(CancelButtonText), 
                nameof(MinimumSizeLabel), nameof(MinimumSizePrefixText), nameof(MaximumSizeLabel), nameof(MaximumSizePrefixText), nameof(SortByLabel));
            SortOrders.ForEach(p => p.InvalidateLocale());
        }

        private void Apply(object parameter = null)
        {
            try
            {
                AsyncHelper.BeginExecute(() =>
                {
                    // The filter is applied off the UI thread. As in auto-select, the completion
                    // callback marshals Close to the UI dispatcher.
                    _viewModel.ApplySortFilter(this);
                }, ar =>
                {
                    try
                    {
                        AsyncHelper.EndExecute(ar);
                        // If EndExecute or the close throws, ShowError runs instead and the dialog
                        // is left open.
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
            // Unlike the auto-select dialog, nothing is cached or reverted here, so any size or
            // sort-order edits remain on this instance after cancelling.
            Close();
        }

        private void Close()
        {
            _close.Invoke();
        }

        #region STATIC METHODS
        static void ShowError(Exception ex)
        {
            // Puts a line break between the prefix and the exception's message.
            ITranslatable message = L._i("An error occurred: {0}{1}", () => L.args(Environment.NewLine, ex.Message));
            MainWindowViewModel.Instance.ShowErrorLightgbox(message);
        }
        #endregion
    }
}
