using System;
using GetText;

namespace SharedDesktop.Notifications.EventArgs
{
    /// <summary>
    /// A notice with one button, and optionally a subtitle, an icon and a close button of its own.
    /// The close button, when it has no text, just closes the notice.
    /// </summary>
    [Serializable]
    public class DefaultActionableNotificationEventArgs : DefaultNotificationEventArgs
    {
        public ITranslatable Subtitle { get; }
        public DefaultNotificationForeground Foreground { get; }
        public string Icon { get; }
        public ITranslatable ButtonText { get; }
        public Action ButtonAction { get; }
        public ITranslatable CloseButtonText { get; }
        public Action CloseButtonCallback { get; }

        public DefaultActionableNotificationEventArgs(string keyName, NotificationType notificationType, ITranslatable title, ITranslatable text,
            string icon, ITranslatable buttonText, Action buttonAction, ITranslatable closeButtonText, int? timeoutMs)
            : this(keyName, notificationType, title, null, DefaultNotificationForeground.Default, text, icon, buttonText, buttonAction,
                closeButtonText, null, timeoutMs)
        {
        }

        public DefaultActionableNotificationEventArgs(string keyName, NotificationType notificationType, ITranslatable title, ITranslatable subtitle,
            DefaultNotificationForeground foreground, ITranslatable text, string icon, ITranslatable buttonText, Action buttonAction,
            ITranslatable closeButtonText, Action closeButtonCallback, int? timeoutMs)
            : base(keyName, notificationType, title, text, false, timeoutMs)
        {
            Subtitle = subtitle;
            Foreground = foreground;
            Icon = icon;
            ButtonText = buttonText;
            ButtonAction = buttonAction;
            CloseButtonText = closeButtonText;
            CloseButtonCallback = closeButtonCallback;
        }
    }
}
