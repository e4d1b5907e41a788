/*
 * Writes an acknowledgement message entirely into the message header. The static factory wraps an
 * ack method description, and WriteMessageToHeader copies its op code, requestor sequence number
 * and extended data into the header writer. No body is written, so MessageLength is zero and
 * header-less serialization through WriteMessage throws.
 */
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;
using System;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    internal class ProtocolAckOpCodeBasedMessageWriter : CurrentGenProtocol.IOpCodeBasedMessageWriter
    {
        readonly IOpCodeBasedAckMethodDescription _method;

        public static CurrentGenProtocol.IOpCodeBasedMessageWriter Create(IOpCodeBasedAckMethodDescription method)
        {
            return new ProtocolAckOpCodeBasedMessageWriter(method);
        }

        private ProtocolAckOpCodeBasedMessageWriter(IOpCodeBasedAckMethodDescription method)
        {
            _method = method;
        }

        /// <summary>
        /// Zero because every field of the ack travels in the header.
        /// </summary>
        public uint MessageLength => 0;

        public void WriteMessage(IMessageSerializer serializer)
        {
            throw new NotImplementedException("ProtocolAckOpCodeBasedMessageWriter does not support header-less serialization");
        }

        public void WriteMessageToHeader(CurrentGenProtocol.IWritableMessageHeader headerWriter)
        {
            headerWriter.OpCode = _method.OpCode;
            headerWriter.RequestorMessageSequenceNumber = _method.RequestorMessageSequenceNumber;
            headerWriter.ExtendedData = _method.ExtendedData;
        }
    }
}
