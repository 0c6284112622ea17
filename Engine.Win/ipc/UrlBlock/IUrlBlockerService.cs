using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;
using Utilizr.IPC;

namespace Engine.Win.ipc.UrlBlock
{
    /// <summary>
    /// The engine service's web shield. Clients call it through Wrapper(); it reports state
    /// changes and blocked sites through IUrlBlockerServiceCallbacks.
    /// </summary>
    [ServiceContract(CallbackContract = typeof(IUrlBlockerServiceCallbacks))]
    public interface IUrlBlockerService : IDuplexService
    {
        Task<GetStateResult> GetState();
        Task Enable();
        Task Disable();
        /// <summary>
        /// The account changed: the service reads the user's status again.
        /// </summary>
        Task RefreshUserStatus();
        Task<UserDomainsModificationResult> WhitelistUrl(string domain);
        Task<UserDomainsModificationResult> RemoveWhitelistUrl(string domain);
        Task<GetWhitelistResult> GetWhitelist();
        /// <summary>
        /// The Update calls answer null when the change was applied.
        /// </summary>
        Task<UrlBlockerServiceExeption> UpdateBlockLowTrust(bool block);
        Task<UrlBlockerServiceExeption> UpdateBlockCrypto(bool block);
        Task<UrlBlockerServiceExeption> UpdateOfflineDefinitionFrequency(long frequency);
    }

    [ServiceContract]
    public interface IUrlBlockerServiceCallbacks : ICallbackContext
    {
        [OperationContract(IsOneWay = true)]
        void OnEnabled();
        [OperationContract(IsOneWay = true)]
        void OnDisabled();
        [OperationContract(IsOneWay = true)]
        void OnUrlBlocked(UrlEventArgs e);
        [OperationContract(IsOneWay = true)]
        void OnUrlWarning(UrlEventArgs e);
    }

    /// <summary>
    /// An error the web shield reports as its answer (not thrown).
    /// </summary>
    public class UrlBlockerServiceExeption
    {
        public string Message { get; set; }
    }

    public class GetStateResult
    {
        public bool IsEnabled { get; set; }
        public UrlBlockerServiceExeption Error { get; set; }
    }

    public class GetWhitelistResult
    {
        public List<string> Urls { get; set; } = new List<string>();
        public UrlBlockerServiceExeption Error { get; set; }
    }

    /// <summary>
    /// ModifiedDomain is the form the service stored when it differs from the one sent.
    /// </summary>
    public class UserDomainsModificationResult
    {
        public bool ChangeApplied { get; set; }
        public bool AlreadyExists { get; set; }
        public string ModifiedDomain { get; set; }
    }

    /// <summary>
    /// The synchronous calls the app makes (see ServiceWrappers).
    /// </summary>
    public class UrlBlockerServiceWrapper
    {
        private readonly IUrlBlockerService _service;

        public UrlBlockerServiceWrapper(IUrlBlockerService service)
        {
            _service = service;
        }

        public GetStateResult GetState() => ServiceWrappers.Call(() => _service.GetState());
        public void Enable() => ServiceWrappers.Call(() => _service.Enable());
        public void Disable() => ServiceWrappers.Call(() => _service.Disable());
        public void RefreshUserStatus() => ServiceWrappers.Call(() => _service.RefreshUserStatus());
        public UserDomainsModificationResult WhitelistUrl(string domain) => ServiceWrappers.Call(() => _service.WhitelistUrl(domain));
        public UserDomainsModificationResult RemoveWhitelistUrl(string domain) => ServiceWrappers.Call(() => _service.RemoveWhitelistUrl(domain));
        public GetWhitelistResult GetWhitelist() => ServiceWrappers.Call(() => _service.GetWhitelist());
        public UrlBlockerServiceExeption UpdateBlockLowTrust(bool block) => ServiceWrappers.Call(() => _service.UpdateBlockLowTrust(block));
        public UrlBlockerServiceExeption UpdateBlockCrypto(bool block) => ServiceWrappers.Call(() => _service.UpdateBlockCrypto(block));
        public UrlBlockerServiceExeption UpdateOfflineDefinitionFrequency(long frequency) => ServiceWrappers.Call(() => _service.UpdateOfflineDefinitionFrequency(frequency));
    }
}
