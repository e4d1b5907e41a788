using System;
using System.Globalization;
using System.Text;

using NationalInstruments;
using NationalInstruments.VisaNS;
using NationalInstruments.VisaNS.Internal;

namespace NationalInstruments.VisaNS
{
    /// <summary>
    /// Represents a reader that can be used to read formatted data from a message based session.
    /// </summary>
    /// <remarks><see cref="MessageBasedSessionReader"/> is not thread-safe. If it is used from multiple threads, a lock is required.
    /// If there are multiple readers on a single session, locking is required between the readers.</remarks>
    public class MessageBasedSessionReader : MarshalByRefObject
        {
        private const int InitialDefaultStringSize = 1024;
        private const int InitialDefaultArraySize = 1024;

        /// <summary>
        /// Every read is parsed through this buffered reader, and it is shared state. Concurrent
        /// use of the reader is therefore not thread safe.
        /// </summary>
        private IBufferedReader _bufIo;
        private int _defaultStringSize = InitialDefaultStringSize;
        private BinaryEncoding _binaryEncoding = BinaryEncoding.DefiniteLengthBlockData;

        /// <summary>
        /// Initializes a new instance of the <see cref="MessageBasedSessionReader"/> class with the specified session.
        /// </summary>
        /// <param name="session">The source for all future reading done by this reader.</param>
        /// <exception cref="ArgumentNullException">The <paramref name="session"/> is null.</exception>
        public MessageBasedSessionReader(IMessageBasedSession session)
            {
            if (session == null)
                throw ExceptionBuilder.ArgumentNull("session");

            // The reader needs a buffered formatted I/O service from the session. A session that
            // does not provide one is rejected here rather than failing on the first read.
            _bufIo = session.GetService(typeof(IBufferedReader)) as IBufferedReader;
            if (_bufIo == null)
                {
                throw ExceptionBuilder.FormattedIoNotSupported("session");
                }
            }

        /// <summary>
        /// Gets or sets the encoding to use for reading binary data.
        /// </summary>
        /// <exception cref="ArgumentNullException">The value is null.</exception>
        /// <exception cref="NotSupportedException">The value is indefinite length block data.
        /// Currently indefinite length format is only supported on message based writers.</exception>
        public BinaryEncoding BinaryEncoding
            {
            get
                {
                return _binaryEncoding;
                }
            set
                {
                if (value == null)
                    throw ExceptionBuilder.ArgumentNull("value");
                // Only definite length block data can be read. Indefinite length is accepted by
                // writers only.
                if (value == BinaryEncoding.IndefiniteLengthBlockData)
                    throw ExceptionBuilder.IndefiniteLengthFormatNotSupported("value");

                _binaryEncoding = value;
                }
            }

        /// <summary>
        /// Gets or sets the default size to use for variable sized data when one is not provided.
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException">The value is less than or equal to zero.</exception>
        public int DefaultStringSize
            {
            get
                {
                return _defaultStringSize;
                }

            set
                {
                // A zero or negative size would fail later in CommonReadString, so it is rejected
                // when it is set.
                if (value <= 0)
                    throw ExceptionBuilder.SizeOutOfRange("value");

                _defaultStringSize = value;
                }
            }

        /// <summary>
        /// Discards all the data that has been read but has not yet been returned from a read method.
        /// </summary>
        /// <remarks>This method should be called whenever non-conformant command is sent to an 
        /// instrument. This action resets the message buffer.</remarks>
        public void DiscardUnreadData()
            {
            // Flushing the buffered reader drops any bytes already received but not yet parsed.
            // The next read then starts on fresh data.
            _bufIo.Flush();
            }

        #region Skipping

        /// <summary>
        /// Skips data read by this reader.
        /// </summary>
        /// <param name="count">The number of bytes that should be skipped.</param>
        /// <exception cref="ArgumentOutOfRangeException">The <paramref name="count"/> is less than or equal to zero.</exception>
        public void Skip(int count)
            {
            if (count <= 0)
                throw ExceptionBuilder.SizeOutOfRange("count");

            // The scan skips count characters without storing them. For example, a count of 4
            // builds the format "%*4c".
            _bufIo.Scan(string.Format(CultureInfo.InvariantCulture, "%*{0}c", count));
            }
        #endregion

