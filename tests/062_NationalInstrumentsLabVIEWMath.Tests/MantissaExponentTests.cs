namespace NationalInstruments.LabVIEW.Math.Tests
{
    using System;
    using Xunit;

    /// <summary>
    /// The MantissaAndExponent primitive of the IL back end binds these converters by name.
    /// Each case takes one branch of the bit decomposition; the mantissa is compared bit for bit,
    /// so signed zeros and NaN are told apart.
    /// </summary>
    public class MantissaExponentTests
    {
        [Theory]
        [InlineData(-0.375, -1.5, -2.0)]                                // normal: sign kept, magnitude in [1, 2)
        [InlineData(double.Epsilon, 1.0, -1074.0)]                      // smallest positive subnormal
        [InlineData(-3 * double.Epsilon, -1.5, -1073.0)]                // negative subnormal keeps its sign
        [InlineData(-0.0, -0.0, 0.0)]                                   // signed zero passes through
        [InlineData(double.NegativeInfinity, double.NegativeInfinity, double.PositiveInfinity)]
        [InlineData(double.NaN, double.NaN, double.NaN)]
        public void FromDoubleSplitsEachKindOfNumber(double input, double mantissa, double exponent)
        {
            double actualExponent = 0;
            double actualMantissa = MantissaExponent.FromDouble(input, ref actualExponent);

            Assert.Equal(BitConverter.DoubleToInt64Bits(mantissa), BitConverter.DoubleToInt64Bits(actualMantissa));
            Assert.Equal(exponent, actualExponent);
        }

        [Theory]
        [InlineData(-0.375f, -1.5f, -2.0f)]
        [InlineData(float.Epsilon, 1.0f, -149.0f)]
        [InlineData(-3 * float.Epsilon, -1.5f, -148.0f)]
        [InlineData(-0.0f, -0.0f, 0.0f)]
        [InlineData(float.NegativeInfinity, float.NegativeInfinity, float.PositiveInfinity)]
        [InlineData(float.NaN, float.NaN, float.NaN)]
        public void FromSingleSplitsEachKindOfNumber(float input, float mantissa, float exponent)
        {
            float actualExponent = 0;
            float actualMantissa = MantissaExponent.FromSingle(input, ref actualExponent);

            Assert.Equal(BitConverter.ToInt32(BitConverter.GetBytes(mantissa), 0), BitConverter.ToInt32(BitConverter.GetBytes(actualMantissa), 0));
            Assert.Equal(exponent, actualExponent);
        }
    }
}
