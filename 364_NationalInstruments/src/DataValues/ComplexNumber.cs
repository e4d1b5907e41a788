#region

using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.Core.DataValues;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Numerics;
using Size = System.Windows.Size;

#endregion

namespace NationalInstruments.DataValues
{
    /// <summary>
    /// Immutable complex value whose real and imaginary parts are both Number. The private
    /// constructor rejects null parts, so every instance has two non-null parts and nothing in this
    /// type changes them after construction.
    /// </summary>
    [DataTypeDescriptor(typeof(ComplexNumberDescriptor))]
    [TypeConverter(typeof(ComplexNumberConverter))]
    public sealed class ComplexNumber : IEquatable<ComplexNumber>, IFormattable, IConvertible
    {
        /// <summary>
        ///     Creates a zero-value complex number.
        /// </summary>
        public static readonly ComplexNumber Zero = new ComplexNumber(Number.Zero, Number.Zero);

        /// <summary>
        ///     Creates a position unity complex number with 0 phase.
        /// </summary>
        public static readonly ComplexNumber One = new ComplexNumber(Number.One, Number.Zero);

        /// <summary>
        ///     Creates a representation of the square root of -1
        /// </summary>
        public static readonly ComplexNumber ImaginaryOne = new ComplexNumber(Number.Zero, Number.One);

        /// <summary>
        /// Never null; the constructor verifies it.
        /// </summary>
        private readonly Number _real;

        /// <summary>
        /// Never null; the constructor verifies it.
        /// </summary>
        private readonly Number _imaginary;

        /// <summary>
        /// Separates the real and imaginary text in the persisted "H"/"R" form, e.g. "realH;imagH".
        /// Changing it breaks parsing of text already persisted with the old separator.
        /// </summary>
        public const string PersistenceSeparator = ";";

        #region constructors

        /// <summary>
        /// All construction goes through here, so the non-null rule for both parts holds for every
        /// instance.
        /// </summary>
        private ComplexNumber(Number real, Number imaginary)
        {
            Verifier.VerifyArgumentIsNotNull(real, "real");
            Verifier.VerifyArgumentIsNotNull(imaginary, "imaginary");

            _real = real;
            _imaginary = imaginary;
        }

        #endregion constructors

        #region public properties

        /// <summary>
        ///     Returns the value of real part of the complex number
        /// </summary>
        public Number Real
        {
            get { return _real; }
        }

        /// <summary>
        ///     Returns the value of the imaginary part of the complex number
        /// </summary>
        public Number Imaginary
        {
            get { return _imaginary; }
        }

        /// <summary>
        ///     Returns true if the complex number is zero in magnitude.
        /// </summary>
        public bool IsZero
        {
            // The reference check against Zero is a shortcut only. The part test gives the same
            // answer for any other instance that holds two zero parts.
            get { return ReferenceEquals(this, Zero) || (Real.IsZero && Imaginary.IsZero); }
        }

        #endregion public properties

        #region public methods

        /// <summary>
        ///     Create a Complex number using a real and imaginary number pair.
        ///     At least one of real or imaginary must be non-null.
        /// </summary>
        /// <param name="real">A non-null real number.</param>
        /// <param name="imaginary">A non-null imaginary number.</param>
        /// <returns>A complex number consisting of real and imaginary components.</returns>
        public static ComplexNumber Create(Number real, Number imaginary)
        {
            // Only an all-null call throws. A single null part becomes zero, so Create(null, x) is
            // a pure imaginary value.
            Verifier.Verify(real != null || imaginary != null,
                ExceptionGenerator.ArgumentNull, "Complex number creator must have at least one non-null parameter.");
            if (real == null)
            {
                real = Number.Zero;
            }
            if (imaginary == null)
            {
                imaginary = Number.Zero;
            }
            return new ComplexNumber(real, imaginary);
        }

        /// <summary>
        ///     "Promotes" a Number to ComplexNumber.
        /// </summary>
        public static ComplexNumber Create(Number real)
        {
            // A null real is not replaced here; the constructor throws for it.
            return new ComplexNumber(real, Number.Zero);
        }

        /// <summary>
        ///     Add two complex numbers
        /// </summary>
        public static ComplexNumber Add(ComplexNumber left, ComplexNumber right)
        {
            // add a-> + b->
            return Create(left.Real + right.Real, left.Imaginary + right.Imaginary);
        }

