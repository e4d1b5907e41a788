using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Text;

namespace NationalInstruments.NetworkCommunication.LogosXT.DSC
{
    /// <summary>
    /// This class handles the serialization and deserialization of
    /// values. The purpose is to provide a single place to handle
    /// platform differences such as endianness and text encodings.
    /// </summary>
    public static class LittleEndian
    {
        /// <summary>
        /// Deserialization failures raised by this class carry this code through
        /// ExceptionHelpers.SetLabVIEWErrorCode, so callers can tell them apart from other
        /// EndOfStreamExceptions.
        /// </summary>
        const int InsufficientDeserializationDataError = -1967362028;

        /// <summary>The serialization size for the specified <see cref="NationalInstruments.NetworkCommunication.LogosXT.DSC.ISerializable"/>.</summary>
        /// <param name="value">The <see cref="NationalInstruments.NetworkCommunication.LogosXT.DSC.ISerializable"/> to size.</param>
        /// <returns>The serialization size of value.</returns>
        public static int SerializationSize(ISerializable value)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(value, "value");
            return value.SerializationSize;
        }

        /// <summary>
        /// Returns the serialization size for a string using UTF-8 encoding.
        /// </summary>
        /// <param name="value">The string to serialize.</param>
        public static int SerializationSize(string value)
        {
            // UTF-8 size is the 4-byte count prefix plus the encoded bytes. It has to match what
            // Serialize(string, BinaryWriter) writes.
            return StringSerializationSizeCore(value, Encoding.UTF8);
        }

        /// <summary>The serialization size for a <see cref="System.Boolean"/> value.</summary>
        /// <remarks>This has a size of 1 byte.</remarks>
        /// <param name="value">The value of type to size.</param>
        /// <returns>The serialization size of the <see cref="System.Boolean"/>.</returns>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "unused parameters are for typing and are required")]
        public static int SerializationSize(bool value)
        {
            // The value is ignored for every fixed-size type. The overload exists so callers can
            // size any field through the same call as its Serialize overload.
            return 1;
        }

        /// <summary>The serialization size for a <see cref="System.SByte"/> value.</summary>
        /// <remarks>This has a size of 1 byte.</remarks>
        /// <param name="value">The value of type to size.</param>
        /// <returns>The serialization size of the <see cref="System.SByte"/>.</returns>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "unused parameters are for typing and are required")]
        public static int SerializationSize(sbyte value)
        {
            return 1;
        }

        /// <summary>The serialization size for a <see cref="System.Byte"/> value.</summary>
        /// <remarks>This has a size of 1 byte.</remarks>
        /// <param name="value">The value of type to size.</param>
        /// <returns>The serialization size of the <see cref="System.Byte"/>.</returns>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "unused parameters are for typing and are required")]
        public static int SerializationSize(byte value)
        {
            return 1;
        }

        /// <summary>The serialization size for a <see cref="System.Int16"/>.</summary>
        /// <remarks>This has a size of 2 bytes.</remarks>
        /// <param name="value">The value of type to size.</param>
        /// <returns>The serialization size of the <see cref="System.Int16"/>.</returns>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "unused parameters are for typing and are required")]
        public static int SerializationSize(short value)
        {
            return 2;
        }

        /// <summary>The serialization size for a <see cref="System.UInt16"/>.</summary>
        /// <remarks>This has a size of 2 bytes.</remarks>
        /// <param name="value">The value of type to size.</param>
        /// <returns>The serialization size of the <see cref="System.UInt16"/>.</returns>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "unused parameters are for typing and are required")]
        public static int SerializationSize(ushort value)
        {
            return 2;
        }

        /// <summary>The serialization size for a <see cref="System.Int32"/>.</summary>
        /// <remarks>This has a size of 4 bytes.</remarks>
        /// <param name="value">The value of type to size.</param>
        /// <returns>The serialization size of the <see cref="System.Int32"/>.</returns>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "unused parameters are for typing and are required")]
        public static int SerializationSize(int value)
        {
            return 4;
        }

        /// <summary>The serialization size for a <see cref="System.UInt32"/>.</summary>
        /// <remarks>This has a size of 4 bytes.</remarks>
        /// <param name="value">The value of type to size.</param>
        /// <returns>The serialization size of the <see cref="System.UInt32"/>.</returns>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "unused parameters are for typing and are required")]
        public static int SerializationSize(uint value)
        {
            return 4;
        }

