namespace Utilizr.IO
{
    /// <summary>
    /// Holds the namespace the GUI's model items import; nothing in it is called yet.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
