/*
 * Checks the numeric converters looked up from the registered data type descriptors. A lossless
 * converter is found for a widening pair, and a general converter's result code says whether a
 * value lost precision, range or identity. A conversion without a direct descriptor is chained,
 * text parses to numbers, and the data converter maps arrays element by element.
 */
using NationalInstruments;
using NationalInstruments.DataInfrastructure.Descriptors;
using Xunit;

namespace NationalInstruments.Common.Tests
{
    /// <summary>Conversions between the library's numeric types, found through the registered descriptors.</summary>
    public class NumericConversionTests
    {
        [Fact]
        public void AWideningConversionIsLosslessAndANarrowingOneReportsWhatItLost()
        {
            IOpLosslessConversion<short, double> widening = DataTypeDescriptors.GetLosslessConverter<short, double>();
            Assert.NotNull(widening);
            Assert.Equal(-7.0, widening.Convert(-7));

            IOpConversion<double, int> narrowing = DataTypeDescriptors.GetConverter<double, int>();
            // double to int has no lossless converter, so null comes back and only the general
            // converter is available.
            Assert.Null(DataTypeDescriptors.GetLosslessConverter<double, int>());

            int result;
            Assert.Equal(ConversionResult.Lossless, narrowing.TryConvert(4.0, out result));
            // 2.5 comes out as 2 and is reported as loss of precision.
            Assert.Equal(ConversionResult.LossOfPrecision, narrowing.TryConvert(2.5, out result));
            Assert.Equal(2, result);
            // 1e12 exceeds the int range, so the result is clamped to int.MaxValue and reported as
            // loss of range.
            Assert.Equal(ConversionResult.LossOfRange, narrowing.TryConvert(1e12, out result));
            Assert.Equal(int.MaxValue, result);
            // NaN has no integer counterpart: the result is 0 and is reported as loss of identity.
            Assert.Equal(ConversionResult.LossOfIdentity, narrowing.TryConvert(double.NaN, out result));
            Assert.Equal(0, result);
        }

        [Fact]
        public void AConversionWithoutADirectStepChainsTwoDescriptors()
        {
            // No descriptor converts byte to long directly; the path goes through a type between.
            IOpConversion<byte, long> converter = DataTypeDescriptors.GetConverter<byte, long>();
            Assert.NotNull(converter);

            long result;
            // 200 fits every step of the chain, so the combined result is lossless.
            Assert.Equal(ConversionResult.Lossless, converter.TryConvert(200, out result));
            Assert.Equal(200L, result);
        }

        [Fact]
        public void TextConvertsToEachNumericTypeAndBadTextIsRefused()
        {
            // The selector editor reads its numeric values from text.
            int number;
            Assert.Equal(ConversionResult.Lossless, DataTypeDescriptors.GetConverter<string, int>().TryConvert("42", out number));
            Assert.Equal(42, number);
            // Unparsable text gives some result other than lossless; the test does not pin down
            // which one.
            Assert.NotEqual(ConversionResult.Lossless, DataTypeDescriptors.GetConverter<string, int>().TryConvert("forty", out number));

            ushort small;
            Assert.NotNull(DataTypeDescriptors.GetConverter<string, ushort>());
            // The result code is ignored here; only the parsed value is checked.
            DataTypeDescriptors.GetConverter<string, ushort>().TryConvert("7", out small);
            Assert.Equal((ushort)7, small);
        }

        [Fact]
        public void DataConverterConvertsArraysElementByElement()
        {
            double[] doubles = DataConverter.Convert<double[]>(new short[] { 1, -2 });
            Assert.Equal(new[] { 1.0, -2.0 }, doubles);

            // ComplexInt16 3-4i widens part by part to a ComplexDouble.
            ComplexDouble[] complex = DataConverter.Convert<ComplexDouble[]>(new[] { new ComplexInt16(3, -4) });
            Assert.Equal(new ComplexDouble(3, -4), complex[0]);

            // A real double becomes a complex single with a zero imaginary part.
            ComplexSingle[] fromReal = DataConverter.Convert<ComplexSingle[]>(new[] { 1.5 });
            Assert.Equal(new ComplexSingle(1.5f, 0), fromReal[0]);
        }
    }
}
