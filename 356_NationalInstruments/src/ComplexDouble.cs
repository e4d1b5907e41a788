/*
 * Holds a complex number as two doubles and supplies its arithmetic, polar conversion,
 * culture-aware formatting and parsing, array packing and unpacking, and binary serialization. The
 * operators forward to the named instance methods, each of which returns a new value, while the
 * part setters let a value be changed in place. ToString writes the real part, a separate sign and
 * the imaginary magnitude, so Parse, through ComplexParser and ParseStyles, can read the text
 * back. Serialization writes both parts under two fixed keys that the private serialization
 * constructor reads again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security;
using NationalInstruments.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments
{
    /// <summary>A complex number with double-precision real and imaginary parts.</summary>
    [Serializable]
    [TypeConverter(typeof(Internal.ComplexDoubleConverter))]
    [DebuggerDisplay(@"\{{Real} + {Imaginary}i}")]
    public struct ComplexDouble : IFormattable, ISerializable, IEquatable<ComplexDouble>
    {
        /// <summary>
        /// GetObjectData and the serialization constructor both use these keys, so renaming either
        /// stops stored data from being read back.
        /// </summary>
        private const string RealKey = "Real";
        private const string ImaginaryKey = "Imaginary";

        /// <summary>
        /// Shared by Parse and TryParse: allows surrounding white space, a leading sign, a decimal
        /// point, group separators and an exponent, but no currency symbol, parentheses or hex.
        /// </summary>
        private const NumberStyles ParseStyles = NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands | NumberStyles.AllowExponent;

        /// <summary>
        /// Chaining to this() zero-initializes the struct first, which C# requires before the
        /// auto-property setters can run inside a struct constructor.
        /// </summary>
        public ComplexDouble(double real, double imaginary)
            : this()
        {
            this.Real = real;
            this.Imaginary = imaginary;
        }

        public double Real { get; set; }

        public double Imaginary { get; set; }

        /// <summary>
        /// Square root of the summed squares; for example, 3+4i gives sqrt(9+16) = 5.
        /// </summary>
        public double Magnitude => Math.Sqrt((this.Real * this.Real) + (this.Imaginary * this.Imaginary));

        /// <summary>Gets the angle in radians, in [-π, π].</summary>
        public double Phase => Math.Atan2(this.Imaginary, this.Real);

        /// <summary>
        /// Built fresh on each read; it equals default(ComplexDouble).
        /// </summary>
        public static ComplexDouble Zero => new ComplexDouble(0, 0);

        /// <summary>
        /// Flips only the imaginary sign; for example, 1+2i gives 1-2i.
        /// </summary>
        public ComplexDouble ComplexConjugate => new ComplexDouble(this.Real, -this.Imaginary);

        public static ComplexDouble FromPolar(double magnitude, double phase)
        {
            // For example, magnitude 2 and phase π/2 give a real part of about 1.2e-16 rather than
            // exactly 0, because Math.Cos(π/2) is not exactly zero, and an imaginary part of 2.
            return new ComplexDouble(magnitude * Math.Cos(phase), magnitude * Math.Sin(phase));
        }

        public static ComplexDouble FromDouble(double real)
        {
            return new ComplexDouble(real, 0);
        }

        public override string ToString()
        {
            return this.ToString(null, null);
        }

        public string ToString(string format)
        {
            return this.ToString(format, null);
        }

        public string ToString(IFormatProvider formatProvider)
        {
            return this.ToString(null, formatProvider);
        }

        /// <summary>Formats as "real ± imaginary i", the layout that <see cref="Parse(string, IFormatProvider)"/> reads back.</summary>
        public string ToString(string format, IFormatProvider formatProvider)
        {
            // The same format string applies to both parts, and the imaginary part is formatted
            // without its sign, because the sign is placed separately.
            string realString = this.Real.ToString(format, formatProvider);
            string imaginaryString = Math.Abs(this.Imaginary).ToString(format, formatProvider);
            NumberFormatInfo numberInfo = ComplexParser.GetNumberFormat(formatProvider);
            // A negative-zero real part gets the culture's negative sign written explicitly in
            // front.
            string realNegativeSign = this.Real.IsNegativeZero() ? numberInfo.NegativeSign : string.Empty;
            // Negative and negative-zero imaginary parts take the culture's negative sign; every
            // other value, including NaN, takes the positive sign.
            string imaginarySign = (this.Imaginary < 0 || this.Imaginary.IsNegativeZero()) ? numberInfo.NegativeSign : numberInfo.PositiveSign;
            // The layout is joined with the invariant culture, because the parts are already
            // culture-formatted; for example, (3, -4) with the invariant culture gives "3 - 4i".
            return String.Format(CultureInfo.InvariantCulture, "{0}{1} {2} {3}i", realNegativeSign, realString, imaginarySign, imaginaryString);
        }

        public static ComplexDouble Parse(string input)
        {
            return Parse(input, null);
        }

        public static ComplexDouble Parse(string input, IFormatProvider provider)
        {
            // Only Parse rejects null itself; TryParse passes the input straight to ComplexParser.
            if (input == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("input");
            }
            double realPart, imaginaryPart;
            // AttemptParse fills both parts and reports success; on failure, the exception carries
            // the input text.
            if (!ComplexParser.AttemptParse<double>(input, ParseStyles, provider, ComplexParser.TryParseDouble, out realPart, out imaginaryPart))
            {
                throw ExceptionBuilder.InvalidComplexDoubleFormat(input);
            }
            return new ComplexDouble(realPart, imaginaryPart);
        }

        public static bool TryParse(string input, out ComplexDouble result)
        {
            return TryParse(input, null, out result);
        }

        public static bool TryParse(string input, IFormatProvider provider, out ComplexDouble result)
        {
            double realPart, imaginaryPart;
            bool success = ComplexParser.AttemptParse<double>(input, ParseStyles, provider, ComplexParser.TryParseDouble, out realPart, out imaginaryPart);
            // The result is always assigned from the parts AttemptParse returned, whether or not
            // parsing succeeded, so callers should check the return value.
            result = new ComplexDouble(realPart, imaginaryPart);
            return success;
        }

        public static ComplexDouble[] ComposeArray(double[] realData, double[] imaginaryData)
        {
            // Validates both arrays before allocating; empty arrays of equal length give an empty
            // result.
            CheckPair(realData, "realData", imaginaryData, "imaginaryData");
            var complexData = new ComplexDouble[realData.Length];
            for (int index = 0; index < complexData.Length; index++)
            {
                complexData[index] = new ComplexDouble(realData[index], imaginaryData[index]);
            }
            return complexData;
        }

        public static ComplexDouble[] ComposeArrayPolar(double[] magnitudes, double[] phases)
        {
            CheckPair(magnitudes, "magnitudes", phases, "phases");
            var complexData = new ComplexDouble[magnitudes.Length];
            for (int index = 0; index < complexData.Length; index++)
            {
                // Each pair goes through FromPolar, so results carry the same floating-point
                // rounding as that method.
                complexData[index] = FromPolar(magnitudes[index], phases[index]);
            }
            return complexData;
        }

        public static void DecomposeArray(ComplexDouble[] complexData, out double[] realData, out double[] imaginaryData)
        {
            if (complexData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("complexData");
            }
            // An empty input yields two empty arrays.
            realData = new double[complexData.Length];
            imaginaryData = new double[complexData.Length];
            for (int index = 0; index < complexData.Length; index++)
            {
                realData[index] = complexData[index].Real;
                imaginaryData[index] = complexData[index].Imaginary;
            }
        }

        public static void DecomposeArrayPolar(ComplexDouble[] complexData, out double[] magnitudes, out double[] phases)
        {
            if (complexData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("complexData");
            }
            magnitudes = new double[complexData.Length];
            phases = new double[complexData.Length];
            for (int index = 0; index < complexData.Length; index++)
            {
                // Phases come back in the Atan2 range, so a phase of 3π/2 given to
                // ComposeArrayPolar returns as about -π/2.
                magnitudes[index] = complexData[index].Magnitude;
                phases[index] = complexData[index].Phase;
            }
        }

        private static void CheckPair(double[] first, string firstName, double[] second, string secondName)
        {
            // Checks run in order: the first array null, the second null, then lengths; a length
            // mismatch is reported against the second array's name.
            if (first == null)
            {
                throw ExceptionBuilderBase.ArgumentNull(firstName);
            }
            if (second == null)
            {
                throw ExceptionBuilderBase.ArgumentNull(secondName);
            }
            if (first.Length != second.Length)
            {
                throw ExceptionBuilder.ArrayLengthsNotEqual(secondName);
            }
        }

        public ComplexDouble Add(ComplexDouble c)
        {
            return new ComplexDouble(this.Real + c.Real, this.Imaginary + c.Imaginary);
        }

        public ComplexDouble Subtract(ComplexDouble c)
        {
            return new ComplexDouble(this.Real - c.Real, this.Imaginary - c.Imaginary);
        }

        /// <summary>(a+bi)(c+di) = (ac-bd) + (ad+bc)i.</summary>
        public ComplexDouble Multiply(ComplexDouble c)
        {
            // For example, (1+2i)(3+4i) = (3-8) + (4+6)i = -5+10i.
            return new ComplexDouble(
                (this.Real * c.Real) - (this.Imaginary * c.Imaginary),
                (this.Real * c.Imaginary) + (this.Imaginary * c.Real));
        }

        /// <summary>Multiplies by the divisor's conjugate over its squared magnitude; a zero divisor gives NaN or infinity.</summary>
        public ComplexDouble Divide(ComplexDouble c)
        {
            // For example, (1+2i)/(3+4i): the divisor is 25, the real part is (3+8)/25 = 0.44 and
            // the imaginary part is (6-4)/25 = 0.08.
            double divisor = (c.Real * c.Real) + (c.Imaginary * c.Imaginary);
            return new ComplexDouble(
                ((this.Real * c.Real) + (this.Imaginary * c.Imaginary)) / divisor,
                ((this.Imaginary * c.Real) - (this.Real * c.Imaginary)) / divisor);
        }

        public ComplexDouble Negate()
        {
            return new ComplexDouble(-this.Real, -this.Imaginary);
        }

        /// <summary>
        /// Every operator forwards to the matching instance method, so changing a method changes
        /// the operator too.
        /// </summary>
        public static ComplexDouble operator -(ComplexDouble c) => c.Negate();

        public static ComplexDouble operator +(ComplexDouble c1, ComplexDouble c2) => c1.Add(c2);

        public static ComplexDouble operator -(ComplexDouble c1, ComplexDouble c2) => c1.Subtract(c2);

        public static ComplexDouble operator *(ComplexDouble c1, ComplexDouble c2) => c1.Multiply(c2);

        public static ComplexDouble operator /(ComplexDouble c1, ComplexDouble c2) => c1.Divide(c2);

        /// <summary>
        /// Called by the formatter during deserialization; it reads the same two keys GetObjectData
        /// writes.
        /// </summary>
        private ComplexDouble(SerializationInfo info, StreamingContext context)
            : this()
        {
            if (info == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("info");
            }
            this.Real = info.GetDouble(RealKey);
            this.Imaginary = info.GetDouble(ImaginaryKey);
        }

        [SecurityCritical]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("info");
            }
            // Writes only the two parts; nothing else about the value is stored.
            info.AddValue(RealKey, this.Real);
            info.AddValue(ImaginaryKey, this.Imaginary);
        }

        /// <summary>Compares with double.Equals, so NaN parts equal NaN parts.</summary>
        public bool Equals(ComplexDouble other)
        {
            // double.Equals treats 0.0 and -0.0 as equal, so values differing only in a zero's
            // sign compare equal.
            return this.Real.Equals(other.Real) && this.Imaginary.Equals(other.Imaginary);
        }

        public static bool operator ==(ComplexDouble left, ComplexDouble right) => left.Equals(right);

        public static bool operator !=(ComplexDouble left, ComplexDouble right) => !left.Equals(right);

        public override bool Equals(object obj)
        {
            // Null or any other boxed type, including other complex structs, gives false.
            return obj is ComplexDouble && this.Equals((ComplexDouble)obj);
        }

        public override int GetHashCode()
        {
            var hashCode = this.Real.GetHashCode();
            // Addition binds tighter than XOR, so this is (hash × 33, wrapping) XOR the imaginary
            // part's hash.
            return (hashCode << 5) + hashCode ^ this.Imaginary.GetHashCode();
        }
    }
}
