/*
 * Defines an EventTracing source that writes remote target connection, protocol channel, message,
 * debugger, object lifetime and deployment events, plus a provider that exports the source's name.
 * Callers reach the single instance through Log and call a public method. In most pairs that
 * public method is marked [NonEvent]: it first checks IsEnabled for the event's level and keyword,
 * then turns rich arguments such as enums, address lists, headers or pending nodes into strings
 * and ints and passes them to a private [Event] method that calls WriteEvent with the same ID.
 * Events 5, 6, 9 and 23 take plain values and are public [Event] methods called directly.
 */
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.Compiler;
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol.Execution;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.Tracing;
using System.Linq;

namespace NationalInstruments.Restricted.RemoteNativeTarget.EventTracing
{
    /// <summary>
    /// This is a ETW tracer for internal use that is meant to be low overhead. This is intended to build on
    /// ETWTraceTool(. More docs are here: http://www.codeproject.com/Articles/243898/ETW-Central-An-Improved-Event-Tracing-for-Windows.
    /// 
    /// Guidance: Think carefully about when (on which paths) it is reasonable to sacrifice
    /// performance for information gathering, and please only record information that is documented to be made available.
    /// For example, on the packet send and receive path, we choose to have a very low overhead so we can say "performance
    /// has been measured".  On the connection or command path we have more flexibility.
    /// 
    /// Guidance: Please name events as "{Verb}Subject". This is a pretty solid convention for a wide
    /// variety of events traced in the .Net frameworks. Please don't spend time beforehand thinking
    /// about what will go in the formal documentation, but do please always document any events that are traced
    /// in the human readable documentation when accepting message traces. Update the .man file and the human readable
    /// events documentation text at the same time (scrum week PR).
    /// </summary>
    [EventSource(Name = EventSourceName)]
    internal sealed class RemoteNativeTargetEventSource : EventSourceBase
    {
        /// <summary>
        /// Lazy&lt;T&gt; in its default thread-safe mode runs the constructor at most once, even
        /// when several threads read Log at the same time, so every caller writes through one
        /// EventSource instance.
        /// </summary>
        private static readonly Lazy<RemoteNativeTargetEventSource> _log = new Lazy<RemoteNativeTargetEventSource>(() => new RemoteNativeTargetEventSource());

        /// <summary>
        /// Event Trace Event keywords corresponding to general categories of tracked events.
        /// </summary>
        public static class Keywords
        {
            /// <summary>
            /// Events surrounding the creation and operation of the infrastructure that allows the
            /// Classic protocol to exist and operate. Events for message serialization and error reporting may belong here.
            /// </summary>
            public const EventKeywords ProtocolInfrastructure = (EventKeywords)0x1;

            /// <summary>
            /// Events tracking entity level connection, including creation, destruction and state transition for this entity.
            /// </summary>
            public const EventKeywords TargetConnection = (EventKeywords)0x2;

            /// <summary>
            /// Debugger messages
            /// </summary>
            public const EventKeywords Debug = (EventKeywords)0x4;

            /// <summary>
            /// Object Lifetime Events
            /// </summary>
            public const EventKeywords ObjectLifetime = (EventKeywords)0x8;

            /// <summary>
            /// Deployment Events
            /// </summary>
            public const EventKeywords Deployment = (EventKeywords)0x10;
        }

        /// <summary>
        /// This name is used by the EventSource attribute and by the provider below. EventSource
        /// derives the source's GUID from its name, so renaming it changes what listeners must
        /// subscribe to.
        /// </summary>
        public const string EventSourceName = "NI-RemoteNativeTarget";

        /// <summary>
        /// Only way to reach the source, because the constructor is private.
        /// </summary>
        public static RemoteNativeTargetEventSource Log
        {
            get
            {
                // The first read creates the instance. Later reads return the cached one.
                return _log.Value;
            }
        }

        /// <summary>
        /// Private, so Log holds the only instance.
        /// </summary>
        private RemoteNativeTargetEventSource()
        {
        }

