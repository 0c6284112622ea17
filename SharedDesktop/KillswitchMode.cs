namespace SharedDesktop
{
    /// <summary>
    /// Manual: the user turns the killswitch on and off. Automatic: it follows the VPN connection.
    /// </summary>
    public enum KillswitchMode
    {
        Manual,
        Automatic
    }
}
