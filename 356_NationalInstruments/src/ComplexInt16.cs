#region Using Directives

using System;
using System.Diagnostics;
using System.Globalization;
using NationalInstruments.Internal;
using NationalInstruments.Restricted;
using System.Runtime.Serialization;
using System.ComponentModel;

#endregion

namespace NationalInstruments
{
    /// <summary>
    /// Represents a complex number defined with two 16-bit integers.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("\\{{Real} + {Imaginary}i}")]
    [TypeConverter(typeof(ComplexInt16Converter))]
    public struct ComplexInt16 : IFormattable, ISerializable, IEquatable<ComplexInt16>
    {
        /// <summary>
        /// These names are the keys stored in the serialized data. Changing them makes previously
        /// serialized values unreadable.
        /// </summary>
        private const string RealKey = "Real";
        private const string ImaginaryKey = "Imaginary";

        /// <summary>
        /// Initializes a new instance of the <see cref="ComplexInt16"/> structure given value of real and imaginary fields.
        /// </summary>
        /// <param name="real">A 16-bit integer that represents the real field.</param>
        /// <param name="imaginary">A 16-bit integer that represents the imaginary field.</param>
        public ComplexInt16(short real, short imaginary)
            : this()
        {
            this.Real = real;
            this.Imaginary = imaginary;
        }

        /// <summary>
        /// Gets or sets the real field.
        /// </summary>
        public short Real { get; set; }

        /// <summary>
        /// Gets or sets the imaginary field.
        /// </summary>
        public short Imaginary { get; set; }

        /// <summary>
        /// Returns the complex 16-bit integer that corresponds to a 16-bit integer specified in the current context.
        /// </summary>
        /// <param name="real">A 16-bit integer that represents the real field.</param>
        /// <returns>A complex number whose real field is equal to the value of the <c>real</c> parameter
        /// and whose imaginary field is zero.</returns>
        public static ComplexInt16 FromInt16(short real)
        {
            // The imaginary part is zero, so the explicit conversion from short below never loses
            // information.
            return new ComplexInt16(real, 0);
        }

        /// <summary>
        /// Explicitly converts <c>ComplexInt16</c> from a 16-bit integer.
        /// </summary>
        /// <param name="real">A 16-bit integer value.</param>
        /// <returns>Result of conversion.</returns>
        public static explicit operator ComplexInt16(short real)
        {
            return FromInt16(real);
        }

        /// <summary>
        /// Provides string representation of the complex number.
        /// </summary>
        /// <returns>For example, <c>"1 + 2i"</c>.</returns>
        public override String ToString()
        {
            return ToString(null, null);
        }

        /// <summary>
        /// Provides formatted string representation of the complex number using the specified format.
        /// </summary>
        /// <param name="format">A standard or custom numeric format string.</param>
        /// <returns>For example, <c>"1 + 2i"</c>.</returns>
        public string ToString(string format)
        {
            return ToString(format, null);
        }

        /// <summary>
        /// Provides formatted string representation of the complex number using the specified culture-specific format information.
        /// </summary>
        /// <param name="formatProvider">An object that provides culture-specific formatting information.</param>
        /// <returns>For example, <c>"1 + 2i"</c>.</returns>
        public string ToString(IFormatProvider formatProvider)
        {
            return ToString(null, formatProvider);
        }

        /// <summary>
        /// Provides formatted string representation of the complex number using the specified format and culture-specific format information.
        /// </summary>
        /// <param name="format">A standard or custom numeric format string.</param>
        /// <param name="formatProvider">An object that provides culture-specific formatting information.</param>
        /// <returns>For example, <c>"1 + 2i"</c>.</returns>
        public string ToString(string format, IFormatProvider formatProvider)
        {
            // Imaginary is widened to int before Math.Abs, because Math.Abs on short.MinValue
            // would throw. With the widening, -32768 prints as "- 32768". The sign is written as
            // its own token, and the format and provider apply only to the two numbers, never to
            // the surrounding template. For example, Real 1 and Imaginary -2 give "1 - 2i".
            return string.Format(CultureInfo.InvariantCulture, "{0} {1} {2}i", this.Real.ToString(format, formatProvider), (this.Imaginary < 0) ? "-" : "+", Math.Abs((int)this.Imaginary).ToString(format, formatProvider));
        }

