/*
 * Enumerations for handling unsaved data on auto-lock and for health result severity.
 */
namespace SharedDesktop.Model
{
    public enum AutoLockUnsavedAction
    {
        Notify,
        Unlocked,
        Discard
    }

    public enum HealthStatus
    {
        /// <summary>
        /// Underlying values rise from NoResults to Severe in declaration order.
        /// </summary>
        NoResults,
        Info,
        Warning,
        Severe
    }
}
