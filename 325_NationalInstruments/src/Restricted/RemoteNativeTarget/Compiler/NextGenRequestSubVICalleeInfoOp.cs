/*
 * Describes the NextGenSubVICalleeInfo request purely by its opcode and leaves serialization to
 * TrivialOpCodeBasedMessageWriter.Create.
 */
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    internal class NextGenRequestSubVICalleeInfoOp : IOpCodeBasedMethodDescription
    {
        public OpCode OpCode { get { return OpCode.NextGenSubVICalleeInfo; } }

        public IMessageWriter CreateMessageWriter()
        {
            return TrivialOpCodeBasedMessageWriter.Create(this);
        }
    }
}
