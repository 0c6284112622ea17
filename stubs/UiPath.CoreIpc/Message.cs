// Stand-in for the UiPath.CoreIpc package (not served here): the Message a service method takes last,
// which the host fills in with the calling client, so the service can call that client back.
using Newtonsoft.Json;

namespace UiPath.CoreIpc
{
    public class Message
    {
        /// <summary>
        /// The connection the call came in on; set by the host, never sent by the caller.
        /// </summary>
        [JsonIgnore]
        public IClient Client { get; set; }
    }

    public interface IClient
    {
        /// <summary>
        /// A proxy for the callback contract the client registered when it connected.
        /// </summary>
        TCallback GetCallback<TCallback>() where TCallback : class;
    }
}