        /// <summary>
        ///     Multiply two complex numbers
        /// </summary>
        public static ComplexNumber Multiply(ComplexNumber left, ComplexNumber right)
        {
            // multiply a->, b->:  (a0 + i a1)(b0 + i b1) = a0 b0 - a1 b1 + i (a0 b1 + a1 b0)
            Number real = (left.Real*right.Real) - (left.Imaginary*right.Imaginary);
            // Imaginary part of (a0 + i a1)(b0 + i b1). For example (1 + 2i)(3 + 4i) = (3 - 8) +
            // (4 + 6)i = -5 + 10i.
            Number imag = (left.Real*right.Imaginary) + (left.Imaginary*right.Real);
            return Create(real, imag);
        }

        /// <summary>
        ///     Subtract one complex number from another
        /// </summary>
        public static ComplexNumber Subtract(ComplexNumber left, ComplexNumber right)
        {
            // Adds the negation, so rounding follows Number's addition and negation rules.
            return Add(left, -right);
        }

        /// <summary>
        ///     Negate the number
        /// </summary>
        public static ComplexNumber Negate(ComplexNumber value)
        {
            return -value;
        }

        /// <summary>
        ///     Scale the complex number by a power of 2: x * 2^(exp).  Faster than multiplying.
        /// </summary>
        /// <param name="exponent">power of 2 to scale by</param>
        /// <returns>A new complex number z with z = this * 2^(exponent)</returns>
        public ComplexNumber ScaleByPowerOf2(int exponent)
        {
            // Both parts are scaled by the same power, so the phase is kept. For example exponent
            // 3 turns 1 + 2i into 8 + 16i.
            return Create(Real.ScaleByPowerOf2(exponent), Imaginary.ScaleByPowerOf2(exponent));
        }

        /// <summary>
        /// Same text as ToString("G", null): the "G" form with a sign-aware separator.
        /// </summary>
        public override string ToString()
        {
            // pick a pretty way to display a complex number using Number's G suffix
            return ToString((IFormatProvider)null);
        }

        /// <summary>
        ///     This implements a provider string constructor as the ToString
        /// </summary>
        /// <param name="provider"> A format provider object supplier</param>
        /// <returns>
        ///     A ToString representation of the Number value correctly formatted
        ///     for the current Locale
        /// </returns>
        public string ToString(IFormatProvider provider)
        {
            return ToString("G", provider);
        }

        /// <summary>
        ///     Produces a text rendering of a complex number.
        /// </summary>
        /// <param name="format">
        ///     "G" - Generic (Produces a string representation similar to Number.ToString() )
        ///     realValue + imaginaryValuei = 4.3e5 + 4.56i
        ///     realValue - imaginaryValuei = 4.3e5 - 4.56i
        ///     "H" - Hexadecimal
        ///     realValueH;imaginaryValueH
        ///     "R" - Roundtrip
        ///     realValueR;imaginaryValueR
        /// </param>
        /// <param name="formatProvider">format provider</param>
        /// <returns>A ToString representation of the Number value correctly formatted for the current Locale</returns>
        public string ToString(string format, IFormatProvider formatProvider)
        {
            // A null or empty format falls back to "G", so the default text form is always the
            // readable one.
            if ((format == null) || format.IsEmpty())
            {
                format = "G";
            }

            // Only the first character selects the family. The whole format string is still passed
            // on to Number, so suffixes such as precision digits reach each part.
            switch (format[0])
            {
                case 'H':
                case 'R':
                case 'h':
                case 'r':

                    // "H" and "R" both give the invariant-culture "real;imag" form that
                    // TryParsePersisted reads back. The formatProvider argument is ignored for
                    // these formats.
                    return ToHexPersistenceString(format);

                default:
                    // The imaginary sign is written as a separate token and its magnitude via Abs,
                    // so a negative part shows "a - bi" instead of "a + -bi". For example 3 and -2
                    // give "3 - 2i".
                    return string.Format(CultureInfo.InvariantCulture, "{0} {1} {2}i", _real.ToString(format, formatProvider),
                        (_imaginary.IsNegative ? "-" : "+"), Number.Abs(_imaginary).ToString(format, formatProvider));
            }
        }

        /// <summary>
        ///     Tries to parse a ComplexNumber out of the given parameters
        /// </summary>
        public static ComplexNumber TryParse(string value, IFormatProvider provider)
        {
            // The default styles include AllowHexSpecifier, so the persisted "real;imag" form is
            // tried before the general complex syntax.
            return TryParse(value,
                NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign |
                NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent | NumberStyles.AllowHexSpecifier, provider,
                Number.DefaultParsingPrecision);
        }