        #region ReadString
        /// <summary>
        /// Directly reads a character from the session.
        /// </summary>
        /// <returns>A <see cref="char"/> read from the session.</returns>
        public char ReadChar()
            {
            char val;
            _bufIo.Scan("%c", out val);
            return val;
            }

        /// <summary>
        /// Reads the specified number of characters from the input source, starting at the current position of the stream.
        /// </summary>
        /// <returns>A <see cref="string"/> read from the session.</returns>
        public string ReadString()
            {
            return this.ReadString(_defaultStringSize);
            }

        /// <summary>
        /// Reads the specified number of characters from the input source, starting at the current position of the stream.
        /// </summary>
        /// <param name="count">The total number of bytes to read.</param>
        /// <returns>A <see cref="string"/> read from the session.</returns>
        public string ReadString(int count)
            {
            return this.CommonReadString("%#s", count);
            }

        /// <summary>
        /// Reads data from the instrument until it encounters the specified string. The specified
        /// match is read and the string that was received from the instrument prior to the search string
        /// is returned.
        /// </summary>
        /// <param name="match">The string to read.</param>
        /// <returns>A <see cref="string"/> read from the session.</returns>
        /// <exception cref="ArgumentNullException">The <paramref name="match"/> is null.</exception>
        /// <exception cref="IOTimeoutException">The operation does not complete within the time allotted.</exception>
        public string ReadString(string match)
            {
            if (match == null)
                throw ExceptionBuilder.ArgumentNull("match");
            // Characters are read one at a time until the received data ends with the match.
            // The match is then removed and the data received before it is returned.
            StringBuilder sb = new StringBuilder();
            while (sb.Length < match.Length || sb.ToString(sb.Length - match.Length, match.Length) != match)
                sb.Append(this.ReadChar());
            sb.Length -= match.Length;
            return sb.ToString();
            }
        #endregion ReadString

        #region ReadToEnd
        /// <summary>
        /// Reads all characters from the input source, starting at the current position of the stream.
        /// </summary>
        /// <returns>string read from the session.</returns>
        /// <exception cref="IOTimeoutException">The operation does not complete within the time allotted.</exception>
        public string ReadToEnd()
            {
            return this.CommonReadString("%#t", _defaultStringSize);
            }
        #endregion ReadToEnd

        #region ReadLine
        /// <summary>
        /// Reads a line of characters from the input source, starting at the current position of the stream.
        /// </summary>
        /// <returns>string read from the session.</returns>
        /// <exception cref="IOTimeoutException">The operation does not complete within the time allotted.</exception>
        public string ReadLine()
            {
            return this.CommonReadString("%#T", _defaultStringSize);
            }
        #endregion ReadLine

        #region ReadMatch
        /// <summary>
        /// Reads data from the instrument until it encounters any of the characters in the specified match
        /// string. The string read from the instrument up to but not including the terminator is returned.
        /// </summary>
        /// <param name="match">The string to read.</param>
        /// <returns>A <see cref="string"/> containing the match read from the session.</returns>
        /// <exception cref="ArgumentNullException">The <paramref name="match"/> is null.</exception>
        /// <exception cref="OutOfMemoryException">There is not enough memory for the buffer.</exception>
        /// <exception cref="IOTimeoutException">The operation does not complete within the time allotted.</exception>
        public string ReadMatch(string match)
            {
            return this.ReadMatch(match, _defaultStringSize);
            }

        /// <summary>
        /// Reads data from the instrument until it encounters any of the characters in the specified match
        /// string. The string read from the instrument up to but not including the terminator is returned.
        /// </summary>
        /// <remarks>For synchronous operations, this method blocks until data is available or the operation
        /// times out. For asynchronous operations, results are returned to the callback. See
        /// http://msdn.microsoft.com/en-us/library/ms228963.aspx for more information on 
        /// writing asynchronous .NET applications.</remarks>
        /// <param name="match">The string to read.</param>
        /// <param name="count">The size, in bytes, to use to allocate the internal buffer.</param>
        /// <returns>A <see cref="string"/> containing the match read from the session.</returns>
        /// <exception cref="ArgumentNullException">The <paramref name="match"/> is null.</exception>
        /// <exception cref="ArgumentOutOfRangeException">The <paramref name="count"/> is less than or equal to zero.</exception>
        /// <exception cref="OutOfMemoryException">There is not enough memory for the buffer.</exception>
        /// <exception cref="IOTimeoutException">The operation does not complete within the time allotted.</exception>
        public string ReadMatch(string match, int count)
            {
            if (match == null)
                throw ExceptionBuilder.ArgumentNull("match");
            if (count <= 0)
                throw ExceptionBuilder.SizeOutOfRange("count");

            // The match characters are inserted unescaped into a character set of the scan format.
            // A ']' or other set syntax in match therefore changes the set.
            return this.CommonReadString(string.Format(CultureInfo.InvariantCulture, "%#[{0}]", match), count);
            }