        /// <summary>
        /// Converts the string representation of a complex number to its 16-bit integer equivalent.
        /// </summary>
        /// <param name="input">A string that contains a complex number to convert.</param>
        /// <returns>A structure that contains the complex 16-bit integer equivalent of the number contained in input.</returns>
        /// <exception cref="FormatException"><c>FormatException</c> is thrown if input doesn't contain
        /// the proper format of a complex number.</exception>
        public static ComplexInt16 Parse(string input)
        {
            return Parse(input, null);
        }

        /// <summary>
        /// Converts the string representation of a complex number to its 16-bit integer equivalent using the specified culture-specific format information.
        /// </summary>
        /// <param name="input">A string that contains a complex number to convert.</param>
        /// <param name="provider">An object that provides culture-specific formatting information.</param>
        /// <returns>A structure that contains the complex 16-bit integer equivalent of the number contained in input.</returns>
        /// <exception cref="FormatException"><c>FormatException</c> is thrown if input doesn't contain
        /// the proper format of a complex number.</exception>
        public static ComplexInt16 Parse(string input, IFormatProvider provider)
        {
            // Null is rejected up front so that it reports an ArgumentNullException, not the
            // format error used for malformed text.
            if (input == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("input");
            }

            short real;
            short imaginary;

            // The number styles allow surrounding whitespace, a leading sign and thousands
            // separators on each part. They do not allow decimal points or exponents, so a value
            // like "1.5 + 2i" does not parse as a short.
            if (!ComplexParser.AttemptParse<short>(input, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowThousands, provider, short.TryParse, out real, out imaginary))
            {
                throw ExceptionBuilder.InvalidComplexInt16Format(input);
            }

            return new ComplexInt16(real, imaginary);
        }

        /// <summary>
        /// Attempts to convert the string representation of a complex number to its 16-bit integer equivalent.
        /// </summary>
        /// <param name="input">A string that contains a complex number to convert.</param>
        /// <param name="result">At return, a structure that contains the complex 16-bit integer
        /// equivalent of the number contained in input.</param>
        /// <returns><c>true</c> if input was converted successfully; otherwise <c>false</c>.</returns>
        public static bool TryParse(string input, out ComplexInt16 result)
        {
            return TryParse(input, null, out result);
        }

        /// <summary>
        /// Attempts to convert the string representation of a complex number to its 16-bit integer equivalent using
        /// the specified culture-specific format information.
        /// </summary>
        /// <param name="input">A string that contains an integer or real number to convert.</param>
        /// <param name="provider">An object that provides culture-specific formatting information.</param>
        /// <param name="result">At return, a structure that contains the complex 16-bit integer
        /// equivalent of the number contained in input.</param>
        /// <returns><c>true</c> if input was converted successfully; otherwise <c>false</c>.</returns>
        public static bool TryParse(string input, IFormatProvider provider, out ComplexInt16 result)
        {
            short real;
            short imaginary;

            // This uses the same number styles as Parse, so Parse and TryParse accept exactly the
            // same inputs.
            bool success = ComplexParser.AttemptParse<short>(input, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowThousands, provider, short.TryParse, out real, out imaginary);

            // The result is assigned whatever the parser wrote, even when parsing fails. Callers
            // must test the return value before using result.
            result = new ComplexInt16(real, imaginary);

            return success;
        }

        /// <summary>
        /// Combines two separate arrays of real and imaginary 16-bit integer values into a
        /// complex array where real and imaginary fields of each element are specified by the corresponding elements of two other arrays.
        /// </summary>
        /// <param name="realData">An array that specifies real field of each complex array element.</param>
        /// <param name="imaginaryData">An array that specifies imaginary field of each complex array element.</param>
        /// <returns>An array of complex numbers.</returns>
        /// <exception cref="ArgumentException"><c>ArgumentException</c> is thrown if <c>realData</c> and <c>imaginaryData</c>
        /// parameters do not have equal number of elements.</exception>
        public static ComplexInt16[] ComposeArray(short[] realData, short[] imaginaryData)
        {
            if (realData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("realData");
            }

            if (imaginaryData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("imaginaryData");
            }

            int length = realData.Length;

            // The two arrays must pair up element by element, so unequal lengths are rejected
            // before anything is allocated.
            if (length != imaginaryData.Length)
            {
                throw ExceptionBuilder.ArrayLengthsNotEqual("imaginaryData");
            }

            ComplexInt16[] complex16Data = new ComplexInt16[length];

            for (int index = 0; index < length; index++)
            {
                complex16Data[index] = new ComplexInt16(realData[index], imaginaryData[index]);
            }

            return complex16Data;
        }

