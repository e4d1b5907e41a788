// Written for this tree: no part held these classes. Their members are the ones the launcher's
// services (144, 237) override and the launcher (272) calls.
using System;
using System.Collections.Generic;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.ServerInterfaces;

namespace NationalInstruments.X3.Communication.SocketServer
{
    /// <summary>
    /// A server that the SocketServer runs requests on. The service registers a callback for each
    /// request type it handles when it starts.
    /// </summary>
    public abstract class ServiceBase : IServer, IDisposable
    {
        private readonly RequestProcessing _requestProcessing = new RequestProcessing();

        public abstract Type[] HandledRequestTypes { get; }

        public abstract Type[] ReturnedResponseTypes { get; }

        protected abstract void RegisterCallbacks(IRequestProcessing requestProcessing);

        /// <summary>
        /// The launcher runs this on a thread of its own, beside the SocketServer.
        /// </summary>
        public void Start()
        {
            RegisterCallbacks(_requestProcessing);
        }

        public ClientResponse ProcessRequest(ClientRequest request)
        {
            return _requestProcessing.Execute(request);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                _requestProcessing.Dispose();
            }
        }
    }

    /// <summary>
    /// Callbacks by request type. Registering runs on the service's thread and requests on the socket
    /// server's threads, so the table is locked.
    /// </summary>
    public class RequestProcessing : IRequestProcessing
    {
        private readonly Dictionary<Type, RequestCallback> _callbacks = new Dictionary<Type, RequestCallback>();

        public void RegisterCallback(Type type, RequestCallback callback)
        {
            lock (_callbacks)
            {
                _callbacks[type] = callback;
            }
        }

        public void UnregisterCallbacks()
        {
            lock (_callbacks)
            {
                _callbacks.Clear();
            }
        }

        public bool CanExecute(ClientRequest request)
        {
            lock (_callbacks)
            {
                return _callbacks.ContainsKey(request.GetType());
            }
        }

        /// <summary>
        /// A request type with no callback throws KeyNotFoundException.
        /// </summary>
        public ClientResponse Execute(ClientRequest request)
        {
            RequestCallback callback;
            lock (_callbacks)
            {
                callback = _callbacks[request.GetType()];
            }
            return callback(request);
        }

        public void Dispose()
        {
            UnregisterCallbacks();
        }
    }
}
