/*
 * Routes remote method traffic for three op codes between one global logical channel and
 * per-server-reference forwarding channels. On receive, the protocol dispatcher hands a message
 * header to Unflatten. Unflatten returns a deferred action that reads a server reference, looks up
 * the matching forwarding channel in a table keyed by that reference's value, and lets the
 * channel's method builder unflatten and run each contained method. On send, a forwarding channel
 * wraps outgoing method descriptions into a transaction description tagged with its server
 * reference and passes it to the shared client-bound channel. Nested writer classes lay out the
 * big-endian wire format that the Execute methods read back. The client-bound channel must be set
 * before any forwarding channel is created, because each one copies it at creation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;
using NationalInstruments.Restricted.RemoteNativeTarget.Protocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol.Execution;
using NationalInstruments.Restricted.RemoteNativeTarget.EventTracing;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol
{
    using Core = NationalInstruments.Core;
    /// <summary>
    /// Serves as the method builder for the global channel and as the table that owns the
    /// forwarding channels, one per registered server reference value.
    /// </summary>
    internal class MethodOpsDispatcher : IOpCodeBasedMethodBuilder, IServerRefDispatcher, IChannelTable
    {
        /// <summary>
        /// Shared outgoing channel; every forwarding channel and dummy channel sends through
        /// whatever value is held here at the moment it is created.
        /// </summary>
        private ILogicalSendChannel _clientBoundChannel;
        /// <summary>
        /// Maps ServerRef.Value to its forwarding channel; incoming messages reach a subscribed
        /// builder only through entries in this table.
        /// </summary>
        private readonly Dictionary<int, ForwardingChannel> _endpointIdTable = new Dictionary<int, ForwardingChannel>();

        /// <summary>
        /// Private so that instances come from CreateAndRegister, which also wires up the backing
        /// channel.
        /// </summary>
        private MethodOpsDispatcher()
        { }

        public static MethodOpsDispatcher CreateAndRegister(IProtocolDispatcher protocolDispatcher)
        {
            var retVal = new MethodOpsDispatcher();
            // The dispatcher itself is passed as the builder for the three op codes, so it must
            // exist before the channel, and the channel can only be stored afterwards.
            var channel = protocolDispatcher.CreateGlobalLogicalChannelForOpCodes(new OpCode[]
                {
                    OpCode.RTransaction,
                    OpCode.RAsyncMethod,
                    OpCode.RTxList
                }, retVal);
            retVal.SetBackingChannel(channel);
            return retVal;
        }

        /// <summary>
        ///  Sets the outgoing method channel.
        ///  It's not really feasible to set this channel at construction time, as the construction of this object
        ///  will usually be in the same call used to create the channel. Consequently,
        ///  this gets a setter.
        /// </summary>
        public void SetBackingChannel(ILogicalSendChannel clientBoundChannel)
        {
            _clientBoundChannel = clientBoundChannel;
        }

        /// <summary>
        /// Fails with the dictionary's ArgumentException when a channel is already registered for
        /// the same server reference value, so each value can be registered only once until it is
        /// removed.
        /// </summary>
        public ILogicalSendChannel CreateChannel(ServerRef serverRef, IMethodBuilder builder)
        {
            var forwardingChannel = ForwardingChannel.Create(builder, _clientBoundChannel, serverRef);
            _endpointIdTable.Add(serverRef.Value, forwardingChannel);
            return forwardingChannel;
        }

        public void RemoveChannel(ILogicalSendChannel channel)
        {
            // The matching keys are copied with ToList before removal, because removing from a
            // dictionary while enumerating it throws; the comparison is by reference, and a
            // channel that is not in the table leaves the table unchanged.
            foreach (int message in _endpointIdTable.Where(pair => pair.Value == channel)
                                                    .Select(pair => pair.Key)
                                                    .ToList())
            {
                _endpointIdTable.Remove(message);
            }
        }

        /// <summary>
        /// Only the header-based overload is supported, since dispatch depends on the op code
        /// carried by the header.
        /// </summary>
        public Action Unflatten(IMessageDeserializer message)
        {
            throw new NotSupportedException();
        }

        public Action Unflatten(IReadableMessageHeader header)
        {
            // The tail deserializer is taken now, but nothing is read from it until the returned
            // action runs; an unexpected op code throws here, not inside the action.
            IMessageDeserializer deserializer = header.GetTailDeserializer();
            switch (header.OpCode)
            {
                case OpCode.RAsyncMethod:
                    return () => ExecuteAsyncMethod(deserializer);
                case OpCode.RTransaction:
                    return () => ExecuteTransaction(deserializer);
                case OpCode.RTxList:
                    return () => ExecuteTransactionList(deserializer);
                default:
                    throw new ArgumentException("received message for wrong op code: " + header.OpCode);
            }
        }

        private ILogicalReceiveChannel UnflattenObjIdAndMapToChannel(IMessageDeserializer deserializer)
        {
            // The first four bytes of the routed part are the server reference, read big-endian to
            // match the writers below.
            int serverRef = deserializer.ReadSigned32(ByteOrder.BigEndian);
            ForwardingChannel channel;
            _endpointIdTable.TryGetValue(serverRef, out channel);

            // TryGetValue leaves channel null for an unregistered reference; the dummy made below
            // is built afresh for each such message and never stored, so every later message for
            // that reference takes this path again.
            if (channel == null)
            {
                RemoteNativeTargetEventSource.Log.ReceiveUnregisteredChannel(serverRef);
                // An error is reported only while the outgoing channel is attached; otherwise only
                // the trace event is recorded.
                if (_clientBoundChannel.State == ChannelState.Attached)
                {
                    Core.Log.ReportErrorInternal(1200687903, string.Format("Received message for unknown server ref {0}", serverRef));
                }
                // ForwardingChannel is typically used as a DAQmx endpoint. If no endpoint is subscribed to receive the
                // fnSetProperty it causes the DAQmx server to return an error, which it sends to us.
                // To be able to catch this error via ETW we create a dummy ForwardingChannel that only serves for
                // ETW tracing but is not added to the EndpointIdTable.
                channel = CreateETWTracingDummyChannel(serverRef);
            }

            return channel;
        }

        /// <summary>
        /// The dummy carries the received number as a ServerRef of type InvalidServerRef and sends
        /// through the current outgoing channel.
        /// </summary>
        private ForwardingChannel CreateETWTracingDummyChannel(int serverRef)
        {
            return ForwardingChannel.Create(new UnsubscribedAsyncMethodBuilder(), _clientBoundChannel,
                new ServerRef(serverRef, ServerRef.ServerRefType.InvalidServerRef));
        }

        /// <summary>
        /// Body layout: a server reference followed by one method, which the channel's builder
        /// unflattens and runs.
        /// </summary>
        private void ExecuteAsyncMethod(IMessageDeserializer deserializer)
        {
            var channel = UnflattenObjIdAndMapToChannel(deserializer);
            channel.ReceiveCommit(deserializer);
        }

        /// <summary>
        /// Reads the layout that TransactionWriter.WriteMessage produces: transaction id, lock-UI
        /// flag, server reference, method count, then that many method bodies.
        /// </summary>
        private void ExecuteTransaction(IMessageDeserializer deserializer)
        {
            // The transaction id and the lock-UI flag are read only to advance past them; their
            // values are not used.
            deserializer.ReadSigned32(ByteOrder.BigEndian);
            deserializer.ReadUnsigned32(ByteOrder.BigEndian);
            var channel = UnflattenObjIdAndMapToChannel(deserializer);
            // A count of zero or less runs no methods; each ReceiveCommit must consume exactly one
            // method body so that the next one starts at the right offset.
            int count = deserializer.ReadSigned32(ByteOrder.BigEndian);
            for (int i = 0; i < count; ++i)
            {
                channel.ReceiveCommit(deserializer);
            }
        }

        /// <summary>
        /// Mirrors TransactionListWriter: a four-byte count followed by that many transaction
        /// bodies back to back, none with its own op code or server-reference prefix beyond the
        /// transaction layout.
        /// </summary>
        private void ExecuteTransactionList(IMessageDeserializer deserializer)
        {
            int count = deserializer.ReadSigned32(ByteOrder.BigEndian);
            for (int i = 0; i < count; ++i)
            {
                ExecuteTransaction(deserializer);
            }
        }

        //---------------------------------------------------------------------
        //  ForwardingChannel
        //---------------------------------------------------------------------
        private class ForwardingChannel : ILogicalSendChannel, ILogicalReceiveChannel
        {
            /// <summary>
            /// Builder used to unflatten incoming methods addressed to this channel's server
            /// reference.
            /// </summary>
            private readonly IMethodBuilder _builder;
            /// <summary>
            /// Outgoing channel through which all sends, state queries and state handlers go.
            /// </summary>
            private readonly ILogicalSendChannel _nextChannel;
            private readonly ServerRef _endpointId;
            private ForwardingChannel(IMethodBuilder builder, ILogicalSendChannel nextChannel, ServerRef endpointId)
            {
                _builder = builder;
                _nextChannel = nextChannel;
                _endpointId = endpointId;
            }

            public static ForwardingChannel Create(IMethodBuilder builder, ILogicalSendChannel nextChannel, ServerRef endpointId)
            {
                return new ForwardingChannel(builder, nextChannel, endpointId);
            }

            //---------------------------------------------------------------------
            //  ILogicalSendChannel implementation
            //---------------------------------------------------------------------
            #region ILogicalSendChannel implementation

            public void SendCommit(IMethodDescription method)
            {
                SendCommit(method.ToEnumerable());
            }

            public void SendCommit(IEnumerable<IMethodDescription> methods)
            {
                // Every send becomes one transaction with the default id 0 and this channel's
                // server reference; the lazy Select is forced by the list copy in the
                // description's constructor, so each method's writer is created once, here.
                var description = TransactionDescription.Create(TransactionDescription.DefaultTransactionId, _endpointId, methods.Select(method => method.CreateMessageWriter()));
                _nextChannel.SendCommit(description);
            }

            #endregion

            //---------------------------------------------------------------------
            //  ILogicalReceiveChannel implementation
            //---------------------------------------------------------------------
            #region ILogicalReceiveChannel implementation

            public void ReceiveCommit(IMessageDeserializer message)
            {
                // Unflatten reads the method from the message, and the returned action is run at
                // once, on the caller's thread.
                _builder.Unflatten(message).Invoke();
            }

            #endregion

            //---------------------------------------------------------------------
            //  ILogicalChannel implementation
            //---------------------------------------------------------------------
            #region ILogicalChannel implementation

            public ChannelState State
            {
                // State always comes from the next channel, so a forwarding channel is attached
                // exactly when the shared channel is.
                get { return _nextChannel.State; }
            }

            public void AddStateChangedHandler(ChannelStateChangedHandler handler)
            {
                _nextChannel.AddStateChangedHandler(handler);
            }

            public void RemoveStateChangedHandler(ChannelStateChangedHandler handler)
            {
                _nextChannel.RemoveStateChangedHandler(handler);
            }
            #endregion
        }

        /// <summary>
        /// Describes one method addressed to a server reference, sent as a standalone RAsyncMethod
        /// message.
        /// </summary>
        private class AsyncMethodDescription : IOpCodeBasedMethodDescription
        {
            private readonly int _serverRef;
            private readonly IMessageWriter _containedMethod;

            internal static IMethodDescription Create(int serverRef, IMessageWriter containedMethod)
            {
                return new AsyncMethodDescription(serverRef, containedMethod);
            }

            private AsyncMethodDescription(int serverRef, IMessageWriter containedMethod)
            {
                _serverRef = serverRef;
                _containedMethod = containedMethod;
            }

            #region IOpCodeBasedMethodDescription Members

            public int ServerRef
            {
                get { return _serverRef; }
            }

            public IMessageWriter ContainedMethod
            {
                get { return _containedMethod; }
            }

            #endregion

            public IMessageWriter CreateMessageWriter()
            {
                return new AsyncMethodWriter(this);
            }

            #region IOpCodeBasedMessageDescription Members

            public OpCode OpCode
            {
                get { return OpCode.RAsyncMethod; }
            }

            #endregion
        }

        private class TransactionDescription : IOpCodeBasedMethodDescription
        {
            public const int DefaultTransactionId = 0;
            private readonly int _transactionId;
            private readonly ServerRef _serverRef;
            private readonly List<IMessageWriter> _containedMethods; // none should be null
            /// <summary>
            /// Defaults to false; written on the wire as 1 or 0.
            /// </summary>
            private bool _lockUi;

            internal static IMethodDescription Create(int transactionId, ServerRef serverRef, IEnumerable<IMessageWriter> containedMethods)
            {
                return new TransactionDescription(transactionId, serverRef, containedMethods);
            }

            private TransactionDescription(int transactionId, ServerRef serverRef, IEnumerable<IMessageWriter> containedMethods)
            {
                _transactionId = transactionId;
                _serverRef = serverRef;
                // The contained writers are copied into a list once, so later changes to the
                // source sequence do not affect this transaction.
                _containedMethods = containedMethods.ToList();
            }

            internal IEnumerable<IMessageWriter> MethodList
            {
                get { return _containedMethods; }
            }

            public ServerRef ServerRef
            {
                get { return _serverRef; }
            }

            public int TransactionId
            {
                get { return _transactionId; }
            }

            public bool LockUi
            {
                get { return _lockUi; }
                set { _lockUi = value; }
            }

            public int MethodCount
            {
                get { return _containedMethods.Count; }
            }

            public IMessageWriter CreateMessageWriter()
            {
                return new TransactionWriter(this);
            }

            #region IOpCodeBasedMessageDescription Members

            public OpCode OpCode
            {
                get { return OpCode.RTransaction; }
            }
            #endregion
        }

        private class TransactionListDescription : IOpCodeBasedMethodDescription
        {
            private readonly List<TransactionDescription> _transactions;

            public static TransactionListDescription Create(IEnumerable<TransactionDescription> transactions)
            {
                return new TransactionListDescription(transactions);
            }

            private TransactionListDescription(IEnumerable<TransactionDescription> transactions)
            {
                // Transactions are copied into a list once; TransactionCount and the writer both
                // work from this copy.
                _transactions = transactions.ToList();
            }

            public IEnumerable<TransactionDescription> Transactions
            {
                get { return _transactions; }
            }

            public int TransactionCount
            {
                get { return _transactions.Count(); }
            }

            public IMessageWriter CreateMessageWriter()
            {
                return new TransactionListWriter(this);
            }

            #region IOpCodeBasedMessageDescription Members

            public OpCode OpCode
            {
                get { return OpCode.RTxList; }
            }
            #endregion
        }

        //---------------------------------------------------------------------
        //  Message description writers
        //---------------------------------------------------------------------
        private class AsyncMethodWriter : IOpCodeBasedMessageWriter
        {
            private readonly AsyncMethodDescription _asyncMethod;
            public AsyncMethodWriter(AsyncMethodDescription asyncMethod)
            {
                _asyncMethod = asyncMethod;
            }

            /// <summary>
            /// This writer can only be written as a whole message through WriteMessageToHeader; its
            /// length and body cannot be taken for nesting inside another message.
            /// </summary>
            public uint MessageLength
            {
                get { throw new NotSupportedException(); }
            }

            public void WriteMessage(IMessageSerializer serializer)
            {
                throw new NotSupportedException();
            }

            public void WriteMessageToHeader(IWritableMessageHeader headerWriter)
            {
                headerWriter.OpCode = OpCode.RAsyncMethod;
                // The tail is four bytes for the server reference plus the contained method; for
                // example, a 12-byte method gives a 16-byte tail.
                var tailWriter = headerWriter.AllocateTail(4 + _asyncMethod.ContainedMethod.MessageLength);
                tailWriter.WriteSigned32(_asyncMethod.ServerRef, ByteOrder.BigEndian);
                _asyncMethod.ContainedMethod.WriteMessage(tailWriter);
            }
        }

        private class TransactionWriter : IOpCodeBasedMessageWriter
        {
            private readonly TransactionDescription _transaction;
            public TransactionWriter(TransactionDescription transaction)
            {
                _transaction = transaction;
            }

            public uint MessageLength
            {
                get { return GetTailLength(); }
            }

            /// <remarks>
            ///  Fixed area must be 16 bytes, to align with the reservation that the library did for this message.
            /// </remarks>
            private uint GetTailLength()
            {
                // Four 32-bit fields make up these 16 bytes; with two methods of 8 and 20 bytes,
                // the tail is 16 + 8 + 20 = 44.
                const int fixedAreaLength = 16;
                // The per-method lengths are summed and the total is cast back to uint.
                uint transactionMethodListLength = (uint) _transaction.MethodList.Sum(method => method.MessageLength);
                return fixedAreaLength + transactionMethodListLength;
            }

            public void WriteMessage(IMessageSerializer serializer)
            {
                // Field order and widths here must match ExecuteTransaction on the receiving side.
                serializer.WriteSigned32(_transaction.TransactionId, ByteOrder.BigEndian);
                serializer.WriteSigned32(_transaction.LockUi ? 1 : 0, ByteOrder.BigEndian);
                serializer.WriteSigned32(_transaction.ServerRef.Value, ByteOrder.BigEndian);
                serializer.WriteSigned32(_transaction.MethodCount, ByteOrder.BigEndian);
                foreach (var method in _transaction.MethodList)
                {
                    method.WriteMessage(serializer);
                }
            }

            public void WriteMessageToHeader(IWritableMessageHeader header)
            {
                // The op code comes from the description, which always reports RTransaction.
                header.OpCode = _transaction.OpCode;
                // The tail is allocated at exactly the computed length before writing, so
                // WriteMessage must write precisely GetTailLength bytes.
                var tailWriter = header.AllocateTail(GetTailLength());
                WriteMessage(tailWriter);
            }
        }

        private class TransactionListWriter : IOpCodeBasedMessageWriter
        {
            private readonly TransactionListDescription _transactionList;

            public TransactionListWriter(TransactionListDescription transactionList)
            {
                _transactionList = transactionList;
            }

            /// <summary>
            /// As with AsyncMethodWriter, a transaction list can only be written as a whole
            /// message, not nested.
            /// </summary>
            public uint MessageLength
            {
                get { throw new NotSupportedException(); }
            }

            public void WriteMessage(IMessageSerializer serializer)
            {
                throw new NotSupportedException();
            }

            public void WriteMessageToHeader(IWritableMessageHeader headerWriter)
            {
                headerWriter.OpCode = OpCode.RTxList;
                // Each transaction is written through TransactionWriter.WriteMessage, so no
                // per-transaction op code or header appears inside the list.
                var transactions = _transactionList.Transactions.Select(transaction => new TransactionWriter(transaction)).ToList();
                const int fixedAreaLength = 4;
                // A four-byte count plus each transaction's tail; for two transactions with
                // 24-byte and 16-byte tails, the list tail is 4 + 24 + 16 = 44.
                uint retVal = (uint)(fixedAreaLength + transactions.Sum(writer => writer.MessageLength));
                var tailWriter = headerWriter.AllocateTail(retVal);
                // The count comes first, matching what ExecuteTransactionList reads before
                // looping.
                tailWriter.WriteSigned32(_transactionList.TransactionCount, ByteOrder.BigEndian);
                foreach (var transaction in transactions)
                {
                    transaction.WriteMessage(tailWriter);
                }
            }
        }
    }
}
