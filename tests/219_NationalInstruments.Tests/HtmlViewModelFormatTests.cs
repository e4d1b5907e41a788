/*
 * Builds a fresh slider and a fresh numeric text box, wraps each in its view model, and asks
 * GetFormatsSupported for a floating-point type and an integer type.
 */
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.HtmlControls.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using Xunit;

namespace NationalInstruments.HtmlControls.Tests
{
    // The number formats that the HTML numeric view models offer in their format menu.
    public class HtmlViewModelFormatTests
    {
        [Fact]
        public void TheSliderOffersSignificantDigitsForFloatingPointOnly()
        {
            var viewModel = new HtmlSliderViewModel(HtmlSliderModel.Create(ElementCreateInfo.ForNew));

            // Comparing arrays with Equal checks the order of the formats as well as which formats
            // are offered.
            Assert.Equal(new[] { NumericDisplayFormat.Decimal, NumericDisplayFormat.SignificantDigits }, viewModel.GetFormatsSupported(PFTypes.Double).ToArray());
            Assert.Equal(new[] { NumericDisplayFormat.Decimal }, viewModel.GetFormatsSupported(PFTypes.Int32).ToArray());
        }

        [Fact]
        public void TheNumericTextBoxOffersRadixFormatsForIntegersOnly()
        {
            var viewModel = new HtmlNumericTextBoxViewModel(HtmlNumericTextBoxModel.Create(ElementCreateInfo.ForNew));

            // For a double the text box offers exactly these two formats, in this order.
            Assert.Equal(new[] { NumericDisplayFormat.FloatingPoint, NumericDisplayFormat.Scientific }, viewModel.GetFormatsSupported(PFTypes.Double).ToArray());
            // For the unsigned byte only the presence of hexadecimal is checked, not the whole
            // list.
            Assert.Contains(NumericDisplayFormat.Hexadecimal, viewModel.GetFormatsSupported(PFTypes.UInt8));
        }
    }
}