        /// <summary>
        ///     Tries to parse a number with the given parameters.
        /// </summary>
        /// <param name="value">string to parse</param>
        /// <param name="style">Permitted number styles.</param>
        /// <param name="provider">FormatProvider</param>
        /// <param name="wordLengthLimit">Maximum word length to allocate while parsing the number.</param>
        /// <returns>ComplexNumber denoted by the string, or null if the string cannot be parsed.</returns>
        public static ComplexNumber TryParse(string value, NumberStyles style, IFormatProvider provider, uint wordLengthLimit)
        {
            // Half-even rounding applies when a hex string has more bits than the word length
            // limit allows.
            return TryParse(value, style, provider, wordLengthLimit, RoundMode.HalfEven);
        }

        /// <summary>
        ///     Tries to parse a number with the given parameters.
        /// </summary>
        /// <param name="value">string to parse</param>
        /// <param name="style">Permitted number styles.</param>
        /// <param name="provider">FormatProvider</param>
        /// <param name="wordLengthLimit">Maximum word length to allocate while parsing the number.</param>
        /// <param name="roundMode">Mode with which to round hex-string to finite number of bits</param>
        /// <returns>ComplexNumber denoted by the string, or null if the string cannot be parsed.</returns>
        public static ComplexNumber TryParse(string value, NumberStyles style, IFormatProvider provider,
            uint wordLengthLimit, RoundMode roundMode)
        {
            // Null, empty or whitespace-only input gives null instead of throwing, as the TryParse
            // contract expects.
            if (string.IsNullOrWhiteSpace(value))
            {
                return null;
            }

            // All whitespace is removed, including inner spaces, so "4.3 + 4.56i" reaches the
            // parser as "4.3+4.56i".
            if ((style & (NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite)) != 0)
            {
                value = StringUtilities.RemoveAllWhiteSpace(value);
            }
            Number real, imaginary;

            // The persisted form is tried first only when hex is allowed. If it fails, the text
            // still goes on to the general complex parser.
            if ((style & NumberStyles.AllowHexSpecifier) != 0)
            {
                var restoredComplexNumber = TryParsePersisted(value);
                if (restoredComplexNumber != null)
                {
                    return restoredComplexNumber;
                }
            }
            // ComplexParser splits the text, and the lambda parses each part. The lambda uses the
            // outer style, not the numberStyle it receives, so both parts get the caller's styles.
            if (!ComplexParser.AttemptParse<Number>(value, style, provider,
                (string text, NumberStyles numberStyle, IFormatProvider info, out Number result) =>
                {
                    result = Number.TryParse(text, style, info, wordLengthLimit, roundMode);
                    return result != null;
                }, out real, out imaginary))
            {
                return null;
            }
            // Both out values are non-null here, because the lambda reports failure whenever
            // Number.TryParse returns null.
            return Create(real, imaginary);
        }

        /// <summary>
        /// Succeeds only when the text splits into exactly two fields around ';'. No separator, or
        /// more than one, gives false with both outputs null. The fields themselves are not checked
        /// and may be empty.
        /// </summary>
        public static bool TrySplitPersistedRealImaginary(string value, out string real, out string imaginary)
        {
            real = null;
            imaginary = null;
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            // The separator is split as characters, so a multi-character separator would split on
            // each character.
            var realAndImaginary = value.Split(PersistenceSeparator.ToCharArray());
            if (realAndImaginary.Length != 2)
            {
                return false;
            }
            real = realAndImaginary[0];
            imaginary = realAndImaginary[1];

            return true;
        }

        private static ComplexNumber TryParsePersisted(string value)
        {
            string realString, imaginaryString;
            if (!TrySplitPersistedRealImaginary(value, out realString, out imaginaryString))
            {
                return null;
            }

            // Each half must parse on its own. One bad half rejects the whole value, so a
            // half-read pair is never returned.
            var realNumber = Number.TryParsePersisted(realString);
            var imaginaryNumber = Number.TryParsePersisted(imaginaryString);
            if (realNumber == null || imaginaryNumber == null)
            {
                return null;
            }
            return Create(realNumber, imaginaryNumber);
        }

