using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol
{
    /// <remarks>This is public because it is needed by generated method descriptors that may live in a
    /// compiled wire type or in LabVIEW C API code.</remarks>
    public class StandardAsyncMethodWriter : IMessageWriter
    {
        public StandardAsyncMethodWriter(int methodId, IMessageWriter methodWriter)
        {
            _methodId = methodId;
            _methodWriter = methodWriter;
        }

        /// <summary>
        /// For example, a method whose arguments take 12 bytes gives a message length of 20.
        /// </summary>
        public uint MessageLength
        {
            get
            {
                // Length of well-known fields: method id (4 bytes) + tail pointer (4 bytes) = 8.
                return 8u + _methodWriter.MessageLength;
            }
        }

        public void WriteMessage(IMessageSerializer serializer)
        {
            // current generation method calls are always in big endian order
            serializer.WriteSigned32(_methodId, ByteOrder.BigEndian);
            // The tail pointer field is always written as zero.
            serializer.WriteSigned32(0, ByteOrder.BigEndian);
            _methodWriter.WriteMessage(serializer);
        }

        private readonly IMessageWriter _methodWriter;
        private readonly int _methodId;
    }
}
