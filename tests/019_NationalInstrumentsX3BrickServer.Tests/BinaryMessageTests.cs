using System;
using System.IO;
using System.Text;
using Xunit;

namespace NationalInstruments.X3.BrickServerShared.Tests
{
    /// <summary>
    /// The length-prefixed binary messages: BinaryMessageBuilder writes them, BinaryMessageReader reads them back.
    /// </summary>
    public class BinaryMessageTests
    {
        [Fact]
        public void MessageCarriesItsPayloadLengthAndReadsBackFieldByField()
        {
            var builder = new BinaryMessageBuilder();
            builder.Append((byte)0xA5);
            builder.Append(-2);
            builder.Append("Ström ✓");
            builder.Append(new byte[0]);
            builder.Append(new byte[] { 1, 2, 3 });

            var bytes = builder.ToBytes();

            var text = Encoding.UTF8.GetBytes("Ström ✓");
            Assert.Equal(1 + 4 + (4 + text.Length) + 4 + (4 + 3), BitConverter.ToInt32(bytes, 0));
            Assert.Equal(bytes.Length - 4, BitConverter.ToInt32(bytes, 0));
            // Lengths and ints are little-endian, the string's prefix counts bytes, not characters.
            Assert.Equal(new byte[] { 0xFE, 0xFF, 0xFF, 0xFF }, new ArraySegment<byte>(bytes, 5, 4));
            Assert.Equal(text.Length, BitConverter.ToInt32(bytes, 9));

            var reader = new BinaryMessageReader();
            reader.Attach(bytes);
            Assert.Equal(bytes.Length - 4, reader.ReadInt32());
            Assert.Equal(0xA5, reader.ReadByte());
            Assert.Equal(-2, reader.ReadInt32());
            Assert.Equal("Ström ✓", reader.ReadString());
            Assert.Empty(reader.ReadBytes());
            Assert.Equal(new byte[] { 1, 2, 3 }, reader.ReadBytes());
            Assert.Throws<EndOfStreamException>(() => reader.ReadByte());

            // Clear drops the payload and starts a new message whose header counts only what follows.
            builder.Clear();
            Assert.Equal(new byte[] { 0, 0, 0, 0 }, builder.ToBytes());
            builder.Clear();
            builder.Append("ab");
            Assert.Equal(new byte[] { 6, 0, 0, 0, 2, 0, 0, 0, (byte)'a', (byte)'b' }, builder.ToBytes());
        }

        [Fact]
        public void ShortOrDetachedBuffersAndNullStringsFail()
        {
            Assert.Throws<ArgumentNullException>(() => new BinaryMessageBuilder().Append((string)null));

            var reader = new BinaryMessageReader();
            // A field that claims more bytes than the buffer holds comes back short.
            reader.Attach(new byte[] { 5, 0, 0, 0, 1, 2 });
            Assert.Equal(new byte[] { 1, 2 }, reader.ReadBytes());
            // Fewer than four bytes left for a length prefix.
            reader.Attach(new byte[] { 1, 0 });
            Assert.Throws<EndOfStreamException>(() => reader.ReadString());

            reader.Detach();
            Assert.Throws<NullReferenceException>(() => reader.ReadInt32());
        }
    }
}
