using System.Linq;
using System.Text;
using NationalInstruments.TextCode.SourceModel;
using NationalInstruments.TextCode.Text;
using Xunit;

namespace NationalInstruments.TextCode.Tests
{
    /// <summary>
    /// A text-code file is decoded by the byte-order mark it starts with, and the parsed ranges of its text are found by
    /// offset.
    /// </summary>
    public class TextCodeDocumentTests
    {
        [Fact]
        public void AFileWithABigEndianUtf32MarkIsDecodedAsBigEndian()
        {
            var utf32BigEndian = new UTF32Encoding(true, true);
            var buffer = utf32BigEndian.GetPreamble().Concat(utf32BigEndian.GetBytes("x = 1")).ToArray();

            var encoding = TextCodeDefinition.GetFileEncoding(buffer, out var byteOrderMarkLength);

            Assert.Equal("x = 1", encoding.GetString(buffer, byteOrderMarkLength, buffer.Length - byteOrderMarkLength));
        }

        [Fact]
        public void RangesThatStartAtTheSameOffsetAreAllFoundThere()
        {
            var ranges = new TextOffsetRangeCollection<TextCodeSemanticRange>();
            ranges.Add(new TextCodeSemanticRange(4, 9, null));
            ranges.Add(new TextCodeSemanticRange(4, 7, null));
            ranges.Add(new TextCodeSemanticRange(4, 5, null));

            Assert.Equal(3, ranges.IntersectingRanges(4, 4).Count());
        }
    }
}
