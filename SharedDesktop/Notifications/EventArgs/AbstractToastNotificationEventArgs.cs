/*
 * Base for toast notification event data keyed by a name fixed at construction, carrying a type,
 * an optional timeout (20000 ms by default) and an override flag. Its auto-properties raise no
 * change events; derived classes or callers call OnPropertyChanged, whose array overload raises
 * one event per name in order.
 */
using System;
using Utilizr.Notifications;

namespace SharedDesktop.Notifications.EventArgs
{
    [Serializable]
    public abstract class AbstractToastNotificationEventArgs : System.EventArgs, System.ComponentModel.INotifyPropertyChanged
    {
        public string KeyName { get; private set; }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        public NotificationType NotificationType { get; set; }
        public int? TimeoutMs { get; set; } = 20000;
        public bool UserInitiatedOverrideSilent { get; set; }

        public AbstractToastNotificationEventArgs(string keyName)
        {
            KeyName = keyName;
        }

        public virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnPropertyChanged(params string[] propertyNames)
        {
            foreach (var prop in propertyNames)
                PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(prop));
        }
    }
}
