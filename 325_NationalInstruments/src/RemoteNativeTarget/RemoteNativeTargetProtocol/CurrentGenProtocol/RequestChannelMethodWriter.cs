/*
 * Serializes a RequestChannel message into a message header: it sets the opcode, allocates a tail
 * sized for two LabVIEW-encoded strings, then writes the identity followed by the service name,
 * both big-endian. Only this header path is supported; the length and plain-serializer members
 * throw.
 */
using System;
using NationalInstruments.Core;
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;

namespace NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol
{
    internal class RequestChannelMethodWriter : IOpCodeBasedMessageWriter, IMessageWriter
    {
        #region Fields
        private readonly string _identity;
        private readonly string _serviceName;
        #endregion Fields

        public RequestChannelMethodWriter(string identity, RemoteObjectServiceId service)
        {
            _identity = identity;
            // The service is turned into its string form once, so the size calculation and the
            // write use the same text.
            _serviceName = service.ToString();
        }

        public uint MessageLength
        {
            get { throw new NotSupportedException("OpCode based builders do not know their message length"); }
        }

        public void WriteMessage(IMessageSerializer serializer)
        {
            throw new NotSupportedException();
        }

        public void WriteMessageToHeader(IWritableMessageHeader headerWriter)
        {
            headerWriter.OpCode = OpCode.RequestChannel;
            // The tail size is the sum of both strings' encoded sizes, so any change to what is
            // written here must be matched in CalculateTailLength.
            var tailSerializer = headerWriter.AllocateTail(CalculateTailLength());

            tailSerializer.WriteLabVIEWEncodedString(_identity, ByteOrder.BigEndian);
            tailSerializer.WriteLabVIEWEncodedString(_serviceName, ByteOrder.BigEndian);
        }

        private uint CalculateTailLength()
        {
            return (uint) (SerializationHelpers.GetLabVIEWEncodingRequiredSize(_identity) +
                   SerializationHelpers.GetLabVIEWEncodingRequiredSize(_serviceName));
        }
    }
}
