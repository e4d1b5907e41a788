/*
 * Exercises SerializableStream both through XmlSerializer and by calling ReadXml directly on a
 * reader placed on its element. The contents travel as base64 text and read back from position
 * zero, and each ReadXml discards what the stream held before, even when the text is empty or is
 * not base64.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Xunit;

namespace NationalInstruments.X3.LauncherShared.Tests
{
    public class SerializableStreamTests
    {
        /// <summary>
        /// MoveToContent puts the reader on the root element, where ReadXml starts, just as
        /// XmlSerializer positions it.
        /// </summary>
        private static XmlReader ReaderOn(string xml)
        {
            var reader = XmlReader.Create(new StringReader(xml));
            reader.MoveToContent();
            return reader;
        }

        [Fact]
        public void StreamTravelsAsBase64AndReplacesWhatItHeld()
        {
            var sent = new SerializableStream(Encoding.UTF8.GetBytes("payload bytes"));
            // A partly read stream still goes out whole.
            sent.Position = 4;
            var serializer = new XmlSerializer(typeof(SerializableStream));
            var xml = new StringWriter();
            serializer.Serialize(xml, sent);
            // The XML holds the base64 of the whole payload, not just the bytes from position 4
            // on.
            Assert.Contains(Convert.ToBase64String(Encoding.UTF8.GetBytes("payload bytes")), xml.ToString());

            var received = (SerializableStream)serializer.Deserialize(new StringReader(xml.ToString()));
            Assert.Equal("payload bytes", Encoding.UTF8.GetString(received.ToArray()));
            Assert.Equal(0, received.Position);

            // Reading into a stream that held longer data leaves only the new bytes, rewound.
            var reused = new SerializableStream();
            reused.Write(new byte[100], 0, 100);
            // The 100 zero bytes are replaced by the three decoded ones, and the position goes
            // back to 0.
            reused.ReadXml(ReaderOn("<SerializableStream>" + Convert.ToBase64String(new byte[] { 1, 2, 3 }) + "</SerializableStream>"));
            Assert.Equal(new byte[] { 1, 2, 3 }, reused.ToArray());
            Assert.Equal(0, reused.Position);

            // An empty element leaves the stream empty.
            reused.ReadXml(ReaderOn("<SerializableStream />"));
            Assert.Equal(0, reused.Length);
        }

        [Fact]
        public void TextThatIsNotBase64IsRefusedAfterTheStreamIsEmptied()
        {
            var writable = new SerializableStream();
            writable.Write(new byte[] { 9, 9, 9 }, 0, 3);

            // The stream is emptied before the text is decoded, so the failed read leaves length 0
            // rather than the three bytes written.
            Assert.Throws<FormatException>(() => writable.ReadXml(ReaderOn("<SerializableStream>not base64!</SerializableStream>")));
            Assert.Equal(0, writable.Length);
        }
    }
}
