/*
 * Writes the payload of a ChangeDebugState request as two big-endian 32-bit values: the debug
 * state first, then the flag status.
 */
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    internal class ChangeDebugStateMethodWriter : IMessageWriter
    {
        private readonly ChangeDebugStateOp _changeDebugStateOp;

        public ChangeDebugStateMethodWriter(ChangeDebugStateOp changeDebugStateOp)
        {
            _changeDebugStateOp = changeDebugStateOp;
        }

        public uint MessageLength
        {
            get
            {
                // Two 32-bit fields, which must match the two writes in WriteMessage.
                return 2 * SerializationHelpers.TypeSizes.SizeOfInt32;
            }
        }

        public void WriteMessage(IMessageSerializer serializer)
        {
            serializer.WriteSigned32((int)_changeDebugStateOp.State, ByteOrder.BigEndian);
            // The status is inverted on the wire: Set becomes 0 and Clear becomes 1, the same
            // mapping the debug builder uses when it reads this method.
            serializer.WriteSigned32((_changeDebugStateOp.Status == FlagStatus.Set) ? 0 : 1, ByteOrder.BigEndian);
        }
    }
}
