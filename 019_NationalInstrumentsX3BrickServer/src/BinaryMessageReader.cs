using System.Text;
using System.IO;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// This class reads the message built using BinaryMessageBuilder class.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "TODO")]
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
    public class BinaryMessageReader
    {
        private MemoryStream _mstream;
        private BinaryReader _bstream;
        
        /// <summary>
        /// This method invokes BinaryReader and MemoryStream
        /// constructors in order to read the buffer passed in.
        /// </summary>
        /// <param name="bytes">Bytes.</param>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "bytes", Justification = "TODO")]
        public void Attach(byte[] bytes)
        {
            // Wraps the caller's array as a read-only view. Reads start at offset 0, so any length
            // header comes back from the first read.
            _mstream = new MemoryStream(bytes, 0, bytes.Length);
            _bstream = new BinaryReader(_mstream);            
        }

        /// <summary>
        /// This method sets the reference to null in order to clean the buffer passed to the constructor.
        /// </summary>
        public void Detach()
        {
            // After Detach, every Read method throws NullReferenceException until Attach is called
            // again.
            _bstream = null;
            _mstream = null;
        }

        /// <summary>
        /// This method reads the bytes from the stream.
        /// </summary>
        public byte[] ReadBytes()
        {
            // Reads the 4-byte prefix written by BinaryMessageBuilder.Append(byte[]). This throws
            // EndOfStreamException if fewer than 4 bytes remain.
            int length = _bstream.ReadInt32();
            // If the buffer ends early, BinaryReader.ReadBytes returns fewer than length bytes
            // instead of throwing.
            return _bstream.ReadBytes(length);
        }

        /// <summary>
        /// This method reads the string from the stream.
        /// </summary>
        public string ReadString()
        {
            byte[] buffer = ReadBytes();            
            // Must decode with UTF-8 to match the encoding BinaryMessageBuilder.Append(string)
            // used.
            return Encoding.UTF8.GetString(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// Reads a byte.
        /// </summary>
        public byte ReadByte()
        {
            return _bstream.ReadByte();
        }

        /// <summary>
        /// Reads an int.
        /// </summary>
        public int ReadInt32()
        {
            // Reads 4 little-endian bytes, in the same order BinaryWriter wrote them.
            return _bstream.ReadInt32();
        }            
    }
}
