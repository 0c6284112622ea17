namespace SystemToolsWindows.WebData
{
    /// <summary>
    /// One cookie as the browser stores it: the host it belongs to and its name.
    /// </summary>
    public class CookieInfo
    {
        public CookieInfo(string host, string name)
        {
            Host = host;
            Name = name;
        }

        public string Host { get; }
        public string Name { get; }
    }
}
