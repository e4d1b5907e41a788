using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// Async method message for MethodId.NGGetTopLevelCallerVI: asks the remote end for the running top-level caller of the VI (answered by NGGetTopLevelCallerVIAck). It has no arguments.
    /// </summary>
    internal class GetTopLevelCallerVI : AbstractAsyncMethodBasedMethodDescription
    {
        public GetTopLevelCallerVI()
            : base(MethodId.NGGetTopLevelCallerVI)
        {
        }

        protected override IMessageWriter CreateMessageWriterCore()
        {
            return TrivialAsyncMethodBasedMessageWriter.Instance;
        }
    }
}
