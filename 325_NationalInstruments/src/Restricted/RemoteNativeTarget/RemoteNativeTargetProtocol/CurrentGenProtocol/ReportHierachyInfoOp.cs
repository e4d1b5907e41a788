/*
 * Describes a protocol method made of the ReportHierarchyInfo opcode alone. The class holds no
 * data, so its writer comes from the trivial opcode-based writer, and disposing that writer is
 * left to the caller, as the suppressed CA2000 warning records.
 */
using System.Diagnostics.CodeAnalysis;
using System.Security.Cryptography;
using NationalInstruments.Core;
using NationalInstruments.Restricted.RemoteNativeTarget.Resources;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;


namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol
{
    internal class ReportHierachyInfoOp : IOpCodeBasedMethodDescription
    {
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = Constants.ResponsibilityTransferredToCaller)]
        public IMessageWriter CreateMessageWriter()
        {
            return TrivialOpCodeBasedMessageWriter.Create(this);
        }

        public OpCode OpCode => OpCode.ReportHierarchyInfo;
    }
}
