using NationalInstruments;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;
using NationalInstruments.Restricted.RemoteNativeTarget.EventTracing;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol.Execution;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol
{
	internal static class RemoteObjectServiceIds
	{
		public static readonly RemoteObjectServiceId ExecutionInterface = new RemoteObjectServiceId("ExecutionInterface");
		public static readonly RemoteObjectServiceId DebuggerInterface = new RemoteObjectServiceId("DebuggerInterface");
	}

    /// <summary>
    /// Keeps one entry per identity and service pair; an entry may hold a server reference, a
    /// caller's channel, or both, and is removed only once it holds neither.
    /// </summary>
    internal class RemoteObjectServiceDispatcher : ITargetDispatcher,
                                                   IChannelTable,
                                                   IRemoteObjectResolveHandler,
                                                   IUnresolveHandler
    {
        private readonly IServerRefDispatcher _serverRefDispatcher;
        private IChannelRequester _channelRequester;

        public static RemoteObjectServiceDispatcher Create(IServerRefDispatcher dispatcher, IChannelRequester channelRequester)
        {
            return new RemoteObjectServiceDispatcher(dispatcher, channelRequester);
        }

        /// <summary>
        /// Maps channel key to channel entry.
        /// </summary>
        private readonly Dictionary<ChannelKey, ResolvableChannelEntry> _channelRegistry =
            new Dictionary<ChannelKey, ResolvableChannelEntry>();

        private RemoteObjectServiceDispatcher(IServerRefDispatcher serverRefDispatcher, IChannelRequester channelRequester)
        {
            _serverRefDispatcher = serverRefDispatcher;
            _channelRequester = channelRequester;

            // Only successful publications resolve; failures are reported to waiting callers by
            // the handler registered in RegisterCompletionSourceToWaitForResolve.
            _channelRequester.ChannelPublished += (_, args) =>
                {
                    if (args.Succeeded)
                        ResolveToEndpointId(args.Identity, args.Service, args.ServerRef, args.ServerData);
                };
        }

        /// <summary>
        /// Number of entries in the channel registry.
        /// </summary>
        internal int ChannelCount
        {
            get { return _channelRegistry.Count; }
        }

        /// <summary>
        /// ILogicalChannel factory method.
        /// </summary>
        /// <param name="identity">Identity of the object this channel transforms.</param>
        /// <param name="serviceId">Service ID of the object this channel transforms.</param>
        /// <param name="builder">The method builder that defines the format (methods and prototypes) for this channel's messages.</param>
        public IResolvableSendChannel CreateChannel(CompilableDefinitionName identity, RemoteObjectServiceId serviceId, IMethodBuilder builder)
        {
            string runtimeName = ExtendedQualifiedNameHelper.DfirRootNameToRuntimeString(identity);
            return Subscribe(runtimeName, serviceId, builder, null);
        }

        /// <summary>
        /// ILogicalChannel factory method.
        /// </summary>
        /// <param name="identity">Identity of the object this channel transforms.</param>
        /// <param name="serviceId">Service ID of the object this channel transforms.</param>
        /// <param name="builder">The method builder that defines the format (methods and prototypes) for this channel's messages.</param>
        /// <param name="stateChangeHandler">State change callback to be attached to this channel.</param>
        public IResolvableSendChannel CreateChannel(
            CompilableDefinitionName identity,
            RemoteObjectServiceId serviceId,
            IMethodBuilder builder,
            ChannelStateChangedHandler stateChangeHandler)
        {
            string runtimeName = ExtendedQualifiedNameHelper.DfirRootNameToRuntimeString(identity);
            return Subscribe(runtimeName, serviceId, builder, stateChangeHandler);
        }

        /// <summary>
        /// Removes the specified Channel.
        /// </summary>
        public void RemoveChannel(ILogicalSendChannel channel)
        {
            // Only channels created by this dispatcher can be removed; any other type is rejected.
            if (channel is ResolvableChannel resolvableChannel)
            {
                if (_channelRegistry.TryGetValue(resolvableChannel.Key, out var resolvableChannelEntry) &&
                    resolvableChannelEntry.Channel != null)
                {
                    RemoteNativeTargetEventSource.Log.Unsubscribe(resolvableChannelEntry.Channel.Key.Identity,
                        resolvableChannelEntry.Channel.Key.ServiceId,
                        resolvableChannelEntry.ServerRef,
                        resolvableChannelEntry.Channel.State);
                    
                    // Detaches the live child channel from the server-ref dispatcher and raises
                    // Detached to handlers if one was attached.
                    resolvableChannel.DisconnectChannel(childChannel => _serverRefDispatcher.RemoveChannel(childChannel));
                    resolvableChannelEntry.Channel = null;
                    // The entry is dropped only if no resolved server reference remains, so a
                    // later Subscribe can attach at once.
                    TryCleanupEntry(resolvableChannel.Key, resolvableChannelEntry);
                }
            }
            else
            {
                throw new ArgumentException("Invalid channel passed into RemoveChannel. The channel type is: " + channel.GetType());
            }
        }

        /// <summary>
        /// Called when service lookup resolves a remote object.
        /// </summary>
        /// <param name="identity">Identity of the resolved remote object.</param>
        /// <param name="serviceId">Service ID of of the subscriber's interest.</param>
        /// <param name="serverRef">ServerRef of the resolved remote object.</param>
        public void ResolveToEndpointId(CompilableDefinitionName identity, RemoteObjectServiceId serviceId, ServerRef serverRef)
        {
            ResolveToEndpointId(identity, serviceId, serverRef, null);
        }

        /// <summary>
        /// Called when service lookup resolves a remote object.
        /// </summary>
        /// <param name="identity">Identity of the resolved remote object.</param>
        /// <param name="serviceId">Service ID of of the subscriber's interest.</param>
        /// <param name="serverRef">ServerRef of the resolved remote object.</param>
        /// <param name="serverData">Service-specific server data.</param>
        public void ResolveToEndpointId(CompilableDefinitionName identity, RemoteObjectServiceId serviceId, ServerRef serverRef, object serverData)
        {
            string identityString = ExtendedQualifiedNameHelper.DfirRootNameToRuntimeString(identity);
            ResolveToEndpointId(identityString, serviceId, serverRef, serverData);
        }

        public void ResolveToEndpointId(string identity, RemoteObjectServiceId serviceId, ServerRef serverRef, object serverData)
        {
            ChannelKey channelKey = new ChannelKey(identity, serviceId);

            // Only debugger channels are checked for a restarted engine; other services simply
            // take the new server reference below.
            if(serviceId == RemoteObjectServiceIds.DebuggerInterface)
            {
                // We do this because the debugger communicates with the execution engine via its debug channels. If there can be more than one execution engine (e.g. in
                // the typical workflow), it is necessary to let the debugger know that this is a different execution engine. If the install makes another execution
                // engine because the old one crashed, it must quit. Also, it must stop honoring all the old requests we had. Note that it may stop honoring the requests,
                // but the request file itself will be deleted only once the correct number of responses have been registered on the debug channel (so it won't leak),
                // unless we are booted down forcefully and non gracefully (in which case they'll be deleted by the next execution engine's cleanup procedure).
                if (IsStaleChannel(channelKey, serverRef))
                {
                    // Detaches every service of this identity, not just the debugger key, so no
                    // channel keeps talking to the old engine.
                    DetachStaleChannels(identity);
                }
            }

            if (_channelRegistry.TryGetValue(channelKey, out var matchingEntry))
            {
                // A repeated resolve to the same server reference changes nothing, so attached
                // channels are not reconnected needlessly.
                if (matchingEntry.ServerRef != serverRef)
                {
                    matchingEntry.ServerRef = serverRef;
                    matchingEntry.ServerData = serverData;

                    if (matchingEntry.Channel != null)
                    {
                        // Reconnects only when a caller holds a channel; otherwise the reference
                        // is stored until Subscribe asks for it.
                        ResolveChannel(matchingEntry);
                    }
                }
            }
            else
            {
                // Resolve can arrive before anyone subscribes; the entry keeps the reference so a
                // later Subscribe attaches at once.
                matchingEntry = ResolvableChannelEntry.CreateWithServerRef(serverRef, serverData);
                _channelRegistry.Add(channelKey, matchingEntry);
            }
        }

        /// <summary>
        /// Called when the remote object service receives a resolved reference to an unknown service.
        /// </summary>
        public void UnresolveAll()
        {
            // Delete the entry from the registry only if we can - if there are no open channels for the object being resolved.
            foreach (var channelPair in _channelRegistry.ToArray())
            {
                // Entries with a live caller channel survive as detached placeholders so they can
                // reattach on the next resolve.
                UnresolveChannel(channelPair.Value);
                TryCleanupEntry(channelPair.Key, channelPair.Value);
            }
        }

        /// <summary>
        /// Called when the remote object service receives a resolved reference to an unknown object.
        /// </summary>
        /// <param name="identity">Name of the service whose reference could not be resolved.</param>
        public void Unresolve(CompilableDefinitionName identity)
        {
            var runtimeName = ExtendedQualifiedNameHelper.DfirRootNameToRuntimeString(identity);

            // Find the corresponding entry in the registry. There may be multiple entries because of multiple service IDs.
            foreach (var channelPair in _channelRegistry.Where(pair => pair.Key.Identity == runtimeName).ToList())
            {
                UnresolveChannel(channelPair.Value);
                TryCleanupEntry(channelPair.Key, channelPair.Value);
            }
        }

        private bool IsChannelConnected(ResolvableChannelEntry entry)
        {
            return !entry.ServerRef.IsNullRef();
        }

        /// <summary>
        /// Stale means the key is already bound to a different, still valid server reference, which
        /// points to a new engine instance.
        /// </summary>
        private bool IsStaleChannel(ChannelKey key, ServerRef serverRef)
        {
            // See if there is a corresponding entry in our registry that is a different execution engine. This can happen if the old execution engine crashed
            // and the new one has started honoring requests.
            if (_channelRegistry.TryGetValue(key, out var matchingEntry) &&
                matchingEntry.ServerRef != serverRef && IsChannelConnected(matchingEntry))
            {
                return true;
            }

            return false;
        }
        
        private void DetachStaleChannels(string identity)
        {
            // Get all the entries in the registry that match by identity
            var nameMatchKeys = new List<ChannelKey>(_channelRegistry.Keys.Where(channelKey => channelKey.Identity == identity));
            // Reports the condition but carries on; the loop below then does nothing.
            if (!nameMatchKeys.Any())
                Log.ReportError(3939202959, "Why are we asked to detach stale channels when there are no matching channels?");

            foreach (var key in nameMatchKeys)
            {
                if (_channelRegistry.TryGetValue(key, out var entry))
                    UnresolveChannel(_channelRegistry[key]);
            }
        }

        /// <summary>
        /// Subscribes to the object identified by identity and serviceId, with a queue that may
        /// be written to by the holder of the key.
        /// </summary>
        /// <param name="identity">Identity of the object the <see cref="ResolvableChannel"/> will transform.</param>
        /// <param name="serviceId">The Remote Service ID of the object the <see cref="ResolvableChannel"/> will transform.</param>
        /// <param name="builder">The method builder that defines the format (methods and prototypes) for this channel's messages.</param>
        /// <param name="stateChangeHandler">State change callback to be attached to this channel.</param>
        /// <returns>ILogicalSendChannel that forwards the object's messages to a rendezvous point, as well as 
        /// access to the rendezvous point that subscribes to the object's incoming messages.</returns>
        private IResolvableSendChannel Subscribe(string identity, RemoteObjectServiceId serviceId, IMethodBuilder builder, ChannelStateChangedHandler stateChangeHandler)
        {
            ChannelKey channelKey = new ChannelKey(identity, serviceId);

            // An entry may already exist from an earlier resolve or an earlier channel that was
            // removed; only one live channel per key is allowed.
            if (_channelRegistry.TryGetValue(channelKey, out var matchingEntry))
            {
                if (matchingEntry.Channel != null)
                {
                    throw new ArgumentException(String.Format(CultureInfo.InvariantCulture, "A channel with the given identity ({0}) already exists", identity));
                }

                matchingEntry.Channel = ResolvableChannel.CreateDisconnectedChannel(builder, channelKey, stateChangeHandler, _channelRequester);

                // If we have resolved this already, try to get a channel immediately
                if (!matchingEntry.ServerRef.IsNullRef())
                {
                    ResolveChannel(matchingEntry);
                }
            }
            else
            {
                matchingEntry = ResolvableChannelEntry.CreateWithDisconnectedChannel(ResolvableChannel.CreateDisconnectedChannel(builder, channelKey, stateChangeHandler, _channelRequester));
                _channelRegistry.Add(channelKey, matchingEntry);
            }

            RemoteNativeTargetEventSource.Log.Subscribe(matchingEntry.Channel.Key.Identity,
                matchingEntry.Channel.Key.ServiceId,
                matchingEntry.Channel.State);
            
            return matchingEntry.Channel;
        }

        private void ResolveChannel(ResolvableChannelEntry entry)
        {
            // The child channel is created lazily from the stored server reference each time the
            // entry resolves.
            entry.Channel.ConnectToLiveChannel(builder => _serverRefDispatcher.CreateChannel(entry.ServerRef, builder), entry.ServerData);
        }

        private void UnresolveChannel(ResolvableChannelEntry entry)
        {
            if (entry.Channel != null)
            {
                entry.Channel.DisconnectChannel(channel => _serverRefDispatcher.RemoveChannel(channel));
            }
            // Resets to the invalid reference so IsNullRef reports the entry as unresolved and
            // TryCleanupEntry may remove it.
            entry.ServerRef = new ServerRef(0, ServerRef.ServerRefType.InvalidServerRef);
            entry.ServerData = null;
        }
        
        private void TryCleanupEntry(ChannelKey key, ResolvableChannelEntry entry)
        {
            // Removed only when no caller holds a channel and no reference is stored, so a
            // subscribed channel is never lost on unresolve.
            if (entry.Channel == null && entry.ServerRef.IsNullRef())
            {
                _channelRegistry.Remove(key);
            }
        }

        /// <summary>
        /// Represents a resolvable channel entry
        /// </summary>
        private class ResolvableChannelEntry
        {
            private ResolvableChannelEntry()
            {
            }

            /// <summary>
            /// ResolvableChannelEntry factory method with server ref.
            /// </summary>
            public static ResolvableChannelEntry CreateWithServerRef(ServerRef serverRef, object serverData)
            {
                return new ResolvableChannelEntry() {ServerRef = serverRef, ServerData = serverData};
            }

            /// <summary>
            /// ResolvableChannelEntry factory method with disconnected channel.
            /// </summary>
            public static ResolvableChannelEntry CreateWithDisconnectedChannel(ResolvableChannel channel)
            {
                return new ResolvableChannelEntry() {Channel = channel};
            }

            /// <summary>
            /// Uniquely identifies the remote object instance within the middleware
            /// </summary>
            public ServerRef ServerRef { get; set; }

            /// <summary>
            /// Service-specific server data
            /// </summary>
            public object ServerData { get; set; }

            /// <summary>
            /// Provides access to the resolvable channel
            /// </summary>
            public ResolvableChannel Channel { get; set; }

            /// <summary>
            /// Whether the channel has been resolved to a server ref
            /// </summary>
            public bool IsResolved
            {
                get { return !ServerRef.IsNullRef(); }
            }
        }

        /// <summary>
        /// Stable front that callers keep across engine restarts, forwarding sends to whichever
        /// child channel is currently attached.
        /// </summary>
        private class ResolvableChannel : IResolvableSendChannel
        {
            private readonly IMethodBuilder _builder;
            private readonly IChannelRequester _channelRequester;
            private ILogicalSendChannel _nextChannel;
            private ChannelStateChangedHandler _stateChangeHandlers;

            /// <summary>
            /// Uniquely identifies the remote job in the receiver's registry.
            /// </summary>
            public ChannelKey Key { get; }

            /// <summary>
            /// ResolvableChannel factory method with a disconnected channel.
            /// </summary>
            public static ResolvableChannel CreateDisconnectedChannel(IMethodBuilder builder, ChannelKey key, ChannelStateChangedHandler stateChangedHandler, IChannelRequester channelRequester)
            {
                return new ResolvableChannel(builder, key, stateChangedHandler, channelRequester);
            }

            /// <summary>
            /// ResolvableChannel constructor
            /// </summary>
            private ResolvableChannel(IMethodBuilder builder, ChannelKey key, ChannelStateChangedHandler stateChangedHandler, IChannelRequester channelRequester)
            {
                _builder = builder;
                Key = key;
                _channelRequester = channelRequester;

                if (stateChangedHandler != null)
                    AddStateChangedHandler(stateChangedHandler);
            }
            /// <summary>
            /// Connects the resolvable channel to a live remote channel for delivering messages to. Send messages to the target object.
            /// </summary>
            /// <param name="channelCreateFunc">Function for creating the next channel.</param>
            /// <param name="serverData">Service-specific information about the object to which this channel has been attached.</param>
            public void ConnectToLiveChannel(Func<IMethodBuilder, ILogicalSendChannel> channelCreateFunc, object serverData)
            {
                _nextChannel = channelCreateFunc(_builder);
                SendStateChangeUpdates(ChannelState.Attached, serverData);
            }
            
            /// <summary>
            /// Disconnects the resolvable channel from a live remote channel.
            /// </summary>
            /// <param name="disconnectFunc">Function to disconnect the next channel.</param>
            public void DisconnectChannel(Action<ILogicalSendChannel> disconnectFunc)
            {
                bool hadChannel = _nextChannel != null;
                // Called even when no child is attached, so disconnectFunc receives null in that
                // case.
                disconnectFunc(_nextChannel);
                _nextChannel = null;
                
                // Detached is raised only on an actual transition, so repeated disconnects do not
                // notify handlers twice.
                if (hadChannel)
                    SendStateChangeUpdates(ChannelState.Detached, null);
            }
            
            /// <summary>
            /// Sends a fully <see cref="IMethodDescription">IMethodDescription</see> to the target after sending all
            /// previous method calls.
            /// </summary>
            /// <param name="method">IMethodDescription to be transmitted.</param>
            public void SendCommit(IMethodDescription method)
            {
                // Sending while detached fails immediately instead of queuing; callers can await
                // EnsureResolvedAsync first.
                if (_nextChannel != null)
                    _nextChannel.SendCommit(method);
                else
                    throw new RemoteNativeTargetProtocolDisconnectedException("sending message on unresolved channel");
            }

            /// <summary>
            /// Sends an IEnumerable of <see cref="IMethodDescription">IMethodDescription</see> to the target after sending all
            /// previous method calls.
            /// </summary>
            /// <param name="methods">IEnumerable of methods to be transmitted.</param>
            public void SendCommit(IEnumerable<IMethodDescription> methods)
            {
                if (_nextChannel != null)
                    _nextChannel.SendCommit(methods);
                else
                    throw new RemoteNativeTargetProtocolDisconnectedException("sending message on unresolved channel");
            }

            /// <summary>
            /// Receives a message addressed to the subscribing object.
            /// </summary>
            /// <param name="message">An <see cref="IMessageDeserializer"></see> created by unflattening the received message.</param>
            public void ReceiveCommit(IMessageDeserializer message)
            {
                // Incoming messages are decoded with this channel's builder and run synchronously
                // on the receiving thread.
                Action method = _builder.Unflatten(message);
                method.Invoke();
            }

            public ChannelState State
            {
                get { return _nextChannel != null ? ChannelState.Attached : ChannelState.Detached; }
            }

            public void AddStateChangedHandler(ChannelStateChangedHandler handler)
            {
                _stateChangeHandlers += handler;
            }

            public void RemoveStateChangedHandler(ChannelStateChangedHandler handler)
            {
                _stateChangeHandlers -= handler;
            }

            public async Task EnsureResolvedAsync()
            {
                if (State != ChannelState.Attached)
                {
                    var tcs = new NITaskCompletionSource<bool>(nameof(EnsureResolvedAsync));
                    using (RegisterCompletionSourceToWaitForResolve(Key, tcs))
                    {
                        // Race condition check
                        if (State != ChannelState.Attached)
                        {
							// The request's own result is ignored; completion comes through the
							// Attached, Detached or failed-publish handlers.
							_channelRequester.RequestChannel(Key.Identity, Key.ServiceId);
                            // ConfigureAwait(true) resumes on the captured context, where the
                            // registry is used without locks.
                            await tcs.Task.ConfigureAwait(true);
                        }
                    }
                }
            }

            private void SendStateChangeUpdates(ChannelState newState, object eventData)
            {
                // Copied to a local so a handler removed concurrently cannot make the delegate
                // null between the check and the call.
                var handlers = _stateChangeHandlers;
                if (handlers != null)
                {
                    handlers(this, newState, eventData);
                    // Logged only when at least one handler exists; transitions with no listeners
                    // leave no trace.
                    RemoteNativeTargetEventSource.Log.SendStateChangeUpdates(Key.Identity, Key.ServiceId, newState);
                }
            }

            /// <summary>
            /// Register this task completion source to be triggered when the service
            /// is resolved to some server ref.
            /// </summary>
            /// <param name="key">Channel key being tracked for resolution</param>
            /// <param name="completionSource"> Source whose completition indicates
            /// resolution or failure.</param>
            private IDisposable RegisterCompletionSourceToWaitForResolve(ChannelKey key, NITaskCompletionSource<bool> completionSource)
            {
                // The first of attach, requester detach or failed publication for this key settles
                // the task; later signals are ignored by the Try calls.
                ChannelStateChangedHandler stateChangeHandler = (_, newState, __) =>
                    {
                        if (newState == ChannelState.Attached)
                            completionSource.TrySetResult(true);
                    };

                EventHandler<HandlerDetachedEventArgs> onDetached = (_, __) =>
                    completionSource.TrySetException(new RemoteNativeTargetProtocolDisconnectedException("Lost connection during channel request."));

                EventHandler<ChannelPublishedEventArgs> onPublished = (_, args) =>
                    {
                        // Failed publications for other keys are ignored so one unresolved object
                        // does not fail unrelated waits.
                        if (!args.Succeeded && args.Identity == Key.Identity && args.Service == Key.ServiceId)   
                            completionSource.TrySetException(new RemoteNativeTargetProtocolException("Unable to resolve channel"));
                    };

                AddStateChangedHandler(stateChangeHandler);
                _channelRequester.Detached += onDetached;
                _channelRequester.ChannelPublished += onPublished;

                return new DisposeAction(() =>
                    {
                        // Cancelling on dispose is a no-op if the task already settled; it
                        // guarantees nothing awaits forever after unregistering.
                        completionSource.TrySetCanceled();
                        RemoveStateChangedHandler(stateChangeHandler);
                        _channelRequester.Detached -= onDetached;
                        _channelRequester.ChannelPublished -= onPublished;
                    });
            }
        }

        /// <summary>
        /// Primary key for channel registry.
        /// </summary>
        private struct ChannelKey : IEquatable<ChannelKey>
        {
            public ChannelKey(string identity, RemoteObjectServiceId serviceId)
                : this()
            {
                Identity = identity;
                ServiceId = serviceId;
            }
            public string Identity { get; }
            public RemoteObjectServiceId ServiceId { get; }

            #region Equality

            public bool Equals(ChannelKey other)
            {
                // Equality requires both identity and service, so one object can have separate
                // channels for execution and debugging.
                return Identity == other.Identity && ServiceId == other.ServiceId;
            }

            public override bool Equals(object obj)
            {
                return obj is ChannelKey && this == (ChannelKey)obj;
            }

            public override int GetHashCode()
            {
                // Throws if Identity is null; keys must always carry an identity.
                return HashCodeHelper.CombineHashCodes(Identity.GetHashCode(), ServiceId.GetHashCode());
            }

            public static bool operator ==(ChannelKey x, ChannelKey y)
            {
                return x.Equals(y);
            }

            public static bool operator !=(ChannelKey x, ChannelKey y)
            {
                return !(x == y);
            }

            #endregion
        }
    }
}
