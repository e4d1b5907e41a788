using System.ComponentModel;
using System.Globalization;
using NationalInstruments.UI;
using Xunit;

namespace NationalInstruments.Tests
{
	// The designer converters: the text each style, mode and generator is written as, and read back from.
	public class ConverterTests
	{
		[Fact]
		public void ShapeStylesRoundTripThroughTheirText()
		{
			TypeConverter converter = TypeDescriptor.GetConverter(typeof(ShapeStyle));
			Assert.Equal("Line: 45", converter.ConvertToString(null, CultureInfo.InvariantCulture, ShapeStyle.CreateLine(45)));
			Assert.Equal("Arc: 10, 90", converter.ConvertToString(null, CultureInfo.InvariantCulture, ShapeStyle.CreateArc(new Arc(10, 90))));
			Assert.Equal("Oval", converter.ConvertToString(null, CultureInfo.InvariantCulture, ShapeStyle.Oval));
			ShapeStyle line = (ShapeStyle)converter.ConvertFromString(null, CultureInfo.InvariantCulture, "Line: 30");
			Assert.Equal("Line: 30", converter.ConvertToString(null, CultureInfo.InvariantCulture, line));
		}

		[Fact]
		public void PlotArrowModesWriteTheirArrowCount()
		{
			TypeConverter converter = TypeDescriptor.GetConverter(typeof(PlotArrowDisplayMode));
			Assert.Equal("Fixed: 3", converter.ConvertToString(null, CultureInfo.InvariantCulture, PlotArrowDisplayMode.CreateFixedMode(3)));
			Assert.Equal("Automatic", converter.ConvertToString(null, CultureInfo.InvariantCulture, PlotArrowDisplayMode.CreateAutomaticMode()));
			Assert.Equal("None", converter.ConvertToString(null, CultureInfo.InvariantCulture, PlotArrowDisplayMode.CreateNoneMode()));
		}

		[Fact]
		public void ColorGeneratorsAreReadByName()
		{
			TypeConverter converter = TypeDescriptor.GetConverter(typeof(ColorGenerator));
			Assert.Same(FixedSetColorGenerator.Dark, converter.ConvertFromString("FixedSet: Dark"));
			Assert.Equal("FixedSet: Light", converter.ConvertToString(FixedSetColorGenerator.Light));
			Assert.Throws<System.FormatException>(() => converter.ConvertFromString("Other: Dark"));
		}
	}
}