        /// <summary>
        /// Reads data from the session until it encounters any of the characters that are not in the specified mismatch
        /// string. The string read from the session up to but not including the terminator is returned.
        /// </summary>
        /// <param name="match">The string to mismatch when reading.</param>
        /// <returns>A <see cref="string"/> containing the match read from the session.</returns>
        /// <exception cref="ArgumentNullException">The <paramref name="match"/> is null.</exception>
        /// <exception cref="OutOfMemoryException">There is not enough memory for the buffer.</exception>
        /// <exception cref="IOTimeoutException">The operation does not complete within the time allotted.</exception>
        public string ReadMismatch(string match)
            {
            return this.ReadMismatch(match, _defaultStringSize);
            }

        /// <summary>
        /// Reads data from the session until it encounters any of the characters that are not in the specified mismatch
        /// string. The string read from the session up to but not including the terminator is returned.
        /// </summary>
        /// <param name="match">The string to mismatch when reading.</param>
        /// <param name="count">The size, in bytes, to use to allocate the internal buffer.</param>
        /// <returns>A <see cref="string"/> containing the match read from the session.</returns>
        /// <exception cref="ArgumentNullException">The <paramref name="match"/> is null.</exception>
        /// <exception cref="ArgumentOutOfRangeException">The <paramref name="count"/> is less than or equal to zero.</exception>
        /// <exception cref="OutOfMemoryException">There is not enough memory for the buffer.</exception>
        /// <exception cref="IOTimeoutException">The operation does not complete within the time allotted.</exception>
        public string ReadMismatch(string match, int count)
            {
            if (match == null)
                throw ExceptionBuilder.ArgumentNull("match");
            if (count <= 0)
                throw ExceptionBuilder.SizeOutOfRange("count");

            // The caret negates the set, so reading stops at the first character that is in match.
            return this.CommonReadString(string.Format(CultureInfo.InvariantCulture, "%#[^{0}]", match), count);
            }
        #endregion ReadMatch

        #region ReadInt32
        /// <summary>
        /// Reads a <see cref="int"/> from the session.
        /// </summary>
        /// <returns>Value read from the session.</returns>
        /// <exception cref="OutOfMemoryException">There is not enough memory for the buffer.</exception>
        /// <exception cref="IOTimeoutException">The operation does not complete within the time allotted.</exception>
        public int ReadInt32()
            {
            int val = 0;
            _bufIo.Scan("%ld", out val);
            return val;
            }
        #endregion ReadInt32

        #region ReadDouble
        /// <summary>
        /// Reads a <see cref="double"/> from the session.
        /// </summary>
        /// <returns>Value read from the session.</returns>
        /// <exception cref="OutOfMemoryException">There is not enough memory for the buffer.</exception>
        /// <exception cref="IOTimeoutException">The operation does not complete within the time allotted.</exception>
        public double ReadDouble()
            {
            double val = 0;
            _bufIo.Scan("%lf", out val);
            return val;
            }
        #endregion ReadDouble

        #region ReadChars
        /// <summary>
        /// Reads the specified number of characters from the input source, starting at the current position of the stream.
        /// </summary>
        /// <param name="count">The total number of bytes to read.</param>
        /// <returns>An array of <see cref="char" /> that contains data read from the underlying stream.</returns>
        /// <exception cref="OutOfMemoryException">There is not enough memory for the buffer.</exception>
        /// <exception cref="ArgumentOutOfRangeException">The <paramref name="count"/> is less than or equal to zero.</exception>
        public char[] ReadChars(int count)
            {
            if (count <= 0)
                throw ExceptionBuilder.SizeOutOfRange("count");

            byte[] byteValue = new byte[count];
            // The count is passed by reference, so the scan can lower it to the number of bytes
            // actually read. Only that many bytes are decoded below.
            _bufIo.Scan("%#c", ref count, byteValue);

            // Each byte maps to one character under ASCII decoding. Bytes of 0x80 and above do not
            // come back as their original value.
            return Encoding.ASCII.GetChars(byteValue, 0, count);
            }
        #endregion ReadChars

