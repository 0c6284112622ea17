namespace Utilzr.WPF.Model
{
    /// <summary>
    /// The group of the navigation a page belongs to.
    /// </summary>
    public enum NavCategory
    {
        Security
    }
}
