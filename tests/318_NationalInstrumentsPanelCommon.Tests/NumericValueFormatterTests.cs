/*
 * Exercises the numeric value formatter model from four sides. The first is the format suffix it
 * derives from its digit settings, and the second is the radix its display format maps to. The
 * third is the round trip between a model and its stored string through the generator and the
 * parser. The last is the view string derived from a model together with a numeric's data type.
 * TestNumeric is a minimal numeric whose formatter is parsed from its stored string or else is the
 * default one, so in-place changes and the view formatter can be checked without a real control.
 */
using System;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.SourceModel;
using Xunit;

namespace NationalInstruments.PanelCommon.Tests
{
    // How a numeric's value formatter writes its digits and which radix its display format stands for.
    public class NumericValueFormatterTests
    {
        /// <summary>
        /// Digits of precision write that many zeros after the point (0 gives "0" with no point),
        /// while significant digits use a G specifier clamped to at least one, so 0 becomes G1.
        /// </summary>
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

        /// <summary>
        /// Hexadecimal, binary and decimal each map to their radix; scientific maps to None.
        /// </summary>
        [Theory]
        [InlineData(NumericDisplayFormat.Hexadecimal, SMRadixBase.Hexadecimal)]
        [InlineData(NumericDisplayFormat.Binary, SMRadixBase.Binary)]
        [InlineData(NumericDisplayFormat.Decimal, SMRadixBase.Decimal)]
        [InlineData(NumericDisplayFormat.Scientific, SMRadixBase.None)]
        public void OnlyTheRadixFormatsStandForARadix(NumericDisplayFormat format, SMRadixBase radix)
        {
            Assert.Equal(radix, new NumericValueFormatterModel { DisplayFormat = format }.GetRadixFromDisplayFormat());
        }

        [Fact]
        public void TheStoredStringOfEachDisplayFormatReadsBackAsTheSameFormatter()
        {
            // Each pair is a stored string and the model it must both be generated from and parse
            // back to. The first, for example, combines floating point, 2 digits of precision, a
            // thousands separator, a field width of 10 and a forced sign into LV:{0,10:+N2}.
            var formatters = new[]
            {
                Tuple.Create("LV:{0,10:+N2}", new NumericValueFormatterModel { DisplayFormat = NumericDisplayFormat.FloatingPoint, DigitDisplayType = DigitDisplayType.DigitsOfPrecision, Digits = 2, ShowThousandsSeparator = true, MinimumFieldWidth = 10, AlwaysShowSign = true }),
                Tuple.Create("LV:#,0.000", new NumericValueFormatterModel { DigitDisplayType = DigitDisplayType.DigitsOfPrecision, Digits = 3, ShowThousandsSeparator = true }),
                Tuple.Create("LVSI:G4", new NumericValueFormatterModel { DisplayFormat = NumericDisplayFormat.SystemInternational, Digits = 4 }),
                Tuple.Create("LV:e5", new NumericValueFormatterModel { DisplayFormat = NumericDisplayFormat.Exponential, DigitDisplayType = DigitDisplayType.DigitsOfPrecision, Digits = 5 }),
                Tuple.Create("Hexadecimal, Lowercase", new NumericValueFormatterModel { DisplayFormat = NumericDisplayFormat.Hexadecimal }),
            };

            foreach (var formatter in formatters)
            {
                // Both directions are checked: generation must give exactly the string, and
                // parsing it must succeed.
                Assert.Equal(formatter.Item1, NumericValueFormatterModelGenerator.Generate(formatter.Item2));
                Assert.True(NumericValueFormatterParser.TryParse(formatter.Item1, out var parsed));
                // Compares field by field through Fields, so the check rests only on the six
                // settings listed there.
                Assert.Equal(Fields(formatter.Item2), Fields(parsed));
            }
        }