        /// <summary>
        /// Joins the candidate addresses of one host with commas, e.g. ["a", "b"] becomes "a,b". An
        /// empty sequence gives an empty field, and a null sequence makes string.Join throw
        /// ArgumentNullException.
        /// </summary>
        private static string FormatAddressList(IEnumerable<string> addresses)
        {
            return string.Join(",", addresses);
        }

        #region Event Tracer

        /// <summary>
        /// The event ID in the attribute must match the first argument to WriteEvent. EventSource
        /// builds its manifest from these attributes and reports a mismatch instead of writing the
        /// event as declared. The Message placeholders {0} and {1} follow the parameter order.
        /// </summary>
        [Event(1, Keywords = Keywords.ProtocolInfrastructure, Level = EventLevel.Informational,
            Message = "Mapping OpCodes: \"{0}\". Channel State: \"{1}\".")]
        private void MapChannel(string opCodes, string state)
        {
            WriteEvent(1, opCodes, state);
        }

        /// <summary>
        /// Without [NonEvent], EventSource would treat this public void method as an event and fail
        /// on its non-primitive parameters. Every public wrapper below carries this attribute for
        /// the same reason.
        /// </summary>
        [NonEvent]
        public void MapChannel(IEnumerable<OpCode> opCodes, ChannelState state)
        {
            // The check comes before string.Join, so no strings are built when no listener has
            // enabled Informational level with the ProtocolInfrastructure keyword.
            if (IsEnabled(EventLevel.Informational, Keywords.ProtocolInfrastructure))
            {
                // Each op code is turned into text with ToString and the results are joined with
                // commas. The channel state is sent as its enum name.
                MapChannel(string.Join(",", opCodes), state.ToString());
            }
        }

        /// <summary>
        /// Event 2 records a client status change with both the old and the new status, so a trace
        /// shows the transition and not just the final state.
        /// </summary>
        [Event(2, Keywords = Keywords.TargetConnection, Level = EventLevel.Informational,
           Message = "Change RT Protocol Client status to host: \"{0}\" from \"{1}\" to \"{2}\".")]
        private void OnUpdateProtocolClientStatus(string potentialAddressesForHost, string oldStatus, string newStatus)
        {
            WriteEvent(2, potentialAddressesForHost, oldStatus, newStatus);
        }

        [NonEvent]
        public void OnUpdateProtocolClientStatus(IEnumerable<string> potentialAddressesForHost, ClientStatus oldStatus, ClientStatus newStatus)
        {
            // Only string formatting is skipped when the keyword is off. The caller still has to
            // supply a non-null address list.
            if (IsEnabled(EventLevel.Informational, Keywords.TargetConnection))
            {
                OnUpdateProtocolClientStatus(FormatAddressList(potentialAddressesForHost), oldStatus.ToString(), newStatus.ToString());
            }
        }

        /// <summary>
        /// Event 3 marks the start of a connection attempt. Event 13 marks its close.
        /// </summary>
        [Event(3, Keywords = Keywords.TargetConnection, Level = EventLevel.Informational,
            Message = "Starting RT Protocol Connection to host: \"{0}\".")]
        private void BeginProtocolConnection(string potentialAddressesForHost)
        {
            WriteEvent(3, potentialAddressesForHost);
        }

        [NonEvent]
        public void BeginProtocolConnection(IEnumerable<string> potentialAddressesForHost)
        {
            // Returns without any work unless TargetConnection is enabled at Informational level.
            if (IsEnabled(EventLevel.Informational, Keywords.TargetConnection))
            {
                BeginProtocolConnection(FormatAddressList(potentialAddressesForHost));
            }
        }

        /// <summary>
        /// The channel key written here has the form identity;serviceId. Events 7 and 20 build the
        /// same form, so a subscribe, its state changes and its unsubscribe can be matched in a
        /// trace.
        /// </summary>
        [Event(4, Keywords = Keywords.ProtocolInfrastructure, Level = EventLevel.Informational,
            Message = "Creating(Subscribing) Async Channel for \"{0}\" with State: \"{1}\".")]
        private void Subscribe(string channelKey, string channelState)
        {
            WriteEvent(4, channelKey, channelState);
        }

