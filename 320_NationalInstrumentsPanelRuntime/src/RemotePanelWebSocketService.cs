using NationalInstruments.Core;
using NationalInstruments.Core.Web;
using NationalInstruments.Web.RemotePanel;
using NationalInstruments.Composition;
using NationalInstruments.ExecutionFramework;
using System;
using System.Collections.Generic;
using System.Json;
using System.Threading.Tasks;
using Google.FlatBuffers;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Abstract base implementation for storing remote panel websockets
    /// </summary>
    public abstract class RemotePanelWebSocketService : Disposable, IRemotePanelConnection, IWebSocketServiceHandler
    {
        /// <summary>
        /// Set once by disposal and never cleared; every send checks it and throws, and control
        /// events are dropped after it is set.
        /// </summary>
        private bool _disposed = false;
        private RemotePanelInstance? _executableInstance;

        /// <summary>
        /// Constructs a new RemotePanelWebSocketService
        /// </summary>
        /// <param name="host">The compoisition host where exports should be drawn from.</param>
        /// <param name="service">The web socket service for this client conection.</param>
        protected RemotePanelWebSocketService(ICompositionHost host, IWebSocketService service)
        {
            Host = host;
            Service = service;
        }

        /// <summary>
        /// Creates the executable instance used to respond to this panel's requests
        /// </summary>
        /// <param name="name">The object's name.</param>
        protected abstract RemotePanelInstance CreateExecutable(Core.QualifiedName name);

        /// <summary>
        /// Returns a string representation of this object.
        /// </summary>
        public override string ToString()
        {
            // Before a connect message arrives there is no instance, so this yields ": " followed
            // by the endpoint.
            return (_executableInstance?.Name.Last ?? String.Empty) + ": " + Service?.EndPoint?.ToString();
        }

        /// <summary>
        /// The host associated with this app
        /// </summary>
        protected ICompositionHost Host { get; }

        /// <summary>
        /// The web socket service with which we are communicating.
        /// </summary>
        protected IWebSocketService Service { get; }

        private RemotePanelManager RemotePanelManager => Host.GetSharedExportedValue<RemotePanelManager>();

        /// <summary>
        /// Keyed by the response id as a string, the same form the client echoes back in
        /// ResponseId; entries are removed when answered or cancelled at cleanup.
        /// </summary>
        private readonly Dictionary<string, TaskCompletionSource<RemotePanelUpdateResponse>> _responseTasks = new Dictionary<string, TaskCompletionSource<RemotePanelUpdateResponse>>();

        /// <inheritdoc/>
        public void OnOpen()
        {
        }

        /// <inheritdoc/>
        protected override void DisposeManagedResources()
        {
            if (!_disposed)
            {
                _disposed = true;
                // Cleanup is started without waiting, so base disposal finishes before the
                // instance is stopped and the connection removed.
                AsyncHelpers.IgnoreAwait(CleanupAsync(), "DisposeManagedResources");
            }
            base.DisposeManagedResources();
        }

        private async Task CleanupAsync()
        {
            // The field is cleared at once, before switching to the UI thread, so Executable reads
            // null from now on and connection lookups no longer match the old executable.
            var executableInstance = _executableInstance;
            _executableInstance = null;

            await ActivityHelpers.ContinueOnUI(Host, "CleanupAsync");

            if (executableInstance != null)
            {
                await executableInstance.StopAsync();
            }

            // The connection is removed only after the instance has stopped, so sends made while
            // it stops still reach this connection.
            RemotePanelManager.RemoveConnection(this);

            foreach (var response in _responseTasks)
            {
                // Cancelling wakes anyone awaiting SendRemoteMessageAsync; the manager treats the
                // cancellation as no response from this client.
                response.Value.TrySetCanceled();
            }
            _responseTasks.Clear();
        }

        /// <summary>
        /// Callback to handle remote binary messages received by the RemotePanelStateSubscriberWebSocketService
        /// </summary>
        /// <remarks>
        /// The first time this service receives a message, it will tell the executable that the remote client has connected
        /// and begin running the update loop.
        ///
        /// Any messages that need updated / new values to populate the UI will trigger the executable to send that new information to the remote client.
        ///
        /// Any data processing is done here asynchronously.
        /// </remarks>
        public void OnBinaryMessage(byte[] messageData)
        {
            var wrapper = RemotePanelRequest.GetRootAsRemotePanelRequest(new ByteBuffer(messageData));
            switch (wrapper.RequestType)
            {
                case RemotePanelRequestType.RemotePanelUpdateResponse:
                    {
                        var responseData = wrapper.Request<RemotePanelUpdateResponse>().Value;
                        if (_responseTasks.TryGetValue(responseData.ResponseId, out var responseTask))
                        {
                            // Removed before completing, so a repeated response with the same id
                            // finds no entry and is ignored; responses with unknown ids are
                            // ignored as well.
                            _responseTasks.Remove(responseData.ResponseId);
                            responseTask?.TrySetResult(responseData);
                        }
                        break;
                    }
                case RemotePanelRequestType.RemotePanelRequestData:
                    {
                        var requestData = wrapper.Request<RemotePanelRequestData>().Value;
                        SendRequestedData(requestData);
                        break;
                    }
                case RemotePanelRequestType.RemotePanelControlChanged:
                    {
                        var controlChangedData = wrapper.Request<RemotePanelControlChanged>().Value;
                        if (!_disposed)
                        {
                            RemotePanelManager.ControlChanged(this.Executable, controlChangedData);
                        }
                        break;
                    }
                case RemotePanelRequestType.RemotePanelConnect:
                    {
                        var connectData = wrapper.Request<RemotePanelConnect>().Value;
                        var definitionName = connectData.DefinitionName;
                        // Opening is started without waiting; control-change messages that arrive
                        // before it finishes are passed on with a null executable.
                        AsyncHelpers.IgnoreAwait(OpenAsync(definitionName), "OnBinaryMessage");
                        break;
                    }
            }
        }

        private async Task OpenAsync(string name)
        {
            // The instance is created and started on the UI thread; a second connect message
            // stops the earlier instance and removes its connection, as cleanup does, before
            // replacing it.
            await ActivityHelpers.ContinueOnUI(Host, "OpenAsync");

            var qualifiedName = Core.QualifiedName.Parse(name);

            var previousInstance = _executableInstance;
            if (previousInstance != null)
            {
                await previousInstance.StopAsync();
                this.RemotePanelManager.RemoveConnection(this);
            }
            _executableInstance = this.CreateExecutable(qualifiedName);
            this.RemotePanelManager.AddConnection(this);
            await _executableInstance.StartAsync();
        }

        /// <summary>
        /// Retrieves the executable from the instance
        /// </summary>
        public IExecutable? Executable => _executableInstance?.Executable;

        private void SendRequestedData(RemotePanelRequestData request)
        {
            var memory = SharedMemoryBuffer.FromMemoryId(request.MemoryId);
            var data = memory.Buffer;

            // The 1024 bytes are only an initial size; the builder grows its buffer as needed for
            // larger shared-memory data.
            ByteArrayAllocator allocator = new ByteArrayAllocator(new byte[1024]);
            ByteBuffer bb = new ByteBuffer(allocator, 0);
            FlatBufferBuilder builder = new FlatBufferBuilder(bb);

            var memoryIdOffset = builder.CreateString(request.MemoryId);
            var dataOffset = FlatBufferBuilderExtensions.CreateByteVector(builder, data);
            var requestResponseOffset = DataRequestReady.CreateDataRequestReady(builder, memoryIdOffset, dataOffset);

            // A default string offset leaves the response id empty, since data-ready updates do
            // not expect a reply.
            var requestWithEnvelopeOffset = RemotePanelUpdate.CreateRemotePanelUpdate(builder, default(StringOffset), RemotePanelUpdateType.DataRequestReady, requestResponseOffset.Value);
            builder.Finish(requestWithEnvelopeOffset.Value);

            // FlatBuffers fill the buffer from the end toward the front, so the finished message
            // runs from Position to the end of the buffer, not from index 0.
            var finalBuffer = new Memory<byte>(allocator.Buffer).Slice(bb.Position, bb.Length - bb.Position);

            SendRemoteMessage(finalBuffer.Span);
        }

        /// <summary>
        /// Callback to handle remote messages received by the RemotePanelStateSubscriberWebSocketService
        /// </summary>
        public void OnTextMessage(string message)
        {
            try
            {
                // A message that is not a JSON object, or has no messageType, throws and is logged
                // by the catch below; unknown message types are ignored.
                var eventData = (JsonObject)JsonValue.Parse(message);
                var messageType = (string)eventData["messageType"];

                if (messageType == "VERSION_MESSAGE")
                {
                    HandleVersionMessage(eventData);
                }
                else if (messageType == "controlEventOccurred")
                {
                    HandleControlEventOccurred(eventData);
                }
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                Log.ReportErrorInternal(1778624651, e, "Error processing web socket request");
            }
        }

        private void HandleVersionMessage(JsonObject eventData)
        {
            // VersionMessage should not depend upon anything from the executable instance being created.
            // VersionMessage can be sent by clients, at any time... even before executable is created or even after executable is destroyed.
            var response = "{\"messageType\":\"VERSION_MESSAGE\", \"version\":{\"majorVersion\":0,\"minorVersion\":1,\"patchVersion\":0}}";
            Service.SendMessage(response);
        }

        private void HandleControlEventOccurred(JsonObject eventData)
        {
            // The client may call back on us even after Stop (Cleanup) has been called. Especially true for unreliable websocket connections.
            // In such cases, we should just make sure that we do not trigger another event to executable.
            // Otherwise, we may send error to caller that will cause us to abort the executable loop hence disconnecting a client which may actually want to reconnect.
            if (!_disposed)
            {
                // Executable may still be null if a control event arrives before the connect
                // message has finished opening; the manager then matches only panels with a null
                // executable.
                this.RemotePanelManager.ControlEventOccurred(this.Executable!, eventData);
            }
        }

        /// <summary>
        /// Triggers text message to all connected remote panel clients.
        /// </summary>
        /// <param name="data">The data to send.</param>
        public void SendRemoteMessage(Span<byte> data)
        {
            if (_disposed)
            {
                throw new ObjectDisposedException("Service Disconnected");
            }
            // The bytes are copied because a Span cannot outlive this call, while the service may
            // keep the array after it returns.
            var temp = new byte[data.Length];
            data.CopyTo(temp);
            Service.SendMessage(temp);
        }

        /// <summary>
        /// Triggers text message to all connected remote panel clients.
        /// </summary>
        /// <param name="data">The data to send.</param>
        public void SendRemoteMessage(string data)
        {
            if (_disposed)
            {
                throw new ObjectDisposedException("Service Disconnected");
            }
            Service.SendMessage(data);
        }

        /// <summary>
        /// Triggers a request to the remote client, waiting for a response.
        /// </summary>
        /// <param name="responseId">The ID to tag this message with.</param>
        /// <param name="data">The data to send.</param>
        public Task<RemotePanelUpdateResponse> SendRemoteMessageAsync(Guid responseId, Memory<byte> data)
        {
            if (_disposed)
            {
                throw new ObjectDisposedException("Service Disconnected");
            }

            var taskCompletionSource = new TaskCompletionSource<RemotePanelUpdateResponse>();
            // Add throws if the same response id is already waiting on this connection, so each
            // request needs a fresh Guid.
            _responseTasks.Add(responseId.ToString(), taskCompletionSource);
            // The request goes out after registration, so a fast reply always finds its completion
            // source.
            SendRemoteMessage(data.ToArray());

            return taskCompletionSource.Task;
        }
    }
}