        private string ToHexPersistenceString(string format)
        {
            var provider = CultureInfo.InvariantCulture;
            var realComponent = _real.ToString(format, provider);
            var imaginaryComponent = _imaginary.ToString(format, provider);
            // Must match PersistenceSeparator, because TrySplitPersistedRealImaginary splits on
            // that constant.
            return realComponent + ";" + imaginaryComponent;
        }

        #endregion public methods

        #region operators

        /// <summary>
        ///     Return the negation of the operand
        /// </summary>
        public static ComplexNumber operator -(ComplexNumber value)
        {
            // The imaginary part is negated too, so this is the additive inverse, not the
            // conjugate.
            return Create(-value.Real, -value.Imaginary);
        }

        /// <summary>
        ///     The substraction operation for the complex number
        /// </summary>
        public static ComplexNumber operator -(ComplexNumber left, ComplexNumber right)
        {
            return Subtract(left, right);
        }

        /// <summary>
        ///     The not equal operator for the complex number class
        /// </summary>
        /// <remarks>
        ///     Not equal return false if left and right are the same instance
        ///     or have the same real/imaginary values using the built in
        ///     Number objects' == and != methods.
        /// </remarks>
        public static bool operator !=(ComplexNumber left, ComplexNumber right)
        {
            // Defined through ==, so the two operators can never disagree.
            return !(left == right);
        }

        /// <summary>
        ///     Implements the add operator for complex numbers
        /// </summary>
        public static ComplexNumber operator +(ComplexNumber left, ComplexNumber right)
        {
            return Add(left, right);
        }

        /// <summary>
        ///     The equals operator for the complex number class
        /// </summary>
        /// <remarks>
        ///     Equality requires both real parts and imaginary parts to
        ///     be equal according to the Number objects'
        ///     implementation of the '==' operator.
        /// </remarks>
        public static bool operator ==(ComplexNumber left, ComplexNumber right)
        {
            // Two null references compare equal; a null against a non-null value does not.
            if (ReferenceEquals(left, right))
            {
                return true;
            }
            if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
            {
                return false;
            }
            // Uses Number's == on each part. Equals uses Number.Equals instead, so the two may
            // differ if Number defines them differently.
            return (left.Real == right.Real) && (left.Imaginary == right.Imaginary);
        }

        /// <summary>
        ///     Implements the multiply operator for complex numbers
        /// </summary>
        public static ComplexNumber operator *(ComplexNumber left, ComplexNumber right)
        {
            return Multiply(left, right);
        }

        /// <summary>
        ///     Casts a number of a real complex value
        /// </summary>
        public static implicit operator ComplexNumber(Number value)
        {
            return Create(value);
        }

        /// <summary>
        ///     Explicitly casts a ComplexNumber to a ComplexDouble
        ///     Magnitude and phase are preserved.
        /// </summary>
        public static explicit operator ComplexDouble(ComplexNumber value)
        {
            // Each part is converted to double on its own, so precision beyond double is lost and
            // out-of-range parts follow Number's double conversion.
            var r = (double)value._real;
            var i = (double)value._imaginary;
            return new ComplexDouble(r, i);
        }

        /// <summary>
        ///     Explicitly casts a ComplexNumber to a ComplexSingle
        ///     Magnitude and phase are preserved.
        /// </summary>
        public static explicit operator ComplexSingle(ComplexNumber value)
        {
            var r = (float)value._real;
            var i = (float)value._imaginary;
            return new ComplexSingle(r, i);
        }

        /// <summary>
        ///     Converts a ComplexDouble to ComplexNumber
        /// </summary>
        /// <returns>A ComplexNumber providing a representation of the input value</returns>
        public static implicit operator ComplexNumber(ComplexDouble value)
        {
            // Goes through the private constructor. Number's conversion from double must not yield
            // null here, or construction throws.
            return new ComplexNumber((Number)value.Real, (Number)value.Imaginary);
        }

        /// <summary>
        ///     Converts a ComplexSingle to ComplexNumber
        /// </summary>
        /// <returns>A ComplexNumber providing a representation of the input value</returns>
        public static implicit operator ComplexNumber(ComplexSingle value)
        {
            return new ComplexNumber((Number)value.Real, (Number)value.Imaginary);
        }

        #endregion operators

        #region IEquatable<ComplexNumber> Members

