namespace Utilizr.VPN.Win
{
    /// <summary>
    /// A Windows RAS (IKEv2) connection to a server by hostname.
    /// </summary>
    public class RasConnectionStartParams : IConnectionStartParams
    {
        public string Host { get; }
        public ConnectionType ConnectionType { get; }
        public object Context { get; }

        public RasConnectionStartParams(string host, ConnectionType connectionType, object context)
        {
            Host = host;
            ConnectionType = connectionType;
            Context = context;
        }
    }
}
