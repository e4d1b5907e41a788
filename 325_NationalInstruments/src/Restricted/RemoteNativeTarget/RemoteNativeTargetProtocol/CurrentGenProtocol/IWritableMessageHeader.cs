using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;
using OpCode = NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol.OpCode;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol
{
    /// <summary>
    /// Assigns language identifiers to UI strings to specify the translation to get.
    /// </summary>
    public enum LvLanguage : uint
    {
        /// <summary>
        /// The numbers are not contiguous because they are language identifiers agreed with the
        /// target, so every explicit value must be kept exactly as it is.
        /// </summary>
        English = 0,                // English       (EN_US of LV English language code package)
        French = 1,                 // French        (FR_FR of LV French language code package)
        German = 3,                 // German        (DE_DE of LV German language code package)
        Japanese = 14,              // Japanese      (JP_JP of LV Japanese language code package)
        Korean = 23,                // Korean        (KO_KR of LV Korean language code package)
        ChineseSimplified = 33,     // Chinese Simple(US_CH for LV CN Language code package is zero zero one 000)
        /// <summary>
        /// Unknown is given its own value and is treated as English.
        /// </summary>
        Unknown = 34,               // Default Language is English
    }

    /// <summary>
    /// Provides access to header data in a message that can only write to the header or the union of the header.
    /// "Writable Header" and "Union" objects are mutually exclusive. A combined
    /// message is  a self-contained message with a header and then a union of
    /// data following it. If the Union's placeholder value is zero, the message
    /// ends immediately after <see cref="IWritableMessageHeader"/> only
    /// (an Ack is such a message).
    /// This common header hides all optional elements for performance.
    /// </summary>
    public interface IWritableMessageHeader
    {
        /// <summary>
        /// Byte order that every multi-byte field in this header, and in the serializers it
        /// returns, is written with; the reader must decode the message with the same order.
        /// </summary>
        ByteOrder ByteOrder { get; }

        /// <summary>
        /// Writes the message type to the header.
        /// </summary>
        OpCode OpCode { set; }

        /// <summary>
        /// Writes <see cref="ServerChannelId"/> to the header.
        /// </summary>
        int ServerChannelId { set; }

        /// <summary>
        /// Writes the sequence number to the header.
        /// </summary>
        uint RequestorMessageSequenceNumber { set; }

        /// <summary>
        /// Writes the error identifier to the header.
        /// </summary>
        int ErrorCode { set; }

        /// <summary>
        /// Writes the extended data to the next location in the message.
        /// </summary>
        int ExtendedData { set; }

        /// <summary>
        /// Writes the Client LabVIEW context to the next location in the message.
        /// </summary>
        int ClientLvContextId { set; }

        /// <summary>
        /// Writes the Server's LabVIEW context to the next location in the message.
        /// </summary>
        int ServerLvContextId { set; }

        /// <summary>
        /// Allocates a tail of the specified length for the message, returning
        /// a serializer to which data can be written.
        /// </summary>
        /// <param name="tailMessageLength">The length for the tail.</param>
        /// <returns>A <see cref="IMessageSerializer"/> to which data can be
        /// written for the message body.</returns>
        IMessageSerializer AllocateTail(uint tailMessageLength);

        /// <summary>
        /// Gets the serializer to which the message body can be written.
        /// </summary>
        /// <returns>A serializer for the message body.</returns>
        IMessageSerializer GetUnionSerializer();
    }
}
