using System;
using System.ComponentModel;
using GetText;

namespace Utilzr.WPF
{
    /// <summary>
    /// One counted figure of a scan or clean (history entries, cookies, ...): its title, what it
    /// counts and the running total.
    /// </summary>
    public class DataPointInfo : INotifyPropertyChanged, ICloneable
    {
        private long _total;

        public event PropertyChangedEventHandler PropertyChanged;

        public ITranslatable Title { get; }
        public ITranslatable Description { get; }

        public long Total
        {
            get => _total;
            set
            {
                if (_total == value)
                    return;
                _total = value;
                OnPropertyChanged(nameof(Total));
                OnPropertyChanged(nameof(TotalString));
            }
        }

        /// <summary>
        /// The total with digit grouping in the current culture.
        /// </summary>
        public string TotalString => Total.ToString("N0");

        public DataPointInfo(ITranslatable title, ITranslatable description)
        {
            Title = title;
            Description = description;
        }

        /// <summary>
        /// A copy with the same texts and total that shares no listeners with this one.
        /// </summary>
        public object Clone()
        {
            var copy = (DataPointInfo)MemberwiseClone();
            copy.PropertyChanged = null;
            return copy;
        }

        /// <summary>
        /// Makes bound views read the texts and the total again after a language switch.
        /// </summary>
        public void InvalidateLocale()
        {
            OnPropertyChanged(nameof(Title));
            OnPropertyChanged(nameof(Description));
            OnPropertyChanged(nameof(TotalString));
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// A data point whose texts are given untranslated (marked with L._m) and translated when
    /// read, so they follow the current locale.
    /// </summary>
    public class DataPointInfoPlural : DataPointInfo
    {
        public DataPointInfoPlural(string title, string description)
            : base(L._i(title), L._i(description))
        {
        }
    }

    public static class DataPointInfoEx
    {
        /// <summary>
        /// Sets every total back to zero.
        /// </summary>
        public static void ClearTotals(this System.Collections.Generic.IEnumerable<DataPointInfo> dataPoints)
        {
            foreach (var dataPoint in dataPoints)
                dataPoint.Total = 0;
        }
    }
}
