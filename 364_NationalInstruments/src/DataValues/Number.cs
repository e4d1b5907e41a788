using System;
using NationalInstruments.Core;
using System.ComponentModel;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Restricted;
using System.Numerics;
using System.Globalization;
using NationalInstruments.DataTypes;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Restricted.Core.DataValues;

namespace NationalInstruments.DataValues
{
	/// <summary>
	/// A variable length arbitrary precision floating point number that conforms to the IEEE 754 Standard for Floating-Point Arithmetic (2008) by default.  It can be configured to eliminate special cases such as +/- Infinity, NaN, and both zeros if desired.
	/// </summary>
	/// <remarks>
	/// <para>
	/// This type can represent arbitrary magnitude and precision (limited at this point in implementation only by memory) and also supports the following special cases: Positive and Negative Zero, Positive and Negative Infinity, and Signaling and Nonsignaling NaN.
	/// </para>
	/// <para>
	/// The numeric value this type represents is the product of the <see cref="Significand"/> and two raised to the power of the <see cref="Exponent"/>.
	/// Here are some examples:
	/// </para>
	/// <list type="table">
	/// <listheader>
	/// <term>Numeric Value</term>
	/// <term>Significand</term>
	/// <term>Exponent</term>
	/// </listheader>
	/// <item>
	/// <term>0 (Zero)</term>
	/// <term>0</term>
	/// <term>0</term>
	/// </item>
	/// <item>
	/// <term>1 (One)</term>
	/// <term>1</term>
	/// <term>0</term>
	/// </item>
	/// <item>
	/// <term>0.5</term>
	/// <term>1</term>
	/// <term>-1</term>
	/// </item>
	/// <item>
	/// <term>1.375</term>
	/// <term>11</term>
	/// <term>-3</term>
	/// </item>
	/// <item>
	/// <term>100</term>
	/// <term>25</term>
	/// <term>2</term>
	/// </item>
	/// </list>
	/// </remarks>
	[TypeConverter(typeof(NumberConverter))]
	[DataTypeDescriptor(typeof(NumberDescriptor))]
	public sealed class Number : IComparable, IComparable<Number>, IEquatable<Number>, IFormattable, IConvertible
	{
		#region Nested Types
		/// <summary>
		/// The default number of significant binary digits produced by inexact operations.
		/// </summary>
        public static readonly uint DefaultPrecision = 256; //acceptable precision of all inexact functions (THIS IS BINARY not decimal!)
        /// <summary>
        /// Used by the short TryParse overload as its precision limit for values parsed from
        /// decimal text.
        /// </summary>
        public static readonly uint DefaultParsingPrecision = 132; //approximate precision of float.MaxValue + 2 digits

		private enum SpecialCase : byte
		{
			/// <summary>
			/// No special case is in effect.
			/// </summary>
			None = 0,

            /// <summary>
            /// The value of the number is positive infinity.
            /// </summary>
			PositiveInfinity = 1,

            /// <summary>
            /// The value of the number is negative infinity.
            /// </summary>
			NegativeInfinity = 2,

            /// <summary>
            /// The value of the number is NaN (not a number).
            /// </summary>
			NaN = 3,

            /// <summary>
            /// The value of the number is negative zero.
            /// </summary>
			NegativeZero = 4,

            /// <summary>
            /// The value of the number is NaN (not a number) and is a signalling NaN.
            /// </summary>
			SignalNaN = 5
		}
		#endregion Nested Types

		#region Private Fields
        /// <summary>
        /// The significand of this number.
        /// </summary>
        private readonly BigInteger _significand;

        /// <summary>
        /// The exponent of this number.
        /// </summary>
        private readonly int _exponent;

        /// <summary>
        /// The kind of special case represented by this number or none if this number is not a special case value.
        /// </summary>
		private readonly SpecialCase _status;
		#endregion Private Fields

		#region Private Constructors
		/// <summary>
		/// Builds any instance. The status decides how significand and exponent are stored:
		/// infinities are forced to a significand of ±1 and exponent 0, and NaNs keep their payload
		/// bits unchanged.
		/// </summary>
		private Number(BigInteger significand, int exponent, SpecialCase status)
		{
			_status = status;
			switch (status)
			{
				case SpecialCase.PositiveInfinity:
                    // Multiply takes the sign of an infinite product from the product of the
                    // significands, and relies on these values being exactly ±1.
                    _significand = BigInteger.One;
                    _exponent = 0;
					break;
				case SpecialCase.NegativeInfinity:
                    _significand = BigInteger.MinusOne;
                    _exponent = 0;
					break;
                case SpecialCase.NaN:
				case SpecialCase.SignalNaN:
                    _significand = significand;
                    _exponent = exponent;
                    break;
				default:
					// NaN values must be allowed to have trailing zeroes, but we should strip them
					// off from normal numbers.
					uint trailingZeroes;
					// Finite values are kept canonical, with trailing zero bits moved into the
					// exponent, so that equal values compare equal in Equals and GetHashCode. For
					// example, 12·2^0 is stored as 3·2^2.
					_significand = significand.ShiftTrailingZeroes(out trailingZeroes);
					_exponent = exponent + (int)trailingZeroes;
					break;
			}
		}

		/// <summary>
		/// Takes the same normalization path as the general constructor, but without the status
		/// switch; the result is always a finite non-special value.
		/// </summary>
		private Number(ulong significand, int exponent)
		{
			_status = SpecialCase.None;
			uint trailingZeroes;
			_significand = NumberHelper.ShiftTrailingZeroes(significand, out trailingZeroes);
			_exponent = exponent + (int)trailingZeroes;
		}

        private Number(long significand, int exponent)
        {
            _status = SpecialCase.None;
            uint trailingZeroes;
            _significand = NumberHelper.ShiftTrailingZeroes(significand, out trailingZeroes);
            _exponent = exponent + (int)trailingZeroes;
        }

		/// <summary>
		/// An overflowed value becomes an infinity whose sign follows the significand. A negative
		/// significand gives negative infinity, and anything else gives positive infinity.
		/// </summary>
		private Number(BigInteger significand, int exponent, bool overflowed)
            : this(significand, exponent,
                overflowed ? (significand < 0 ? SpecialCase.NegativeInfinity : SpecialCase.PositiveInfinity) :
                SpecialCase.None)
		{ }

		#endregion Private Constructors

		#region Public Properties

        /// <summary>
        /// Gets the significand.
        /// </summary>
        /// <value>
        /// The significand.
        /// </value>
		public BigInteger Significand
		{
			get
			{
				return _significand;
			}
		}

        /// <summary>
        /// Gets the exponent.
        /// </summary>
        /// <value>
        /// The exponent.
        /// </value>
		public int Exponent
		{
			get
			{
				return _exponent;
			}
		}

        /// <summary>
        /// Gets a value indicating whether this number is zero.
        /// </summary>
        /// <value>
        /// <see langword="true" /> if this instance is zero; otherwise, <see langword="false" /> .
        /// </value>
		public bool IsZero
		{
			get
			{
				// The reference test is needed during static initialization, before Zero's own
				// fields can be compared. Any finite value with significand 0 counts as zero, as
				// does negative zero.
				return object.ReferenceEquals(this, Zero) || (Significand.IsZero && Status == SpecialCase.None) || Status == SpecialCase.NegativeZero;
			}
		}

        /// <summary>
        /// Gets a value indicating whether this instance is negative.
        /// </summary>
        /// <value>
        /// <see langword="true" /> if this instance is negative; otherwise, <see langword="false" /> .
        /// </value>
		public bool IsNegative
		{
			get
			{
				// NaN is excluded even when its payload is stored negative, so a NaN is never
				// reported as negative.
				return IsNegativeInfinity || IsNegativeZero || (Significand < 0 && !IsNaN);
			}
		}

