using System;
using System.Threading.Tasks;
using Engine.Win.ipc.Antivirus;
using Engine.Win.ipc.SSApp;
using Engine.Win.ipc.UrlBlock;
using Engine.Win.ipc.VPN;
using Utilizr.IPC;

namespace Engine.Win.ipc
{
    /// <summary>
    /// The contracts are asynchronous; Wrapper() gives the same calls synchronously (for use inside
    /// IpcClients.Invoke), with any transport or service failure thrown as IPCException.
    /// </summary>
    public static class ServiceWrappers
    {
        public static UrlBlockerServiceWrapper Wrapper(this IUrlBlockerService service) => new UrlBlockerServiceWrapper(service);
        public static VpnServiceWrapper Wrapper(this IVpnService service) => new VpnServiceWrapper(service);
        public static AntivirusServiceWrapper Wrapper(this IAntivirusService service) => new AntivirusServiceWrapper(service);
        public static SSAppServiceWrapper Wrapper(this ISSAppService service) => new SSAppServiceWrapper(service);

        /// <summary>
        /// GetAwaiter().GetResult() rethrows the task's own exception rather than an
        /// AggregateException. The filter passes an IPCException through unchanged, so it is never
        /// wrapped twice.
        /// </summary>
        internal static T Call<T>(Func<Task<T>> call)
        {
            try
            {
                return call().GetAwaiter().GetResult();
            }
            catch (Exception e) when (!(e is IPCException))
            {
                throw new IPCException(e.Message, e);
            }
        }

        /// <summary>
        /// Adapts a call with no result to the generic form. The true it returns is discarded.
        /// </summary>
        internal static void Call(Func<Task> call) => Call(async () =>
        {
            await call();
            return true;
        });
    }
}
