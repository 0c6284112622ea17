using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Engine.Win.ipc.UrlBlock;
using UiPath.CoreIpc;
using Utilizr.Async;
using Utilizr.IPC;
using Utilizr.Logging;

namespace Engine.Win.ipc
{
    /// <summary>
    /// The app's connections to the engine service, one per contract, all on the service's pipe
    /// (SECURITY_ENGINE_PIPE, else "Security.Engine"). A connection is made on first use and again
    /// after it drops. The web shield's connection carries its callbacks to
    /// UrlBlockerServiceCallbacks; when it drops the app reconnects in the background and raises
    /// WebShieldConnected once it is back.
    /// </summary>
    public static class IpcClients
    {
        private static string LogCat => nameof(IpcClients);
        private const int ConnectTimeoutMs = 2000;
        private const int WaitForServiceMs = 30000;
        private const int ReconnectDelayMs = 2000;

        private static readonly object _lock = new object();
        private static readonly Dictionary<string, object> _clients = new Dictionary<string, object>();

        private static string PipeName => Environment.GetEnvironmentVariable("SECURITY_ENGINE_PIPE") ?? "Security.Engine";

        public static event EventHandler WebShieldConnected;
        public static event EventHandler WebShieldDisconnected;

        /// <summary>
        /// Runs the action on a worker thread with the service's proxy; pass the result to
        /// EndInvoke to see a failure. waitForService keeps trying to reach a service that is
        /// still starting; logFailure logs a failure here too.
        /// </summary>
        public static IAsyncResult Invoke<T>(Action<T> action, AsyncCallback callback = null, bool waitForService = false, bool logFailure = true) where T : class
        {
            return AsyncHelper.BeginExecute(() =>
            {
                try
                {
                    action(GetClient<T>(waitForService ? WaitForServiceMs : ConnectTimeoutMs));
                }
                catch (Exception e)
                {
                    if (logFailure)
                        Log.Exception(LogCat, e, "Call to " + typeof(T).Name + " failed");
                    throw;
                }
            }, callback);
        }

        /// <summary>
        /// Waits for the call and rethrows what it threw.
        /// </summary>
        public static void EndInvoke(IAsyncResult ar)
        {
            AsyncHelper.EndExecute(ar);
        }

        private static T GetClient<T>(int timeoutMs) where T : class
        {
            string key = PipeName + "/" + typeof(T).Name;
            NamedPipeClient<T> client;
            lock (_lock)
            {
                if (_clients.TryGetValue(key, out object existing) && ((NamedPipeClient<T>)existing).IsConnected)
                    return ((NamedPipeClient<T>)existing).Proxy;

                bool isWebShield = typeof(T) == typeof(IUrlBlockerService);
                client = new NamedPipeClient<T>(PipeName, isWebShield ? UrlBlockerServiceCallbacks.Instance : null, timeoutMs);
                if (isWebShield)
                    ((IDuplexService)client.Proxy).RegisterForCallbacks().GetAwaiter().GetResult();
                _clients[key] = client;
                client.Disconnected += (s, e) => OnDisconnected<T>(key, client);
            }
            if (typeof(T) == typeof(IUrlBlockerService))
                WebShieldConnected?.Invoke(null, EventArgs.Empty);
            return client.Proxy;
        }

        private static void OnDisconnected<T>(string key, NamedPipeClient<T> client) where T : class
        {
            lock (_lock)
            {
                if (_clients.TryGetValue(key, out object current) && current == client)
                    _clients.Remove(key);
            }
            if (typeof(T) != typeof(IUrlBlockerService)) return;

            Log.Info(LogCat, "Web Shield disconnected");
            WebShieldDisconnected?.Invoke(null, EventArgs.Empty);
            Task.Run(async () =>
            {
                while (true)
                {
                    await Task.Delay(ReconnectDelayMs);
                    try
                    {
                        GetClient<IUrlBlockerService>(ConnectTimeoutMs);
                        return;
                    }
                    catch (Exception)
                    {
                    }
                }
            });
        }
    }
}