        /// <summary>The serialization size for a <see cref="System.Int64"/>.</summary>
        /// <remarks>This has a size of 8 bytes.</remarks>
        /// <param name="value">The value of type to size.</param>
        /// <returns>The serialization size of the <see cref="System.Int64"/>.</returns>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "unused parameters are for typing and are required")]
        public static int SerializationSize(long value)
        {
            return 8;
        }

        /// <summary>The serialization size for a <see cref="System.UInt64"/>.</summary>
        /// <remarks>This has a size of 8 bytes.</remarks>
        /// <param name="value">The value of type to size.</param>
        /// <returns>The serialization size of the <see cref="System.UInt64"/>.</returns>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "unused parameters are for typing and are required")]
        public static int SerializationSize(ulong value)
        {
            return 8;
        }

        /// <summary>The serialization size for a <see cref="System.Single"/>.</summary>
        /// <remarks>This has a size of 4 bytes.</remarks>
        /// <param name="value">The value of type to size.</param>
        /// <returns>The serialization size of the <see cref="System.Single"/>.</returns>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "unused parameters are for typing and are required")]
        public static int SerializationSize(float value)
        {
            return 4;
        }

        /// <summary>The serialization size for a <see cref="System.Double"/>.</summary>
        /// <remarks>This has a size of 8 bytes.</remarks>
        /// <param name="value">The value of type to size.</param>
        /// <returns>The serialization size of the <see cref="System.Double"/>.</returns>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "unused parameters are for typing and are required")]
        public static int SerializationSize(double value)
        {
            return 8;
        }

        /// <summary>
        /// Returns the serialization size for a string in UTF-16 encoding.
        /// </summary>
        /// <param name="value">The string to serialize.</param>
        public static int SerializationSizeForUtf16String(string value)
        {
            return StringSerializationSizeCore(value, Encoding.Unicode);
        }

        /// <summary>
        /// The result is a 4-byte length prefix plus the encoded bytes. A null or empty string
        /// sizes to 4, because the matching writer emits only a zero count.
        /// </summary>
        static int StringSerializationSizeCore(string value, Encoding encoding)
        {
            int size = 4;

            if (!(string.IsNullOrEmpty(value)))
                size += encoding.GetByteCount(value);

            return size;
        }

        /// <summary>
        /// Returns the serialization size for a string in LabVIEW Logos format.
        /// </summary>
        /// <param name="value">The string to serialize.</param>
        public static int SerializationSizeForLogosString(string value)
        {
            // An empty or null string is written as four zero bytes with no terminator, so its
            // size is 4 rather than the usual prefix plus 2.
            if (string.IsNullOrEmpty(value))
                return 4;

            Encoding encoding = Encoding.Unicode;

            // Logos strings are always written as UTF-16, so this byte count is twice the
            // character count. For example, "abcde" gives 10.
            int bytesInStringWithoutNullTerminator = encoding.GetByteCount(value);

            byte[] encodedLength = LogosStringEncodeLength(bytesInStringWithoutNullTerminator);

            // For "abcde" the result is 1 (prefix, since 10 < 32) + 10 + 2 (UTF-16 null) = 13. If
            // the length is too large to encode, encodedLength is null.
            return encodedLength.Length + bytesInStringWithoutNullTerminator + 2 /* null terminator size*/;
        }

