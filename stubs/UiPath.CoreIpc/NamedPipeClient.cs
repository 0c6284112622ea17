// Stand-in for the UiPath.CoreIpc package (not served here): a client connection to one contract of
// a ServiceHost. Proxy calls go out as JSON-RPC requests (one-way void methods as notifications); the
// callback instance answers the service's calls back over the same pipe.
using System;
using System.IO.Pipes;
using StreamJsonRpc;

namespace UiPath.CoreIpc
{
    public sealed class NamedPipeClient<TContract> : IDisposable where TContract : class
    {
        private readonly JsonRpc _rpc;

        /// <summary>
        /// Connects at once; throws TimeoutException when no host answers within the timeout.
        /// </summary>
        public NamedPipeClient(string pipeName, object callbackInstance = null, int connectTimeoutMs = 5000)
        {
            var pipe = new NamedPipeClientStream(".", pipeName, PipeDirection.InOut, PipeOptions.Asynchronous);
            try
            {
                pipe.Connect(connectTimeoutMs);
            }
            catch
            {
                pipe.Dispose();
                throw;
            }
            _rpc = new JsonRpc(new HeaderDelimitedMessageHandler(pipe, pipe, new JsonMessageFormatter()));
            if (callbackInstance != null)
                _rpc.AddLocalRpcTarget(callbackInstance);
            Proxy = _rpc.Attach<TContract>(new JsonRpcProxyOptions
            {
                MethodNameTransform = CommonMethodNameTransforms.Prepend(typeof(TContract).Name + ".")
            });
            _rpc.Disconnected += (s, e) => Disconnected?.Invoke(this, EventArgs.Empty);
            _rpc.StartListening();
        }

        public TContract Proxy { get; }

        public bool IsConnected => !_rpc.IsDisposed && !_rpc.Completion.IsCompleted;

        /// <summary>
        /// Raised once, when the pipe closes (the host stopped or this client was disposed).
        /// </summary>
        public event EventHandler Disconnected;

        public void Dispose()
        {
            _rpc.Dispose();
        }
    }
}
