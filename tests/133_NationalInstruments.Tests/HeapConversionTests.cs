using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Core;
using Xunit;

namespace NationalInstruments.Conversion.Tests
{
    // The heap objects' own rules that a converted panel or connector pane shows.
    public class HeapConversionTests
    {
        // A graph axis format whose text ends in a literal percent sign converts to the default format.
        [Fact]
        public void AnAxisFormatEndingInALiteralPercentTakesTheDefaultFormat()
        {
            Assert.Equal(AxisFormatStringConverter.ConvertDisplayFormat(false, string.Empty),
                AxisFormatStringConverter.ConvertDisplayFormat(false, "50%%"));
        }

        // Justify sets both the Right and the Center bit; justified text stays justified.
        [Fact]
        public void JustifiedTextStaysJustified()
        {
            Assert.Equal(SMTextAlignment.Justify, TextModes.Justify.GetTextAlignment());
        }

        // A vertical flip turns the pane upside down: the top terminal goes to the bottom and each column reverses.
        [Fact]
        public void AVerticalFlipSwapsTheTopAndBottomTerminals()
        {
            var order = new TerminalOrder(new byte[] { 0, 1, 2 }, new byte[] { 3, 4, 5 }, new byte[] { 6 }, new byte[] { 7 });

            var flipped = order.GetPermutedConnectorPane(ConnectorPanePatternPermutation.VerticalFlip);

            Assert.Equal(new byte[] { 7 }, flipped.TopIndexes);
            Assert.Equal(new byte[] { 6 }, flipped.BottomIndexes);
            Assert.Equal(new byte[] { 2, 1, 0 }, flipped.LeftIndexes);
        }

        // A string control taller than the new control's least height (several lines of text) keeps its height.
        [Fact]
        public void ATallStringControlKeepsItsHeight()
        {
            var control = Controls.SourceModel.StringControlModel.Create(SourceModel.ElementCreateInfo.ForNew);
            var coerce = typeof(StdString).GetMethod("CoerceBoundsToControlSizeLimits", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);

            var bounds = (SMRect)coerce.Invoke(new StdString(), new object[] { new SMRect(10, 20, 200, 80), control });

            Assert.Equal(80, bounds.Height);
        }
    }
}
