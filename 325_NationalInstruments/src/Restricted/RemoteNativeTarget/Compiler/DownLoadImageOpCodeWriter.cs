/*
 * Serializes a download-image request into a message header: the opcode goes into the header, and
 * a tail receives metadata followed by the built package's binary. TailSize and MetadataSize
 * compute the byte count up front because AllocateTail needs the full size before any byte is
 * written.
 */
using System;
using NationalInstruments.Compiler;
using NationalInstruments.NativeTarget;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    internal class DownLoadImageOpCodeWriter : IOpCodeBasedMessageWriter
    {
        private readonly DownLoadImageOp _method;
        public DownLoadImageOpCodeWriter(DownLoadImageOp method)
        {
            _method = method;
        }

        public uint MessageLength
        {
            get { throw new NotImplementedException("OpCode based builders do not know their message length"); }
        }

        public void WriteMessage(IMessageSerializer serializer)
        {
            throw new NotImplementedException("OpCode based builders cannot serialize themselves");
        }

        /// <summary>
        /// Counts the metadata length prefix, the metadata itself, the package length prefix and
        /// the package bytes; for example, a 20-byte identity and a 100-byte package give 4 + 24 +
        /// 4 + 100 = 132.
        /// </summary>
        private uint TailSize
        {
            get
            {
                return sizeof(uint) + MetadataSize +
                    sizeof(uint) + (uint)_method.BuiltPackage.GetBinary().Length;
            }
        }

        private uint MetadataSize
        {
            get
            {
                return _method.Identity.GetTotalFlattenedBinarySizeForRTProtocol()
                    + sizeof(uint);
            }
        }

        public void WriteMessageToHeader(IWritableMessageHeader headerWriter)
        {
            headerWriter.OpCode = _method.OpCode;
            byte[] packageBytes = _method.BuiltPackage.GetBinary();
            IMessageSerializer copyingSerializer = headerWriter.AllocateTail(TailSize);
            // The prefix counts the identity name plus a four-byte slot, which the object-type
            // encoding written next must fill for the tail size to balance.
            copyingSerializer.WriteUnsigned32(MetadataSize, ByteOrder.BigEndian);
            copyingSerializer.WriteCompilableDefinitionName(_method.Identity);
            copyingSerializer.WriteBytes(_method.BuiltPackage.ObjType.ToRuntimeEngineEncoding());
            copyingSerializer.WriteSigned32(packageBytes.Length, ByteOrder.BigEndian);
            copyingSerializer.WriteBytes(packageBytes);
        }
    }
}
