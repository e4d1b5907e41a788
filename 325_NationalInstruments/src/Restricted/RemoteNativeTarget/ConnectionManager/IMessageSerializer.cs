/*
 * Writes values in order into an outgoing message buffer and mirrors the reading methods of
 * IMessageDeserializer. Every multi-byte write takes a ByteOrder on each call, which a caller can
 * take from IWritableMessageHeader.ByteOrder.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;

namespace NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager
{
    /// <summary>
    /// Writes values into a message buffer.
    /// </summary>
    public interface IMessageSerializer
    {
        void AdvanceWritePosition(int count);

        void AdvanceWritePositionToNextAlignedOffset(int alignment);

        void WriteByte(byte value);

        void WriteBytes(byte[] value);

        void CopyFromAnotherBuffer(IMessageDeserializer deserializer);

        void CopyFromAnotherBuffer(IMessageDeserializer deserializer, int count);

        void WriteSigned16(short value, ByteOrder byteOrder);

        void WriteUnsigned16(ushort value, ByteOrder byteOrder);

        void WriteSigned32(int value, ByteOrder byteOrder);

        void WriteUnsigned32(uint value, ByteOrder byteOrder);

        void WriteSigned64(long value, ByteOrder byteOrder);

        void WriteUnsigned64(ulong value, ByteOrder byteOrder);

        /// <summary>
        /// writeItem takes one value and a ByteOrder, so a method group such as WriteSigned32
        /// matches Action&lt;int, ByteOrder&gt; directly.
        /// </summary>
        void WriteArray<T>(IEnumerable<T> values, ByteOrder byteOrder, Action<T, ByteOrder> writeItem);

        void WritePascalEncodedString(string value);

        void WritePascalEncodedStringWith256ByteFixedSize(string value);

        void WriteConcatenatedPascalEncodedStringArray(IEnumerable<string> values, ByteOrder byteOrder);

        void WriteLabVIEWEncodedString(string value, ByteOrder byteOrder);

        /// <summary>
        /// The string overload has no reading counterpart with a string result, because
        /// IMessageDeserializer.ReadQualifiedName returns ExtendedQualifiedName.
        /// </summary>
        void WriteQualifiedName(string name);

        void WriteCompilableDefinitionName(CompilableDefinitionName name);

        void WriteQualifiedName(ExtendedQualifiedName name);

        /// <summary>
        /// The string overload has no reading counterpart with a string result, because
        /// IMessageDeserializer.ReadLabVIEWPath returns SerializableLvPath.
        /// </summary>
        void WriteLabVIEWPath(string path);

        void WriteLabVIEWPath(SerializableLvPath path);
    }
}
