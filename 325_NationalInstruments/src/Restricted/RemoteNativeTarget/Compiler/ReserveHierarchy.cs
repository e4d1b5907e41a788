/*
 * Async method description that sends the ReserveHierarchy method id and has no writer of its own.
 */
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    internal class ReserveHierarchy : AbstractAsyncMethodBasedMethodDescription
    {
        public ReserveHierarchy()
            : base(MethodId.ReserveHierarchy)
        {
        }

        protected override IMessageWriter CreateMessageWriterCore()
        {
            // The trivial writer's static Instance is returned, rather than a new writer on each
            // call.
            return TrivialAsyncMethodBasedMessageWriter.Instance;
        }
    }
}
