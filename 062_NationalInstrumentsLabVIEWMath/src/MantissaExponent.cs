namespace NationalInstruments.LabVIEW.Math
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Decompose floating point number into mantissa/exponent components.
    /// </summary>
    public static class MantissaExponent
    {
        /// <summary>
        /// Returns the mantissa of a double precision floating point number.
        /// </summary>
        /// <param name="input">
        /// A double precision floating point number.
        /// </param>
        /// <param name="exponent">
        /// Returns the exponent of the input number.
        /// </param>
        /// <returns>
        /// Returns the mantissa of the input number.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "1#", Justification = "TODO")]
        public static double FromDouble(double input, ref double exponent)
        {
            // The mantissa is returned with the input's sign and a magnitude in [1, 2), so that
            // mantissa * 2^exponent gives back the input. For example, 6.0 gives mantissa 1.5 and
            // exponent 2.
            double mantissa;
            long bits = BitConverter.ToInt64(BitConverter.GetBytes(input), 0);
            int exp = (int)((bits >> 52) & 0x07FF);
            // A biased exponent of zero marks either a signed zero or a subnormal number, which
            // has no implicit leading bit.
            if (exp == 0)
            {
                if ((bits & 0x000FFFFFFFFFFFFF) != 0)
                {
                    // The sign is saved here because the left shifts below push the sign bit out
                    // of the word.
                    bool sign = bits < 0;

                    // Shift the fraction up until its top bit reaches the implicit-one position
                    // (bit 52). Each shift lowers the exponent by one. The loop ends because the
                    // fraction is known to be non-zero.
                    while ((bits & 0x0010000000000000) == 0)
                    {
                        bits <<= 1;
                        exp--;
                    }

                    // Clearing bit 62 and then setting bits 52 to 61 forces the biased exponent to
                    // 0x3FF, whatever was there before. This puts the magnitude in [1, 2).
                    bits &= unchecked((long)0xBFFFFFFFFFFFFFFF);
                    bits |= 0x3FF0000000000000;

                    if (sign)
                    {
                        bits |= unchecked((long)0x8000000000000000);
                    }
                    else
                    {
                        bits &= 0x7FFFFFFFFFFFFFFF;
                    }

                    mantissa = BitConverter.ToDouble(BitConverter.GetBytes(bits), 0);
                    // The +1 matches the fixed exponent of subnormals, -1022. The smallest
                    // subnormal takes 52 shifts, so exp is -52 and the exponent is -1074 with
                    // mantissa 1.0.
                    exponent = exp + 1 - 1023;
                }
                else
                {
                    // For +0 and -0 the mantissa keeps the signed zero and the exponent is 0.
                    mantissa = input;
                    exponent = 0;
                }
            }
            else if (exp == 0x07FF)
            {
                // Either infinity reports an exponent of +Infinity, so a negative input never
                // yields a negative infinite exponent.
                exponent = double.IsNegativeInfinity(input) ? double.PositiveInfinity : input;
                mantissa = input;
            }
            else
            {
                exponent = exp - 1023;
                // Only the exponent field is rewritten here. The sign and fraction bits carry over
                // unchanged.
                bits &= unchecked((long)0xBFFFFFFFFFFFFFFF);
                bits |= 0x3FF0000000000000;
                mantissa = BitConverter.ToDouble(BitConverter.GetBytes(bits), 0);
            }

            return mantissa;
        }

        /// <summary>
        /// Returns the mantissa of a single precision floating point number.
        /// </summary>
        /// <param name="input">
        /// A single precision floating point number.
        /// </param>
        /// <param name="exponent">
        /// Returns the exponent of the input number.
        /// </param>
        /// <returns>
        /// Returns the mantissa of the input number.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "1#", Justification = "TODO")]
        public static float FromSingle(float input, ref float exponent)
        {
            // This follows the same scheme as FromDouble, using the 8-bit exponent (bias 127) and
            // 23-bit fraction of a float. For example, 6.0f gives 1.5f and exponent 2.
            float mantissa;
            int bits = BitConverter.ToInt32(BitConverter.GetBytes(input), 0);
            int exp = (bits >> 23) & 0x00FF;
            if (exp == 0)
            {
                if ((bits & 0x007FFFFF) != 0)
                {
                    bool sign = bits < 0;

                    // Shift until bit 23, the implicit-one position, is set. The smallest
                    // subnormal takes 23 shifts, which gives an exponent of -149.
                    while ((bits & 0x00800000) == 0)
                    {
                        bits <<= 1;
                        exp--;
                    }

                    // Clearing bit 30 and setting bits 23 to 29 forces the biased exponent to
                    // 0x7F, so the magnitude falls in [1, 2).
                    bits &= unchecked((int)0xBFFFFFFF);
                    bits |= 0x3F800000;

                    if (sign)
                    {
                        bits |= unchecked((int)0x80000000);
                    }
                    else
                    {
                        bits &= 0x7FFFFFFF;
                    }

                    mantissa = BitConverter.ToSingle(BitConverter.GetBytes(bits), 0);
                    exponent = exp + 1 - 127;
                }
                else
                {
                    mantissa = input;
                    exponent = 0;
                }
            }
            else if (exp == 0x00FF)
            {
                // Both infinities produce +Infinity as the exponent. NaN passes through unchanged.
                exponent = float.IsNegativeInfinity(input) ? float.PositiveInfinity : input;
                mantissa = input;
            }
            else
            {
                exponent = exp - 127;
                bits &= unchecked((int)0xBFFFFFFF);
                bits |= 0x3F800000;
                mantissa = BitConverter.ToSingle(BitConverter.GetBytes(bits), 0);
            }

            return mantissa;
        }
    }
}
