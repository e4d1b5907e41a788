/*
 * Builds an attach request message. WriteMessageToHeader sets the opcode and fills a tail holding
 * the link identity name as a little-endian LabVIEW-encoded string. MessageLength and the
 * allocated tail both come from GetTailLength, so they always report the same size.
 */
using System;
using NationalInstruments.Compiler;
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    internal class AttachMessageWriter : IOpCodeBasedMessageWriter
    {
        private readonly AttachOp _attach;
        public AttachMessageWriter(AttachOp attach)
        {
            _attach = attach;
        }

        /// <summary>
        /// The size is taken from the name's flattened form, so it must match the bytes written for
        /// the converted runtime string below.
        /// </summary>
        private uint GetTailLength()
        {
            return _attach.LinkIdentityName.GetTotalFlattenedBinarySizeForRTProtocol();
        }

        public void WriteMessageToHeader(IWritableMessageHeader headerWriter)
        {
            headerWriter.OpCode = _attach.OpCode;
            headerWriter
                .AllocateTail(GetTailLength())
                .WriteLabVIEWEncodedString(
                    ExtendedQualifiedNameHelper.DfirRootNameToRuntimeString(_attach.LinkIdentityName),
                    ByteOrder.LittleEndian);
        }

        public uint MessageLength
        {
            get { return GetTailLength(); }
        }

        public void WriteMessage(IMessageSerializer serializer)
        {
            throw new NotImplementedException();
        }
    }
}
