using System;

namespace Engine.Win.ipc.UrlBlock
{
    /// <summary>
    /// Receives the web shield's callbacks on the app's connection (IpcClients registers it) and
    /// raises them as events.
    /// </summary>
    public class UrlBlockerServiceCallbacks : IUrlBlockerServiceCallbacks
    {
        public static UrlBlockerServiceCallbacks Instance { get; } = new UrlBlockerServiceCallbacks();

        public event EventHandler Enabled;
        public event EventHandler Disabled;
        public event EventHandler<UrlEventArgs> UrlBlocked;
        public event EventHandler<UrlEventArgs> UrlWarning;

        public void OnEnabled() => Enabled?.Invoke(this, EventArgs.Empty);
        public void OnDisabled() => Disabled?.Invoke(this, EventArgs.Empty);
        public void OnUrlBlocked(UrlEventArgs e) => UrlBlocked?.Invoke(this, e);
        public void OnUrlWarning(UrlEventArgs e) => UrlWarning?.Invoke(this, e);
    }
}
