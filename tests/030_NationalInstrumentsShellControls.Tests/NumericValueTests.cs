/*
 * Checks the starting range and step that NullableNumericTextBoxOperationsFactory.GetOps gives
 * each value type, and how NumericTypeConverter and NumericEditor.SupportsType turn numeric type
 * names into types. Floating-point types start unbounded and integer types at their type's full
 * range, both with a step of one. A type the factory has no operations for is refused.
 */
using System;
using System.Globalization;
using NationalInstruments.ShellControls;
using NationalInstruments.ShellControls.Internal;
using Xunit;

namespace NationalInstruments.ShellControls.Tests
{
    /// <summary>
    /// What the nullable numeric text boxes start from (the range and step their operations give each numeric type)
    /// and the numeric type names and types a numeric editor accepts.
    /// </summary>
    public class NumericValueTests
    {
        [Fact]
        public void FloatingPointBoxesStartUnboundedWithAStepOfOne()
        {
            var ops = NullableNumericTextBoxOperationsFactory.GetOps<double>();

            Assert.Equal(double.NegativeInfinity, ops.DefaultRange.Minimum);
            Assert.Equal(double.PositiveInfinity, ops.DefaultRange.Maximum);
            Assert.Equal(1.0, ops.DefaultInterval);
            // float has operations of its own rather than a widened double range.
            Assert.Equal(float.NegativeInfinity, NullableNumericTextBoxOperationsFactory.GetOps<float>().DefaultRange.Minimum);
        }

        [Fact]
        public void IntegerBoxesStartAtTheFullRangeOfTheirType()
        {
            var int32 = NullableNumericTextBoxOperationsFactory.GetOps<int>();
            var uint8 = NullableNumericTextBoxOperationsFactory.GetOps<byte>();

            Assert.Equal(int.MinValue, int32.DefaultRange.Minimum);
            Assert.Equal(int.MaxValue, int32.DefaultRange.Maximum);
            Assert.Equal(1, int32.DefaultInterval);
            Assert.Equal((byte)0, uint8.DefaultRange.Minimum);
            Assert.Equal(byte.MaxValue, uint8.DefaultRange.Maximum);
            Assert.True(int32.DefaultRange.Contains(0));
        }

        [Fact]
        public void ATypeOutsideTheTableTakesTheOperationsOfItsDescriptor()
        {
            // DateTime is handled apart from the numeric types: its range runs from
            // DateTime.MinValue to MaxValue and its step is one second, compared in ticks.
            var ops = NullableNumericTextBoxOperationsFactory.GetOps<DateTime>();

            Assert.Equal(DateTime.MinValue, ops.DefaultRange.Minimum);
            Assert.Equal(DateTime.MaxValue, ops.DefaultRange.Maximum);
            Assert.Equal(TimeSpan.FromSeconds(1).Ticks, ops.DefaultInterval.Ticks);
        }

        [Fact]
        public void ATypeWithoutNumericOperationsIsRefused()
        {
            // decimal has no text box operations, so GetOps throws even though the converter
            // accepts the name "decimal".
            Assert.Throws<InvalidOperationException>(() => NullableNumericTextBoxOperationsFactory.GetOps<decimal>());
        }

        [Theory]
        [InlineData("Int32", typeof(int))]
        [InlineData("uint64", typeof(ulong))]
        [InlineData("DOUBLE", typeof(double))]
        [InlineData("decimal", typeof(decimal))]
        public void NumericTypeNamesAreReadWhateverTheirCase(string name, Type expected)
        {
            var converter = new NumericTypeConverter();

            Assert.True(converter.CanConvertFrom(typeof(string)));
            Assert.Equal(expected, converter.ConvertFromString(name));
            // The Turkish culture maps "i" and "I" differently when changing case, so the same
            // result there shows the name match does not depend on culture casing rules.
            Assert.Equal(expected, converter.ConvertFrom(null, new CultureInfo("tr-TR"), name));
        }

        [Fact]
        public void ANumericEditorTakesTheSignedByteTypeByNameAndKeepsTheCharacterType()
        {
            var converter = new NumericTypeConverter();

            Assert.True(NumericEditor.SupportsType((Type)converter.ConvertFromString("SByte")));
            Assert.True(NumericEditor.SupportsType((Type)converter.ConvertFromString("Char")));
            Assert.False(NumericEditor.SupportsType(typeof(int?)));
        }

        [Fact]
        public void AnUnknownNumericTypeNameIsRefused()
        {
            var converter = new NumericTypeConverter();

            // "int" is a language keyword, not a type name, so it is refused; CanConvertFrom
            // accepts only strings as the source.
            Assert.Throws<NotSupportedException>(() => converter.ConvertFromInvariantString("int"));
            Assert.False(converter.CanConvertFrom(typeof(int)));
        }
    }
}
