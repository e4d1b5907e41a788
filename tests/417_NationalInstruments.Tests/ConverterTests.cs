/*
 * Checks the type converters that TypeDescriptor finds for the library's style, mode, generator
 * and alignment types, by writing values to text and reading text back. Each test gets its
 * converter from TypeDescriptor.GetConverter and compares the result with fixed strings such as
 * "Line: 45" or "FixedSet: Light", so any change to a converter's text format breaks these
 * expectations. Several calls pass the invariant culture explicitly while others use the
 * culture-less overloads, and one test switches the thread culture to German for its duration.
 */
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
			// Reading "Line: 30" and writing it again must give the same text, so parsing and
			// formatting agree on the "Name: value" form.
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
			// Assert.Same: reading a name gives back the shared static generator instance, not a
			// new object equal to it.
			Assert.Same(FixedSetColorGenerator.Dark, converter.ConvertFromString("FixedSet: Dark"));
			Assert.Equal("FixedSet: Light", converter.ConvertToString(FixedSetColorGenerator.Light));
			// A prefix other than FixedSet is refused with FormatException rather than falling
			// back to some default generator.
			Assert.Throws<System.FormatException>(() => converter.ConvertFromString("Other: Dark"));
		}

		[Fact]
		public void ModesAreReadFromTextWithoutACulture()
		{
			// Leading and trailing spaces and lower case are accepted when reading the mode name.
			Assert.Equal(AnalogWaveformPlotScaleMode.Raw, TypeDescriptor.GetConverter(typeof(AnalogWaveformPlotScaleMode)).ConvertFromString(" raw "));
			TypeConverter converter = TypeDescriptor.GetConverter(typeof(XYErrorDataMode));
			Assert.Equal("Constant: 2", converter.ConvertToString(null, CultureInfo.InvariantCulture, converter.ConvertFromString("Constant: 2")));
		}

		[Fact]
		public void CaptionAlignmentRoundTripsInTheGivenCulture()
		{
			TypeConverter converter = TypeDescriptor.GetConverter(typeof(AnnotationCaptionAlignment));
			CultureInfo current = System.Threading.Thread.CurrentThread.CurrentCulture;
			// German culture writes 1.5 as "1,5"; with it as the thread culture, the "1.5"
			// expected below shows that the invariant culture passed to the converter, not the
			// thread's, decides the decimal separator.
			System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				string text = converter.ConvertToString(null, CultureInfo.InvariantCulture, new AnnotationCaptionAlignment(BoundsAlignment.TopLeft, 1.5f, 0));
				Assert.Equal("TopLeft, 1.5, 0", text);
				AnnotationCaptionAlignment read = (AnnotationCaptionAlignment)converter.ConvertFromString(null, CultureInfo.InvariantCulture, text);
				Assert.Equal(1.5f, read.XOffset);
			}
			finally
			{
				// Restored in finally so a failing assertion does not leave later tests running in
				// the German culture.
				System.Threading.Thread.CurrentThread.CurrentCulture = current;
			}
		}
	}
}
