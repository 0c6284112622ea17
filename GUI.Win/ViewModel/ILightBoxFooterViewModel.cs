using System.Windows.Input;
using GetText;

namespace GUI.Win.ViewModel
{
    /// <summary>
    /// A lightbox's footer buttons (LightBoxFooter binds these): the main button and an optional
    /// secondary one, both disabled while LightBoxButtonsEnabled is false.
    /// </summary>
    public interface ILightBoxFooterViewModel
    {
        ICommand LightBoxButtonCommand { get; }
        ITranslatable LightBoxButtonText { get; }
        ICommand LightBoxSecondaryButtonCommand { get; }
        ITranslatable LightBoxSecondaryButtonText { get; }
        bool ShowLightBoxSecondaryButton { get; }
        bool LightBoxButtonsEnabled { get; }
    }
}
