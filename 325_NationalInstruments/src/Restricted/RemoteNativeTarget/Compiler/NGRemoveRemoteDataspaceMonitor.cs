using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// Async method message for MethodId.NGRemoveRemoteDataspaceMonitor: stops the remote end's updates of the front panel's data. It has no arguments.
    /// </summary>
    internal class NGRemoveRemoteDataspaceMonitor : AbstractAsyncMethodBasedMethodDescription
    {
        public NGRemoveRemoteDataspaceMonitor()
            : base(MethodId.NGRemoveRemoteDataspaceMonitor)
        {
        }

        protected override IMessageWriter CreateMessageWriterCore()
        {
            return TrivialAsyncMethodBasedMessageWriter.Instance;
        }
    }
}
