using System;
using System.ComponentModel.Composition;
using NationalInstruments.Composition;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core
{
    /// <summary>
    /// Bit converter that handles LabVIEW compressed integer types(1, 2, 4 and padded into 4, 2 and 4 byte values). It relies
    /// on an IEndianizer that handles pads the bytes in appropriate locations and adjusts the normalization of bits.
    /// </summary>
    public class CompressedBitConverter : IBitConverter, IPartImportsSatisfiedNotification
    {
        /// <summary>
        /// Creates an instance of CompressedBitConverter
        /// </summary>
        /// <param name="endianizer">Endianizer for example FromBigEdian/FromLittleEndian</param>
        protected CompressedBitConverter(IEndianizer endianizer)
        {
            // UncompressedConverter stays null until OnImportsSatisfied runs, so instances must
            // come through CompressedBitConverterFactory. Conversions go through the uncompressed
            // converter, so swapping still reorders the caller's array in place.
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
        /// Creates an instance of the CompressedBitConverter
        /// </summary>
        internal static CompressedBitConverter CreateInstance(IEndianizer endianizer)
        {
            return new CompressedBitConverter(endianizer);
        }

        /// <summary>
        /// This is set only in OnImportsSatisfied.
        /// </summary>
        private IBitConverter UncompressedConverter { get; set; }

        /// <summary>
        /// Converts Byte Array To Int32
        /// </summary>
        public int ToInt32(byte[] value)
        {
            // Arrays of 1 to 4 bytes are accepted, and shorter ones are widened.
            CheckInputDataLength(value, 4);

            // One or two bytes are read as Int16 and then sign-extended by the implicit widening.
            if (value.Length <= 2)
            {
                return ToInt16(value);
            }

            if (value.Length == 4)
            {
                return UncompressedConverter.ToInt32(value);
            }

            // Three bytes take the padded path. For a big-endian source, FF FF FE pads to
            // 0xFFFFFE00, and the arithmetic shift by 8 gives -2.
            var paddedBytes = Endianizer.PadBytes(value, 4);
            return UncompressedConverter.ToInt32(paddedBytes.GetBytes()) >> paddedBytes.NormalizingRightShift;
        }

        /// <summary>
        /// Converts Byte Array To Int16
        /// </summary>
        public short ToInt16(byte[] value)
        {
            CheckInputDataLength(value, 2);

            if (value.Length == 1)
            {
                // A single byte is read as signed, so 0xFF gives -1.
                return (sbyte)value[0];
            }

            if (value.Length != 2)
            {
                throw new InvalidStateException("CompressedBitConverter assertion failure");
            }

            return UncompressedConverter.ToInt16(value);
        }

        /// <summary>
        /// Converts Byte Array To Int64
        /// </summary>
        public long ToInt64(byte[] value)
        {
            CheckInputDataLength(value, 8);

            // Up to four bytes go through ToInt32. Five to seven bytes are padded to eight.
            if (value.Length <= 4)
            {
                return ToInt32(value);
            }

            if (value.Length == 8)
            {
                return UncompressedConverter.ToInt64(value);
            }

            var paddedBytes = Endianizer.PadBytes(value, 8);
            return UncompressedConverter.ToInt64(paddedBytes.GetBytes()) >> paddedBytes.NormalizingRightShift;
        }

        /// <summary>
        /// Converts Byte Array To UInt32
        /// </summary>
        public uint ToUInt32(byte[] value)
        {
            CheckInputDataLength(value, 4);
            if (value.Length <= 2)
            {
                // A short input with its top bit set is sign-extended even though the result is
                // unsigned, so 0x80 gives 0xFFFFFF80.
                if (IsHighestBitSet(value))
                {
                    var paddedBytes = Endianizer.PadBytes(value, 4);
                    return (uint)(UncompressedConverter.ToInt32(paddedBytes.GetBytes()) >> paddedBytes.NormalizingRightShift);
                }
                // Without the top bit set, the value is zero-extended.
                return ToUInt16(value);
            }

            if (value.Length == 4)
            {
                return UncompressedConverter.ToUInt32(value);
            }

            var padded = Endianizer.PadBytes(value, 4);
            // Three bytes use a uint shift, which is logical, so FF FF FE gives 0x00FFFFFE and is
            // not sign-extended.
            return UncompressedConverter.ToUInt32(padded.GetBytes()) >> padded.NormalizingRightShift;
        }

        /// <summary>
        /// Converts Byte Array To UInt16
        /// </summary>
        public ushort ToUInt16(byte[] value)
        {
            CheckInputDataLength(value, 2);

            if (value.Length == 1)
            {
                // A single byte with its top bit set is sign-extended, so 0x80 gives 0xFF80.
                if (IsHighestBitSet(value))
                {
                    var paddedBytes = Endianizer.PadBytes(value, 2);
                    return (ushort)(UncompressedConverter.ToInt16(paddedBytes.GetBytes()) >> paddedBytes.NormalizingRightShift);
                }
                return value[0];
            }

            return UncompressedConverter.ToUInt16(value);
        }

        /// <summary>
        /// Converts Byte Array To UInt64
        /// </summary>
        public ulong ToUInt64(byte[] value)
        {
            CheckInputDataLength(value, 8);

            if (value.Length <= 4)
            {
                // Inputs of up to four bytes with the top bit set are sign-extended to 64 bits, so
                // four bytes 0x80000000 give 0xFFFFFFFF80000000.
                if (IsHighestBitSet(value))
                {
                    var paddedBytes = Endianizer.PadBytes(value, 8);
                    return (ulong)(UncompressedConverter.ToInt64(paddedBytes.GetBytes()) >> paddedBytes.NormalizingRightShift);
                }
                return ToUInt32(value);
            }

            if (value.Length == 8)
            {
                return UncompressedConverter.ToUInt64(value);
            }

            var padded = Endianizer.PadBytes(value, 8);
            // Five to seven bytes use a ulong shift, which is logical, so they are zero-extended.
            return UncompressedConverter.ToUInt64(padded.GetBytes()) >> padded.NormalizingRightShift;
        }

        /// <summary>
        /// The array is cloned because Endianize reorders in place and the caller's bytes must stay
        /// as read.
        /// </summary>
        private bool IsHighestBitSet(byte[] value)
        {
            var copy = (byte[])value.Clone();
            // After endianizing, the bytes are in machine order. On a little-endian machine, the
            // last byte is the most significant one.
            if (copy.Length > 1)
                Endianizer.Endianize(copy, 0, copy.Length);
            return (copy[copy.Length - 1] & 0x80) != 0;
        }

        /// <summary>
        /// Converts Byte Array To Double
        /// </summary>
        public double ToDouble(byte[] value)
        {
            // Floating-point values have no compressed form, so the full 4 or 8 bytes are
            // required.
            return UncompressedConverter.ToDouble(value);
        }

        /// <summary>
        /// Converts Byte Array To Single
        /// </summary>
        public float ToSingle(byte[] value)
        {
            return UncompressedConverter.ToSingle(value);
        }

        /// <summary>
        /// Checks to ensure that the passed in value is non-null and within a valid range for the the input.
        /// </summary>
        protected virtual void CheckInputDataLength(byte[] value, int maxLength)
        {
            value.VerifyArgumentIsNotNull("value");
            // Empty arrays and arrays wider than the target type are rejected before any
            // conversion.
            if (value.Length < 1 || value.Length > maxLength)
            {
                throw new ArgumentException(string.Format(System.Globalization.CultureInfo.CurrentCulture, "Expected an array between 1 and {0} bytes in length", maxLength));
            }
        }

        /// <summary>
        /// Called when composition imports are all satisifed.
        /// </summary>
        public void OnImportsSatisfied()
        {
            // Host must already be set. MEF calls this method after the imports are filled, which
            // happens in CompressedBitConverterFactory.
            var uncompressedBitConverterFactory = Host.GetSharedExportedValue<UncompressedBitConverterFactory>();
            UncompressedConverter = uncompressedBitConverterFactory.CreateInstance(Endianizer);
        }
    }
}
