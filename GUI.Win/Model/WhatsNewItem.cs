/*
 * Holds one what's-new entry: an icon string, a translatable title and message, and an optional
 * command that is null when omitted. All values are fixed at construction, so only a language
 * refresh notifies bindings.
 */
using GetText;
using GUI.Win.Model.Support;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Utilizr.IO;

namespace GUI.Win.Model
{
    public class WhatsNewItem : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public string Icon { get; }

        public ITranslatable Title { get; }

        public ITranslatable Message { get; }

        public ICommand Command { get; }

        public WhatsNewItem(string icon, ITranslatable title, ITranslatable message, ICommand command = null)
        {
            Icon = icon;
            Title = title;
            Message = message;
            Command = command;
        }

        public void InvalidateLocale()
        {
            // Title and Message are the only translatable members, so these two notifications,
            // raised in this order, are all a language change needs.
            OnPropertyChanged(nameof(Title), nameof(Message));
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
