namespace GUI.Win.Util
{
    /// <summary>
    /// Icons of the navigation, as pack URIs into GUI.Win's resources.
    /// </summary>
    public static class LocFile
    {
        public const string WebShieldIcon = "pack://application:,,,/Security;component/Resources/Menu/webshield.png";
    }
}
