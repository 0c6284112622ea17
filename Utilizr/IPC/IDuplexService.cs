using System.Threading.Tasks;
using UiPath.CoreIpc;

namespace Utilizr.IPC
{
    /// <summary>
    /// A service that calls its clients back: a client registers once, and the host fills in the
    /// message with that client's connection.
    /// </summary>
    public interface IDuplexService
    {
        Task RegisterForCallbacks(Message message = null);
    }
}