        /// <summary>
        ///     Determines whether the specified reference is value equal to the current object
        /// </summary>
        /// <param name="other">The object to compare with the current object</param>
        /// <returns>Returns true if objects are equal; returns false otherwise</returns>
        public bool Equals(ComplexNumber other)
        {
            // The call uses the overloaded ==. It returns false only for a null reference; a
            // non-null value never compares equal to null.
            if (other == null)
            {
                return false;
            }

            return ReferenceEquals(this, other) ||
                   (Real.Equals(other.Real) && Imaginary.Equals(other.Imaginary));
        }

        #endregion

        /// <summary>
        ///     Overrides the Equals method
        /// </summary>
        /// <returns>Returns true if objects are equal; returns false otherwise</returns>
        public override bool Equals(object obj)
        {
            var complex = obj as ComplexNumber;

            return (complex != null) && Equals(complex);
        }

        /// <summary>
        ///     Indicates whether two complex numbers are equal.
        /// </summary>
        /// <param name="left">the first complex number to compare</param>
        /// <param name="right">the second complex number to compare</param>
        /// <returns>
        ///     true if both represent the same value; otherwise, false.
        /// </returns>
        public static bool Equals(ComplexNumber left, ComplexNumber right)
        {
            return left == right;
        }

        /// <summary>
        ///     Overrides the GetHashCode method
        /// </summary>
        /// <returns>A 32 bit hash code based on the real and imaginary members</returns>
        public override int GetHashCode()
        {
            // XOR of the part hashes. Swapped parts such as 1 + 2i and 2 + 1i hash alike, which is
            // allowed because equal values still hash alike.
            return Real.GetHashCode() ^ Imaginary.GetHashCode();
        }

        /// <summary>
        ///     A Complex number of position real "magnitude" and argument/phase angle (radians)
        /// </summary>
        public static ComplexNumber FromPolar(Number magnitude, Number phase)
        {
            // Computed in double precision, so the result keeps only double accuracy even for
            // wider inputs. For example magnitude 2 and phase pi/2 give about 0 + 2i, with a tiny
            // real residue from Cos.
            var mag = (double)magnitude;
            var ph = (double)phase;
            var realPart = Number.Create(mag * Math.Cos(ph));
            var imaginaryPart = Number.Create(mag * Math.Sin(ph));
            return new ComplexNumber(realPart, imaginaryPart);
        }

        /// <summary>
        ///     Create an array of ComplexNumber (phase and magnitude) from arrays of magnitudes and phases.
        /// </summary>
        /// <param name="magnitudes">Numbers array of magnitudes.</param>
        /// <param name="phases">Numbers array of corresponding phases that are to be combined with magnitudes.</param>
        /// <returns>single dimensional, non-null array of ComplexNumber.</returns>
        public static ComplexNumber[] ComposeArrayPolar(Number[] magnitudes, Number[] phases)
        {
            if (magnitudes == null)
            {
                throw new ArgumentNullException("magnitudes");
            }
            if (phases == null)
            {
                throw new ArgumentNullException("phases");
            }

            var length = magnitudes.Length;
            // The arrays are paired by index, so differing lengths are rejected before anything is
            // allocated. Empty arrays give an empty result.
            if (length != phases.Length)
            {
                throw new ArgumentException("Array lengths not equal");
            }

            var result = new ComplexNumber[length];

            for (var i = 0; i < length; i++)
            {
                // Null elements are not checked here; what happens to them depends on Number's
                // conversion to double.
                result[i] = FromPolar(magnitudes[i], phases[i]);
            }
            return result;
        }

        /// <summary>
        ///     Combine a pair of Numbers (real and imaginary) arrays into an array of ComplexNumber
        /// </summary>
        /// <param name="realData">A non-null real-valued array</param>
        /// <param name="imaginaryData">A real-valued arrays representing the imaginary portion of the array.</param>
        /// <returns>A single dimensional non-null array of ComplexNumber.</returns>
        /// <exception cref="System.ArgumentNullException">Either realData or imaginaryData is null</exception>
        /// <exception cref="ArgumentException">realData and imaginaryData are of different lengths</exception>
        public static ComplexNumber[] ComposeArray(Number[] realData, Number[] imaginaryData)
        {
            if (realData == null)
            {
                throw new ArgumentNullException("realData");
            }
            if (imaginaryData == null)
            {
                throw new ArgumentNullException("imaginaryData");
            }

            var length = realData.Length;
            if (length != imaginaryData.Length)
            {
                throw new ArgumentException("Array lengths not equal");
            }

            var result = new ComplexNumber[length];

            for (var i = 0; i < length; i++)
            {
                // A null element in either array makes the constructor throw. This differs from
                // Create, which would substitute zero.
                result[i] = new ComplexNumber(realData[i], imaginaryData[i]);
            }
            return result;
        }

