/*
 * Describes the close-instrument request by its op code and gets its message writer from the
 * trivial op-code writer factory.
 */
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    internal class CloseInstrumentOp : IOpCodeBasedMethodDescription
    {
        public OpCode OpCode => OpCode.CloseInstrument;

        public IMessageWriter CreateMessageWriter()
        {
            // There is no dedicated writer class here; the factory is handed this description
            // itself.
            return TrivialOpCodeBasedMessageWriter.Create(this);
        }
    }
}
