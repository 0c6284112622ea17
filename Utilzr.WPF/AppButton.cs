using System.Windows.Controls;

namespace Utilzr.WPF
{
    /// <summary>
    /// The app's button: a Button that app styles can target by type.
    /// </summary>
    public class AppButton : Button
    {
    }
}
