/*
 * Reads incoming debug async messages from the target and turns each one into a deferred Action
 * that calls RemoteDebugMediator. All reading from the message happens inside UnflattenCore, and
 * the mediator is called only when the returned action is invoked. Each case must consume exactly
 * its method's bytes in wire order, even for methods that are ignored. DebugSync reuses the
 * EnQPendingNode case recursively, chaining the actions it returns.
 */
using System;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol.Execution;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    internal class DebugAsyncMethodBasedMethodBuilder : BaseAsyncMethodBuilder
    {
        private readonly RemoteDebugMediator _debugMediator;

        public DebugAsyncMethodBasedMethodBuilder(RemoteDebugMediator debugMediator)
        {
            // A null mediator is rejected here, so the lambdas below can call it without checking.
            Verifier.VerifyArgumentIsNotNull(debugMediator, "debugMediator");
            _debugMediator = debugMediator;
        }

        protected override Action UnflattenCore(MethodId methodId, IMessageDeserializer message)
        {
            switch (methodId)
            {
                case MethodId.ShowBreakNodeIdx:
                {
                    var nodeIndex = new DebugIndex(message.ReadSigned32(ByteOrder.BigEndian));

                    // A nonzero flag means a normal breakpoint and zero means a node breakpoint.
                    var breakObjectType = message.ReadSigned32(ByteOrder.BigEndian) != 0 ? BreakObjectType.NormalBreakpoint : BreakObjectType.NodeBreakpoint;

                    return () => _debugMediator.OnShowBreakNodeIndex(nodeIndex, breakObjectType);
                }

                case MethodId.ChangeDebugState:
                {
                    var mask = (DebugState)message.ReadSigned32(ByteOrder.BigEndian);
                    // Reads the inverse of the writer's encoding: nonzero becomes Clear and 0
                    // becomes Set.
                    var status = (message.ReadSigned32(ByteOrder.BigEndian) != 0) ? FlagStatus.Clear : FlagStatus.Set;

                    return () => _debugMediator.OnChangeDebugState(mask, status);
                }

                case MethodId.EnQPendingNode:
                {
                    // PendingNode reads its own fields from the message, advancing the read
                    // position.
                    var pendingNode = new PendingNode(message);
                    return () =>  _debugMediator.OnEnQPendingNode(pendingNode);
                }

                case MethodId.ChangeUserBreakpoints:
                {
                    // Skip over the contents of the message; nothing is done for it.
                    message.AdvanceReadPosition(12);
                    return () => { };
                }

                case MethodId.StartHiliting:
                {
                    var lastNodeIndex = new DebugIndex(message.ReadSigned32(ByteOrder.BigEndian));
                    return () =>  _debugMediator.OnStartHighlighting(lastNodeIndex);
                }

                case MethodId.SubVICall:
                {
                    // Any nonzero value counts as true.
                    var startUp = Convert.ToBoolean(message.ReadSigned32(ByteOrder.BigEndian));
                    var callerNodeIndex = new DebugIndex(message.ReadSigned32(ByteOrder.BigEndian));
                    // The three fields are read in wire order (startUp, caller node index, caller
                    // VI id), but they are passed to the mediator in a different order.
                    var callerServerVIID = new ServerVIIdentifier(message.ReadSigned32(ByteOrder.BigEndian));

                    return () =>  _debugMediator.OnSubVICall(callerServerVIID, callerNodeIndex, startUp);
                }

                case MethodId.Fire:
                {
                    var count = message.ReadSigned32(ByteOrder.BigEndian);
                    // Each queue element index takes 4 bytes and is skipped; a zero or negative
                    // count skips nothing.
                    for (int i = 0; i < count; i++)
                    {
                        message.AdvanceReadPosition(4);
                    }

                    // The queue element indexes are skipped; nothing is done for this message.
                    return () => { };
                }

                case MethodId.UpdateProbeValue:
                {
                    var signalIndex = new SignalIndex(message.ReadSigned32(ByteOrder.BigEndian));

                    var byteCount = message.ReadSigned32(ByteOrder.BigEndian);
                    // The byte count read just before sets the size of the flattened probe data.
                    var flattenedDataBuffer = message.ReadBytes(byteCount);

                    return () => _debugMediator.OnUpdateProbeValue(new SignalValue(signalIndex, flattenedDataBuffer));
                }

                case MethodId.DebugSync:
                {
                    var mask = (DebugState)message.ReadSigned32(ByteOrder.BigEndian);

                    // Starts as a no-op so the pending-node actions can be added to it with +=.
                    Action retVal = () => { };

                    var count = message.ReadSigned32(ByteOrder.BigEndian);


                    // Skips count bytes of data that this handler does not use.
                    message.AdvanceReadPosition(count);

                    // enq pending nodes
                    var noOfPendingNode = message.ReadSigned32(ByteOrder.BigEndian);

                    for(int i = 0; i < noOfPendingNode; i++)
                    {
                        var action = UnflattenCore(MethodId.EnQPendingNode, message);
                        // Delegate combination keeps the order of addition, so pending nodes are
                        // enqueued in the order they were received.
                        retVal += action;
                    }

                    // Added last, so the debug state changes only after every pending node has
                    // been enqueued.
                    retVal += () => _debugMediator.OnChangeDebugState(mask, FlagStatus.Set);

                    return retVal;
                }

                default:
                {
                    // Any unhandled method id raises an exception instead of leaving the message
                    // partly read.
                    throw new ArgumentException("unsupported async method " + methodId);
                }
            }
        }
    }
}
