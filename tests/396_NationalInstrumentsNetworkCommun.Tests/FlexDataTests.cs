/*
 * These tests pin the FlexData wire format, its ordering and equality, how it reacts to malformed
 * packets, and how it refuses to be read as the wrong kind. Each packet is a four-byte
 * little-endian length that excludes itself, then a two-byte type word, then the value.
 * Streams.Write and Streams.Reader, defined with the VarData tests, turn values into byte arrays
 * and back.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace NationalInstruments.NetworkCommunication.LogosXT.DSC.Tests
{
    public class FlexDataTests
    {
        [Fact]
        public void APacketIsItsLengthTypeWordAndLittleEndianValue()
        {
            // The length prefix 6 covers the two type bytes plus the four value bytes. The integer
            // 0x01020304 follows them least significant byte first, as 4, 3, 2, 1.
            Assert.Equal(new byte[] { 6, 0, 0, 0, 0x00, 0x03, 4, 3, 2, 1 }, Streams.Write(new FlexData(0x01020304)));
            // A boolean value is one byte, so the prefix is 2 + 1 = 3.
            Assert.Equal(new byte[] { 3, 0, 0, 0, 0x02, 0x01, 0xFF }, Streams.Write(new FlexData(true)));
            // A UTF-16 vector counts characters, not bytes.
            byte[] wide = Streams.Write(new FlexData("abc", FlexDataType.Utf16String));
            // The prefix 12 is 2 type bytes, plus a 4-byte count of 3, plus 6 bytes for three
            // two-byte characters. Only the first 12 bytes are compared, which stops at the low
            // byte of 'a'.
            Assert.Equal(new byte[] { 12, 0, 0, 0, 0x00, 0x0A, 3, 0, 0, 0, (byte)'a', 0 }, wide.Take(12));
            // 16 is the 12 counted by the prefix plus the 4-byte prefix itself, and
            // SerializationSize must report the same figure.
            Assert.Equal(16, wide.Length);
            Assert.Equal(16, new FlexData("abc", FlexDataType.Utf16String).SerializationSize);
        }

        [Fact]
        public void ValuesOrderByTypeThenByNumberNotByBytes()
        {
            // -1 sorts below 1 even though its little-endian bytes start with 0xFF. So comparison
            // is by numeric value, not by the bytes.
            Assert.True(new FlexData(-1).CompareTo(new FlexData(1)) < 0);
            // Compared bytewise, 256 would start with 0 and sort below 1; numerically it sorts
            // above.
            Assert.True(new FlexData(256).CompareTo(new FlexData(1)) > 0);
            // A byte holding 200 sorts below the int 1, so the type is compared before the number.
            Assert.True(new FlexData((byte)200).CompareTo(new FlexData(1)) < 0);
            Assert.True(new FlexData("b", FlexDataType.AnsiString).CompareTo(new FlexData("a", FlexDataType.AnsiString)) > 0);

            var text = new FlexData("x", FlexDataType.Utf16String);
            // The copy constructor must produce a value that is equal and hashes the same. Without
            // this, FlexData would misbehave as a dictionary key.
            var copy = new FlexData(text);
            Assert.Equal(text, copy);
            Assert.Equal(text.GetHashCode(), copy.GetHashCode());
            // The same text under a different string type is a different value.
            Assert.NotEqual(text, new FlexData("x", FlexDataType.AnsiString));
        }

        [Fact]
        public void AMalformedPacketIsASyntaxErrorAndLeavesTheValueAlone()
        {
            var value = new FlexData(7);

            // The prefix claims 4 bytes, but an int needs 2 type bytes and 4 value bytes. The
            // declared packet is too short for its type, which is a syntax error rather than an
            // end of stream.
            var shortValue = Assert.Throws<FlexDataSyntaxErrorException>(() => value.Deserialize(Streams.Reader(4, 0, 0, 0, 0x00, 0x03, 1, 2)));
            Assert.Throws<FlexDataSyntaxErrorException>(() => value.Deserialize(Streams.Reader(2, 0, 0, 0, 0x01, 0x40)));
            Assert.Throws<FlexDataSyntaxErrorException>(() => value.Deserialize(Streams.Reader(8, 0, 0, 0, 0x01, 0x09, 9, 0, 0, 0, 1, 2)));
            // The prefix promises 10 bytes, but the stream ends after the type word. That surfaces
            // as EndOfStreamException and carries a different LabVIEW code from the syntax errors.
            var shortStream = Assert.Throws<EndOfStreamException>(() => value.Deserialize(Streams.Reader(10, 0, 0, 0, 0x00, 0x03)));

            Assert.Equal(ErrorCodes.SyntaxError, shortValue.GetLabVIEWErrorCode());
            Assert.Equal(ErrorCodes.DeserializationError, shortStream.GetLabVIEWErrorCode());
            // After every failed Deserialize the target still holds the 7 it was built with.
            Assert.Equal(7.0, value.NumericAsFloatingPoint);
        }

        [Fact]
        public void ReadingAsTheWrongKindIsRefused()
        {
            // A negative number can't become unsigned, so this is refused as a conversion. Reading
            // a value as the wrong kind, in the lines below, is a BadTypeException instead.
            Assert.Throws<UnableToConvertException>(() => new FlexData(-1).NumericAsUnsignedInteger);
            Assert.Throws<BadTypeException>(() => new FlexData(1).String);
            Assert.Throws<BadTypeException>(() => new FlexData("1", FlexDataType.AnsiString).NumericAsFloatingPoint);
            Assert.Throws<BadTypeException>(() => new FlexData(true).Timestamp);
            // The constructor itself refuses a string combined with the Binary type.
            Assert.Throws<BadTypeException>(() => new FlexData("x", FlexDataType.Binary));
            Assert.Throws<BadTypeException>(() => new FlexData().SetOneByteVector(new byte[1], FlexDataType.Utf16String));
            // A default-constructed FlexData has type Illegal.
            Assert.Equal(FlexDataType.Illegal, new FlexData().FlexType);
        }
    }
}
