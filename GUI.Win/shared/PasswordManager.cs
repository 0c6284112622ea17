using PWM;

namespace GUI.Win.shared
{
    /// <summary>
    /// The app's side of the password vault.
    /// </summary>
    public static class PasswordManager
    {
        public static class PwdAutoLock
        {
            /// <summary>
            /// A new auto-lock time (milliseconds) applies to the open vault from now.
            /// </summary>
            public static void SetAutoLock(long autoLockMs)
            {
                PwdManager.SetAutoLock(autoLockMs);
            }
        }
    }
}
