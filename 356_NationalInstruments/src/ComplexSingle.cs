using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security;

using NationalInstruments;
using NationalInstruments.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments
{
    /// <summary>
    /// Represents a complex number.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(Internal.ComplexSingleConverter))]
    [DebuggerDisplay(@"\{{Real} + {Imaginary}i}")]
    public struct ComplexSingle : IFormattable, ISerializable, IEquatable<ComplexSingle>
    {
        #region Fields

        /// <summary>
        /// These keys are the names stored in serialized data. The serialization constructor and
        /// GetObjectData must use the same strings, and renaming them stops older data from
        /// loading.
        /// </summary>
        private const string RealKey = "Real";
        private const string ImaginaryKey = "Imaginary";

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="T:NationalInstruments.ComplexSingle"/> structure using specified floating point numbers as the real and imaginary values.
        /// </summary>
        /// <param name="real">The real value.</param>
        /// <param name="imaginary">The imaginary value.</param>
        public ComplexSingle(float real, float imaginary)
            : this()
        {
            this.Real = real;
            this.Imaginary = imaginary;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the real part.
        /// </summary>
        /// <value>The real part.</value>
        public float Real { get; set; }

        /// <summary>
        /// Gets or sets the imaginary part.
        /// </summary>
        /// <value>The imaginary part.</value>
        public float Imaginary { get; set; }

        /// <summary>
        /// Gets the magnitude.
        /// </summary>
        /// <value>The magnitude.</value>
        public float Magnitude
        {
            get
            {
                // The components are squared directly with no scaling, so very large parts can
                // overflow to infinity before the square root. For example, (3, 4) gives 5.
                return (float)Math.Sqrt((this.Real * this.Real) + (this.Imaginary * this.Imaginary));
            }
        }

        /// <summary>
        /// Gets the phase.
        /// </summary>
        /// <value>The phase.</value>
        public float Phase
        {
            // Atan2 places the angle in the right quadrant and returns a value in [-π, π]. For
            // example, (0, 1) gives π/2 and (-1, 0) gives π. The origin gives 0 rather than
            // failing.
            get { return (float)Math.Atan2(this.Imaginary, this.Real); }
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Returns a ComplexSingle structure from given phasor values.
        /// </summary>
        /// <param name="magnitude">The magnitude.</param>
        /// <param name="phase">The phase, expressed in radians.</param>
        /// <returns>The create ComplexSingle structure.</returns>
        public static ComplexSingle FromPolar(float magnitude, float phase)
        {
            // Cos and Sin run in double and the result is narrowed to float. A phase of π/2 with
            // magnitude 2 therefore gives a tiny nonzero real part instead of an exact 0. A
            // negative magnitude yields the point on the opposite side of the origin.
            return new ComplexSingle((float)(magnitude * Math.Cos(phase)), (float)(magnitude * Math.Sin(phase)));
        }

        /// <summary>
        /// Returns a ComplexSingle structure with the real part of give single-precision floating point number,
        /// and no imaginary part.
        /// </summary>
        /// <param name="real">A Single precision value returned as the Real component of this structure.</param>
        /// <returns>The create ComplexSingle structure.</returns>
        public static ComplexSingle FromSingle(float real)
        {
            // The imaginary part is positive zero, so ToString shows "+ 0i".
            return new ComplexSingle(real, 0);
        }

        /// <summary>
        /// Performs an explicit conversion
        /// </summary>
        /// <returns>
        /// The result of the conversion.
        /// </returns>
        /// <param name="real">A single real number.</param>
        public static explicit operator ComplexSingle(float real)
        {
            return ComplexSingle.FromSingle(real);
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            // Returns data only (suitable for round trip parsing).
            return this.ToString(null, null);
        }

        /// <summary>
        /// Converts the numeric value of this instance to its equivalent string representation,
        /// using the specified format.
        /// </summary>
        /// <param name="format">A numeric format string.</param>
        /// <returns>The string representation of the value of this instance, formatted with the specified format.</returns>
        public string ToString(string format)
        {
            return this.ToString(format, null);
        }

        /// <summary>
        /// Converts the numeric value of this instance to its equivalent string representation,
        /// using the specified formatting information.
        /// </summary>
        /// <param name="formatProvider">A format specifier that supplies culture-specific formatting information about this instance.</param>
        /// <returns>The string representation of the value of this instance, formatted with the specified format information.</returns>
        public string ToString(IFormatProvider formatProvider)
        {
            return this.ToString(null, formatProvider);
        }

        /// <summary>
        /// Converts the numeric value of this instance to its equivalent string representation
        /// using the specified format and culture-specific format information.
        /// </summary>
        /// <param name="format">A numeric format string.</param>
        /// <param name="formatProvider">A culture-specific information</param>
        /// <returns>The string representation of the value of this instance, formatted with the specified format and format information.</returns>
        public string ToString(string format, IFormatProvider formatProvider)
        {
            string realString = this.Real.ToString(format, formatProvider);
            // The imaginary part is formatted without its sign so the sign can stand alone between
            // the parts. For example, (3, -4) becomes "3 - 4i".
            string imaginaryString = Math.Abs(this.Imaginary).ToString(format, formatProvider);

            // The same format info is used for both signs so they match the culture used for the
            // digits.
            NumberFormatInfo numberInfo = ComplexParser.GetNumberFormat(formatProvider);
            // Formatting a negative zero may drop its sign, so the sign is written out explicitly.
            // A negative nonzero real already carries its sign in realString, so nothing is added
            // for it.
            string realNegativeSign = (this.Real.IsNegativeZero()) ? numberInfo.NegativeSign : string.Empty;
            // Negative zero is tested separately because it does not compare below zero, and it
            // keeps "- 0i" so the sign survives a round trip through Parse.
            string imaginarySign = (this.Imaginary < 0 || this.Imaginary.IsNegativeZero()) ? numberInfo.NegativeSign : numberInfo.PositiveSign;

            // The invariant culture only joins the pieces; culture-specific digits and signs were
            // already applied above. The spaces around the sign and the trailing "i" form the
            // layout that Parse reads back.
            return String.Format(CultureInfo.InvariantCulture, "{0}{1} {2} {3}i", realNegativeSign, realString, imaginarySign, imaginaryString);
        }

        /// <summary>
        /// Converts the String representation of a complex number to its NationalInstruments.ComplexSingle equivalent.
        /// </summary>
        /// <param name="input">A string representing the complex number.</param>
        /// <returns>The NationalInstruments.ComplexSingle that represents the parsed input.</returns>
        public static ComplexSingle Parse(string input)
        {
            return Parse(input, null);
        }

        /// <summary>
        /// Converts the string representation of a complex number to its NationalInstruments.ComplexSingle equivalent
        /// using the specified culture-specific format information.
        /// </summary>
        /// <param name="input">A string containing the complex number to parse.</param>
        /// <param name="provider">A culture-specific information</param>
        /// <returns>The NationalInstruments.ComplexSingle that represents the parsed input.</returns>
        public static ComplexSingle Parse(string input, IFormatProvider provider)
        {
            if (input == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("input");
            }

            // Currency symbols and parentheses are not accepted. Thousands separators and
            // exponents such as "1e3" are accepted in each part. TryParse uses the same set, so
            // both methods accept the same strings.
            const NumberStyles styles = NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands | NumberStyles.AllowExponent;

            float realPart, imaginaryPart;
            // Both parts come from one parse of the whole string, and a failure throws instead of
            // returning a partial value.
            if (!ComplexParser.AttemptParse<float>(input, styles, provider, ComplexParser.TryParseSingle, out realPart, out imaginaryPart))
                throw ExceptionBuilder.InvalidComplexSingleFormat(input);

            return new ComplexSingle(realPart, imaginaryPart);
        }

        /// <summary>
        /// Converts the string representation of a complex number to its NationalInstruments.ComplexSingle equivalent and returns a value that indicates whether the conversion succeeded.
        /// </summary>
        /// <param name="input">A string containing the complex number to convert.</param>
        /// <param name="result">A NationalInstruments.ComplexSingle structure that contains the parsed value.</param>
        /// <returns>A bool that is true if input was converted successfully; otherwise, false.</returns>
        public static bool TryParse(string input, out ComplexSingle result)
        {
            return ComplexSingle.TryParse(input, null, out result);
        }

        /// <summary>
        /// Converts the string representation of a complex number to its NationalInstruments.ComplexSingle equivalent,
        /// using the specified culture-specific format information and returns a value that indicates whether the conversions succeeded.
        /// </summary>
        /// <param name="input">A string containing the complex number to convert.</param>
        /// <param name="provider">A culture-specific information</param>
        /// <param name="result">A NationalInstruments.ComplexSingle structure that contains the parsed value.</param>
        /// <returns>A bool that is true if input was converted successfully; otherwise, false.</returns>
        public static bool TryParse(string input, IFormatProvider provider, out ComplexSingle result)
        {
            // This must stay identical to the styles in Parse so that Parse and TryParse accept
            // the same strings.
            const NumberStyles styles = NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands | NumberStyles.AllowExponent;

            float realPart, imaginaryPart;
            bool success = ComplexParser.AttemptParse<float>(input, styles, provider, ComplexParser.TryParseSingle, out realPart, out imaginaryPart);

            // The result is built even when parsing fails, from whatever the parser left in the
            // out values. Callers must check the return value before using the result.
            result = new ComplexSingle(realPart, imaginaryPart);
            return success;
        }

        #endregion

        #region Methods

        #region Array modifiers

        /// <summary>
        /// Converts an array of arguments values into an array of complex numbers.
        /// </summary>
        /// <param name="realData">An array of real values</param>
        /// <param name="imaginaryData">An array of imaginary values.</param>
        /// <returns>An array of complex numbers created from the arguments parameters.</returns>
        /// <exception cref="ArgumentNullException">If realParameters or imaginary parameters is null.</exception>
        /// <exception cref="ArrayLengthsNotEqualException">If lengths of realParameters and imaginary parameters are not equal</exception>
        public static ComplexSingle[] ComposeArray(float[] realData, float[] imaginaryData)
        {
            if (realData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("realData");
            }

            if (imaginaryData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("imaginaryData");
            }

            int dataLength = realData.Length;
            // The pairs are matched by index, so the lengths must agree. Checking only realData
            // against imaginaryData is enough, because the loop indexes both arrays up to this
            // length.
            if (dataLength != imaginaryData.Length)
            {
                throw ExceptionBuilder.ArrayLengthsNotEqual("imaginaryData");
            }

            ComplexSingle[] complexData = new ComplexSingle[dataLength];
            for (int complexCounter = 0; complexCounter < dataLength; complexCounter++)
            {
                complexData[complexCounter] = new ComplexSingle(realData[complexCounter], imaginaryData[complexCounter]);
            }

            return complexData;
        }

        /// <summary>
        /// Converts an array of arguments values into an array of complex numbers.
        /// </summary>
        /// <param name="realData">An array of real values</param>
        /// <param name="imaginaryData">An array of imaginary values.</param>
        /// <param name="startIndex">The index into realParameters and imaginaryParameters where the compose
        /// process should start.</param>
        /// <param name="length">The number of elements from realParameters and imaginaryParameters that should be
        /// composed into complex numbers.</param>
        /// <returns>An array of complex numbers created based on the arguments parameters.</returns>
        /// <exception cref="ArgumentNullException">If realParameters or imaginary parameters is null.</exception>
        /// <exception cref="ArrayLengthsNotEqualException">If lengths of realParameters and imaginary parameters are not equal</exception>
        /// <exception cref="ArgumentOutOfRangeException">If startIndex or endIndex arguments are not valid.</exception>
        public static ComplexSingle[] ComposeArray(float[] realData, float[] imaginaryData, int startIndex, int length)
        {
            if (realData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("realData");
            }

            if (imaginaryData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("imaginaryData");
            }

            int dataLength = realData.Length;
            // Both arrays are indexed by the same position, so their lengths must agree before any
            // range check.
            if (dataLength != imaginaryData.Length)
            {
                throw ExceptionBuilder.ArrayLengthsNotEqual("imaginaryData");
            }

            // Unlike the decompose methods, startIndex must lie inside the array even when length
            // is 0, so an empty input array always fails here.
            if (startIndex < realData.GetLowerBound(0) || startIndex >= dataLength)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("startIndex");
            }

            // The sum startIndex + length must not exceed the array length. A length of 0 returns
            // an empty array.
            if (length < 0 || (startIndex + length) > dataLength)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("length");
            }

            ComplexSingle[] complexData = new ComplexSingle[length];
            int realCounter = startIndex;
            int complexCounter = 0;
            // The source arrays are read from startIndex while the output is filled from 0, so
            // output element k comes from source element startIndex + k.
            while (realCounter < (startIndex + length))
            {
                complexData[complexCounter] = new ComplexSingle(realData[realCounter], imaginaryData[realCounter]);
                realCounter += 1;
                complexCounter += 1;
            }

            return complexData;
        }

        /// <summary>
        /// Converts an array of arguments values into an array of complex numbers.
        /// </summary>
        /// <param name="magnitudes">An array of magnitude values</param>
        /// <param name="phases">An array of phase values</param>
        /// <returns>An array of complex numbers created based on the arguments parameters.</returns>
        /// <exception cref="ArgumentNullException">If magnitudes or phases parameters is null.</exception>
        /// <exception cref="ArrayLengthsNotEqualException">If lengths of magnitudes and phases parameters are not equal</exception>
        public static ComplexSingle[] ComposeArrayPolar(float[] magnitudes, float[] phases)
        {
            if (magnitudes == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("magnitudes");
            }

            if (phases == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("phases");
            }

            int dataLength = magnitudes.Length;
            // The magnitudes and phases are paired by index, so the lengths must agree.
            if (dataLength != phases.Length)
            {
                throw ExceptionBuilder.ArrayLengthsNotEqual("phases");
            }

            ComplexSingle[] complexData = new ComplexSingle[dataLength];
            for (int complexCounter = 0; complexCounter < dataLength; complexCounter++)
            {
                complexData[complexCounter] = FromPolar(magnitudes[complexCounter], phases[complexCounter]);
            }

            return complexData;
        }

        /// <summary>
        /// Converts an array of arguments values into an array of complex numbers.
        /// </summary>
        /// <param name="magnitudes">An array of magnitude values</param>
        /// <param name="phases">An array of phase values</param>
        /// <param name="startIndex">The index into magnitudes and phases where the compose process should start.</param>
        /// <param name="length">The number of elements from magnitudes and phase that should be composed into
        /// complex numbers.</param>
        /// <returns>An array of complex numbers created based on the arguments parameters.</returns>
        /// <exception cref="ArgumentNullException">If magnitudes or phases parameters is null.</exception>
        /// <exception cref="ArrayLengthsNotEqualException">If lengths of magnitudes and phases parameters are not equal</exception>
        /// <exception cref="ArgumentOutOfRangeException">If startIndex or endIndex arguments are not valid.</exception>
        public static ComplexSingle[] ComposeArrayPolar(float[] magnitudes, float[] phases, int startIndex, int length)
        {
            if (magnitudes == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("magnitudes");
            }

            if (phases == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("phases");
            }

            int dataLength = magnitudes.Length;
            // The magnitudes and phases are paired by index, so the lengths must agree.
            if (dataLength != phases.Length)
            {
                throw ExceptionBuilder.ArrayLengthsNotEqual("phases");
            }

            // Unlike the decompose methods, startIndex must lie inside the array even when length
            // is 0, so an empty input array always fails here.
            if (startIndex < magnitudes.GetLowerBound(0) || startIndex >= dataLength)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("startIndex");
            }

            // The sum startIndex + length must not exceed the array length. A length of 0 returns
            // an empty array.
            if (length < 0 || (startIndex + length) > dataLength)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("length");
            }

            ComplexSingle[] complexData = new ComplexSingle[length];
            int magnitudeCounter = startIndex;
            int complexCounter = 0;
            // The source arrays are read from startIndex while the output is filled from 0, so
            // output element k comes from source element startIndex + k.
            while (magnitudeCounter < (startIndex + length))
            {
                complexData[complexCounter] = FromPolar(magnitudes[magnitudeCounter], phases[magnitudeCounter]);
                magnitudeCounter += 1;
                complexCounter += 1;
            }

            return complexData;
        }

        /// <summary>
        /// Converts an array of complex values into their two primary single components.
        /// </summary>
        /// <param name="complexData">The array of complex numbers</param>
        /// <param name="realData">A variable used to assign it with the retrieved arguments part values.</param>
        /// <param name="imaginaryData">A variable used to assign it with the retrieved parameters part values.</param>
        /// <exception cref="ArgumentNullException">If complexData is null</exception>
        public static void DecomposeArray(
            ComplexSingle[] complexData,
            out float[] realData,
            out float[] imaginaryData)
        {
            if (complexData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("complexData");
            }

            int dataLength = complexData.Length;
            // The whole array is passed with startIndex 0, which the range check accepts even for
            // an empty array.
            DecomposeArray(complexData, 0, dataLength, out realData, out imaginaryData);
        }

        /// <summary>
        /// Converts an array of complex values into their two primary single components.
        /// </summary>
        /// <param name="complexData">The array of complex numbers</param>
        /// <param name="startIndex">The index into complexData where the decompose operation should start.</param>
        /// <param name="length">The number of complexData elements that should be decomposed into their primary
        /// floating arguments..</param>
        /// <param name="realData">A variable used to assign it with the retrieved arguments part values.</param>
        /// <param name="imaginaryData">A variable used to assign it with the retrieved parameters part values.</param>
        /// <exception cref="ArgumentNullException">If complexData is null</exception>
        /// <exception cref="ArgumentOutOfRangeException">If startIndex or endIndex arguments are not valid.</exception>
        public static void DecomposeArray(
            ComplexSingle[] complexData,
            int startIndex,
            int length,
            out float[] realData,
            out float[] imaginaryData)
        {
            if (complexData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("complexData");
            }

            int dataLength = complexData.Length;
            // The startIndex != 0 clause lets an empty array pass with startIndex 0 and length 0,
            // so the whole-array overload returns two empty arrays instead of throwing. Any other
            // startIndex must lie inside the array.
            if (startIndex < complexData.GetLowerBound(0) || (startIndex != 0 && startIndex >= dataLength))
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("startIndex");
            }

            // The sum startIndex + length must not exceed the array length. For example,
            // startIndex 2 and length 3 need at least 5 elements.
            if (length < 0 || (startIndex + length) > dataLength)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("length");
            }

            realData = new float[length];
            imaginaryData = new float[length];
            int complexCounter = startIndex;
            int dataCounter = 0;
            // Output element k holds the parts of complexData[startIndex + k]. New arrays are
            // always allocated, so callers never share storage with the input.
            while (complexCounter < (startIndex + length))
            {
                realData[dataCounter] = complexData[complexCounter].Real;
                imaginaryData[dataCounter] = complexData[complexCounter].Imaginary;
                complexCounter += 1;
                dataCounter += 1;
            }
        }

        /// <summary>
        /// Converts an array of complex values into their two primary single components.
        /// </summary>
        /// <param name="complexData">The array of of complex numbers</param>
        /// <param name="magnitudes">A variable used to assign it with the retrieved magnitude part values.</param>
        /// <param name="phases">A variable used to assign it with the retrieved phase part values.</param>
        /// <exception cref="ArgumentNullException">If complexData is null</exception>
        public static void DecomposeArrayPolar(
            ComplexSingle[] complexData,
            out float[] magnitudes,
            out float[] phases)
        {
            if (complexData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("complexData");
            }

            int dataLength = complexData.Length;
            // The whole array is passed with startIndex 0, which the range check accepts even for
            // an empty array.
            DecomposeArrayPolar(complexData, 0, dataLength, out magnitudes, out phases);
        }

        /// <summary>
        /// Converts an array of complex values into their two primary single components.
        /// </summary>
        /// <param name="complexData">The array of of complex numbers</param>
        /// <param name="startIndex">The index into complexData where the decompose operation should start.</param>
        /// <param name="length">The number of complexData elements that should be decomposed into their primary
        /// floating values..</param>
        /// <param name="magnitudes">A variable used to assign it with the retrieved magnitude part values.</param>
        /// <param name="phases">A variable used to assign it with the retrieved phase part values.</param>
        /// <exception cref="ArgumentNullException">If complexData is null</exception>
        /// <exception cref="ArgumentOutOfRangeException">If startIndex or endIndex arguments are not valid.</exception>
        public static void DecomposeArrayPolar(
            ComplexSingle[] complexData,
            int startIndex,
            int length,
            out float[] magnitudes,
            out float[] phases)
        {
            if (complexData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("complexData");
            }

            int dataLength = complexData.Length;
            // The startIndex != 0 clause lets an empty array pass with startIndex 0 and length 0,
            // so the whole-array overload returns two empty arrays instead of throwing. Any other
            // startIndex must lie inside the array.
            if (startIndex < complexData.GetLowerBound(0) || (startIndex != 0 && startIndex >= dataLength))
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("startIndex");
            }

            // The sum startIndex + length must not exceed the array length. For example,
            // startIndex 2 and length 3 need at least 5 elements.
            if (length < 0 || (startIndex + length) > dataLength)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("length");
            }

            magnitudes = new float[length];
            phases = new float[length];
            int complexCounter = startIndex;
            int dataCounter = 0;
            // Output element k holds the magnitude and phase of complexData[startIndex + k]. The
            // phases use the Phase range of [-π, π].
            while (complexCounter < (startIndex + length))
            {
                magnitudes[dataCounter] = complexData[complexCounter].Magnitude;
                phases[dataCounter] = complexData[complexCounter].Phase;
                complexCounter += 1;
                dataCounter += 1;
            }
        }

        /// <summary>
        /// Converts an array of complex values into an array of phases.
        /// </summary>
        /// <param name="complexData">The array of of complex numbers</param>
        /// <returns>An array of phases.</returns>
        /// <exception cref="ArgumentNullException">If complexData is null</exception>
        public static float[] GetPhases(ComplexSingle[] complexData)
        {
            if (complexData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("complexData");
            }

            int dataLength = complexData.Length;
            float[] phases = new float[dataLength];
            for (int complexCounter = 0; complexCounter < dataLength; complexCounter++)
            {
                // Each phase comes from Atan2, so every value lies in [-π, π]. An empty input
                // gives an empty output.
                phases[complexCounter] = complexData[complexCounter].Phase;
            }

            return phases;
        }

        /// <summary>
        /// Converts an array of complex values into an array of magnitudes.
        /// </summary>
        /// <param name="complexData">The array of of complex numbers</param>
        /// <returns>An array of magnitudes.</returns>
        /// <exception cref="ArgumentNullException">If complexData is null</exception>
        public static float[] GetMagnitudes(ComplexSingle[] complexData)
        {
            if (complexData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("complexData");
            }

            int dataLength = complexData.Length;
            float[] magnitudes = new float[dataLength];
            for (int complexCounter = 0; complexCounter < dataLength; complexCounter++)
            {
                // Each magnitude is non-negative, or NaN when a part is NaN. An empty input gives
                // an empty output.
                magnitudes[complexCounter] = complexData[complexCounter].Magnitude;
            }

            return magnitudes;
        }

        #endregion

        #region Arithmetic

        /// <summary>
        /// Gets a complex number with zero real and imaginary parts.
        /// </summary>
        public static ComplexSingle Zero
        {
            // A new value is returned on each call, and it equals default(ComplexSingle).
            get { return new ComplexSingle(0, 0); }
        }

        /// <summary>
        /// Gets the complex conjugate of this instance.
        /// </summary>
        public ComplexSingle ComplexConjugate
        {
            // Only the imaginary sign flips. A zero imaginary part becomes negative zero, which
            // ToString shows as "- 0i".
            get { return new ComplexSingle(this.Real, -this.Imaginary); }
        }

        /// <summary>
        /// Returns this instance unchanged.
        /// </summary>
        /// <returns>This instance.</returns>
        public ComplexSingle Plus()
        {
            return this;
        }

        /// <summary>
        /// Returns the negation of this instance.
        /// </summary>
        /// <returns>A complex number with both parts negated.</returns>
        public ComplexSingle Negate()
        {
            // Negating a zero part yields negative zero, which ToString prints with a minus sign.
            return new ComplexSingle(-this.Real, -this.Imaginary);
        }

        /// <summary>
        /// Adds a complex number to this instance.
        /// </summary>
        /// <param name="c">The complex number to add.</param>
        /// <returns>The sum.</returns>
        public ComplexSingle Add(ComplexSingle c)
        {
            return new ComplexSingle(this.Real + c.Real, this.Imaginary + c.Imaginary);
        }

        /// <summary>
        /// Subtracts a complex number from this instance.
        /// </summary>
        /// <param name="c">The complex number to subtract.</param>
        /// <returns>The difference.</returns>
        public ComplexSingle Subtract(ComplexSingle c)
        {
            return new ComplexSingle(this.Real - c.Real, this.Imaginary - c.Imaginary);
        }

        /// <summary>
        /// Multiplies this instance by a complex number.
        /// </summary>
        /// <param name="c">The complex number to multiply by.</param>
        /// <returns>The product.</returns>
        public ComplexSingle Multiply(ComplexSingle c)
        {
            // This expands (a+bi)(c+di) = (ac-bd) + (ad+bc)i. For example, (1+2i)(3+4i) = -5+10i.
            return new ComplexSingle(
                (this.Real * c.Real) - (this.Imaginary * c.Imaginary),
                (this.Real * c.Imaginary) + (this.Imaginary * c.Real));
        }

        /// <summary>
        /// Divides this instance by a complex number.
        /// </summary>
        /// <param name="c">The complex number to divide by.</param>
        /// <returns>The quotient.</returns>
        public ComplexSingle Divide(ComplexSingle c)
        {
            // This is the squared magnitude of the divisor. The numerator is multiplied by the
            // divisor's conjugate so the result stays real over real. For example, (1+2i)/(3+4i) =
            // (11+2i)/25 = 0.44+0.08i. A zero divisor makes both parts follow float division by
            // zero, giving NaN or infinity, and throws nothing.
            float divisor = (c.Real * c.Real) + (c.Imaginary * c.Imaginary);
            return new ComplexSingle(
                ((this.Real * c.Real) + (this.Imaginary * c.Imaginary)) / divisor,
                ((this.Imaginary * c.Real) - (this.Real * c.Imaginary)) / divisor);
        }

        /// <summary>
        /// Returns the complex number unchanged.
        /// </summary>
        /// <param name="c">A ComplexSingle object.</param>
        /// <returns>The same complex number.</returns>
        public static ComplexSingle operator +(ComplexSingle c)
        {
            return c.Plus();
        }

        /// <summary>
        /// Negates a complex number.
        /// </summary>
        /// <param name="c">A ComplexSingle object.</param>
        /// <returns>The negated complex number.</returns>
        public static ComplexSingle operator -(ComplexSingle c)
        {
            return c.Negate();
        }

        /// <summary>
        /// Adds two complex numbers.
        /// </summary>
        /// <param name="c1">A ComplexSingle object.</param>
        /// <param name="c2">A second ComplexSingle object.</param>
        /// <returns>The sum.</returns>
        public static ComplexSingle operator +(ComplexSingle c1, ComplexSingle c2)
        {
            return c1.Add(c2);
        }

        /// <summary>
        /// Subtracts one complex number from another.
        /// </summary>
        /// <param name="c1">A ComplexSingle object.</param>
        /// <param name="c2">A second ComplexSingle object.</param>
        /// <returns>The difference.</returns>
        public static ComplexSingle operator -(ComplexSingle c1, ComplexSingle c2)
        {
            return c1.Subtract(c2);
        }

        /// <summary>
        /// Multiplies two complex numbers.
        /// </summary>
        /// <param name="c1">A ComplexSingle object.</param>
        /// <param name="c2">A second ComplexSingle object.</param>
        /// <returns>The product.</returns>
        public static ComplexSingle operator *(ComplexSingle c1, ComplexSingle c2)
        {
            return c1.Multiply(c2);
        }

        /// <summary>
        /// Divides one complex number by another.
        /// </summary>
        /// <param name="c1">A ComplexSingle object.</param>
        /// <param name="c2">A second ComplexSingle object.</param>
        /// <returns>The quotient.</returns>
        public static ComplexSingle operator /(ComplexSingle c1, ComplexSingle c2)
        {
            return c1.Divide(c2);
        }

        #endregion

        #region Serialization

        /// <summary>
        /// Initializes a new instance of the <see cref="T:NationalInstruments.ComplexSingle"/> structure from the values held
        /// in a <paramref name="info"/>.
        /// </summary>
        /// <param name="info">The serialized data.</param>
        /// <param name="context">The source of the serialized data.</param>
        private ComplexSingle(SerializationInfo info, StreamingContext context)
            : this()
        {
            if (info == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("info");
            }

            // The values are read by key, not by position, so the order of these reads does not
            // matter. A missing key makes GetSingle throw.
            this.Real = info.GetSingle(RealKey);
            this.Imaginary = info.GetSingle(ImaginaryKey);
        }

        /// <summary>
        /// Populates a <see cref="T:System.Runtime.Serialization.SerializationInfo"/> with the
        /// data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The System.Runtime.Serialization.SerializationInfo to populate with data.</param>
        /// <param name="context">The destination (see System.Runtime.Serialization.StreamingContext) for this serialization.</param>
        [SecurityCritical]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("info");
            }

            // These names must match the reads in the serialization constructor.
            info.AddValue(RealKey, this.Real);
            info.AddValue(ImaginaryKey, this.Imaginary);
        }
        #endregion

        #region IEquatable<ComplexSingle>

        /// <summary>
        /// Returns a value indicating whether another instance is equal to this instance.
        /// </summary>
        /// <param name="other">Another instance to compare with this instance.</param>
        /// <returns>True if other is equal to this instance; otherwise, false.</returns>
        public bool Equals(ComplexSingle other)
        {
            // The default float comparer uses float.Equals, so NaN equals NaN here, unlike the ==
            // operator on floats. Positive and negative zero still compare equal. This keeps
            // Equals consistent with GetHashCode, which uses the same comparer.
            return
                EqualityComparer<float>.Default.Equals(this.Real, other.Real) &&
                EqualityComparer<float>.Default.Equals(this.Imaginary, other.Imaginary);
        }

        /// <summary>
        /// Returns a value indicating whether the values of two specified ComplexSingle objects are equal.
        /// </summary>
        /// <param name="left">A ComplexSingle object.</param>
        /// <param name="right">A second ComplexSingle object.</param>
        /// <returns>true if the real and imaginary components of c1 and c2 are equal; otherwise, false.</returns>
        public static bool operator ==(ComplexSingle left, ComplexSingle right)
        {
            // This goes through Equals(ComplexSingle), so two values holding NaN in the same parts
            // compare equal with ==, which differs from float ==.
            return EqualityComparer<ComplexSingle>.Default.Equals(left, right);
        }

        /// <summary>
        /// Returns a value indicating whether two instances of ComplexSingle are not equal.
        /// </summary>
        /// <param name="left">A ComplexSingle object.</param>
        /// <param name="right">A second ComplexSingle object.</param>
        /// <returns>true if the real or imaginary components of c1 and c2 are not equal; otherwise, false.</returns>
        public static bool operator !=(ComplexSingle left, ComplexSingle right)
        {
            return !EqualityComparer<ComplexSingle>.Default.Equals(left, right);
        }

        /// <summary>
        /// Indicates whether this instance and a specified object are equal.
        /// </summary>
        /// <param name="obj">object to compare to the current instance</param>
        /// <returns>true if obj and this instance are the same type and represent the same value; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            // Boxed values of any other type, including null, are unequal rather than causing an
            // exception.
            if (obj is ComplexSingle == false)
            {
                return false;
            }

            return this.Equals((ComplexSingle)obj);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>A 32-bit signed integer hash code.</returns>
        public override int GetHashCode()
        {
            var hashCode = EqualityComparer<float>.Default.GetHashCode(this.Real);
            // Addition binds tighter than XOR, so this is ((h << 5) + h) ^ imaginaryHash, which is
            // h * 33 ^ imaginaryHash. For example, a real hash of 1 gives 33 before the XOR.
            // Swapping the parts changes the hash, so (a, b) and (b, a) usually land in different
            // buckets.
            hashCode = (hashCode << 5) + hashCode ^ EqualityComparer<float>.Default.GetHashCode(this.Imaginary);
            return hashCode;
        }
        #endregion IEquatable<ComplexSingle>
        #endregion
    }
}
