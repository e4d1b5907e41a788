/*
 * Writes a Fire request as a length-prefixed array of big-endian 32-bit queue element indexes.
 */
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    internal class FireMethodWriter : IMessageWriter
    {
        private readonly FireOp _fireOp;

        public FireMethodWriter(FireOp fireOp)
        {
            _fireOp = fireOp;
        }

        public uint MessageLength
        {
            get
            {
                // element count + 1 (to take care of the leading array length DWORD)
                return (uint)((_fireOp.QElementIndexes.Count + 1) * SerializationHelpers.TypeSizes.SizeOfInt32);
            }
        }

        public void WriteMessage(IMessageSerializer serializer)
        {
            // first dword is the length field
            serializer.WriteSigned32(_fireOp.QElementIndexes.Count, ByteOrder.BigEndian);

            // The indexes are written in list order; an empty list writes only the zero count.
            for (int qElementIndex = 0; qElementIndex < _fireOp.QElementIndexes.Count; qElementIndex++)
            {
                serializer.WriteSigned32(_fireOp.QElementIndexes[qElementIndex], ByteOrder.BigEndian);
            }
        }
    }
}
