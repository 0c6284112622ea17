using System.ComponentModel;
using GetText;

namespace GUI.Win.Model
{
    /// <summary>
    /// One auto-lock time of the vault settings, kept in milliseconds and shown in minutes.
    /// </summary>
    public class PasswordVaultTimeoutItem : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public long Milliseconds { get; }

        public ITranslatable Text { get; }

        public PasswordVaultTimeoutItem(long milliseconds)
        {
            Milliseconds = milliseconds;
            // Integer division drops partial minutes, so 90000 ms shows "1 minute" and 59999 ms
            // shows "0 minutes".
            Text = L._ip("{0} minute", "{0} minutes", () => Milliseconds / 60000, () => L.args(Milliseconds / 60000));
        }

        /// <summary>
        /// Makes bindings re-read Text after a language change.
        /// </summary>
        public void LocaleChanged()
        {
            OnPropertyChanged(nameof(Text));
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
