using GetText;
using Utilzr.WPF.Util;

namespace GUI.Win.ViewModel.Settings
{
    /// <summary>
    /// A page of the settings: its menu entry and its view (see MainWindowViewModel.ShowSettingsPage).
    /// </summary>
    public interface ISettingsMenuViewModel
    {
        string MenuIcon { get; }
        ITranslatable MenuTitle { get; }
        LazyUI View { get; }
    }
}
