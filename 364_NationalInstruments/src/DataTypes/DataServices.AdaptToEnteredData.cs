using System;
using NationalInstruments.DataValues;

namespace NationalInstruments.DataTypes
{
    // Written new: the fixed-point type that entered data adapts a fixed-point type to (the "adapt to entered data"
    // of the common model's numeric literals and data items and of the numeric controls).
    public static partial class DataServices
    {
        /// <summary>
        /// Gets the type a fixed-point <paramref name="targetType"/> adapts to so that it holds <paramref name="data"/>, a
        /// value of <paramref name="currentType"/>: the target's word length, split into the integer bits the value's
        /// magnitude needs (one more for the sign when the type is signed: a signed target or a negative value) and the
        /// fractional bits that are left; complex when the target is complex (sized by the larger part). A target that is
        /// not fixed point, or data that is no finite number, gives the target type as it is.
        /// </summary>
        /// <param name="currentType">The type of the data.</param>
        /// <param name="data">The entered value.</param>
        /// <param name="targetType">The fixed-point type to adapt.</param>
        /// <returns>The adapted type, or <paramref name="targetType"/>.</returns>
        public static ValriTor AdaptToEnteredDataType(this ValriTor currentType, object data, ValriTor targetType)
        {
            double magnitude;
            bool negative;
            if (targetType.IsUnset() || !targetType.IsAnyFixedPoint() || !TryGetMagnitude(data, out magnitude, out negative))
            {
                return targetType;
            }

            // The integer bits of the magnitude: 7 needs 3, 8 needs 4, anything below 1 none.
            int magnitudeBits = 0;
            for (double whole = Math.Floor(magnitude); whole >= 1; whole = Math.Floor(whole / 2))
            {
                magnitudeBits++;
            }

            bool signed = targetType.IsSigned() || negative;
            var integerBits = (short)(magnitudeBits + (signed ? 1 : 0));
            var fractionalBits = (short)(targetType.GetLeft() + targetType.GetRight() - integerBits);
            return targetType.IsAnyComplexFixedPoint()
                ? targetType.Factory.MakeComplexFixedPoint(signed, integerBits, fractionalBits)
                : targetType.Factory.MakeFixedPoint(signed, integerBits, fractionalBits);
        }

        private static bool TryGetMagnitude(object data, out double magnitude, out bool negative)
        {
            double real;
            double imaginary = 0;
            if (data is ComplexDouble complexDouble)
            {
                real = complexDouble.Real;
                imaginary = complexDouble.Imaginary;
            }
            else if (data is ComplexSingle complexSingle)
            {
                real = complexSingle.Real;
                imaginary = complexSingle.Imaginary;
            }
            else if (data is ComplexNumber complexNumber)
            {
                real = complexNumber.Real.ToDouble();
                imaginary = complexNumber.Imaginary.ToDouble();
            }
            else if (data is Number number)
            {
                real = number.ToDouble();
            }
            else if (data != null && Type.GetTypeCode(data.GetType()) >= TypeCode.SByte && Type.GetTypeCode(data.GetType()) <= TypeCode.Decimal)
            {
                real = Convert.ToDouble(data, System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
                magnitude = 0;
                negative = false;
                return false;
            }

            magnitude = Math.Max(Math.Abs(real), Math.Abs(imaginary));
            negative = real < 0 || imaginary < 0;
            return !double.IsNaN(magnitude) && !double.IsInfinity(magnitude);
        }
    }
}
