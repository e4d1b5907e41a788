/*
 * Provides bit-level helpers on BigInteger for rounding and scaling significands.
 * RightShiftToWidth measures a value with FindTrailingOne and FindMagnitudeWordLength, narrows it
 * with the rounding RightShift, and removes leftover zero bits with ShiftTrailingZeroes. It
 * reports the total shift through an out parameter. The byte-array helpers work on ToByteArray's
 * little-endian two's-complement bytes and take their magnitude, so bit lengths also hold for
 * negative values. The class holds no state.
 */
using System.Numerics;
using System;
using System.Globalization;
using System.Linq;
using NationalInstruments.DataTypes;

namespace NationalInstruments.DataValues
{
    /// <summary>
    /// Extensions for Bignum.
    /// </summary>
    public static class BigIntegerExtension
    {
        /// <summary>
        /// Shifts out the trailing zero bits plus any bits beyond significantBits, rounding the
        /// dropped bits per roundMode, so that the result times 2^rightShift approximates value.
        /// Example: 88 (1011000) with 3 bits and RoundMode.Up has trailing one 3 and length 7. It
        /// is shifted by 4 to give 6, and one more zero is stripped, returning 3 with rightShift 5.
        /// </summary>
        internal static BigInteger RightShiftToWidth(this BigInteger value, uint significantBits, RoundMode roundMode, out uint rightShift)
        {
            rightShift = 0;
            if (value.IsZero)
            {
                return value;
            }

            int trailingOne = (int)value.FindTrailingOne();
            int magnitudeBits = (int)value.FindMagnitudeWordLength();
            Core.Log.Assert(3255379327u, trailingOne <= magnitudeBits, "BigIntegerExtension assertion failure.");
            // Counts the bits between the lowest and highest set bits that exceed the requested
            // width. Zero means only trailing zeros go, and the exact shift at the end removes
            // them.
            uint significantRightShift = (uint)Math.Max(magnitudeBits - trailingOne - significantBits, 0);
            rightShift = significantRightShift + (uint)trailingOne;

            if (significantRightShift > 0)
            {
                uint trailingZeroShift;
                // Rounding can carry into new trailing zeros, so they are stripped again and added
                // to the shift.
                BigInteger rightShiftedValue = ShiftTrailingZeroes(RightShift(value, rightShift, roundMode), out trailingZeroShift);
                rightShift += trailingZeroShift;
                return rightShiftedValue;
            }

            return value >> (int)rightShift;
        }

        /// <summary>
        /// Divides by 2^shift, rounding as roundMode says. BigInteger's &gt;&gt; floors even for
        /// negative values, so Down rounds toward negative infinity, and Up adds 2^shift minus 1
        /// first to get the ceiling. A shift above int.MaxValue returns zero whatever the sign or
        /// mode.
        /// </summary>
        internal static BigInteger RightShift(this BigInteger value, uint shift, RoundMode roundMode)
        {
            if (shift > int.MaxValue)
            {
                return BigInteger.Zero;
            }

            BigInteger retval = value;
            int shiftInt = (int)shift;

            switch (roundMode)
            {
                case RoundMode.Down:
                    {
                        retval = value >> shiftInt;
                        break;
                    }

                case RoundMode.Up:
                    {
                        BigInteger offset = (BigInteger.One << shiftInt) - 1;
                        retval = value + offset;
                        retval >>= shiftInt;
                        break;
                    }

                case RoundMode.HalfUp:
                    {
                        BigInteger half = BigInteger.One << (shiftInt - 1);
                        retval = value + half;
                        retval >>= shiftInt;
                        break;
                    }

                case RoundMode.HalfEven:
                    {
                        BigInteger lowBits = (BigInteger.One << (shiftInt + 1)) - 1;
                        BigInteger half = BigInteger.One << (shiftInt - 1);

                        // Rounds half up, except on an exact tie whose kept lowest bit is 0, where
                        // it truncates to the even result. Example: shift 2 gives half 2 and mask
                        // 7. For 10 the low bits are 2, a tie, so the result is 10 >> 2 = 2. For 6
                        // the low bits are 6, so it becomes (6 + 2) >> 2 = 2.
                        if ((value & lowBits) != half)
                        {
                            retval = value + half;
                        }

                        retval >>= shiftInt;
                        break;
                    }

                // Toward zero means ceiling for negatives and floor otherwise, done by recursing
                // with Up or Down. AwayFromZero below swaps the two.
                case RoundMode.ToZero:
                    {
                        RoundMode mode = (value.Sign == -1) ? RoundMode.Up : RoundMode.Down;
                        retval = RightShift(value, shift, mode);
                        break;
                    }

                // Truncates, then moves an inexact even result to the next odd value, so 5 shifted
                // by 1 gives 3 rather than 2.
                case RoundMode.ToOdd:
                    {
                        BigInteger allLowBits = (BigInteger.One << shiftInt) - 1;
                        retval = value >> shiftInt;

                        if ((value & allLowBits) != 0 && retval.IsEven)
                        {
                            retval += 1;
                        }

                        break;
                    }

                case RoundMode.AwayFromZero:
                    {
                        RoundMode mode = (value.Sign == -1) ? RoundMode.Down : RoundMode.Up;
                        retval = RightShift(value, shift, mode);
                        break;
                    }

                default:
                    throw new NotSupportedException(string.Format(CultureInfo.CurrentCulture, "roundMode {0} not supported.", roundMode));
            }

            return retval;
        }