        #region ReadCommaDelimitedInt32s
        /// <summary>
        /// Reads the comma delimited ASCII int32s from the input source.
        /// </summary>
        /// <param name="count">The count.</param>
        /// <returns>An array of <see cref="int"/></returns>  
        /// <exception cref="OutOfMemoryException">There is not enough memory for the buffer.</exception>
        /// <exception cref="ArgumentOutOfRangeException">The <paramref name="count"/> is less than or equal to zero.</exception>
        public int[] ReadCommaDelimitedInt32s(int count)
            {
            if (count <= 0)
                throw ExceptionBuilder.SizeOutOfRange("count");

            int[] values = new int[count];
            // The comma modifier reads a comma separated ASCII list of up to count integers. The
            // count is lowered to the number actually parsed.
            _bufIo.Scan("%,#ld", ref count, values);

            // The scan may fill fewer elements than requested. A new array of the reported length
            // is returned in that case, so callers never see unfilled trailing zeros.
            if (count < values.Length)
                {
                int[] trimmedValues = new int[count];
                // we don't use Array.Copy because it appears to thunk the call too slowly.
                int dataLen = count * sizeof(int);
                Buffer.BlockCopy(values, 0, trimmedValues, 0, dataLen);
                return trimmedValues;
                }
            else
                {
                return values;
                }
            }
        #endregion ReadCommaDelimitedInt32s

        #region ReadInt32s
        /// <summary>
        /// Reads the specified number of <see cref="int"/> lengths compatible with this binary reader.
        /// </summary>
        /// <param name="count">The total number of bytes to read.</param>
        /// <returns>An array of <see cref="int" /> that contains data read from the underlying stream.</returns>
        /// <exception cref="OutOfMemoryException">There is not enough memory for the buffer.</exception>
        /// <exception cref="ArgumentOutOfRangeException">The <paramref name="count"/> is less than or equal to zero.</exception>
        public int[] ReadInt32s(int count)
            {
            if (count <= 0)
                throw ExceptionBuilder.SizeOutOfRange("count");

            int[] values = new int[count];
            // The scan string comes from the current BinaryEncoding, so changing that property
            // changes how the next binary read is parsed.
            _bufIo.Scan(_binaryEncoding.Int32ScanString, ref count, values);

            if (count < values.Length)
                {
                int[] trimmedValues = new int[count];
                // we don't use Array.Copy because it appears to thunk the call too slowly.
                int dataLen = count * sizeof(int);
                Buffer.BlockCopy(values, 0, trimmedValues, 0, dataLen);
                return trimmedValues;
                }
            else
                {
                return values;
                }
            }
        #endregion ReadInt32s

        #region ReadCommaDelimitedDoubles
        /// <summary>
        /// Reads the comma delimited ASCII doubles from the input source.
        /// </summary>
        /// <param name="count">The count.</param>
        /// <returns>An array of <see cref="double"/></returns>  
        /// <exception cref="OutOfMemoryException">There is not enough memory for the buffer.</exception>
        /// <exception cref="ArgumentOutOfRangeException">The <paramref name="count"/> is less than or equal to zero.</exception>
        public double[] ReadCommaDelimitedDoubles(int count)
            {
            if (count <= 0)
                throw ExceptionBuilder.SizeOutOfRange("count");

            double[] returnArray = new double[count];
            // The comma modifier reads a comma separated ASCII list of up to count doubles. The
            // count is lowered to the number actually parsed.
            _bufIo.Scan("%,#lf", ref count, returnArray);
            if (count < returnArray.Length)
                {
                double[] trimmedArray = new double[count];
                // we don't use Array.Copy because it appears to thunk the call too slowly.
                int dataLen = count * sizeof(double);
                Buffer.BlockCopy(returnArray, 0, trimmedArray, 0, dataLen);
                return trimmedArray;
                }
            else
                {
                return returnArray;
                }
            }
        #endregion ReadCommaDelimitedDoubles

