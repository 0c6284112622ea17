using System;
using GetText;

namespace SharedDesktop.Notifications.EventArgs
{
    /// <summary>
    /// A plain notice: a title and a text, optionally with a red banner; a click on it runs
    /// ClickAction.
    /// </summary>
    [Serializable]
    public class DefaultNotificationEventArgs : AbstractToastNotificationEventArgs
    {
        public ITranslatable Title { get; }
        public ITranslatable Text { get; }
        public bool HasRedBanner { get; }
        public Action ClickAction { get; }

        public DefaultNotificationEventArgs(string keyName, NotificationType notificationType, ITranslatable title, ITranslatable text,
            bool hasRedBanner = false, int? timeoutMs = 20000, Action clickAction = null) : base(keyName)
        {
            NotificationType = notificationType;
            Title = title;
            Text = text;
            HasRedBanner = hasRedBanner;
            TimeoutMs = timeoutMs;
            ClickAction = clickAction;
        }
    }
}
