using System.Collections.ObjectModel;
using System.Windows;
using PWM;
using Utilzr.WPF;

namespace GUI.Win.ViewModel
{
    /// <summary>
    /// The entries of the open vault, as the vault page lists them.
    /// </summary>
    public class PasswordVaultListViewModel : ParentViewModel
    {
        public ObservableCollection<PwdEntry> Entries { get; } = new ObservableCollection<PwdEntry>();

        /// <summary>
        /// Reads the entries again on the UI thread; a locked vault lists none.
        /// </summary>
        public void ReloadAll()
        {
            Application.Current?.Dispatcher.SafeInvoke(() =>
            {
                Entries.Clear();
                if (PwdManager.IsLocked)
                    return;
                foreach (var entry in PwdManager.GetEntries())
                    Entries.Add(entry);
            });
        }
    }
}
