namespace GUI.Win.Model.Support
{
    /// <summary>
    /// Holds the namespace the GUI's model items import; nothing in it is called yet.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
