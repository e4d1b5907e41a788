using System.ComponentModel;
using System.Linq;
using NationalInstruments.Controls.Internal;
using Xunit;

namespace NationalInstruments.Controls.LabVIEW.Tests
{
    /// <summary>
    /// The string control's escaped display: whitespace, backslashes and control characters are shown as backslash
    /// codes and read back; a hexadecimal code takes one or two upper-case digits, a code above 7F reads as '?', an
    /// unknown code drops its backslash, and a trailing backslash is kept.
    /// </summary>
    public class EscapedTextDisplayTests
    {
        [Fact]
        public void SpecialAndControlCharactersAreShownAsCodesAndReadBack()
        {
            string text = "a b\t\\\n\r\b\f" + (char)1 + (char)127 + "z";
            string shown = TextDisplayMode.Escaped.Format(text);

            Assert.Equal(@"a\sb\t\\\n\r\b\f\01\7Fz", shown);
            Assert.Equal(text, TextDisplayMode.Escaped.Parse(shown));
            Assert.Equal(text, TextDisplayMode.Default.Parse(TextDisplayMode.Default.Format(text)));
        }

        [Fact]
        public void HexadecimalCodesTakeOneOrTwoUpperCaseDigitsAndOtherCodesDropTheirBackslash()
        {
            Assert.Equal("A\u0007x", TextDisplayMode.Escaped.Parse(@"\41\7x"));
            Assert.Equal("\0a", TextDisplayMode.Escaped.Parse(@"\0a"));
            Assert.Equal("?", TextDisplayMode.Escaped.Parse(@"\FF"));
            Assert.Equal("q", TextDisplayMode.Escaped.Parse(@"\q"));
            Assert.Equal("abc\\", TextDisplayMode.Escaped.Parse("abc\\"));
            Assert.Null(TextDisplayMode.Escaped.Parse(null));
        }
    }

    /// <summary>
    /// The byte viewer's text: bytes shown as upper-case hexadecimal digits in groups separated by a space, typed digits
    /// read back into bytes (a last digit without its pair is the high half of a byte, anything else is dropped), the
    /// caret kept on the same digit when the text is grouped again, and the bytes shown as characters beside them.
    /// </summary>
    public class ByteViewerTextTests
    {
        [Fact]
        public void BytesAreShownInGroupsOfDigitsAndTypedDigitsAreReadBack()
        {
            var bytes = new byte[] { 0xAB, 0x01, 0xEF };
            Assert.Equal("AB01 EF", ByteViewerInteractor.FormatBytes(bytes, 4));
            Assert.Equal("AB 01 EF", ByteViewerInteractor.FormatBytes(bytes, 2));

            Assert.Equal(bytes, ByteViewerInteractor.ParseDigits(ByteViewerInteractor.GetDigits("ab01 ef")));
            Assert.Equal(new byte[] { 0x12, 0x30 }, ByteViewerInteractor.ParseDigits(ByteViewerInteractor.GetDigits("12 3x")));
            Assert.Equal("AB.z", ByteViewerInteractor.TranslateBytes(new byte[] { 0x41, 0x42, 0x0A, 0x7A }));
        }

        [Fact]
        public void TheCaretStaysOnTheSameDigitWhenTheTextIsGroupedAgain()
        {
            // "AB01 EF|" has 6 digits before the caret; grouped by 2 the caret goes after "EF" again.
            int digit = ByteViewerInteractor.TextIndexToDigitIndex("AB01 EF", 7);
            Assert.Equal(6, digit);
            Assert.Equal(8, ByteViewerInteractor.DigitIndexToTextIndex(digit, 2));

            // A caret at the end of a group stays before the separator; one digit on, it is after it.
            Assert.Equal(4, ByteViewerInteractor.DigitIndexToTextIndex(4, 4));
            Assert.Equal(6, ByteViewerInteractor.DigitIndexToTextIndex(5, 4));
        }
    }

    /// <summary>
    /// The text forms that markup gives a cursor's value and a file filter's extensions, through the converters their
    /// types and properties name.
    /// </summary>
    public class MarkupTextTests
    {
        [Fact]
        public void ACursorValueAndFilterExtensionsAreReadFromTheirMarkupText()
        {
            var cursorValue = (CursorValue)TypeDescriptor.GetConverter(typeof(CursorValue)).ConvertFromInvariantString("1.5, 2");
            Assert.Equal(new object[] { 1.5, 2.0 }, cursorValue.List.Cast<object>());
            Assert.Equal("1.5, 2", TypeDescriptor.GetConverter(typeof(CursorValue)).ConvertToInvariantString(cursorValue));

            var extensions = TypeDescriptor.GetProperties(typeof(FileDialogFilter))["Extensions"].Converter.ConvertFromInvariantString("*.txt; *.csv");
            Assert.Equal(new[] { "*.txt", "*.csv" }, extensions);
        }
    }
}
