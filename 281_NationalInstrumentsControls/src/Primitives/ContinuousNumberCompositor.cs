using System;
using System.Numerics;
using NationalInstruments.Controls.Internal;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Converts continuous base data numeric values to and fro their raw representations.
    /// </summary>
    public class ContinuousNumberCompositor
    {
        /// <summary>
        /// Exclusive limit of a significand with its implied bit: 2^53 for double.
        /// </summary>
        private const long DoubleSignificandExclusiveMaximum = 1L << (DoubleSignificandBitCount + 1);
        /// <summary>
        /// Smallest unbiased exponent, -1074 for double, when the significand is read as an
        /// integer; subnormal values use this exponent.
        /// </summary>
        private const int DoubleExponentInclusiveMinimum = 1 - DoubleExponentBias - DoubleSignificandBitCount;
        /// <summary>
        /// Largest finite exponent, 2046 - 1023 - 52 = 971; raw exponent 2047 is reserved for
        /// infinity and NaN.
        /// </summary>
        private const int DoubleExponentInclusiveMaximum = DoubleExponentMask - 1 - DoubleExponentBias - DoubleSignificandBitCount;
        private const int DoubleSignificandBitCount = 52;
        private const int DoubleExponentBias = 1023;
        private const long DoubleSignificandMask = (1L << DoubleSignificandBitCount) - 1;
        private const int DoubleExponentMask = (1 << 11) - 1;
        private const long DoubleSignBit = 1L << 63;
        private const int FloatSignificandExclusiveMaximum = 1 << (FloatSignificandBitCount + 1);
        /// <summary>
        /// -149 for float, using the same formula as for double.
        /// </summary>
        private const int FloatExponentInclusiveMinimum = 1 - FloatExponentBias - FloatSignificandBitCount;
        /// <summary>
        /// 254 - 127 - 23 = 104.
        /// </summary>
        private const int FloatExponentInclusiveMaximum = FloatExponentMask - 1 - FloatExponentBias - FloatSignificandBitCount;
        private const int FloatSignificandBitCount = 23;
        private const int FloatExponentBias = 127;
        private const int FloatSignificandMask = (1 << FloatSignificandBitCount) - 1;
        private const int FloatExponentMask = (1 << 8) - 1;
        private const int FloatSignBit = 1 << 31;

        private static readonly ContinuousNumberCompositor _default = new ContinuousNumberCompositor();

        /// <summary>
        /// Gets the default composition converter.
        /// </summary>
        /// <value>The default continuous number compositor.</value>
        public static ContinuousNumberCompositor Default
        {
            get { return _default; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ContinuousNumberCompositor"/> class.
        /// </summary>
        /// <remarks>Derived classes can abstract the operations performed by this class.</remarks>
        protected ContinuousNumberCompositor()
        {
        }

        /// <summary>
        /// Decomposes a continuous base data numeric value into its raw representation.
        /// </summary>
        /// <typeparam name="TData">The data type.</typeparam>
        /// <param name="value">The unscaled value.</param>
        /// <param name="isNegative">Specifies whether the value is negative.</param>
        /// <param name="significand">Receives the value's significand.</param>
        /// <param name="radixBase">Receives the value's radix base.</param>
        /// <param name="exponent">Receives the value's exponent.</param>
        /// <param name="isBoundaryValue">Specifies whether the value is a boundary value.</param>
        /// <returns><see langword="true"/> if the value was decomposed; otherwise, <see langword="false"/>.</returns>
        /// <remarks>Derived classes can override this method to support different base data types.</remarks>
        public virtual bool TryDecomposeContinuousValue<TData>(TData value, out bool isNegative, out BigInteger significand, out RadixBase radixBase, out int exponent, out bool isBoundaryValue)
        {
            if (value is double doubleValue)
            {
                return DecomposeDoubleValue(doubleValue, out isNegative, out significand, out radixBase, out exponent, out isBoundaryValue);
            }

            if (value is float floatValue)
            {
                return DecomposeFloatValue(floatValue, out isNegative, out significand, out radixBase, out exponent, out isBoundaryValue);
            }

            isNegative = isBoundaryValue = false;
            significand = new BigInteger();
            radixBase = 0;
            exponent = 0;
            return false;
        }

        /// <summary>
        /// Gets the requirements for composing continuous base data numeric values from their raw representations.
        /// </summary>
        /// <typeparam name="TData">The data type.</typeparam>
        /// <param name="radixBase">Receives the required radix base.</param>
        /// <param name="minimumSignificandAccuracy">Receives the required significan accuracy.</param>
        /// <remarks>Derived classes can override this method to support different base data types.</remarks>
        public virtual void GetComposeParameterRequirements<TData>(out RadixBase radixBase, out int minimumSignificandAccuracy)
        {
            radixBase = RadixBase.Binary;
            if (typeof(TData) == typeof(double))
            {
                minimumSignificandAccuracy = DoubleSignificandBitCount;
                return;
            }

            if (typeof(TData) == typeof(float))
            {
                minimumSignificandAccuracy = FloatSignificandBitCount;
                return;
            }

            minimumSignificandAccuracy = 0;
        }

        /// <summary>
        /// Composes continuous base data numeric values from their raw representations.
        /// </summary>
        /// <typeparam name="TData">The data type.</typeparam>
        /// <param name="isNegative">Specifies whether the value is negative.</param>
        /// <param name="significand">Receives the value's significand.</param>
        /// <param name="radixBase">Receives the value's radix base.</param>
        /// <param name="exponent">Receives the value's exponent.</param>
        /// <param name="value">Receives the unscaled value.</param>
        /// <returns>A conversion result.</returns>
        /// <remarks>Derived classes can override this method to support different base data types.</remarks>
        public virtual ConversionResult TryComposeContinuousValue<TData>(bool isNegative, BigInteger significand, RadixBase radixBase, int exponent, out TData value)
        {
            if(radixBase == RadixBase.Binary && significand.Sign >= 0)
            {
                if(typeof(TData) == typeof(double))
                {
                    var result = ComposeDoubleValue(isNegative, significand, exponent, out var doubleValue);
                    value = doubleValue.AssertType<TData>();
                    return result;
                }

                if(typeof(TData) == typeof(float))
                {
                    var result = ComposeFloatValue(isNegative, significand, exponent, out var floatValue);
                    value = floatValue.AssertType<TData>();
                    return result;
                }
            }

            value = default;
            return ConversionResult.LossOfRange;
        }

        /// <summary>Returns the fully qualified type name of this instance.</summary>
        /// <returns>The fully qualified type name.</returns>
        public override string ToString()
        {
            return GetType().GetDisplayName();
        }

        private static void DecomposeFloatingPointValue(int rawExponent, long rawSignificand, int significandBitCount, int exponentBias, out BigInteger significand, out RadixBase radixBase, out int exponent, out bool isBoundaryValue)
        {
            radixBase = RadixBase.Binary;
            if (rawExponent == 0)
            {
                // These are Denormal Numbers; implied bit/most significant bit is 0, and this allows gradual underflow.
                rawExponent = 1;
                significand = rawSignificand;
                isBoundaryValue = false;
            }
            else
            {
                // These are Normal Numbers; implied bit/most significant bit is 1.
                significand = rawSignificand | (1L << significandBitCount);
                // A boundary value is a normal power of two above the smallest normal exponent,
                // where the spacing below is half the spacing above. For example, 1.0 gives
                // significand 2^52 and exponent -52.
                isBoundaryValue = rawExponent != 1 && rawSignificand == 0;
            }
            // Value = significand × 2^exponent; the exponent is shifted by the bit count because
            // the significand is an integer.
            exponent = rawExponent - exponentBias - significandBitCount;
        }

        private static ConversionResult NormalizeFloatingPointComponents(
            ref BigInteger significand,
            ref int exponent,
            long significandNormalizedMinimum,
            long significandExclusiveMaximum,
            int exponentInclusiveMinimum,
            int exponentInclusiveMaximum)
        {
            var status = ConversionResult.Success;
            if (!significand.IsZero)
            {
                // The loop shifts left toward the normalized minimum (the implied bit,
                // 2^52), but stops at the minimum exponent so subnormal values stay subnormal.
                while (significand < significandNormalizedMinimum && (exponent != exponentInclusiveMinimum || exponent > exponentInclusiveMaximum))
                {
                    // shift the significand bits to the left end to make the significand within the normal range
                    significand <<= 1;
                    exponent--;
                }

                // if both the significand and exponent are out of range, shift the significand bits to right to make the exponent within normal range
                // which means the significand will be out of normal range
                var hasRoundUpChance = false;
                // The loop shifts right until the significand fits and the exponent is in range;
                // each lost odd bit marks the result Approximated.
                while (significand >= significandExclusiveMaximum || exponent < exponentInclusiveMinimum)
                {
                    hasRoundUpChance = !significand.IsEven;
                    if (hasRoundUpChance)
                    {
                        status = ConversionResult.LossOfPrecision;
                    }
                    significand >>= 1;
                    exponent++;
                }

                if (significand.IsZero)
                {
                    status = ConversionResult.LossOfPrecision;
                }
                else if (hasRoundUpChance)
                {
                    // Rounds half up using only the last bit shifted out; a carry to the exclusive
                    // maximum is renormalized, and the range check below catches exponent overflow.
                    significand++;
                    if (significand >= significandExclusiveMaximum)
                    {
                        significand >>= 1;
                        exponent++;
                    }
                }
            }

            if (!(significand < significandExclusiveMaximum && exponent <= exponentInclusiveMaximum && exponent >= exponentInclusiveMinimum))
            {
                status = ConversionResult.LossOfRange;
            }
            return status;
        }

        private static bool DecomposeDoubleValue(double value, out bool isNegative, out BigInteger significand, out RadixBase radixBase, out int exponent, out bool isBoundaryValue)
        {
            // double precision format: sign bit + 11 exponent bits + 52 significand bits
            // 64-bit/double-precision floating-point numbers hold an implied bit (fraction's complement)
            var rawBits = BitConverter.DoubleToInt64Bits(value);
            isNegative = rawBits < 0;
            // The cast to ulong makes the shift logical, so the sign bit does not spread into the
            // exponent field.
            var rawExponent = (int)((long)((ulong)rawBits >> DoubleSignificandBitCount) & DoubleExponentMask);
            var rawSignificand = rawBits & DoubleSignificandMask;
            DecomposeFloatingPointValue(rawExponent, rawSignificand, DoubleSignificandBitCount, DoubleExponentBias, out significand, out radixBase, out exponent, out isBoundaryValue);
            // NaN and infinity are still decomposed, but are reported as not representable.
            return !value.IsSpecialValue();
        }

        private static ConversionResult ComposeDoubleValue(bool isNegative, BigInteger significand, int exponent, out double value)
        {
            var status = NormalizeFloatingPointComponents(ref significand, ref exponent, DoubleSignificandMask + 1, DoubleSignificandExclusiveMaximum, DoubleExponentInclusiveMinimum, DoubleExponentInclusiveMaximum);

            long mantissa = exponent + DoubleExponentBias + DoubleSignificandBitCount;
            var fraction = (long)(significand % long.MaxValue);
            // Biased exponent 1 with no implied bit marks a subnormal value, which is stored with
            // a raw exponent of 0.
            if (mantissa == 1)
            {
                mantissa = 0;
            }
            else
            {
                // Clear the implied bit
                mantissa &= DoubleExponentMask;
                fraction &= DoubleSignificandMask;
            }
            var bits = ((isNegative ? DoubleSignBit : 0)
                       | (mantissa << DoubleSignificandBitCount)
                       | fraction);
            value = BitConverter.Int64BitsToDouble(bits);
            if (significand.IsZero && mantissa != 0)
            {
                status = ConversionResult.LossOfRange;
            }

            return status;
        }

        private static bool DecomposeFloatValue(float value, out bool isNegative, out BigInteger significand, out RadixBase radixBase, out int exponent, out bool isBoundaryValue)
        {
            // single precision format:  sign bit + 8 exponent bits + 23 significand bits
            // Because they also hold an implied bit
            var rawBits = BitConverter.ToInt32(BitConverter.GetBytes(value), 0);
            isNegative = rawBits < 0;
            var rawExponent = (rawBits >> FloatSignificandBitCount) & FloatExponentMask;
            var rawSignificand = rawBits & FloatSignificandMask;
            DecomposeFloatingPointValue(rawExponent, rawSignificand, FloatSignificandBitCount, FloatExponentBias, out significand, out radixBase, out exponent, out isBoundaryValue);
            return !value.IsSpecialValue();
        }

        private static ConversionResult ComposeFloatValue(bool isNegative, BigInteger significand, int exponent, out float value)
        {
            var status = NormalizeFloatingPointComponents(ref significand, ref exponent, FloatSignificandMask + 1, FloatSignificandExclusiveMaximum, FloatExponentInclusiveMinimum, FloatExponentInclusiveMaximum);

            var mantissa = exponent + FloatExponentBias + FloatSignificandBitCount;
            var fraction = (int)(significand % int.MaxValue);
            if (mantissa == 1)
            {
                mantissa = 0;
            }
            else
            {
                // Clear the implied bit
                mantissa &= FloatExponentMask;
                fraction &= FloatSignificandMask;
            }
            var bits = ((isNegative ? FloatSignBit : 0)
                       | (mantissa << FloatSignificandBitCount)
                       | fraction);
            value = BitConverter.ToSingle(BitConverter.GetBytes(bits), 0);
            if (significand.IsZero && mantissa != 0)
            {
                status = ConversionResult.LossOfRange;
            }

            return status;
        }
    }
}
