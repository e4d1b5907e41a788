namespace NationalInstruments.NetworkCommunication.LogosXT.DSC
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Linq;
    using System.Net;

    /// <summary>
    /// This class encapsulates methods for reading and writing primitives in big-endian (network) byte order.
    /// </summary>
    public static class BigEndian
    {
        /// <summary>
        /// Serializes a <see cref="SByte"/> to the specified stream.
        /// </summary>
        /// <param name="value">The value to write to the stream.</param>
        /// <param name="stream">The stream of bytes to serialize to.</param>
        public static void Serialize(SByte value, BinaryWriter stream)
        {
            // Single-byte values have no byte order, so the little-endian writer already produces
            // the big-endian layout.
            LittleEndian.Serialize(value, stream);
        }

        /// <summary>
        /// Serializes a <see cref="Byte"/> to the specified stream.
        /// </summary>
        /// <param name="value">The value to write to the stream.</param>
        /// <param name="stream">The stream of bytes to serialize to.</param>
        public static void Serialize(Byte value, BinaryWriter stream)
        {
            // One byte has no byte order, so this simply reuses the little-endian path.
            LittleEndian.Serialize(value, stream);
        }

        /// <summary>
        /// Serializes a <see cref="Boolean"/> to the specified stream.
        /// </summary>
        /// <param name="value">The value to write to the stream.</param>
        /// <param name="stream">The stream of bytes to serialize to.</param>
        public static void Serialize(bool value, BinaryWriter stream)
        {
            // A flag is written as a single byte, so byte order does not apply and the
            // little-endian path is reused.
            LittleEndian.Serialize(value, stream);
        }

        /// <summary>
        /// Serializes a <see cref="Int16"/> to the specified stream in big-endian order.
        /// </summary>
        /// <param name="value">The value to write to the stream.</param>
        /// <param name="stream">The stream of bytes to serialize to.</param>
        public static void Serialize(Int16 value, BinaryWriter stream)
        {
            // The stream is checked first so a null writer fails with an ArgumentNullException
            // carrying the LabVIEW error code, not a NullReferenceException.
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(stream, "stream");
            // BinaryWriter always writes little-endian, so swapping the value first puts the most
            // significant byte first on a little-endian host. For example, 0x0102 is written as 01
            // 02.
            stream.Write(IPAddress.HostToNetworkOrder(value));
        }

        /// <summary>
        /// Serializes a <see cref="UInt16"/> to the specified stream in big-endian order.
        /// </summary>
        /// <param name="value">The value to write to the stream.</param>
        /// <param name="stream">The stream of bytes to serialize to.</param>
        public static void Serialize(UInt16 value, BinaryWriter stream)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(stream, "stream");
            // There is no unsigned HostToNetworkOrder overload, so the value is reinterpreted as
            // Int16 with the same bits. For example, 0xFFFF becomes -1 and is still written as FF
            // FF.
            stream.Write(IPAddress.HostToNetworkOrder((Int16)value));
        }

        /// <summary>
        /// Serializes a <see cref="Int32"/> to the specified stream in big-endian order.
        /// </summary>
        /// <param name="value">The value to write to the stream.</param>
        /// <param name="stream">The stream of bytes to serialize to.</param>
        public static void Serialize(Int32 value, BinaryWriter stream)
        {
            // A null writer is rejected here with the LabVIEW error code attached.
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(stream, "stream");
            // The bytes are swapped before the little-endian write, so 0x01020304 goes out as 01
            // 02 03 04.
            stream.Write(IPAddress.HostToNetworkOrder(value));
        }

        /// <summary>
        /// Serializes a <see cref="UInt32"/> to the specified stream in big-endian order.
        /// </summary>
        /// <param name="value">The value to write to the stream.</param>
        /// <param name="stream">The stream of bytes to serialize to.</param>
        public static void Serialize(UInt32 value, BinaryWriter stream)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(stream, "stream");
            // The cast keeps the bit pattern. For example, 3000000000 becomes -1294967296 as
            // Int32, and the same four bytes are written in network order.
            stream.Write(IPAddress.HostToNetworkOrder((Int32)value));
        }

        /// <summary>
        /// Serializes a <see cref="Int64"/> to the specified stream in big-endian order.
        /// </summary>
        /// <param name="value">The value to write to the stream.</param>
        /// <param name="stream">The stream of bytes to serialize to.</param>
        public static void Serialize(Int64 value, BinaryWriter stream)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(stream, "stream");
            // The bytes are swapped before the little-endian write, so the most significant of the
            // eight bytes is written first.
            stream.Write(IPAddress.HostToNetworkOrder(value));
        }

        /// <summary>
        /// Serializes a <see cref="UInt64"/> to the specified stream in big-endian order.
        /// </summary>
        /// <param name="value">The value to write to the stream.</param>
        /// <param name="stream">The stream of bytes to serialize to.</param>
        public static void Serialize(UInt64 value, BinaryWriter stream)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(stream, "stream");
            // The cast keeps the bit pattern, so values above Int64.MaxValue are written as their
            // unsigned bytes in network order.
            stream.Write(IPAddress.HostToNetworkOrder((Int64)value));
        }
        #region Deserialization Methods

        /// <summary>
        /// Deserializes a <see cref="SByte"/> from the specified stream.
        /// </summary>
        /// <param name="value">The value that has been read.</param>
        /// <param name="stream">The stream of bytes to deserialize from.</param>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "out parameter used for style")]
        public static void Deserialize(out SByte value, BinaryReader stream)
        {
            // A single byte has no byte order, so reading is delegated unchanged.
            LittleEndian.Deserialize(out value, stream);
        }

        /// <summary>
        /// Deserializes a <see cref="Byte"/> from the specified stream.
        /// </summary>
        /// <param name="value">The value that has been read.</param>
        /// <param name="stream">The stream of bytes to deserialize from.</param>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "out parameter used for style")]
        public static void Deserialize(out Byte value, BinaryReader stream)
        {
            // A single byte has no byte order, so reading is delegated unchanged.
            LittleEndian.Deserialize(out value, stream);
        }

        /// <summary>
        /// Deserializes a <see cref="Boolean"/> from the specified stream.
        /// </summary>
        /// <param name="value">The value that has been read.</param>
        /// <param name="stream">The stream of bytes to deserialize from.</param>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "out parameter used for style")]
        public static void Deserialize(out bool value, BinaryReader stream)
        {
            // A flag occupies one byte, so the little-endian reader is reused.
            LittleEndian.Deserialize(out value, stream);
        }

        /// <summary>
        /// Deserializes a <see cref="Int16"/> from the specified stream in big-endian order.
        /// </summary>
        /// <param name="value">The value that has been read.</param>
        /// <param name="stream">The stream of bytes to deserialize from.</param>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "out parameter used for style")]
        public static void Deserialize(out Int16 value, BinaryReader stream)
        {
            // Null is checked before the size check, so a missing reader reports the argument
            // rather than a size problem.
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(stream, "stream");
            // The size check runs before any bytes are consumed, so the reader is not advanced by
            // a partial read.
            LittleEndian.CheckDeserializationSize(sizeof(Int16), stream);
            // ReadInt16 assembles the bytes as little-endian, and the swap restores the big-endian
            // value.
            value = IPAddress.NetworkToHostOrder(stream.ReadInt16());
        }

        /// <summary>
        /// Deserializes a <see cref="UInt16"/> from the specified stream in big-endian order.
        /// </summary>
        /// <param name="value">The value that has been read.</param>
        /// <param name="stream">The stream of bytes to deserialize from.</param>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "out parameter used for style")]
        public static void Deserialize(out UInt16 value, BinaryReader stream)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(stream, "stream");
            // The size is checked before any bytes are consumed.
            LittleEndian.CheckDeserializationSize(sizeof(UInt16), stream);
            // The value is read as signed and then cast back with the same bits. For example, FF
            // FF yields -1, which becomes 65535.
            value = (UInt16)IPAddress.NetworkToHostOrder(stream.ReadInt16());
        }

        /// <summary>
        /// Deserializes a <see cref="Int32"/> from the specified stream in big-endian order.
        /// </summary>
        /// <param name="value">The value that has been read.</param>
        /// <param name="stream">The stream of bytes to deserialize from.</param>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "out parameter used for style")]
        public static void Deserialize(out Int32 value, BinaryReader stream)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(stream, "stream");
            // The size is checked before any bytes are consumed.
            LittleEndian.CheckDeserializationSize(sizeof(Int32), stream);
            // ReadInt32 assembles the bytes as little-endian, so swapping them turns bytes 01 02
            // 03 04 into 0x01020304.
            value = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        }

        /// <summary>
        /// Deserializes a <see cref="UInt32"/> from the specified stream in big-endian order.
        /// </summary>
        /// <param name="value">The value that has been read.</param>
        /// <param name="stream">The stream of bytes to deserialize from.</param>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "out parameter used for style")]
        public static void Deserialize(out UInt32 value, BinaryReader stream)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(stream, "stream");
            // The size is checked before any bytes are consumed.
            LittleEndian.CheckDeserializationSize(sizeof(UInt32), stream);
            // The cast back keeps the bits, so a negative Int32 becomes the matching UInt32 above
            // Int32.MaxValue.
            value = (UInt32)IPAddress.NetworkToHostOrder(stream.ReadInt32());
        }

        /// <summary>
        /// Deserializes a <see cref="Int64"/> from the specified stream in big-endian order.
        /// </summary>
        /// <param name="value">The value that has been read.</param>
        /// <param name="stream">The stream of bytes to deserialize from.</param>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "out parameter used for style")]
        public static void Deserialize(out Int64 value, BinaryReader stream)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(stream, "stream");
            // The size is checked before any bytes are consumed.
            LittleEndian.CheckDeserializationSize(sizeof(Int64), stream);
            // ReadInt64 assembles the bytes as little-endian, and the swap restores the big-endian
            // value.
            value = IPAddress.NetworkToHostOrder(stream.ReadInt64());
        }

        /// <summary>
        /// Deserializes a <see cref="UInt64"/> from the specified stream in big-endian order.
        /// </summary>
        /// <param name="value">The value that has been read.</param>
        /// <param name="stream">The stream of bytes to deserialize from.</param>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "out parameter used for style")]
        public static void Deserialize(out UInt64 value, BinaryReader stream)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(stream, "stream");
            LittleEndian.CheckDeserializationSize(sizeof(UInt64), stream);
            // The cast back keeps the bits, so the top bit maps to values above Int64.MaxValue.
            value = (UInt64)IPAddress.NetworkToHostOrder(stream.ReadInt64());
        }
        #endregion
    }
}
