using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;

using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.EventTracing;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol
{
    /// <summary>
    /// Routes messages to clients and defers sending them if we are not connected.
    /// </summary>
    internal class ProtocolMessageDispatcher : IProtocolDispatcher, IChannelTable, IProtocolMessageRouter, IScopedChannelResolveHandler, IUnresolveHandler
    {
        /// <summary>
        /// Messages whose server channel id equals this value carry no scope, so only the global
        /// table is searched for them.
        /// </summary>
        private static readonly int NotAServerChannelId = (int)ServerChannelId.NotAServerChannel;
        /// <summary>
        /// Passed as server data when a table is attached globally or detached, so channels receive
        /// null in both cases.
        /// </summary>
        private const object NullServerData = null;
        private readonly ITargetCommunicationManager _manager;
        private readonly ITargetWriteEndpoint _endpoint;

        public static ProtocolMessageDispatcher Create(ITargetCommunicationManager manager, ITargetWriteEndpoint endpoint)
        {
            return new ProtocolMessageDispatcher(manager, endpoint);
        }

        #region Channel Record-Keeping

        // recordKeepingLock guards all modifications of the two dictionaries we -- serverIdToIdentityMap and identityToServerIdMap
        private readonly object _recordKeepingLock = new object();
        /// <summary>
        /// The two maps are kept as inverses under _recordKeepingLock, one server id per identity
        /// and one identity per server id.
        /// </summary>
        private readonly IDictionary<int, CompilableDefinitionName> _serverIdToIdentityMap = new Dictionary<int, CompilableDefinitionName>();
        private readonly IDictionary<CompilableDefinitionName, int> _identityToServerIdMap = new Dictionary<CompilableDefinitionName, int>();

        /// <summary>
        /// One table per scope identity; the global scope uses GlobalScopeIdentity as its key.
        /// </summary>
        private readonly IDictionary<CompilableDefinitionName, ScopedChannelTable> _scopedSubTables = new Dictionary<CompilableDefinitionName, ScopedChannelTable>();

        /// <summary>
        /// Maintains a table of channels identified a combination of server channel id and opcode.
        /// </summary>
        private class ScopedChannelTable
        {
            private readonly object _opCodeTableLock = new object();
            private readonly Dictionary<OpCode, ProtocolChannel> _opCodeTable = new Dictionary<OpCode, ProtocolChannel>();

            /// <summary>
            /// Registers the specified channel for the specified opcodes.
            /// </summary>
            /// <param name="opCodes">The operation codes for which the channel should be registered.</param>
            /// <param name="channel">The channel to register.</param>
            public ProtocolChannel MapChannel(IEnumerable<OpCode> opCodes, ProtocolChannel channel)
            {
                lock (_opCodeTableLock)
                {
                    var opCodeArray = opCodes.ToArray();
                    // The whole batch is rejected before anything is added, so a duplicate opcode
                    // leaves the table unchanged. Lookup takes the same lock again, which Monitor
                    // allows on the same thread.
                    if (opCodeArray.Any(opCode => Lookup(opCode) != null))
                    {
                        throw new ArgumentException("Item(s) with the following key(s) {" + string.Join(", ", opCodeArray.Where(opCode => Lookup(opCode) != null)) + "} had already been added.");
                    }
                    _opCodeTable.AddRange<KeyValuePair<OpCode, ProtocolChannel>>(opCodeArray.Select(opCode => new KeyValuePair<OpCode, ProtocolChannel>(opCode, channel)));

                    // opCodes is enumerated a second time here, so a lazy sequence is evaluated
                    // twice.
                    RemoteNativeTargetEventSource.Log.MapChannel(opCodes, channel.State);

                }
                return channel;
            }

            /// <summary>
            /// Looks up the channel for the specified opcode.
            /// </summary>
            /// <param name="opCode">The opcode for which to find the channel.</param>
            /// <returns></returns>
            public ProtocolChannel Lookup(OpCode opCode)
            {
                ProtocolChannel result;
                lock (_opCodeTableLock)
                {
                    _opCodeTable.TryGetValue(opCode, out result);
                }
                return result;
            }

            /// <summary>
            /// Remove the specified channel from any table where it's mapped.
            /// </summary>
            /// <param name="channel"></param>
            public bool TryRemove(ILogicalSendChannel channel)
            {
                bool removed = false;
                lock (_opCodeTableLock)
                {
                    OpCode[] opCodesToRemove = (from pair in _opCodeTable
                                                where pair.Value == channel
                                                select pair.Key).ToArray();

                    foreach (OpCode opCode in opCodesToRemove)
                    {
                        _opCodeTable.Remove(opCode);
                        removed = true;
                    }
                }
                return removed;
            }

            /// <returns>
            ///         true if this table does not map any opcodes to channels currently; otherwise,
            ///         false.
            /// </returns>
            public bool Empty
            {
                get
                {
                    lock (_opCodeTableLock)
                    {
                        return _opCodeTable.Count == 0;
                    }
                }
            }

            /// <summary>
            /// Notifies all channels in this table that they have been serverId-resolved.
            /// </summary>
            /// <param name="serverData"></param>
            public void Resolve(object serverData)
            {
                NotifyStateChange(ChannelState.Attached, serverData);
            }

            /// <summary>
            /// Notifies all channels in this table that they have been globally-resolved.
            /// </summary>
            public void ResolveForGlobalChannels()
            {
                NotifyStateChange(ChannelState.Attached, NullServerData);
            }

            /// <summary>
            /// Notifies all channels in this table that they have been unresolved.
            /// </summary>
            public void Unresolve()
            {
                NotifyStateChange(ChannelState.Detached, NullServerData);
            }

            private void NotifyStateChange(ChannelState newState, object serverData)
            {
                IReadOnlyList<ProtocolChannel> channelList;

                lock (_opCodeTableLock)
                {
                    // The channels are copied under the lock and notified outside it, so a channel
                    // callback that maps or removes channels in this table cannot deadlock or
                    // break the enumeration.
                    channelList = _opCodeTable.Values.ToList();
                }
 
                foreach (ProtocolChannel pair in channelList)
                {
                    pair.NotifyStateChange(newState, serverData);
                }

                RemoteNativeTargetEventSource.Log.NotifyChannelStateChange(newState);
            }
        }

        #endregion
        #region Initialization and cleanup methods.
        private ProtocolMessageDispatcher(ITargetCommunicationManager manager, ITargetWriteEndpoint endpoint)
        {
            _manager = manager;
            _endpoint = endpoint;
        }

        /// <summary>
        /// Returns false when no scoped or global channel matches the message, so the caller can
        /// tell that it was not handled.
        /// </summary>
        public bool RouteMessage(IReadableMessageHeader message)
        {
            bool result = false;
            // A message can run two handlers: first the scoped channel for its server id, then the
            // global channel for its opcode.
            foreach (ProtocolChannel messageHandle in GetRegisteredChannels(message))
            {
                messageHandle.Execute(message);
                result = true;
            }

            return result;
        }

        public void RemoveChannel(ILogicalSendChannel channel)
        {
            lock (_recordKeepingLock)
            {
                // A channel is expected to sit in at most one table. The loop stops after the
                // first table that held it, so the dictionary is never changed and then enumerated
                // again.
                foreach (KeyValuePair<CompilableDefinitionName, ScopedChannelTable> entry in _scopedSubTables)
                {
                    var scopedChannelTable = entry.Value;
                    if (scopedChannelTable.TryRemove(channel))
                    {
                        // A table that still has channels stays in place; an emptied one is
                        // dropped so its identity no longer has a table.
                        if (!scopedChannelTable.Empty)
                        {
                            break;
                        }
                        _scopedSubTables.Remove(entry.Key);
                        return;
                    }
                }
            }
        }
        #endregion

        #region Channel registration.

        /// <summary>
        /// This method creates a channel with no scope identity attached to it, i.e., it is a global channel.
        /// And then, this method register single published data object for the specified opcodes with
        /// the router. When a message is received whose opcode matches one of the opcodes passed into
        /// this method, the message handler will be called.
        /// </summary>
        /// <param name="opCodes">The set of opcodes for which to register the data object.</param>
        /// <param name="builder">A helper object used to define properties of the
        /// data object that should be sent when a message is recieved with the given opcode.
        /// </param>
        public ILogicalSendChannel CreateGlobalLogicalChannelForOpCodes(IEnumerable<OpCode> opCodes, IMethodBuilder builder)
        {
            return CreateOpCodeChannelCore(ScopedChannelResolveHandlerHelper.GlobalScopeIdentity, opCodes, builder);
        }

        /// <summary>
        /// This method creates a channel with scope identity specifed, i.e., it is a scoped channel.
        /// And then, this method register single published data object for the specified opcodes with
        /// the router. When a message is received whose opcode matches one of the opcodes passed into
        /// this method, the message handler will be called.
        /// </summary>
        /// <param name="identity"></param>
        /// <param name="opCodes">The set of opcodes for which to register the data object.</param>
        /// <param name="builder">A helper object used to define properties of the
        /// data object that should be sent when a message is recieved with the given opcode.
        /// </param>
        public ILogicalSendChannel CreateScopedLogicalChannelForOpCodes(CompilableDefinitionName identity, IEnumerable<OpCode> opCodes, IMethodBuilder builder)
        {
            return CreateOpCodeChannelCore(identity, opCodes, builder);
        }

        #region IChannelTable Members

        /// <summary>
        /// Resolve the target identity with its server channel id.
        /// Create an entry in table that maps any message that arrives with the given <paramref name="serverId"/> to the scoped channels.
        /// </summary>
        /// <param name="identity">Target scope identity</param>
        /// <param name="serverId">Server channel Id assigned for the identity</param>
        public void ResolveToServerId(CompilableDefinitionName identity, int serverId)
        {
            ResolveToServerId(identity, serverId, NullServerData);
        }

        /// <summary>
        /// The mappings are updated under the lock, but channels are notified after it is released
        /// so their callbacks cannot deadlock against the record-keeping lock.
        /// </summary>
        public void ResolveToServerId(CompilableDefinitionName identity, int serverId, object serverData)
        {
            ScopedChannelTable scopedChannelTable;
            lock (_recordKeepingLock)
            {
                // The old server id for this identity must be removed first. Otherwise a stale
                // reverse entry would keep routing messages to it, and re-resolving to the same id
                // would make the Add below throw.
                TryRemoveOldMapping(identity);
                UpdateServerIdMapping(identity, serverId);

                _scopedSubTables.TryGetValue(identity, out scopedChannelTable);
            }

            if (scopedChannelTable != null)
            {
                scopedChannelTable.Resolve(serverData);
            }
        }

        private void UpdateServerIdMapping(CompilableDefinitionName identity, int serverChannelId)
        {
            AssertRecordKeepingLockIsHeld("UpdateServerIdMapping");
            _identityToServerIdMap[identity] = serverChannelId;
            // Add throws if another identity already holds this server id, because the reverse map
            // allows one identity per id.
            _serverIdToIdentityMap.Add(serverChannelId, identity);
        }

        private void TryRemoveOldMapping(CompilableDefinitionName identity)
        {
            AssertRecordKeepingLockIsHeld("TryRemoveOldMapping");
            int oldServerChannelId;
            if (_identityToServerIdMap.TryGetValue(identity, out oldServerChannelId))
            {
                _serverIdToIdentityMap.Remove(oldServerChannelId);
            }
        }

        /// <summary>
        /// Clears every mapping, for example when the connection is lost. Channels are then marked
        /// detached outside the lock.
        /// </summary>
        public void UnresolveAll()
        {
            IReadOnlyList<ScopedChannelTable> resolvedScopedChannelTables;

            // Only notify the tables that were resolved to a server id.
            lock (_recordKeepingLock)
            {
                resolvedScopedChannelTables = GetResolvedChannelTables();

                _identityToServerIdMap.Clear();
                _serverIdToIdentityMap.Clear();
            }

            foreach (ScopedChannelTable scopedChannelTable in resolvedScopedChannelTables)
            {
                scopedChannelTable.Unresolve();
            }
        }

        private IReadOnlyList<ScopedChannelTable> GetResolvedChannelTables()
        {
            AssertRecordKeepingLockIsHeld("GetResolvedChannelTables");
            // Global tables never have a server id, but they count as resolved while connected, so
            // they are included explicitly.
            return _scopedSubTables.Where(entry => entry.Key == ScopedChannelResolveHandlerHelper.GlobalScopeIdentity || _identityToServerIdMap.ContainsKey(entry.Key))
                                   .Select(entry => entry.Value)
                                   .ToList();
        }

        private void AssertRecordKeepingLockIsHeld(string methodThatNeedsLock)
        {
            // Monitor.IsEntered checks only the current thread, so this catches callers that
            // modify the maps without holding the lock.
            Log.Assert(3227293028u, Monitor.IsEntered(_recordKeepingLock), string.Format(CultureInfo.InvariantCulture, "{0} should only be called in a locked operation managed by _recordKeepingLock.", methodThatNeedsLock));
        }

        /// <summary>
        /// Unresolve the target identity.
        /// </summary>
        /// <param name="identity">Target scope identity</param>
        public void Unresolve(CompilableDefinitionName identity)
        {
            // An identity that was never resolved gets no detach notification, because its
            // channels are already detached.
            ScopedChannelTable scopedChannelTable = null;
            lock (_recordKeepingLock)
            {
                int serverChannelId;
                if (_identityToServerIdMap.TryGetValue(identity, out serverChannelId))
                {
                    _identityToServerIdMap.Remove(identity);
                    _serverIdToIdentityMap.Remove(serverChannelId);

                    _scopedSubTables.TryGetValue(identity, out scopedChannelTable);
                }
            }

            if (scopedChannelTable != null)
            {
                scopedChannelTable.Unresolve();
            }
        }

        #endregion

        /// <summary>
        /// Creates the scope's table on first use. The starting state is computed outside the lock,
        /// because the lookup function takes the lock itself.
        /// </summary>
        private ProtocolChannel CreateOpCodeChannelCore(CompilableDefinitionName identity, IEnumerable<OpCode> opCodeList, IMethodBuilder builder)
        {
            ScopedChannelTable table;

            bool isChannelResolved;

            GetServerChannelId getServerId = CreateLookupFunction(identity);
            if (identity == ScopedChannelResolveHandlerHelper.GlobalScopeIdentity)
            {
                // Global channels do not depend on a server id, so whether they start attached
                // depends only on the connection status.
                isChannelResolved = _manager.Status.IsConnected();
            }
            else
            {
                // For a scoped channel, it is resolved only if its serverId is not NotAServerChannelId.
                isChannelResolved = getServerId() != NotAServerChannelId;
            }

            var result = ProtocolChannelFactory.CreateChannel(builder, _endpoint, isChannelResolved ? ChannelState.Attached : ChannelState.Detached, getServerId);
            lock (_recordKeepingLock)
            {
                if (!_scopedSubTables.TryGetValue(identity, out table))
                {
                    table = new ScopedChannelTable();
                    _scopedSubTables.Add(identity, table);
                }
                return table.MapChannel(opCodeList, result);
            }
        }


        internal delegate int GetServerChannelId();

        private GetServerChannelId CreateLookupFunction(CompilableDefinitionName identity)
        {
            // The server id is looked up each time the delegate runs, so a channel always sees the
            // current mapping rather than the one at creation.
            return () =>
            {
                int serverChannelId;
                lock (_recordKeepingLock)
                {
                    serverChannelId = _identityToServerIdMap.TryGetValue(identity, out serverChannelId) ? serverChannelId : NotAServerChannelId;
                }
                return serverChannelId;
            };
        }

        private IEnumerable<ProtocolChannel> GetRegisteredChannels(IReadableMessageHeader header)
        {

            // Messages without a server channel skip the scoped lookup and reach only global
            // handlers.
            if (header.ServerChannelId != NotAServerChannelId)
            {
                ProtocolChannel handle = GetScopedChannel(header.ServerChannelId, header.OpCode);
                if (handle != null)
                {
                    yield return handle;
                }
            }

            ProtocolChannel globalHandle = GetGlobalChannel(header.OpCode);
            if (globalHandle != null)
            {
                yield return globalHandle;
            }
        }

        private ProtocolChannel GetScopedChannel(int serverChannelId, OpCode opCode)
        {
            CompilableDefinitionName serverChannelIdIdentity;
            // Reads the maps under _recordKeepingLock, which guards every change to them.
            lock (_recordKeepingLock)
            {
                if (_serverIdToIdentityMap.TryGetValue(serverChannelId, out serverChannelIdIdentity))
                {
                    return TryGetChannel(serverChannelIdIdentity, opCode);
                }
            }

            return null;
        }

        private ProtocolChannel TryGetChannel(CompilableDefinitionName identity, OpCode opCode)
        {
            ScopedChannelTable scopedChannelTable;
            lock (_recordKeepingLock)
            {
                if (_scopedSubTables.TryGetValue(identity, out scopedChannelTable))
                {
                    return scopedChannelTable.Lookup(opCode);
                }
            }
            return null;
        }

        private ProtocolChannel GetGlobalChannel(OpCode opCode)
        {
            return TryGetChannel(ScopedChannelResolveHandlerHelper.GlobalScopeIdentity, opCode);
        }
        #endregion

        /// <summary>
        /// Attaches every global channel when a connection is made. Scoped channels stay detached
        /// until their own server id is resolved.
        /// </summary>
        internal void NotifyNewConnection()
        {
            ScopedChannelTable globalScopedChannelTable;

            bool found;
            lock (_recordKeepingLock)
            {
                found = _scopedSubTables.TryGetValue(ScopedChannelResolveHandlerHelper.GlobalScopeIdentity, out globalScopedChannelTable);
            }

            if (found)
            {
                globalScopedChannelTable.ResolveForGlobalChannels();
            }
        }
    }
}
