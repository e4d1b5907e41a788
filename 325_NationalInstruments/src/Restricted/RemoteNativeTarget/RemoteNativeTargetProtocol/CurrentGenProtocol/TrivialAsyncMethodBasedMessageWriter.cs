/*
 * A stateless, empty message body. One shared instance reports zero length and writes nothing.
 * Wrapped in StandardAsyncMethodWriter, it yields a message made only of that writer's 8 header
 * bytes.
 */
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol
{
    internal class TrivialAsyncMethodBasedMessageWriter : IMessageWriter
    {
        private TrivialAsyncMethodBasedMessageWriter() { }
        /// <summary>
        /// The private constructor leaves this as the only instance; it has no fields, so one
        /// object serves every message.
        /// </summary>
        private static readonly TrivialAsyncMethodBasedMessageWriter _instance = new TrivialAsyncMethodBasedMessageWriter();
        public static IMessageWriter Instance { get { return _instance; } }

        #region IMessageWriter methods

        public uint MessageLength
        {
            get { return 0; }
        }

        public void WriteMessage(IMessageSerializer serializer) { }

        #endregion
    }
}
