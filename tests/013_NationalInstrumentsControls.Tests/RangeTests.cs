/*
 * Drives the numeric range helper through a minimal control that stores Range, Minimum and Maximum
 * and reports each change to the helper. The first test checks how the helper keeps those three
 * consistent. The other tests check the helper's static limit validation and the mappers that a
 * constant-factor scale map derives from a linear primary scale.
 */
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Internal;
using Xunit;

namespace NationalInstruments.Controls.Tests
{
    /// <summary>
    /// Ranges of the finite numeric controls: Range kept in step with Minimum and Maximum, the values those accept, and the
    /// range of a dependent scale mapped from its primary scale by a constant factor.
    /// </summary>
    public class RangeTests
    {
        /// <summary>What a finite numeric control hands its range helper: its Range, Minimum and Maximum.</summary>
        private sealed class Control : IRangedNumeric<double>
        {
            /// <summary>
            /// Assigned right after construction, because the helper needs the control first. Every
            /// property setter calls the helper, so the setters fail until this field is set.
            /// </summary>
            public NumericRangeHelper<double> Helper;
            private double _minimum;
            private double _maximum = 10;
            /// <summary>
            /// The starting fields agree with each other: 0 to 10 both as a minimum and maximum
            /// pair and as a range.
            /// </summary>
            private Range<double> _range = Controls.Range.Create(0.0, 10.0);

            public Range<double> Range
            {
                get { return _range; }
                // The new value is stored before the helper is told, so the helper reads the new
                // value back.
                set { _range = value; Helper.OnRangeChanged(); }
            }

            public double Minimum
            {
                get { return _minimum; }
                set { _minimum = value; Helper.OnMinOrMaxChanged(); }
            }

            public double Maximum
            {
                get { return _maximum; }
                set { _maximum = value; Helper.OnMinOrMaxChanged(); }
            }
        }

        [Fact]
        public void RangeMinimumAndMaximumFollowEachOtherAndAReversedPairWaitsForTheOtherLimit()
        {
            var control = new Control();
            control.Helper = new NumericRangeHelper<double>(control);

            control.Range = Range.Create(-5.0, 5.0);
            Assert.Equal(-5.0, control.Minimum);
            Assert.Equal(5.0, control.Maximum);

            control.Maximum = 20;
            Assert.Equal(Range.Create(-5.0, 20.0), control.Range);

            // A Minimum of 30 above the Maximum of 20 leaves the range as it was, until a Maximum
            // of 40 makes the pair valid again.
            control.Minimum = 30;
            Assert.Equal(Range.Create(-5.0, 20.0), control.Range);
            control.Maximum = 40;
            Assert.Equal(Range.Create(30.0, 40.0), control.Range);
        }

        [Fact]
        public void ALimitMustBeANumberAndFiniteUnlessInfinityIsAllowed()
        {
            Assert.True(NumericRangeHelper<double>.ValidateMinimumOrMaximum(1.5, false));
            // NaN is refused even when infinities are allowed.
            Assert.False(NumericRangeHelper<double>.ValidateMinimumOrMaximum(double.NaN, true));
            Assert.False(NumericRangeHelper<double>.ValidateMinimumOrMaximum(double.PositiveInfinity, false));
            Assert.True(NumericRangeHelper<double>.ValidateMinimumOrMaximum(double.NegativeInfinity, true));
        }

        [Fact]
        public void ADependentScaleMapsThePrimaryRangeByItsFactorAndANegativeFactorInvertsIt()
        {
            var primary = RangeScaleKind.Linear.CreateDataMapper<double>();
            primary.Range = Range.Create(0.0, 10.0);

            var doubled = ScaleToScaleMap.CreateConstantFactor(2).CreateDependentMapper(primary, false);
            Assert.Equal(Range.Create(0.0, 20.0), doubled.Range);
            Assert.False(doubled.IsInverted);
            // With factor 2, the dependent value 5.0 maps to the same place as the primary value
            // 2.5. The 12 is the decimal precision of the comparison.
            Assert.Equal(primary.Map(2.5), doubled.Map(5.0), 12);

            var map = ScaleToScaleMap.CreateConstantFactor(-2);
            var negated = map.CreateDependentMapper(primary, false);
            // Factor -2 turns 0 to 10 into -20 to 0, with the bounds put back in ascending order,
            // and marks the scale as inverted.
            Assert.Equal(Range.Create(-20.0, 0.0), negated.Range);
            Assert.True(negated.IsInverted);
            Assert.Equal(primary.Map(2.5), negated.Map(-5.0), 12);
            // An inverted primary scale and a negative factor cancel each other.
            Assert.False(map.CreateDependentMapper(primary, true).IsInverted);
            Assert.Equal(-5.0, map.PrimaryToDependent(primary, 2.5));
            Assert.Equal(2.5, map.DependentToPrimary(primary, -5.0));
        }
    }
}
