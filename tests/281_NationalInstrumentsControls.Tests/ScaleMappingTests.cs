/*
 * These tests check the linear and base-10 logarithmic mappers that scale kinds create. They check
 * how values map to relative positions and back, how inversion mirrors them, how Transform pans
 * and then zooms, and which ranges a mapper accepts, refuses or coerces. They then check the range
 * adjusters against buffer collections built by Data. Each test builds its own mapper, so no state
 * is shared between tests.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Data;
using NationalInstruments.DataInfrastructure;
using Xunit;

namespace NationalInstruments.Controls.Tests
{
    /// <summary>
    /// Scale arithmetic: the linear and logarithmic data mappers that a scale kind creates (mapping to relative
    /// coordinates and back, inversion, pan and zoom, the ranges they accept), and the range adjusters that fit a
    /// scale's range to data.
    /// </summary>
    public class ScaleMappingTests
    {
        private static IRangeDataMapper<double> Linear(double minimum, double maximum)
        {
            var mapper = RangeScaleKind.Linear.CreateDataMapper<double>();
            mapper.Range = Range.Create(minimum, maximum);
            return mapper;
        }

        /// <summary>
        /// Each argument array becomes one pooled buffer with no unit, kept in argument order, so a
        /// test can spread values over several buffers.
        /// </summary>
        private static BufferCollection<double> Data(params double[][] buffers)
        {
            var list = new List<Buffer<double>>();
            foreach (var values in buffers)
            {
                list.Add(BufferPool.Default.GetBuffer(values, Unit.None));
            }

            return new BufferCollection<double>(list);
        }

        [Fact]
        public void ALinearScaleMapsValuesToTheirFractionOfTheRangeAndBack()
        {
            var mapper = Linear(0, 10);
            Assert.IsType<LinearRangeDataMapper<double, double, DataInfrastructure.Primitives.DoubleDescriptor>>(mapper);
            // On [0, 10], 2.5 maps to 2.5 / 10 = 0.25, and 0.75 maps back to 0.75 × 10 = 7.5; the
            // last argument compares to 12 decimal places.
            Assert.Equal(0.25, mapper.Map(2.5), 12);
            Assert.True(mapper.TryInverseMap(0.75, out double value));
            Assert.Equal(7.5, value, 12);

            mapper.IsInverted = true;
            // Inverted, the relative position is mirrored: 1 − 0.25 = 0.75, so 0.75 now maps back
            // to 2.5.
            Assert.Equal(0.75, mapper.Map(2.5), 12);
            Assert.True(mapper.TryInverseMap(0.75, out value));
            Assert.Equal(2.5, value, 12);
            // An undefined value stays undefined instead of mapping to a position.
            Assert.True(double.IsNaN(mapper.Map(double.NaN)));
        }

        [Fact]
        public void ATransformPansByARelativeDistanceThenZoomsToARelativePosition()
        {
            var mapper = Linear(0, 10);
            var sources = new List<string>();
            // The source of every change event is recorded, so the test can check that one
            // Transform call raises exactly one event.
            mapper.DataMapperChanged += (s, e) => sources.Add(e.Source);

            // Panning by half the range moves [0, 10] to [5, 15]; zooming to half of that keeps [5, 10].
            mapper.Transform(0.5, 0.5);

            Assert.Equal(Range.Create(5.0, 10.0), mapper.Range);
            Assert.Equal(new[] { DataMapperChangedEventArgs.TransformSource }, sources);
            // Zero for both pan and zoom is rejected with ArgumentOutOfRangeException.
            Assert.Throws<ArgumentOutOfRangeException>(() => mapper.Transform(0, 0));
        }

        [Fact]
        public void ALinearScaleRefusesEmptyAndInfiniteRangesAndCoercesThemToBoundedOnes()
        {
            var mapper = Linear(0, 10);
            // A range of zero width, here [3, 3], is not acceptable to a linear mapper.
            Assert.False(mapper.CanAcceptRange(Range.Create(3.0, 3.0)));
            Assert.ThrowsAny<ArgumentException>(() => mapper.Range = Range.Create(double.NegativeInfinity, 4.0));

            // Coercion swaps an infinite minimum for double.MinValue and keeps the finite maximum
            // of 4.
            var coerced = mapper.CoerceRange(Range.Create(double.NegativeInfinity, 4.0));
            Assert.Equal(double.MinValue, coerced.Minimum);
            Assert.Equal(4.0, coerced.Maximum);
        }

        [Fact]
        public void ALogarithmicScaleMapsDecadesEvenlyAndKeepsToPositiveRanges()
        {
            var mapper = RangeScaleKind.LogarithmBase10.CreateDataMapper<double>();
            mapper.Range = Range.Create(1.0, 100.0);
            // The mapping is linear in log10: the range [1, 100] spans log values 0 to 2, so 10
            // (log 1) lands at 0.5.
            Assert.Equal(0.5, mapper.Map(10.0), 12);
            Assert.True(double.IsNaN(mapper.Map(-1.0)));
            Assert.True(mapper.TryInverseMap(0.25, out double value));
            // Mapping back, 0.25 of the log span 0 to 2 is 0.5, and 10^0.5 = √10, checked to 9
            // places.
            Assert.Equal(Math.Sqrt(10), value, 9);

            // A range reaching zero keeps its maximum and starts a decade below it.
            Assert.False(mapper.CanAcceptRange(Range.Create(0.0, 1000.0)));
            // log10 1000 = 3, so the coerced minimum is 10^2 = 100.
            Assert.Equal(Range.Create(100.0, 1000.0), mapper.CoerceRange(Range.Create(-5.0, 1000.0)));
        }

        [Fact]
        public void FittingExactlyTakesTheExtremesOfAllBuffersAndSkipsUndefinedValues()
        {
            var mapper = Linear(0, 1);
            // Across both buffers the extremes are −9 and 5; the NaN is skipped rather than
            // poisoning the minimum or maximum.
            var data = Data(new[] { 3.0, double.NaN, -9.0 }, new[] { 5.0 });

            Assert.Equal(Range.Create(-9.0, 5.0), RangeAdjuster.FitExactly.GetAdjustedRange(data, mapper));
            // The None adjuster returns the mapper's current [0, 1] whatever the data holds.
            Assert.Equal(Range.Create(0.0, 1.0), RangeAdjuster.None.GetAdjustedRange(data, mapper));
        }

        [Fact]
        public void FittingLooselyWidensTheDataRangeToRoundNumbers()
        {
            var mapper = Linear(0, 1);
            // The data's extent, 0.3 to 9.2, is widened outward to the round bounds 0 and 10.
            var range = RangeAdjuster.FitLoosely.GetAdjustedRange(Data(new[] { 0.3, 9.2 }), mapper);
            Assert.Equal(Range.Create(0.0, 10.0), range);
        }

        [Fact]
        public void GrowingNeverShrinksTheCurrentRange()
        {
            var mapper = Linear(0, 100);
            Assert.Equal(Range.Create(0.0, 100.0), RangeAdjuster.GrowExactly.GetAdjustedRange(Data(new[] { 10.0, 20.0 }), mapper));
            // Only the end the data passes grows: 150 raises the maximum, while the data's minimum
            // of 10 does not shrink the minimum of 0.
            Assert.Equal(Range.Create(0.0, 150.0), RangeAdjuster.GrowExactly.GetAdjustedRange(Data(new[] { 10.0, 150.0 }), mapper));
        }

        [Fact]
        public void AdjustingAMapperSetsItsRangeFromItsAdjuster()
        {
            var mapper = Linear(0, 1);
            mapper.RangeAdjuster = RangeAdjuster.FitExactly;
            // AdjustRange applies the mapper's own adjuster and stores the result as its range.
            mapper.AdjustRange(Data(new[] { 2.0, 7.0 }), 0, 0);
            Assert.Equal(Range.Create(2.0, 7.0), mapper.Range);
        }
    }
}
