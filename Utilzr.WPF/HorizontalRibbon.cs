using System.Windows.Controls;

namespace Utilzr.WPF
{
    /// <summary>
    /// A horizontal band that shows its content, such as an offer over a lightbox; app styles
    /// target it by type.
    /// </summary>
    public class HorizontalRibbon : ContentControl
    {
    }
}
