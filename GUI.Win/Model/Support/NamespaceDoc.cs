namespace GUI.Win.Model.Support
{
    /// <summary>
    /// Holds the namespace the GUI's model items import; nothing in it is called.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
