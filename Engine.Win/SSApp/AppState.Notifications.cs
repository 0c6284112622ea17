namespace Engine.Win
{
    public static partial class SSApp
    {
        public static partial class AppState
        {
            /// <summary>
            /// Decides from the notification settings which notices may show and raises those the
            /// app shows as tray popups.
            /// </summary>
            public static NotificationManager NotificationManager { get; } = new NotificationManager();
        }
    }
}
