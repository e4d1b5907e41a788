/*
 * Describes an async ChangeDebugState method that carries a DebugState and a FlagStatus. Its
 * message writer, ChangeDebugStateMethodWriter, reads both properties back when the request is
 * serialized.
 */
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    internal class ChangeDebugStateOp : AbstractAsyncMethodBasedMethodDescription
    {
        public ChangeDebugStateOp(DebugState state, FlagStatus status)
            : base(MethodId.ChangeDebugState)
        {
            // Both values are set only here, so the writer sees what the caller passed in.
            State = state;         
            Status = status;
        }

        public DebugState State { get; private set; }
        public FlagStatus Status { get; private set; }

        protected override IMessageWriter CreateMessageWriterCore()
        {
            return new ChangeDebugStateMethodWriter(this);
        }
    }
}
