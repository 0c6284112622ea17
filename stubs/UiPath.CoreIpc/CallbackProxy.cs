// Stand-in for the UiPath.CoreIpc package (not served here): a callback proxy that fails at once
// when its client has gone, so the service can drop that subscriber.
using System;
using System.Reflection;
using StreamJsonRpc;

namespace UiPath.CoreIpc
{
    public class CallbackProxy<TCallback> : DispatchProxy where TCallback : class
    {
        private JsonRpc _rpc;
        private TCallback _inner;

        internal static TCallback Create(JsonRpc rpc)
        {
            var proxy = DispatchProxy.Create<TCallback, CallbackProxy<TCallback>>();
            var self = (CallbackProxy<TCallback>)(object)proxy;
            self._rpc = rpc;
            self._inner = rpc.Attach<TCallback>();
            return proxy;
        }

        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            if (_rpc.IsDisposed || _rpc.Completion.IsCompleted)
                throw new ObjectDisposedException(typeof(TCallback).Name, "The client has disconnected.");
            try
            {
                return targetMethod.Invoke(_inner, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }
    }
}
