using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using GetText;

namespace Utilzr.WPF
{
    /// <summary>
    /// Base of the view models: property change notification, a log category named after the
    /// concrete class, and a plain way to show an error.
    /// </summary>
    public abstract class ParentViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The log category, the name of the concrete view model class.
        /// </summary>
        public string LogCat => GetType().Name;

        /// <summary>
        /// Raises PropertyChanged for the calling property when no name is given.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Raises one PropertyChanged per name, in the order given.
        /// </summary>
        protected void OnPropertyChanged(params string[] propertyNames)
        {
            foreach (var propertyName in propertyNames)
                OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// Shows the message in an error box on the UI thread. View models with a lightbox area
        /// override this to show it there.
        /// </summary>
        public virtual void ShowError(ITranslatable message)
        {
            Application.Current?.Dispatcher.SafeInvoke(() =>
                MessageBox.Show(message?.Translation, Application.Current.MainWindow?.Title, MessageBoxButton.OK, MessageBoxImage.Error));
        }
    }
}
