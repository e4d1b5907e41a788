/*
 * Async method description whose method id is GoPrivate. It holds no data and returns the trivial
 * writer's static Instance.
 */
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    internal class StartRunOp : AbstractAsyncMethodBasedMethodDescription
    {
        /// <summary>
        /// The class name and the method id differ; the id sent is GoPrivate.
        /// </summary>
        public StartRunOp()
            : base(MethodId.GoPrivate)
        {
        }

        protected override IMessageWriter CreateMessageWriterCore()
        {
            return TrivialAsyncMethodBasedMessageWriter.Instance;
        }
    }
}