        /// <summary>
        ///     Split an array of ComplexNumbers back to magnitude and phase arrays
        /// </summary>
        /// <param name="complexData">Array of ComplexNumbers. If complexData is null, an ArgumentNullException is thrown.</param>
        /// <param name="magnitudes">virgin array returned to caller. Contains origin dataset's magnitudes</param>
        /// <param name="phases">virgin array returned to caller. Contains origin dataset's phases</param>
        public static void DecomposeArrayPolar(ComplexNumber[] complexData, out Number[] magnitudes, out Number[] phases)
        {
            if (complexData == null)
                throw new ArgumentNullException("complexData");
            var dataLength = complexData.Length;

            DecomposeArrayPolar(complexData, 0, dataLength, out magnitudes, out phases);
        }

        /// <summary>
        ///     Split an array of ComplexNumbers back to magnitude and phase arrays
        /// </summary>
        /// <param name="complexData">array of ComplexNumbers</param>
        /// <param name="startIndex">starting position in the source array </param>
        /// <param name="length">length of data to split out.</param>
        /// <param name="magnitudes">virgin array returned to caller. Contains origin dataset's magnitudes</param>
        /// <param name="phases">virgin array returned to caller. Contains origin dataset's phases</param>
        /// <exception cref="System.ArgumentOutOfRangeException">
        ///     startIndex or length are out of range.
        ///     OR startIndex is greater that or equal to the length of the complexData array
        /// </exception>
        public static void DecomposeArrayPolar(ComplexNumber[] complexData, int startIndex, int length,
            out Number[] magnitudes, out Number[] phases)
        {
            if (complexData == null)
                throw new ArgumentNullException("complexData");
            var dataLength = complexData.Length;

            // startIndex equal to the length is allowed only when it is 0, so an empty array with
            // start 0 and length 0 gives two empty arrays.
            if (startIndex < complexData.GetLowerBound(0) ||
                ((startIndex != 0) && (startIndex >= dataLength)))
                throw new ArgumentOutOfRangeException("startIndex");

            // Rejects a negative length and any range that runs past the end. For example an array
            // of length 5 with start 3 allows a length of at most 2.
            if ((length < 0) || ((startIndex + length) > dataLength))
                throw new ArgumentOutOfRangeException("length");

            magnitudes = new Number[length];
            phases = new Number[length];

            var index = startIndex;
            var rBufIndex = 0;
            while (index < (startIndex + length))
            {
                // Magnitude keeps Number precision, but Phase is computed in double, so the phases
                // array holds only double accuracy.
                magnitudes[rBufIndex] = complexData[index].Magnitude;
                phases[rBufIndex] = (Number)complexData[index].Phase;
                index++;
                rBufIndex++;
            }
        }

        /// <summary>
        ///     Split an array of ComplexNumbers back to real and imaginary arrays
        /// </summary>
        /// <param name="complexData">Array of ComplexNumbers. If complexData is null, an ArgumentNullException is thrown.</param>
        /// <param name="realData">virgin array returned to caller. Contains origin dataset's real values</param>
        /// <param name="imaginaryData">virgin array returned to caller. Contains origin dataset's imaginary values</param>
        public static void DecomposeArray(ComplexNumber[] complexData, out Number[] realData, out Number[] imaginaryData)
        {
            if (complexData == null)
                throw new ArgumentNullException("complexData");
            var dataLength = complexData.Length;

            DecomposeArray(complexData, 0, dataLength, out realData, out imaginaryData);
        }

