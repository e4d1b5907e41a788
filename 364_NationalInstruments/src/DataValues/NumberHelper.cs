using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.DataValues
{
    /// <summary>
    /// Static class of helper functions and utilities for working with numbers and math operations
    /// </summary>
    internal static class NumberHelper
    {
        /// <summary>
        /// Lookup table indexed by the top 6 bits of the isolated low bit times the constant below;
        /// 64 entries, one per bit position.
        /// </summary>
        readonly static uint[] _multiplyDeBruijnBitPosition64 = { 63, 0, 58, 1, 59, 47, 53, 2,
                                                                  60, 39, 48, 27, 54, 33, 42, 3,
                                                                  61, 51, 37, 40, 49, 18, 28, 20,
                                                                  55, 30, 34, 11, 43, 14, 22, 4,
                                                                  62, 57, 46, 52, 38, 26, 32, 41,
                                                                  50, 36, 17, 19, 29, 10, 13, 21,
                                                                  56, 45, 25, 31, 35, 16, 9, 12,
                                                                  44, 24, 15, 8, 23, 7, 6, 5 };

        readonly static ulong _debruijn64 = 0x07EDD5E59A4E28C2;

        /// <summary>
        /// Finds the offset position of the first trailing '1' bit
        /// </summary>
        /// <param name="value">The value</param>
        /// <returns>The offset of the first '1' bit</returns>
        /// <remarks>
        /// This performs a branchless search for the first trailing '1' bit.  It performs this 
        /// in constant amount of time, which can be useful for worst-case performance scenarios
        /// Based on algorithm at http://chessprogramming.wikispaces.com/BitScan#Others
        /// </remarks>
        internal static uint FindTrailingOne(ulong value)
        {
            // Two's-complement negation; value & -value keeps only the lowest set bit. Example:
            // 0b10100 & -0b10100 = 0b100.
            var negativeValue = (ulong)(((long)value) * (-1));
            // Zero has no set bit; the product is 0 and the table yields 63, so callers must
            // handle zero themselves, as ShiftTrailingZeroes does.
            return _multiplyDeBruijnBitPosition64[((value & negativeValue) * _debruijn64) >> 58];
        }
        /// <summary>
        /// Finds the offset position of the first trailing '1' bit
        /// </summary>
        /// <param name="value">The value</param>
        /// <returns>The offset of the first '1' bit</returns>
        /// <remarks>
        /// This performs a branchless search for the first trailing '1' bit.  It performs this 
        /// in constant amount of time, which can be useful for worst-case performance scenarios
        /// Based on algorithm at http://chessprogramming.wikispaces.com/BitScan#Others
        /// </remarks>
        internal static uint FindTrailingOne(long value)
        {
            // Same as the unsigned form; long.MinValue negates to itself, which still isolates bit
            // 63 correctly.
            var numVal = (value & -value) * (long)_debruijn64;
            // The cast to ulong makes the shift logical, so the index is always 0 to 63.
            return _multiplyDeBruijnBitPosition64[((ulong)numVal) >> 58];
        }

        /// <summary>
        /// This is a method that shifts the trailing zeroes of a number off so that
        /// the final value has a trailing '1' bit.
        /// Example: 
        /// value: 11110100
        /// rightShift: 2
        /// returnValue: 00111101
        /// </summary>
        /// <param name="value">The value being shifted</param>
        /// <param name="rightShift">The number of bits that were shifted</param>
        /// <returns>The new value after shifting</returns>
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "1#",
            Justification = "Required to make IEnumerator Current getter O(1)")]
        internal static ulong ShiftTrailingZeroes(ulong value, out uint rightShift)
        {
            rightShift = 0;
            // Zero is returned with a shift of 0, since FindTrailingOne has no meaningful answer
            // for it.
            if (value == 0)
                return value;

            rightShift = FindTrailingOne(value);
            // Example: 0b11110100 has its lowest one at bit 2, so rightShift is 2 and the result
            // is 0b111101.
            return value >> (int)rightShift;
        }
        /// <summary>
        /// This is a method that shifts the trailing zeroes of a number off so that
        /// the final value has a trailing '1' bit.
        /// Example: 
        /// value: 11110100
        /// rightShift: 2
        /// returnValue: 00111101
        /// </summary>
        /// <param name="value">The value being shifted</param>
        /// <param name="rightShift">The number of bits that were shifted</param>
        /// <returns>The new value after shifting</returns>
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "1#",
            Justification = "Required to make IEnumerator Current getter O(1)")]
        internal static long ShiftTrailingZeroes(long value, out uint rightShift)
        {
            rightShift = 0;
            if (value == 0)
                return value;

            rightShift = FindTrailingOne(value);
            // Arithmetic shift keeps the sign for negative values; bits shifted off are all zero,
            // so nothing is lost.
            return value >> (int)rightShift;
        }
    }
}
