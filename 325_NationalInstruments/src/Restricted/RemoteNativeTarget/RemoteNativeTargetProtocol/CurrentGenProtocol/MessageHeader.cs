/*
 * Holds one protocol message header: nine 32-bit fields, a 60-byte opaque union area and the
 * declared length of a variable-size tail. SerializeHeaderOnly and DeserializeHeader move these in
 * the same fixed order using the header's ByteOrder. The union and tail live in private
 * MessageBuffers: callers write them through the serializer getters and read them through the
 * deserializer getters, each of which rewinds the buffer first. Before a tail is written,
 * AllocateTail must record its length so the tail buffer is sized and SerializeHeaderAndTail can
 * check it. Reset clears everything so one instance can be reused.
 */
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol
{
    using Core = NationalInstruments.Core;
    internal class MessageHeader : IReadableMessageHeader, IWritableMessageHeader
    {
        /// <summary>
        /// The union bytes are copied raw; only callers decide what they mean.
        /// </summary>
        public const int UnionBufferSize = 60;
        /// <summary>
        /// Nine 4-byte fields (36) plus the 60-byte union plus the 4-byte tail length gives 100, so
        /// any change to the field list must keep this sum.
        /// </summary>
        public const int FlattenedSize = 100; //Needs to match C flattened size.

        public MessageHeader(ByteOrder byteOrder)
        {
           ByteOrder = byteOrder;
        }

        public ByteOrder ByteOrder { get; set; }

        public uint SequenceNumber { get; set; }

        public OpCode OpCode { get; set; }

        public int ServerChannelId { get; set; }

        public uint RequestorMessageSequenceNumber { get; set; }

        public int ErrorCode { get; set; }

        public int ExtendedData { get; set; }

        public int ClientLvContextId { get; set; }

        public int ServerLvContextId { get; set; }

        public uint TailMessageLength { get; private set; }

        public IMessageDeserializer GetTailDeserializer()
        {
            ResetTailBufferForRead();
            return _tailDeserializerBuffer;
        }

        public IMessageDeserializer GetUnionDeserializer()
        {
            ResetUnionBufferForRead();
            return _unionBuffer;
        }

        /// <summary>
        /// The length is stored before the buffer is fetched, because GetTailMessageSerializer
        /// sizes the buffer from TailMessageLength.
        /// </summary>
        public IMessageSerializer AllocateTail(uint tailMessageLength)
        {
            TailMessageLength = tailMessageLength;
            return GetTailMessageSerializer();
        }

        public IMessageSerializer GetUnionSerializer()
        {
            ResetUnionBufferForWrite();
            return _unionBuffer;
        }

        private void ResetUnionBufferForRead()
        {
            // Read position 0 and write position 60 expose the whole union area, so readers and
            // SerializeHeaderOnly always see exactly UnionBufferSize bytes, however many a writer
            // filled.
            _unionBuffer.SetReadAndWritePositions(0, MessageHeader.UnionBufferSize);
        }

        private void ResetUnionBufferForWrite()
        {
            // DeserializeHeader relies on this rewind before it copies the incoming 60 union bytes
            // in.
            _unionBuffer.Reset();
        }

        private void ResetTailBufferForRead()
        {
            // The readable extent is whatever has been written into the tail so far.
            _tailDeserializerBuffer.SetReadAndWritePositions(0, _tailDeserializerBuffer.MessageLength);
        }

        internal IMessage TailDeserializerMessage
        {
            get { return _tailDeserializerBuffer; }
        }

        internal IMessageSerializer GetTailMessageSerializer()
        {
            // The buffer is replaced only when it is too small; otherwise it is reused, so
            // capacity can exceed the tail, for example a 200-byte buffer holding a 50-byte tail.
            if (_tailDeserializerBuffer.Capacity < TailMessageLength)
            {
                _tailDeserializerBuffer = new MessageBuffer((int) TailMessageLength);
            }
            else
            {
                _tailDeserializerBuffer.Reset();
            }
            return _tailDeserializerBuffer;
        }

        /// <summary>
        /// For example, a 24-byte tail gives 124 bytes in total.
        /// </summary>
        public int TotalMessageLengthIncludingTail { get { return FlattenedSize + (int)TailMessageLength; } }

        public void SerializeHeaderAndTail(IMessageSerializer serializer)
        {
            SerializeHeaderOnly(serializer);
            AssertTailBufferLengthIsConsistentWithHeader();
            serializer.CopyFromAnotherBuffer(_tailDeserializerBuffer);
            // Rewinds the tail after the copy so it can still be read through GetTailDeserializer.
            ResetTailBufferForRead();
        }

        private void AssertTailBufferLengthIsConsistentWithHeader()
        {
            // Compares the bytes actually written with the declared length; a mismatch is only
            // logged, and serialization goes on.
            if (_tailDeserializerBuffer.MessageLength != TailMessageLength)
            {
                // This really can't happen, but gives a bit more information in case something odd happens with the buffer
                // to help debug further Bitten by this multiple times during initial development
                Core.Log.ReportError(
                    1486739414,
                    "The tail's actual length ({0}) doesn't match the tail message length declared in the \"{1}\" message header ({2})",
                    _tailDeserializerBuffer.MessageLength,
                    OpCode,
                    TailMessageLength);
            }
        }

        public void SerializeHeaderOnly(IMessageSerializer serializer)
        {
            // The write order must mirror DeserializeHeader field for field.
            serializer.WriteUnsigned32(SequenceNumber, ByteOrder);
            serializer.WriteSigned32((int)OpCode, ByteOrder);
            //Reserved 1
            serializer.WriteSigned32(0, ByteOrder);
            serializer.WriteSigned32(ServerChannelId, ByteOrder);
            serializer.WriteUnsigned32(RequestorMessageSequenceNumber, ByteOrder);
            serializer.WriteSigned32(ErrorCode, ByteOrder);
            serializer.WriteSigned32(ExtendedData, ByteOrder);
            serializer.WriteSigned32(ClientLvContextId, ByteOrder);
            serializer.WriteSigned32(ServerLvContextId, ByteOrder);
            // GetUnionDeserializer rewinds the union, so all 60 bytes are written here.
            serializer.CopyFromAnotherBuffer(GetUnionDeserializer());
            serializer.WriteUnsigned32(TailMessageLength, ByteOrder);
        }

        public void DeserializeHeader(IMessageDeserializer deserializer)
        {
            SequenceNumber = deserializer.ReadUnsigned32(ByteOrder);
            OpCode = (OpCode)deserializer.ReadSigned32(ByteOrder);
            // Skips the reserved field that SerializeHeaderOnly writes as zero.
            deserializer.AdvanceReadPosition(4); //Reserved1.
            ServerChannelId = deserializer.ReadSigned32(ByteOrder);
            RequestorMessageSequenceNumber = deserializer.ReadUnsigned32(ByteOrder);
            ErrorCode = deserializer.ReadSigned32(ByteOrder);
            ExtendedData = deserializer.ReadSigned32(ByteOrder);
            ClientLvContextId = deserializer.ReadSigned32(ByteOrder);
            ServerLvContextId = deserializer.ReadSigned32(ByteOrder);
            deserializer.CopyToAnotherBuffer(GetUnionSerializer(), MessageHeader.UnionBufferSize);
            // Only the tail's length is read here; this method does not fill the tail buffer.
            TailMessageLength = deserializer.ReadUnsigned32(ByteOrder);
        }

        internal void Reset()
        {
            SequenceNumber = 0u;
            OpCode = OpCode.NoOp;
            ServerChannelId = 0;
            RequestorMessageSequenceNumber = 0u;
            ErrorCode = 0;
            ExtendedData = 0;
            ClientLvContextId = 0;
            ServerLvContextId = 0;
            TailMessageLength = 0;
            // The union is zeroed so a reused header does not carry old union bytes, while the
            // tail is only rewound and keeps its capacity.
            _unionBuffer.ResetAndZeroOut();
            _tailDeserializerBuffer.Reset();
        }

        private readonly MessageBuffer _unionBuffer = new MessageBuffer(MessageHeader.UnionBufferSize);
        /// <summary>
        /// Starts empty and is grown by GetTailMessageSerializer once a tail longer than its
        /// capacity is allocated.
        /// </summary>
        private MessageBuffer _tailDeserializerBuffer = MessageBuffer.Empty;
    }
}
