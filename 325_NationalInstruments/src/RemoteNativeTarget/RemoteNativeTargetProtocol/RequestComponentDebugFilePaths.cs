/*
 * Describes the RequestComponentDebugFilePaths protocol method. The constructor binds it to its
 * method id, and CreateMessageWriterCore returns the shared TrivialAsyncMethodBasedMessageWriter
 * instance rather than building a writer for each call.
 */
using System.Collections.Concurrent;
using System.IO.Ports;
using Renci.SshNet;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;

namespace NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Message descriptor which supports the RequestComponentDebugFilePaths method on an <see cref="IRemoteNativeTargetProtocolService"/>.
    /// </summary>
    internal class RequestComponentDebugFilePaths : AbstractAsyncMethodBasedMethodDescription
    {
        public RequestComponentDebugFilePaths() : base(MethodId.RequestComponentDebugFilePaths)
        {
        }

        protected override IMessageWriter CreateMessageWriterCore()
        {
            return TrivialAsyncMethodBasedMessageWriter.Instance;
        }
    }

}
