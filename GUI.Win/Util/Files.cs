using System.IO;
using Utilizr.Info;

namespace GUI.Win.Util
{
    /// <summary>
    /// Marker and override files in the app's data folder.
    /// </summary>
    public static class Files
    {
        /// <summary>
        /// While this file exists the scheduled popups run on short test intervals.
        /// </summary>
        public static string SpeedupPopupsPath => Path.Combine(AppInfo.DataDirectory, "speedup_popups");

        /// <summary>
        /// A number in this file replaces the account's API notification id once.
        /// </summary>
        public static string ApiNotificationIdOverridePath => Path.Combine(AppInfo.DataDirectory, "api_notification_id");
    }
}
