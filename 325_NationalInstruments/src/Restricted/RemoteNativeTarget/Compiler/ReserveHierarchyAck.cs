/*
 * Async method description for the ReserveHierarchyAck method id. Like ReserveHierarchy, it holds
 * no data and returns the trivial writer's static Instance.
 */
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    internal class ReserveHierarchyAck : AbstractAsyncMethodBasedMethodDescription
    {
        /// <summary>
        /// The method id is the only value passed to the base.
        /// </summary>
        public ReserveHierarchyAck()
            : base(MethodId.ReserveHierarchyAck)
        {
        }

        protected override IMessageWriter CreateMessageWriterCore()
        {
            return TrivialAsyncMethodBasedMessageWriter.Instance;
        }
    }
}
