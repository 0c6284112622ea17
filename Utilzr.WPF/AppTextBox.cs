using System.Windows.Controls;

namespace Utilzr.WPF
{
    /// <summary>
    /// The app's text box: a TextBox that app styles can target by type.
    /// </summary>
    public class AppTextBox : TextBox
    {
    }
}
