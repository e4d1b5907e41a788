using NationalInstruments.PanelCommon.SourceModel;
using Xunit;

namespace NationalInstruments.PanelCommon.Tests
{
    // How a numeric's value formatter writes its digits and which radix its display format stands for.
    public class NumericValueFormatterTests
    {
        [Theory]
        [InlineData(DigitDisplayType.DigitsOfPrecision, 3, "0.000")]
        [InlineData(DigitDisplayType.DigitsOfPrecision, 0, "0")]
        [InlineData(DigitDisplayType.SignificantDigits, 4, "G4")]
        [InlineData(DigitDisplayType.SignificantDigits, 0, "G1")]
        public void TheFormatSuffixWritesDigitsAfterThePointOrAtLeastOneSignificantDigit(DigitDisplayType type, int digits, string suffix)
        {
            var formatter = new NumericValueFormatterModel { DigitDisplayType = type, Digits = digits };

            Assert.Equal(suffix, formatter.GetFormatSuffix());
        }

        [Theory]
        [InlineData(NumericDisplayFormat.Hexadecimal, SMRadixBase.Hexadecimal)]
        [InlineData(NumericDisplayFormat.Binary, SMRadixBase.Binary)]
        [InlineData(NumericDisplayFormat.Decimal, SMRadixBase.Decimal)]
        [InlineData(NumericDisplayFormat.Scientific, SMRadixBase.None)]
        public void OnlyTheRadixFormatsStandForARadix(NumericDisplayFormat format, SMRadixBase radix)
        {
            Assert.Equal(radix, new NumericValueFormatterModel { DisplayFormat = format }.GetRadixFromDisplayFormat());
        }
    }
}
