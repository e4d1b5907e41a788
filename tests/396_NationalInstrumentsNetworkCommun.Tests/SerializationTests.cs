/*
 * These tests check the LittleEndian and BigEndian serializers, the sizes they predict, and the
 * LabVIEW error codes attached to their failures. They also check how StatusChain merges statuses
 * and carries them over the wire, and how AbsTime keeps dates and negative spans. Sizes are always
 * checked against the bytes actually written, because senders rely on SerializationSize to agree
 * with Serialize.
 */
using System;
using System.IO;
using Xunit;

namespace NationalInstruments.NetworkCommunication.LogosXT.DSC.Tests
{
    public class SerializationTests
    {
        [Fact]
        public void LogosStringsTakeAOneTwoOrFourBytePrefixAndComeBack()
        {
            // 5, 50 and 3000 characters are chosen to force the one-, two- and four-byte length
            // prefixes.
            foreach (int characters in new[] { 5, 50, 3000 })
            {
                string text = new string('q', characters);
                byte[] bytes = Streams.Write(w => LittleEndian.SerializeLogosString(text, w));
                Assert.Equal(LittleEndian.SerializationSizeForLogosString(text), bytes.Length);

                var reader = Streams.Reader(bytes);
                string back;
                LittleEndian.DeserializeLogosString(out back, reader);

                Assert.Equal(text, back);
                // The reader must stop exactly at the end of the string, so a following field
                // would be read from the right place.
                Assert.Equal(bytes.Length, reader.BaseStream.Position);
            }
            // The one-byte prefix for a five-character string has a fixed value, which this line
            // pins.
            Assert.Equal(0x52, Streams.Write(w => LittleEndian.SerializeLogosString("abcde", w))[0]);
            // An empty string is written as four zero bytes, not as a one-byte prefix.
            Assert.Equal(new byte[4], Streams.Write(w => LittleEndian.SerializeLogosString(string.Empty, w)));
        }

        [Fact]
        public void ShortStreamsAndNullArgumentsCarryTheirLabVIEWCodes()
        {
            string text;
            // A string prefix followed by too few bytes must raise EndOfStreamException tagged
            // with DeserializationError.
            var shortString = Assert.Throws<EndOfStreamException>(() => LittleEndian.DeserializeLogosString(out text, Streams.Reader(0x52, (byte)'a', 0, 0)));
            uint number;
            // Two bytes can't fill a four-byte uint.
            var shortNumber = Assert.Throws<EndOfStreamException>(() => BigEndian.Deserialize(out number, Streams.Reader(1, 2)));
            // A null writer raises ArgumentNullException with ParamName "stream", tagged with
            // InvalidArgument.
            var noStream = Assert.Throws<ArgumentNullException>(() => LittleEndian.Serialize(1, null));

            Assert.Equal(ErrorCodes.DeserializationError, shortString.GetLabVIEWErrorCode());
            Assert.Equal(ErrorCodes.DeserializationError, shortNumber.GetLabVIEWErrorCode());
            Assert.Equal(ErrorCodes.InvalidArgument, noStream.GetLabVIEWErrorCode());
            Assert.Equal("stream", noStream.ParamName);
        }

        [Fact]
        public void StringsSizeAsTheyAreWritten()
        {
            // The é makes the byte count differ from the character count in some encodings, so
            // both size helpers must count as their writers do.
            const string text = "h\u00e9llo";
            Assert.Equal(LittleEndian.SerializationSize(text), Streams.Write(w => LittleEndian.Serialize(text, w)).Length);
            Assert.Equal(LittleEndian.SerializationSizeForUtf16String(text), Streams.Write(w => LittleEndian.SerializeUtf16String(text, w)).Length);
            string back;
            LittleEndian.Deserialize(out back, Streams.Reader(Streams.Write(w => LittleEndian.Serialize(text, w))));
            Assert.Equal(text, back);
        }

        [Fact]
        public void BigEndianWritesTheMostSignificantByteFirst()
        {
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, Streams.Write(w => BigEndian.Serialize(0x01020304u, w)));
            ushort unsigned;
            BigEndian.Deserialize(out unsigned, Streams.Reader(0xFF, 0xFE));
            // 0xFF comes first and is read as the high byte, giving 0xFFFE.
            Assert.Equal(0xFFFE, unsigned);
            long signed;
            // The round trip of -2L checks that the sign survives the byte order.
            BigEndian.Deserialize(out signed, Streams.Reader(Streams.Write(w => BigEndian.Serialize(-2L, w))));
            Assert.Equal(-2L, signed);
        }

