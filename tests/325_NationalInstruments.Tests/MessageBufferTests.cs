/*
 * Tests that MessageBuffer writes and reads 32-bit integers in a chosen byte order,
 * length-prefixed UTF-8 strings, definition names and link signatures. Each test fills a
 * fixed-capacity buffer and then either inspects the raw bytes from GetRawMessageBytes or reads
 * back from the same buffer. The read position starts at the front and advances past each value.
 * UnreadData and MessageLength report how much is left and how much is written.
 */
using System;
using System.IO;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol.Deployment;
using Xunit;

namespace NationalInstruments.RemoteNativeTarget.Tests
{
    /// <summary>
    /// The remote protocol's message buffer: what goes on the wire to the target and back.
    /// </summary>
    public class MessageBufferTests
    {
        [Fact]
        public void Signed32_IsWrittenInTheAskedByteOrder_AndRawKeepsTheHostOrder()
        {
            // Twelve bytes hold exactly the three 4-byte writes below.
            var buffer = new MessageBuffer(12);
            buffer.WriteSigned32(0x01020304, ByteOrder.BigEndian);
            buffer.WriteSigned32(0x01020304, ByteOrder.LittleEndian);
            buffer.WriteSigned32(0x01020304, ByteOrder.Raw);

            var bytes = buffer.GetRawMessageBytes();
            // Big-endian puts the most significant byte first, so 0x01020304 becomes 1,2,3,4, and
            // the little-endian copy at offset 4 is reversed.
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, new ArraySegment<byte>(bytes, 0, 4));
            Assert.Equal(new byte[] { 4, 3, 2, 1 }, new ArraySegment<byte>(bytes, 4, 4));
            // Raw is compared with BitConverter, so the check holds on either host byte order.
            Assert.Equal(BitConverter.GetBytes(0x01020304), new ArraySegment<byte>(bytes, 8, 4));

            // Each read consumes four bytes from the front, so the reads must follow the write
            // order for each value to be decoded with its own byte order.
            Assert.Equal(0x01020304, buffer.ReadSigned32(ByteOrder.BigEndian));
            Assert.Equal(0x01020304, buffer.ReadSigned32(ByteOrder.LittleEndian));
            Assert.Equal(0x01020304, buffer.ReadSigned32(ByteOrder.Raw));
        }

        [Fact]
        public void EncodedString_CarriesItsUtf8Length_AndAShortReadLeavesThePositionWhereItWas()
        {
            var buffer = new MessageBuffer(16);
            // é takes two bytes in UTF-8, so the buffer holds a 4-byte length of 2 plus those 2
            // bytes, giving MessageLength 6 for a one-character string.
            buffer.WriteLabVIEWEncodedString("é", ByteOrder.BigEndian);
            Assert.Equal(6, buffer.MessageLength);
            Assert.Equal("é", buffer.ReadLabVIEWEncodedString(ByteOrder.BigEndian));

            var truncated = new MessageBuffer(16);
            // This declares a 10-byte string but only one byte follows, so five bytes are written
            // in all.
            truncated.WriteSigned32(10, ByteOrder.BigEndian);
            truncated.WriteByte((byte)'a');
            Assert.ThrowsAny<Exception>(() => truncated.ReadLabVIEWEncodedString(ByteOrder.BigEndian));
            // All five bytes are still unread after the failed read, so a short read does not move
            // past the length prefix.
            Assert.Equal(5, truncated.UnreadData);
            // Capacity is fixed: a 4-byte write into a two-byte buffer fails with
            // EndOfStreamException.
            Assert.Throws<EndOfStreamException>(() => new MessageBuffer(2).WriteSigned32(1, ByteOrder.BigEndian));
        }

        [Fact]
        public void CompilableDefinitionName_RoundTripsThroughItsRuntimeString()
        {
            var name = new CompilableDefinitionName(new QualifiedName(new[] { "Project", "Main.gvi" }), null);
            var buffer = new MessageBuffer(256);
            buffer.WriteCompilableDefinitionName(name);

            Assert.Equal(name, buffer.ReadCompilableDefinitionName());
            // Reading the name back consumes every byte written, so nothing trails it.
            Assert.Equal(0, buffer.UnreadData);
        }

        [Fact]
        public void LinkObjSignature_KeepsTheBytesItIsGiven_SoDifferentSignaturesDiffer()
        {
            // The bytes count up from 1, so the given bytes can be told apart from a freshly
            // allocated array of the same length.
            var bytes = Enumerable.Range(1, LinkObjSignature.SignatureLength).Select(i => (byte)i).ToArray();
            var signature = new LinkObjSignature(bytes);
            Assert.NotEqual(new LinkObjSignature(new byte[LinkObjSignature.SignatureLength]), signature);
            // A cloned copy compares equal, so equality goes by byte contents, not by array
            // identity.
            Assert.Equal(new LinkObjSignature((byte[])bytes.Clone()), signature);

            var buffer = new MessageBuffer(LinkObjSignature.SignatureLength);
            signature.WriteMessage(buffer);
            // WriteMessage emits the signature bytes unchanged and in order, filling the buffer
            // exactly.
            Assert.Equal(bytes, buffer.GetRawMessageBytes().Take(LinkObjSignature.SignatureLength));
        }
    }
}
