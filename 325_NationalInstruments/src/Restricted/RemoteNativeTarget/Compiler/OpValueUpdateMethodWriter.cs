/*
 * Serializes an OpValueUpdate body as two big-endian 32-bit values: the DcoIndex and the
 * ForceUpdate flag encoded as 1 or 0.
 */
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    internal class OpValueUpdateMethodWriter : IMessageWriter
    {
        private readonly OpValueUpdate _asyncMethod;

        public OpValueUpdateMethodWriter(OpValueUpdate asyncMethod)
        {
            _asyncMethod = asyncMethod;
        }
        public uint MessageLength
        {
            // 8 is two 4-byte integers, matching the two writes in WriteMessage.
            get { return 8; }
        }

        public void WriteMessage(IMessageSerializer serializer)
        {
            serializer.WriteSigned32(_asyncMethod.DcoIndex.Value, ByteOrder.BigEndian);
            serializer.WriteSigned32(_asyncMethod.ForceUpdate ? 1 : 0, ByteOrder.BigEndian);
        }
    }
}
