using System.ComponentModel;
using GetText;
using SharedDesktop.Model;

namespace GUI.Win.Model
{
    /// <summary>
    /// One choice of what the vault's auto-lock does with unsaved changes.
    /// </summary>
    public class AutoLockUnsavedActionItem : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public AutoLockUnsavedAction Action { get; }

        public ITranslatable Text { get; }

        /// <summary>
        /// Any value other than Notify or Discard gets the "keep unlocked" text.
        /// </summary>
        public AutoLockUnsavedActionItem(AutoLockUnsavedAction action)
        {
            Action = action;
            switch (action)
            {
                case AutoLockUnsavedAction.Notify: Text = L._i("Ask me what to do"); break;
                case AutoLockUnsavedAction.Discard: Text = L._i("Discard the changes and lock"); break;
                default: Text = L._i("Keep the vault unlocked"); break;
            }
        }

        /// <summary>
        /// Text is translated each time it is read. Raising the change makes bindings read it again
        /// in the new language without replacing the item.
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