        #region ReadDoubles
        /// <summary>
        /// Reads the specified number of <see cref="double"/> lengths compatible with this binary reader.
        /// </summary>
        /// <param name="count">The total number of bytes to read.</param>
        /// <returns>An array of <see cref="double" /> that contains data read from the underlying stream.</returns>
        /// <exception cref="OutOfMemoryException">There is not enough memory for the buffer.</exception>
        /// <exception cref="ArgumentOutOfRangeException">The <paramref name="count"/> is less than or equal to zero.</exception>
        public double[] ReadDoubles(int count)
            {
            if (count <= 0)
                throw ExceptionBuilder.SizeOutOfRange("count");

            double[] values = new double[count];
            _bufIo.Scan(_binaryEncoding.DoubleScanString, ref count, values);

            if (count < values.Length)
                {
                double[] trimmedValues = new double[count];
                // we don't use Array.Copy because it appears to thunk the call too slowly.
                int dataLen = count * sizeof(double);
                Buffer.BlockCopy(values, 0, trimmedValues, 0, dataLen);
                return trimmedValues;
                }
            else
                {
                return values;
                }
            }
        #endregion ReadDoubles

        #region ReadBytes
        /// <summary>
        /// Reads the specified number of <see cref="T:System.SByte">signed bytes</see> compatible with this binary reader.
        /// </summary>
        /// <param name="count">The total number of bytes to read.</param>
        /// <returns>An array of <see cref="sbyte" /> that contains data read from the underlying stream.</returns>
        /// <exception cref="OutOfMemoryException">There is not enough memory for the buffer.</exception>
        /// <exception cref="ArgumentOutOfRangeException">The <paramref name="count"/> is less than or equal to zero.</exception>
        [CLSCompliant(false)]
        public sbyte[] ReadSBytes(int count)
            {
            if (count <= 0)
                throw ExceptionBuilder.SizeOutOfRange("count");

            sbyte[] values = new sbyte[count];
            _bufIo.Scan(_binaryEncoding.SByteScanString, ref count, values);

            if (count < values.Length)
                {
                sbyte[] trimmedValues = new sbyte[count];
                // we don't use Array.Copy because it appears to thunk the call too slowly.
                Buffer.BlockCopy(values, 0, trimmedValues, 0, count);
                return trimmedValues;
                }
            else
                {
                return values;
                }
            }

        /// <summary>
        /// Reads the specified number of bytes compatible with this binary reader.
        /// </summary>
        /// <param name="count">The total number of bytes to read.</param>
        /// <returns>An array of <see cref="byte" /> that contains data read from the underlying stream.</returns>
        /// <exception cref="OutOfMemoryException">There is not enough memory for the buffer.</exception>
        /// <exception cref="ArgumentOutOfRangeException">The <paramref name="count"/> is less than or equal to zero.</exception>
        public byte[] ReadBytes(int count)
            {
            if (count <= 0)
                throw ExceptionBuilder.SizeOutOfRange("count");

            byte[] values = new byte[count];
            _bufIo.Scan(_binaryEncoding.ByteScanString, ref count, values);

            if (count < values.Length)
                {
                byte[] trimmedValues = new byte[count];
                // we don't use Array.Copy because it appears to thunk the call too slowly.
                Buffer.BlockCopy(values, 0, trimmedValues, 0, count);
                return trimmedValues;
                }
            else
                {
                return values;
                }
            }
        #endregion ReadBytes

        #region ReadInt16s
        /// <summary>
        /// Reads the specified number of <see cref="T:System.Int16">signed 16-bit integers</see> compatible with this binary reader.
        /// </summary>
        /// <param name="count">The total number of bytes to read.</param>
        /// <returns>An array of <see cref="short" /> that contains data read from the underlying stream.</returns>
        /// <exception cref="OutOfMemoryException">There is not enough memory for the buffer.</exception>
        /// <exception cref="ArgumentOutOfRangeException">The <paramref name="count"/> is less than or equal to zero.</exception>
        public short[] ReadInt16s(int count)
            {
            if (count <= 0)
                throw ExceptionBuilder.SizeOutOfRange("count");

            short[] values = new short[count];
            _bufIo.Scan(_binaryEncoding.Int16ScanString, ref count, values);

            if (count < values.Length)
                {
                short[] trimmedValues = new short[count];
                // we don't use Array.Copy because it appears to thunk the call too slowly.
                int dataLen = count * sizeof(short);
                Buffer.BlockCopy(values, 0, trimmedValues, 0, dataLen);
                return trimmedValues;
                }
            else
                {
                return values;
                }
            }
        #endregion ReadInt16s

