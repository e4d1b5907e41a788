/*
 * Checks how a value formatter string is split into kind, format and short format and written
 * back, covering the cases where the kind or the short format is absent. A colon only marks a kind
 * when it comes before the ">>" separator. It also checks that WithFormat and WithMode return a
 * new formatter rather than changing the one they are called on. Formatters compare by value. A
 * time formatter's mode and its kind string map onto each other.
 */
using NationalInstruments.PanelCommon.SourceModel;
using Xunit;

namespace NationalInstruments.PanelCommon.Tests
{
    // The value formatters that panel controls save as "Kind:Format>>ShortFormat" strings.
    public class ValueFormatterTests
    {
        [Fact]
        public void InvariantStringSplitsIntoKindFormatAndShortFormatAndRoundTrips()
        {
            // The text before the first colon is the kind, and the text after ">>" is the short
            // format, so "Numeric:%.3f>>%.1f" gives Numeric, %.3f and %.1f.
            var formatter = SMValueFormatter.GetFormatterFromInvariantString("Numeric:%.3f>>%.1f");

            Assert.Equal("Numeric", formatter.Kind);
            Assert.Equal("%.3f", formatter.Format);
            Assert.Equal("%.1f", formatter.ShortFormat);
            Assert.Equal("Numeric:%.3f>>%.1f", formatter.AsInvariantString);
        }

        [Fact]
        public void InvariantStringWithoutKindOrShortFormatKeepsOnlyTheFormat()
        {
            // With neither separator, the whole string is the format and both the kind and the
            // short format stay empty.
            var formatter = SMValueFormatter.GetFormatterFromInvariantString("%g");

            Assert.Equal(string.Empty, formatter.Kind);
            Assert.Equal("%g", formatter.Format);
            Assert.Equal(string.Empty, formatter.ShortFormat);
            Assert.Equal("%g", formatter.AsInvariantString);
        }

        [Fact]
        public void InvariantStringWithoutKindWhoseShortFormatHoldsAColonRoundTrips()
        {
            // The colon here comes after ">>", so it belongs to the short format "%H:%M" and
            // doesn't start a kind.
            var formatter = SMValueFormatter.GetFormatterFromInvariantString("%H>>%H:%M");

            Assert.Equal(string.Empty, formatter.Kind);
            Assert.Equal("%H", formatter.Format);
            Assert.Equal("%H:%M", formatter.ShortFormat);
            Assert.Equal("%H>>%H:%M", formatter.AsInvariantString);
        }

        [Fact]
        public void EmptyInvariantStringGivesTheDefaultFormatter()
        {
            // An empty string parses to the default formatter, which also writes back as empty.
            var formatter = SMValueFormatter.GetFormatterFromInvariantString(string.Empty);

            Assert.True(formatter.IsDefault);
            Assert.Equal(string.Empty, formatter.AsInvariantString);
        }

        [Fact]
        public void WithFormatChangesOnlyTheFormatAndLeavesTheOriginal()
        {
            // The short format is passed with its leading ">>"; the test shows ShortFormat drops
            // it, and the last assert shows this formatter equals one built from plain "%.1f".
            var original = new SMValueFormatter("Numeric", "%.3f", ">>%.1f");

            var changed = original.WithFormat("%.5f");

            Assert.Equal("%.1f", original.ShortFormat);
            Assert.Equal("Numeric:%.5f>>%.1f", changed.AsInvariantString);
            // Formatters compare by value, so the new format alone makes them unequal while an
            // identical rebuild is equal.
            Assert.NotEqual(original, changed);
            Assert.Equal(original, new SMValueFormatter("Numeric", "%.3f", "%.1f"));
        }

        [Fact]
        public void TimeFormatterModeIsWrittenAsItsKind()
        {
            // WithMode(Relative) stores the mode as the kind string "LVRelativeTime" and keeps the
            // default's 3 fractional seconds and ExpandStandardFormats.
            var relative = SMTimeValueFormatter.Default.WithMode(SMTimeValueFormatterMode.Relative);

            Assert.Equal("LVRelativeTime", relative.Kind);
            Assert.Equal(SMTimeValueFormatterMode.Relative, relative.Mode);
            Assert.Equal(3, relative.FractionalSeconds);
            Assert.True(relative.ExpandStandardFormats);
            // KindToMode goes the other way: "LVTime" gives Absolute, and a non-time kind such as
            // "Numeric" gives Regular.
            Assert.Equal(SMTimeValueFormatterMode.Absolute, SMTimeValueFormatter.KindToMode("LVTime"));
            Assert.Equal(SMTimeValueFormatterMode.Regular, SMTimeValueFormatter.KindToMode("Numeric"));
        }

        [Fact]
        public void TimeFormattersThatDifferOnlyInModeAreNotEqual()
        {
            var relative = SMTimeValueFormatter.Default.WithMode(SMTimeValueFormatterMode.Relative);
            var absolute = SMTimeValueFormatter.Default.WithMode(SMTimeValueFormatterMode.Absolute);

            Assert.NotEqual(relative, absolute);
            Assert.Equal(relative, SMTimeValueFormatter.Default.WithMode(SMTimeValueFormatterMode.Relative));
        }
    }
}
