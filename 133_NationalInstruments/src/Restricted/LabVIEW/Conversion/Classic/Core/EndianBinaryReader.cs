using System;
using System.IO;
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core
{
    /// <summary>
    /// Reads values types from specified stream.
    /// </summary>
    public class EndianBinaryReader : BinaryReader
    {
        /// <summary>
        /// Every numeric read delegates to this converter. The converter alone decides the byte
        /// order, and a compressed converter also decides how a short array is widened.
        /// </summary>
        private IBitConverter _converter;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="stream">Input stream.</param>
        /// <param name="converter">bit converter used to read short/ulong etc.</param>
        /// <param name="stringEncoding">Encoding used read string values.</param>
        protected EndianBinaryReader(Stream stream, IBitConverter converter, System.Text.Encoding stringEncoding)
            : base(stream)
        {
            // The constructor is protected so that instances come from CreateInstance. Readers
            // that need Host must go through EndianBinaryReaderFactory, which fills the [Import].
            _converter = converter;
            StringEncoding = stringEncoding;
        }

        /// <summary>
        /// Host available to the contained code.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Converter used to convert various types.
        /// </summary>
        protected IBitConverter Converter
        {
            get { return _converter; }
        }

        /// <summary>
        /// Encoding used to convert strings.
        /// </summary>
        public System.Text.Encoding StringEncoding { get; set; }

        /// <summary>
        /// Creates an instance of the EndianBinaryReader.
        /// </summary>
        /// <param name="stream">Input stream.</param>
        /// <param name="converter">bit converter used to read short/ulong etc.</param>
        /// <param name="stringEncoding">Encoding used to read string values.</param>
        public static EndianBinaryReader CreateInstance(Stream stream, IBitConverter converter, System.Text.Encoding stringEncoding)
        {
            return new EndianBinaryReader(stream, converter, stringEncoding);
        }

        // using bit converters (instance methods)

        /// <summary>
        /// Returns the next available character and does not advance the byte or character position.
        /// </summary>
        /// <returns>Next available character.</returns>
        public override int PeekChar()
        {
            throw new NotImplementedException("EndianBinaryReader.PeekChar() not implemented");
        }

        /// <summary>
        /// Reads a character from the current stream and advances the current position of the stream.
        /// </summary>
        /// <returns>A character read from the current stream.</returns>
        public override char ReadChar()
        {
            throw new NotImplementedException("EndianBinaryReader.ReadChar() not implemented");
        }

        /// <summary>
        /// Reads the specified number of characters from the current stream, returns the data in a character array and advances the current 
        /// position of the stream in accordance with the Encoding used and the specific character being read from the stream.
        /// </summary>
        /// <param name="count">The number of characters to read.</param>
        /// <returns>A character array containing data read from the underlying stream. This might be less than the number of characters requested if the end of the stream is reached.</returns>
        public override char[] ReadChars(int count)
        {
            throw new NotImplementedException("EndianBinaryReader.ReadChars() not implemented");
        }

        /// <summary>
        /// Reads a decimal value from the current stream and advances the current position of the stream by twelve bytes.
        /// </summary>
        /// <returns>A decimal value read from the current stream.</returns>
        public override decimal ReadDecimal()
        {
            throw new NotImplementedException("EndianBinaryReader.ReadDecimal() not implemented");
        }

        /// <summary>
        /// Reads an 8-byte floating point value from the current stream and advances the current position of the stream by eight bytes.
        /// </summary>
        /// <returns>An 8-byte floating point value read from the current stream.</returns>
        public override double ReadDouble()
        {
            // The bytes are passed on exactly as read, so byte order is applied in the converter
            // and not here.
            var value = ReadBytes(8);
            return _converter.ToDouble(value);
        }

        /// <summary>
        /// Reads a 2-byte signed integer from the current stream and advances the current position of the stream by two bytes.
        /// </summary>
        /// <returns>A 2-byte signed integer read from the current stream.</returns>
        public override short ReadInt16()
        {
            var value = ReadBytes(2);
            return _converter.ToInt16(value);
        }

        /// <summary>
        /// Reads a 4-byte signed integer from the current stream and advances the current position of the stream by four bytes.
        /// </summary>
        /// <returns>A 4-byte signed integer read from the current stream.</returns>
        public override int ReadInt32()
        {
            var value = ReadBytes(4);
            return _converter.ToInt32(value);
        }

        /// <summary>
        /// Reads an 8-byte signed integer from the current stream and advances the current position of the stream by eight bytes.
        /// </summary>
        /// <returns>An 8-byte signed integer read from the current stream.</returns>
        public override long ReadInt64()
        {
            var value = ReadBytes(8);
            return _converter.ToInt64(value);
        }

        /// <summary>
        /// Reads a 4-byte floating point value from the current stream and advances the current position of the stream by four bytes.
        /// </summary>
        /// <returns>A 4-byte floating point value read from the current stream.</returns>
        public override float ReadSingle()
        {
            var value = ReadBytes(4);
            return _converter.ToSingle(value);
        }

        /// <summary>
        /// Reads a string from the current stream. The string is prefixed with the length, encoded as an integer seven bits at a time.
        /// </summary>
        /// <returns>The string being read.</returns>
        public override string ReadString()
        {
            throw new NotImplementedException("EndianBinaryReader.ReadString() not implemented");
        }

        /// <summary>
        /// Reads a 2-byte unsigned integer from the current stream and advances the position of the stream by two bytes.
        /// </summary>
        /// <returns>A 2-byte unsigned integer read from this stream.</returns>
        public override ushort ReadUInt16()
        {
            var value = ReadBytes(2);
            return _converter.ToUInt16(value);
        }

        /// <summary>
        /// Reads a 4-byte unsigned integer from the current stream and advances the position of the stream by four bytes.
        /// </summary>
        /// <returns>A 4-byte unsigned integer read from this stream.</returns>
        public override uint ReadUInt32()
        {
            var value = ReadBytes(4);
            return _converter.ToUInt32(value);
        }

        /// <summary>
        /// Reads an 8-byte unsigned integer from the current stream and advances the position of the stream by eight bytes.
        /// </summary>
        /// <returns>An unsigned long integer read from the current stream.</returns>
        public override ulong ReadUInt64()
        {
            var value = ReadBytes(8);
            return _converter.ToUInt64(value);
        }

        // using the string encoding classes 

        /// <summary>
        /// Reads a fixed 4-byte string from the current stream
        /// </summary>
        public virtual string Read4ByteString()
        {
            // Exactly four bytes are decoded with StringEncoding, with no length prefix and no
            // terminator.
            var lengthBytes = this.ReadBytes(4);
            return ConvertToString(lengthBytes);
        }

        /// <summary>
        /// Reads 4-bytes from the stream as an int32.
        /// </summary>
        public virtual int Read4BytesAsInt32()
        {
            var value = this.ReadBytes(4);
            // This is always big-endian, whatever the converter does. Bytes 01 02 03 04 give
            // 0x01020304, and a first byte of 0x80 or higher gives a negative result. If fewer
            // than four bytes remain, the indexing throws IndexOutOfRangeException.
            int result = (value[0] << 0x18) | (value[1] << 0x10) | (value[2] << 0x08) | value[3];
            return result;
        }

        /// <summary>
        /// Reads a string, prefixed with its length in bytes. The length is a 4-byte int
        /// </summary>
        public virtual string ReadLongString()
        {
            // The length prefix goes through the converter, so its byte order follows the source.
            int length = this.ReadInt32();
            // The length is checked before ReadBytes so that a corrupt prefix fails with
            // EndOfStreamException instead of allocating a huge buffer. This needs a seekable
            // stream. A negative length passes this check, and ReadBytes then throws
            // ArgumentOutOfRangeException.
            if (length > BaseStream.Length - BaseStream.Position)
            {
                throw new EndOfStreamException("Trying to read " + length + " bytes from EndianBinaryReader.");
            }

            var lengthBytes = this.ReadBytes(length);
            return ConvertToString(lengthBytes);
        }
        /// <summary>
        /// Reads a string, with padding. The length is encoded as one byte
        /// </summary>
        public virtual string ReadPascalString(int padding)
        {
            // CodeRef=VI/source/testsupport/filecompare.cpp#24
            var padder = Host.GetSharedExportedValue<StreamPaddingContextFactory>().CreateInstance(BaseStream, padding);
            // Begin records the position before the length byte. End therefore aligns the prefix
            // and the text together, measured from that start and not from the absolute stream
            // position. With padding 2 and a 4-byte string, 5 bytes are consumed and 1 is skipped.
            // Padding must be a power of two, and zero or less means no padding. End seeks, so the
            // stream must support seeking.
            padder.Begin();
            Byte length = this.ReadByte();
            var stringBytes = this.ReadBytes(length);
            padder.End();

            return ConvertToString(stringBytes);
        }

        /// <summary>
        /// Aligns the stream to the given byte boundary
        /// </summary>
        /// <param name="padding">The byte boundary to align to.</param>
        public void Align(int padding)
        {
            // This aligns to the absolute stream position. At position 5 with padding 4, the skip
            // is 4 - 1 = 3, landing on 8. At position 8 the skip is 4, which the next line turns
            // into 0. Padding 0 throws DivideByZeroException.
            int skip = (int)(padding - BaseStream.Position % padding);
            if (skip == padding)
                skip = 0;

            // The bytes are read rather than sought, so running past the end throws
            // EndOfStreamException.
            for (int i = 0; i < skip; i++)
                ReadByte();
        }

        /// <summary>
        /// Reads a qualified name.
        /// <REMARKS>
        /// In most cases, there are no "invalid" classic names. at least in the identifiers. LabVIEW 5 allowed slashes as seperators as a trial.
        /// slashes are not allowed, so the original code returns a name with the bytes directly.
        /// LabVIEW 5 did some verification for resource names, which were a limited subset of the linkages, but this didn't include qualified names.
        /// </REMARKS>
        /// </summary>
        /// <returns>Qualified name. More then one qualified name could return and empty qualified name.</returns>
        public virtual QualifiedName ReadQualifiedName()
        {
            // The identifier count is read through the converter, so it follows the source byte
            // order.
            int count = ReadInt32();

            // A count of zero returns QualifiedName.Empty without consuming anything further.
            if (count == 0)
                return QualifiedName.Empty;

            // Each identifier takes at least its one-byte length prefix.
            if (count < 0 || count > BaseStream.Length - BaseStream.Position)
            {
                throw new EndOfStreamException("Trying to read " + count + " identifiers from EndianBinaryReader.");
            }

            // The identifiers are unpadded Pascal strings laid back to back.
            string[] identifiers = new string[count];
            for (int i = 0; i < count; i++)
            {
                identifiers[i] = ReadPascalString();
            }

            // A lone empty identifier maps to default(QualifiedName), not to a one-element name
            // and not to the QualifiedName.Empty returned for count zero. Two or more empty
            // identifiers still build a name.
            if (identifiers.Length == 1 && string.IsNullOrEmpty(identifiers[0]))
            {
                return default(QualifiedName);
            }

            return new QualifiedName(identifiers);
        }

        /// <summary>
        /// Reads a Version value.
        /// </summary>
        public Version ReadVersion()
        {
            // The components are read in the order major, minor, build, revision. Any negative
            // component makes the Version constructor throw ArgumentOutOfRangeException.
            return new Version(this.ReadInt16(), this.ReadInt16(), this.ReadInt16(), this.ReadInt16());
        }

        /// <summary>
        /// Reads a string prefixed with its length encoded as one byte.
        /// </summary>
        public virtual string ReadPascalString()
        {
            // The length is a single unsigned byte, so a string holds at most 255 bytes. Unlike
            // the overload above, no padding follows.
            byte length = ReadByte();
            var stringBytes = ReadBytes(length);
            return ConvertToString(stringBytes);
        }

        #region Variable length encoding methods

        /// <summary>
        /// Some of the classes within LabVIEW make use of variable length encoding of ints.
        /// </summary>
        [ClassicSource("//labview/branches/Orion/dev/source/tdcore/TD80ReadWrite.cpp#15", Symbol = "ReadVariableSizeField")]
        public virtual int ReadInt32VariableSized()
        {
            // The sign bit of the first 16-bit word is the size flag. When it is clear, the value
            // is 0..32767 in two bytes. When it is set, a second word follows and the result is
            // 0..0x7FFFFFFF. For example, 0x8001 followed by 0x0002 gives 0x00010002, which is
            // 65538.
            int word = ReadInt16();
            if (word < 0)
            {
                int lowWord = ReadInt16();
                // The word arrives sign-extended. Clearing bit 15 and then shifting left by 16
                // pushes the extended upper bits out, so only bits 0-14 of the first word survive.
                word &= ~(1 << 15);
                // This mask is required because ReadInt16 sign-extends. Without it, a low word of
                // 0x8000 or more would set every upper bit through the OR.
                lowWord &= 0xFFFF;
                word = (word << 16) | lowWord;
            }

            return word;
        }

        /// <summary>
        /// Equiv. to LabVIEW::LoadBinaryBase::ReadNumber2_4Helper()
        /// </summary>
        [ClassicSource("//labview/branches/Orion/dev/source/saveload/saveloadbinary.cpp#12", Symbol = "ReadNumber2_4Helper")]
        public virtual int ReadInt32Compressed24()
        {
            // CodeRef=VI/source/saveload/saveloadbinary.cpp#51
            // CodeRef=VI/source/saveload/saveloadbinary.h#160
            UInt16 lowPart = ReadUInt16();
            // Exactly 0x8000 is the escape marker for a following 4-byte int, so -32768 cannot be
            // stored in two bytes. Any other value with the top bit set is a negative 16-bit
            // number: OR-ing with 0xFFFF0000 turns 0xFFFE into -2.
            if (lowPart == (UInt16)1 << 15)
            {
                // 4-byte true signed int.
                return ReadInt32();
            }
            else if ((lowPart & ((UInt16)1 << 15)) != 0)
            {
                // 2-byte negative number
                return lowPart | ~((1 << 16) - 1);
            }
            else
            {
                // 2-byte positive number
                return lowPart;
            }
        }

        /// <summary>
        /// Equiv to LabVIEW::LoadBinaryBase::ReadNumber1_2_4()
        /// </summary>
        [ClassicSource("//labview/branches/Orion/dev/source/saveload/saveloadbinary.cpp#12", Symbol = "LoadBinaryBase::ReadNumber1_2_4")]
        public virtual int ReadInt32Compressed124()
        {
            // A first byte of 0x80 means a 2-byte signed value follows, and 0x81 means a 4-byte
            // one. Every other byte is the value itself, so -128 and -127 need the longer forms.
            // The marker checks must come before the general sign test below.
            byte b = ReadByte();
            // CodeRef=VI/source/saveload/saveloadbinary.cpp#64
            // CodeRef=VI/source/saveload/saveloadbinary.h#160
            if (b == 0x80)
            {
                // 2-byte large
                ushort largeIntValue = ReadUInt16();
                if ((largeIntValue & ((UInt16)1 << 15)) != 0)
                {
                    // This sign-extends 16 bits, so 0xFFFE becomes -2.
                    return largeIntValue | ~((1 << 16) - 1);
                }

                return largeIntValue;
            }

            if (b == 0x81)
            {
                // 4-byte XL_INT
                return ReadInt32();
            }

            // This sign-extends 8 bits, so 0xFE becomes -2.
            if ((b & 0x80) != 0)
            {
                // 1-byte negative number
                return b | ~((1 << 8) - 1);
            }

            // one byte positive number
            return b;
        }

        /// <summary>
        /// Equiv to LabVIEW::LoadBinaryBase::ReadNumberUnsigned1_2_4()
        /// </summary>
        [ClassicSource("//labview/branches/Orion/dev/source/saveload/saveloadbinary.cpp#12", Symbol = "LoadBinaryBase::ReadNumberUnsigned1_2_4")]
        public virtual uint ReadUInt32Compressed124()
        {
            // CodeRef=VI/source/saveload/saveloadbinary.cpp#77
            byte b = ReadByte();

            // The unsigned form uses different markers: 0xFF means a 2-byte value follows and 0xFE
            // a 4-byte one. A single byte therefore covers only 0..253.
            if (b == 0xFF)
                return ReadUInt16();

            if (b == 0xFE)
                return ReadUInt32();

            return b;
        }
        #endregion
        /// <summary>
        /// Returns true if the underlying stream position is at its end.  Otherwise false.
        /// </summary>
        public virtual bool IsEndOfStream
        {
            // This compares Position with Length, so the stream must be seekable.
            get { return BaseStream.Position == BaseStream.Length; }
        }

        /// <summary>
        /// Converts the passed in array of unsigned bytes into its string representation in the clasic format.
        /// </summary>
        protected virtual string ConvertToString(byte[] data)
        {
            // StringEncoding may be null, as it is in TagParserExtensions.GetExtended. In that
            // case every string read throws NullReferenceException.
            return StringEncoding.GetString(data);
        }
    }
}
