using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol
{
    /// <summary>
    /// Provides access to header data in a message that can only read the header or the tail, but never the combined message.
    /// The Read-Only Header check provides a performance boost by
    /// hiding all optional elements.
    /// </summary>
    public interface IReadableMessageHeader
    {
        /// <summary>
        /// Gets the type of byte ordering used by the message.
        /// </summary>
        ByteOrder ByteOrder { get; }

        /// <summary>
        /// Gets the message sequence number.
        /// </summary>
        uint SequenceNumber { get; }

        /// <summary>
        /// Gets the message type.
        /// </summary>
        OpCode OpCode { get; }

        /// <summary>
        /// Gets the server channel ID.
        /// </summary>
        int ServerChannelId { get; }

        /// <summary>
        /// Gets the message sequence number associated with the original submitted message.
        /// </summary>
        uint RequestorMessageSequenceNumber { get; }

        /// <summary>
        /// Gets the error identifier.
        /// </summary>
        int ErrorCode { get; }

        /// <summary>
        /// Gets the receivers client-defined extended data.
        /// </summary>
        int ExtendedData { get; }

        /// <summary>
        /// Gets the client LabVIEW context ID.  This is the DWord portion of the LVRefnum that identifies the instance of
        /// the minimum
        /// <!-- GOTO @ref chart "MessageProcessCycle" "Message Processing Cycle" for more information. -->
        /// to look it up.
        /// </summary>
        int ClientLvContextId { get; }

        /// <summary>
        /// Gets the server's LabVIEW context ID. This is the DWord portion of the LVRefnum that identifies the instance of
        /// the application to execute the method as, and is acquired on receipt
        /// of an <see cref="OpCode.ExecComplete"/> responsive messageyMessage.
        /// The members <see cref="ClientLvContextId"/>, <see cref="ServerLvContextId"/>
        /// and <see cref="ServerChannelId"/> comprise a referral chain.
        /// </summary>
        int ServerLvContextId { get; }

        /// <summary>
        /// Gets the length of the message to be provided through the
        /// result of <see cref="GetTailDeserializer"/> in bytes.
        /// </summary>
        uint TailMessageLength { get; }

        /// <summary>
        /// Gets the message serializer for all data after the header.
        /// </summary>
        /// <returns>An <see cref="IMessageDeserializer"/> for reading the remaining
        /// contents of the body of the message body.</returns>
        IMessageDeserializer GetTailDeserializer();
        
        /// <summary>
        /// Gets the message serializer(s).
        /// </summary>
        /// <returns>An <see cref="IMessageDeserializer"/> for
        /// reading the message body assuming the message contains no tail. The <see cref="OpCode.Ack"/> message
        /// occupies an external message field with the same name as its internal opCode,
        /// implying that "None"- no message body- is valid.</returns>
        IMessageDeserializer GetUnionDeserializer();
    }
}