        /// <summary>
        /// Reads the specified number of <see cref="T:System.UInt16">unsigned 16-bit integers</see> compatible with this binary reader.
        /// </summary>
        /// <param name="count">The total number of bytes to read.</param>
        /// <returns>An array of <see cref="ushort" /> that contains data read from the underlying stream.</returns>
        /// <exception cref="OutOfMemoryException">There is not enough memory for the buffer.</exception>
        [CLSCompliant(false)]
        public ushort[] ReadUInt16s(int count)
            {
            if (count <= 0)
                throw ExceptionBuilder.SizeOutOfRange("count");

            ushort[] values = new ushort[count];
            _bufIo.Scan(_binaryEncoding.UInt16ScanString, ref count, values);

            if (count < values.Length)
                {
                ushort[] trimmedValues = new ushort[count];
                // we don't use Array.Copy because it appears to thunk the call too slowly.
                int dataLen = count * sizeof(ushort);
                Buffer.BlockCopy(values, 0, trimmedValues, 0, dataLen);
                return trimmedValues;
                }
            else
                {
                return values;
                }
            }

        #region ReadUInt32s
        /// <summary>
        /// Reads the specified number of <see cref="T:System.UInt32">unsigned 32-bit integers</see> compatible with this binary reader.
        /// </summary>
        /// <param name="count">The total number of bytes to read.</param>
        /// <returns>An array of <see cref="uint" /> that contains data read from the underlying stream.</returns>
        /// <exception cref="OutOfMemoryException">There is not enough memory for the buffer.</exception>
        [CLSCompliant(false)]
        public uint[] ReadUInt32s(int count)
            {
            if (count <= 0)
                throw ExceptionBuilder.SizeOutOfRange("count");

            uint[] values = new uint[count];
            _bufIo.Scan(_binaryEncoding.UInt32ScanString, ref count, values);

            if (count < values.Length)
                {
                uint[] trimmedValues = new uint[count];
                // we don't use Array.Copy because it appears to thunk the call too slowly.
                int dataLen = count * sizeof(uint);
                Buffer.BlockCopy(values, 0, trimmedValues, 0, dataLen);
                return trimmedValues;
                }
            else
                {
                return values;
                }
            }
        #endregion ReadUInt32s

        #region ReadSingles
        /// <summary>
        /// Reads the specified number of <see cref="float"/> lengths compatible with this binary reader.
        /// </summary>
        /// <param name="count">The total number of bytes to read.</param>
        /// <returns>An array of <see cref="float" /> that contains data read from the underlying stream.</returns>
        /// <exception cref="OutOfMemoryException">There is not enough memory for the buffer.</exception>
        /// <exception cref="ArgumentOutOfRangeException">The <paramref name="count"/> is less than or equal to zero.</exception>
        public float[] ReadSingles(int count)
            {
            if (count <= 0)
                throw ExceptionBuilder.SizeOutOfRange("count");

            float[] values = new float[count];
            _bufIo.Scan(_binaryEncoding.SingleScanString, ref count, values);

            if (count < values.Length)
                {
                float[] trimmedValues = new float[count];
                // we don't use Array.Copy because it appears to thunk the call too slowly.
                int dataLen = count * sizeof(float);
                Buffer.BlockCopy(values, 0, trimmedValues, 0, dataLen);
                return trimmedValues;
                }
            else
                {
                return values;
                }
            }
        #endregion ReadSingles

        #region CommonReadString
        /// <summary>
        /// This is the shared path for the string reads that take a count. It rejects a count of
        /// zero or less, including the default size passed by ReadString, ReadToEnd and ReadLine.
        /// </summary>
        private string CommonReadString(string scanString, int count)
            {
            if (count <= 0)
                throw ExceptionBuilder.SizeOutOfRange("count");
            // Reserves one extra character beyond the requested count. For example, a request for
            // 1024 characters gives the StringBuilder and the scan a capacity of 1025.
            count++;

            StringBuilder sb = new StringBuilder(count);
            _bufIo.Scan(scanString, ref count, sb);
            // The scan rewrites count with the number of characters it actually read. Truncating
            // to that length drops anything past the data returned, so a short read yields a short
            // string.
            sb.Length = count;

            return sb.ToString();
            }
        #endregion CommonReadString
        }
}
