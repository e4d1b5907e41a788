using System.Text;
using System.IO;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// This class implements a binary prefixed message builder using the
    /// following format: MessageLength - MessageData
    /// </summary>
    /// <example>
    /// BinaryMessageBuilder
    ///     builder = new BinaryMessageBuilder();
    /// 
    /// builder.Append("some string") ... Append(true)...
    /// 
    /// byte[] buffer = builder.ToBytes();
    /// 
    /// XPort.Write(buffer);
    /// </example>
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "TODO")]
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
    public class BinaryMessageBuilder
    {
        /// <summary>
        /// The MemoryStream holds the whole message in memory; the BinaryWriter writes into it in
        /// little-endian order.
        /// </summary>
        private MemoryStream _mstream;
        private BinaryWriter _bstream;

        /// <summary>
        /// Constructor.
        /// </summary>
        public BinaryMessageBuilder()
        {
            _mstream = new MemoryStream();
            _bstream = new BinaryWriter(_mstream);
            // Every message starts with a 4-byte length slot. It has to exist before any Append
            // call, so that payload data begins at offset 4.
            Clear(); //reserve the length tag
        }

        /// <summary>
        /// Clears the stream.
        /// </summary>
        public void Clear()
        {
            // Rewind so the length slot is written over, not added after the old data.
            _bstream.Seek(0, System.IO.SeekOrigin.Begin);
            // Cutting the stream to 4 bytes throws away any earlier payload but keeps the room for
            // the length slot.
            _mstream.SetLength(4); //remember 4 bytes for length
            // Writes an int 0 into the slot and leaves the position at 4, where the next Append
            // starts.
            _bstream.Write(0);    //dummy in an empty length tag            
        }

        /// <summary>
        /// Appends a byte to the stream
        /// </summary>
        /// <param name="value">Value.</param>
        public void Append(byte value)
        {
            _bstream.Write(value);
        }

        /// <summary>
        /// Appends an int to the stream.
        /// </summary>
        /// <param name="value">Value.</param>
        public void Append(int value)
        {
            _bstream.Write(value);
        }

        /// <summary>
        /// Appends a string to the stream.
        /// </summary>
        /// <param name="value">Value.</param>
        public void Append(string value)
        {
            // The string goes out as UTF-8 with a 4-byte byte-count prefix. For example, "ab" adds
            // 4 + 2 = 6 bytes. A null string makes Encoding.GetBytes throw.
            Append(Encoding.UTF8.GetBytes(value));
        }

        /// <summary>
        /// Appends a the length of the buffer at the beginning 
        /// of the data available in the stream.
        /// </summary>
        /// <param name="buffer">Buffer.</param>
        public void Append(byte[] buffer)
        {
            // The count is the number of bytes, not characters, so the reader knows how many bytes
            // to take. An empty array writes only the prefix 0.
            _bstream.Write(buffer.Length);
            _bstream.Write(buffer);
        }

        /// <summary>
        /// Returns a byte array encompassing the prefixed data 
        /// available in the stream.
        /// </summary>
        /// <returns>Returns a byte array encompassing the prefixed data available in the stream.</returns>
        public byte[] ToBytes()
        {
            // Total stream size, including the 4-byte slot itself.
            int length = (int) _mstream.Length;
            
            _bstream.Seek(0, SeekOrigin.Begin); //first byte
            // The header holds only the payload size. For example, a message with one Append("ab")
            // is 10 bytes long, so the header says 6.
            _bstream.Write(length - sizeof(int)); //write the length of the data skipping the length itself            
            _bstream.Seek(0, SeekOrigin.End); //continue appending after the existing payload
            return _mstream.ToArray(); //now return the byte buffer
        }
    }
}
