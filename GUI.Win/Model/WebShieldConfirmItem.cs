/*
 * Pairs a translatable text with a plain item string for display and lets the owner refresh the
 * text binding when the language changes.
 */
using GetText;
using GUI.Win.Model.Support;
using System.ComponentModel;
using System.Windows;
using Utilizr.IO;

namespace GUI.Win.Model
{
    public class WebShieldConfirmItem : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public ITranslatable Text { get; }

        public string Item { get; }

        public WebShieldConfirmItem(ITranslatable text, string item)
        {
            Text = text;
            Item = item;
        }

        public void InvalidateLocale()
        {
            // Text keeps the same reference across a language change, so bindings re-read its
            // translation only when this notification is raised.
            OnPropertyChanged(nameof(Text));
        }

        /// <summary>
        /// Called when a property has changed.
        /// </summary>
        /// <param name="propertyNames">Names of the changed properties.</param>
        protected virtual void OnPropertyChanged(params string[] propertyNames)
        {
            // One event per name, in the given order; nothing happens without subscribers.
            foreach (string propertyName in propertyNames)
            {
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
