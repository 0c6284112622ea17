using GUI.Win.Notifications;

namespace GUI.Win
{
    public partial class App
    {
        partial void StartNotifications()
        {
            // The first use builds the helper: its popup timer, download watcher and trial loop.
            _ = NotificationHelper.Instance;
        }
    }
}
