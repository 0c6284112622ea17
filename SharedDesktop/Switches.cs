namespace SharedDesktop
{
    /// <summary>
    /// Values handed to this process while it runs, such as a domain the web shield asks to allow.
    /// </summary>
    public class Switches
    {
        public static Switches Instance { get; } = new Switches();

        public string WebShieldWhitelisted { get; set; }
    }
}
