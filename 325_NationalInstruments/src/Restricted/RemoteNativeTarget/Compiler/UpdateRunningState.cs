/*
 * Describes an UpdateRunningState async method by its MethodId. Its message has no body, so it
 * returns the shared TrivialAsyncMethodBasedMessageWriter.Instance.
 */
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    internal class UpdateRunningState : AbstractAsyncMethodBasedMethodDescription
    {
        public UpdateRunningState()
            : base(MethodId.UpdateRunningState)
        {
        }

        protected override IMessageWriter CreateMessageWriterCore()
        {
            return TrivialAsyncMethodBasedMessageWriter.Instance;
        }
    }
}