        /// <summary>
        /// Gets a value indicating whether this instance is an integer.
        /// </summary>
        /// <value>
        /// <see langword="true" /> if this instance is integer; otherwise, <see langword="false" /> .
        /// </value>
        public bool IsInteger
        {
            get
            {
                // Relies on the canonical form: once trailing zeroes are stripped, a nonnegative
                // exponent means the value has no fractional bits.
                return (Exponent >= 0 && !IsNaN) || IsZero;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this number is positive or negative infinity.
        /// </summary>
        /// <value>
        /// <see langword="true" /> if this instance is infinite; otherwise, <see langword="false" /> .
        /// </value>
		public bool IsInfinite
		{
			get
			{
				return IsPositiveInfinity || IsNegativeInfinity;
			}
		}

        /// <summary>
        /// Gets a value indicating whether this number is positive infinity.
        /// </summary>
        /// <value>
        /// <see langword="true" /> if this instance is positive infinity; otherwise, <see langword="false" /> .
        /// </value>
		public bool IsPositiveInfinity
		{
			get
			{
				return Status == SpecialCase.PositiveInfinity;
			}
		}

        /// <summary>
        /// Gets a value indicating whether this number is negative infinity.
        /// </summary>
        /// <value>
        /// <see langword="true" /> if this instance is negative infinity; otherwise, <see langword="false" /> .
        /// </value>
		public bool IsNegativeInfinity
		{
			get
			{
				return Status == SpecialCase.NegativeInfinity;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this number is not a number(NaN).
        /// </summary>
        /// <value>
        /// <see langword="true" /> if this instance is NaN; otherwise, <see langword="false" /> .
        /// </value>
		public bool IsNaN
		{
            get
			{
				return Status == SpecialCase.NaN || Status == SpecialCase.SignalNaN;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this number is a signaling not a number(NaN).
        /// </summary>
        /// <value>
        /// <see langword="true" /> if this instance is signaling NaN; otherwise, <see langword="false" /> .
        /// </value>
		public bool IsSignalingNaN
		{
			get
			{
				return Status == SpecialCase.SignalNaN;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this number is negative zero.
        /// </summary>
        /// <value>
        /// <see langword="true" /> if this instance is negative zero; otherwise, <see langword="false" /> .
        /// </value>
		public bool IsNegativeZero
		{
			get
			{
				return Status == SpecialCase.NegativeZero;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this number contains a special case value such as positive, negative infinity, NaN, or negative zero.
        /// </summary>
        /// <value>
        /// <see langword="true" /> if this instance is special case number; otherwise, <see langword="false" /> .
        /// </value>
        public bool IsSpecialCase
        {
            get { return Status != SpecialCase.None; }
        }

        /// <summary>
        /// Gets the status, which represents a special case.
        /// </summary>
        /// <value>
        /// The status.
        /// </value>
		private SpecialCase Status
		{
			get
			{
				return _status;
			}
		}
		#endregion Public Properties

		#region Public Methods

        /// <summary>
        /// Adds the specified numbers.
        /// </summary>
        /// <param name="left">The left hand side of the numerical addition.</param>
        /// <param name="right">The right hand side of the numerical addition.</param>
        /// <returns>
        /// A <see cref="Number"/> that results from the addition operation.
        /// </returns>
        public static Number Add(Number left, Number right)
        {
            Number result;

            if (CheckAddSpecialCases(left, right, out result))
            {
                return result;
            }

            // The bit widths come from the two's-complement byte length, so they bound the real
            // width from above, with up to one byte of slack. They serve only to decide whether
            // rounding or truncation is needed.
            var leftBitsUsed = (uint)(left.Significand.ToByteArray().Length * 8);
            var rightBitsUsed = (uint)(right.Significand.ToByteArray().Length * 8);
            var bitsUsed = Math.Max(leftBitsUsed, rightBitsUsed);

            // Calculate the number of places to shift to align exponents

            long deltaExponent = (long)left.Exponent - (long)right.Exponent;
            bool isLeftBigger = (deltaExponent >= 0);
            ulong shiftAmount = (ulong)Math.Abs(deltaExponent);
            BigInteger sum;
            uint trailingZeroes;

            // Optimized no shift case using all bits in both; likely common case
            if (shiftAmount == 0 && bitsUsed < DefaultPrecision)
            {
                sum = left.Significand + right.Significand;

                // An odd sum has no trailing zeroes to move into the exponent. An even sum has
                // them stripped here, and the exponent is raised by their count.
                if (!sum.IsEven)
                {
                    return Create(left.Significand + right.Significand, left.Exponent);
                }
                else
                {
                    sum = sum.ShiftTrailingZeroes(out trailingZeroes);
                    return Create(sum, left.Exponent + (int)trailingZeroes);
                }
            }

            Number greater = (isLeftBigger ? left : right);
            Number lesser = (isLeftBigger ? right : left);
            uint usedBitsGreater = isLeftBigger ? leftBitsUsed : rightBitsUsed;
            uint usedBitsLesser = isLeftBigger ? rightBitsUsed : leftBitsUsed;

            // the most significant bits of `lesser` do not overlap the least significant bits of `greater` -- `lesser` is insignificant
            if ((long)(shiftAmount + usedBitsGreater - usedBitsLesser) > DefaultPrecision + 1)
            {
                // just up and return the greater
                return greater;
            }

            //The DefaultPrecision + 1 is when there are DefaultPrecision/2 bits on either end of the decimal and there is one bit of overlap 
            //or there are zero bits while the other has DefaultPrecision bits on either side of the decimal.
            sum = greater.Significand << (int)shiftAmount;
            sum += lesser.Significand;

            // The exact sum is rounded to DefaultPrecision bits with ties-to-even. The bits
            // dropped on the right are added back into the exponent below.
            sum = sum.RightShiftToWidth(DefaultPrecision, RoundMode.HalfEven, out trailingZeroes);

            return Create(sum, lesser.Exponent + (int)trailingZeroes);
        }

        /// <summary>
        /// Creates a <see cref="Number"/> using the supplied values.
        /// </summary>
        /// <param name="significand">The significand.</param>
        /// <param name="exponent">The exponent.</param>
        /// <param name="overflowed">true if the value overflowed and represents an infinity.</param>
        /// <returns>
        /// The <see cref="Number"/> that represents the value <math xmlns="http://www.w3.org/1998/Math/MathML">
        /// <mrow>
        /// <mi>significand</mi>
        /// <mo>&#x00D7;</mo>
        /// <msup>
        /// <mn>2</mn>
        /// <mn>exponent</mn>
        /// </msup>
        /// </mrow>
        /// </math>
        /// </returns>
        /// <remarks>
        /// <para>
        /// The value of the <see cref="Number"/> is significand * 2<sup>*exponent</sup>
        /// </para>
        /// </remarks> 
        public static Number Create(BigInteger significand, int exponent, bool overflowed)
        {
            // A zero significand always yields the shared Zero instance, whatever the exponent or
            // overflow flag. Negative zero can never come from Create.
            return significand.IsZero ? Zero : new Number(significand, exponent, overflowed);
        }

        /// <summary>
        /// Creates a <see cref="Number"/> using the supplied values.
        /// </summary>
        /// <param name="significand">The significand.</param>
        /// <param name="exponent">The exponent.</param>
        /// <returns>
        /// The <see cref="Number"/> that represents the value <math xmlns="http://www.w3.org/1998/Math/MathML">
        /// <mrow>
        /// <mi>significand</mi>
        /// <mo>&#x00D7;</mo>
        /// <msup>
        /// <mn>2</mn>
        /// <mn>exponent</mn>
        /// </msup>
        /// </mrow>
        /// </math>
        /// </returns>
        /// <remarks>
        /// <para>
        /// The value of the <see cref="Number"/> is significand * 2<sup>*exponent</sup>
        /// </para>
        /// </remarks>
        public static Number Create(long significand, int exponent)
        {
            return significand != 0L ? new Number((long)significand, exponent) : Zero;
        }

        /// <summary>
        /// Creates a <see cref="Number"/> using the supplied values.
        /// </summary>
        /// <param name="significand">The significand.</param>
        /// <param name="exponent">The exponent.</param>
        /// <returns>
        /// The <see cref="Number"/> that represents the value <math xmlns="http://www.w3.org/1998/Math/MathML">
        /// <mrow>
        /// <mi>significand</mi>
        /// <mo>&#x00D7;</mo>
        /// <msup>
        /// <mn>2</mn>
        /// <mn>exponent</mn>
        /// </msup>
        /// </mrow>
        /// </math>
        /// </returns>
        /// <remarks>
        /// <para>
        /// The value of the <see cref="Number"/> is significand * 2<sup>*exponent</sup>
        /// </para>
        /// </remarks>
        public static Number Create(ulong significand, int exponent)
        {
            return significand != 0LU ? new Number((ulong)significand, exponent) : Zero;
        }

        /// <summary>
        /// Creates a <see cref="Number"/> using the supplied values.
        /// </summary>
        /// <param name="significand">The significand.</param>
        /// <param name="exponent">The exponent.</param>
        /// <returns>
        /// The <see cref="Number"/> that represents the value <math xmlns="http://www.w3.org/1998/Math/MathML">
        /// <mrow>
        /// <mi>significand</mi>
        /// <mo>&#x00D7;</mo>
        /// <msup>
        /// <mn>2</mn>
        /// <mn>exponent</mn>
        /// </msup>
        /// </mrow>
        /// </math>
        /// </returns>
        /// <remarks>
        /// <para>
        /// The value of the <see cref="Number"/> is significand * 2<sup>*exponent</sup>
        /// </para>
        /// </remarks>
        public static Number Create(BigInteger significand, int exponent)
        {
            return Create(significand, exponent, false);
        }

        /// <summary>
        /// Creates a <see cref="Number"/> using the supplied values.
        /// </summary>
        /// <param name="significand">The significand.</param>
        /// <returns>
        /// The <see cref="Number"/> that represents the value <math xmlns="http://www.w3.org/1998/Math/MathML">
        /// <mrow>
        /// <mi>significand</mi>
        /// <mo>&#x00D7;</mo>
        /// <msup>
        /// <mn>2</mn>
        /// <mn>0</mn>
        /// </msup>
        /// </mrow>
        /// </math>
        /// </returns>
        /// <remarks>
        /// <para>
        /// The value of the <see cref="Number"/> is significand * 2<sup>0</sup>
        /// </para>
        /// </remarks>
        public static Number Create(BigInteger significand)
        {
            return Create(significand, 0, false);
        }

        /// <summary>
        /// Creates a <see cref="Number"/> using the supplied integer.
        /// </summary>
        /// <param name="value">The integer value.</param>
        /// <returns>
        /// The <see cref="Number"/> that represents the supplied integer.
        /// </returns>
        public static Number Create(ulong value)
        {
            return Create((BigInteger)value);
        }

        /// <summary>
        /// Creates a <see cref="Number"/> using the supplied long.
        /// </summary>
        /// <param name="value">The long value.</param>
        /// <returns>
        /// The <see cref="Number"/> that represents the supplied long.
        /// </returns>
        public static Number Create(long value)
        {
            return Create((BigInteger)value);
        }

        /// <summary>
        /// Creates a <see cref="Number"/> using the supplied single precision floating point value.
        /// </summary>
        /// <param name="value">Single precison floating point number.</param>
        /// <returns>
        /// The <see cref="Number"/> that represents the supplied single precision floating point number.
        /// </returns>
        public static Number Create(float value)
        {
            if (!float.IsNaN(value))
            {
                return Create((double)value);
            }
            // The float's raw bits are read so that the NaN payload and sign survive.
            // Create(double) would not do this, so only non-NaN values are widened to double.
            int valueInt = BitConverter.ToInt32(BitConverter.GetBytes(value), 0);
            bool isBitPatternNegative = (valueInt < 0);
            int significandBits = valueInt & ((1 << 23) - 1);
            // Bit 22 is the quiet bit of a single NaN, so a clear bit marks a signaling NaN.
            bool isSignalingNaN = (significandBits & (1 << 22)) == 0;  // bit[22] == 0 indicates signaling NaN

            // The sign of the bit pattern is kept as the sign of the stored payload. The exponent
            // -23 places the 23 payload bits just below the binary point.
            significandBits = (isBitPatternNegative ? -significandBits : significandBits);
            return new Number(significandBits, -23, isSignalingNaN ? SpecialCase.SignalNaN : SpecialCase.NaN);
        }

        /// <summary>
        /// Creates a <see cref="Number"/> using the supplied double precision floating point value.
        /// </summary>
        /// <param name="value">Double precison floating point number.</param>
        /// <returns>
        /// The <see cref="Number"/> that represents the supplied double precision floating point number.
        /// </returns>
        public static Number Create(double value)
        {
            if (double.IsPositiveInfinity(value))
            {
                return PositiveInfinity;
            }

            if (double.IsNegativeInfinity(value))
            {
                return NegativeInfinity;
            }

            // Negative zero is tested before the raw bits, because its pattern is not 0 and would
            // otherwise fall through as a finite value.
            if (DoubleExtensions.IsNegativeZero(value))
            {
                return NegativeZero;
            }

            const int DoubleExponentBias = 1023;
            const int DoubleSignificandBits = 52;

            long bits = BitConverter.DoubleToInt64Bits(value);

                if (bits == 0)
                {
                    return Zero;
                }

            bool isBitPatternNegative = (bits < 0);
            // Splits the IEEE 754 double into an 11-bit biased exponent field and a 52-bit
            // fraction field. The sign is taken from the sign of the whole pattern.
            int exponentBits = (int)((bits & 0x7FF0000000000000L) >> DoubleSignificandBits);
            long significandBits = bits & 0xFFFFFFFFFFFFFL;

            if (double.IsNaN(value))
            {
                // Bit 51 is the quiet bit of a double NaN, so a clear bit marks a signaling NaN.
                // The fraction is stored as a payload scaled by 2^-52.
                bool isSignalingNaN = (significandBits & (1L << (DoubleSignificandBits - 1))) == 0;
                significandBits = isBitPatternNegative ? -significandBits : significandBits;
                return new Number(significandBits, -DoubleSignificandBits, isSignalingNaN ? SpecialCase.SignalNaN : SpecialCase.NaN);
            }

            // The 0x10000000000000 ensures that we represent exponent zero normals correctly
            // by keeping the sign and significand range parallel, between -1<<52 and 1<<52.
            if (exponentBits != 0)
            {
                // Normal numbers have an implicit leading 1 above bit 51. The unbiased exponent is
                // also lowered by 52 to make the significand an integer. Example: 1.0 has field
                // 1023, giving 2^52 · 2^(1023-1075) = 1, which the constructor normalizes to
                // 1·2^0.
                significandBits |= 0x10000000000000L;
                exponentBits -= DoubleExponentBias + DoubleSignificandBits;
            }
            else
            {
                // Subnormals have no implicit bit and use the exponent of field 1, so the scale is
                // 2^-1074 whatever the field value.
                exponentBits -= DoubleExponentBias - 1 + DoubleSignificandBits;
            }

            return Create(
                isBitPatternNegative ? -significandBits : significandBits, exponentBits);
        }

        /// <summary>
        /// Creates a <see cref="Number"/> using the supplied double precision fixed point value.
        /// </summary>
        /// <param name="value">Double precison floating point number.</param>
        /// <param name="fixedPointIsSigned">true if the fixed point value is signed.</param>
        /// <param name="fixedPointRightBitCount">The number of binary fractional bits in the input value.</param>
        /// <returns>
        /// The <see cref="Number"/> that represents the supplied double precision floating point number.
        /// </returns>
        public static Number Create(ulong value, bool fixedPointIsSigned, int fixedPointRightBitCount)
        {
            // The fixed-point value is an integer scaled by 2^-fixedPointRightBitCount.
            int exponent = -fixedPointRightBitCount;

            if (!fixedPointIsSigned)   
            {
                return Number.Create(value, exponent);
            }

            // For a signed value the bits are reinterpreted as two's complement. Example:
            // 0xFFFFFFFFFFFFFFF0 with 4 fractional bits is -16·2^-4 = -1.
            return Number.Create((long)value,exponent);
        }

        /// <summary>
        /// Finds the maximum of the two specified <see cref="Number"/>s.
        /// </summary>
        /// <param name="left">The left hand side of the max function.</param>
        /// <param name="right">The right hand side of the max function.</param>
        /// <returns>The maximum of the two <see cref="Number"/>s.</returns>
        public static Number Max(Number left, Number right)
        {
            return (left > right) ? left : right;
        }

        /// <summary>
        /// Finds the minimum of the two specified <see cref="Number" />s.
        /// </summary>
        /// <param name="left">The left hand side of the min function.</param>
        /// <param name="right">The right hand side of the min function.</param>
        /// <returns>The minimum of the two <see cref="Number"/>s.</returns>
        public static Number Min(Number left, Number right)
        {
            return (left < right) ? left : right;
        }

        /// <summary>
        /// Multiplies two <see cref="Number"/>s.
        /// </summary>
        /// <param name="left">The left hand side of the multiplication.</param>
        /// <param name="right">The right hand side of the multiplication.</param>
        /// <returns>The product of the two <see cref="Number"/>s.</returns>
        /// <remarks>
        /// <para>
        /// <c>Multiply</c> method calculates the product of Number <paramref name="left"/> and Number <paramref name="right"/>.
        /// </para>
        /// </remarks>
        public static Number Multiply(Number left, Number right)
        {
            return Multiply(left, right, DefaultPrecision, RoundMode.HalfEven);
        }

        internal static Number Multiply(Number left, Number right, uint significantBits, RoundMode roundMode)
        {
            if (left.IsNaN)
            {
                return left;
            }

            if (right.IsNaN)
            {
                return right;
            }

            // An infinity times a zero is an indeterminate form and gives NaN. This must be tested
            // before the plain infinity case below.
            if ((left.IsInfinite && right.IsZero) || (right.IsInfinite && left.IsZero))
            {
                return NaN;
            }

            if (left.IsInfinite || right.IsInfinite)
            {
                return (left.Significand * right.Significand) >= 0 ? PositiveInfinity : NegativeInfinity;
            }

            uint trailingZeroes;
            // The exact product is rounded to significantBits bits with the requested mode. The
            // bits shifted out are added back into the exponent.
            var significand = (left.Significand * right.Significand).RightShiftToWidth(
                significantBits, roundMode, out trailingZeroes);

            int exponent = left.Exponent + right.Exponent + (int)trailingZeroes;
            return Create(significand, exponent);
        }

        /// <summary>
        /// Returns the <see cref="Number"/> value that results from dividing this instance by the specified
        /// <see cref="Number"/>.
        /// </summary>
        /// <param name="left">Specifies a dividend.</param>
        /// <param name="right">Specifies a divisor.</param>
        /// <returns>
        /// The <see cref="Number"/> number resulting from dividing this instance by specified <see cref="Number"/>
        /// </returns>
        public static Number Divide(Number left, Number right)
        {
            return DivideToSignificantBits(left, right, DefaultPrecision, RoundMode.HalfEven); 
        }
        
        /// <summary>
        /// Returns the <see cref="Number"/> value that results from dividing this instance by the specified
        /// <see cref="Number"/>.
        /// </summary>
        /// <param name="left">Specifies a dividend.</param>
        /// <param name="right">Specifies a divisor.</param>
        /// <returns>
        /// The <see cref="Number"/> number resulting from dividing this instance by specified <see cref="Number"/>
        /// </returns>
        public static Number DivideToSignificantBits(Number left, Number right, uint significantBits, RoundMode roundMode)
        {   
            Verifier.VerifyValueIsNotNull(left, "left");
            Verifier.VerifyValueIsNotNull(right, "right");
           
            // The quotient's magnitude is estimated from the magnitude lengths and exponents of
            // both operands, so that the fractional bits requested from DivideToPrecision give
            // about significantBits significant bits overall.
            uint leftSignificandWordLength = left.Significand.FindMagnitudeWordLength();
            int rightSignificandWordLength = (int)right.Significand.FindMagnitudeWordLength();
            // For example, left = 1 (length 1, exponent 0) and right = 3 (length 2, exponent 0)
            // give an estimate of -1. HalfEven raises it to 0, and with 256 significant bits,
            // rightBitsOut = 256 - 0 + 3 = 259.
            int precisionEstimate = (int)leftSignificandWordLength + left.Exponent - (rightSignificandWordLength + right.Exponent);
            switch (roundMode)
            {
                case RoundMode.HalfUp:
                case RoundMode.HalfEven:
                case RoundMode.Up:
                case RoundMode.AwayFromZero:
                    // Modes that can round up to the next power of two get one more bit of
                    // headroom in the estimate.
                    precisionEstimate++;
                    break;
            }
            // The + 3 supplies guard bits beyond the requested width, so the ToOdd result still
            // carries enough information for the final rounding.
            int rightBitsOut = (int)significantBits - precisionEstimate + 3;
            // Dividing to extra fractional bits with ToOdd and then rounding once more with the
            // caller's mode avoids double-rounding error. The odd last bit records that the first
            // result was inexact, so the second rounding never mistakes it for an exact tie.
            Number quotient = DivideToPrecision(left, right, rightBitsOut, RoundMode.ToOdd);
            return quotient.RoundToSignificantBits(significantBits, roundMode);
        }

        /// <summary>
        /// Divides this value by the supplied divisor. 
        /// </summary>
        /// <param name="left">Specifies the dividend.</param>
        /// <param name="right">Specifies the divisor.</param>
        /// <param name="rightBitsOut">Specifies the number of binary digits to the right of the radix point to produce.</param>
        /// <param name="roundMode">The rounding mode to apply in the division algorithm.</param>
        /// <returns>The result of this value divided by the divisor.</returns>
        /// <exception cref="ArgumentException">If <paramref name="left"/> or <paramref name="right"/> is null.</exception>
        /// <exception cref="NotSupportedException">If <paramref name="roundMode"/> is not supported for division.</exception>
        public static Number DivideToPrecision(Number left, Number right, int rightBitsOut, RoundMode roundMode)
        {
            Verifier.VerifyValueIsNotNull(left, "left");
            Verifier.VerifyValueIsNotNull(right, "right");
            Number quotient;

            if (CheckDivideSpecialCases(left, right, out quotient))
            {
                return quotient;
            }
            
            // The quotient is an integer scaled by 2^-rightBitsOut. Whichever operand's
            // significand must grow to reach that scale is shifted left, and the other stays as it
            // is.
            int resultExponent = -rightBitsOut;
            // Example: left exponent 0, right exponent 0 and rightBitsOut 4 give leftShift 4. The
            // dividend is multiplied by 16, so the integer quotient has 4 fractional bits.
            int leftShift = left.Exponent - right.Exponent - resultExponent;
            int rightShift = 0;

            if (leftShift < 0)
            {
                // A negative shift cannot be applied to the dividend, so the divisor is scaled up
                // instead, which gives the same quotient.
                rightShift = -leftShift;
                leftShift = 0;
            }

            BigInteger shiftedLeftSignificand = (left.Significand << leftShift);
            BigInteger shiftedRightSignificand = (right.Significand << rightShift);
            BigInteger remainder;
            // BigInteger.DivRem truncates toward zero, and the remainder takes the sign of the
            // dividend.
            BigInteger divisionQuotient = BigInteger.DivRem(shiftedLeftSignificand, shiftedRightSignificand, out remainder);

            // Don't round unless necessary
            if (remainder.IsZero)
            {
                // An exact division needs no rounding, and rounding it anyway would let ToOdd
                // corrupt an exact even result.
                return Number.Create(divisionQuotient, resultExponent);
            }


            // When the true quotient is negative and inexact, truncation moved it toward zero.
            // Taking one off the quotient and adding the divisor to the remainder turns it into a
            // floor. Example: -7 / 2 gives -3 remainder -1 from DivRem, which becomes -4 remainder
            // 1.
            if (divisionQuotient < 0 || shiftedLeftSignificand > 0 && shiftedRightSignificand < 0 || shiftedLeftSignificand < 0 && shiftedRightSignificand > 0)
            {
                divisionQuotient -= 1;
                remainder += shiftedRightSignificand;
            }

            return Number.Create(HandleQuotientRemainderRounding(divisionQuotient, remainder, shiftedRightSignificand, roundMode), resultExponent);
        }

        internal Number RoundToSignificantBits(uint bits)
        {
            return RoundToSignificantBits(bits, RoundMode.HalfEven);
        }

        internal Number RoundToSignificantBits(uint bits, RoundMode roundMode)
        {
            // Special values and zero are returned as they are, since they have no significand to
            // round.
            if (this.Status != SpecialCase.None || this.IsZero)
            {
                return this;
            }

            uint rightShiftBits;
            var significand = Significand.RightShiftToWidth(bits, roundMode, out rightShiftBits);

            return Number.Create(significand, (int)(Exponent + rightShiftBits));
        }

        /// <summary>
        /// Returns the Number value rounded to the closest integer that not greater than this floating point number.
        /// </summary>
        /// <returns>The result Number.</returns>
        public Number Floor()
        {
            return Numbers.Round(this, 0, RoundMode.Down);
        }

        /// <summary>
        /// Returns the Number value rounded to the closest integer that not less than this floating point number.
        /// </summary>
        /// <returns>The result Number.</returns>
        public Number Ceiling()
        {
            return Numbers.Round(this, 0, RoundMode.Up);
        }

        /// <summary>
        /// Subtracts two <see cref="Number"/>s.
        /// </summary>
        /// <param name="left">The left hand side of the subtraction.</param>
        /// <param name="right">The right hand side of the subtraction.</param>
        /// <returns>The difference of the two <see cref="Number"/>s.</returns>
        public static Number Subtract(Number left, Number right)
        {
            return Add(left, -right);
        }

        /// <summary>
        /// Negates a <see cref="Number"/>
        /// </summary>
        /// <param name="value">The <see cref="Number"/> to negate.</param>
        /// <returns>The negated value.</returns>
        public static Number Negate(Number value)
        {
            return -value;
        }

        /// <summary>
        /// Returns absolute value of a <see cref="Number"/>.
        /// </summary>
        /// <param name="value">The value can be positive, negative, or zero, or can be NaN or a positive or negative infinity. </param>
        /// <returns>
        /// A <see cref="Number"/> that is the absolute value of the value parameter. 
        /// This number will either be positive or zero, or NaN or a positive infinity
        /// </returns>
        public static Number Abs(Number value)
        {
            if (value.IsInfinite)
            {
                return PositiveInfinity;
            }
            if (value.IsNaN)
            {
                return value;
            }
            // Both zeros give Zero, so Abs(-0) is +0. The NaN test above keeps a NaN's
            // sign-carrying payload intact.
            return value.IsZero ? Zero : new Number(BigInteger.Abs(value.Significand), value.Exponent, value.Status);
        }

        /// <summary>
        /// Calculates the square root of a <see cref="Number" />.
        /// </summary>
        /// <param name="value">The <see cref="Number" /> to calculate the square root of.</param>
        /// <returns>The square root.</returns>
        /// <remarks>
        ///     <para>
        ///         <c>SquareRoot</c> method calculates the square root of <paramref name="value"/>.
        ///     </para>
        /// </remarks>
        public static Number SquareRoot(Number value)
        {
            return SquareRoot(value, RoundMode.HalfEven, null);
        }
        
        /// <summary>
        /// Calculates the square root of a <see cref="Number" />.
        /// </summary>
        /// <param name="value">The <see cref="Number" /> to calculate the square root of.</param>
        /// <param name="roundMode">The rounding mode to apply in the sqrt algorithm.</param>
        /// <param name="rightBitsOut">The number of bits to calculate to in the answer.</param>
        /// <returns>The square root.</returns>
        /// <remarks>
        ///     <para>
        ///         <c>SquareRoot</c> method calculates the square root of <paramref name="value"/> with rounding mode
        ///         <paramref name="roundMode "/>.
        ///     </para>
        /// </remarks>
        public static Number SquareRoot(Number value, RoundMode roundMode, int? rightBitsOut)
        {
            // The order of these tests matters. Zero, including negative zero, is returned as is,
            // so sqrt(-0) = -0 before the negativity test can turn it into NaN.
            Verifier.VerifyValueIsNotNull(value, "value");

            if (value.IsZero)
            {
                return value;
            }

            if (value.IsNaN)
            {
                return value;
            }
            
            if (value < Zero)
            {
                return NaN;   //No complex numbers
            }
            
            if (value.IsPositiveInfinity)
            {
                return PositiveInfinity;
            }

            // floor(log2) of the value, taken from the significand's magnitude length plus the
            // exponent, is made even. The root's exponent is then exactly half of it, and the bits
            // are consumed in pairs from the top.
            uint valueWordSize = value.Significand.FindMagnitudeWordLength();
            int valueFloorLogTwo = (int)valueWordSize + value.Exponent;
            bool exponentIsOdd = valueFloorLogTwo % 2 != 0;
            uint numerator = exponentIsOdd ? valueWordSize + 1 : valueWordSize;
            // Example: 4 = 1·2^2. With a magnitude length of 1, the log is 3, which is odd, so
            // numerator = 2 and exponent = 2.
            int exponent = (exponentIsOdd ? valueFloorLogTwo + 1 : valueFloorLogTwo) / 2;
            
            // The classic binary digit-by-digit square root produces one root bit for every two
            // bits of input.
            uint iterations = (numerator + 1)/2 + 1;  //Each iteration gives 2 bits, we add 1 for round safety

            uint requestedSignificantBits = DefaultPrecision / 2;
            uint bitsNeeded = requestedSignificantBits;

            if (rightBitsOut.HasValue)
            {
                // A requested fractional precision is turned into a significant-bit count by
                // adding the root's exponent, with at least 1 bit. More than 1600 bits throws
                // InvalidOperationException.
                bitsNeeded = (uint)Math.Max(rightBitsOut.Value + exponent, 1);
                Verifier.Verify(rightBitsOut, bitsNeeded <= 1600,
                    ExceptionGenerator.InvalidOperation, "Requested fractional bits exceeds max supported precision.");
            }

            uint totalBitsNeeded = Math.Max(iterations, bitsNeeded) + 1;  // add one to account for rounding
            
            BigInteger bits = value.Significand;
            BigInteger remainingNumerator = BigInteger.Zero;
            BigInteger partialRoot = BigInteger.Zero;
            int count = 0;

            // The loop first consumes every significand bit pair. It then keeps going past them,
            // taking zero pairs, until the remainder vanishes or the bit budget runs out.
            while (count < iterations || (!remainingNumerator.IsZero && count < totalBitsNeeded))
            {
                int two_n = (int)numerator - count * 2 - 2 ; // 2*(n-1) Power of 2 wanted for extraction
                
                //Shift down 2*(n-1) bits, then take 2 bits with Mod 4
                var next2Digits = (byte) ( (bits >> two_n) % 4u);
                remainingNumerator = ((remainingNumerator << 2) + next2Digits);

                // Trial subtraction of 4r + 1 decides the next root bit. This is the binary form
                // of (2r + 1)^2 - (2r)^2.
                BigInteger testArg = (partialRoot << 2) + 1u;
                BigInteger subtractionResult = remainingNumerator - testArg;
                bool canSubtract = subtractionResult >= 0;
                // Continuing the 4 example: the first pair 01 gives remainder 1 and root 1. The
                // next pair 00 cannot subtract 5, so the root becomes 10. After the sticky step
                // below, the result is 100·2^-1 = 2.
                remainingNumerator =  canSubtract ? subtractionResult : remainingNumerator;
                partialRoot = (partialRoot << 1) + (canSubtract ? 1 : 0);
                count++;
            }

            // Each iteration adds one root bit, so the root's scale is the halved exponent minus
            // the iteration count.
            int rootExp = exponent - count;   //Each used 1 bit of the shifted value

            if (roundMode == RoundMode.HalfEven)
            {
                // A sticky bit is appended: 1 if any remainder is left, 0 if the root is exact.
                // This lets the later HalfEven rounding tell a true tie from an inexact value.
                partialRoot = (partialRoot << 1) + (remainingNumerator == 0 ? 0 : 1);
                rootExp--;
            }
            
            var result = Create(partialRoot, rootExp);

            if (rightBitsOut.HasValue)
            {
                return Numbers.Round(result, rightBitsOut.Value, roundMode);
            }

            // Without a requested precision, the result is rounded to half of DefaultPrecision
            // significant bits.
            return result.RoundToSignificantBits(requestedSignificantBits);
        }

        /// <summary>
        /// Scales a <see cref="Number"/> by the supplied power of two.
        /// </summary>
        /// <param name="exponent">The power of two to scale by.</param>
        /// <returns><math xmlns="http://www.w3.org/1998/Math/MathML">
        /// <msup>
        /// <mn>2</mn>
        /// <mn>exponent</mn>
        /// </msup>
        /// </math> times this value.</returns>
        public Number ScaleByPowerOf2(int exponent)
        {
            return ScaleByPowerOf2((long)exponent);
        }

        /// <summary>
        /// Scales a <see cref="Number"/> by the supplied power of two.
        /// </summary>
        /// <param name="exponent">The power of two to scale by.</param>
        /// <returns><math xmlns="http://www.w3.org/1998/Math/MathML">
        /// <msup>
        /// <mn>2</mn>
        /// <mn>exponent</mn>
        /// </msup>
        /// </math> times this value.</returns>
        public Number ScaleByPowerOf2(uint exponent)
        {
            return ScaleByPowerOf2((long)exponent);
        }

        /// <summary>
        /// Scales a <see cref="Number"/> by the supplied power of two.
        /// </summary>
        /// <param name="exponent">The power of two to scale by.</param>
        /// <returns><math xmlns="http://www.w3.org/1998/Math/MathML">
        /// <msup>
        /// <mn>2</mn>
        /// <mn>exponent</mn>
        /// </msup>
        /// </math> times this value.</returns>
        public Number ScaleByPowerOf2(long exponent)
        {
            // NaN, infinities and zeros are returned unchanged, since scaling cannot change them.
            if (this.IsNaN || this.IsInfinite || this.IsZero)
            {
                return this;
            }

            // The sum is computed in long so that int exponents cannot wrap. Results below
            // int.MinValue become a signed zero, and results above int.MaxValue become a signed
            // infinity.
            long newExponent = this.Exponent + exponent;

            if (newExponent < int.MinValue)
            {
                return this.IsNegative ? NegativeZero : Zero;
            }
            
            if (newExponent > int.MaxValue)
            {
                return this.IsNegative ? NegativeInfinity : PositiveInfinity;
            }

            return new Number(this.Significand, (int)newExponent, this.Status);
        }

        /// <summary>
        /// Computes the one's complement of this <see cref="Number"/>.
        /// </summary>
        /// <returns>The one's complement of this value, which is a value that, when added to this value, equals -1.</returns>
        /// <exception cref="InvalidOperationException">If this <see cref="Number"/> is not an integer.</exception>
        public Number OnesComplement()
        {
            // Works on the integer value through the BigInteger conversion, so ~x = -x - 1. For
            // example, ~5 = -6.
            Verifier.Verify(this, this.IsInteger, ExceptionGenerator.InvalidOperation, "Ones complement operation is only valid for integer-valued numbers.");

            return Create(~((BigInteger)this));
        }

        /// <summary>
        /// Computes the bitwise-AND of two <see cref="Number"/>s.
        /// </summary>
        /// <param name="left">The left-hand side of the AND operation.</param>
        /// <param name="right">The right-hand side of the AND operation.</param>
        /// <returns>The bitwise-AND of the two values.</returns>
        /// <exception cref="ArgumentOutOfRangeException">If <paramref name="left"/> or <paramref name="right"/> are not integer-valued <see cref="Number"/>s.</exception>
        public static Number BitwiseAnd(Number left, Number right)
        {
            // Bitwise operations act on the two's-complement form of the integer values, so
            // negative operands behave as they do for BigInteger.
            Verifier.Verify(left, left.IsInteger && right.IsInteger, ExceptionGenerator.ArgumentOutOfRange, "Bitwise operators are only valid for integer-valued arguments.");

            return Create((BigInteger)left & (BigInteger)right);
        }

        /// <summary>
        /// Computes the bitwise-OR of two <see cref="Number"/>s.
        /// </summary>
        /// <param name="left">The left-hand side of the OR operation.</param>
        /// <param name="right">The right-hand side of the OR operation.</param>
        /// <returns>The bitwise-or of the two values.</returns>
        /// <exception cref="ArgumentOutOfRangeException">If <paramref name="left"/> or <paramref name="right"/> are not integer-valued <see cref="Number"/>s.</exception>
        public static Number BitwiseOr(Number left, Number right)
        {
            Verifier.Verify(left, left.IsInteger && right.IsInteger, ExceptionGenerator.ArgumentOutOfRange, "Bitwise operators are only valid for integer-valued arguments.");

            return Create((BigInteger)left | (BigInteger)right);
        }

        /// <summary>
        /// Computes the bitwise-XOR of two <see cref="Number"/>s.
        /// </summary>
        /// <param name="left">The left-hand side of the XOR operation.</param>
        /// <param name="right">The right-hand side of the XOR operation.</param>
        /// <returns>The bitwise-xor of the two values.</returns>
        /// <exception cref="ArgumentOutOfRangeException">If <paramref name="left"/> or <paramref name="right"/> are not integer-valued <see cref="Number"/>s.</exception>
        public static Number Xor(Number left, Number right)
        {
            Verifier.Verify(left, left.IsInteger && right.IsInteger, ExceptionGenerator.ArgumentOutOfRange, "Bitwise operators are only valid for integer-valued arguments.");

            return Create((BigInteger)left ^ (BigInteger)right);
        }

        /// <summary>
        /// Gets a <see cref="Number"/> that holds a representation of pi with the indicated number of bits
        /// in the fractional part. This could be computed to any arbitrary accuracy, but there must be
        /// some stopping point, and bits specifies that stopping point. Note that if this number were used
        /// with DefaultRounding, it would exhibit 1-3 bits of rounding error out of bits. Make sure you grab
        /// at least 3 more bits than you need for accuracy!
        /// </summary>
        public static Number GetPi(int bits)
        {
            // More than 128 bits is rejected, because the stored constant carries only about that
            // much of pi.
            Verifier.Verify(bits, bits <= 128, ExceptionGenerator.ArgumentOutOfRangeMessage, "bits", "Only supports up to 128 bits");

            // Pi is: C90FDAA22168C234C4C6628B80DC1CD1
            // Pi is split into three parts below to allow for an arbitrary number of bits
            Number pi1 = Create(0xC90FDAA22168C234L, -62);
            Number pi2 = Create(0xC4C6628B80DC1CD1L, -126);
            Number pi3 = Create(2, -130);
            // The parts are added at full precision before a single rounding, so the result is
            // rounded only once.
            Number pi = pi1 + pi2 + pi3;

            // Round to the desired number of bits
            return Numbers.Round(pi, bits - 2, RoundMode.HalfEven);
        }

        /// <summary>
        /// Gets a <see cref="Number"/> that holds a representation of 1/pi with the indicated number of bits
        /// in the fractional part. This could be computed to any arbitrary accuracy, but there must be
        /// some stopping point, and bits specifies that stopping point. Note that if this number were used
        /// with DefaultRounding, it would exhibit 1-3 bits of rounding error out of bits. Make sure you grab
        /// at least 3 more bits than you need for accuracy!
        /// </summary>
        public static Number GetOneOverPi(int bits)
        {
            // More than 128 bits is rejected, because the stored constant carries only about that
            // much of 1/pi.
            Verifier.Verify(bits, bits <= 128, ExceptionGenerator.ArgumentOutOfRangeMessage, "bits", "Only supports up to 128 bits");

            // 1/pi is: A2F9836E4E441529FC2757D1F534DDC0
            // 1/pi is split into three parts below to allow for an arbitrary number of bits
            Number onePi1 = Create(0xA2F9836E4E441529L, -65);
            Number onePi2 = Create(0xFC2757D1F534DDC0L, -129);
            Number onePi3 = Create(13, -133);
            Number onePi = onePi1 + onePi2 + onePi3;

            // Round to the desired number of bits
            return Numbers.Round(onePi, bits + 1, RoundMode.HalfEven);
        }
        #endregion Public Methods

        #region Public Constants

        /// <summary>
        /// The value one.
        /// </summary>
        public static readonly Number One = new Number(BigInteger.One, 0, SpecialCase.None);

        /// <summary>
        /// The value zero.
        /// </summary>
        public static readonly Number Zero = new Number(BigInteger.Zero, 0, SpecialCase.None);

        /// <summary>
        /// The value minus one.
        /// </summary>
        public static readonly Number MinusOne = new Number(BigInteger.MinusOne, 0, SpecialCase.None);

        /// <summary>
        /// The nonsignaling NaN (not a number) value.
        /// </summary>
        public static readonly Number NaN = new Number((BigInteger.One << 53) - 1, -52, SpecialCase.NaN);

        /// <summary>
        /// The positive infinity value.
        /// </summary>
        public static readonly Number PositiveInfinity = new Number(BigInteger.One, 0, SpecialCase.PositiveInfinity);

        /// <summary>
        /// The negative infinity value.
        /// </summary>
        public static readonly Number NegativeInfinity = new Number(BigInteger.MinusOne, 0, SpecialCase.NegativeInfinity);

        /// <summary>
        /// The negative zero value.
        /// </summary>
        public static readonly Number NegativeZero = new Number(BigInteger.Zero, 0, SpecialCase.NegativeZero);

        /// <summary>
        /// Pi with 128 fractional bits.
        /// </summary>
        public static readonly Number Pi = GetPi(128);

        /// <summary>
        /// 1/pi with 128 fractional bits.
        /// </summary>
        public static readonly Number OneOverPi = GetOneOverPi(128);

        #endregion Public Constants

        #region ToString and TryParse

        /// <summary>
        /// Gets a <see cref="string"/> that represents this <see cref="Number"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="string"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            return ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Converts the value of the current <see cref="Number"/> object to its equivalent  <see cref="string"/>
        /// representation using the specified culture-specific format information.
        /// </summary>
        /// <param name="provider">
        /// An <see cref="IFormatProvider"/> that supplies culture-specific formatting information.
        /// </param>
        /// <returns>
        /// A <see cref="String"/> that represents this instance.
        /// </returns>
        public string ToString(IFormatProvider provider)
        {
            return ToString("G", provider);
        }

        /// <summary>
        ///     Converts the value of this instance to its equivalent string representation using the specified
        ///     format and <paramref name="formatProvider" />.
        /// </summary>
        /// <param name="format">
        ///     A standard or custom numeric format string (see Remarks).
        /// </param>
        /// <param name="formatProvider">
        ///     An <see cref="IFormatProvider" /> that supplies culture-specific formatting information.
        /// </param>
        /// <returns>The string representation of the value of this instance, formatted with the specified format and format provider.</returns>
        public string ToString(string format, IFormatProvider formatProvider)
        {
			// Special values print as fixed strings whatever format or culture is given.
			// TryParsePersisted recognizes the same strings.
			switch (this.Status)
			{
				case SpecialCase.PositiveInfinity:
                    return DoubleHelper.PositiveInfinityString;
				case SpecialCase.NegativeInfinity:
                    return DoubleHelper.NegativeInfinityString;
                case SpecialCase.NaN:
				case SpecialCase.SignalNaN:
                    return DoubleHelper.NaNString;
				case SpecialCase.NegativeZero:
                    return DoubleHelper.NegativeZeroString;
			}

            int widthToGenerate;
            string rootForm = DataDisplayHelper.ParseFormatString(format, out widthToGenerate);

            // "X" and "R" produce the hexadecimal storage form. Their case selects upper- or
            // lowercase digits, and every other format goes through DecimalNumber.
            if (rootForm.Equals(LocalizationHelpers.NotLocalized("X"), StringComparison.OrdinalIgnoreCase) ||
                rootForm.Equals(LocalizationHelpers.NotLocalized("R"), StringComparison.OrdinalIgnoreCase))
            {
                return ToHexPersistenceString(widthToGenerate, char.IsUpper(rootForm[0]),
                    formatProvider);
            }

            return DecimalNumber.Create(this).ToString(format, formatProvider);
		}

        /// <summary>
        /// Converts the specified string representation of a number to its <see cref="Number"/> equivalent using the
        /// specified culture-specific format information using the specified supported <see cref="NumberStyles" />s.
        /// </summary>
        /// <param name="value">
        /// A string containing a number to convert.
        /// </param>
        /// <param name="provider">
        /// An <see cref="IFormatProvider"/> that supplies culture-specific formatting information about <paramref name="value"/>.
		/// This information is encapsulated by a <see cref="NumberFormatInfo"/> object.
		/// </param>
        /// <returns>
        /// <see langword="null" /> if <paramref name="value"/> could not be parsed; otherwise the parsed <see cref="Number"/>.
        /// </returns>
        public static Number TryParse(string value, IFormatProvider provider)
        {
            return TryParse(value,
                NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign |
                NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent | NumberStyles.AllowHexSpecifier,
                provider, DefaultParsingPrecision);
        }

        /// <summary>
        /// Converts the specified string representation of a number to its <see cref="Number"/> equivalent using the
        /// specified culture-specific format information using the specified supported <see cref="NumberStyles" />s.
        /// </summary>
        /// <param name="value">
        /// A string containing a number to convert.
        /// </param>
        /// <param name="style">
        /// A bitwise combination of <see cref="NumberStyles"/> values that indicates the style elements that can be
        /// present in <paramref name="value"/>.
        /// </param>
        /// <param name="provider">
        /// An <see cref="IFormatProvider"/> that supplies culture-specific formatting information about <paramref name="value"/>.
        /// This information is encapsulated by a <see cref="NumberFormatInfo"/> object.
        /// </param>
        /// <param name="wordLengthLimit">
        /// The maximum number of decimal digits of precision you will allow on your resulting <see cref="Number"/>.
        /// </param>
        /// <returns>
        /// <see langword="null" /> if <paramref name="value"/> could not be parsed; otherwise the parsed <see cref="Number"/>.
        /// </returns>
        public static Number TryParse(string value, NumberStyles style, IFormatProvider provider, uint wordLengthLimit)
        {
            return TryParse(value, style, provider, wordLengthLimit, RoundMode.HalfEven);
        }
            /// <summary>
            /// Converts the specified string representation of a number to its <see cref="Number"/> equivalent using the
            /// specified culture-specific format information using the specified supported <see cref="NumberStyles" />s.
            /// </summary>
            /// <param name="value">
            /// A string containing a number to convert.
            /// </param>
            /// <param name="style">
            /// A bitwise combination of <see cref="NumberStyles"/> values that indicates the style elements that can be
            /// present in <paramref name="value"/>.
            /// </param>
            /// <param name="provider">
            /// An <see cref="IFormatProvider"/> that supplies culture-specific formatting information about <paramref name="value"/>.
            /// This information is encapsulated by a <see cref="NumberFormatInfo"/> object.
            /// </param>
            /// <param name="wordLengthLimit">
            /// The maximum number of decimal digits of precision you will allow on your resulting <see cref="Number"/>.
            /// </param>
            /// <param name="roundMode">
            /// The rounding mode to use if precision is lost.  Specific algorithm depends on the <paramref name="style"/> parameter given.
            /// </param>
            /// <returns>
            /// <see langword="null" /> if <paramref name="value"/> could not be parsed; otherwise the parsed <see cref="Number"/>.
            /// </returns>
        public static Number TryParse(string value, NumberStyles style, IFormatProvider provider, uint wordLengthLimit, RoundMode roundMode)
        {
            // Returns null rather than throwing, both for blank input and for input no enabled
            // style accepts.
            if (string.IsNullOrWhiteSpace(value))
            {
                return null;
            }

            if ((style & (NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite)) != 0)
            {
                value = StringUtilities.RemoveAllWhiteSpace(value);
            }

            // The hexadecimal storage form and the special-value names are tried first. If they
            // fail, the same text can still parse as decimal.
            if ((style & NumberStyles.AllowHexSpecifier) != 0)
            {
                Number parsed = TryParsePersisted(value);

                if (parsed != null)
                {
                    return parsed;
                }
            }

            // Any single bit of NumberStyles.Float is enough to enable decimal parsing.
            if ((style & NumberStyles.Float) != 0)
            {
                DecimalNumber decimalNumber = DecimalNumber.TryParse(value, provider);
                // The decimal result is rounded to wordLengthLimit with roundMode, and this is
                // where precision can be lost.
                return (decimalNumber == null) ? null : decimalNumber.ToNumber(wordLengthLimit, roundMode);
            }

            return null;
        }
		/// <summary>
		/// Tries to parse a persisted hexadecimal string or a special value string.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <returns>The <see cref="Number"/>, or <see langword="null" /> if parsing was unsuccessful.</returns>
        internal static Number TryParsePersisted(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return null;
            }

            if (string.Equals(value, NationalInstruments.Core.DoubleHelper.NaNString, StringComparison.OrdinalIgnoreCase))
            {
                return Number.NaN;
            }

            if (string.Equals(value, NationalInstruments.Core.DoubleHelper.NegativeInfinityString, StringComparison.OrdinalIgnoreCase))
            {
                return Number.NegativeInfinity;
            }

            if (string.Equals(value, NationalInstruments.Core.DoubleHelper.PositiveInfinityString, StringComparison.OrdinalIgnoreCase))
            {
                return Number.PositiveInfinity;
            }

            if (string.Equals(value, NationalInstruments.Core.DoubleHelper.NegativeZeroString, StringComparison.OrdinalIgnoreCase))
            {
                return Number.NegativeZero;
            }

            int index = value.IndexOf(NumberExtension.HexSpecifier, StringComparison.OrdinalIgnoreCase);

            if (index >= 0)
            {
                value = value.Substring(index + NumberExtension.HexSpecifier.Length);
            }
            else
            {
                return null; // the hex specifier was not present 
            }

            int binaryExponentIndex = value.IndexOf(NumberExtension.BinaryExponentSpecifier, StringComparison.OrdinalIgnoreCase);
            int binaryExponent = 0;
            if (binaryExponentIndex != -1)
            {
                // Skipping one character past the index requires BinaryExponentSpecifier to be a
                // single character. The remaining text, including an optional sign, must fit an
                // int.
                if (!int.TryParse(value.Substring(binaryExponentIndex + 1), out binaryExponent))
                {
                    return null;
                }

                value = value.Substring(0, binaryExponentIndex);
            }

            BigInteger home;

            // AllowHexSpecifier reads the digits as two's complement, so a leading F digit gives a
            // negative value. This matches the padding in ToHexPersistenceString.
            if (!BigInteger.TryParse(value, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out home))
            {
                return null;
            }

            return Number.Create(home, binaryExponent);
        }

        #endregion ToString and TryParse

        /// <summary>
        /// Settles every addition involving NaN, an infinity or a zero, and returns true when
        /// result is final. Only two finite nonzero operands return false and reach the alignment
        /// arithmetic.
        /// </summary>
        private static bool CheckAddSpecialCases(Number left, Number right, out Number result)
        {
            // If left is NaN, return it
            if (left.IsNaN)
            {
                result = left;
            }

            // If right is NaN, return it
            else if (right.IsNaN)
            {
                result = right;
            }

            // Infinity + -Infinity = NaN
            else if ((left.IsPositiveInfinity && right.IsNegativeInfinity) ||
                (right.IsPositiveInfinity && left.IsNegativeInfinity))
            {
                result = NaN;
            }

            // If either left or right is positive infinity, the result is positive infinity
            else if (left.IsPositiveInfinity || right.IsPositiveInfinity)
            {
                result = PositiveInfinity;
            }

            // If either left or right is negative infinity, the result is negative infinity
            else if (left.IsNegativeInfinity || right.IsNegativeInfinity)
            {
                result = NegativeInfinity;
            }

            // If left and right are both zero, we have to return either left or right, depending,
            // because of how we represent zero as only having 1 representation.
            else if (left.IsZero && right.IsZero)
            {
                // The sum of two zeros is negative zero only when both are negative. -0 + 0 gives
                // +0, as in IEEE round-to-nearest.
                result = (left.IsNegative && right.IsNegative ? NegativeZero : Zero);
            }

            // If either left or right is equal to zero, then return the non-zero argument.
            else if (left.IsZero || right.IsZero)
            {
                // Adding zero returns the nonzero operand itself, unrounded.
                result = left.IsZero ? right : left;
            }
            // Non-special case arguments; do the real work.
            else
            {
                result = null;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Settles division involving NaN, zero or an infinity. The sign comes from IsNegative, so
        /// negative zero and negative infinity count as negative: 1 / -0 gives negative infinity.
        /// </summary>
        private static bool CheckDivideSpecialCases(Number left, Number right, out Number result)
        {
            bool isPositive = (left.IsNegative == right.IsNegative);

            // If left is NaN, return it
            if (left.IsNaN)
            {
                result = left;
            }

            // If right is NaN, return it
            else if (right.IsNaN)
            {
                result = right;
            }

			// 0 / 0 = NaN
			// Infinity / Infinity = NaN
			else if ((left.IsZero && right.IsZero) ||
				(left.IsPositiveInfinity || left.IsNegativeInfinity) && (right.IsPositiveInfinity || right.IsNegativeInfinity))
			{
				result = NaN;
			}

        	// 0 / anything = 0
        	// anything / Infinity = 0
			else if (left.IsZero || right.IsInfinite)
			{
				result = isPositive ? Zero : NegativeZero;
			}

            // Infinity / anything = Infinity
            // anything / 0 = Infinity
			else if (left.IsInfinite || right.IsZero)
			{
				result = isPositive ? PositiveInfinity : NegativeInfinity;
			}
			else
			{
				result = null;
				return false;
			}

			return true;
        }

        /// <summary>
        /// Finishes a truncated division according to the rounding mode. quotient and remainder
        /// must already be floor-adjusted, as DivideToPrecision leaves them, so that the remainder
        /// is nonzero and has the divisor's sign. Only ToOdd, HalfUp, HalfEven and Down are
        /// accepted; any other mode throws NotSupportedException.
        /// </summary>
        private static BigInteger HandleQuotientRemainderRounding(BigInteger quotient, BigInteger remainder, BigInteger denominator, RoundMode roundMode)
        {
            switch (roundMode)
            {
                // Round-to-odd keeps inexactness visible to a later rounding. The caller only gets
                // here with a nonzero remainder, so an even quotient is bumped to the next odd
                // value. For example, a floored quotient of 4 with remainder 1 becomes 5, while 5
                // stays 5.
                case RoundMode.ToOdd:
                    if (quotient.IsEven)   // even quotient forces rounding
                    {
                        quotient += 1;
                    }
                    return quotient;
                case RoundMode.HalfUp:
                case RoundMode.HalfEven:
                    // Magnitudes are compared so that one test serves both signs. Twice the
                    // remainder against the divisor decides the case: above it is past the half,
                    // equal to it is an exact tie. For example, remainder 3 with divisor 6 gives 6
                    // == 6, a tie.
                    BigInteger absDenominator = BigInteger.Abs(denominator);
                    remainder = BigInteger.Abs(remainder);
                    BigInteger shiftedRemainder = remainder << 1;
                    if (roundMode == RoundMode.HalfEven && shiftedRemainder > absDenominator)
                    {
                        quotient += 1;
                    }
                    else if (roundMode == RoundMode.HalfEven && shiftedRemainder == absDenominator)
                    {
                        // A tie under HalfEven moves only an odd quotient, so the last bit ends up
                        // even: 4 stays 4, and 5 becomes 6.
                        quotient += quotient.IsEven ? 0 : 1;
                    }

                    // HalfUp rounds ties upward, so equality with the divisor is included here;
                    // HalfEven does not include it.
                    if (roundMode == RoundMode.HalfUp && shiftedRemainder >= absDenominator)
                    {
                        quotient += 1;
                    }
                    return quotient;
                case RoundMode.Down:
                    //Note that BigInteger division truncates towards zero since power two divisions easily computed without worrying about Floor/Ceil routines in the BigInteger namespace.
                    return quotient;
                default:
                    throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, "Rounding mode {0} not supported for Divide", roundMode));
            }
        }

		/// <summary>
		/// Writes HexSpecifier, then the significand as two's-complement hex, then an optional
		/// binary exponent. TryParsePersisted reads this form back. Example: 3·2^-4 gives the
		/// specifier, "3", then the exponent specifier followed by "-4".
		/// </summary>
		private string ToHexPersistenceString(int width, bool upperCase, IFormatProvider provider)
		{
			// Positive exponents get an explicit '+' and a zero exponent is left out, so 1 is
			// written without an exponent part.
			string plus = (Exponent < 0) ? string.Empty : "+";
			string exponentString = (Exponent != 0) ? NumberExtension.BinaryExponentSpecifier + plus + Exponent : string.Empty;
			bool negative = Significand < 0;

			char hexPadding = upperCase ? 'F' : 'f';
			char hexFormat = upperCase ? 'X' : 'x';

			string result = Significand.ToString(hexFormat.ToString(CultureInfo.InvariantCulture), provider);
            Log.Assert(989946005, result != null, "BigInteger ToString returned null.");

			// BigInteger's hex text of a negative value is two's complement. Padding with F keeps
			// it negative and equal in value, while 0-padding would make it positive.
			if (width > result.Length)
			{
				result = result.PadLeft(width, negative ? hexPadding : '0');
			}

			return NumberExtension.HexSpecifier + result + exponentString;
		}

        #region Operators
        #region Unary Operators

        /// <summary>
        /// Provides a unary negation operation for a <see cref="Number"/>.
        /// </summary>
        /// <param name="value">Operand of the negation.</param>
        /// <returns>The value of <math xmlns="http://www.w3.org/1998/Math/MathML">
        /// <mrow>
        /// <mo form="prefix">-</mo>
        /// <mn>value</mn>
        /// </mrow>
        /// </math>.</returns>
        public static Number operator -(Number value)
        {
            // Infinities and negative zero map to their fixed counterparts. Zero becomes
            // NegativeZero. A NaN keeps its status and gets a negated payload.
            switch (value.Status)
            {
                case SpecialCase.PositiveInfinity:
                    return NegativeInfinity;
                case SpecialCase.NegativeInfinity:
                    return PositiveInfinity;
                case SpecialCase.NegativeZero:
                    return Zero;
            }

            return value.IsZero ? NegativeZero : new Number(-value.Significand, value.Exponent, value.Status);
        }

        #endregion Unary Operators

        #region Binary Operations

        ///<summary>
        ///Provides addition operation for two <see cref="Number"/>s.
        ///</summary>
        ///<param name="left">Left-hand operand.</param>
        ///<param name="right">Right-hand operand.</param>
        ///<returns>The sum of the two <see cref="Number"/>s.</returns>
        public static Number operator +(Number left, Number right)
        {
            return Add(left, right);
        }

        ///<summary>
        ///Provides subtraction operation for two <see cref="Number"/>s.
        ///</summary>
        ///<param name="left">Left-hand operand.</param>
        ///<param name="right">Right-hand operand.</param>
        ///<returns>The difference between the two <see cref="Number"/>s.</returns>
        public static Number operator -(Number left, Number right)
        {
            return Subtract(left, right);
        }

        ///<summary>
        ///Provides multiplication operation for two <see cref="Number"/>s.
        ///</summary>
        ///<param name="left">Left-hand operand.</param>
        ///<param name="right">Right-hand operand.</param>
        ///<returns>The product of the two <see cref="Number"/>s.</returns>
        public static Number operator *(Number left, Number right)
        {
            return Multiply(left, right);
        }

        /// <summary>
        /// Provides division operation for two <see cref="Number"/>s.
        /// </summary>
        /// <param name="left">
        /// Specifies a dividend.
        /// </param>
        /// <param name="right">
        /// Specifies a divisor which must be nonzero.
        /// </param>
        /// <returns>
        /// The <see cref="Number"/> number resulting from dividing <paramref name="left"/> by <paramref name="right"/>
        /// </returns>
        public static Number operator /(Number left, Number right)
        {
            return Divide(left, right);
        }
        #endregion Binary Operations

        #region Equality/Order Operations

        /// <summary>
        /// Determines whether two <see cref="Number" /> objects are equal.
        /// </summary>
        /// <param name="left">
        /// First <see cref="Number" />.
        /// </param>
        /// <param name="right">
        /// Second <see cref="Number" />.
        /// </param>
        /// <returns>
        /// <see langword="true" /> if both objects represent the same value; otherwise <see langword="false" />.
        /// </returns>
        /// <remarks>
        /// <para><paramref name="left" /> and <paramref name="right" /> are considered equal if they have the same
        /// <see cref="Number.Exponent" /> and <see cref="Number.Significand" />; otherwise they are considered
        /// unequal.</para>
        /// <para>This method is a container for operator &quot;==&quot;.</para>
        /// </remarks>
        public static bool operator ==(Number left, Number right)
        {
            // The same reference is equal unless it is a NaN, since NaN never compares equal, even
            // to itself. Two null references are equal.
            if (object.ReferenceEquals(left, right))
            {
                return (object)left == null || !(left.IsNaN || right.IsNaN);
            }

            if ((object)left == null || (object)right == null)
            {
                return false;
            }

            // Two finite non-special values compare structurally, which works because the
            // constructor keeps them canonical.
            if (!left.IsSpecialCase && !right.IsSpecialCase)
            {
                return left.Equals(right);
            }

            if (left.IsNaN || right.IsNaN)
            {
                return false;
            }

            // After the NaN test, +0 and -0 compare equal. Any other pair of special values is
            // equal only with the same status.
            return (left.IsZero && right.IsZero) || left.Status == right.Status;
        }

        /// <summary>
        /// Determines whether two <see cref="Number" /> objects are not equal.
        /// </summary>
        /// <param name="left">
        /// First <see cref="Number" />.
        /// </param>
        /// <param name="right">
        /// Second <see cref="Number" />.
        /// </param>
        /// <returns>
        /// <see langword="true" /> if both objects represent the different values; otherwise <see langword="false" />.
        /// </returns>
        /// <remarks>
        /// <para><paramref name="left" /> and <paramref name="right" /> are considered equal if they have the same
        /// <see cref="Number.Exponent" /> and <see cref="Number.Significand" />; otherwise they are considered
        /// unequal.</para>
        /// <para>This method is a container for operator &quot;!=&quot;.</para>
        /// </remarks>
        public static bool operator !=(Number left, Number right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Determines whether an <see cref="Number" /> is greater than another <see cref="Number" />.
        /// </summary>
        /// <param name="left">
        /// First <see cref="Number" />.
        /// </param>
        /// <param name="right">
        /// Second <see cref="Number" />.
        /// </param>
        /// <returns>
        /// <see langword="true" /> if <paramref name="left" /> is greater than <paramref name="right" />;
        /// otherwise <see langword="false" />.
        /// </returns>
        public static bool operator >(Number left, Number right)
        {
			// IEEE 754-2008, relational 5.11
			if (left.IsNaN || right.IsNaN)
			{
				return false;
			}

			// IEEE 754-2008, relational 5.10, 'greater' is not implemented by totalOrder
            return !(left <= right);
        }

        /// <summary>
        /// Determines whether an <see cref="Number" /> is less than another <see cref="Number" />.
        /// </summary>
        /// <param name="left">
        /// First <see cref="Number" />.
        /// </param>
        /// <param name="right">
        /// Second <see cref="Number" />.
        /// </param>
        /// <returns>
        /// <see langword="true" /> if <paramref name="left" /> is less than <paramref name="right" />;
        /// otherwise <see langword="false" />.
        /// </returns>
        public static bool operator <(Number left, Number right)
        {
			// IEEE 754-2008, relational 5.11
			if (left.IsNaN || right.IsNaN)
			{
				return false;
			}

			// IEEE 754-2008, relational 5.10, 'less' is not implemented by totalOrder
            return !(left >= right);
        }

		/// <summary>
		/// Determines whether a <see cref="Number" /> is less than or equal to another <see cref="Number" />.
		/// </summary>
		/// <param name="left">
		/// First <see cref="Number" />.
		/// </param>
		/// <param name="right">
		/// Second <see cref="Number" />.
		/// </param>
		/// <returns>
		/// <see langword="true" /> if <paramref name="left" /> is less than or equal to <paramref name="right" />;
		/// otherwise <see langword="false" />.
		/// </returns>
		public static bool operator <=(Number left, Number right)
		{
			// Handle infinities without subtraction so that infinite negative bounds will force true without new arithmetic.
			if (left.IsSpecialCase || right.IsSpecialCase)
			{
				// IEEE 754-2008, relational 5.6
				if (left.IsNaN || right.IsNaN)
				{
					return false;
				}

				// IEEE 754-2008, total 5.10
				if (left.IsPositiveInfinity)
				{
					return right.IsPositiveInfinity;
				}

				// left is negative infinity or right is positive infinity, so return true
				if (left.IsNegativeInfinity || right.IsPositiveInfinity)
				{
					return true;
				}
				
				// Now left is not Infinite and right is negative Infinity, return left is negative Infinity as well
				if (right.IsNegativeInfinity)
				{
					return left.IsNegativeInfinity;
				}
			}
			
			// IEEE 754-2008, relational 5.11, 'Subtract(left, right) <= 0' is equal to 'right - left >= 0'
			return (Subtract(left, right).Significand <= 0L);

		}

        /// <summary>
        /// Determines whether an <see cref="Number" /> is greater than or equal to another <see cref="Number" />.
        /// </summary>
        /// <param name="left">
        /// First <see cref="Number" />.
        /// </param>
        /// <param name="right">
        /// Second <see cref="Number" />.
        /// </param>
        /// <returns>
        /// <see langword="true" /> if <paramref name="left" /> is greater than or equal to <paramref name="right" />;
        /// otherwise <see langword="false" />.
        /// </returns>
        public static bool operator >=(Number left, Number right)
        {
			// Handle infinities without subtraction so that infinite negative bounds will force true without new arithmetic.
			if (left.IsSpecialCase || right.IsSpecialCase)
			{
				// IEEE 754-2008, relational 5.6
	            if (left.IsNaN || right.IsNaN)
		        {
			        return false;
				}

				// IEEE 754-2008, total 5.10
				if (left.IsNegativeInfinity)
				{
					return right.IsNegativeInfinity;
				}

				// left is Infinite, so return is true by the above rule about infiniite operators always being greater than in total 5.10.
				if (left.IsPositiveInfinity || right.IsNegativeInfinity)
				{
					return true;
				}

				// right is positive infinity, return true if left is also positive infinity. otherwise right will be finite and thus left must be negative infinity.
				if (right.IsPositiveInfinity)
				{
					return left.IsPositiveInfinity;
				}
			}
			
			// A number is greater than another number if the difference of the first and second number, left - right, is nonnegative 
			return (Subtract(left, right).Significand >= 0L);
        }

		#endregion Comparison Operators

		#region Bitwise Operators

        /// <summary>
		/// Provides the bitwise ones complement operation for an integer-valued <see cref="Number"/>.
		/// </summary>
		/// <param name="value">Operand of the negation.</param>
		/// <returns>The value of the bitwise ones complement.</returns>
		public static Number operator ~(Number value)
		{
			return value.OnesComplement();
		}

		/// <summary>
		/// Computes the bitwise-and of two <see cref="Number"/>s.
		/// </summary>
		/// <param name="left">The left-hand side of the And operation.</param>
		/// <param name="right">The right-hand side of the And operation.</param>
		/// <returns>The bitwise-and of the two values.</returns>
		public static Number operator &(Number left, Number right)
		{
			return Number.BitwiseAnd(left, right);
		}

		/// <summary>
		/// Computes the bitwise-or of two <see cref="Number"/>s.
		/// </summary>
		/// <param name="left">The left-hand side of the Or operation.</param>
		/// <param name="right">The right-hand side of the Or operation.</param>
		/// <returns>The bitwise-or of the two values.</returns>
		public static Number operator |(Number left, Number right)
		{
			return Number.BitwiseOr(left, right);
		}

		/// <summary>
		/// Computes the bitwise-xor of two <see cref="Number"/>s.
		/// </summary>
		/// <param name="left">The left-hand side of the Xor operation.</param>
		/// <param name="right">The right-hand side of the Xor operation.</param>
		/// <returns>The bitwise-xor of the two values.</returns>
		public static Number operator ^(Number left, Number right)
		{
			return Number.Xor(left, right);
		}
		#endregion Bitwise Operators

        #region Type Conversion Operators

		#region Numberwise Default Conversions

        /// <summary>
        /// Provides implicit conversion from a <see cref="BigInteger"/> to <see cref="Number"/>.
        /// </summary>
        /// <param name="value">The <see cref="BigInteger"/> to convert to a Number</param>
        /// <returns>The <see cref="Number"/> that represents the specified <see cref="BigInteger"/></returns>
		public static implicit operator Number(BigInteger value)
		{
			return Create(value);
		}

        /// <summary>
        /// Provides implicit conversion from a <see cref="long"/> to <see cref="Number"/>.
        /// </summary>
        /// <param name="value">The <see cref="long"/> to convert to a Number</param>
        /// <returns>The <see cref="Number"/> that represents the specified <see cref="long"/></returns>
		public static implicit operator Number(long value)
		{
			return Create(value);
		}

        /// <summary>
        /// Provides implicit conversion from a <see cref="int"/> to <see cref="Number"/>.
        /// </summary>
        /// <param name="value">The <see cref="int"/> to convert to a Number</param>
        /// <returns>The <see cref="Number"/> that represents the specified <see cref="int"/></returns>
		public static implicit operator Number(int value)
		{
			return Create(value);
		}

        /// <summary>
        /// Provides implicit conversion from a <see cref="short"/> to <see cref="Number"/>.
        /// </summary>
        /// <param name="value">The <see cref="short"/> to convert to a Number</param>
        /// <returns>The <see cref="Number"/> that represents the specified <see cref="short"/></returns>
		public static implicit operator Number(short value)
		{
			return Create(value);
		}

        /// <summary>
        /// Provides implicit conversion from a <see cref="sbyte"/> to <see cref="Number"/>.
        /// </summary>
        /// <param name="value">The <see cref="sbyte"/> to convert to a Number</param>
        /// <returns>The <see cref="Number"/> that represents the specified <see cref="sbyte"/></returns>
		public static implicit operator Number(sbyte value)
		{
			return Create(value);
		}

        /// <summary>
        /// Provides implicit conversion from a <see cref="ulong"/> to <see cref="Number"/>.
        /// </summary>
        /// <param name="value">The <see cref="ulong"/> to convert to a Number</param>
        /// <returns>The <see cref="Number"/> that represents the specified <see cref="ulong"/></returns>
		public static implicit operator Number(ulong value)
		{
			return Create(value);
		}

        /// <summary>
        /// Provides implicit conversion from a <see cref="uint"/> to <see cref="Number"/>.
        /// </summary>
        /// <param name="value">The <see cref="uint"/> to convert to a Number</param>
        /// <returns>The <see cref="Number"/> that represents the specified <see cref="uint"/></returns>
		public static implicit operator Number(uint value)
		{
			return Create(value);
		}

        /// <summary>
        /// Provides implicit conversion from a <see cref="ushort"/> to <see cref="Number"/>.
        /// </summary>
        /// <param name="value">The <see cref="ushort"/> to convert to a Number</param>
        /// <returns>The <see cref="Number"/> that represents the specified <see cref="ushort"/></returns>
		public static implicit operator Number(ushort value)
		{
			return Create(value);
		}

        /// <summary>
        /// Provides implicit conversion from a <see cref="byte"/> to <see cref="Number"/>.
        /// </summary>
        /// <param name="value">The <see cref="byte"/> to convert to a Number</param>
        /// <returns>The <see cref="Number"/> that represents the specified <see cref="byte"/></returns>
		public static implicit operator Number(byte value)
		{
			return Create(value);
		}
		
		/// <summary>
        /// Provides implicit conversion from a single precision floating point number to <see cref="Number"/>.
        /// </summary>
        /// <param name="value">The single precision value to convert to a Number</param>
        /// <returns>The <see cref="Number"/> that represents the specified single precision floating point value</returns>
		public static implicit operator Number(float value)
		{
			return Create(value);
		}

        /// <summary>
        /// Provides implicit conversion from a double precision floating point number to <see cref="Number"/>.
        /// </summary>
        /// <param name="value">The double value to convert to a Number</param>
        /// <returns>The <see cref="Number"/> that represents the specified double precision floating point value</returns>
		public static implicit operator Number(double value)
		{
			return Create(value);
		}
		#endregion Numberwise Default Conversions

        #region Partial Conversions

        /// <summary>
        /// Provides explicit conversion from <see cref="Number"/> to a double precision floating point value.
        /// </summary>
        /// <param name="value">The <see cref="Number"/> to convert to double</param>
        /// <returns>The double precision floating point representation of the <see cref="Number"/></returns>
        /// <exception cref="ArgumentException"> If the number is a special value represented as a NaN, but the NaN
        /// does not have its exponent member as negative.</exception>
		public static explicit operator double(Number value)
		{
			switch (value.Status)
			{
                case SpecialCase.PositiveInfinity:
					return double.PositiveInfinity;
                case SpecialCase.NegativeInfinity:
					return double.NegativeInfinity;
                case SpecialCase.NaN:
				case SpecialCase.SignalNaN:
					// A NaN payload must carry a negative exponent to be packed into the 52
					// fraction bits. Other exponents throw ArgumentException.
					NationalInstruments.Verifier.Verify(
                        value,
                        value.Exponent < 0,
						NationalInstruments.ExceptionGenerator.ArgumentMessage,
						"value",
						"Invalid NaN exponent");

					uint shiftPosition;
					// The payload is cut to 52 bits without rounding and moved back to bit
					// positions 0-51. This is the reverse of the packing in Create(double).
					long unpackedBits = (long)value.Significand.RightShiftToWidth(52, NationalInstruments.DataTypes.RoundMode.Down, out shiftPosition);
					unpackedBits <<= (value.Exponent + 52 + (int)shiftPosition);

                    bool isBitPatternNegative = unpackedBits < 0;
                    // The all-ones exponent field is forced so the result stays a NaN. The
                    // negative constant also sets the sign bit when the payload was stored
                    // negative.
                    long signBit = unpackedBits < 0 ? -0x10000000000000L : 0x7FF0000000000000L;

                    if (isBitPatternNegative)
                    {
                        unpackedBits = -unpackedBits;
                    }

                    return BitConverter.Int64BitsToDouble((long)(unpackedBits & 0xFFFFFFFFFFFFFL | signBit));
                case SpecialCase.NegativeZero:
					return -0.0;
			}
			
			// Rounds to the precision and exponent range of double: 53 significant bits and 11
			// exponent bits. The product below is then exact.
			Number rounded = Numbers.CoerceToFloatingPoint(value, 53, 11);

    			// Zero has no signed significand, so negative zero after rounding must be returned
    			// explicitly.
    			if (rounded.IsNegativeZero)
			{
				return -0.0;
			}

			// The rounded significand fits a double exactly, so the only rounding is the one
			// already done.
			return (double)rounded.Significand * NationalInstruments.Core.DoubleHelper.PowerOf2(rounded.Exponent);
		}

        /// <summary>
        /// Provides explicit conversion from <see cref="Number"/> to a single precision floating point value.
        /// </summary>
        /// <param name="value">The <see cref="Number"/> to convert to single</param>
        /// <returns>The single precision floating point representation of the <see cref="Number"/></returns>
        /// <exception cref="ArgumentException"> If the number is a special value represented as a NaN, but the NaN
        /// does not have its exponent member as negative.</exception>
		public static explicit operator float(Number value)
		{
			// Infinities and negative zero go through the double conversion, which keeps their
			// meaning in single. NaN takes its own path so that the 23-bit payload survives.
			if (value.IsSpecialCase && !value.IsNaN)
			{
				return (float)(double)(value);
			}

			if (value.IsNaN)
			{
				NationalInstruments.Verifier.Verify(
                    value,
                    value.Exponent < 0,
					NationalInstruments.ExceptionGenerator.ArgumentMessage,
					"value",
					"Invalid NaN exponent");

				uint shiftPosition;
				int unpackedBits = (int)value.Significand.RightShiftToWidth(23, NationalInstruments.DataTypes.RoundMode.Down, out shiftPosition);
				unpackedBits <<= value.Exponent + 23 + (int)shiftPosition;

                bool isBitPatternNegative = (unpackedBits < 0);
                // The negative constant is the sign bit plus an all-ones exponent, so the result
                // stays a NaN of the same sign.
                int signBit = (unpackedBits < 0) ? (unchecked((int)0xFF800000)) : 0x7F800000;

                if (isBitPatternNegative)
                {
                    unpackedBits = -unpackedBits;
                }

                return BitConverter.ToSingle(
                    BitConverter.GetBytes(unpackedBits & 0x7FFFFF | signBit), 0);
			}

			// Rounds to single precision first: 24 significant bits and 8 exponent bits. The
			// multiply in double and the narrowing cast below then add no second rounding.
			Number rounded = Numbers.CoerceToFloatingPoint(value, 24, 8);

			if (rounded.IsNegativeZero)
			{
				return -0.0f;
			}

			float mantissa = (float)(float)rounded.Significand;
			double powerOfTwo = NationalInstruments.Core.DoubleHelper.PowerOf2(rounded.Exponent); //assumes float.MaxValue < double.MaxValue obviously
			return (float)(mantissa * powerOfTwo);
		}
		#endregion Partial Conversions

		#region Integral Conversions

        /// <summary>
        /// Provides explicit conversion from <see cref="Number"/> to a <see cref="BigInteger"/> value.
        /// </summary>
        /// <param name="value">The <see cref="Number"/> to convert to BigInteger</param>
        /// <returns>The <see cref="BigInteger"/> representation of the fractional part of the <see cref="Number"/></returns>
		public static explicit operator BigInteger(Number value)
		{
			// NaN and infinities convert to 0 instead of throwing, because an infinity's stored
			// significand is only a ±1 marker.
			if (value.IsNaN || value.IsInfinite)
			{
				return 0;
			}

			// With a negative exponent this is an arithmetic right shift, which rounds toward
			// negative infinity. For example, -1.5 (-3·2^-1) gives -2 and 1.5 gives 1.
			return value.Significand << value.Exponent;
		}

        /// <summary>
        /// Provides explicit conversion from <see cref="Number"/> to a <see cref="long"/> value.
        /// </summary>
        /// <param name="value">The <see cref="Number"/> to convert to long</param>
        /// <returns>The <see cref="long"/> representation of the fractional part of the <see cref="Number"/></returns>
		public static explicit operator long(Number value)
		{
			// Narrowing from BigInteger throws OverflowException when the integer part is out of
			// range; it does not wrap.
			return (long)((BigInteger)value);
		}

        /// <summary>
        /// Provides explicit conversion from <see cref="Number"/> to a <see cref="ulong"/> value.
        /// </summary>
        /// <param name="value">The <see cref="Number"/> to convert to ulong</param>
        /// <returns>The <see cref="ulong"/> representation of the fractional part of the <see cref="Number"/></returns>
        public static explicit operator ulong(Number value)
		{
			return (ulong)((BigInteger)value);
		}

        /// <summary>
        /// Provides explicit conversion from <see cref="Number"/> to a <see cref="int"/> value.
        /// </summary>
        /// <param name="value">The <see cref="Number"/> to convert to int</param>
        /// <returns>The <see cref="int"/> representation of the fractional part of the <see cref="Number"/></returns>
		public static explicit operator int(Number value)
		{
			return (int)((BigInteger)value);
		}

        /// <summary>
        /// Provides explicit conversion from <see cref="Number"/> to a <see cref="uint"/> value.
        /// </summary>
        /// <param name="value">The <see cref="Number"/> to convert to uint</param>
        /// <returns>The <see cref="uint"/> representation of the fractional part of the <see cref="Number"/></returns>
		public static explicit operator uint(Number value)
		{
			return (uint)((BigInteger)value);
		}

        /// <summary>
        /// Provides explicit conversion from <see cref="Number"/> to a <see cref="short"/> value.
        /// </summary>
        /// <param name="value">The <see cref="Number"/> to convert to short</param>
        /// <returns>The <see cref="short"/> representation of the fractional part of the <see cref="Number"/></returns>
		public static explicit operator short(Number value)
		{
			return (short)((BigInteger)value);
		}

        /// <summary>
        /// Provides explicit conversion from <see cref="Number"/> to a <see cref="ushort"/> value.
        /// </summary>
        /// <param name="value">The <see cref="Number"/> to convert to ushort</param>
        /// <returns>The <see cref="ushort"/> representation of the fractional part of the <see cref="Number"/></returns>
		public static explicit operator ushort(Number value)
		{
			return (ushort)((BigInteger)value);
		}

        /// <summary>
        /// Provides explicit conversion from <see cref="Number"/> to a <see cref="sbyte"/> value.
        /// </summary>
        /// <param name="value">The <see cref="Number"/> to convert to sbyte</param>
        /// <returns>The <see cref="sbyte"/> representation of the fractional part of the <see cref="Number"/></returns>
		public static explicit operator sbyte(Number value)
		{
			return (sbyte)((BigInteger)value);
		}

        /// <summary>
        /// Provides explicit conversion from <see cref="Number"/> to a <see cref="byte"/> value.
        /// </summary>
        /// <param name="value">The <see cref="Number"/> to convert to byte</param>
        /// <returns>The <see cref="byte"/> representation of the fractional part of the <see cref="Number"/></returns>
		public static explicit operator byte(Number value)
		{
			return (byte)((BigInteger)value);
		}
        #endregion Integral Conversions
        #endregion TypeConversion Operators
        #endregion Operators

        #region IEquatable<Number> Members

        /// <summary>
        /// Determines whether the specified <see cref="Number"/> is equal to the current <see cref="Number"/>.
        /// </summary>
        /// <param name="other">The <see cref="Number"/> to compare with the current <see cref="Number"/>.</param>
        /// <returns>
        /// <see langword="true"/> if the specified <see cref="Object"/> is equal to the current
        /// <see cref="Number"/>; otherwise, <see langword="false"/>.
        /// </returns>
        public bool Equals(Number other)
        {
            // Equals is structural, not numeric. Status must match, so +0 and -0 differ here,
            // unlike with ==. Two NaNs are equal when status and payload agree.
            if ((object)other == null || this.Status != other.Status)
            {
                return false;
            }

            if (!object.ReferenceEquals(this, other))
            {
                if (!(this.IsNaN && (this.Significand == other.Significand)))
                {
                    if (!this.IsSpecialCase || this.IsNaN)
                    {
                        return this.Status == SpecialCase.None &&
                            this.Significand == other.Significand && this.Exponent == other.Exponent;
                    }
                }
            }

            return true;
        }
        #endregion IEquatable<Number> Members

        #region Object Overrides

        /// <summary>
        /// Determines whether the specified <see cref="Object"/> is equal to the current <see cref="Number"/>.
        /// </summary>
        /// <param name="obj">The <see cref="Object"/> to compare with the current <see cref="Number"/>.</param>
        /// <returns>
        /// <see langword="true"/> if the specified <see cref="Object"/> is equal to the current
        /// <see cref="Number"/>; otherwise, <see langword="false"/>.
        /// </returns>
        public override bool Equals(object obj)
        {
            Number other = obj as Number;
            return other != null && Equals(other);
        }

        /// <summary>
        /// Serves as a hash function for a <see cref="Number"/> object.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="Number"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // Combines the same three parts that Equals compares, so structurally equal instances
            // hash alike.
            return this.Exponent.GetHashCode() ^ this.Significand.GetHashCode() ^ this.Status.GetHashCode();
        }

        #endregion Object Overrides

        #region IComparable

        /// <summary>
        /// Compares the current <see cref="Number" /> to another specified <see cref="Number" />value.
        /// </summary>
        /// <param name="obj">
        /// The <see cref="Number" /> to compare.
        /// </param>
        /// <returns>
        /// A signed number indicating the relative values of the current instance and value parameter:
        /// Less than zero - The current instance is less than value.
        /// Zero - The current instance is equal to value.
        /// Greater than zero - The current instance is greater than value.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "User has to be able to compare to null and other objects")]
        [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations", Justification = "Must throw exception for wrong argument type since this is required for IComparable")]
        public int CompareTo(object obj)
        {
            if (obj == null)
            {
                return 1;
            }

            Number number = obj as Number;

            if (number == null)
            {
                throw new ArgumentException("obj is not a Number", "obj");
            }

            return CompareTo(number);
        }

        /// <summary>
        /// Compares the current <see cref="Number" /> to another specified <see cref="Number" /> value.
        /// </summary>
        /// <param name="other">
        /// The <see cref="Number" /> to compare.
        /// </param>
        /// <returns>
        /// A signed number indicating the relative values of the current instance and value parameter:
        /// Less than zero - The current instance is less than value.
        /// Zero - The current instance is equal to value.
        /// Greater than zero - The current instance is greater than value.
        /// </returns>
        public int CompareTo(Number other)
        {
            // Null sorts below every Number, and NaN sorts below every other Number. Other values
            // that are not Equals take their order from the comparison operators.
            if (object.Equals(other, null))
            {
                return 1;
            }

            if (Equals(other))
            {
                return 0;
            }

            if (this.IsNaN || other.IsNaN)
            {
                return (this.IsNaN ? 0 : 1) - (other.IsNaN ? 0 : 1);
            }

            return (this < other) ? -1 : ((this > other) ? 1 : 0);
        }

        #endregion
        #region IConvertible
        /// <summary>
        /// Returns the underlying type code of this <see cref="Number"/> instance.
        /// </summary>
        /// <returns>
        /// Always returns <see cref="TypeCode.Object"/>. When this type is extended with a smaller representation,
        /// the type codes will follow the extensions.
        /// </returns>
        public TypeCode GetTypeCode()
        {
            return TypeCode.Object;
        }

        /// <summary>
        /// Converts the value of this instance to an equivalent <see cref="Boolean"/> value using the supplied
        /// culture-specific formatting information.
        /// </summary>
        /// <param name="provider">Not used.</param>
        /// <returns>N/A.</returns>
        /// <exception cref="System.NotSupportedException">Always thrown.</exception>
        public bool ToBoolean(IFormatProvider provider)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Converts the value of this instance to an equivalent <see cref="Byte"/> value using the supplied
        /// culture-specific formatting information.
        /// </summary>
        /// <param name="provider">Not used.</param>
        /// <returns>Unsigned 8-bit integer equivalent of the value of this instance.</returns>
        public byte ToByte(IFormatProvider provider)
        {
            return (byte)((BigInteger)this);
        }

        /// <summary>
        /// Converts the value of this instance to an equivalent <see cref="Char"/> value using the supplied
        /// culture-specific formatting information.
        /// </summary>
        /// <param name="provider">Not used.</param>
        /// <returns>N/A.</returns>
        /// <exception cref="NotSupportedException">Always thrown.</exception>
        public char ToChar(IFormatProvider provider)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Converts the value of this instance to an equivalent <see cref="DateTime"/> value using the supplied
        /// culture-specific formatting information.
        /// </summary>
        /// <param name="provider">Not used.</param>
        /// <returns>N/A.</returns>
        /// <exception cref="NotSupportedException">Always thrown.</exception>
        public DateTime ToDateTime(IFormatProvider provider)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Converts the value of this instance to an equivalent <see cref="Decimal"/> value using the supplied
        /// culture-specific formatting information.
        /// </summary>
        /// <param name="provider">Not used.</param>
        /// <returns>N/A.</returns>
        /// <exception cref="NotSupportedException">Always thrown.</exception>
        public decimal ToDecimal(IFormatProvider provider)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Converts the value of this instance to an equivalent <see cref="Double"/> value using the supplied
        /// culture-specific formatting information.
        /// </summary>
        /// <param name="provider">Not used.</param>
        /// <returns>Double precision floating point equivalent of the value of this instance.</returns>
        public double ToDouble(IFormatProvider provider = null)
        {
            return (double)(this);
        }

        /// <summary>
        /// Converts the value of this instance to an equivalent <see cref="Int16"/> value using the supplied
        /// culture-specific formatting information.
        /// </summary>
        /// <param name="provider">Not used.</param>
        /// <returns>Signed 16-bit integer equivalent of the value of this instance.</returns>
        public Int16 ToInt16(IFormatProvider provider)
        {
            return (Int16)((BigInteger)this);
        }

        /// <summary>
        /// Converts the value of this instance to an equivalent <see cref="Int32"/> value using the supplied
        /// culture-specific formatting information.
        /// </summary>
        /// <param name="provider">Not used.</param>
        /// <returns>Signed 32-bit integer equivalent of the value of this instance.</returns>
        public int ToInt32(IFormatProvider provider)
        {
            return (int)(this);
        }

        /// <summary>
        /// Converts the value of this instance to an equivalent <see cref="Int64"/> value using the supplied
        /// culture-specific formatting information.
        /// </summary>
        /// <param name="provider">Not used.</param>
        /// <returns>Signed 64-bit integer equivalent of the value of this instance.</returns>
        public long ToInt64(IFormatProvider provider)
        {
            return (long)(this);
        }

        /// <summary>
        /// Converts the value of this instance to an equivalent <see cref="SByte"/> value using the supplied
        /// culture-specific formatting information.
        /// </summary>
        /// <param name="provider">Not used.</param>
        /// <returns>Signed 8-bit integer equivalent of the value of this instance.</returns>
        public sbyte ToSByte(IFormatProvider provider)
        {
            return (sbyte)((BigInteger)this);
        }

        /// <summary>
        /// Converts the value of this instance to an equivalent <see cref="Single"/> value using the supplied
        /// culture-specific formatting information.
        /// </summary>
        /// <param name="provider">Not used.</param>
        /// <returns>Single precision floating point equivalent of the value of this instance.</returns>
        public float ToSingle(IFormatProvider provider)
        {
            return (float)(this);
        }

        /// <summary>
        /// Converts the value of this instance to an <see cref="Object"/> of the specified type that
        /// has an equivalent value using the specified culture-specific formatting information.
        /// </summary>
        /// <param name="conversionType">The desired type of the result.</param>
        /// <param name="provider">Not used.</param>
        /// <returns>
        /// An <see cref="Object"/> that represents the result type specified by
        /// <paramref name="conversionType"/>.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "User has to be able to compare to null")]
        public object ToType(Type conversionType, IFormatProvider provider)
        {
            Verifier.VerifyArgumentIsNotNull(conversionType, "conversionType");

            if (typeof(Number).IsAssignableFrom(conversionType))
            {
                // The instance itself is returned, with no conversion, so nothing is lost.
                return this; //returns *this* allowing sub-type casts with no round-trip loss
            }
            else if (typeof(ComplexNumber).IsAssignableFrom(conversionType))
            {
                return (ComplexNumber)this;
            }
            else if (typeof(ComplexDouble).IsAssignableFrom(conversionType))
            {
                return (ComplexDouble)(ComplexNumber)this;
            }
            else if (typeof(ComplexSingle).IsAssignableFrom(conversionType))
            {
                return (ComplexSingle)(ComplexNumber)this;
            }
            else if (conversionType == typeof(ComplexDouble))
            {
                return new ComplexDouble(((IConvertible)this).ToDouble(provider), 0.0);
            }
            else if (conversionType == typeof(ComplexSingle))
            {
                return new ComplexSingle(((IConvertible)this).ToSingle(provider), 0.0f);
            }
            else
            {
                // Integral targets take the integer part as the BigInteger conversion does, and
                // throw OverflowException when it is out of range.
                switch (Type.GetTypeCode(conversionType))
                {
                    case TypeCode.Int64:
                        return ((IConvertible)this).ToInt64(provider);
                    case TypeCode.Int32:
                        return ((IConvertible)this).ToInt32(provider);
                    case TypeCode.Int16:
                        return ((IConvertible)this).ToInt16(provider);
                    case TypeCode.UInt64:
                        return ((IConvertible)this).ToUInt64(provider);
                    case TypeCode.UInt32:
                        return ((IConvertible)this).ToUInt32(provider);
                    case TypeCode.UInt16:
                        return ((IConvertible)this).ToUInt16(provider);
                    case TypeCode.Single:
                        return ((IConvertible)this).ToSingle(provider);
                    case TypeCode.Double:
                        return ((IConvertible)this).ToDouble(provider);
                    case TypeCode.SByte:
                        return ((IConvertible)this).ToSByte(provider);
                    case TypeCode.Byte:
                        return ((IConvertible)this).ToByte(provider);
                    default:
                        throw new InvalidCastException();
                }
            }
        }

        /// <summary>
        /// Converts the value of this instance to an equivalent <see cref="UInt16"/> value using the supplied
        /// culture-specific formatting information.
        /// </summary>
        /// <param name="provider">Not used.</param>
        /// <returns>Unsigned 16-bit integer equivalent of the value of this instance.</returns>
        public UInt16 ToUInt16(IFormatProvider provider)
        {
            return (UInt16)((BigInteger)this);
        }

        /// <summary>
        /// Converts the value of this instance to an equivalent <see cref="UInt32"/> value using the supplied
        /// culture-specific formatting information.
        /// </summary>
        /// <param name="provider">Not used.</param>
        /// <returns>Unsigned 32-bit integer equivalent of the value of this instance.</returns>
        public uint ToUInt32(IFormatProvider provider)
        {
            return (uint)(this);
        }

        /// <summary>
        /// Converts the value of this instance to an equivalent <see cref="UInt64"/> value using the supplied
        /// culture-specific formatting information.
        /// </summary>
        /// <param name="provider">Not used.</param>
        /// <returns>Unsigned 64-bit integer equivalent of the value of this instance.</returns>
        public ulong ToUInt64(IFormatProvider provider)
        {
            return (ulong)(this);
        }

        #endregion
    }
}
