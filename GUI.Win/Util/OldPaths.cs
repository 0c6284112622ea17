namespace GUI.Win.Util
{
    /// <summary>
    /// Images of the pages, as pack URIs into GUI.Win's resources.
    /// </summary>
    public static class OldPaths
    {
        public const string IconWebShieldOn = "pack://application:,,,/Security;component/Resources/WebShield/webshield_on.png";
        public const string IconWebShieldOff = "pack://application:,,,/Security;component/Resources/WebShield/webshield_off.png";
    }
}
