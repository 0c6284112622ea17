/*
 * Declares an empty subclass of ProtectionSettingsViewModel whose public parameterless constructor
 * adds no state or behavior beyond what the base class provides.
 */
using static Engine.Win.SSApp;
using GUI.Win.GuiTools.Localization;
using GUI.Win.Model;
using GetText;
using SharedDesktop;
using Utilzr.WPF;
using static GUI.Win.GuiTools.Names;
using GUI.Win.GuiTools;
using GUI.Win.shared;
using static GetText.L;

namespace GUI.Win.ViewModel.Settings
{
    public class DesignTimeProtectionSettingsViewModel : ProtectionSettingsViewModel
    {
        public DesignTimeProtectionSettingsViewModel()
        {

        }
    }
}
