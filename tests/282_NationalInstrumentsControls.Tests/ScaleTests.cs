using System;
using System.Windows;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Data.Internal;
using NationalInstruments.Controls.Internal;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Primitives;
using Xunit;

namespace NationalInstruments.Controls.Graphs.Tests
{
    /// <summary>
    /// Axis and scale arithmetic of the graphs: the positive data mapper, whose range always starts at zero, the
    /// Smith chart's scales, which map a point of the chart's screen to its real and imaginary parts and back, and the
    /// digital axis's sample mapper.
    /// </summary>
    public class ScaleTests
    {
        /// <summary>A digital graph's axis with room to draw and no plots.</summary>
        private sealed class EmptyDigitalAxis : IDigitalAxis
        {
            public double ScreenOffset { get; set; }
            public DigitalAxisScaleModes ScaleMode => default(DigitalAxisScaleModes);
            public double ScaleFactor { get; set; } = 1;
            public bool HasGraphParent => true;
            public double PlotAreaHeight => 100;
            public int ActivePlotCount => 0;
            public int AllPlotsCount => 0;
            public object GraphParentForDebugging => null;
            public DigitalAxisScreenSizes GetScreenSizes() => DigitalAxisScreenSizes.Create(24, double.NaN, double.NaN, double.NaN, 1);
            public DigitalPlotInfo GetDigitalPlotInfo(int index) => default(DigitalPlotInfo);
            public void ApplyScreenSizes(double screenOffset, DigitalAxisScreenSizes sizes) { }
            public void SetDigitalPlotSignalCount(int index, int signalCount) { }
        }

        [Fact]
        public void APositiveScaleAcceptsOnlyFiniteRangesFromZero()
        {
            var mapper = new PositiveDataMapper<double, double, DoubleDescriptor>();

            Assert.True(mapper.CanAcceptRange(new Range<double>(0, 10)));
            Assert.False(mapper.CanAcceptRange(new Range<double>(1, 10)));
            Assert.Equal(new Range<double>(0, 10), mapper.CoerceRange(new Range<double>(5, 10)));
            Assert.True(mapper.CanAcceptRange(mapper.CoerceRange(new Range<double>(-5, -1))));

            mapper.Maximum = 8;
            Assert.Equal(0.25, mapper.Map(2.0), 12);
            Assert.True(mapper.TryInverseMap(0.5, out var value));
            Assert.Equal(4.0, value, 12);
        }

        [Fact]
        public void TheCentreOfAnImpedanceSmithChartIsTheMatchedLoad()
        {
            // The centre of the chart: real part 1 (half way along the real axis), imaginary part 0.
            var relative = SmithCoordinateHelper.ScreenToRelative(new Point(50, 50), new Size(100, 100), true);
            Assert.Equal(0.5, relative.X, 12);
            Assert.Equal(0.0, relative.Y, 12);

            // Back to the chart's square, [0, 1] on both sides: its centre.
            var cartesian = SmithCoordinateHelper.RelativeSmithToRelativeCartesian(relative, true);
            Assert.Equal(0.5, cartesian.X, 9);
            Assert.Equal(0.5, cartesian.Y, 9);
        }

        [Fact]
        public void ASmithPointMapsToItsResistanceAndReactanceAndBack()
        {
            // z = 1 + 1j has the reflection coefficient (z - 1) / (z + 1) = 0.2 + 0.4j: (60, 30) on a 100 x 100 chart.
            var relative = SmithCoordinateHelper.ScreenToRelative(new Point(60, 30), new Size(100, 100), true);
            var real = new SmithRealRangeDataMapper(true);
            var imaginary = new SmithImaginaryRangeDataMapper(true);

            Assert.True(real.TryInverseMap(relative.X, out var resistance));
            Assert.True(imaginary.TryInverseMap(relative.Y, out var reactance));
            Assert.Equal(1.0, resistance, 9);
            Assert.Equal(1.0, reactance, 9);

            var cartesian = SmithCoordinateHelper.RelativeSmithToRelativeCartesian(relative, true);
            Assert.Equal(0.6, cartesian.X, 9);
            Assert.Equal(0.2, Math.Abs(cartesian.Y - 0.5), 9);
        }

        [Fact]
        public void AnAdmittanceSmithChartMapsTheRealAxisTheOtherWayRound()
        {
            var impedance = new SmithRealRangeDataMapper(true);
            var admittance = new SmithRealRangeDataMapper(false);

            Assert.Equal(0.75, impedance.Map(3.0), 12);
            Assert.Equal(0.25, admittance.Map(3.0), 12);
            Assert.Equal(double.NaN, impedance.Map(-1.0));
            Assert.True(admittance.TryInverseMap(0.0, out var open));
            Assert.True(double.IsPositiveInfinity(open));
        }

        [Fact]
        public void ADigitalAxisWithoutPlotsMapsNoSampleAndHasNoContent()
        {
            var mapper = new DigitalSampleMapper(new EmptyDigitalAxis());

            Assert.Equal(double.NaN, mapper.Map(DigitalSampleMapper.GetGroupSample(0)));
            var range = mapper.GetRelativeDataRange();
            Assert.Equal(range.Minimum, range.Maximum);
        }
    }
}
