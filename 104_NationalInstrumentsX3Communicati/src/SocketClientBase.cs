/*
 * Turns typed client requests into XML, sends them through SimpleSocketClient and turns the XML
 * replies back into typed responses for the caller's handler. Initialize must run first, because
 * it builds the three serializers that every send and receive uses. Each request gets a closure
 * that deserializes its reply, turns an ExceptionResponse or a parse failure into an exception,
 * and calls the handler, on the UI thread when the request came from there. Server-initiated
 * messages are deserialized and passed one by one to the abstract ProcessServerMessage. Polling
 * requests are DispatcherTimers kept by ID that reissue a fixed request on each tick, and Dispose
 * stops and drops them all.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.ServerInterfaces;
using System.ComponentModel.Composition;
using NationalInstruments.X3.Shared;
using System.Windows;
using System.Windows.Threading;

namespace NationalInstruments.X3.Communication.SocketClient
{
    public abstract class SocketClientBase : IClientBase, IDisposable
    {
        [Import]
        public SimpleSocketClient SimpleSocketClient { get; set; }

        private XmlSerializer _requestSerializer;
        private XmlSerializer _responseSerializer;
        private XmlSerializer _serverMessageSerializer;

        /// <summary>
        /// Polling timers keyed by the caller's ID; every read or change locks on the dictionary
        /// itself.
        /// </summary>
        private Dictionary<string, DispatcherTimer> _pollingRequestDictionary;
        private bool _disposed;

        protected SocketClientBase()
        {
            _pollingRequestDictionary = new Dictionary<string, DispatcherTimer>();
            _disposed = false;
        }

        protected virtual void Initialize(Type[] requestTypes, Type[] responseTypes, Type[] serverMessageTypes)
        {
            ThrowIfDisposed();

            // ExceptionResponse is appended so an error reply can be deserialized whatever
            // response types the subclass lists; for example, three response types give a
            // four-element array with ExceptionResponse last.
            var localResponseTypes = new Type[responseTypes.Length + 1];
            Array.Copy(responseTypes, localResponseTypes, responseTypes.Length);
            localResponseTypes[localResponseTypes.Length - 1] = typeof(ExceptionResponse);

            var startTime = DateTime.Now;
            _requestSerializer = new XmlSerializer(typeof(ClientRequestList), requestTypes);
            _responseSerializer = new XmlSerializer(typeof(ClientResponseList), localResponseTypes);
            _serverMessageSerializer = new XmlSerializer(typeof(ServerMessageList), serverMessageTypes);

            var endTime = DateTime.Now;
            X3Log.DebugLog.WriteLine("Generated XmlSerializer for requests/responses/server messages in (seconds): " + (endTime - startTime).TotalSeconds);
        }

        public void ReceiveServerMessage(byte[] data)
        {
            using (var byteStream = new MemoryStream(data, 0, data.Length))
            using (var xmlReader = XmlReader.Create(byteStream))
            {
                // Data that is not a ServerMessageList is dropped without any error.
                if (_serverMessageSerializer.CanDeserialize(xmlReader))
                {
                    var serverMessageList = _serverMessageSerializer.Deserialize(xmlReader) as ServerMessageList;
                    byteStream.Close();

                    // Process each message of the incoming message list.
                    foreach (var serverMessage in serverMessageList.List)
                    {
                        ProcessServerMessage(serverMessage);
                    }
                }
            }
        }

        public void IssueRequest(ClientRequest request, EventHandler<RequestCompletedEventArgs> handler)
        {
            IssueRequest(request, handler, null);
        }

        public void IssueRequest(ClientRequest request, EventHandler<RequestCompletedEventArgs> handler, object userState)
        {
            IssueRequest(request, handler, userState, false);
        }

        public void IssueRequest(ClientRequest request, EventHandler<RequestCompletedEventArgs> handler, object userState, bool responseAllowedOnAnyThread)
        {
            // This is decided on the caller's thread: it is true only when the caller is on the
            // WPF UI thread and did not allow any thread, so a UI caller's handler is marshalled
            // back to that thread.
            bool responseMustBeOnUIThread = Application.Current.Dispatcher.CheckAccess() && !responseAllowedOnAnyThread;

            try
            {
                // After disposal nothing is thrown to the caller; the ObjectDisposedException is
                // passed to the handler instead, and no message is sent.
                ThrowIfDisposed();
            }
            catch (ObjectDisposedException e)
            {
                if (handler != null)
                {
                    CallRequestCompletedEventHandler(handler, e, userState, null, responseMustBeOnUIThread);
                }

                return;
            }

            using (var byteStream = new MemoryStream())
            {
                var requestList = new ClientRequestList(request);
                _requestSerializer.Serialize(byteStream, requestList);

                var data = byteStream.ToArray();
                // An AppShutdownRequest travels under the helper's final-message Guid.
                var isFinal = request is AppShutdownRequest;
                SocketClientCallback socketClientCallback = null;
                socketClientCallback = responseData =>
                    {
                        // A null payload is reported to the handler as an ObjectDisposedException,
                        // and no parsing is tried.
                        if (responseData == null)
                        {
                            if (handler != null)
                            {
                                CallRequestCompletedEventHandler(handler, new ObjectDisposedException("_clientAdapter"), userState, null, responseMustBeOnUIThread);
                            }

                            return;
                        }

                        using (var responseByteStream = new MemoryStream(responseData, 0, responseData.Length))
                        {
                            try
                            {
                                var xmlReaderSettings = new XmlReaderSettings
                                    {
                                        CheckCharacters = false
                                    };
                                using (var xmlReader = XmlReader.Create(responseByteStream, xmlReaderSettings))
                                {
                                    // If the reply is not a ClientResponseList, the handler is
                                    // never called.
                                    if (_responseSerializer.CanDeserialize(xmlReader))
                                    {
                                        var responseList = _responseSerializer.Deserialize(xmlReader) as ClientResponseList;
                                        responseByteStream.Close();
                                        // Only the first entry is read, because the request list
                                        // was built from this single request.
                                        var response = responseList.List[0];
                                        if (handler != null)
                                        {
                                            Exception exception = null;
                                            // An ExceptionResponse is still passed as the
                                            // response, with an exception carrying the server-side
                                            // text added beside it.
                                            if (response is ExceptionResponse)
                                            {
                                                var exceptionString = "Exception caught on desktop side and sent back as ExceptionResponse. Exception string from desktop side:" + Environment.NewLine +
                                                    ((ExceptionResponse)response).ExceptionString;
                                                exception = new Exception(exceptionString);
                                            }

                                            CallRequestCompletedEventHandler(handler, exception, userState, response, responseMustBeOnUIThread);
                                        }
                                    }
                                }
                            }
                            catch (InvalidOperationException e)
                            {
                                if (handler != null)
                                {
                                    CallRequestCompletedEventHandler(handler, e, userState, null, responseMustBeOnUIThread);
                                }
                            }
                            catch (XmlException e)
                            {
                                if (handler != null)
                                {
                                    CallRequestCompletedEventHandler(handler, e, userState, null, responseMustBeOnUIThread);
                                }
                            }
                        }
                    };

                // The callback is stored under the request's Guid and runs when the matching reply
                // arrives.
                SimpleSocketClient.SendMessage(data, isFinal, socketClientCallback);
            }
        }

        public void CreatePollingRequest(string pollingRequestID, string ipAddress, TimeSpan interval, ClientRequest request, EventHandler<RequestCompletedEventArgs> handler, object userState)
        {
            // The timer is created stopped; StartPollingRequest starts it, and each tick calls
            // IssueRequest afresh with the same request, handler and state.
            var pollingTimer = new DispatcherTimer();
            pollingTimer.Tick += (sender, e) => IssueRequest(request, handler, userState);
            pollingTimer.Interval = interval;

            var pollingListLock = _pollingRequestDictionary;
            lock (pollingListLock)
            {
                // Add throws if the ID is already registered.
                _pollingRequestDictionary.Add(pollingRequestID, pollingTimer);
            }
        }

        public void RemovePollingRequest(string pollingRequestID)
        {
            if (pollingRequestID != null)
            {
                var pollingListLock = _pollingRequestDictionary;
                lock (pollingListLock)
                {
                    if (_pollingRequestDictionary.ContainsKey(pollingRequestID))
                    {
                        // StopPollingRequest takes the same lock again, and Monitor locks are
                        // re-entrant on one thread, so this does not block.
                        StopPollingRequest(pollingRequestID);
                        var pollingListLock2 = _pollingRequestDictionary;
                        lock (pollingListLock2)
                        {
                            _pollingRequestDictionary.Remove(pollingRequestID);
                        }
                    }
                }
            }
        }

        public void StartPollingRequest(string pollingRequestID)
        {
            var pollingListLock = _pollingRequestDictionary;
            lock (pollingListLock)
            {
                // Unknown IDs are ignored, but a null ID makes ContainsKey throw because this
                // method has no null check.
                if (_pollingRequestDictionary.ContainsKey(pollingRequestID))
                {
                    _pollingRequestDictionary[pollingRequestID].Start();
                }
            }
        }

        public void StopPollingRequest(string pollingRequestID)
        {
            if (pollingRequestID != null)
            {
                var pollingListLock = _pollingRequestDictionary;
                lock (pollingListLock)
                {
                    if (_pollingRequestDictionary.ContainsKey(pollingRequestID))
                    {
                        _pollingRequestDictionary[pollingRequestID].Stop();
                    }
                }
            }
        }

        private void CallRequestCompletedEventHandler(EventHandler<RequestCompletedEventArgs> handler, Exception e, object userState, ClientResponse response, bool responseMustBeOnUIThread)
        {
            if (handler != null)
            {
                var requestCompletedEventArgs = new RequestCompletedEventArgs(e, false, userState, response);
                // BeginInvoke queues the handler on the UI thread and returns at once, so the
                // calling thread does not wait for it.
                if (responseMustBeOnUIThread && !Application.Current.Dispatcher.CheckAccess())
                {
                    Application.Current.Dispatcher.BeginInvoke(handler, this, requestCompletedEventArgs);
                }
                else
                {
                    handler(this, requestCompletedEventArgs);
                }
            }
        }

        private void ThrowIfDisposed()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(GetType().FullName);
            }
        }

        protected abstract void ProcessServerMessage(ServerMessage message);

        ~SocketClientBase()
        {
            // The finalizer passes false, so only the disposed flag is set and the timers, which
            // are managed objects, are left alone.
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    // Stopping each timer ends its ticks, so no further polling requests are
                    // issued once the client is disposed.
                    lock (_pollingRequestDictionary)
                    {
                        foreach (var kvp in _pollingRequestDictionary)
                        {
                            kvp.Value.Stop();
                        }
                        _pollingRequestDictionary.Clear();
                    }
                }
            }

            // This is set outside the check, so repeated calls are harmless, and every later
            // Initialize throws while IssueRequest reports the client as disposed.
            _disposed = true;
        }
    }
}