        [NonEvent]
        public void Subscribe(string identity, RemoteObjectServiceId serviceId, ChannelState channelState)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.ProtocolInfrastructure))
            {
                // Builds the key from the identity, the ";" delimiter and the service id's
                // ToString, e.g. identity "x" and a service id printing "y" give "x;y". A null
                // identity adds nothing to the string in C# concatenation, so the key starts with
                // the delimiter.
                Subscribe(identity + RemoteNativeTargetEventSource.ServiceKeyDelimiter + serviceId.ToString(), channelState.ToString());
            }
        }

        /// <summary>
        /// A const can be used above its declaration. Changing it changes the channel key in events
        /// 4, 7 and 20 together.
        /// </summary>
        private const string ServiceKeyDelimiter = ";";

        /// <summary>
        /// This event is written directly without a NonEvent wrapper, because the arguments are
        /// already a string and an int and need no formatting. The parameter name shows the port is
        /// expected in host byte order, not network order.
        /// </summary>
        [Event(5, Keywords = Keywords.TargetConnection, Level = EventLevel.Informational,
            Message = "Close TcpConnection to \"{0}:{1}\".")]
        public void CloseTcpConnection(string address, int portInHostByteOrder)
        {
            WriteEvent(5, address, portInHostByteOrder);
        }

        /// <summary>
        /// Paired with event 5, so each created TCP connection can be matched with its close by
        /// address and port.
        /// </summary>
        [Event(6, Keywords = Keywords.TargetConnection, Level = EventLevel.Informational,
            Message = "Created TcpConnection to \"{0}:{1}\".")]
        public void CreatedTcpConnection(string address, int portInHostByteOrder)
        {
            WriteEvent(6, address, portInHostByteOrder);
        }

        /// <summary>
        /// Event 7 records the state an AsyncMethodChannel was set to, using the same
        /// identity;serviceId key as Subscribe.
        /// </summary>
        [Event(7, Keywords = Keywords.ProtocolInfrastructure, Level = EventLevel.Informational,
            Message = "AsyncMethodChannel \"{0}\" ChannelState set to \"{1}\".")]
        private void SendStateChangeUpdates(string channelKey, string state)
        {
            WriteEvent(7, channelKey, state);
        }

        [NonEvent]
        public void SendStateChangeUpdates(string identity, RemoteObjectServiceId serviceId, ChannelState state)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.ProtocolInfrastructure))
            {
                // Uses the same key format as Subscribe, so both events refer to the channel by
                // the same key.
                SendStateChangeUpdates(identity + RemoteNativeTargetEventSource.ServiceKeyDelimiter + serviceId.ToString(), state.ToString());
            }
        }

        /// <summary>
        /// Event 8 carries only the new state, with no channel key, unlike event 7.
        /// </summary>
        [Event(8, Keywords = Keywords.ProtocolInfrastructure, Level = EventLevel.Informational,
            Message = "ProtocolChannel Channel State Changed to \"{0}\".")]
        private void NotifyChannelStateChange(string state)
        {
            WriteEvent(8, state);
        }

        [NonEvent]
        public void NotifyChannelStateChange(ChannelState state)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.ProtocolInfrastructure))
            {
                NotifyChannelStateChange(state.ToString());
            }
        }

        /// <summary>
        /// The enum is passed straight to WriteEvent, which EventSource supports for enum
        /// parameters, so no NonEvent wrapper is needed.
        /// </summary>
        [Event(9, Keywords = Keywords.TargetConnection, Level = EventLevel.Informational,
            Message = "TcpConnection ({0}:{1}) set state to \"{2}\".")]
        public void TcpConnectionSetState(string address, int portInHostByteOrder, ConnectionState newState)
        {
            WriteEvent(9, address, portInHostByteOrder, newState);
        }

        /// <summary>
        /// Event 10 tracks changes of ProtocolState. Event 2 tracks ClientStatus for the same host,
        /// so both must be read to follow a client.
        /// </summary>
        [Event(10, Keywords = Keywords.TargetConnection, Level = EventLevel.Informational,
            Message = "Change RT Protocol Client's Protocol State to host: \"{0}\" from \"{1}\" to \"{2}\".")]
        private void ChangeProtocolState(string potentialAddressesForHost, string oldState, string newState)
        {
            WriteEvent(10, potentialAddressesForHost, oldState, newState);
        }

        [NonEvent]
        public void ChangeProtocolState(IEnumerable<string> potentialAddressesForHost, ProtocolState oldState, ProtocolState newState)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.TargetConnection))
            {
                ChangeProtocolState(FormatAddressList(potentialAddressesForHost), oldState.ToString(), newState.ToString());
            }
        }

        /// <summary>
        /// Event 11 is the only event at Error level with the TargetConnection keyword, so a
        /// listener set to Error level on that keyword receives only these records.
        /// </summary>
        [Event(11, Keywords = Keywords.TargetConnection, Level = EventLevel.Error,
            Message = "Connecting to \"{0}\" error set to \"{1}\".")]
        private void SetError(string potentialAddressesForHost, string error)
        {
            WriteEvent(11, potentialAddressesForHost, error);
        }

        [NonEvent]
        public void SetError(IEnumerable<string> potentialAddressesForHost, ProtocolError error)
        {
            // ProtocolError.Success and ProtocolError.NotConnected are filtered out here, so event 11
            // is written only for real failures at Error level; clearing an error or a plain
            // not-connected state never shows up as an error record.
            if (IsEnabled(EventLevel.Error, Keywords.TargetConnection) && error != ProtocolError.Success && error != ProtocolError.NotConnected)
            {
                SetError(FormatAddressList(potentialAddressesForHost), error.ToString());
            }
        }

        /// <summary>
        /// Event 12 carries only the new connection state for a host's address list, not the old
        /// one.
        /// </summary>
        [Event(12, Keywords = Keywords.TargetConnection, Level = EventLevel.Informational,
            Message = "Connection State to \"{0}\" changed to \"{1}\".")]
        private void OnConnectionStateChanged(string potentialAddressesForHost, string newState)
        {
            WriteEvent(12, potentialAddressesForHost, newState);
        }

        [NonEvent]
        public void OnConnectionStateChanged(IEnumerable<string> potentialAddressesForHost, ConnectionState newState)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.TargetConnection))
            {
                OnConnectionStateChanged(FormatAddressList(potentialAddressesForHost), newState.ToString());
            }
        }

        /// <summary>
        /// Event 13 closes the span opened by event 3 and uses the same comma-joined address
        /// format.
        /// </summary>
        [Event(13, Keywords = Keywords.TargetConnection, Level = EventLevel.Informational,
            Message = "Closing RT Protocol Connection to \"{0}\".")]
        private void CloseProtocolConnection(string potentialAddressesForHost)
        {
            WriteEvent(13, potentialAddressesForHost);
        }

        [NonEvent]
        public void CloseProtocolConnection(IEnumerable<string> potentialAddressesForHost)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.TargetConnection))
            {
                CloseProtocolConnection(FormatAddressList(potentialAddressesForHost));
            }
        }

        /// <summary>
        /// The sixteen Message placeholders {0} to {15} line up with the sixteen parameters. Adding
        /// or reordering a field means changing this text, the parameter list and the WriteEvent
        /// call together. The same layout is repeated for event 15.
        /// </summary>
        [Event(14, Keywords = Keywords.Debug, Level = EventLevel.Informational,
            Message = "Debugger for \"{0}\" : EnQPendingNode : QElementIndex:\"{1}\", CurrentNodeIndex:\"{2}\", LastNodeIndex:\"{3}\"," +
            " ShowObjectIndex:\"{4}\", IsNode:\"{5}\", FirstSignalIndex:\"{6}\", NumberOfSignals:\"{7}\", NodeIndex:\"{8}\", IsUserBreakPoint:\"{9}\"," +
            " NextClumpStart:\"{10}\", IUseNodeIndex:\"{11}\", ImmediateCallerVIIdentifier:\"{12}\", ImmediateCallerNodeIndex:\"{13}\", CurrentClumpPosition:\"{14}\"," +
            " VIStack: [{15}].")]
        private void OnEnQPendingNode(string compiledName, int qElementIndex, string currentNodeIndex, string lastNodeIndex, string showObjectIndex,
            bool isNode, string firstSignalIndex, int numberOfSignals, string nodeIndex, bool isUserBreakPoint, string nextClumpStart, string iUseNodeIndex,
            string immediateCallerVIIdentifier, string immediateCallerNodeIndex, int currentClumpPosition, string viStack)
        {
            // With this many arguments, WriteEvent uses its params object[] overload, which
            // allocates and boxes values. That cost is why this event is kept behind the Debug
            // keyword check.
            WriteEvent(14, compiledName, qElementIndex,
                currentNodeIndex, lastNodeIndex, showObjectIndex, isNode, firstSignalIndex, numberOfSignals, nodeIndex, isUserBreakPoint, nextClumpStart, iUseNodeIndex,
                immediateCallerVIIdentifier, immediateCallerNodeIndex, currentClumpPosition, viStack);
        }

        [NonEvent]
        public void OnEnQPendingNode(PendingNode pendingNode, NativeTopLevelPanelExecutable remoteNativeExecutableFunction)
        {
            // Formatting the stack and about a dozen ToString calls happen only once Debug is
            // enabled at Informational level.
            if (IsEnabled(EventLevel.Informational, Keywords.Debug))
            {
                // Index-like fields are sent as strings produced by their ToString. QElementIndex
                // and NumberOfSignals go as ints, and CurrentClumpPosition is cast to int so it
                // fits the int parameter.
                OnEnQPendingNode(remoteNativeExecutableFunction.CompiledName.ToString(), pendingNode.QElementIndex,
                    pendingNode.CurrentNodeIndex.ToString(), pendingNode.LastNodeIndex.ToString(), pendingNode.ShowObjectIndex.ToString(),
                    pendingNode.IsNode, pendingNode.FirstSignalIndex.ToString(), pendingNode.NumberOfSignals, pendingNode.NodeIndex.ToString(),
                    pendingNode.IsUserBreakPoint, pendingNode.NextClumpStart.ToString(), pendingNode.IUseNodeIndex.ToString(),
                    pendingNode.ImmediateCallerVIIdentifier.ToString(), pendingNode.ImmediateCallerNodeIndex.ToString(),
                    (int)pendingNode.CurrentClumpPosition, FormatVIStack(pendingNode.VIStack));
            }
        }

        /// <summary>
        /// Turns each call stack entry into "(VIIdentifier: v, CallingNodeIndex: c)" and joins the
        /// entries with commas. Two entries give "(VIIdentifier: v1, CallingNodeIndex:
        /// c1),(VIIdentifier: v2, CallingNodeIndex: c2)". An empty stack gives an empty string,
        /// which shows as "VIStack: []" in the message.
        /// </summary>
        private static string FormatVIStack(IReadOnlyList<PendingNode.VICallStackEntry> viStack)
        {
            // The list starts with a capacity equal to the stack size, so it never grows while
            // being filled.
            List<string> stackEntryStrings = new List<string>(viStack.Count);
            foreach (var stackEntry in viStack)
            {
                stackEntryStrings.Add("(VIIdentifier: " + stackEntry.VIIdentifier.ToString() +
                    ", CallingNodeIndex: " + stackEntry.CallingNodeIndex.ToString() + ")");
            }

            return string.Join(",", stackEntryStrings);
        }

        /// <summary>
        /// Event 15 has the same payload as event 14. Only the event ID and the action word in the
        /// message differ, so one node can be followed from being queued to being fired.
        /// </summary>
        [Event(15, Keywords = Keywords.Debug, Level = EventLevel.Informational,
            Message = "Debugger for \"{0}\" : FirePendingNode : QElementIndex:\"{1}\", CurrentNodeIndex:\"{2}\", LastNodeIndex:\"{3}\"," +
            " ShowObjectIndex:\"{4}\", IsNode:\"{5}\", FirstSignalIndex:\"{6}\", NumberOfSignals:\"{7}\", NodeIndex:\"{8}\", IsUserBreakPoint:\"{9}\"," +
            " NextClumpStart:\"{10}\", IUseNodeIndex:\"{11}\", ImmediateCallerVIIdentifier:\"{12}\", ImmediateCallerNodeIndex:\"{13}\", CurrentClumpPosition:\"{14}\"," +
            " VIStack: [{15}].")]
        private void FirePendingNode(string compiledName, int qElementIndex, string currentNodeIndex, string lastNodeIndex, string showObjectIndex,
            bool isNode, string firstSignalIndex, int numberOfSignals, string nodeIndex, bool isUserBreakPoint, string nextClumpStart, string iUseNodeIndex,
            string immediateCallerVIIdentifier, string immediateCallerNodeIndex, int currentClumpPosition, string viStack)
        {
            WriteEvent(15, compiledName, qElementIndex,
                currentNodeIndex, lastNodeIndex, showObjectIndex, isNode, firstSignalIndex, numberOfSignals, nodeIndex, isUserBreakPoint, nextClumpStart, iUseNodeIndex,
                immediateCallerVIIdentifier, immediateCallerNodeIndex, currentClumpPosition, viStack);
        }

        [NonEvent]
        public void FirePendingNode(PendingNode pendingNode, NativeTopLevelPanelExecutable remoteNativeExecutableFunction)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.Debug))
            {
                // Builds its arguments exactly as OnEnQPendingNode does. A change to one must be
                // copied to the other, or the two events will not line up in a trace.
                FirePendingNode(remoteNativeExecutableFunction.CompiledName.ToString(), pendingNode.QElementIndex,
                    pendingNode.CurrentNodeIndex.ToString(), pendingNode.LastNodeIndex.ToString(), pendingNode.ShowObjectIndex.ToString(),
                    pendingNode.IsNode, pendingNode.FirstSignalIndex.ToString(), pendingNode.NumberOfSignals, pendingNode.NodeIndex.ToString(),
                    pendingNode.IsUserBreakPoint, pendingNode.NextClumpStart.ToString(), pendingNode.IUseNodeIndex.ToString(),
                    pendingNode.ImmediateCallerVIIdentifier.ToString(), pendingNode.ImmediateCallerNodeIndex.ToString(),
                    (int)pendingNode.CurrentClumpPosition, FormatVIStack(pendingNode.VIStack));
            }
        }

        /// <summary>
        /// Event 16 records only the compiled name, with no per-node details.
        /// </summary>
        [Event(16, Keywords = Keywords.Debug, Level = EventLevel.Informational,
            Message = "Debugger for \"{0}\" Firing All Pending Nodes.")]
        private void FireAllPendingNodes(string compiledName)
        {
            WriteEvent(16, compiledName);
        }

        [NonEvent]
        public void FireAllPendingNodes(RemoteNativeExecutableFunction remoteNativeExecutableFunction)
        {
            // The method takes a RemoteNativeExecutableFunction, while events 14 and 15 take a
            // NativeTopLevelPanelExecutable. All three log the CompiledName.
            if (IsEnabled(EventLevel.Informational, Keywords.Debug))
            {
                FireAllPendingNodes(remoteNativeExecutableFunction.CompiledName.ToString());
            }
        }

        /// <summary>
        /// Event 17 is under the ObjectLifetime keyword, so lifetime tracing can be turned on
        /// without the heavier Debug events.
        /// </summary>
        [Event(17, Keywords = Keywords.ObjectLifetime, Level = EventLevel.Informational,
            Message = "RemoteNativeDebugVI for RemoteNativeExecutable \"{0}\" is being Disposed.")]
        private void RemoteNativeDebugVIDisposed(string compiledName)
        {
            WriteEvent(17, compiledName);
        }

        [NonEvent]
        public void RemoteNativeDebugVIDisposed(RemoteNativeExecutableFunction remoteNativeExecutableFunction)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.ObjectLifetime))
            {
                RemoteNativeDebugVIDisposed(remoteNativeExecutableFunction.CompiledName.ToString());
            }
        }

        /// <summary>
        /// Event 18 records both the compiled name and the runtime name of a new executable.
        /// </summary>
        [Event(18, Keywords = Keywords.ObjectLifetime, Level = EventLevel.Informational,
            Message = "RemoteApplicationExecutable Created: CompiledName:\"{0}\",RuntimeName:\"{1}\".")]
        private void RemoteApplicationExecutableCreated(string compiledName, string runtimeName)
        {
            WriteEvent(18, compiledName, runtimeName);
        }

        [NonEvent]
        public void RemoteApplicationExecutableCreated(CompilableDefinitionName compiledName, string runtimeName)
        {
            if (IsEnabled())
            {
                RemoteApplicationExecutableCreated(compiledName.ToString(), runtimeName);
            }
        }

        /// <summary>
        /// Event 19 is written once for each package deployed, and the flag tells top-level items
        /// apart from the others.
        /// </summary>
        [Event(19, Keywords = Keywords.Deployment, Level = EventLevel.Informational,
            Message = "Deploying item \"{0}\", TopLevel: \"{1}\".")]
        private void DeploySinglePackage(string package, bool isTopLevel)
        {
            WriteEvent(19, package, isTopLevel);
        }

        [NonEvent]
        public void DeploySinglePackage(IBuiltPackage package, bool isTopLevel)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.Deployment))
            {
                // The item is logged by the EditorName of its RuntimeEntityIdentity.
                DeploySinglePackage(package.RuntimeEntityIdentity.EditorName.ToString(), isTopLevel);
            }
        }

        /// <summary>
        /// Event 20 adds the server reference as an int compared with the subscribe event 4, so a
        /// removed channel can be matched with messages logged by event 23.
        /// </summary>
        [Event(20, Keywords = Keywords.ProtocolInfrastructure, Level = EventLevel.Informational,
            Message = "Removing(Unsubscribing) Async Channel for \"{0}\" (ServerRef: {1}) with State: \"{2}\".")]
        private void Unsubscribe(string channelKey, int serverRef, string channelState)
        {
            WriteEvent(20, channelKey, serverRef, channelState);
        }

        [NonEvent]
        public void Unsubscribe(string identity, RemoteObjectServiceId serviceId, ServerRef serverRef, ChannelState channelState)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.ProtocolInfrastructure))
            {
                // Sends ServerRef.Value rather than the ServerRef itself, because WriteEvent takes
                // only primitive types, strings and enums.
                Unsubscribe(identity + RemoteNativeTargetEventSource.ServiceKeyDelimiter + serviceId.ToString(), serverRef.Value, channelState.ToString());
            }
        }

        /// <summary>
        /// In the message, H is the requestor sequence number and T is the message's own sequence
        /// number. Send writes H first and receive writes T first, so each message names the
        /// sending side first.
        /// </summary>
        [Event(21, Keywords = Keywords.ProtocolInfrastructure, Level = EventLevel.Informational,
            Message = "Sending RT Protocol Message: H:{0}->T:{1} {2} ({3} bytes)")]
        private void SendRTProtocolMessage(uint requestorMessageSequenceNumber, uint sequenceNumber, string opCodeName, int totalBytes)
        {
            WriteEvent(21, requestorMessageSequenceNumber, sequenceNumber, opCodeName, totalBytes);
        }

        [NonEvent]
        public void SendRTProtocolMessage(MessageHeader header)
        {
            // This sits on the packet path, so the check comes before any ToString call, to keep
            // the cost low when tracing is off.
            if (IsEnabled(EventLevel.Informational, Keywords.ProtocolInfrastructure))
            {
                // The byte count is TotalMessageLengthIncludingTail, which is the full length of
                // the message and not only its payload.
                SendRTProtocolMessage(header.RequestorMessageSequenceNumber, header.SequenceNumber, header.OpCode.ToString(), header.TotalMessageLengthIncludingTail);
            }
        }

        [Event(22, Keywords = Keywords.ProtocolInfrastructure, Level = EventLevel.Informational,
            Message = "Receiving RT Protocol Message: T:{0}->H:{1} {2} ({3} bytes)")]
        private void ReceiveRTProtocolMessage(uint sequenceNumber, uint requestorMessageSequenceNumber, string opCodeName, int totalBytes)
        {
            WriteEvent(22, sequenceNumber, requestorMessageSequenceNumber, opCodeName, totalBytes);
        }

        [NonEvent]
        public void ReceiveRTProtocolMessage(MessageHeader header)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.ProtocolInfrastructure))
            {
                // The header arguments are passed in the opposite order from SendRTProtocolMessage
                // to match event 22's T->H message layout.
                ReceiveRTProtocolMessage(header.SequenceNumber, header.RequestorMessageSequenceNumber, header.OpCode.ToString(), header.TotalMessageLengthIncludingTail);
            }
        }

        /// <summary>
        /// Event 23 is at Warning level, so a listener filtering on Warning with
        /// ProtocolInfrastructure sees it while skipping the Informational traffic.
        /// </summary>
        [Event(23, Keywords = Keywords.ProtocolInfrastructure, Level = EventLevel.Warning,
            Message = "Received message for unregistered channel.  ServerRef: {0}")]
        public void ReceiveUnregisteredChannel(int serverRef)
        {
            WriteEvent(23, serverRef);
        }

        /// <summary>
        /// Event 24 logs the method's ToString together with a text field for the method's content.
        /// </summary>
        [Event(24, Keywords = Keywords.ProtocolInfrastructure, Level = EventLevel.Warning,
            Message = "Received Async Method {0} on unregistered channel.  Content: {1}")]
        private void ReceiveUnregisteredAsyncMethod(string asyncMethodName, string formattedMethodContent)
        {
            WriteEvent(24, asyncMethodName, formattedMethodContent);
        }

        private string GetFormattedMethodContent(MethodId method, IMessageDeserializer deserializer)
        {
            // JavaScriptSerializer can be used if we wish to formatting the serialized content of methods; although,
            // this isn't necessary, because ETW trace consumers can formats JSON strings into a pretty printed form. 
            return string.Empty;
        }

        [NonEvent]
        public void ReceiveUnregisteredAsyncMethod(MethodId method, IMessageDeserializer deserializer)
        {
            // Checks at Warning level, to match event 24's attribute, not at Informational.
            if (IsEnabled(EventLevel.Warning, Keywords.ProtocolInfrastructure))
            {
                string formattedMethodContent = GetFormattedMethodContent(method, deserializer);
                ReceiveUnregisteredAsyncMethod(method.ToString(), formattedMethodContent);

            }
        }

        [Event(25, Keywords = Keywords.ProtocolInfrastructure, Level = EventLevel.Informational,
            Message = "PullSync is canceled with \"{0}\" message: \"{1}\".")]
        private void PullSyncCanceledDueToException(string type, string message)
        {
            WriteEvent(25, type, message);
        }

        /// <summary>
        /// Event 25 records a canceled PullSync as the exception's type name and its Message. A
        /// null exception throws NullReferenceException inside the enabled branch.
        /// </summary>
        [NonEvent]
        public void PullSyncCanceledDueToException(Exception exception)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.ProtocolInfrastructure))
            {
                // GetType().ToString() gives the namespace-qualified type name, which tells apart
                // exceptions whose messages are the same.
                PullSyncCanceledDueToException(exception.GetType().ToString(), exception.Message);
            }
        }

        [Event(26, Keywords = Keywords.TargetConnection, Level = EventLevel.Informational,
            Message = "Target: {0}; From State: {1}; Reason: \"{2}\"")]
        private void RequestDisconnect(string targetName, string fromState, string reason)
        {
            WriteEvent(26, targetName, fromState, reason);
        }

        /// <summary>
        /// Event 26 records why a disconnect was requested and the session state it started from.
        /// </summary>
        [NonEvent]
        public void RequestDisconnect(Envoy target, InteractiveSessionState fromState, string reason)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.TargetConnection))
            {
                // The null-conditional operator passes a null target name when target is null, so
                // this call does not throw for a missing target. The reason string is passed on as
                // given.
                RequestDisconnect(target?.Name.Last, fromState.ToString(), reason);
            }
        }

        #endregion Event Tracer
    }

    /// <summary>
    /// This class is used to provide EventSource instances for clients.
    /// </summary>
    [Export(typeof(IEventSourceProvider))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("RootContainer", "")]
    public class RemoteNativeTargetEventSourceProvider : IEventSourceProvider
    {
        /// <summary>
        /// The provider hands out only the name, because RemoteNativeTargetEventSource is internal.
        /// It is exported as a shared MEF part, so each container creates one provider.
        /// </summary>
        public string EventSourceName => RemoteNativeTargetEventSource.EventSourceName;
    }
}