        /// <summary>
        /// Serializes a SByte.
        /// </summary>
        /// <param name="value">The value to serialze.</param>
        /// <param name="stream">The stream to write serialized data to.</param>
        public static void Serialize(sbyte value, BinaryWriter stream)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(stream, "stream");
            stream.Write(value);
        }

        /// <summary>
        /// Serializes a Byte.
        /// </summary>
        /// <param name="value">The value to serialze.</param>
        /// <param name="stream">The stream to write serialized data to.</param>
        public static void Serialize(byte value, BinaryWriter stream)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(stream, "stream");
            stream.Write(value);
        }

        /// <summary>
        /// Serializes a Boolean.
        /// </summary>
        /// <param name="value">The value to serialze.</param>
        /// <param name="stream">The stream to write serialized data to.</param>
        public static void Serialize(bool value, BinaryWriter stream)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(stream, "stream");
            // True is written as 1 and false as 0. Deserialize treats only 1 as true.
            byte byteValue = value ? (byte)1 : (byte)0;
            Serialize(byteValue, stream);
        }

        /// <summary>
        /// Serializes an Int16.
        /// </summary>
        /// <param name="value">The value to serialze.</param>
        /// <param name="stream">The stream to write serialized data to.</param>
        public static void Serialize(short value, BinaryWriter stream)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(stream, "stream");
            // BinaryWriter already writes little-endian. On a big-endian host the native bytes are
            // reversed so the wire order stays little-endian either way.
            if (BitConverter.IsLittleEndian)
                stream.Write(value);
            else
                stream.Write(ReverseBytes(BitConverter.GetBytes(value)));
        }

        /// <summary>
        /// Serializes an UInt16.
        /// </summary>
        /// <param name="value">The value to serialze.</param>
        /// <param name="stream">The stream to write serialized data to.</param>
        public static void Serialize(ushort value, BinaryWriter stream)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(stream, "stream");
            if (BitConverter.IsLittleEndian)
                stream.Write(value);
            else
                stream.Write(ReverseBytes(BitConverter.GetBytes(value)));
        }

        /// <summary>
        /// Serializes an Int32.
        /// </summary>
        /// <param name="value">The value to serialze.</param>
        /// <param name="stream">The stream to write serialized data to.</param>
        public static void Serialize(int value, BinaryWriter stream)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(stream, "stream");
            if (BitConverter.IsLittleEndian)
                stream.Write(value);
            else
                stream.Write(ReverseBytes(BitConverter.GetBytes(value)));
        }

        /// <summary>
        /// Serializes an UInt32.
        /// </summary>
        /// <param name="value">The value to serialze.</param>
        /// <param name="stream">The stream to write serialized data to.</param>
        public static void Serialize(uint value, BinaryWriter stream)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(stream, "stream");
            if (BitConverter.IsLittleEndian)
                stream.Write(value);
            else
                stream.Write(ReverseBytes(BitConverter.GetBytes(value)));
        }

        /// <summary>
        /// Serializes an Int64.
        /// </summary>
        /// <param name="value">The value to serialze.</param>
        /// <param name="stream">The stream to write serialized data to.</param>
        public static void Serialize(long value, BinaryWriter stream)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(stream, "stream");
            if (BitConverter.IsLittleEndian)
                stream.Write(value);
            else
                stream.Write(ReverseBytes(BitConverter.GetBytes(value)));
        }

        /// <summary>
        /// Serializes an UInt64.
        /// </summary>
        /// <param name="value">The value to serialze.</param>
        /// <param name="stream">The stream to write serialized data to.</param>
        public static void Serialize(ulong value, BinaryWriter stream)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(stream, "stream");
            if (BitConverter.IsLittleEndian)
                stream.Write(value);
            else
                stream.Write(ReverseBytes(BitConverter.GetBytes(value)));
        }

        /// <summary>
        /// Serializes an single precision floating point.
        /// </summary>
        /// <param name="value">The value to serialze.</param>
        /// <param name="stream">The stream to write serialized data to.</param>
        public static void Serialize(float value, BinaryWriter stream)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(stream, "stream");
            if (BitConverter.IsLittleEndian)
                stream.Write(value);
            else
                stream.Write(ReverseBytes(BitConverter.GetBytes(value)));
        }

        /// <summary>
        /// Serializes an double precision floating point.
        /// </summary>
        /// <param name="value">The value to serialze.</param>
        /// <param name="stream">The stream to write serialized data to.</param>
        public static void Serialize(double value, BinaryWriter stream)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(stream, "stream");
            if (BitConverter.IsLittleEndian)
                stream.Write(value);
            else
                stream.Write(ReverseBytes(BitConverter.GetBytes(value)));
        }

        /// <summary>
        /// Serializes a string.
        /// The string is serialized as an I32 byte count and a sequence of UTF-8 bytes.
        /// </summary>
        /// <param name="value">The value to serialze.</param>
        /// <param name="stream">The stream to write serialized data to.</param>
        public static void Serialize(string value, BinaryWriter stream)
        {
            // For UTF-8 the character width is 1, so the prefix holds the byte count, not the
            // character count.
            SerializeStringCore(value, stream, 1, Encoding.UTF8);
        }

        /// <summary>
        /// Serializes an ISerializable.
        /// </summary>
        /// <param name="value">The value to serialze.</param>
        /// <param name="stream">The stream to write serialized data to.</param>
        public static void Serialize(ISerializable value, BinaryWriter stream)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(value, "value");
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(stream, "stream");
            // The object writes its own layout. Its SerializationSize must agree with it, or
            // callers sizing a buffer will be wrong.
            value.Serialize(stream);
        }

        /// <summary>
        /// Serializes a string.
        /// The string is serialized as an I32 character count and a sequence of bytes.
        /// </summary>
        /// <param name="value">The value to serialze.</param>
        /// <param name="stream">The stream to write serialized data to.</param>
        public static void SerializeUtf16String(string value, BinaryWriter stream)
        {
            // With a width of 2, the prefix holds the UTF-16 code-unit count (bytes / 2). For
            // example, "abc" writes 3 and then 6 bytes.
            SerializeStringCore(value, stream, 2, Encoding.Unicode);
        }

        /// <summary>
        /// The prefix is the byte count divided by characterEncodingBytes. The reader multiplies it
        /// back, so both sides must use the same width for a format.
        /// </summary>
        static void SerializeStringCore(string value, BinaryWriter stream, int characterEncodingBytes, Encoding encoding)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(stream, "stream");
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(encoding, "encoding");

            byte[] bytes = encoding.GetBytes(value ?? string.Empty);
            uint stringLength = (uint)(bytes.Length / characterEncodingBytes);

            Serialize(stringLength, stream);

            // When the count is zero, only the 4-byte prefix is written, so an empty string takes
            // exactly 4 bytes.
            if (stringLength > 0)
                stream.Write(bytes);
        }

        /// <summary>
        /// Serializes string to stream in Logos format.
        /// </summary>
        /// <param name="value">The value to serialze.</param>
        /// <param name="stream">The stream to write serialized data to.</param>
        public static void SerializeLogosString(string value, BinaryWriter stream)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(stream, "stream");

            // An empty string is written as a zero 32-bit prefix with no terminator. The reader
            // detects four zero bytes and stops there.
            if (string.IsNullOrEmpty(value))
            {
                uint emptyString = 0;
                Serialize(emptyString, stream);
                return;
            }

            Encoding encoding = Encoding.Unicode;
            byte[] bytes = encoding.GetBytes(value);
            int count = bytes.Length;

            // The prefix is 1, 2 or 4 bytes depending on the byte count. Because it is always
            // variable, it cannot be written with Serialize(uint).
            stream.Write(LogosStringEncodeLength(count));
            stream.Write(bytes);
            ushort nullTerminator = 0;
            // A 2-byte zero follows the text as a UTF-16 terminator. The reader skips it without
            // checking its value.
            stream.Write(nullTerminator);
        }

        /// <summary>
        /// Deserializes a SByte.
        /// </summary>
        /// <param name="value">The deserialized value.</param>
        /// <param name="stream">The stream to read the serialized data from.</param>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "out parameter used for style")]
        public static void Deserialize(out sbyte value, BinaryReader stream)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(stream, "stream");
            CheckDeserializationSize(1, stream);
            value = stream.ReadSByte();
        }

        /// <summary>
        /// Deserializes a Byte.
        /// </summary>
        /// <param name="value">The deserialized value.</param>
        /// <param name="stream">The stream to read the serialized data from.</param>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "out parameter used for style")]
        public static void Deserialize(out byte value, BinaryReader stream)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(stream, "stream");
            CheckDeserializationSize(1, stream);
            value = stream.ReadByte();
        }

        /// <summary>
        /// Deserializes a Boolean.
        /// </summary>
        /// <param name="value">The deserialized value.</param>
        /// <param name="stream">The stream to read the serialized data from.</param>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "out parameter used for style")]
        public static void Deserialize(out bool value, BinaryReader stream)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(stream, "stream");
            CheckDeserializationSize(1, stream);
            byte byteValue = stream.ReadByte();
            // Only the byte 1 reads as true. Any other value, including 2 or 255, reads as false.
            value = (1 == byteValue);
        }

        /// <summary>
        /// Deserializes a Int16.
        /// </summary>
        /// <param name="value">The deserialized value.</param>
        /// <param name="stream">The stream to read the serialized data from.</param>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "out parameter used for style")]
        public static void Deserialize(out short value, BinaryReader stream)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(stream, "stream");
            CheckDeserializationSize(2, stream);
            // This mirrors the writer: it reads directly on little-endian hosts and reverses the
            // raw bytes on big-endian ones.
            if (BitConverter.IsLittleEndian)
                value = stream.ReadInt16();
            else
                value = BitConverter.ToInt16(ReverseBytes(stream.ReadBytes(2)), 0);
        }

        /// <summary>
        /// Deserializes a UInt16.
        /// </summary>
        /// <param name="value">The deserialized value.</param>
        /// <param name="stream">The stream to read the serialized data from.</param>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "out parameter used for style")]
        public static void Deserialize(out ushort value, BinaryReader stream)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(stream, "stream");
            CheckDeserializationSize(2, stream);
            if (BitConverter.IsLittleEndian)
                value = stream.ReadUInt16();
            else
                value = BitConverter.ToUInt16(ReverseBytes(stream.ReadBytes(2)), 0);
        }

        /// <summary>
        /// Deserializes a Int32.
        /// </summary>
        /// <param name="value">The deserialized value.</param>
        /// <param name="stream">The stream to read the serialized data from.</param>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "out parameter used for style")]
        public static void Deserialize(out int value, BinaryReader stream)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(stream, "stream");
            CheckDeserializationSize(4, stream);
            if (BitConverter.IsLittleEndian)
                value = stream.ReadInt32();
            else
                value = BitConverter.ToInt32(ReverseBytes(stream.ReadBytes(4)), 0);
        }

        /// <summary>
        /// Deserializes a UInt32.
        /// </summary>
        /// <param name="value">The deserialized value.</param>
        /// <param name="stream">The stream to read the serialized data from.</param>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "out parameter used for style")]
        public static void Deserialize(out uint value, BinaryReader stream)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(stream, "stream");
            CheckDeserializationSize(4, stream);
            if (BitConverter.IsLittleEndian)
                value = stream.ReadUInt32();
            else
                value = BitConverter.ToUInt32(ReverseBytes(stream.ReadBytes(4)), 0);
        }

        /// <summary>
        /// Deserializes a Int64.
        /// </summary>
        /// <param name="value">The deserialized value.</param>
        /// <param name="stream">The stream to read the serialized data from.</param>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "out parameter used for style")]
        public static void Deserialize(out long value, BinaryReader stream)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(stream, "stream");
            CheckDeserializationSize(8, stream);
            if (BitConverter.IsLittleEndian)
                value = stream.ReadInt64();
            else
                value = BitConverter.ToInt64(ReverseBytes(stream.ReadBytes(8)), 0);
        }

        /// <summary>
        /// Deserializes a UInt64.
        /// </summary>
        /// <param name="value">The deserialized value.</param>
        /// <param name="stream">The stream to read the serialized data from.</param>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "out parameter used for style")]
        public static void Deserialize(out ulong value, BinaryReader stream)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(stream, "stream");
            CheckDeserializationSize(8, stream);
            if (BitConverter.IsLittleEndian)
                value = stream.ReadUInt64();
            else
                value = BitConverter.ToUInt64(ReverseBytes(stream.ReadBytes(8)), 0);
        }

        /// <summary>
        /// Deserializes a single presicion floting point.
        /// </summary>
        /// <param name="value">The deserialized value.</param>
        /// <param name="stream">The stream to read the serialized data from.</param>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "out parameter used for style")]
        public static void Deserialize(out float value, BinaryReader stream)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(stream, "stream");
            CheckDeserializationSize(4, stream);
            if (BitConverter.IsLittleEndian)
                value = stream.ReadSingle();
            else
                value = BitConverter.ToSingle(ReverseBytes(stream.ReadBytes(4)), 0);
        }

        /// <summary>
        /// Deserializes a double presicion floting point.
        /// </summary>
        /// <param name="value">The deserialized value.</param>
        /// <param name="stream">The stream to read the serialized data from.</param>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "out parameter used for style")]
        public static void Deserialize(out double value, BinaryReader stream)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(stream, "stream");
            CheckDeserializationSize(8, stream);
            if (BitConverter.IsLittleEndian)
                value = stream.ReadDouble();
            else
                value = BitConverter.ToDouble(ReverseBytes(stream.ReadBytes(8)), 0);
        }

        /// <summary>
        /// Deserializes a string.
        /// The string is serialized as an I32 byte count and a sequence of UTF-8 bytes.
        /// </summary>
        /// <param name="value">The deserialized value.</param>
        /// <param name="stream">The stream to read the serialized data from.</param>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "out parameter used for style")]
        public static void Deserialize(out string value, BinaryReader stream)
        {
            // The UTF-8 form reads the prefix as a byte count, matching Serialize(string,
            // BinaryWriter).
            DeserializeStringCore(out value, stream, 1, Encoding.UTF8);
        }

        /// <summary>
        /// Deserializes an ISerializable.
        /// </summary>
        /// <param name="value">The deserialized value.</param>
        /// <param name="stream">The stream to read the serialized data from.</param>
        public static void Deserialize(ISerializable value, BinaryReader stream)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(value, "value");
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(stream, "stream");
            // The object reads its own layout and is filled in place, which is why value is not an
            // out parameter here.
            value.Deserialize(stream);
        }

        /// <summary>
        /// Deserializes a string.
        /// The string is serialized as an I32 character count and a sequence of bytes.
        /// This output is a UTF-16 encoded .NET string.
        /// </summary>
        /// <param name="value">The deserialized value.</param>
        /// <param name="stream">The stream to read the serialized data from.</param>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "out parameter used for style")]
        public static void DeserializeUtf16String(out string value, BinaryReader stream)
        {
            DeserializeStringCore(out value, stream, 2, Encoding.Unicode);
        }

        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "out parameter used for style")]
        static void DeserializeStringCore(out string value, BinaryReader stream, int characterEncodingBytes, Encoding encoding)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(stream, "stream");
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(encoding, "encoding");

            // The prefix is in characters of characterEncodingBytes width. For example, a prefix
            // of 3 with width 2 means 6 bytes to read.
            uint length;
            Deserialize(out length, stream);

            if (length > 0)
            {
                int fullLength = (int)length * characterEncodingBytes;
                // The remaining bytes are checked before ReadBytes, so a short stream fails with
                // the library's error code instead of returning a truncated buffer.
                CheckDeserializationSize(fullLength, stream);
                byte[] buffer = stream.ReadBytes(fullLength);
                if (buffer.Length < (long)length)
                    throw ExceptionHelpers.SetLabVIEWErrorCode(new EndOfStreamException("string length did not match stream"), InsufficientDeserializationDataError);
                value = new string(encoding.GetChars(buffer));
            }
            else
                value = string.Empty;
        }

        /// <summary>
        /// Deserializes string in Logos format in the input stream.
        /// </summary>
        /// <param name="value">The deserialized value.</param>
        /// <param name="stream">The stream to read the serialized data from.</param>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "out parameter used for style")]
        public static void DeserializeLogosString(out string value, BinaryReader stream)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(stream, "stream");

            // Four bytes are read up front, even though the prefix may be only 1 or 2 bytes long.
            // This works because the widest prefix is 4 bytes and an empty string is written as
            // four zeros.
            CheckDeserializationSize(4, stream);
            byte[] lengthBuffer = stream.ReadBytes(4);
            if (lengthBuffer.Length < 4) throw ExceptionHelpers.SetLabVIEWErrorCode(new EndOfStreamException("underflow reading string length"), InsufficientDeserializationDataError);
            // Four zero bytes are the empty-string marker written by SerializeLogosString. The
            // whole 4 bytes are consumed in this case.
            if (lengthBuffer[0] == 0 && lengthBuffer[1] == 0 && lengthBuffer[2] == 0 && lengthBuffer[3] == 0)
            {
                value = string.Empty;
                return;
            }

            // Bits 1 to 4 of the first byte select the prefix width. For example, 0x52 gives (0x52
            // >> 1) & 15 = 9, which is a 1-byte prefix holding a length of 0x52 >> 3 = 10.
            int bytesUsedToStoreLength = LogosStringGetLengthOfLength(lengthBuffer);
            int bytesInString = LogosStringGetLengthInBytes(lengthBuffer, bytesUsedToStoreLength);

            // Any bytes read past a short prefix belong to the string data. The stream is moved
            // back so the data is read from its start. This requires a seekable BaseStream.
            if (bytesUsedToStoreLength < 4)
            {
                int seekBack = 4 - bytesUsedToStoreLength;
                stream.BaseStream.Seek(-seekBack, SeekOrigin.Current);
            }

            Encoding encoding = null;
            int bytesPerCharacter;
            // Bit 1 of the first byte marks UTF-16. The writer always sets it (2, 6 and 14 all
            // have bit 1 set), so other values come only from other producers.
            if (LogosStringIsUnicodeEncoded(lengthBuffer))
            {
                encoding = Encoding.Unicode;
                bytesPerCharacter = 2;
            }
            else
            {
                encoding = AsciiEncodingForPlatform;
                bytesPerCharacter = 1;
            }

            // The check covers both the data and its terminator (2 bytes for UTF-16, 1 for ASCII)
            // before anything is read.
            CheckDeserializationSize(bytesInString + bytesPerCharacter /* null terminator */, stream);

            byte[] buffer = stream.ReadBytes(bytesInString);
            if (buffer.Length < bytesInString)
                throw ExceptionHelpers.SetLabVIEWErrorCode(new EndOfStreamException("string length did not match stream"), InsufficientDeserializationDataError);

            //Read the Null Terminator
            if (stream.BaseStream.Length - stream.BaseStream.Position < bytesPerCharacter)
                throw ExceptionHelpers.SetLabVIEWErrorCode(new EndOfStreamException("string missing null terminator"), InsufficientDeserializationDataError);

            value = new string(encoding.GetChars(buffer));
            // The terminator is skipped by seeking rather than reading, so its bytes are never
            // checked.
            stream.BaseStream.Seek(bytesPerCharacter, SeekOrigin.Current);
        }

        /// <summary>
        /// Ensure stream has at least size bytes remaining to read.
        /// </summary>
        /// <param name="size">The size to check.</param>
        /// <param name="stream">The stream to read from.</param>
        public static void CheckDeserializationSize(int size, BinaryReader stream)
        {
            // This relies on BaseStream supporting Length and Position, so non-seekable streams
            // cannot be used here. Reads that follow use the same position.
            if (stream.BaseStream.Length - stream.BaseStream.Position < size)
                throw ExceptionHelpers.SetLabVIEWErrorCode(new EndOfStreamException(), InsufficientDeserializationDataError);
        }

        /// <summary>
        /// True if the data is encoded in UTF16 otherwise false.
        /// </summary>
        /// <param name="lengthBytes">Bytes in stream that have been read and that holds the length of the string.</param>
        static bool LogosStringIsUnicodeEncoded(byte[] lengthBytes)
        {
            // This tests bit 1 of the first prefix byte only. The other prefix bytes do not affect
            // the encoding.
            return (0 != (lengthBytes[0] >> 1 & 1));
        }

        /// <summary>
        /// Encodes length of string to buffer.
        /// </summary>
        /// <param name="dataBytesWithoutNullTerminator">Length of the string in bytes without NULL terminator.</param>
        /// <returns>Byte array of encoded length.</returns>
        static byte[] LogosStringEncodeLength(int dataBytesWithoutNullTerminator)
        {
            //returns array of length 1, 2, or 4 bytes
            int bytesUsedToEncodeLength = 0;
            // Each width keeps tag bits at the bottom: 3 bits for 1 byte, 4 for 2 bytes and 5 for
            // 4 bytes. This leaves 5, 12 and 27 bits for the length, hence the limits 32, 4096 and
            // 134217728 (2^27). Larger counts return null.
            if (dataBytesWithoutNullTerminator < 32)
                bytesUsedToEncodeLength = 1;
            else if (dataBytesWithoutNullTerminator < 4096)
                bytesUsedToEncodeLength = 2;
            else if (dataBytesWithoutNullTerminator < 134217728)
                bytesUsedToEncodeLength = 4;
            else
                // return null if dataBytesWithoutNullTerminator is too large to encode
                return null;

            byte[] buffer = new byte[bytesUsedToEncodeLength];

            switch (bytesUsedToEncodeLength)
            {
                case 1:
                    {
                        // The length goes in the upper 5 bits and 2 goes in the low bits. For
                        // example, 10 bytes gives (10 << 3) | 2 = 82 (0x52).
                        buffer[0] = (byte)(dataBytesWithoutNullTerminator << 3 | 2);
                    }
                    break;

                case 2:
                    {
                        // The length goes in the upper 12 bits with tag 6, written low byte first.
                        // For example, 100 bytes gives (100 << 4) | 6 = 0x0646, which is written
                        // as 0x46, 0x06.
                        ushort value = (ushort)(dataBytesWithoutNullTerminator << 4 | 6);
                        buffer[0] = (byte)value;
                        buffer[1] = (byte)((value & 0xff00) >> 8);
                    }
                    break;

                case 4:
                    {
                        // The length goes in the upper 27 bits with tag 14, written low byte
                        // first. For example, 5000 bytes gives (5000 << 5) | 14 = 160014.
                        uint value = (uint)(dataBytesWithoutNullTerminator << 5 | 14);
                        buffer[0] = (byte)value;
                        buffer[1] = (byte)((value & 0xff00) >> 8);
                        buffer[2] = (byte)((value & 0xff0000) >> 16);
                        buffer[3] = (byte)((value & 0xff000000) >> 24);
                    }
                    break;

                default:
                    return null;
            }

            return buffer;
        }

        /// <summary>
        /// Find the number of bytes used to store the string's length in stream.
        /// </summary>
        /// <param name="lengthBytes">Buffer with length of string.</param>
        static int LogosStringGetLengthOfLength(byte[] lengthBytes)
        {
            // Shifting right by 1 drops bit 0, so bit 0 does not affect the width chosen below.
            byte lengthByte = (byte)(lengthBytes[0] >> 1);

            // This is the reverse of the tags in LogosStringEncodeLength. Only the low three bits
            // of the shifted value are decisive: xx0 means 1 byte, x01 means 2 bytes, and 011
            // means 4 bytes. For example, tag 2 becomes 1, tag 6 becomes 3, and tag 14 becomes 7.
            switch (lengthByte & 15)
            {
                case 0:
                case 1:
                case 4:
                case 5:
                case 8:
                case 9:
                case 12:
                case 13:
                    return 1;

                case 2:
                case 3:
                case 10:
                case 11:
                    return 2;

                case 6:
                case 7:
                    return 4;

                // Values 14 and 15 match no width, and 0 tells the caller that no length could be
                // found.
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Find the length of the string.
        /// </summary>
        /// <param name="lengthBytes">Buffer with length of string.</param>
        /// <param name="bytesUsedToStoreLength">The number of bytes used to store the string's length. Must be found using LogosStringGetLengthOfLength.</param>
        static int LogosStringGetLengthInBytes(byte[] lengthBytes, int bytesUsedToStoreLength)
        {
            // Each case shifts away the tag bits its width used when encoding (3, 4 or 5). For
            // example, 0x0646 >> 4 = 100.
            switch (bytesUsedToStoreLength)
            {
                case 0:
                    return 0;

                case 1:
                    return lengthBytes[0] >> 3;

                case 2:
                    {
                        int value = lengthBytes[0];
                        value |= lengthBytes[1] << 8;
                        return value >> 4;
                    }

                case 4:
                    {
                        int value = lengthBytes[0];
                        value |= lengthBytes[1] << 8;
                        value |= lengthBytes[2] << 16;
                        value |= lengthBytes[3] << 24;
                        // Since 4-byte lengths are limited to 2^27, their top bit is clear when
                        // produced by this writer. The right shift therefore keeps the value
                        // non-negative.
                        return value >> 5;
                    }

                default:
                    return 0;
            }
        }

        /// <summary>
        /// Gets the Ansi encoder for the platform we are running on.
        /// </summary>
        public static Encoding AnsiEncodingForPlatform
        {
            // Encoding.Default depends on the machine's code page, so the same bytes may decode
            // differently on different hosts.
            get { return Encoding.Default; }
        }

        /// <summary>
        /// Gets the Ascii encoding for the platform we are running on.
        /// </summary>
        public static Encoding AsciiEncodingForPlatform
        {
            get { return Encoding.ASCII; }
        }

        /// <summary>
        /// Swaps array elements to revert order of bytes.
        /// </summary>
        /// <param name="inArray">The array to reverse.</param>
        /// <returns>the input array with its elements reversed.</returns>
        internal static byte[] ReverseBytes(byte[] inArray)
        {
            // The array is reversed in place and returned, so the caller's array is changed.
            // Callers pass a fresh array from BitConverter.GetBytes or ReadBytes.
            int high = inArray.Length - 1;
            for (int low = 0; low < inArray.Length / 2; low++)
            {
                byte temp = inArray[low];
                inArray[low] = inArray[high];
                inArray[high] = temp;
                high--;
            }

            return inArray;
        }
    }
}
