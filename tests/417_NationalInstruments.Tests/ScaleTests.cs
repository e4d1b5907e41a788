/*
 * Exercises the property checks of axes (range, log base, mode, position), axis cloning, the error
 * bands computed by XY and complex error modes, and Range's union, containment and equality. The
 * validation tests also confirm that a refused assignment leaves the earlier value in place.
 */
using System;
using NationalInstruments.UI;
using Xunit;

namespace NationalInstruments.Tests
{
	// The scale and axis rules of the axes the graphs plot on, and the error-band arithmetic of the plots.
	public class ScaleTests
	{
		[Fact]
		public void AxisRangeRefusesEmptyAndOpenRangesAndKeepsAGoodOne()
		{
			XAxis axis = new XAxis();
			axis.Range = new Range(-5, 20);
			Assert.Equal(new Range(-5, 20), axis.Range);
			Assert.Equal(25, axis.Range.Interval);
			// Empty ranges, infinite ends and null are all refused with argument exceptions.
			Assert.ThrowsAny<ArgumentException>(() => axis.Range = Range.Empty);
			Assert.ThrowsAny<ArgumentException>(() => axis.Range = new Range(double.NegativeInfinity, 1));
			Assert.ThrowsAny<ArgumentNullException>(() => axis.Range = null);
			Assert.Equal(new Range(-5, 20), axis.Range);
		}

		[Fact]
		public void LogBaseMustGiveALogarithm()
		{
			YAxis axis = new YAxis();
			axis.LogBase = 2;
			Assert.Equal(2, axis.LogBase);
			// Bases 1, 0 and NaN give no usable logarithm and are refused.
			Assert.ThrowsAny<ArgumentException>(() => axis.LogBase = 1);
			Assert.ThrowsAny<ArgumentException>(() => axis.LogBase = 0);
			Assert.ThrowsAny<ArgumentException>(() => axis.LogBase = double.NaN);
		}

		[Fact]
		public void AxisModeAndPositionRefuseUndefinedValues()
		{
			XAxis axis = new XAxis();
			axis.Mode = AxisMode.StripChart;
			Assert.Equal(AxisMode.StripChart, axis.Mode);
			// 42 is not a defined member of either enum, so the cast value must be refused.
			Assert.ThrowsAny<ArgumentException>(() => axis.Mode = (AxisMode)42);
			Assert.ThrowsAny<ArgumentException>(() => axis.Position = (XAxisPosition)42);
		}

		[Fact]
		public void CloneCopiesTheRangeAndItsOwnCustomDivisions()
		{
			YAxis axis = new YAxis();
			axis.Range = new Range(1, 3);
			axis.CustomDivisions.Add(new AxisCustomDivision(2, "two"));
			YAxis copy = (YAxis)axis.Clone();
			Assert.Equal(new Range(1, 3), copy.Range);
			Assert.Single(copy.CustomDivisions);
			Assert.Equal("two", copy.CustomDivisions[0].Text);
			// NotSame: the clone gets its own custom division objects, so editing the copy's
			// divisions does not change the original's.
			Assert.NotSame(axis.CustomDivisions[0], copy.CustomDivisions[0]);
		}

		[Fact]
		public void ErrorModesWorkOutBandsFromTheData()
		{
			double[] high, low;
			XYErrorDataArgs args = new XYErrorDataArgs(XYDataType.YData, new double[] { 0, 1 }, new double[] { 50, -20 });
			// Percent of each y value: 10% of 50 is 5 and of -20 is -2 for the upper band, 20%
			// gives 10 and -4 for the lower band; the sign of the data is kept.
			XYErrorDataMode.CreatePercentErrorMode(10, 20).GetErrorData(args, out high, out low);
			Assert.Equal(new double[] { 5, -2 }, high);
			Assert.Equal(new double[] { 10, -4 }, low);
			// A negative constant is used by its magnitude, giving 3 on both sides of each point.
			XYErrorDataMode.CreateConstantErrorMode(-3).GetErrorData(args, out high, out low);
			Assert.Equal(new double[] { 3, 3 }, high);
			Assert.Equal(new double[] { 3, 3 }, low);

			ComplexErrorDataArgs complexArgs = new ComplexErrorDataArgs(ComplexDataType.ImaginaryData, new[] { new ComplexDouble(1, 40), new ComplexDouble(2, -10) });
			// ImaginaryData takes the imaginary parts 40 and -10; 50% of them gives 20 and -5 on
			// both sides.
			ComplexErrorDataMode.CreatePercentErrorMode(50).GetErrorData(complexArgs, out high, out low);
			Assert.Equal(new double[] { 20, -5 }, high);
			Assert.Equal(new double[] { 20, -5 }, low);
		}

		[Fact]
		public void RangeUnionAndContainment()
		{
			// The union also covers the gap 2..5, so 3 is contained though neither input holds it.
			Range union = Range.Union(new Range(0, 2), new Range(5, 7));
			Assert.Equal(new Range(0, 7), union);
			Assert.True(union.Contains(3));
			Assert.False(union.Contains(7.5));
			Assert.True(union.Contains(new Range(1, 6)));
		}

		[Fact]
		public void EqualRangesAreOneKeyInASet()
		{
			// Equal ranges must hash alike: the range built by Union matches the stored one, and
			// adding an equal range returns false.
			System.Collections.Generic.HashSet<Range> ranges = new System.Collections.Generic.HashSet<Range> { new Range(0, 7) };
			Assert.Contains(Range.Union(new Range(0, 2), new Range(5, 7)), ranges);
			Assert.False(ranges.Add(new Range(0, 7)));
		}
	}
}