        [Fact]
        public void AStringThatIsNoNumericFormatterIsRefusedAndOneThatIsIsChangedInPlace()
        {
            // Null, empty, an unsupported specifier, a zero field width, a time format and radix
            // base 3 are all refused.
            foreach (var text in new[] { null, "", "LV:X2", "LV:{0,0:G6}", "LVAbsoluteTime:HH:mm", "Radix: 3, Lowercase" })
            {
                Assert.False(NumericValueFormatterParser.TryParse(text, out var parsed));
                // A refusal also leaves the out value null.
                Assert.Null(parsed);
            }

            // A string that reads is changed and written back (the fallback for one that doesn't builds a WPF radix
            // formatter, which Mono can't load).
            var numeric = new TestNumeric();
            // The stored string is parsed, the delegate raises digits from 2 to 4, and the result
            // is written back, keeping the width of 8 and the F specifier.
            numeric.ApplyNumericValueFormatterChange("LV:{0,8:F2}", formatter => formatter.Digits = 4);
            Assert.Equal("LV:{0,8:F4}", numeric.ValueFormatter);
        }

        [Fact]
        public void TheViewFormatsByTheNumericsTypeAndAnHtmlPanelGetsTheStoredForm()
        {
            var hex = new NumericValueFormatterModel { DisplayFormat = NumericDisplayFormat.Hexadecimal };
            var signed = new NumericValueFormatterModel { DigitDisplayType = DigitDisplayType.DigitsOfPrecision, Digits = 2, AlwaysShowSign = true };
            var fixedPoint = SolvaNia.Factory.MakeSignedFixedPoint(8, 4);

            // Hexadecimal keeps its radix form for Int32, but for Double the view falls back to
            // LV:G6.
            Assert.Equal("Hexadecimal, Lowercase", NumericValueFormatterViewGenerator.Generate(hex, SolvaNia.Int32, false));
            Assert.Equal("LV:G6", NumericValueFormatterViewGenerator.Generate(hex, SolvaNia.Double, false));
            // With false, the forced sign expands into positive, negative and zero sections; with
            // true (the HTML panel form) only the single stored section comes back.
            Assert.Equal("LV:+0.00;-0.00;0.00", NumericValueFormatterViewGenerator.Generate(signed, SolvaNia.Double, false));
            // A fixed-point type of 8 bits with 4 integer bits gets its own prefix in front of the
            // radix form.
            Assert.Equal("LVFXPFXP_8_4>>Hexadecimal, Lowercase:G6", NumericValueFormatterViewGenerator.Generate(hex, fixedPoint, false));
            Assert.Equal("LV:+0.00", NumericValueFormatterViewGenerator.Generate(signed, SolvaNia.Double, true));
            // An empty stored string fails to parse, so the default formatter of a Double numeric
            // is viewed, giving LV:G6.
            Assert.Equal("LV:G6", new TestNumeric().GetViewNumericValueFormatter());
        }

        /// <summary>
        /// Packs the compared settings into a tuple, whose equality is member by member.
        /// </summary>
        private static object Fields(NumericValueFormatterModel formatter) => Tuple.Create(formatter.DisplayFormat, formatter.DigitDisplayType,
            formatter.Digits, formatter.AlwaysShowSign, formatter.MinimumFieldWidth, formatter.ShowThousandsSeparator);

        /// <summary>A numeric that reads its formatter from its stored string, or its default formatter.</summary>
        private sealed class TestNumeric : INumericModel
        {
            /// <summary>
            /// The view formatter formats by this type, so a Double numeric gets floating-point
            /// forms.
            /// </summary>
            public ValriTor ModelType { get; set; } = SolvaNia.Double;

            public SMVisibility RadixVisibility { get; set; }

            public RadixBase Radix { get; set; }

            public string UnitAnnotation { get; set; }

            /// <summary>
            /// An empty string never parses, so NumericValueFormatter falls back to the default
            /// formatter.
            /// </summary>
            public string ValueFormatter { get; set; } = string.Empty;

            public NumericValueFormatterModel NumericValueFormatter =>
                NumericValueFormatterParser.TryParse(ValueFormatter, out var parsed) ? parsed : this.GetDefaultValueFormatter();

            public bool CanShowRadix => false;

            public bool CanShowUnitAnnotation => false;
        }
    }
}
