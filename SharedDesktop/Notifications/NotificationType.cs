/*
 * Categorises notifications by severity or by product area, from generic info and errors to
 * feature-specific kinds.
 */
namespace SharedDesktop.Notifications
{
    public enum NotificationType
    {
        Info,
        Warning,
        Error,
        Marketing,
        Antivirus,
        SystemBoost,
        Vpn,
        Renwals,
        PwdVault,
        NewFeatureUpsell,
        NewFeatureRenewal,
        WebShield
    }
}
