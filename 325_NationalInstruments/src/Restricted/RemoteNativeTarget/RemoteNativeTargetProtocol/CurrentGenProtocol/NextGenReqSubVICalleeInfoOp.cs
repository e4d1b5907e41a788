/*
 * Describes a protocol request that consists only of the NextGenSubVICalleeInfo opcode and has no
 * fields of its own. Its message writer comes from the trivial opcode-based writer, and the caller
 * owns and disposes that writer.
 */
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.RemoteNativeTarget.Resources;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol
{
    internal class NextGenReqSubVICalleeInfoOp : IOpCodeBasedMethodDescription
    {
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = Constants.ResponsibilityTransferredToCaller)]
        public IMessageWriter CreateMessageWriter()
        {
            return TrivialOpCodeBasedMessageWriter.Create(this);
        }

        public OpCode OpCode => OpCode.NextGenSubVICalleeInfo;
    }
}
