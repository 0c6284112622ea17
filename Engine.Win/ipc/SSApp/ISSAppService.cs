using System.ServiceModel;
using System.Threading.Tasks;

namespace Engine.Win.ipc.SSApp
{
    /// <summary>
    /// The WCF contract. Its operations return Task, so callers await them or block through
    /// SSAppServiceWrapper.
    /// </summary>
    [ServiceContract]
    public interface ISSAppService
    {
        /// <summary>
        /// Writes out the service's buffered log.
        /// </summary>
        Task FlushLogs();
    }

    public class SSAppServiceWrapper
    {
        private readonly ISSAppService _service;

        public SSAppServiceWrapper(ISSAppService service)
        {
            _service = service;
        }

        /// <summary>
        /// Blocks until the flush ends, and reports any failure as IPCException.
        /// </summary>
        public void FlushLogs() => ServiceWrappers.Call(() => _service.FlushLogs());
    }
}
