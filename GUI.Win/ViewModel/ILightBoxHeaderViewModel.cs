using GetText;

namespace GUI.Win.ViewModel
{
    /// <summary>
    /// What a lightbox's header shows (LightBoxHeader binds these).
    /// </summary>
    public interface ILightBoxHeaderViewModel
    {
        ITranslatable LightBoxHeaderText { get; }
        ITranslatable LightBoxSubheaderText { get; }
    }
}