        /// <summary>
        /// Combines two separate arrays of real and imaginary 16-bit integer values into a
        /// complex array where real and imaginary fields of each element are specified by the corresponding elements of two other arrays.
        /// Enables specification of the subset of the input arrays to consider as well as the length of the resulting complex array.
        /// </summary>
        /// <param name="realData">An array that specifies real field of each complex array element.</param>
        /// <param name="imaginaryData">An array that specifies imaginary field of each complex array element.</param>
        /// <param name="startIndex">Zero-based starting index of the subsets in <c>realData</c> and <c>imaginaryData</c> arrays.</param>
        /// <param name="length">Length of the subsets in <c>realData</c> and <c>imaginaryData</c> arrays and the
        /// length of the combined complex array.</param>
        /// <returns>An array of complex numbers.</returns>
        /// <exception cref="ArgumentOutOfRangeException"><c>ArgumentOutOfRangeException</c> is thrown if <c>startIndex</c>
        /// parameter is less than lower bound of the range of valid indexes for <c>realDate</c> or if <c>startIndex</c> + <c>length</c>
        /// is greater than the upper bound of the range of valid indexes for the smallest input array.</exception>
        /// <exception cref="ArgumentException"><c>ArgumentException</c> is thrown if <c>realData</c> and <c>imaginaryData</c>
        /// parameters do not have equal number of elements.</exception>
        public static ComplexInt16[] ComposeArray(short[] realData, short[] imaginaryData, int startIndex, int length)
        {
            if (realData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("realData");
            }

            if (imaginaryData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("imaginaryData");
            }

            int arrayLength = realData.Length;

            if (arrayLength != imaginaryData.Length)
            {
                throw ExceptionBuilder.ArrayLengthsNotEqual("imaginaryData");
            }

            // startIndex must be an existing index. Because of this, a pair of empty arrays is
            // always rejected here, even when length is zero.
            if (startIndex < realData.GetLowerBound(0) || startIndex >= arrayLength)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("startIndex");
            }

            // Together with the startIndex check, this keeps every index read in the loop inside
            // both arrays. The arrays were already checked to have equal lengths, so testing
            // against realData's length covers imaginaryData too.
            if (length < 0 ||
                startIndex + length > arrayLength)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("length");
            }

            ComplexInt16[] complex16Data = new ComplexInt16[length];

            // Two counters are used: index walks the source range, and complex16DataIndex fills
            // the result from 0.
            for (int index = startIndex, complex16DataIndex = 0; index < startIndex + length; index++, complex16DataIndex++)
            {
                complex16Data[complex16DataIndex] = new ComplexInt16(realData[index], imaginaryData[index]);
            }

