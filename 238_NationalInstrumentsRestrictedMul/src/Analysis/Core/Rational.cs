using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// A <see cref="Rational"/> is a ratio of 2 64-bit numbers.
    /// <para>
    /// Instances of this class are immutable in the sense that once
    /// the <see cref="Rational"/> has been created its numerator and
    /// denominator cannot be altered; operations on rationals will
    /// result in new Rational.
    /// </para>
    /// </summary>
    public class Rational
    {
        /// <summary>
        /// Invariant: the denominator is positive, the fraction is in lowest terms, and zero is
        /// stored as 0/1. Equals depends on this when it compares the fields directly.
        /// </summary>
        private long _denominator;
        private long _numerator;

        #region Static Values
        /// <summary>
        /// The zero element 0/1; true additive identity.
        /// </summary>
        public static readonly Rational Zero = new Rational(0, 1);

        /// <summary>
        /// The multiplicative identity element 1.
        /// </summary>
        public static readonly Rational One = new Rational(1, 1);

        /// <summary>
        /// The additive inverse element -(1/1).
        /// </summary>
        public static readonly Rational MinusOne = new Rational(-1, 1);
        #endregion

        #region Constructors

        /// <summary>
        /// Construct a new rational given the numerator and denominator.
        /// </summary>
        /// <param name="numerator">the numerator value</param>
        /// <param name="denominator">the denominator value</param>
        public Rational(long numerator, long denominator)
        {
             // A zero denominator throws ArgumentOutOfRangeException. This includes division by a
             // zero Rational.
             if (denominator == 0)
                throw new ArgumentOutOfRangeException("denominator", "Division by Zero");
            
             // The sign moves to the numerator, so 3/-6 becomes -3/6 before reduction.
             if (denominator < 0)
             {
                 _numerator = -numerator;
                 _denominator = -denominator;
             }
             else
             {
                 _numerator = numerator;
                 _denominator = denominator;
             }

            // All zeros become 0/1 so they compare equal, and 0/5 becomes 0/1.
            if (_numerator == 0)
            {
                _denominator = 1;
            }
            else
            {
                // The gcd is positive here because the numerator is nonzero. For example, 4/6
                // becomes 2/3.
                var gcd = Gcd(_numerator, _denominator);
                _numerator /= gcd;
                _denominator /= gcd;
            }
        }

        /// <summary>
        /// Construct a new rational with the given integer as the value.
        /// </summary>
        /// <param name="numerator">the integer to initialize the rational to.</param>
        public Rational(long numerator) : this(numerator, 1) { }

        #endregion

        #region Accessors and Immutators

        /// <summary>
        /// Gets the numerator for this Rational.
        /// </summary>
        public long Numerator
        {
            get { return _numerator; }
        }

        /// <summary>
        /// Gets the denominator for this Rational.
        /// </summary>
        public long Denominator
        {
            get { return _denominator; }
        }
        #endregion

        #region Rational Based Ops

        /// <summary>
        /// Performs the operation this * rational2 ( * is the multiplication operator)
        /// </summary>
        /// <param name="first">the first Rational operand.</param>
        /// <param name="second">the second Rational operand.</param>
        /// <returns>the product of first and second</returns>
        public static Rational operator *(Rational first, Rational second)
        {
            return first.Multiply(second);
        }

        /// <summary>
        /// Performs the operation this / rational2, ( / is the division operator )
        /// </summary>
        /// <param name="first">the first Rational operand</param>
        /// <param name="second">the second Rational operand</param>
        /// <returns>the quotient of first and second</returns>
        public static Rational operator /(Rational first, Rational second)
        {
            return first.Divide(second);
        }

        /// <summary>
        /// Performs the operation this + rational2 ( + is the addition operator)
        /// </summary>
        /// <param name="first">the first Rational operand</param>
        /// <param name="second">the second Rational operand</param>
        /// <returns>the sum of first and second</returns>
        public static Rational operator +(Rational first, Rational second)
        {
            return first.Add(second);
        }

        /// <summary>
        /// Performs the operation this - rational2 ( - is the subtraction operator)
        /// </summary>
        /// <param name="first">the first Rational operand</param>
        /// <param name="second">the second Rational operand</param>
        /// <returns>the difference of first and second</returns>
        public static Rational operator -(Rational first, Rational second)
        {
            return first.Subtract(second);
        }

        /// <summary>
        /// Multiply Rational by some other rational,
        /// result returned in a new rational
        /// </summary>
        /// <param name="rational2"> rational to multiply by</param>
        /// <returns> a new rational with the result </returns>
        public Rational Multiply(Rational rational2)
        {
            // The constructor reduces the result only after multiplying, so the long range applies
            // to the unreduced product.
            return new Rational(_numerator * rational2._numerator,
                _denominator * rational2._denominator);
        }

        /// <summary>
        /// Divide this Rational by some other rational,
        /// result returned in a new rational
        /// </summary>
        /// <param name="rational2"> rational to divide by</param>
        /// <returns> a new rational with the result </returns>
        public Rational Divide(Rational rational2)
        {
            // Dividing by Zero makes the new denominator 0, and the constructor throws.
            return new Rational(_numerator * rational2._denominator,
                _denominator * rational2._numerator);
        }

        /// <summary>
        /// Add some rational to this rational, 
        /// result returned in a new rational.
        /// </summary>
        /// <param name="rational2"> rational to add</param>
        /// <returns> a new rational with the result </returns>
        public Rational Add(Rational rational2)
        {
            // Cross-multiplies the terms, so 1/2 + 1/3 = (3 + 2)/6 = 5/6.
            return new Rational(_numerator * rational2._denominator
                + rational2._numerator * _denominator,
                _denominator * rational2._denominator);
        }

        /// <summary>
        /// Subtract some rational from this Rational, 
        /// result returned in a new rational
        /// </summary>
        /// <param name="rational2"> rational to subtract</param>
        /// <returns> a new rational with the result </returns>
        public Rational Subtract(Rational rational2)
        {
            // Cross-multiplies the terms, so 1/2 - 1/3 = (3 - 2)/6 = 1/6.
            return new Rational(_numerator * rational2._denominator
                 - rational2._numerator * _denominator,
                _denominator * rational2._denominator);

        }

        /// <summary>
        /// Determines whether two Rationals are equal.
        /// </summary>
        /// <param name="first">The first rational operand.</param>
        /// <param name="second">The second rational operand.</param>
        /// <returns>True if the first rational is equal to the second, false otherwise.</returns>
        public static bool operator ==(Rational first, Rational second)
        {
            // Two nulls are equal, and a null with a non-null is not.
            if (ReferenceEquals(first, null))
            {
                return ReferenceEquals(second, null);
            }

            return first.Equals(second);
        }

        /// <summary>
        /// Determines whether two Rationals are not equal.
        /// </summary>
        /// <param name="first">The first rational operand.</param>
        /// <param name="second">The second rational operand.</param>
        /// <returns>True if the first rational is not equal to the second, false otherwise.</returns>
        public static bool operator !=(Rational first, Rational second)
        {
            return !(first == second);
        }

        /// <summary>
        /// Determines if this Rational is equal to the provided object.
        /// </summary>
        /// <param name="obj">the object to which this Rational is to be compared.</param>
        /// <returns>true is the Rational equals obj.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            var rational = obj as Rational; // safe since Rationals are immutable
            if ((object)rational == null)
            {
                return false;
            }

            // Comparing fields works as value equality because the constructor normalizes, so 2/4
            // equals 1/2.
            return (_numerator == rational._numerator) && (_denominator == rational._denominator);
        }

        /// <summary>
        /// Gets the hash code for this Rational
        /// </summary>
        /// <returns>a hash code as an integer</returns>
        public override int GetHashCode()
        {
            // Equal rationals have equal fields, so their hash codes match.
            return (int) (Numerator.GetHashCode() + Denominator.GetHashCode()); // should be worthless but compiler warns if not provided
        }

        /// <summary>
        /// Returns a string representing this Rational.
        /// </summary>
        /// <returns>string representation of rational</returns>
        public override string ToString()
        {
            return String.Format(CultureInfo.InvariantCulture, "({0}/{1})", _numerator, _denominator);
        }

        #endregion Rational Based Ops

        #region Utilities

        /// <summary>
        /// Compute the gcd (greatest common divisor) of two numbers
        /// </summary>
        /// <param name="first">input </param>
        /// <param name="second">input</param>
        /// <returns>the gcd of the given two numbers</returns>
        public static int Gcd(int first, int second)
        {
            return (int) Gcd((long)first, (long)second);
        }

        /// <summary>
        /// Compute the gcd (greatest common divisor) of two numbers
        /// </summary>
        /// <param name="first">input </param>
        /// <param name="second">input</param>
        /// <returns>the gcd of the given two numbers</returns>
        public static long Gcd(long first, long second)
        {
            // Signs are ignored and the result is never negative, so Gcd(-12, 18) = 6. Gcd(x, 0) =
            // |x| and Gcd(0, 0) = 0.
            first = Math.Abs(first);
            second = Math.Abs(second);

            if (first < second)
            {
                var t = first;
                first = second;
                second = t;
            }

            // Euclid's steps: (18, 12) becomes (12, 6), then (6, 0), giving 6.
            while (second != 0)
            {
                var t = first % second;
                first = second;
                second = t;
            }
            return first;
        }

        /// <summary>
        /// Compute the LCM (least common multiple) of 2 numbers
        /// </summary>
        /// <param name="first">input</param>
        /// <param name="second">second</param>
        /// <returns>the LCM of the given two numbers</returns>
        public static int Lcm(int first, int second)
        {
            // The long result is cast back to int without a range check.
            return (int)Lcm((long)first, (long)second);
        }

        /// <summary>
        /// Compute the LCM (least common multiple) of 2 numbers
        /// </summary>
        /// <param name="first">input</param>
        /// <param name="second">second</param>
        /// <returns>the LCM of the given two numbers</returns>
        public static long Lcm(long first, long second)
        {
            var firstTemp = Math.Abs(first);
            var secondTemp = Math.Abs(second);
            var gcd = Gcd(firstTemp, secondTemp);

            // Dividing first keeps the intermediate small, so Lcm(4, 6) = (4 / 2) * 6 = 12. Any
            // zero operand gives 0, and the check covers the case where both are zero.
            return gcd != 0 ? (firstTemp / gcd) * secondTemp : 0;
        }

        /// <summary>
        /// Compute the gcd (greatest common divisor) of a collection of numbers.
        /// </summary>
        /// <param name="numbers">the collection of (non-empty) numbers</param>
        /// <returns>the gcd of a collection of numbers.</returns>
        /// <exception cref="ArgumentNullException">thrown when the collection of numbers is null.</exception>
        /// <exception cref="ArgumentException">thrown when the collection of numbers is empty.</exception>
        public static long Gcd(IEnumerable<long> numbers)
        {
            if (numbers == null)
            {
                throw new ArgumentNullException("numbers", "null enumeration in Rational.Gcd");
            }

            if (numbers.IsEmpty()) // if no number exist, the Gcd is undefined.
            {
                throw new ArgumentException("empty enumeration in Rational.Gcd", "numbers");
            }

            var gcd = numbers.First();

            // The first element is folded in again, which is harmless since Gcd(a, a) = |a|. A
            // single element therefore returns its absolute value.
            gcd = numbers.Aggregate(gcd, (gcd1, number) => Gcd(gcd1, number));

            return gcd;
        }

        /// <summary>
        /// Compute the gcd (greatest common divisor) of a collection of numbers.
        /// </summary>
        /// <param name="numbers">the collection of (non-empty) numbers</param>
        /// <returns>the gcd of a collection of numbers.</returns>
        /// <exception cref="ArgumentNullException">thrown when the collection of numbers is null.</exception>
        /// <exception cref="ArgumentException">thrown when the collection of numbers is empty.</exception>
        public static int Gcd(IEnumerable<int> numbers)
        {
            if (numbers == null)
            {
                throw new ArgumentNullException("numbers", "null enumeration in Rational.Gcd");
            }

            if (numbers.IsEmpty()) // if no number exist, the Gcd is undefined.
            {
                throw new ArgumentException("empty enumeration in Rational.Gcd", "numbers");
            }

            var gcd = numbers.First();

            // The first element is folded in again, which is harmless since Gcd(a, a) = |a|. A
            // single element therefore returns its absolute value.
            gcd = numbers.Aggregate(gcd, (gcd1, number) => Gcd(gcd1, number));

            return gcd;
        }

        /// <summary>
        /// Compute the lcm (least common multiple) of a collection of numbers.
        /// </summary>
        /// <param name="numbers">the collection of (non-empty) numbers</param>
        /// <returns>the lcm of a collection of numbers.</returns>
        /// <exception cref="ArgumentNullException">thrown when the collection of numbers is null.</exception>
        /// <exception cref="ArgumentException">thrown when the collection of numbers is empty.</exception>
        public static int Lcm(IEnumerable<int> numbers)
        {
            if (numbers == null)
            {
                throw new ArgumentNullException("numbers", "null enumeration in Rational.Lcm");
            }

            if (numbers.IsEmpty())
            {
                throw new ArgumentException("empty enumeration in Rational.Lcm", "numbers");
            }

            // 1 is the identity, so {4, 6} goes 4, then 12. Once a zero element appears, the
            // result stays 0.
            var lcm = 1;

            lcm = numbers.Aggregate(lcm, (lcm1, number) => Lcm(lcm1, number));


            return lcm;
        }

        /// <summary>
        /// Compute the lcm (least common multiple) of a collection of numbers.
        /// </summary>
        /// <param name="numbers">the collection of (non-empty) numbers</param>
        /// <returns>the lcm of a collection of numbers.</returns>
        /// <exception cref="ArgumentNullException">thrown when the collection of numbers is null.</exception>
        /// <exception cref="ArgumentException">thrown when the collection of numbers is empty.</exception>
        public static long Lcm(IEnumerable<long> numbers)
        {
            if (numbers == null)
            {
                throw new ArgumentNullException("numbers", "null enumeration in Rational.Lcm");
            }
            
            if (numbers.IsEmpty())
            {
                throw new ArgumentException("empty enumeration in Rational.Lcm", "numbers");
            }

            // 1 is the identity, so {4, 6} goes 4, then 12. Once a zero element appears, the
            // result stays 0.
            long lcm = 1;

            lcm = numbers.Aggregate(lcm, (lcm1, number) => Lcm(lcm1, number));

            
            return lcm;
        }
        #endregion
    }
}