        /// <summary>
        ///     Split an array of ComplexNumbers back to real and imaginary arrays
        /// </summary>
        /// <param name="complexData">array of ComplexNumbers</param>
        /// <param name="startIndex">starting position in the source array </param>
        /// <param name="length">length of data to split out.</param>
        /// <param name="realData">virgin array returned to caller. Contains origin dataset's real values</param>
        /// <param name="imaginaryData">virgin array returned to caller. Contains origin dataset's imaginary values</param>
        /// <exception cref="System.ArgumentOutOfRangeException">
        ///     startIndex or length are out of range.
        ///     OR startIndex is greater that or equal to the length of the complexData array
        /// </exception>
        public static void DecomposeArray(ComplexNumber[] complexData, int startIndex, int length, out Number[] realData,
            out Number[] imaginaryData)
        {
            if (complexData == null)
                throw new ArgumentNullException("complexData");
            var dataLength = complexData.Length;

            // Same range rules as DecomposeArrayPolar: an empty range is accepted only at start 0.
            if (startIndex < complexData.GetLowerBound(0) ||
                ((startIndex != 0) && (startIndex >= dataLength)))
                throw new ArgumentOutOfRangeException("startIndex");

            if ((length < 0) || ((startIndex + length) > dataLength))
                throw new ArgumentOutOfRangeException("length");

            realData = new Number[length];
            imaginaryData = new Number[length];

            var index = startIndex;
            var rBufIndex = 0;
            while (index < (startIndex + length))
            {
                // The parts are copied by reference into new arrays, which is possible because the
                // parts are never replaced after construction.
                realData[rBufIndex] = complexData[index].Real;
                imaginaryData[rBufIndex] = complexData[index].Imaginary;
                index++;
                rBufIndex++;
            }
        }

        #region helper properties

        /// <summary>
        ///     Return a number representing the magnitude of this complex number
        /// </summary>
        public Number Magnitude
        {
            // sqrt(re² + im²) computed in Number arithmetic. For example 3 + 4i gives 5.
            get { return Number.SquareRoot((_real*_real) + (_imaginary*_imaginary)); }
        }

        /// <summary>
        ///     Returns a double representing the phase (argument) of this complex number in radians.
        /// </summary>
        public double Phase
        {
            // Atan2 takes the imaginary part first and gives a result in (-pi, pi]. For example -1
            // + 0i gives pi and 0 + 0i gives 0.
            get { return Math.Atan2((double)_imaginary, (double)_real); }
        }

        #endregion

        #region IConvertible members

        /// <summary>
        ///     Returns the System.TypeCode for value type System.Object
        /// </summary>
        /// <returns>The Code for a user defined object type</returns>
        public TypeCode GetTypeCode()
        {
            // Object tells Convert that this is a custom type, so the conversions go through
            // ToType and the To* members.
            return TypeCode.Object;
        }

        /// <summary>
        ///     Converts underlying real part to a Boolean value.
        /// </summary>
        /// <param name="provider">An optional culture specific formating object</param>
        public bool ToBoolean(IFormatProvider provider)
        {
            // The IConvertible members use only the real part; the imaginary part is silently
            // dropped.
            return Real.ToBoolean(provider);
        }

        /// <summary>
        ///     Converts underlying real part to a Byte value.
        /// </summary>
        /// <param name="provider">An optional culture specific formating object</param>
        public byte ToByte(IFormatProvider provider)
        {
            return Real.ToByte(provider);
        }

        /// <summary>
        ///     Converts underlying real part to a Char value.
        /// </summary>
        /// <param name="provider">An optional culture specific formating object</param>
        public char ToChar(IFormatProvider provider)
        {
            return Real.ToChar(provider);
        }

        /// <summary>
        ///     Converts underlying real part to a DateTime value.
        /// </summary>
        /// <param name="provider">An optional culture specific formating object</param>
        public DateTime ToDateTime(IFormatProvider provider)
        {
            return Real.ToDateTime(provider);
        }

        /// <summary>
        ///     Converts underlying real part to a Decimal value.
        /// </summary>
        /// <param name="provider">An optional culture specific formating object</param>
        public decimal ToDecimal(IFormatProvider provider)
        {
            return Real.ToDecimal(provider);
        }

        /// <summary>
        ///     Converts underlying real part to a Double value.
        /// </summary>
        /// <param name="provider">An optional culture specific formating object</param>
        public double ToDouble(IFormatProvider provider)
        {
            return Real.ToDouble(provider);
        }

        /// <summary>
        ///     Converts underlying real part to a Int16 value.
        /// </summary>
        /// <param name="provider">An optional culture specific formating object</param>
        public short ToInt16(IFormatProvider provider)
        {
            return Real.ToInt16(provider);
        }

        /// <summary>
        ///     Converts underlying real part to a Int32 value.
        /// </summary>
        /// <param name="provider">An optional culture specific formating object</param>
        public int ToInt32(IFormatProvider provider)
        {
            return Real.ToInt32(provider);
        }

