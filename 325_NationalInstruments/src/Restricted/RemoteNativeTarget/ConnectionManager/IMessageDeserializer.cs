/*
 * Reads values in order from a received message buffer. The Advance methods move a read position,
 * and UnreadData gives the bytes left after it. Every multi-byte read takes a ByteOrder on each
 * call, so a caller can pass the order that a message header reports.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;

namespace NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager
{
    /// <summary>
    /// Reads values from a message buffer.
    /// </summary>
    public interface IMessageDeserializer
    {
        /// <summary>
        /// Gets the number of bytes that have not been read yet.
        /// </summary>
        int UnreadData { get; }

        void AdvanceReadPosition(int count);

        void AdvanceReadPositionToNextAlignedOffset(int alignment);

        byte ReadByte();

        byte[] ReadBytes(int count);

        void ReadBytes(byte[] destination, int index, int count);

        /// <summary>
        /// Writes into the given serializer, the reverse direction of
        /// IMessageSerializer.CopyFromAnotherBuffer.
        /// </summary>
        void CopyToAnotherBuffer(IMessageSerializer serializer);

        void CopyToAnotherBuffer(IMessageSerializer serializer, int count);

        short ReadSigned16(ByteOrder byteOrder);

        ushort ReadUnsigned16(ByteOrder byteOrder);

        int ReadSigned32(ByteOrder byteOrder);

        uint ReadUnsigned32(ByteOrder byteOrder);

        long ReadSigned64(ByteOrder byteOrder);

        ulong ReadUnsigned64(ByteOrder byteOrder);

        /// <summary>
        /// readItem takes a ByteOrder and returns one element, so a method group such as
        /// ReadSigned32 fits it directly.
        /// </summary>
        IList<T> ReadArray<T>(ByteOrder byteOrder, Func<ByteOrder, T> readItem);

        string ReadPascalEncodedString();

        string ReadPascalEncodedStringWith256ByteFixedSize();

        IList<string> ReadConcatenatedPascalEncodedStringArray(ByteOrder byteOrder);

        string ReadLabVIEWEncodedString(ByteOrder byteOrder);

        ExtendedQualifiedName ReadQualifiedName();

        CompilableDefinitionName ReadCompilableDefinitionName();

        SerializableLvPath ReadLabVIEWPath();
    }
}