        internal static BigInteger ScaleByPowerOf5(this BigInteger value, uint exponent)
        {
            return value * BigInteger.Pow(5, (int)exponent);
        }

        internal static BigInteger ScaleByPowerOf2(this BigInteger value, uint exponent)
        {
            return value << (int)exponent;
        }

        /// <summary>
        /// Removes every trailing zero bit and reports how many through rightShift. Zero is
        /// returned unchanged with shift 0, which also keeps it away from FindTrailingOne.
        /// </summary>
        internal static BigInteger ShiftTrailingZeroes(this BigInteger value, out uint rightShift)
        {
            rightShift = 0;
            if (value.IsZero)
            {
                return value;
            }

            rightShift = value.FindTrailingOne();
            return value >> (int)rightShift;
        }

        /// <summary>
        /// Negates in place by inverting each byte and carrying the +1 only while a byte wraps to
        /// zero. It returns true only when every byte was zero.
        /// </summary>
        private static bool NegateByteArray(byte[] values)
        {
            int n = values.Length;
            bool carry = true;
            for (int i = 0; i < n; ++i)
            {
                int v = ~values[i] + (carry ? 1 : 0);
                values[i] = (byte)v;
                carry = carry && (v == 0);
            }
            return carry;
        }

        /// <summary>
        /// The sign is the top bit of the last byte, which is the most significant in little-endian
        /// order.
        /// </summary>
        private static bool IsSignBitSet(byte[] values)
        {
            return (values[values.Length - 1] & 0x80) != 0;
        }

        private static void AbsByteArray(byte[] values)
        {
            if (IsSignBitSet(values))
            {
                NegateByteArray(values);
            }
        }

        /// <summary>
        /// Returns the bit length of the absolute value. Example: 300 has bytes 2C 01, so 8 bits
        /// for the low byte plus 1 for the top byte gives 9. For 128 the top byte is a zero sign
        /// byte, giving 8.
        /// </summary>
        internal static uint FindMagnitudeWordLength(this BigInteger value)
        {
            var bytes = value.ToByteArray();
            var byteCount = (uint)bytes.Length;
            if (byteCount == 0)
            {
                return 0;
            }
            AbsByteArray(bytes);
            var lastByteIndex = byteCount - 1;
            var topByte = bytes[lastByteIndex];
            uint remainder = 0;
            while (topByte != 0)
            {
                topByte >>= 1;
                ++remainder;
            }
            return lastByteIndex * 8 + remainder;
        }

        /// <summary>
        /// Adds a bit only for negatives whose magnitude is not a power of two: -5 needs 4 bits,
        /// while -4 fits in the 3 bits of its magnitude. Non-negative values get no extra bit.
        /// </summary>
        internal static uint FindIntegerWordLength(this BigInteger value)
        {
            var magnitudeWordLength = value.FindMagnitudeWordLength();
            if (value.Sign == -1)
            {
                if (!(BigInteger.Abs(value).IsPowerOfTwo))
                {
                    ++magnitudeWordLength;
                }
            }
            return magnitudeWordLength;
        }

        /// <summary>
        /// Get the binary representation of a Bignum as a string.
        /// </summary>
        /// <param name="bigInteger"> Bignum to get the string representation of.</param>
        /// <returns> Binary representation of this Bignum as a string.</returns>
        public static string ToBinaryString(this BigInteger bigInteger)
        {
            // Prepends each byte's 8-digit form, so the most significant byte ends up leftmost.
            // Any sign byte that ToByteArray adds is kept, so 128 gives 0000000010000000.
            return bigInteger.ToByteArray().Aggregate(string.Empty, (bs, b) => Convert.ToString((int)b, 2).PadLeft(8, '0') + bs);
        }

        // Finds the trailing 1 in a _bigint. Starts at 0.
        private static uint FindTrailingOne(this BigInteger value)
        {
            var bytes = value.ToByteArray();
            uint trailingBytes = 0;
            var i = 0;
            // value must be nonzero, since zero's single zero byte would run this loop past the
            // array's end. Both callers in this class test IsZero first.
            while (bytes[i] == 0)
            {
                ++trailingBytes;
                ++i;
            }
            var wordValue = bytes[trailingBytes];
            uint trailingBits = 0;
            byte mask = 1;
            // Advances the mask until it meets a set bit, so 40 (101000) stops at bit 3.
            while (wordValue != (wordValue | mask))
            {
                mask = (byte)(mask << 1);
                ++trailingBits;
            }
            return trailingBytes * 8 + trailingBits;
        }
    }
}