        /// <summary>
        ///     Converts underlying real part to a Int64 value.
        /// </summary>
        /// <param name="provider">An optional culture specific formating object</param>
        public long ToInt64(IFormatProvider provider)
        {
            return Real.ToInt64(provider);
        }

        /// <summary>
        ///     Converts underlying real part to a SByte value.
        /// </summary>
        /// <param name="provider">An optional culture specific formating object</param>
        public sbyte ToSByte(IFormatProvider provider)
        {
            return Real.ToSByte(provider);
        }

        /// <summary>
        ///     Converts underlying real part to a Single value.
        /// </summary>
        /// <param name="provider">An optional culture specific formating object</param>
        public float ToSingle(IFormatProvider provider)
        {
            return Real.ToSingle(provider);
        }

        /// <summary>
        ///     If the objects run-time type is assignable from the conversionType type, then that value is returned
        ///     If the run time type is assignable to Number, then the Real value is returned as the ToType value
        ///     If the run time type is assignable to ComplexDouble, then a Double value derived from the real and imaginary
        ///     are returned as a ComplexDouble
        ///     If the run time type is assignable to ComplexSingle, then a Single value derived from the real and imaginary
        ///     are returned as a ComplexSingle
        ///     Otherwise, the type code for the conversionType is computed and the associated ToType&lt;typecode&gt; method is called,
        ///     returning a value from the appropriate method.
        /// </summary>
        /// <param name="conversionType">The Type to convert self to</param>
        /// <param name="provider">An optional culture specific formating object</param>
        /// <returns>An object of the conversionType derived from self's current state</returns>
        public object ToType(Type conversionType, IFormatProvider provider)
        {
            Verifier.VerifyArgumentIsNotNull(conversionType, "conversionType");

            // The checks run from most specific to least. The complex targets must come before the
            // TypeCode switch, because their TypeCode is Object and would hit the default throw.
            if (typeof (ComplexNumber).IsAssignableFrom(conversionType))
            {
                return this;
            }
            if (typeof (Number).IsAssignableFrom(conversionType))
            {
                // Returns only the real part; the imaginary part is dropped.
                return Real;
            }
            if (typeof (ComplexDouble).IsAssignableFrom(conversionType))
            {
                var real = Real.ToDouble(provider);
                var imaginary = Imaginary.ToDouble(provider);
                return new ComplexDouble(real, imaginary);
            }
            if (typeof (ComplexSingle).IsAssignableFrom(conversionType))
            {
                var real = Real.ToSingle(provider);
                var imaginary = Imaginary.ToSingle(provider);
                return new ComplexSingle(real, imaginary);
            }

            //else find/convert to type specified in conversionType.  
            switch (Type.GetTypeCode(conversionType))
            {
                case TypeCode.Int64:
                    return ToInt64(provider);
                case TypeCode.Int32:
                    return ToInt32(provider);
                case TypeCode.Int16:
                    return ToInt16(provider);
                case TypeCode.UInt64:
                    return ToUInt64(provider);
                case TypeCode.UInt32:
                    return ToUInt32(provider);
                case TypeCode.UInt16:
                    return ToUInt16(provider);
                case TypeCode.Single:
                    return ToSingle(provider);
                case TypeCode.Double:
                    return ToDouble(provider);
                case TypeCode.SByte:
                    return ToSByte(provider);
                case TypeCode.Byte:
                    return ToByte(provider);
                default:
                    // Boolean, Char, DateTime, Decimal and String targets are not routed even
                    // though matching To* members exist, so they throw here.
                    throw new InvalidCastException();
            }
        }

        /// <summary>
        ///     Converts underlying real part to a UInt16 value.
        /// </summary>
        /// <param name="provider">An optional culture specific formating object</param>
        public ushort ToUInt16(IFormatProvider provider)
        {
            return Real.ToUInt16(provider);
        }

        /// <summary>
        ///     Converts underlying real part to a UInt32 value.
        /// </summary>
        /// <param name="provider">An optional culture specific formating object</param>
        public uint ToUInt32(IFormatProvider provider)
        {
            return Real.ToUInt32(provider);
        }

        /// <summary>
        ///     Converts underlying real part to a UInt64 value.
        /// </summary>
        /// <param name="provider">An optional culture specific formating object</param>
        public ulong ToUInt64(IFormatProvider provider)
        {
            return Real.ToUInt64(provider);
        }

        #endregion
    }
}
