using System;
using System.ComponentModel;
using Utilizr.Conversion;

namespace GUI.Win.Model
{
    /// <summary>
    /// A file size the user edits as a number in a unit, kept in bytes between a minimum and a
    /// maximum.
    /// </summary>
    public class FileSizeTextBoxInfo : INotifyPropertyChanged
    {
        private readonly double _minimum;
        private readonly double _maximum;
        private double _sizeRawBytes;
        private ByteUnit _unit;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised when SizeRawBytes changes.
        /// </summary>
        public event EventHandler SizeChanged;

        /// <summary>
        /// The size in bytes; a value outside the minimum and maximum is set to the nearer one.
        /// </summary>
        public double SizeRawBytes
        {
            get { return _sizeRawBytes; }
            set
            {
                value = Math.Min(Math.Max(value, _minimum), _maximum);
                if (_sizeRawBytes == value)
                    return;
                _sizeRawBytes = value;
                OnPropertyChanged(nameof(SizeRawBytes), nameof(Size));
                SizeChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The size in Unit, as the text box shows it.
        /// </summary>
        public double Size
        {
            get { return SizeRawBytes / (long)Unit; }
            set { SizeRawBytes = value * (long)Unit; }
        }

        public ByteUnit Unit
        {
            get { return _unit; }
            set
            {
                if (_unit == value)
                    return;
                _unit = value;
                OnPropertyChanged(nameof(Unit), nameof(Size));
            }
        }

        public FileSizeTextBoxInfo(double sizeRawBytes, ByteUnit unit, double minimum, double maximum)
        {
            _minimum = minimum;
            _maximum = maximum;
            _sizeRawBytes = Math.Min(Math.Max(sizeRawBytes, minimum), maximum);
            _unit = unit;
        }

        protected virtual void OnPropertyChanged(params string[] propertyNames)
        {
            foreach (string propertyName in propertyNames)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
