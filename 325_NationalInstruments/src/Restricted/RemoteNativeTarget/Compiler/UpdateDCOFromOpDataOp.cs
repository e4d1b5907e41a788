/*
 * Async method description for UpdateDCOFromOpData that carries one RemoteUpdateOpData and hands
 * itself to a dedicated writer, which can read the public Data field.
 */
using Preconditions = NationalInstruments.Verifier;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    internal class UpdateDCOFromOpDataOp : AbstractAsyncMethodBasedMethodDescription
    {
        public readonly RemoteUpdateOpData Data;

        public UpdateDCOFromOpDataOp(RemoteUpdateOpData data)
            : base(MethodId.UpdateDCOFromOpData)
        {
            // Null is rejected up front, so the writer never sees a null Data; readonly keeps it
            // fixed after construction.
            Preconditions.VerifyArgumentIsNotNull(data, nameof(data));
            Data = data;
        }

        protected override IMessageWriter CreateMessageWriterCore()
        {
            return new UpdateDCOFromOpDataOpMethodWriter(this);
        }
    }
}
