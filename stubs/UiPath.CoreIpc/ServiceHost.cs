// Stand-in for the UiPath.CoreIpc package (not served here): serves contract instances on one named
// pipe. Every client connection gets its own JSON-RPC channel (StreamJsonRpc); each contract's methods
// are reached as "Contract.Method", and a Message argument is filled in with that connection.
using System;
using System.Collections.Generic;
using System.IO.Pipes;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using StreamJsonRpc;

namespace UiPath.CoreIpc
{
    public sealed class ServiceHost : IDisposable
    {
        private readonly string _pipeName;
        private readonly List<(Type Contract, object Service)> _endpoints = new List<(Type, object)>();
        private readonly CancellationTokenSource _stop = new CancellationTokenSource();

        public ServiceHost(string pipeName)
        {
            _pipeName = pipeName;
        }

        public ServiceHost AddEndpoint<TContract>(TContract service) where TContract : class
        {
            _endpoints.Add((typeof(TContract), service));
            return this;
        }

        /// <summary>
        /// Starts accepting clients in the background; returns once the pipe is open.
        /// </summary>
        public void Start()
        {
            var first = NewPipe();
            Task.Run(() => AcceptLoop(first));
        }

        private NamedPipeServerStream NewPipe() => new NamedPipeServerStream(_pipeName, PipeDirection.InOut,
            NamedPipeServerStream.MaxAllowedServerInstances, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);

        private async Task AcceptLoop(NamedPipeServerStream pipe)
        {
            while (!_stop.IsCancellationRequested)
            {
                try
                {
                    await pipe.WaitForConnectionAsync(_stop.Token);
                }
                catch (Exception)
                {
                    pipe.Dispose();
                    return;
                }
                var connected = pipe;
                pipe = NewPipe();
                Serve(connected);
            }
            pipe.Dispose();
        }

        private void Serve(NamedPipeServerStream pipe)
        {
            var client = new Connection();
            var formatter = new JsonMessageFormatter();
            formatter.JsonSerializer.Converters.Add(new MessageConverter(client));
            var rpc = new JsonRpc(new HeaderDelimitedMessageHandler(pipe, pipe, formatter));
            client.Rpc = rpc;
            foreach (var (contract, service) in _endpoints)
                rpc.AddLocalRpcTarget(contract, service, new JsonRpcTargetOptions
                {
                    MethodNameTransform = CommonMethodNameTransforms.Prepend(contract.Name + ".")
                });
            _stop.Token.Register(rpc.Dispose);
            rpc.StartListening();
        }

        public void Dispose()
        {
            _stop.Cancel();
        }

        private sealed class Connection : IClient
        {
            public JsonRpc Rpc;

            public TCallback GetCallback<TCallback>() where TCallback : class
                => CallbackProxy<TCallback>.Create(Rpc);
        }

        /// <summary>
        /// Whatever the caller sent for a Message, the service gets one naming the caller.
        /// </summary>
        private sealed class MessageConverter : JsonConverter
        {
            private readonly IClient _client;

            public MessageConverter(IClient client)
            {
                _client = client;
            }

            public override bool CanConvert(Type objectType) => typeof(Message).IsAssignableFrom(objectType);

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                reader.Skip();
                var message = (Message)Activator.CreateInstance(objectType);
                message.Client = _client;
                return message;
            }

            public override bool CanWrite => false;

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
                => throw new NotSupportedException();
        }
    }
}
