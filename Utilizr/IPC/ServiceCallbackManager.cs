using System;
using System.Collections.Generic;
using UiPath.CoreIpc;
using Utilizr.Logging;

namespace Utilizr.IPC
{
    /// <summary>
    /// The clients a duplex service calls back. A subscriber whose call fails (it has gone) is
    /// dropped.
    /// </summary>
    public class ServiceCallbackManager<T> where T : class
    {
        private readonly List<T> _subscribers = new List<T>();

        public void AddSubscriber(Message message)
        {
            // There is no duplicate check, so a client that registers twice is called twice per
            // InvokeAll.
            var callback = message.Client.GetCallback<T>();
            lock (_subscribers)
                _subscribers.Add(callback);
        }

        public void InvokeAll(Action<T> action)
        {
            T[] subscribers;
            // The loop works on a snapshot, so the action runs outside the lock and the list may
            // change meanwhile.
            lock (_subscribers)
                subscribers = _subscribers.ToArray();

            foreach (var subscriber in subscribers)
            {
                try
                {
                    action(subscriber);
                }
                catch (Exception e)
                {
                    // Any exception from the action drops the subscriber, not only one from a gone
                    // client.
                    Log.Info(nameof(ServiceCallbackManager<T>), "Dropping a {0} subscriber: {1}", typeof(T).Name, e.Message);
                    lock (_subscribers)
                        _subscribers.Remove(subscriber);
                }
            }
        }
    }
}
