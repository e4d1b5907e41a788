using System;
using NationalInstruments.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure
{
    public partial struct RationalInt32
    {
        /// <summary>
        /// Logging category for scoped logging.
        /// </summary>
        private const string LogCategory = "RationalInt32";

        /// <summary>
        /// Represents the largest possible value of <see cref="RationalInt32"/>.
        /// </summary>
        public static readonly RationalInt32 MaxValue = new RationalInt32(Int32.MaxValue);

        /// <summary>
        /// Represents the smallest possible value of <see cref="RationalInt32"/>.
        /// </summary>
        public static readonly RationalInt32 MinValue = new RationalInt32(Int32.MinValue);

        /// <summary>
        /// Represents the zero value of <see cref="RationalInt32"/>.
        /// </summary>
        public static readonly RationalInt32 Zero = new RationalInt32(0);

        /// <summary>
        /// Represents the one value of <see cref="RationalInt32"/>.
        /// </summary>
        public static readonly RationalInt32 One = new RationalInt32(1);

        /// <summary>
        /// Represents the minus one value of <see cref="RationalInt32"/>.
        /// </summary>
        public static readonly RationalInt32 MinusOne = new RationalInt32(-1);

        /// <summary>
        /// Equal to Int32.MaxValue and Int32.MinValue; used to test whether Int64 intermediate
        /// results still fit in 32 bits.
        /// </summary>
        private const Int32 MaxNumerator = 2147483647;
        private const Int32 MinNumerator = -2147483648;

        /// <summary>
        /// Determines whether the numerator and denominator of the specified value have no common divisor other than one.
        /// </summary>
        /// <param name="value">The value to check.</param>
        /// <returns>true if the value is normalized; otherwise, false.</returns>
        public static Boolean IsNormalized(RationalInt32 value)
        {
            // A zero numerator gives a divisor equal to the denominator, so 0/1 counts as
            // normalized but 0/5 does not.
            Int64 gcd = GreatestCommonDivisor(value.Numerator, value.Denominator);
            return gcd == 1;
        }

        /// <summary>
        /// Returns the specified value with its numerator and denominator divided by their greatest common divisor.
        /// </summary>
        /// <param name="value">The value to normalize.</param>
        /// <returns>The normalized value.</returns>
        public static RationalInt32 Normalize(RationalInt32 value)
        {
            Int64 numerator = value.Numerator;
            Int64 denominator = value.Denominator;
            // Arithmetic is done in Int64 so the divisor can be applied without overflow before
            // narrowing back to 32 bits.
            Normalize(ref numerator, ref denominator);

            // The private Int64 constructor is chosen here; it leaves values already in range as
            // they are, and the division above only shrinks them.
            RationalInt32 result = new RationalInt32(numerator, denominator);
            Log.Info(LogCategory, "Normalized value of {0} to {1}.", value, result);
            return result;
        }

        /// <summary>
        /// Converts the value of an <see cref="Int32"/> into a <see cref="RationalInt32"/>.
        /// </summary>
        /// <param name="value">The value of an <see cref="Int32"/>. This value will be assigned to the
        /// numerator. The denominator will be set to one.</param>
        /// <returns>A <see cref="RationalInt32"/> representing the specified <see cref="Int32"/>.</returns>
        public static implicit operator RationalInt32(Int32 value)
        {
            // Any Int32 fits as a numerator over one, so this conversion never fails.
            Log.Verbose(LogCategory, "Converting Int32 value {0} to RationalInt32.", value);
            RationalInt32 result = new RationalInt32(value, 1);
            return result;
        }

        /// <summary>
        /// Converts the value of a type <see cref="Double"/> into a <see cref="RationalInt32"/>.
        /// </summary>
        /// <param name="value">The value of a type <see cref="Double"/>.</param>
        /// <returns>A <see cref="RationalInt32"/> representing the specified type <see cref="Double"/>.</returns>
        /// <remarks>
        /// The value is approximated by continued fractions, limiting the denominator to the range of a signed
        /// 32-bit integer.
        /// </remarks>
        public static explicit operator RationalInt32(Double value)
        {
            Log.Verbose(LogCategory, "Converting Double value {0} to RationalInt32.", value);

            // Continued-fraction expansion: each pass takes the integer part of the remainder as
            // the next term and builds the next convergent p/q from the previous two, for example
            // 0.75 gives terms 0, 1, 3 and convergents 0/1, 1/1, 3/4.
            Double remainder = value;
            // Starting from 1/0 and 0/1 seeds the recurrence so the first pass yields term/1.
            Int64 numerator = 1;
            Int64 previousNumerator = 0;
            Int64 denominator = 0;
            Int64 previousDenominator = 1;

            // Casting truncates toward zero; for a negative input this makes the first term round
            // toward zero rather than down.
            Int64 term = (Int64)remainder;
            // Stops before a new convergent's denominator would exceed Int32.MaxValue, so the loop
            // keeps the last convergent that fits.
            while (denominator * term + previousDenominator <= MaxNumerator)
            {
                Int64 next = numerator * term + previousNumerator;
                previousNumerator = numerator;
                numerator = next;

                next = denominator * term + previousDenominator;
                previousDenominator = denominator;
                denominator = next;

                // An exact remainder means the expansion has ended and the current convergent
                // equals the input.
                if (remainder == term)
                    break;

                remainder = 1d / (remainder - term);
                // A very large reciprocal means the fraction part was tiny; continuing would
                // overflow the next term, so the expansion ends here.
                if (Math.Abs(remainder) > MaxNumerator)
                    break;

                term = (Int64)remainder;
            }

            // the last convergent
            Int64 convergentNumerator = numerator;
            // Only the denominator is bounded by the loop; a large input such as 3e9 can leave a
            // numerator that the final constructor rejects with an overflow.
            Int64 convergentDenominator = denominator;
            Double convergentError = Math.Abs(value - (Double)convergentNumerator / (Double)convergentDenominator);

            // the best semiconvergent whose denominator stays in range
            term = (MaxNumerator - previousDenominator) / denominator;
            Int64 semiconvergentNumerator = numerator * term + previousNumerator;
            Int64 semiconvergentDenominator = denominator * term + previousDenominator;
            Double semiconvergentError = Math.Abs(value - (Double)semiconvergentNumerator / (Double)semiconvergentDenominator);

            Int64 resultNumerator;
            Int64 resultDenominator;
            Double error;
            // Ties favour the convergent, and its smaller denominator.
            if (convergentError <= semiconvergentError)
            {
                resultNumerator = convergentNumerator;
                resultDenominator = convergentDenominator;
                error = convergentError;
            }
            else
            {
                resultNumerator = semiconvergentNumerator;
                resultDenominator = semiconvergentDenominator;
                error = semiconvergentError;
            }

            // The Int64 constructor reduces by the common divisor and throws OverflowException if
            // the result still does not fit in 32 bits.
            RationalInt32 x = new RationalInt32(resultNumerator, resultDenominator);
            Log.Verbose(LogCategory, "Approximated Double value {0} with RationalInt32 value {1} ({2}, e={3}).", value, x, (double)x, error);
            return x;
        }

        /// <summary>
        /// Converts the value of a <see cref="RationalInt32"/> into a <see cref="Int32"/>.
        /// The value will be rounded using standard rounding rules.
        /// </summary>
        /// <param name="value">The value of a <see cref="RationalInt32"/>.</param>
        /// <returns>A <see cref="Int32"/> representing the specified <see cref="RationalInt32"/>.</returns>
        public static explicit operator Int32(RationalInt32 value)
        {
            Int32 numerator = value.Numerator;
            Int32 denominator = value.Denominator;

            Int32 integerResult;
            // Exact quotients use integer division; only fractions go through decimal rounding.
            if (numerator % denominator != 0)
            {
                // Math.Round on a decimal rounds halves to even, so 5/2 becomes 2 and 7/2 becomes
                // 4.
                integerResult = (Int32)Math.Round((Decimal)numerator / (Decimal)denominator);
            }
            else
            {
                // Int32.MinValue over -1 is the one quotient that overflows; in an unchecked
                // context it wraps back to Int32.MinValue.
                integerResult = numerator / denominator;
            }
            return integerResult;
        }

        /// <summary>
        /// Converts the value of a <see cref="RationalInt32"/> into a <see cref="Decimal"/>.
        /// </summary>
        /// <param name="value">The value of a <see cref="RationalInt32"/>.</param>
        /// <returns>A <see cref="Decimal"/> representing the specified <see cref="RationalInt32"/>.</returns>
        public static explicit operator Decimal(RationalInt32 value)
        {
            // Decimal division keeps about 28 significant digits, so values such as 1/3 are
            // rounded at the last digit.
            Decimal decimalResult = (Decimal)value.Numerator / (Decimal)value.Denominator;
            return decimalResult;
        }

        /// <summary>
        /// Converts the value of a <see cref="RationalInt32"/> into a <see cref="Double"/>.
        /// </summary>
        /// <param name="value">The value of a <see cref="RationalInt32"/>.</param>
        /// <returns>A <see cref="Double"/> representing the specified <see cref="RationalInt32"/>.</returns>
        public static explicit operator Double(RationalInt32 value)
        {
            var doubleResult = (Double)value.Numerator / (Double)value.Denominator;
            return doubleResult;
        }

        /// <summary>
        /// Returns a value that represents the negation of the specified value.
        /// </summary>
        /// <param name="value">The value to return the negation of.</param>
        /// <returns>The negation of the specified value.</returns>
        public static RationalInt32 Negate(RationalInt32 value)
        {
            // Widened to Int64 because negating Int32.MinValue does not fit in 32 bits; the
            // constructor then reduces or throws OverflowException.
            long negativeNumerator = -(long)value.Numerator;
            long candidateDenominator = value.Denominator;

            return new RationalInt32(negativeNumerator, candidateDenominator);
        }

        /// <summary>
        /// Returns a value that represents the inverse of the specified value.
        /// </summary>
        /// <param name="value">The value to return the inverse of.</param>
        /// <returns>The inverse of the specified value.</returns>
        public static RationalInt32 Inverse(RationalInt32 value)
        {
            // Throws DivideByZeroException for a zero value, through Divide.
            return Divide(One, value);
        }

        /// <summary>
        /// Returns a value that represents the sum of two specified values.
        /// </summary>
        /// <param name="left">The value on the left.</param>
        /// <param name="right">The value on the right.</param>
        /// <returns>The sum of the two values.</returns>
        public static RationalInt32 Add(RationalInt32 left, RationalInt32 right)
        {
            return AddCore(
                numerator: left.Numerator, denominator: left.Denominator,
                otherNumerator: right.Numerator, otherDenominator: right.Denominator);
        }

        /// <summary>
        /// Returns a value that represents the difference between two specified values.
        /// </summary>
        /// <param name="left">The value on the left.</param>
        /// <param name="right">The value on the right.</param>
        /// <returns>The difference between the two values.</returns>
        public static RationalInt32 Subtract(RationalInt32 left, RationalInt32 right)
        {
            return AddCore(
                numerator: left.Numerator, denominator: left.Denominator,
                otherNumerator: -(Int64)right.Numerator, otherDenominator: right.Denominator);
        }

        /// <summary>
        /// Returns a value that represents the product of two specified values.
        /// </summary>
        /// <param name="left">The value on the left.</param>
        /// <param name="right">The value on the right.</param>
        /// <returns>The product of the two values.</returns>
        public static RationalInt32 Multiply(RationalInt32 left, RationalInt32 right)
        {
            return MultiplyCore(
                numerator: left.Numerator, denominator: left.Denominator,
                otherNumerator: right.Numerator, otherDenominator: right.Denominator);
        }

        /// <summary>
        /// Returns a value that represents the quotient of two specified values.
        /// </summary>
        /// <param name="left">The value on the left.</param>
        /// <param name="right">The value on the right.</param>
        /// <returns>The quotient of the two values.</returns>
        /// <exception cref="DivideByZeroException"><paramref name="right"/> is zero.</exception>
        public static RationalInt32 Divide(RationalInt32 left, RationalInt32 right)
        {
            // Checked before the call because MultiplyCore would put this zero into the
            // denominator and the constructor's normalization would then divide by it.
            if (right.Numerator == 0)
            {
                throw ExceptionBuilder.DivideByZero();
            }

            return MultiplyCore(
                numerator: left.Numerator, denominator: left.Denominator,
                otherNumerator: right.Denominator, otherDenominator: right.Numerator);
        }

        /// <summary>
        /// Returns the specified value.
        /// </summary>
        /// <param name="value">The specified value.</param>
        /// <returns>The specified value.</returns>
        public static RationalInt32 operator +(RationalInt32 value)
        {
            return value;
        }

        /// <summary>
        /// Returns the negation of the specified value.
        /// </summary>
        /// <param name="value">The specified value.</param>
        /// <returns>The negation of the specified value.</returns>
        public static RationalInt32 operator -(RationalInt32 value)
        {
            return Negate(value);
        }

        /// <summary>
        /// Returns the value created by incrementing the value of the specified value by one.
        /// </summary>
        /// <param name="value">The specified value.</param>
        /// <returns>The value created by incrementing the value of the specified value by one.</returns>
        public static RationalInt32 operator ++(RationalInt32 value)
        {
            // Returns a new value; the operand itself is unchanged, as with every operator on this
            // immutable struct.
            return Add(value, One);
        }

        /// <summary>
        /// Returns the value created by decrementing the value of the specified value by one.
        /// </summary>
        /// <param name="value">The specified value.</param>
        /// <returns>The value created by decrementing the value of the specified value by one.</returns>
        public static RationalInt32 operator --(RationalInt32 value)
        {
            return Add(value, MinusOne);
        }

        /// <summary>
        /// Returns a value that is the result of adding one value to another.
        /// </summary>
        /// <param name="left">The value on the left.</param>
        /// <param name="right">The value on the right.</param>
        /// <returns>A value that is the result of adding <paramref name="right"/> to <paramref name="left"/>.</returns>
        public static RationalInt32 operator +(RationalInt32 left, RationalInt32 right)
        {
            return Add(left, right);
        }

        /// <summary>
        /// Returns a value that is the result of subtracting one value from another.
        /// </summary>
        /// <param name="left">The value on the left.</param>
        /// <param name="right">The value on the right.</param>
        /// <returns>A value that is the result of subtracting <paramref name="right"/> from <paramref name="left"/>.</returns>
        public static RationalInt32 operator -(RationalInt32 left, RationalInt32 right)
        {
            return Subtract(left, right);
        }

        /// <summary>
        /// Returns a value that is the result of multiplication one value with another.
        /// </summary>
        /// <param name="left">The value on the left.</param>
        /// <param name="right">The value on the right.</param>
        /// <returns>A value that is the result of multiplying <paramref name="left"/> with <paramref name="right"/>.</returns>
        public static RationalInt32 operator *(RationalInt32 left, RationalInt32 right)
        {
            return Multiply(left, right);
        }

        /// <summary>
        /// Returns a value that is the result of dividing one value into another.
        /// </summary>
        /// <param name="left">The left value.</param>
        /// <param name="right">The value on the right.</param>
        /// <returns>A value that is the result of dividing <paramref name="left"/> by <paramref name="right"/>.</returns>
        public static RationalInt32 operator /(RationalInt32 left, RationalInt32 right)
        {
            return Divide(left, right);
        }
    }

    #region Equatable Members

    public partial struct RationalInt32
    {
        /// <summary>
        /// Determines whether two specified object instances are equal.
        /// </summary>
        /// <param name="obj">The other value.</param>
        /// <remarks>
        /// Overrides the <see cref="Object.Equals(Object)"/> method to return true only if both the
        /// specified object and this instance's type and value are the same. Return true only if
        /// both the specified object and this instance's type and value are the same.
        /// </remarks>
        /// <returns>true if <paramref name="obj" /> and this instance are the same type and represent the same value; otherwise, false.</returns>
        public override Boolean Equals(Object obj)
        {
            // Boxed values of other types, including an Int32, are never equal to a RationalInt32.
            return obj is RationalInt32 && Equals((RationalInt32)obj);
        }

        /// <summary>
        /// Returns the hash code for this value.
        /// </summary>
        /// <returns>The hash code for this value.</returns>
        public override Int32 GetHashCode()
        {
            // Hashing the reduced form makes equal values such as 1/2 and 2/4 hash alike.
            Int64 normalizedNum = Numerator;
            Int64 normalizedDenom = Denominator;
            Normalize(ref normalizedNum, ref normalizedDenom);

            // Computed in Int64 and hashed once more, so all 64 bits take part.
            return (((normalizedNum << 5) + normalizedNum) ^ normalizedDenom).GetHashCode();
        }
    }

    #endregion

    #region Equality Members

    public partial struct RationalInt32
    {
        /// <summary>
        /// Determines whether the specified value is equal to the current object.
        /// </summary>
        /// <param name="other">The value to compare with the current object.</param>
        /// <returns>true if the specified value has the same value as the current object; otherwise, false.</returns>
        public Boolean Equals(RationalInt32 other)
        {
            // first normalize by making the denominators the same
            Int64 normalizedNumerator = Numerator;
            // Cross-multiplying both numerators by the other denominator in Int64 lets values with
            // different denominators be compared without division or rounding.
            Int32 normalizedDenominator = Denominator;
            Int64 normalizedOtherNumerator = other.Numerator;
            Int32 normalizedOtherDenominator = other.Denominator;
            Normalize(ref normalizedNumerator, normalizedDenominator, ref normalizedOtherNumerator, normalizedOtherDenominator);

            // Equal numerators over the common positive denominator mean equal values, so 1/2
            // equals 2/4 although the stored fields differ.
            return normalizedNumerator == normalizedOtherNumerator;
        }

        /// <summary>
        /// Determines whether two specified instances of <see cref="RationalInt32"/> are equal.
        /// </summary>
        /// <param name="left">The value on the left.</param>
        /// <param name="right">The value on the right.</param>
        /// <returns>true if <paramref name="left"/> and <paramref name="right"/> are equal; otherwise, false.</returns>
        public static Boolean operator ==(RationalInt32 left, RationalInt32 right)
        {
            return left.Equals(right);
        }

        /// <summary>
        /// Determines whether two specified instances of <see cref="RationalInt32"/> are equal.
        /// </summary>
        /// <param name="left">The value on the left.</param>
        /// <param name="right">The value on the right.</param>
        /// <returns>true if <paramref name="left"/> and <paramref name="right"/> are unequal; otherwise, false.</returns>
        public static Boolean operator !=(RationalInt32 left, RationalInt32 right)
        {
            return !left.Equals(right);
        }
    }

    #endregion

    #region Comparing Members

    public partial struct RationalInt32
    {
        /// <summary>
        /// Compares the specified instance of <see cref="RationalInt32"/> to this instance, and returns an integer that
        /// indicates whether this instance precedes, follows, or appears in the same position in the sort order as the
        /// specified value.
        /// </summary>
        /// <param name="other">Another value.</param>
        /// <returns>
        /// A value that indicates the position of this instance in the sort order as the specified value.
        /// </returns>
        /// <remarks>See the remarks for <see cref="IComparable{T}.CompareTo"/> for more details.</remarks>
        public int CompareTo(RationalInt32 other)
        {
            // first normalize by making the denominators the same
            Int64 normalizedNumerator = Numerator;
            Int32 normalizedDenominator = Denominator;
            Int64 normalizedOtherNumerator = other.Numerator;
            Int32 normalizedOtherDenominator = other.Denominator;
            // The shared denominator is made positive, so comparing the scaled numerators gives
            // the correct order even when an input denominator was negative.
            Normalize(ref normalizedNumerator, normalizedDenominator, ref normalizedOtherNumerator, normalizedOtherDenominator);

            int value = normalizedNumerator.CompareTo(normalizedOtherNumerator);
            return value;
        }

        /// <summary>
        /// Determines whether one specified <see cref="RationalInt32"/> is less than another specified <see cref="RationalInt32"/>.
        /// </summary>
        /// <param name="left">The value on the left.</param>
        /// <param name="right">The value on the right.</param>
        /// <returns>true if <paramref name="left"/> is less than <paramref name="right"/>; otherwise, false.</returns>
        public static bool operator <(RationalInt32 left, RationalInt32 right)
        {
            return left.CompareTo(right) < 0;
        }

        /// <summary>
        /// Determines whether one specified <see cref="RationalInt32"/> is less than or equal to another specified <see cref="RationalInt32"/>.
        /// </summary>
        /// <param name="left">The value on the left.</param>
        /// <param name="right">The value on the right.</param>
        /// <returns>true if <paramref name="left"/> is less than or equal to <paramref name="right"/>; otherwise, false.</returns>
        public static bool operator <=(RationalInt32 left, RationalInt32 right)
        {
            return left.CompareTo(right) <= 0;
        }

        /// <summary>
        /// Determines whether one specified <see cref="RationalInt32"/> is greater than another specified <see cref="RationalInt32"/>.
        /// </summary>
        /// <param name="left">The value on the left.</param>
        /// <param name="right">The value on the right.</param>
        /// <returns>true if <paramref name="left"/> is greater than <paramref name="right"/>; otherwise, false.</returns>
        public static bool operator >(RationalInt32 left, RationalInt32 right)
        {
            return left.CompareTo(right) > 0;
        }

        /// <summary>
        /// Determines whether one specified <see cref="RationalInt32"/> is greater than or equal to another specified <see cref="RationalInt32"/>.
        /// </summary>
        /// <param name="left">The value on the left.</param>
        /// <param name="right">The value on the right.</param>
        /// <returns>true if <paramref name="left"/> is greater than or equal to <paramref name="right"/>; otherwise, false.</returns>
        public static bool operator >=(RationalInt32 left, RationalInt32 right)
        {
            return left.CompareTo(right) >= 0;
        }
    }

    #endregion

    #region Private Members

    public partial struct RationalInt32
    {
        private RationalInt32(Int64 numerator, Int64 denominator)
        {
            // Inputs already in 32-bit range are stored as they are, even when they share a
            // factor; only out-of-range inputs are reduced.
            Boolean success = TryNormalize(ref numerator, ref denominator);
            if (!success)
            {
                // Raised when the reduced numerator or denominator still falls outside the Int32
                // range.
                throw ExceptionBuilder.Overflow();
            }

            _numerator = (Int32)numerator;
            // The casts are exact because TryNormalize has just confirmed both values are in
            // range.
            _denominator = (Int32)denominator;
        }

        /// <summary>
        /// Compute the greatest common divisor of two values. The sign of both values will be ignored.
        /// </summary>
        /// <param name="left">The value on the left.</param>
        /// <param name="right">The value on the right.</param>
        /// <returns>The greatest common divisor of the left value and the right value.</returns>
        /// <remarks>
        /// See Donald E. Knuth. The Art of Computer Programming, Volume 2: Seminumerical Algorithms. Second edition.
        /// Addison-Wesley, 1981. 4.5.2. Problem 11.
        /// </remarks>
        /// <see cref="http://www.google.com/search?q=greatest+common+denominator" />
        /// <see cref="http://reference.wolfram.com/mathematica/ref/GCD.html" />
        internal static Int64 GreatestCommonDivisor(Int64 left, Int64 right)
        {
            Int64 x1 = left;
            Int64 x2 = right;
            // Euclid's algorithm; for example 12 and 18 end with 6. If both inputs are zero the
            // result is zero, and callers that divide by it would throw.
            while (x2 != 0)
            {
                Int64 x3 = x2;
                x2 = x1 % x2;
                x1 = x3;
            }

            // The sign is matched to the right value so that dividing by the result leaves the
            // denominator positive; for example -2 over -4 gives a divisor of -2 and yields 1/2.
            if (right < 0 == x1 < 0)
            {
                return x1;
            }
            else
            {
                return -x1;
            }
        }

        /// <summary>
        /// Determines if a signed 64-bit integer value can be represented as a signed 32-bit integer.
        /// </summary>
        /// <param name="value">The 64-bit integer.</param>
        /// <returns>True if the 64-bit integer can be represented with a 32-bit integer without overflow; otherwise,
        /// false.</returns>
        private static bool IsValidNumeratorOrDenominator(Int64 value)
        {
            // Both bounds are inclusive, so Int32.MinValue itself is accepted.
            bool success = value >= MinNumerator && value <= MaxNumerator;
            return success;
        }

        /// <summary>
        /// Normalizes a numerator and denominator to bring values into signed 32-bit integer range.
        /// </summary>
        /// <param name="numerator">The numerator.</param>
        /// <param name="denominator">The denominator.</param>
        /// <returns>True if the normalization was successful; false if an overflow occured.</returns>
        private static bool TryNormalize(ref Int64 numerator, ref Int64 denominator)
        {
            bool success = IsValidNumeratorOrDenominator(numerator)
                && IsValidNumeratorOrDenominator(denominator);

            if (!success)
            {
                Log.Info(LogCategory, "Attempting to normalize rational numerator {0} and denominator {1} to bring values in range.",
                    numerator, denominator);
                // Values are reduced only after a range check fails, so in-range values keep their
                // form.
                Normalize(ref numerator, ref denominator);
                success = IsValidNumeratorOrDenominator(numerator)
                    && IsValidNumeratorOrDenominator(denominator);
            }

            return success;
        }

        /// <summary>
        /// Normalizes a numerator and denominator by dividing the numerator and denominator by their greatest common
        /// divisor.
        /// </summary>
        /// <param name="numerator">The numerator.</param>
        /// <param name="denominator">The denominator.</param>
        private static void Normalize(ref Int64 numerator, ref Int64 denominator)
        {
            Int64 gcd = GreatestCommonDivisor(numerator, denominator);
            numerator /= gcd;
            // Because of the divisor's sign rule, reduction also turns a negative denominator
            // positive; for example 3/-6 becomes -1/2.
            denominator /= gcd;
        }

        /// <summary>
        /// Makes the denominators of two numerator and denominator pairs the same by scaling their numerators and
        /// denominators.
        /// </summary>
        /// <param name="numerator">The numerator.</param>
        /// <param name="denominator">The denominator.</param>
        /// <param name="otherNumerator">The other numerator.</param>
        /// <param name="otherDenominator">The other denominator.</param>
        /// <returns>The resulting denominator of the argument pairs.</returns>
        private static Int64 Normalize(ref Int64 numerator, Int32 denominator, ref Int64 otherNumerator, Int32 otherDenominator)
        {
            Int64 resultingDenominator;
            // Equal denominators skip scaling; otherwise both numerators are scaled, for example
            // 1/2 and 1/3 become 3/6 and 2/6.
            if (denominator == otherDenominator)
            {
                resultingDenominator = denominator;
            }
            else
            {
                // Widened before multiplying, because two Int32 denominators can overflow 32 bits.
                resultingDenominator = (Int64)denominator * otherDenominator;
                // A numerator up to 2^32 in size times a 32-bit denominator stays within Int64
                // range.
                numerator = numerator * otherDenominator;
                otherNumerator = otherNumerator * denominator;
            }

            // if the denominator is negative, negate both numerators and the denominator to put the negative value in the numerator.
            // if the both numerators and the denominator is negative, nothing will happen.
            if (resultingDenominator < 0)
            {
                resultingDenominator = -resultingDenominator;
                numerator = -numerator;
                otherNumerator = -otherNumerator;
            }

            return resultingDenominator;
        }

        private static RationalInt32 AddCore(Int64 numerator, Int32 denominator, Int64 otherNumerator, Int32 otherDenominator)
        {
            Int64 resultingDenominator = Normalize(ref numerator, denominator, ref otherNumerator, otherDenominator);

            // The sum can exceed the Int32 range; the constructor reduces it and throws
            // OverflowException only if it still does not fit.
            RationalInt32 value = new RationalInt32(numerator + otherNumerator, resultingDenominator);
            return value;
        }

        private static RationalInt32 MultiplyCore(Int32 numerator, Int32 denominator, Int32 otherNumerator, Int32 otherDenominator)
        {
            // Each product of two Int32 values fits in Int64, so the overflow check happens only
            // after reduction in the constructor.
            Int64 resultingNumerator = (Int64)numerator * otherNumerator;
            Int64 resultingDenominator = (Int64)denominator * otherDenominator;

            RationalInt32 value = new RationalInt32(resultingNumerator, resultingDenominator);
            return value;
        }
    }

    #endregion
}
