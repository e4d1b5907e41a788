#region

using NationalInstruments.DataTypes;
using NationalInstruments.Restricted;
using System;

#endregion

namespace NationalInstruments.DataValues
{
    /// <summary>
    /// Extension helpers that coerce a ComplexNumber to ValriTor numeric ranges, acting on the real
    /// and imaginary parts separately.
    /// </summary>
    public static class ComplexNumbers
    {
        /// <summary>
        /// Coerce a Complex number to selected bounds and Rounding mode
        /// </summary>
        /// <param name="value">The current Complex number object to coerce</param>
        /// <param name="leftBits">Count of bits to the left of the decimal</param>
        /// <param name="rightBits">Count of bits to the right of the decimal</param>
        /// <param name="roundMode">Rounding mode when coercion of fractional parts are performed</param>
        /// <param name="overflowMode">Overflow rule to apply to out of range bit lengths or values</param>
        /// <param name="isSigned">True if the value range should be Signed, False if Unsigned</param>
        /// <returns>The coerced Number object</returns>
        public static ComplexNumber Coerce(this ComplexNumber value, int leftBits, int rightBits, bool isSigned,
            RoundMode roundMode, NumericOverflow overflowMode)
        {
            // Both parts use the same word length, sign and modes, because a complex fixed-point
            // type has one format for both parts.
            var real = value.Real.Coerce(leftBits, rightBits, isSigned, roundMode, overflowMode);
            var imag = value.Imaginary.Coerce(leftBits, rightBits, isSigned, roundMode, overflowMode);
            return ComplexNumber.Create(real, imag);
        }

        /// <summary>
        /// Coerce this to the indicated type.
        /// </summary>
        /// <remarks>
        /// Integer and fixed-point types are coerced with half-even rounding and saturation.
        /// </remarks>
        /// <param name="value">Value to be coerced.</param>
        /// <param name="type">Type to which the value is to be coerced.</param>
        /// <returns>Coerced value.</returns>
        /// <exception cref="NotSupportedException">Type is not integer, fixed-point or a complex
        /// floating-point type.</exception>
        public static ComplexNumber Coerce(this ComplexNumber value, ValriTor type)
        {
            // Integer and fixed-point targets always use half-even rounding and saturation; the
            // other overload takes the modes as arguments.
            if (type.IsIntegerOrFixedPoint())
            {
                return value.Coerce(type, RoundMode.HalfEven, NumericOverflow.Saturate);
            }
            var kind = type.GetKind();
            switch (kind)
            {
                case ValriTorKind.ComplexSingle:
                    // A round trip through ComplexSingle: both parts are cut to float precision,
                    // then widened back to Number.
                    return (ComplexSingle)value;
                case ValriTorKind.ComplexDouble:
                    return (ComplexDouble)value;
                case ValriTorKind.ComplexExtended:
                    // Each part is brought to extended precision on its own.
                    var real = value.Real.CoerceToExtended();
                    var imag = value.Imaginary.CoerceToExtended();
                    return ComplexNumber.Create(real, imag);
                default:
                    throw new NotSupportedException("unexpected type for coercion target");
            }
        }

        /// <summary>
        /// Coerce this to the selected bounds for integer and fixed-point types.
        /// </summary>
        /// <remarks>
        /// For integer type, word length is determined by the type, and FormatMetric and Bits are ignored.
        /// </remarks>
        /// <param name="value">Value to be coerced.</param>
        /// <param name="type">Fixed-point type to which the value is to be coerced.</param>
        /// <param name="roundMode">Determines whether fractional portions are to be rounded or
        /// dropped when coercion is to a type that does not represent values exactly.</param>
        /// <param name="overflowMode">How to handle values out of range.</param>
        /// <returns>Coerced value.</returns>
        /// <exception cref="ArgumentException">Type is not integer or fixed-point.</exception>
        public static ComplexNumber Coerce(this ComplexNumber value, ValriTor type, RoundMode roundMode, NumericOverflow overflowMode)
        {
            // Enumerations are integer-backed but are rejected here.
            Verifier.Verify(type, type.IsIntegerOrFixedPoint() && !type.IsEnumeration(),
                ExceptionGenerator.ArgumentOutOfRange, "type must be integer or fixed-point (real or complex)");
            if (type.IsAnyComplexFixedPoint())
            {
                return value.Coerce((int)type.GetLeft(), (int)type.GetRight(), type.IsSigned(),
                    roundMode,
                    overflowMode);
            }
            else
            {
                // Real integer or fixed-point targets keep only the real part. The result is
                // promoted back with a zero imaginary part.
                return value.Real.Coerce(type, roundMode, overflowMode);
            }
        }

        /// <summary>
        /// Indicates whether the given value is valid for the given numeric type.
        /// </summary>
        /// <param name="value">ComplexNumber to be checked for validity.</param>
        /// <param name="type">ValriTor to check value against.</param>
        /// <returns>True if applying the Coerce function with the specified ValriTor will return the
        /// same numeric value (within variant reinterpretation).</returns>
        /// <exception cref="ArgumentException">Type is not numeric.</exception>
        public static bool IsValidForType(this ComplexNumber value, ValriTor type)
        {
            // True only when coercion leaves both parts unchanged by ==. For a real integer target
            // this needs a zero imaginary part, since coercion drops it. Unsupported types throw,
            // as Coerce does.
            return value == value.Coerce(type);
        }
    }
}
