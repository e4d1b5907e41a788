/*
 * Reads and writes fixed-size scalars, 16-byte timestamps, length-prefixed byte vectors and array
 * dimension headers at byte offsets in FlexData buffers. Every typed setter returns the number of
 * bytes it wrote, so callers can advance a running index by adding the result, as SetTimestamp and
 * SetArrayDimensionHeader do internally. Each typed getter and setter calls CheckBufferLength
 * first, so a short buffer raises FlexDataSyntaxErrorException instead of giving a partial write
 * or read. GetPropertiesForNumericType bundles a type code, a size and the matching getter and
 * setter into a FlexDataNumericTypeProperties, so generic code can handle any supported numeric
 * type through delegates.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;

namespace NationalInstruments.NetworkCommunication.LogosXT.DSC.Internal
{
    // Without this exempt other tools flag anything using byte as a type name
    [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "byte")]
    static class FlexDataBufferHelpers
    {
        /// <summary>
        /// SetOneByteBoolean writes this for true, but GetOneByteBoolean treats any nonzero byte as
        /// true, so a stored 0x01 also reads back as true.
        /// </summary>
        public const byte FlexDataBoolTrue = 0xFF;
        public const byte FlexDataBoolFalse = 0;

        #region Getters

        /// <summary>
        /// Single-byte values need no byte-order handling; the cast reinterprets the bit pattern in
        /// the default unchecked context, so a stored 0xFF reads as -1.
        /// </summary>
        public static sbyte GetI8(byte[] buffer, int index)
        {
            CheckBufferLength(buffer, index, sizeof(sbyte));
            return (sbyte)buffer[index];
        }

        /// <summary>
        /// Returns 1 so the caller can add it to its write index, the same pattern every setter
        /// here follows.
        /// </summary>
        public static int SetI8(byte[] buffer, int index, sbyte value)
        {
            CheckBufferLength(buffer, index, sizeof(sbyte));
            buffer[index] = (byte)value;
            return sizeof(sbyte);
        }

        public static byte GetUI8(byte[] buffer, int index)
        {
            CheckBufferLength(buffer, index, sizeof(byte));
            return buffer[index];
        }

        public static int SetUI8(byte[] buffer, int index, byte value)
        {
            CheckBufferLength(buffer, index, sizeof(byte));
            buffer[index] = value;
            return sizeof(byte);
        }

        public static bool GetOneByteBoolean(byte[] buffer, int index)
        {
            return GetUI8(buffer, index) != FlexDataBoolFalse;
        }

        public static int SetOneByteBoolean(byte[] buffer, int index, bool value)
        {
            return SetUI8(buffer, index, value ? FlexDataBoolTrue : FlexDataBoolFalse);
        }

        /// <summary>
        /// Multi-byte getters decode with BitConverter in host byte order after checking that index
        /// plus the type size fits, e.g. index 6 in an 8-byte buffer fails for a 4-byte read
        /// because 6 + 4 &gt; 8.
        /// </summary>
        public static short GetI16(byte[] buffer, int index)
        {
            CheckBufferLength(buffer, index, sizeof(short));
            return BitConverter.ToInt16(buffer, index);
        }

        /// <summary>
        /// Multi-byte setters serialize with BitConverter.GetBytes, copy those bytes into place at
        /// index, and return the type size so writes can be chained.
        /// </summary>
        public static int SetI16(byte[] buffer, int index, short value)
        {
            CheckBufferLength(buffer, index, sizeof(short));
            CopyBytesFromHostEndianToLittleEndian(BitConverter.GetBytes(value), buffer, index);
            return sizeof(short);
        }

        public static ushort GetUI16(byte[] buffer, int index)
        {
            CheckBufferLength(buffer, index, sizeof(ushort));
            return BitConverter.ToUInt16(buffer, index);
        }

        public static int SetUI16(byte[] buffer, int index, ushort value)
        {
            CheckBufferLength(buffer, index, sizeof(ushort));
            CopyBytesFromHostEndianToLittleEndian(BitConverter.GetBytes(value), buffer, index);
            return sizeof(ushort);
        }

        public static int GetI32(byte[] buffer, int index)
        {
            CheckBufferLength(buffer, index, sizeof(int));
            return BitConverter.ToInt32(buffer, index);
        }

        public static int SetI32(byte[] buffer, int index, int value)
        {
            CheckBufferLength(buffer, index, sizeof(int));
            CopyBytesFromHostEndianToLittleEndian(BitConverter.GetBytes(value), buffer, index);
            return sizeof(int);
        }

        public static uint GetUI32(byte[] buffer, int index)
        {
            CheckBufferLength(buffer, index, sizeof(uint));
            return BitConverter.ToUInt32(buffer, index);
        }

        public static int SetUI32(byte[] buffer, int index, uint value)
        {
            CheckBufferLength(buffer, index, sizeof(uint));
            CopyBytesFromHostEndianToLittleEndian(BitConverter.GetBytes(value), buffer, index);
            return sizeof(uint);
        }

        public static long GetI64(byte[] buffer, int index)
        {
            CheckBufferLength(buffer, index, sizeof(long));
            return BitConverter.ToInt64(buffer, index);
        }

        public static int SetI64(byte[] buffer, int index, long value)
        {
            CheckBufferLength(buffer, index, sizeof(long));
            CopyBytesFromHostEndianToLittleEndian(BitConverter.GetBytes(value), buffer, index);
            return sizeof(long);
        }

        public static ulong GetUI64(byte[] buffer, int index)
        {
            CheckBufferLength(buffer, index, sizeof(ulong));
            return BitConverter.ToUInt64(buffer, index);
        }

        public static int SetUI64(byte[] buffer, int index, ulong value)
        {
            CheckBufferLength(buffer, index, sizeof(ulong));
            CopyBytesFromHostEndianToLittleEndian(BitConverter.GetBytes(value), buffer, index);
            return sizeof(ulong);
        }

        public static float GetF32(byte[] buffer, int index)
        {
            CheckBufferLength(buffer, index, sizeof(float));
            return BitConverter.ToSingle(buffer, index);
        }

        public static int SetF32(byte[] buffer, int index, float value)
        {
            CheckBufferLength(buffer, index, sizeof(float));
            CopyBytesFromHostEndianToLittleEndian(BitConverter.GetBytes(value), buffer, index);
            return sizeof(float);
        }

        public static double GetF64(byte[] buffer, int index)
        {
            CheckBufferLength(buffer, index, sizeof(double));
            return BitConverter.ToDouble(buffer, index);
        }

        public static int SetF64(byte[] buffer, int index, double value)
        {
            CheckBufferLength(buffer, index, sizeof(double));
            CopyBytesFromHostEndianToLittleEndian(BitConverter.GetBytes(value), buffer, index);
            return sizeof(double);
        }
        #endregion Getters

        #region Type Support Methods
        /// <summary>
        /// Ten numeric FlexData types are accepted unconditionally; OneByteBoolean is accepted only
        /// when the caller passes true for allowOneByteBooleans, and every other type code returns
        /// false.
        /// </summary>
        public static Boolean IsSupportedScalarNumericType(FlexDataType type, Boolean allowOneByteBooleans)
        {
            switch (type)
            {
                case FlexDataType.OneByteSignedInteger:
                case FlexDataType.OneByteUnsignedInteger:
                case FlexDataType.TwoByteSignedInteger:
                case FlexDataType.TwoByteUnsignedInteger:
                case FlexDataType.FourByteSignedInteger:
                case FlexDataType.FourByteUnsignedInteger:
                case FlexDataType.FourByteFloatingPoint:
                case FlexDataType.EightByteSignedInteger:
                case FlexDataType.EightByteUnsignedInteger:
                case FlexDataType.EightByteFloatingPoint:
                    return true;
                case FlexDataType.OneByteBoolean:
                    return allowOneByteBooleans;
                default:
                    return false;
            }
        }

        #endregion Type Support Methods

        #region Properties for Numeric Types
        /// <summary>
        /// Returns Object because the generic argument differs per branch; callers must cast the
        /// result to FlexDataNumericTypeProperties&lt;T&gt; with T equal to numericType, e.g.
        /// typeof(int) yields a FlexDataNumericTypeProperties&lt;int&gt; with
        /// FourByteSignedInteger, size 4, and the SetI32 and GetI32 delegates.
        /// </summary>
        public static Object GetPropertiesForNumericType(System.Type numericType)
        {
            // Exact type equality is used, so a nullable type such as int? or an enum type falls
            // through every branch to the exception.
            if (typeof(bool) == numericType)
            {
                // sizeof(bool) is 1 in C#, matching the single byte that SetOneByteBoolean writes.
                return new FlexDataNumericTypeProperties<bool>(
                    FlexDataType.OneByteBoolean,
                    sizeof(bool),
                    (b, idx, val) => SetOneByteBoolean(b, idx, val),
                    (b, idx) => GetOneByteBoolean(b, idx));
            }
            if (typeof(sbyte) == numericType)
            {
                return new FlexDataNumericTypeProperties<sbyte>(
                    FlexDataType.OneByteSignedInteger,
                    sizeof(sbyte),
                    (b, idx, val) => SetI8(b, idx, val),
                    (b, idx) => GetI8(b, idx));
            }
            if (typeof(byte) == numericType)
            {
                return new FlexDataNumericTypeProperties<byte>(
                    FlexDataType.OneByteUnsignedInteger,
                    sizeof(byte),
                    (b, idx, val) => SetUI8(b, idx, val),
                    (b, idx) => GetUI8(b, idx));
            }
            if (typeof(short) == numericType)
            {
                return new FlexDataNumericTypeProperties<short>(
                    FlexDataType.TwoByteSignedInteger,
                    sizeof(short),
                    (b, idx, val) => SetI16(b, idx, val),
                    (b, idx) => GetI16(b, idx));
            }
            if (typeof(ushort) == numericType)
            {
                return new FlexDataNumericTypeProperties<ushort>(
                    FlexDataType.TwoByteUnsignedInteger,
                    sizeof(ushort),
                    (b, idx, val) => SetUI16(b, idx, val),
                    (b, idx) => GetUI16(b, idx));
            }
            if (typeof(int) == numericType)
            {
                return new FlexDataNumericTypeProperties<int>(
                    FlexDataType.FourByteSignedInteger,
                    sizeof(int),
                    (b, idx, val) => SetI32(b, idx, val),
                    (b, idx) => GetI32(b, idx));
            }
            if (typeof(uint) == numericType)
            {
                return new FlexDataNumericTypeProperties<uint>(
                    FlexDataType.FourByteUnsignedInteger,
                    sizeof(uint),
                    (b, idx, val) => SetUI32(b, idx, val),
                    (b, idx) => GetUI32(b, idx));
            }
            if (typeof(long) == numericType)
            {
                return new FlexDataNumericTypeProperties<long>(
                    FlexDataType.EightByteSignedInteger,
                    sizeof(long),
                    (b, idx, val) => SetI64(b, idx, val),
                    (b, idx) => GetI64(b, idx));
            }
            if (typeof(ulong) == numericType)
            {
                return new FlexDataNumericTypeProperties<ulong>(
                    FlexDataType.EightByteUnsignedInteger,
                    sizeof(ulong),
                    (b, idx, val) => SetUI64(b, idx, val),
                    (b, idx) => GetUI64(b, idx));
            }
            if (typeof(float) == numericType)
            {
                return new FlexDataNumericTypeProperties<float>(
                    FlexDataType.FourByteFloatingPoint,
                    sizeof(float),
                    (b, idx, val) => SetF32(b, idx, val),
                    (b, idx) => GetF32(b, idx));
            }
            if (typeof(double) == numericType)
            {
                return new FlexDataNumericTypeProperties<double>(
                    FlexDataType.EightByteFloatingPoint,
                    sizeof(double),
                    (b, idx, val) => SetF64(b, idx, val),
                    (b, idx) => GetF64(b, idx));
            }
            // Reached for any type not matched above, such as decimal, char or string.
            throw new BadTypeException("expected scalar numeric type");
        }
        #endregion Properties for Numeric Types

        #region Timestamp Helpers
        public static AbsTime GetTimestamp(byte[] buffer, int index)
        {
            // Four 32-bit fields make 16 bytes, checked together so a truncated timestamp fails
            // before any field is read.
            const int minRequiredSize = sizeof(uint) * 4;
            CheckBufferLength(buffer, index, minRequiredSize);

            // Fields are read from offsets 0, 4, 8 and 12 relative to the starting index, each
            // through GetUI32.
            uint high = GetUI32(buffer, index);
            index += sizeof(uint);
            uint low = GetUI32(buffer, index);
            index += sizeof(uint);
            uint fractSec = GetUI32(buffer, index);
            index += sizeof(uint);
            uint secs = GetUI32(buffer, index);

            return new AbsTime(secs, fractSec, low, high);
        }

        public static int SetTimestamp(byte[] buffer, int index, AbsTime value)
        {
            const int minRequiredSize = sizeof(uint) * 4;
            CheckBufferLength(buffer, index, minRequiredSize);

            uint high, low, fractSec, secs;
            // GetRaw supplies the four raw fields, which are then written as secs, fractSec, low
            // and high at offsets 0, 4, 8 and 12; each SetUI32 returns 4 to advance index.
            value.GetRaw(out high, out low, out fractSec, out secs);
            index += SetUI32(buffer, index, secs);
            index += SetUI32(buffer, index, fractSec);
            index += SetUI32(buffer, index, low);
            SetUI32(buffer, index, high);
            // Always reports the fixed 16 bytes, since the length check above guarantees all four
            // fields fit.
            return minRequiredSize;
        }
        #endregion Timestamp Helpers

        #region Byte Vector Helpers
        /// <summary>
        /// Encodes a 4-byte length prefix followed by every byte of the list. The prefix is the
        /// byte count divided by the scaling factor, so 6 bytes with factor 2 give prefix 3 and a
        /// return of 10; integer division truncates, so 7 bytes also give 3. A factor of zero
        /// throws DivideByZeroException, which happens after the length check.
        /// </summary>
        public static int CopyByteVectorToBuffer(byte[] buffer, int index, IList<byte> bytes, uint bufferLengthScalingFactor)
        {
            int encodedSize = bytes.Count + sizeof(uint);
            // The whole encoding is checked before anything is written, so a short buffer is left
            // untouched.
            CheckBufferLength(buffer, index, encodedSize);

            uint realLength = (UInt32)bytes.Count / bufferLengthScalingFactor;
            index += SetUI32(buffer, index, realLength);

            bytes.CopyTo(buffer, index);
            return encodedSize;
        }

        /// <summary>
        /// Reverses the byte vector encoding: the 4-byte prefix times the multiplier gives the
        /// payload length, e.g. prefix 3 with multiplier 2 yields a new 6-byte array copied from
        /// just after the prefix.
        /// </summary>
        public static byte[] CopyByteVectorFromBuffer(byte[] buffer, int index, uint encodedLengthMultiplier)
        {
            // ulong arithmetic cannot overflow here because the product of two 32-bit values
            // always fits in 64 bits, so the int.MaxValue comparison sees the true size.
            ulong resultLength = (ulong)GetUI32(buffer, index) * encodedLengthMultiplier;
            if (resultLength > int.MaxValue)
            {
                throw new FlexDataSyntaxErrorException("FlexData packet is limited to 2^31 bytes in managed code");
            }

            int resultSize = (int)resultLength;
            index += sizeof(uint);
            // The payload range is checked only after the prefix is read; GetUI32 already
            // validated the 4 prefix bytes on its own.
            CheckBufferLength(buffer, index, resultSize);

            var result = new byte[resultSize];
            Array.Copy(buffer, index, result, 0, resultSize);

            return result;
        }
        #endregion Byte Vector Helpers

        #region ArrayHelpers

        /// <summary>
        /// Writes each dimension as a 4-byte value; when dims is null it writes only
        /// arrayAttributes.Second as a single value. Returns the bytes written: 12 for three dims,
        /// 4 when dims is null, and 0 for an empty list.
        /// </summary>
        public static int SetArrayDimensionHeader(byte[] buffer, int dataStartIdx, IList<UInt32> dims, Pair<UInt16, UInt32> arrayAttributes)
        {
            int idx = dataStartIdx;
            if (null != dims)
            {
                int size = dims.Count;
                for (int i = 0; i < size; ++i)
                {
                    idx += SetUI32(buffer, idx, dims[i]);
                }
            }
            else
            {
                idx += SetUI32(buffer, dataStartIdx, arrayAttributes.Second);
            }
            return idx - dataStartIdx;
        }

        /// <summary>
        /// Reads numDims consecutive 4-byte values into a new array; numDims of 0 gives an empty
        /// array. Each read is bounds-checked, so a short buffer throws partway through the loop.
        /// </summary>
        public static UInt32[] GetArrayDimensionHeader(byte[] buffer, int dataStartIdx, UInt16 numDims)
        {
            var result = new UInt32[numDims];
            for (int i = 0; i < numDims; ++i)
            {
                result[i] = GetUI32(buffer, dataStartIdx);
                dataStartIdx += sizeof(UInt32);
            }
            return result;
        }

        /// <summary>
        /// Multiplies the stored dimensions to get the element count, e.g. dims 3 and 4 give 12,
        /// and any zero dimension makes the result 0. numDims is unsigned, so the early return only
        /// covers zero.
        /// </summary>
        public static int CalculateArrayElementCountFromDimensions(byte[] buffer, int dataStartIdx, UInt16 numDims)
        {
            if (numDims <= 0)
            {
                return 0;
            }

            UInt64 result = 1;
            for (int i = 0; i < numDims; ++i)
            {
                // Clamping to 2^31 after each step keeps the next product below 2^31 times 2^32,
                // which fits in UInt64, while still marking the total as too large; dims 65536 and
                // 65536 give 2^32, which is clamped to 2^31 and then throws below.
                result = Math.Min(result * GetUI32(buffer, dataStartIdx), (UInt64)int.MaxValue + 1);
                dataStartIdx += sizeof(UInt32);
            }
            if (result > int.MaxValue)
            {
                throw new FlexDataSyntaxErrorException("FlexData packet is limited to 2^31 bytes in managed code");
            }
            return (int)result;
        }

        #endregion ArrayHelpers

        #region Buffer Helpers

        [System.Diagnostics.Conditional("DEBUG")]
        public static void CheckPaddingByte(byte[] buffer, int endOfValueIdx)
        {
        }

        /// <summary>
        /// Compare values in two owned buffers, assuming that the values represent FlexData OneByteUnsignedInteger values.
        /// </summary>
        /// <param name="lhsPacket">A buffer containing the LHS value.</param>
        /// <param name="lhsIdx">The index in the buffer of the LHS OneByteUnsignedInteger value.</param>
        /// <param name="rhsPacket">A buffer containing the RHS value.</param>
        /// <param name="rhsIdx">The index in the buffer of the RHS OneByteUnsignedInteger value.</param>
        /// <param name="bytesToCompare">How many bytes to compare</param>
        /// <returns>See helpers: CompareStrBytes, CompareStrChars</returns>
        public static int CompareBuffers(byte[] lhsPacket, int lhsIdx,
                                            byte[] rhsPacket, int rhsIdx,
                                            int bytesToCompare)
        {
            // Compares byte by byte and stops at the first difference, so the sign of the result
            // orders the two ranges lexicographically; a bytesToCompare of zero or less returns 0.
            // No length check is made, so a range running past either array's end throws
            // IndexOutOfRangeException.
            int result = 0;
            int count = 0;
            while ((count < bytesToCompare) && (0 == result))
            {
                result = lhsPacket[lhsIdx].CompareTo(rhsPacket[rhsIdx]);
                ++count;
                ++rhsIdx;
                ++lhsIdx;
            }
            return result;
        }

        /// <summary>
        /// Copies source bytes to destination byte buffer. The FlexData format to which the source bytes are being copied requires
        /// data to be little endian. The COPY approach will work on little endian systems (since copying has no endianness) since
        /// copying little endian to little endian preserves endianness. The COPY approach will also work on big endian systems after
        /// an appropriate SWAP because copying host endian to host endian preserves endianness, and the SWAP changes a host endian value
        /// into a little endian value. So as long as SWAPS are performed appropriately on big endian systems when dealing with multi
        /// byte values then this COPY approach works on all systems, little endian and big endian.
        /// </summary>
        /// <param name="sourceBuffer">A source buffer containing the a value's bytes</param>
        /// <param name="destBuffer">The destination buffer which is a FlexData formatted buffer</param>
        /// <param name="destIndex">The destination index where the first of the source buffer bytes will be placed. Note the number
        /// of bytes copied is equal to the length of the source buffer.</param>
        private static void CopyBytesFromHostEndianToLittleEndian(byte[] sourceBuffer, byte[] destBuffer, int destIndex)
        {
            Array.Copy(sourceBuffer, 0, destBuffer, destIndex, sourceBuffer.Length);
        }

        /// <summary>
        /// The range from index up to index + requiredSize must lie within the buffer; an exact
        /// fit, such as index 4 with size 4 in an 8-byte buffer, passes.
        /// </summary>
        private static void CheckBufferLength(byte[] buffer, int index, int requiredSize)
        {
            if (index + requiredSize > buffer.Length)
            {
                throw new FlexDataSyntaxErrorException("invalid FlexData buffer");
            }
        }

        #endregion Buffer Helpers
    }

    #region FlexData Numeric Helper Classes
    /// <summary>
    /// Provides a collection of useful facts about numeric FlexData types.
    /// </summary>
    /// <typeparam name="TNumeric">A numeric type like int or double</typeparam>
    class FlexDataNumericTypeProperties<TNumeric>
    {
        /// <summary>
        /// All four properties are assigned only in the constructor. FlexType is the wire type
        /// code, SizeInBytes the encoded width, WriteValue returns the bytes written, and ReadValue
        /// decodes a value at an index.
        /// </summary>
        public FlexDataType FlexType { get; private set; }
        public UInt32 SizeInBytes { get; private set; }
        public Func<byte[], int, TNumeric, int> WriteValue { get; private set; }
        public Func<byte[], int, TNumeric> ReadValue { get; private set; }

        public FlexDataNumericTypeProperties(FlexDataType type,
                                             UInt32 size,
                                             Func<byte[], int, TNumeric, int> setter,
                                             Func<byte[], int, TNumeric> getter)
        {
            FlexType = type;
            SizeInBytes = size;
            WriteValue = setter;
            ReadValue = getter;
        }
    }
    #endregion FlexData Numeric Helper Classes
}