        [Fact]
        public void StatusMergeKeepsTheWorstAndTheUnsetStateAlwaysLoses()
        {
            var status = new StatusChain();
            // Merging success into an unset chain gives status 0, so the unset state never wins.
            status.Merge(new StatusChain(0));
            Assert.Equal(0, status.Status);
            // A positive status is a warning, and it replaces success.
            status.Merge(new StatusChain(5, "warning"));
            Assert.True(status.IsWarning);
            status.Merge(new StatusChain(-1, "error"));
            // Once an error is held, a later warning or success leaves both the status and the
            // message alone.
            status.Merge(new StatusChain(7, "later warning"));
            status.Merge(new StatusChain(0));
            Assert.Equal(-1, status.Status);
            Assert.Equal("error", status.Message);
            status.Merge(new StatusChain(-2, "other error"));
            // A later error does replace an earlier one, here -1 by -2.
            Assert.Equal(-2, status.Status);

            // A chain built from an exception takes the status code that exception maps to.
            Assert.Equal(unchecked((int)0x8ABC7033), new StatusChain(new BadTypeException("x")).Status);
        }

        [Fact]
        public void StatusGoesOverTheWireAndSkipsTheBlocksItReads()
        {
            var status = new StatusChain(-3, "ab");
            byte[] bytes = Streams.Write(status);
            Assert.Equal(14, status.SerializationSize);
            Assert.Equal(14, bytes.Length);

            // This stream is built by hand in the layout Deserialize reads. It holds the status
            // and the message, then a block count of 1, then one block of an int and a string,
            // then an unrelated trailing uint.
            var withBlock = Streams.Write(w =>
            {
                LittleEndian.Serialize(-3, w);
                LittleEndian.Serialize("ab", w);
                LittleEndian.Serialize(1u, w);
                LittleEndian.Serialize(9, w);
                LittleEndian.Serialize("block", w);
                LittleEndian.Serialize(0xABCDu, w);
            });
            var reader = Streams.Reader(withBlock);
            var back = new StatusChain();
            back.Deserialize(reader);
            uint after;
            LittleEndian.Deserialize(out after, reader);

            Assert.Equal(-3, back.Status);
            Assert.Equal("ab", back.Message);
            // Reading 0xABCD proves Deserialize consumed the whole block and stopped exactly at
            // its end.
            Assert.Equal(0xABCDu, after);
        }

        [Fact]
        public void AbsTimeKeepsDatesAndNegativeSpans()
        {
            // The 250 milliseconds check that fractional seconds survive both the DateTime
            // conversion and the wire.
            var date = new DateTime(2001, 2, 3, 4, 5, 6, 250, DateTimeKind.Utc);
            var time = new AbsTime(date);
            Assert.Equal(date, time.AsDateTime);
            var back = new AbsTime();
            back.Deserialize(Streams.Reader(Streams.Write(time)));
            Assert.Equal(time, back);

            var negative = new AbsTime(-1.25);
            Assert.True(negative.IsNegative);
            // -1.25 is held as the sign in IsNegative, whole Seconds of -1 and a positive Fraction
            // of 0.25.
            Assert.Equal(-1, negative.Seconds);
            Assert.Equal(0.25, negative.Fraction);
            Assert.Equal(-1.25, negative.AsSecondsSince1904);
            // The order runs MinValue, then negative times, then zero, then MaxValue.
            Assert.True(AbsTime.MinValue < negative && negative < new AbsTime(0) && new AbsTime(0) < AbsTime.MaxValue);
        }

        [Fact]
        public void AbsTimeKeepsMomentsJustBefore1904AndNegativeSpansUnderASecond()
        {
            // This moment is 1.25 seconds before the start of 1904, so it maps to -1.25 and back.
            var moment = new DateTime(1903, 12, 31, 23, 59, 58, 750, DateTimeKind.Utc);
            var time = new AbsTime(moment);
            Assert.Equal(-1.25, time.AsSecondsSince1904);
            Assert.Equal(moment, time.AsDateTime);

            var half = new AbsTime(-0.5);
            Assert.True(half.IsNegative);
            // A negative span of less than one second still reports IsNegative and keeps its
            // value.
            Assert.Equal(-0.5, half.AsSecondsSince1904);
        }
    }
}
