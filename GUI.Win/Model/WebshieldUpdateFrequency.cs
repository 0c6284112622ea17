using PropertyChanged;
using System.ComponentModel;
using Utilizr.Extensions;

namespace GUI.Win.Model
{
    /// <summary>
    /// An update interval kept in milliseconds. Its text passes hours to the formatter as the
    /// largest unit.
    /// </summary>
    public class WebshieldUpdateFrequency : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets the duration in miliseconds.
        /// </summary>
        [AlsoNotifyFor(nameof(DurationText))]
        public long Milliseconds { get; set; }

        /// <summary>
        /// Gets a human readable version of <see cref="Milliseconds"/> with translations applied.
        /// </summary>
        public string DurationText => Milliseconds.ToDurationFromMilliseconds(MaxDurationUnit.Hours);

        public event PropertyChangedEventHandler PropertyChanged;

        /******************************** Constructor ********************************/
        #region Constructor

        /// <summary>
        /// Initialises a new instance of the <see cref="WebshieldUpdateFrequency"/> class.
        /// </summary>
        public WebshieldUpdateFrequency(long milliseconds)
        {
            // The setter also raises DurationText. No handler can be attached yet during
            // construction, so nothing is notified.
            Milliseconds = milliseconds;
        }

        #endregion

        /******************************** Methods ********************************/

        public void LocaleChanged()
        {
            // The value is unchanged, but the translated text differs after a language switch.
            OnPropertyChanged(nameof(DurationText));
        }

        /// <summary>
        /// Called when a property has changed.
        /// </summary>
        /// <param name="propertyNames">Names of the changed properties.</param>
        protected virtual void OnPropertyChanged(params string[] propertyNames)
        {
            foreach (string propertyName in propertyNames)
            {
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
