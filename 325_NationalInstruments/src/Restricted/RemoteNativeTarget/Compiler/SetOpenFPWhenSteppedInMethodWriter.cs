/*
 * Writes the payload of a SetOpenFPWhenSteppedIn request: the big-endian subVI node debug index
 * followed by a constant zero word.
 */
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    internal class SetOpenFPWhenSteppedInMethodWriter : IMessageWriter
    {
        private readonly SetOpenFPWhenSteppedInOp _setOpenFPWhenSteppedIn;

        public SetOpenFPWhenSteppedInMethodWriter(SetOpenFPWhenSteppedInOp setOpenFPWhenSteppedIn)
        {
            _setOpenFPWhenSteppedIn = setOpenFPWhenSteppedIn;
        }

        public uint MessageLength
        {
            get
            {
                // A literal here, so it has to be kept in step by hand with the two writes in
                // WriteMessage.
                return 8; // subVINodeIndex and dummy autoClose are each 32 bits
            }
        }

        public void WriteMessage(IMessageSerializer serializer)
        {
            // Writes the raw integer inside the DebugIndex.
            serializer.WriteSigned32(_setOpenFPWhenSteppedIn.SubVINodeIndex.Value, ByteOrder.BigEndian);
            serializer.WriteSigned32(0, ByteOrder.BigEndian); // dummy for keeping wire format consistent with the legacy attributeList[0] value.
        }
    }
}
