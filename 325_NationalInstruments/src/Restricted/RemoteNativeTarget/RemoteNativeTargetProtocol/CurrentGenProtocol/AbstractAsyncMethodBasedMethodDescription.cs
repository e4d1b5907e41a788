/*
 * Base for method descriptions whose messages are framed by StandardAsyncMethodWriter. A subclass
 * supplies only the payload writer through CreateMessageWriterCore. CreateMessageWriter wraps that
 * writer so the message starts with the method id and a zero 32-bit field, both big-endian, which
 * adds 8 bytes to the payload length.
 */
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol
{
    internal abstract class AbstractAsyncMethodBasedMethodDescription : IMethodDescription
    {
        protected AbstractAsyncMethodBasedMethodDescription(MethodId id)
            : this(id, true)
        { }

        protected AbstractAsyncMethodBasedMethodDescription(MethodId id, bool validateEnum)
        {
            _methodId = id;
        }

        public MethodId MethodId
        {
            get { return this._methodId; }
        }

        public IMessageWriter CreateMessageWriter()
        {
            // CreateMessageWriterCore runs again on every call, so each send gets a freshly built
            // writer chain.
            return new StandardAsyncMethodWriter((int) _methodId, CreateMessageWriterCore());
        }

        protected abstract IMessageWriter CreateMessageWriterCore();

        private readonly MethodId _methodId;
    }
}
