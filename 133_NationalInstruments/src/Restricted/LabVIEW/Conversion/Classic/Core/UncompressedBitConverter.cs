using System;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Composition;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core
{
    /// <summary>
    /// Handles conversion of bytes to various types based on endianizer
    /// </summary>
    [SuppressMessage(
                     "Microsoft.Design",
                     "CA1062:Validate arguments of public methods",
                     MessageId = "0",
                     Justification = "System.BitConverter does not document null validation"),
    SuppressMessage(
                     "Microsoft.Design",
                     "CA1062:Validate arguments of public methods",
                     MessageId = "1",
                     Justification = "System.BitConverter does not document null validation"),
    SuppressMessage(
                     "Microsoft.Design",
                     "CA1062:ValidateArgumentsOfPublicMethods",
                     MessageId = "2")]
    public class UncompressedBitConverter : IBitConverterWithIndex
    {
        /// <summary>
        /// Creates an instance of UncompressedBitConverter
        /// </summary>
        /// <param name="endianizer">Endianizer for example FromBigEdian/FromLittleEndian</param>
        protected UncompressedBitConverter(IEndianizer endianizer)
        {
            // The constructor is protected. Use UncompressedBitConverterFactory so that
            // composition fills Host.
            Endianizer = endianizer;
        }

        /// <summary>
        /// IEndianizer for class.
        /// </summary>
        public IEndianizer Endianizer { get; private set; }

        /// <summary>
        /// Composition host
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Creates an instance of the UncompressedBitConverter
        /// </summary>
        public static UncompressedBitConverter CreateInstance(IEndianizer endianizer)
        {
            return new UncompressedBitConverter(endianizer);
        }

        /// <summary>
        /// Converts Byte Array To Double
        /// </summary>
        public double ToDouble(byte[] value, int index)
        {
            // Endianize reverses value[index..index+8) in place before System.BitConverter reads
            // at the same index. The caller's array is left in machine order. Fewer than eight
            // bytes from index makes BitConverter throw ArgumentException.
            return BitConverter.ToDouble(Endianize(value, index, 8), index);
        }

        /// <summary>
        /// Converts Byte Array To Int16
        /// </summary>
        public short ToInt16(byte[] value, int index)
        {
            return BitConverter.ToInt16(Endianize(value, index, 2), index);
        }

        /// <summary>
        /// Converts Byte Array To Int32
        /// </summary>
        public int ToInt32(byte[] value, int index)
        {
            return BitConverter.ToInt32(Endianize(value, index, 4), index);
        }

        /// <summary>
        /// Converts Byte Array To Int64
        /// </summary>
        public long ToInt64(byte[] value, int index)
        {
            return BitConverter.ToInt64(Endianize(value, index, 8), index);
        }

        /// <summary>
        /// Converts Byte Array To Single
        /// </summary>
        public float ToSingle(byte[] value, int index)
        {
            return BitConverter.ToSingle(Endianize(value, index, 4), index);
        }

        /// <summary>
        /// Converts Byte Array To UInt16
        /// </summary>
        public ushort ToUInt16(byte[] value, int index)
        {
            return BitConverter.ToUInt16(Endianize(value, index, 2), index);
        }

        /// <summary>
        /// Converts Byte Array To UInt32
        /// </summary>
        public uint ToUInt32(byte[] value, int index)
        {
            return BitConverter.ToUInt32(Endianize(value, index, 4), index);
        }

        /// <summary>
        /// Converts Byte Array To UInt64
        /// </summary>
        public ulong ToUInt64(byte[] value, int index)
        {
            return BitConverter.ToUInt64(Endianize(value, index, 8), index);
        }

        /// <summary>
        /// The same array is returned, reordered, so it can be passed straight to BitConverter.
        /// </summary>
        private byte[] Endianize(byte[] value, int index, int length)
        {
            Endianizer.Endianize(value, index, length);
            return value;
        }

        #region IBitConverter Members

        /// <summary>
        /// Converts byte array to Double
        /// </summary>
        public double ToDouble(byte[] value)
        {
            // The overloads without an index read from offset 0. Bytes beyond the type's width are
            // ignored.
            return ToDouble(value, 0);
        }

        /// <summary>
        /// Converts byte array to Int16
        /// </summary>
        public short ToInt16(byte[] value)
        {
            return ToInt16(value, 0);
        }

        /// <summary>
        /// Converts byte array to Int32
        /// </summary>
        public int ToInt32(byte[] value)
        {
            return ToInt32(value, 0);
        }

        /// <summary>
        /// Converts byte array to Int64
        /// </summary>
        public long ToInt64(byte[] value)
        {
            return ToInt64(value, 0);
        }

        /// <summary>
        /// Converts byte array to single
        /// </summary>
        public float ToSingle(byte[] value)
        {
            return ToSingle(value, 0);
        }

        /// <summary>
        /// Converts byte array to UInt16
        /// </summary>
        public ushort ToUInt16(byte[] value)
        {
            return ToUInt16(value, 0);
        }

        /// <summary>
        /// Converts byte array to UInt32
        /// </summary>
        public uint ToUInt32(byte[] value)
        {
            return ToUInt32(value, 0);
        }

        /// <summary>
        /// Converts byte array to UInt64
        /// </summary>
        public ulong ToUInt64(byte[] value)
        {
            return ToUInt64(value, 0);
        }
        /// <summary>
        /// Gets bytes from value.
        /// </summary>
        public byte[] GetBytes(bool value)
        {
            // GetBytes is the inverse of the ToXxx methods: machine-order bytes are reordered into
            // source order.
            byte[] bytes = BitConverter.GetBytes(value);
            Endianizer.Endianize(bytes, 0, bytes.Length);
            return bytes;
        }

        /// <summary>
        /// Gets bytes from value.
        /// </summary>
        public byte[] GetBytes(byte value)
        {
            // A single byte needs no reordering.
            return new byte[] { value };
        }

        /// <summary>
        /// Gets bytes from value.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2233:OperationsShouldNotOverflow", MessageId = "7", Justification = "Sign extension requires a cast.")]
        public byte[] GetBytes(sbyte value)
        {
            // controversal.  until we find a trick sbyte -> byte as per the default .Net
            // implementation, we are going to drag a signed byte into a larger value and grab the sign correctly
            // NOTE: the cast is the cause of catching the overflow warning in FxCop/CodeAnalysis

            byte[] bytes = BitConverter.GetBytes((Int16)value);
            // On a little-endian machine, bytes[0] is the low byte, which holds the
            // two's-complement pattern of value, so -1 gives 0xFF.
            return GetBytes(bytes[0]);
        }

        /// <summary>
        /// Gets bytes from value.
        /// </summary>
        public byte[] GetBytes(char value)
        {
            // A char becomes its two-byte UTF-16 code unit, in source order.
            byte[] bytes = BitConverter.GetBytes(value);
            Endianizer.Endianize(bytes, 0, bytes.Length);
            return bytes;
        }

        /// <summary>
        /// Gets bytes from value.
        /// </summary>
        public byte[] GetBytes(double value)
        {
            byte[] bytes = BitConverter.GetBytes(value);
            Endianizer.Endianize(bytes, 0, bytes.Length);
            return bytes;
        }

        /// <summary>
        /// Gets bytes from value.
        /// </summary>
        public byte[] GetBytes(float value)
        {
            byte[] bytes = BitConverter.GetBytes(value);
            Endianizer.Endianize(bytes, 0, bytes.Length);
            return bytes;
        }

        /// <summary>
        /// Gets bytes from value.
        /// </summary>
        public byte[] GetBytes(int value)
        {
            byte[] bytes = BitConverter.GetBytes(value);
            Endianizer.Endianize(bytes, 0, bytes.Length);
            return bytes;
        }

        /// <summary>
        /// Gets bytes from value.
        /// </summary>
        public byte[] GetBytes(long value)
        {
            byte[] bytes = BitConverter.GetBytes(value);
            Endianizer.Endianize(bytes, 0, bytes.Length);
            return bytes;
        }

        /// <summary>
        /// Gets bytes from value.
        /// </summary>
        public byte[] GetBytes(short value)
        {
            byte[] bytes = BitConverter.GetBytes(value);
            Endianizer.Endianize(bytes, 0, bytes.Length);
            return bytes;
        }

        /// <summary>
        /// Gets bytes from value.
        /// </summary>
        public byte[] GetBytes(uint value)
        {
            byte[] bytes = BitConverter.GetBytes(value);
            Endianizer.Endianize(bytes, 0, bytes.Length);
            return bytes;
        }

        /// <summary>
        /// Gets bytes from value.
        /// </summary>
        public byte[] GetBytes(ulong value)
        {
            byte[] bytes = BitConverter.GetBytes(value);
            Endianizer.Endianize(bytes, 0, bytes.Length);
            return bytes;
        }

        /// <summary>
        /// Gets bytes from value.
        /// </summary>
        public byte[] GetBytes(ushort value)
        {
            byte[] bytes = BitConverter.GetBytes(value);
            Endianizer.Endianize(bytes, 0, bytes.Length);
            return bytes;
        }
        #endregion

    }
}
