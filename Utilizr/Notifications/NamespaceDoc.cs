namespace Utilizr.Notifications
{
    /// <summary>
    /// Holds the namespace SharedDesktop's toast notification arguments import; nothing in it is
    /// called yet.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
