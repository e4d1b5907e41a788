/*
 * Describes an async ChangeUserBreakpoints method for either a node breakpoint or a signal
 * breakpoint with a JSON condition. The constructor used decides whether SignalIndex is present,
 * and ChangeUserBreakpointsMethodWriter uses that to add the optional fields.
 */
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    internal class ChangeUserBreakpointsOp :AbstractAsyncMethodBasedMethodDescription
    {
        /// <summary>
        /// With this overload SignalIndex stays null and ConditionJsonString stays empty, so only
        /// the three fixed fields are written.
        /// </summary>
        public ChangeUserBreakpointsOp(DebugIndex debugIndex, NodeDebugMode mode, FlagStatus status)
            : base(MethodId.ChangeUserBreakpoints)
        {
            DebugIndex = debugIndex;
            Mode = mode;
            Status = status;
        }

        public ChangeUserBreakpointsOp(DebugIndex debugIndex, NodeDebugMode mode, FlagStatus status, SignalIndex signalIndex, string conditionJsonString)
            : base(MethodId.ChangeUserBreakpoints)
        {
            DebugIndex = debugIndex;
            Mode = mode;
            Status = status;
            SignalIndex = signalIndex;
            // A null condition becomes empty, so the writer can measure and encode it without a
            // null check.
            ConditionJsonString = conditionJsonString ?? string.Empty;
        }

        public DebugIndex DebugIndex { get; private set; }
        public NodeDebugMode Mode { get; private set; }
        public FlagStatus Status { get; private set; }
        public SignalIndex? SignalIndex { get; }
        public string ConditionJsonString { get; } = string.Empty;

        protected override IMessageWriter CreateMessageWriterCore()
        {
            return new ChangeUserBreakpointsMethodWriter(this);
        }
    }
}
