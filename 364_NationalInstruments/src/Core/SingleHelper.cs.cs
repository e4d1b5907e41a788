using System;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Provides support for "representation and significand interchange format: Binary" as defined in IEEE 754-2008.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Every usage is needed")]
    [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", Justification = "Overflow is caught")]
    public static class SingleHelper
    {
        #region Fields

        /// <summary>
        /// The minimum normal value of a single.
        /// </summary>
        public static readonly float MinimumNormalValue = (float)DoubleHelper.PowerOf2(MinimumNormalExponent);

        /// <summary>
        /// The minimum normal exponent of a single.
        /// </summary>
        internal const int MinimumNormalExponent = -126;

        /// <summary>
        /// Width in bits of the storage for the significand of a normal number.
        /// </summary>
        internal const int SignificandStorageWidth = SignificantBits - 1;

        /// <summary>
        /// The precision of the significant in bits.
        /// </summary>
        /// <remarks>
        /// This includes the implicit leading one in the significand of normal numbers.
        /// </remarks>
        public const int SignificantBits = 24;

        /// <summary>
        /// The number of bits used for the exponent of a single.
        /// </summary>
        public const int ExponentWidth = 32 - SignificantBits;

        /// <summary>
        /// Mask for the significand.
        /// </summary>
        public const int SignificandMask = (1 << SignificandStorageWidth) - 1;

        /// <summary>
        /// Mask for the exponent.
        /// </summary>
        public const int ExponentMask = ((1 << ExponentWidth) - 1) << SignificandStorageWidth;

        /// <summary>
        /// Mask for the sign bit.
        /// </summary>
        public const int SignMask = unchecked((int)0x80000000);

        /// <summary>
        /// Mask for the sign bit of a signaling NaN.
        /// </summary>
        public const int SignalingNaNMask = 1 << SignificandStorageWidth - 1;

        /// <summary>
        /// The bit pattern for Single.NaN.
        /// </summary>
        /// <remarks>Cannot use (float) cast because some compilers return a 64-bit floating point NaN instead.</remarks>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible")]
        public static readonly float NaNBitPattern = BitConverter.ToSingle(BitConverter.GetBytes(0x7FFFFFFF), 0);

        #endregion

        #region Methods

        /// <summary>
        /// Helper method to convert a floating point value to its string representation.
        /// </summary>
        /// <remarks>
        /// .NET incorrectly formats negative zero for fixed-width formats as "0". Resolve this discrepancy by using
        /// the same formatting as a fixed-precision format.
        /// </remarks>
        /// <param name="value">The floating point value.</param>
        /// <param name="format">The fixed-width format specifier.</param>
        /// <param name="provider">The <see cref="IFormatProvider"/> object.</param>
        /// <returns>A string representation of the value.</returns>
        public static string ToString(float value, string format, IFormatProvider provider)
        {
            if (value.IsNegativeZero())
            {
                // Checked first because standard formatting of negative zero loses the sign.
                return DoubleHelper.NegativeZeroString;
            }

            return value.ToString(format, provider);
        }

        /// <summary>
        /// Helper method to match the parsing behavior of the formatting used in the helper method above.
        /// </summary>
        /// <param name="singleValue">A string containing the number to convert.</param>
        /// <param name="style">A bitwise combination of enumeration values that indicates the style elements that can be present in s for the parse operation to succeed, and that defines how to interpret the parsed number.</param>
        /// <param name="provider">An object that supplies culture-specific formatting information.</param>
        /// <param name="result">When this method returns, contains the single-precision floating-point number equivalent of the value that is contained in s, if the conversion succeeded, or zero if the conversion failed.</param>
        /// <returns>true if s was converted successfully; otherwise, false.</returns>
        public static bool TryParse(string singleValue, NumberStyles style, IFormatProvider provider, out float result)
        {
            // Matches the string written by ToString so negative zero round-trips; ordinary
            // parsing would return positive zero.
            if (singleValue.Equals(DoubleHelper.NegativeZeroString, StringComparison.OrdinalIgnoreCase))
            {
                result = -0.0f;
                return true;
            }

            return Single.TryParse(singleValue, style, provider, out result);
        }

        #endregion
    }
}
