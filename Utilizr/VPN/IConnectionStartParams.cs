namespace Utilizr.VPN
{
    /// <summary>
    /// What a connection is made to: the server's host (name or address) and the caller's context,
    /// which the controller hands back with each event of that connection.
    /// </summary>
    public interface IConnectionStartParams
    {
        string Host { get; }
        object Context { get; }
    }
}
