using Utilzr.WPF;

namespace GUI.Win.ViewModel.Settings
{
    /// <summary>
    /// Base of the protection settings' design-time view model; nothing else builds on it.
    /// </summary>
    public class ProtectionSettingsViewModel : ParentViewModel
    {
    }
}
