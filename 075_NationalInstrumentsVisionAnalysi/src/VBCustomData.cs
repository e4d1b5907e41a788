using System;
using System.Text;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Represents an ImageUser blob.
    /// </summary>
    public sealed class VBCustomData : IEquatable<VBCustomData>
    {
        /// <summary>
        /// Wire layout, in BitConverter's machine byte order: uint header, uint text length, text
        /// bytes, uint float count, the floats, uint byte count, the bytes. For text "AB", one
        /// float and three bytes the block is 8+2 + 4+4 + 4+3 = 25 bytes.
        /// </summary>
        const int CV_LEN_UINT32 = 4;

        const int CV_LEN_INT32 = 4;

        const int CV_LEN_SINGLE = 4;

        const int CV_LEN_EXPLICIT_VBDATA_HEADER = 8;

        /// <summary>
        /// ConvertToBytes always writes this value as the header, and the parsing constructor
        /// rejects any header above it.
        /// </summary>
        const uint CV_VBDATA_MAGIC = 459008u;

        string _text;

        float[] _numeric;

        byte[] _byte;

        /// <summary>
        /// Gets or sets the binary array.
        /// </summary>
        /// <returns>An array of <see cref="T:System.Byte"/>.</returns>
        public byte[] Byte
        {
            get
            {
                return _byte;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }
                _byte = value;
            }
        }

        /// <summary>
        /// Gets or sets the numeric array.
        /// </summary>
        /// <returns>An array of <see cref="T:System.Single"/>.</returns>
        public float[] Numeric
        {
            get
            {
                return _numeric;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }
                _numeric = value;
            }
        }

        /// <summary>
        /// Gets or sets the text string.
        /// </summary>
        /// <returns>The text string.</returns>
        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                _text = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:NationalInstruments.Vision.Analysis.VBCustomData"/> class.
        /// </summary>
        public VBCustomData()
            : this("", new float[0], new byte[0])
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:NationalInstruments.Vision.Analysis.VBCustomData"/> class.
        /// </summary>
        /// <param name="text">
        /// The text string.
        /// </param>
        /// <param name="numeric">
        /// The numeric array.
        /// </param>
        /// <param name="bytes">
        /// The byte array.
        /// </param>
        public VBCustomData(string text, float[] numeric, byte[] bytes)
        {
            // Arguments are stored as given, without copying, so the caller's arrays stay shared
            // with this instance.
            _text = text;
            _numeric = numeric;
            _byte = bytes;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:NationalInstruments.Vision.Analysis.VBCustomData"/> class.
        /// </summary>
        /// <param name="vbData">
        /// An array of <see cref="T:System.Byte"/>.
        /// </param>
        public unsafe VBCustomData(byte[] vbData)
        {
            // Null or empty input returns at once and leaves the text, numeric and byte fields
            // null.
            if (vbData == null || vbData.Length == 0)
            {
                return;
            }
            // Eight bytes hold the header and the text length, the minimum needed before either
            // can be read.
            if (vbData.Length < 8)
            {
                throw new VisionException(ErrorCode.CVI_VBDATA_CORRUPT);
            }
            int offset = 0;
            uint header = BitConverter.ToUInt32(vbData, offset);
            offset += CV_LEN_UINT32;
            if (header > CV_VBDATA_MAGIC)
            {
                throw new VisionException(ErrorCode.CVI_BAD_HEADER);
            }
            uint textLength = BitConverter.ToUInt32(vbData, offset);
            offset += CV_LEN_UINT32;
            // Example: a 5-byte text gives headerSize 13, so at least 17 bytes are needed to read
            // the float count that follows it.
            uint headerSize = CV_LEN_EXPLICIT_VBDATA_HEADER + textLength;
            if (vbData.Length < headerSize + 4)
            {
                throw new VisionException(ErrorCode.CVI_VBDATA_CORRUPT);
            }
            // Pinning keeps the array from moving while the string is built from the raw pointer.
            fixed (byte* vbDataPtr = vbData)
            {
                // The sbyte* string constructor decodes with the system default code page, which
                // matches Encoding.Default in ConvertToBytes, so text round-trips.
                _text = new string((sbyte*)(vbDataPtr + offset), 0, (int)textLength);
            }
            offset += (int)textLength;
            uint numericElementSize = BitConverter.ToUInt32(vbData, offset);
            offset += CV_LEN_UINT32;
            long numericSize = CV_LEN_INT32 + (long)numericElementSize * CV_LEN_SINGLE;
            // This check also covers the trailing byte-count field, so the float loop and the next
            // read stay in range.
            if (vbData.Length < headerSize + numericSize + 4)
            {
                throw new VisionException(ErrorCode.CVI_VBDATA_CORRUPT);
            }
            _numeric = new float[numericElementSize];
            for (int index = 0; index < numericElementSize; ++index)
            {
                _numeric[index] = BitConverter.ToSingle(vbData, offset);
                offset += CV_LEN_SINGLE;
            }
            uint byteSize = BitConverter.ToUInt32(vbData, offset);
            offset += CV_LEN_UINT32;
            // Widened to long so that a large byte count read from the data cannot wrap the sum
            // below the array length.
            if (vbData.Length < (long)headerSize + numericSize + CV_LEN_UINT32 + byteSize)
            {
                throw new VisionException(ErrorCode.CVI_VBDATA_CORRUPT);
            }
            // Any trailing bytes beyond the declared sections are ignored.
            _byte = new byte[byteSize];
            Array.Copy(vbData, offset, _byte, 0, byteSize);
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        /// <see langword="true" /> if the current object is equal to the <paramref name="other"/> parameter; otherwise, <see langword="false" />.
        /// </returns>
        /// <param name="other">An object to compare with this object.</param>
        public bool Equals(VBCustomData other)
        {
            return other != null && string.Equals(_text, other._text)
                && object.Equals(_numeric, other._numeric)
                && object.Equals(_byte, other._byte);
        }

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// <see langword="true"/> if the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>; otherwise, <see langword="false"/>.
        /// </returns>
        /// <param name="obj">The <see cref="T:System.Object"/> to compare with the current <see cref="T:System.Object"/>.</param>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (obj.GetType() != GetType())
            {
                return false;
            }
            VBCustomData other = (VBCustomData)obj;
            return Equals(other);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            return (_text != null ? _text.GetHashCode() : 0)
                ^ (_numeric != null ? _numeric.GetHashCode() : 0)
                ^ (_byte != null ? _byte.GetHashCode() : 0);
        }

        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            return "VBCustomData: Text=\"" + Text + "\"";
        }

        /// <summary>
        /// Extracts the VBData.
        /// </summary>
        /// <returns>The VB Data.</returns>
        public byte[] ConvertToBytes()
        {
            // A null text is written as length zero, and reading it back gives an empty string,
            // not null.
            byte[] text = new byte[0];
            if (_text != null)
            {
                text = Encoding.Default.GetBytes(_text);
            }
            uint textLength = (uint)text.Length;
            uint headerSize = (uint)(CV_LEN_UINT32 + CV_LEN_UINT32 + textLength);
            // Null numeric or byte arrays are written as zero counts, so the block always carries
            // all three length fields.
            uint numericElementsCount = (uint)(_numeric != null ? _numeric.Length : 0);
            uint numericElementSize = (uint)(CV_LEN_UINT32 + numericElementsCount * CV_LEN_SINGLE);
            uint byteSize = (uint)(_byte != null ? _byte.Length : 0);
            uint byteElementSize = (uint)(CV_LEN_UINT32 + byteSize);
            byte[] vbData = new byte[headerSize + numericElementSize + byteElementSize];
            int offset = 0;
            Array.Copy(BitConverter.GetBytes(CV_VBDATA_MAGIC), 0, vbData, offset, CV_LEN_UINT32);
            offset += CV_LEN_UINT32;
            Array.Copy(BitConverter.GetBytes(textLength), 0, vbData, offset, CV_LEN_UINT32);
            offset += CV_LEN_UINT32;
            if (textLength > 0)
            {
                Array.Copy(text, 0, vbData, offset, textLength);
            }
            // Advance by the text length even when it is zero, which keeps the float count
            // directly after the text.
            offset += text.Length;
            Array.Copy(BitConverter.GetBytes(numericElementsCount), 0, vbData, offset, CV_LEN_UINT32);
            offset += CV_LEN_UINT32;
            for (int index = 0; index < numericElementsCount; ++index)
            {
                Array.Copy(BitConverter.GetBytes(_numeric[index]), 0, vbData, offset, CV_LEN_SINGLE);
                offset += CV_LEN_SINGLE;
            }
            Array.Copy(BitConverter.GetBytes(byteSize), 0, vbData, offset, CV_LEN_UINT32);
            offset += CV_LEN_UINT32;
            if (byteSize > 0)
            {
                Array.Copy(_byte, 0, vbData, offset, byteSize);
            }
            return vbData;
        }

    }
}
