using System.ServiceModel;
using System.Threading.Tasks;

namespace Engine.Win.ipc.Antivirus
{
    [ServiceContract]
    public interface IAntivirusService
    {
        /// <summary>
        /// Reloads the scanning engine and its definitions (a developer tool).
        /// </summary>
        Task TestReloadAntivirusEngine();
    }

    public class AntivirusServiceWrapper
    {
        private readonly IAntivirusService _service;

        public AntivirusServiceWrapper(IAntivirusService service)
        {
            _service = service;
        }

        public void TestReloadAntivirusEngine() => ServiceWrappers.Call(() => _service.TestReloadAntivirusEngine());
    }
}
