/*
 * Custom data blobs are built byte by byte and read back through VBCustomData, and the rejection
 * of bad input is checked. A blob is a 4-byte header, then a 4-byte text length and the ASCII
 * text, a 4-byte float count and the 4-byte floats, and a 4-byte byte count and the bytes, all in
 * BitConverter's machine byte order. The tests cover a full round trip, a rejected header,
 * truncation in each section, empty input, and indexing an empty CVI_Array.
 */
using System;
using System.Collections.Generic;
using System.Text;
using NationalInstruments.Vision;
using NationalInstruments.Vision.Analysis;
using Xunit;

namespace NationalInstruments.Vision.Analysis.Tests
{
    /// <summary>Reading the custom data blob that the vision files carry (header, text, floats, bytes).</summary>
    public class ResultParsingTests
    {
        /// <summary>
        /// Lays out each section as a length or count followed by its data. For "abc", one float
        /// and two bytes that is 4+4+3+4+4+4+2 = 25 bytes.
        /// </summary>
        private static byte[] Blob(uint header, string text, float[] numbers, byte[] bytes)
        {
            var data = new List<byte>();
            data.AddRange(BitConverter.GetBytes(header));
            data.AddRange(BitConverter.GetBytes((uint)text.Length));
            data.AddRange(Encoding.ASCII.GetBytes(text));
            data.AddRange(BitConverter.GetBytes((uint)numbers.Length));
            foreach (float n in numbers)
            {
                data.AddRange(BitConverter.GetBytes(n));
            }
            data.AddRange(BitConverter.GetBytes((uint)bytes.Length));
            data.AddRange(bytes);
            return data.ToArray();
        }

        [Fact]
        public void ABlobIsReadIntoItsTextNumbersAndBytes()
        {
            var data = new VBCustomData(Blob(1, "label", new[] { 1.5f, -2f }, new byte[] { 7, 8, 9 }));

            Assert.Equal("label", data.Text);
            Assert.Equal(new[] { 1.5f, -2f }, data.Numeric);
            Assert.Equal(new byte[] { 7, 8, 9 }, data.Byte);
        }

        [Fact]
        public void AHeaderAboveTheKnownVersionIsRejected()
        {
            // This header value is refused with CVI_BAD_HEADER, while a header of 1 is accepted
            // above.
            var e = Assert.Throws<VisionException>(() => new VBCustomData(Blob(459009, "x", new float[0], new byte[0])));

            Assert.Equal(ErrorCode.CVI_BAD_HEADER, e.VisionErrorCode);
        }

        [Fact]
        public void ABlobCutShortInAnySectionIsCorrupt()
        {
            byte[] whole = Blob(1, "abc", new[] { 3f }, new byte[] { 1, 2 });

            // In the 25-byte blob, 7 stops inside the text length, 14 inside the float count, 18
            // inside the float, and 24 one byte short of the last data byte. Each cut must give
            // CVI_VBDATA_CORRUPT.
            foreach (int length in new[] { 7, 14, 18, whole.Length - 1 })
            {
                var cut = new byte[length];
                Array.Copy(whole, cut, length);
                var e = Assert.Throws<VisionException>(() => new VBCustomData(cut));
                Assert.Equal(ErrorCode.CVI_VBDATA_CORRUPT, e.VisionErrorCode);
            }
        }

        [Fact]
        public void AnEmptyBlobLeavesTheDataUnset()
        {
            // Empty input is not treated as corrupt: nothing is thrown, and Text and Numeric stay
            // null.
            var data = new VBCustomData(new byte[0]);

            Assert.Null(data.Text);
            Assert.Null(data.Numeric);
        }

        [Fact]
        public void ANativeArrayWithoutElementsRejectsEveryIndex()
        {
            var array = new CVI_Array<int>();

            // A default CVI_Array has no elements, so even index 0 raises
            // IndexOutOfRangeException.
            Assert.Throws<IndexOutOfRangeException>(() => array.Item(0));
        }
    }
}
