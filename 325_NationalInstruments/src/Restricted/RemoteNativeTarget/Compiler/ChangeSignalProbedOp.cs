/*
 * Describes an async ChangeSignalProbed method that turns a probe on or off for one signal. It
 * holds the signal and debug indexes, the probe mode, the flag status and whether the probed
 * object is a pending node's signal input. ChangeSignalProbedMethodWriter serializes these
 * properties in a fixed order.
 */
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    internal class ChangeSignalProbedOp : AbstractAsyncMethodBasedMethodDescription
    {
        /// <summary>
        /// The writer reduces this enum to a single 0 or 1 flag on the wire.
        /// </summary>
        public enum ProbedObjectType
        {
            SignalInputOfPendingNode,
            Other
        };

        /// <summary>
        /// All five values are stored unchanged and cannot be altered afterwards, because the
        /// setters are private.
        /// </summary>
        public ChangeSignalProbedOp(SignalIndex signalIndex, DebugIndex signalDebugIndex,  ProbeMode mode, FlagStatus status, ProbedObjectType probedObjectType)
            :base(MethodId.ChangeSignalProbed)
        {
            SignalIndex = signalIndex;
            SignalDebugIndex = signalDebugIndex;
            Mode = mode;
            Status = status;
            ProbedObject = probedObjectType;
        }

        public SignalIndex SignalIndex { get; private set; }
        public DebugIndex SignalDebugIndex { get; private set; }
        public ProbeMode Mode { get; private set; }
        public FlagStatus Status { get; private set; }
        public ProbedObjectType ProbedObject { get; private set; }

        protected override IMessageWriter CreateMessageWriterCore()
        {
            return new ChangeSignalProbedMethodWriter(this);
        }
    }
}
