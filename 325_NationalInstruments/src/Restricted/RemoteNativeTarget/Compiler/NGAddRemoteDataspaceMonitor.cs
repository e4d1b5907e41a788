using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// Async method message for MethodId.NGAddRemoteDataspaceMonitor: starts the remote end's updates of the front panel's data. It has no arguments.
    /// </summary>
    internal class NGAddRemoteDataspaceMonitor : AbstractAsyncMethodBasedMethodDescription
    {
        public NGAddRemoteDataspaceMonitor()
            : base(MethodId.NGAddRemoteDataspaceMonitor)
        {
        }

        protected override IMessageWriter CreateMessageWriterCore()
        {
            return TrivialAsyncMethodBasedMessageWriter.Instance;
        }
    }
}