            return complex16Data;
        }

        /// <summary>
        /// Extracts real and imaginary fields from the complex array and places them into 16-bit integer arrays.
        /// </summary>
        /// <param name="complexData">A complex array to decompose.</param>
        /// <param name="realData">When this method returns, contains an array that represents real fields of the complex array.</param>
        /// <param name="imaginaryData">When this method returns, contains an array that represents imaginary fields of the complex array.</param>
        public static void DecomposeArray(ComplexInt16[] complexData, out short[] realData, out short[] imaginaryData)
        {
            if (complexData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("complexData");
            }

            int length = complexData.Length;

            // The whole-array form delegates with startIndex 0 and the full length, so both
            // overloads share a single set of range checks.
            DecomposeArray(complexData, 0, length, out realData, out imaginaryData);
        }

        /// <summary>
        /// Extracts specified subset of real and imaginary fields from the complex array and
        /// places them into 16-bit integer arrays. Enables specification of the subset of the input array to consider and
        /// the length of each output array.
        /// </summary>
        /// <param name="complexData">A complex array to decompose.</param>
        /// <param name="realData">When this method returns, contains an array that represents real fields of the complex array.</param>
        /// <param name="imaginaryData">When this method returns, contains an array that represents imaginary fields of the complex array.</param>
        /// <param name="startIndex">Zero-based starting index of the subset in the <c>complexData</c> array.</param>
        /// <param name="length">Length of the subset in the <c>complexData</c> array and the length of each output array.</param>
        /// <exception cref="ArgumentOutOfRangeException"><c>ArgumentOutOfRangeException</c> is thrown if <c>startIndex</c>
        /// parameter is less than lower bound of the range of valid indexes for <c>complexData</c> or
        /// if <c>startIndex</c> + <c>length</c> is greater than the upper bound of the range of valid indexes for <c>complexData</c>.</exception>
        public static void DecomposeArray(ComplexInt16[] complexData, int startIndex, int length, out short[] realData, out short[] imaginaryData)
        {
            if (complexData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("complexData");
            }

            int arrayLength = complexData.Length;

            // Unlike ComposeArray, a startIndex of 0 is accepted even when the array is empty.
            // That lets the whole-array overload decompose an empty array into two empty arrays.
            if (startIndex < complexData.GetLowerBound(0) ||
                (startIndex != 0 && startIndex >= arrayLength))
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("startIndex");
            }

            // A length of zero is allowed and yields two empty output arrays.
            if (length < 0 || startIndex + length > arrayLength)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("length");
            }

            realData = new short[length];
            imaginaryData = new short[length];

            // resultIndex starts at 0 so the outputs are packed from the start, whatever
            // startIndex is.
            for (int index = startIndex, resultIndex = 0; index < startIndex + length; index++, resultIndex++)
            {
                realData[resultIndex] = complexData[index].Real;
                imaginaryData[resultIndex] = complexData[index].Imaginary;
            }
        }

        /// <summary>
        /// Gets a value representing the complex number 0 + 0i.
        /// </summary>
        public static ComplexInt16 Zero
        {
            get
            {
                // This builds a fresh value on each call. It equals default(ComplexInt16).
                return new ComplexInt16(0, 0);
            }
        }

        /// <summary>
        /// Gets the complex conjugate.
        /// </summary>
        /// <value>The complex conjugate.</value>
        public ComplexInt16 ComplexConjugate
        {
            get
            {
                return new ComplexInt16(this.Real, (short)(-this.Imaginary));
            }
        }

        /// <summary>
        /// Returns the value of the current <c>ComplexInt16</c> structure.
        /// </summary>
        /// <returns>Current <c>ComplexInt16</c> object.</returns>
        /// <remarks>
        /// For example, if <c>c</c> is a ComplexInt16, <c>c.Plus().Negate().Add(c).Equals(ComplexInt16.Zero)</c> returns <c>true</c>.
        /// </remarks>
        public ComplexInt16 Plus()
        {
            // Returns a copy of this value, since ComplexInt16 is a struct.
            return this;
        }

        /// <summary>
        /// Negates the value of the current <c>ComplexInt16</c> structure.
        /// </summary>
        /// <returns>The <c>ComplexInt16</c> result.</returns>
        public ComplexInt16 Negate()
        {
            return new ComplexInt16((short)-this.Real, (short)-this.Imaginary);
        }

        /// <summary>
        /// Calculates the sum of two <c>ComplexInt16</c> structures.
        /// </summary>
        /// <param name="c">Second <c>ComplexInt16</c> number.</param>
        /// <returns>The <c>ComplexInt16</c> result.</returns>
        public ComplexInt16 Add(ComplexInt16 c)
        {
            // The checked block also covers the (short) casts. The sum is computed as int and then
            // narrowed, so 30000 + 30000 = 60000 throws OverflowException instead of wrapping to a
            // negative value.
            return checked(new ComplexInt16((short)(this.Real + c.Real), (short)(this.Imaginary + c.Imaginary)));
        }

        /// <summary>
        /// Calculates the difference of two <c>ComplexInt16</c> structures.
        /// </summary>
        /// <param name="c">Second <c>ComplexInt16</c> number.</param>
        /// <returns>The <c>ComplexInt16</c> result.</returns>
        public ComplexInt16 Subtract(ComplexInt16 c)
        {
            // The difference is formed as int and narrowed under checked, so -30000 - 10000 =
            // -40000 throws OverflowException rather than wrapping.
            return checked(new ComplexInt16((short)(this.Real - c.Real), (short)(this.Imaginary - c.Imaginary)));
        }

        /// <summary>
        /// Returns the product of two specified <c>ComplexInt16</c> structures.
        /// </summary>
        /// <param name="c">Second <c>ComplexInt16</c> number.</param>
        /// <returns>The <c>ComplexInt16</c> result.</returns>
        public ComplexInt16 Multiply(ComplexInt16 c)
        {
            //   Ac = (Ar + i Ai) (Br + i Bi)
            //  = A r Br + i Ar Bi + i Br Ai - Ai Bi
            // Cr = Ar Br - Ai Bi
            // Ci = Ar Bi + Ai Br
            return checked(new ComplexInt16(
                (short)(this.Real * c.Real - this.Imaginary * c.Imaginary),
                (short)(this.Real * c.Imaginary + this.Imaginary * c.Real)));
        }

        /// <summary>
        /// Divides a specified <c>ComplexInt16</c> structure by another specified <c>ComplexInt16</c> structure.
        /// </summary>
        /// <param name="c">Second <c>ComplexInt16</c> number.</param>
        /// <returns>The <c>ComplexInt16</c> result.</returns>
        /// <exception cref="DivideByZeroException"><c>DivideByZeroException</c> is thrown if <paramref name="c"/> is zero.</exception>
        /// <exception cref="System.OverflowException"><c>System.OverflowException</c> is thrown if the result is larger
        /// than the largest allowable value.</exception>
        public ComplexInt16 Divide(ComplexInt16 c)
        {
            //   Ac / Bc = ((Ar + i Ai) / (Br + i Bi)) * ((BrBi) / (BrBi))
            //  = Ar Br + Ai Bi + i (Ai Br - Ar Bi) / (Br^2 + Bi^2)
            // Cr = Ar Br + Ai Bi / Br2 + Bi2
            // Ci = (Ai Br - Ar Bi) / Br2 + Bi2

            double ar = this.Real;
            double ai = this.Imaginary;
            double br = c.Real;
            double bi = c.Imaginary;
            // The denominator is the squared magnitude of the divisor. It is kept in double so
            // that squaring values near the short limits cannot overflow before the division.
            double denom = br * br + bi * bi;
            double cr = (ar * br + ai * bi) / denom;
            double ci = (ai * br - ar * bi) / denom;

            // The quotient is computed in double, and the checked cast truncates toward zero: (7 +
            // 0i) / (2 + 0i) gives 3.5, which becomes 3. A quotient outside the short range throws
            // OverflowException instead of wrapping. If the divisor is 0 + 0i, denom is zero, so
            // cr and ci are NaN or infinite, and the checked cast throws.
            return checked(new ComplexInt16((short)cr, (short)ci));
        }

        /// <summary>
        /// Returns the value of the <c>ComplexInt16</c> operand. (The sign of the operand is unchanged.)
        /// </summary>
        /// <param name="c">Operand.</param>
        /// <returns>The value of the operand, <paramref name="c"/>.</returns>
        public static ComplexInt16 operator +(ComplexInt16 c)
        {
            return c.Plus();
        }

        /// <summary>
        /// Negates the value of the specified <c>ComplexInt16</c> structure.
        /// </summary>
        /// <param name="c">Operand.</param>
        /// <returns>A <c>ComplexInt16</c> number with the value of <paramref name="c"/>,
        /// but with the opposite sign.</returns>
        public static ComplexInt16 operator -(ComplexInt16 c)
        {
            return c.Negate();
        }

        /// <summary>
        /// Adds two specific <c>ComplexInt16</c> structures.
        /// </summary>
        /// <param name="c1">First complex number.</param>
        /// <param name="c2">Second complex number.</param>
        /// <returns>The result of adding <paramref name="c1"/> to <paramref name="c2"/>.</returns>
        /// <exception cref="System.OverflowException"><c>System.OverflowException</c> is thrown if the result is larger
        /// than the largest allowable value.</exception>
        public static ComplexInt16 operator +(ComplexInt16 c1, ComplexInt16 c2)
        {
            return c1.Add(c2);
        }

        /// <summary>
        /// Subtracts two specific <c>ComplexInt16</c> structures.
        /// </summary>
        /// <param name="c1">First complex number.</param>
        /// <param name="c2">Second complex number.</param>
        /// <returns>The result of subtracting <paramref name="c2"/> from <paramref name="c1"/>.</returns>
        /// <exception cref="System.OverflowException"><c>System.OverflowException</c> is thrown if the result is larger
        /// than the largest allowable value.</exception>
        public static ComplexInt16 operator -(ComplexInt16 c1, ComplexInt16 c2)
        {
            return c1.Subtract(c2);
        }

        /// <summary>
        /// Multiplies two specified <c>ComplexInt16</c> structures.
        /// </summary>
        /// <param name="c1">First complex number.</param>
        /// <param name="c2">Second complex number.</param>
        /// <returns>The result of multiplying <paramref name="c1"/> by <paramref name="c2"/>.</returns>
        /// <exception cref="System.OverflowException"><c>System.OverflowException</c> is thrown if the result is larger
        /// than the largest allowable value.</exception>
        public static ComplexInt16 operator *(ComplexInt16 c1, ComplexInt16 c2)
        {
            return c1.Multiply(c2);
        }

        /// <summary>
        /// Divides two specified <c>ComplexInt16</c> structures.
        /// </summary>
        /// <param name="c1">First complex number (dividend).</param>
        /// <param name="c2">Second complex number (divisor).</param>
        /// <returns>The result of dividing <paramref name="c1"/> by <paramref name="c2"/>.</returns>
        /// <exception cref="DivideByZeroException"><c>DivideByZeroException</c> is thrown if <paramref name="c2"/> is zero.</exception>
        /// <exception cref="System.OverflowException"><c>System.OverflowException</c> is thrown if the result is larger
        /// than the largest allowable value.</exception>
        public static ComplexInt16 operator /(ComplexInt16 c1, ComplexInt16 c2)
        {
            return c1.Divide(c2);
        }

        /// <summary>
        /// Indicates whether this instance and another <c>ComplexInt16</c> have equal fields.
        /// </summary>
        /// <param name="other">The <c>ComplexInt16</c> to compare with.</param>
        /// <returns><c>true</c> if both fields are equal; otherwise <c>false</c>.</returns>
        public bool Equals(ComplexInt16 other)
        {
            // Equality compares fields exactly. GetHashCode uses the same two fields, so equal
            // values always hash the same.
            return this.Real == other.Real && this.Imaginary == other.Imaginary;
        }

        /// <summary>
        /// Determines whether two <c>ComplexInt16</c> structures are equal.
        /// </summary>
        /// <param name="left">First complex number.</param>
        /// <param name="right">Second complex number.</param>
        /// <returns><c>true</c> if the values are equal; otherwise <c>false</c>.</returns>
        public static bool operator ==(ComplexInt16 left, ComplexInt16 right)
        {
            return left.Equals(right);
        }

        /// <summary>
        /// Determines whether two <c>ComplexInt16</c> structures are not equal.
        /// </summary>
        /// <param name="left">First complex number.</param>
        /// <param name="right">Second complex number.</param>
        /// <returns><c>true</c> if the values differ; otherwise <c>false</c>.</returns>
        public static bool operator !=(ComplexInt16 left, ComplexInt16 right)
        {
            return !left.Equals(right);
        }

        /// <summary>
        /// Indicates whether this instance and a specified object are equal.
        /// </summary>
        /// <param name="obj">The object to compare with.</param>
        /// <returns><c>true</c> if <paramref name="obj"/> is an equal <c>ComplexInt16</c>; otherwise <c>false</c>.</returns>
        public override bool Equals(object obj)
        {
            // Only a boxed ComplexInt16 can compare equal. Null and other types, including boxed
            // shorts, return false.
            return obj is ComplexInt16 && Equals((ComplexInt16)obj);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>A 32-bit signed integer hash code.</returns>
        public override int GetHashCode()
        {
            // This mixes the two parts with hash * 33 XOR Imaginary. Swapping Real and Imaginary
            // therefore usually changes the hash, so 1 + 2i and 2 + 1i do not systematically
            // collide.
            int hash = this.Real.GetHashCode();
            hash = ((hash << 5) + hash) ^ this.Imaginary.GetHashCode();
            return hash;
        }

        /// <summary>
        /// The formatter calls this private constructor during deserialization. It reads the same
        /// keys that GetObjectData writes, so renaming either key breaks round-tripping of existing
        /// serialized data.
        /// </summary>
        private ComplexInt16(SerializationInfo info, StreamingContext context)
            : this()
        {
            if (info == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("info");
            }

            // GetInt16 is used to match the short values written by AddValue.
            this.Real = info.GetInt16(RealKey);
            this.Imaginary = info.GetInt16(ImaginaryKey);
        }

        /// <summary>
        /// The type writes its two fields under fixed keys instead of using default field
        /// serialization. This keeps the stored form independent of the auto-property backing-field
        /// names.
        /// </summary>
        [System.Security.SecurityCritical]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("info");
            }

            info.AddValue(ComplexInt16.RealKey, this.Real);
            info.AddValue(ComplexInt16.ImaginaryKey, this.Imaginary);
        }
    }
}
