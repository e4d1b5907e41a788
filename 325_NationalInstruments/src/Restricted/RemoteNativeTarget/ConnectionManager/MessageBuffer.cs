using NationalInstruments.Core;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;

namespace NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager
{
    using Compiler = NationalInstruments.Compiler;
    /// <summary>
    ///  Implements IMessage, IMessageSerializer and IMessageDeserializer for Realtime target, reference the MessageBuffer in SimpleReflectedTarget
    /// </summary>
    internal class MessageBuffer : IMessageDeserializer, IMessageSerializer, IMessage
    {
         /// <summary>
        /// Create an empty message buffer with the specified length.
        /// </summary>
        /// <param name="messageLength">Length of the message to be created in bytes.</param>
        /// <exception cref="ArgumentException">Thrown if messageLength is negative</exception>
        public MessageBuffer(int messageLength)
        {
            // Zero is allowed, and the shared Empty instance relies on it: a zero-length buffer
            // fails every read and write with EndOfStreamException.
            if (messageLength < 0)
            {
                throw new ArgumentException("Can't do a negative length", "messageLength");
            }
            _buffer = new byte[messageLength];
        }
        /// <summary>
        /// Reset the write and read positions to 0.
        /// </summary>
        public void Reset()
        {
            // The buffer contents are left untouched, so stale bytes stay until they are
            // overwritten or ResetAndZeroOut is called.
            _readPosition = _writePosition = 0;
        }
        /// <summary>
        /// Reset the read and write positions to 0 and zero out the contents of the buffer.
        /// </summary>
        public void ResetAndZeroOut()
        {
            Reset();
            Array.Clear(_buffer, 0, _buffer.Length);
        }
        /// <summary>
        /// Sets the read and write positions to the indicated offset location within the buffer.
        /// </summary>
        /// <param name="readPosition">Read position from the end of the message header</param>
        /// <param name="writePosition">Write position from the end of the message header</param>
        public void SetReadAndWritePositions(int readPosition, int writePosition)
        {
            // The write position is set before the read position because a read may never pass the
            // write position; in the other order any nonzero readPosition would throw.
            Reset();
            AdvanceWritePosition(writePosition);
            AdvanceReadPosition(readPosition);
        }
        #region IMessage members

        /// <summary>
        /// The current message length (amount of data written to the buffer).
        /// </summary>
        public int MessageLength
        {
            get { return _writePosition; }
        }

        #endregion

        #region IMessageAllocation members
        /// <summary>
        /// The amount of memory allocated for messages. 
        /// </summary>
        public int Capacity
        {
            get { return _buffer.Length; }
        }
        /// <summary>
        /// The remaining length available to write new messages.
        /// </summary>
        public int UnusedSpace
        {
            get { return Capacity - MessageLength; }
        }
        /// <summary>
        /// The backing store of the message buffer.
        /// </summary>
        /// <returns>An array of bytes that make up the backing store of the message buffer.</returns>
        public byte[] GetRawMessageBytes()
        {
            // This returns the live backing array rather than a copy, so writes through it change
            // this buffer, and bytes past MessageLength are unwritten or stale.
            return _buffer;
        }
        #endregion

        #region Helper Functions
        /// <summary>
        /// Checks the value for the parameter named count is not invalid.
        /// </summary>
        /// <param name="count">Value to validate.</param>
        /// <exception cref="ArgumentException">Thrown if the count is negative.</exception>
        private void ThrowIfCountIsBad(int count)
        {
            // Zero is a legal count and makes every caller a no-op.
            if (count < 0)
            {
                throw new ArgumentException("can't use a negative count", "count");
            }
        }

        /// <summary>
        /// Checks if performing the operation on the specified range of indexes would go out of the buffer bounds.
        /// </summary>
        /// <param name="startIndex">Index on which a range will be constructed.</param>
        /// <param name="count">Length of the range to be constructed.</param>
        /// <param name="maximum">The maximum legal value for the index.</param>
        /// <exception cref="EndOfStreamException">Thrown if an attempt to go out of buffer bounds is detected.</exception>
        /// <remarks>If maximum equals zero, this method does not check that startIndex equals zero.</remarks>
        private static void ThrowIfWouldOverflow(int startIndex, int count, int maximum)
        {
            // count can't be negative because we've already checked it (this might be unnecessary)
            if ((startIndex + count) > maximum)
            {
                // The check reads startIndex + count > maximum, so a range ending exactly at
                // maximum passes. For example, start 6 with count 2 and maximum 8 is allowed, but
                // count 3 throws.
                throw new EndOfStreamException();
            }
        }
        /// <summary>
        /// Checks if an attempt to read specified number of bytes from the message buffer will cause an underflow.
        /// </summary>
        /// <param name="count">Amount in bytes to be read.</param>
        /// <exception cref="EndOfStreamException">Thrown if attempt to read past stream boundaries is detected.</exception>
        /// <remarks>It does check if count is valid.</remarks>
        private void ThrowIfReadWouldUnderflow(int count)
        {
            // Reads are bounded by the write position, not by the capacity, so only data that has
            // already been written can be read back.
            ThrowIfWouldOverflow(_readPosition, count, _writePosition);
        }
        /// <summary>
        /// Determines if serialized byte order is different than the native byte order.
        /// </summary>
        /// <param name="byteOrder">Intended byte order for serialized data.</param>
        /// <returns>True if serialized data will have the opposite byte order than the native byte order.</returns>
        private bool NeedToSwapBytes(ByteOrder byteOrder)
        {
            // Raw never swaps. Otherwise a swap happens only when the host order and the
            // requested order differ, for example BigEndian on a little-endian host.
            return
                byteOrder != ByteOrder.Raw &&
                // BitConverter is for native endian, so we need to swap iff the two flags are different
                BitConverter.IsLittleEndian != (byteOrder == ByteOrder.LittleEndian);
        }
        /// <summary>
        /// Reads the specified number of bytes from the buffer, swapping byte order if necessary.
        /// </summary>
        /// <typeparam name="DataType">What we're reading, e.g. Int32</typeparam>
        /// <param name="count">How many bytes to read</param>
        /// <param name="byteOrder">Endianness of the source data.</param>
        /// <param name="converter">Converter from a byte array to <c>DataType</c>.</param>
        /// <returns>Reconstitued data type.</returns>
        /// <exception cref="EndOfStreamException">Thrown if an attempt to read out of message buffer bounds is detected.</exception>
        private DataType ReadWithPossibleByteSwap<DataType>(int count, ByteOrder byteOrder,
            Func<byte[], int, DataType> converter)
        {
            // Every caller passes a fixed 2, 4 or 8, so the assert only guards new callers.
            Debug.Assert(count > 0, "Cannot read zero bytes");
            // The swap path copies the bytes out and reverses them, and ReadBytes advances the
            // position itself. The native path converts in place and advances here, so neither
            // path advances twice.
            if (NeedToSwapBytes(byteOrder))
            {
                // I could equally use BitConverter() for <type>(byte[] buffer, int index, int count)
                // but reversing the direction of the data to feed into the buffer is less work
                byte[] buf = ReadBytes(count);
                // don't force the caller to know how big the original type is
                Array.Reverse(buf);
                return converter(buf, 0);
            }
            ThrowIfReadWouldUnderflow(count);
            DataType data = converter(_buffer, _readPosition);
            _readPosition += count;
            return data;
        }
        #endregion

        #region IMessageDeserializer members
        /// <summary>
        /// The amount of unread data in the message buffer.
        /// </summary>
        public int UnreadData
        {
            get { return MessageLength - _readPosition; }
        }
        /// <summary>
        /// Advances the read position in the data.
        /// </summary>
        /// <param name="count">number of bytes to skip ahead</param>
        /// <exception cref="ArgumentException">Thrown if count is negative.</exception>
        /// <exception cref="EndOfStreamException">Thrown if attempt to go past stream boundaries is made.</exception>
        public void AdvanceReadPosition(int count)
        {
            ThrowIfCountIsBad(count);
            ThrowIfReadWouldUnderflow(count);
            _readPosition += count;
        }
        /// <summary>
        /// Advances the read position as necessary until the read position is at an offset that is a multiple of the specified alignment.
        /// </summary>
        /// <param name="alignment">the alignment</param>
        /// <exception cref="ArgumentException">Thrown if alignment is not a positive integer greater than 1.</exception>
        public void AdvanceReadPositionToNextAlignedOffset(int alignment)
        {
            // The padding is measured from offset 0 of the buffer. With position 5 and alignment
            // 4, padding 3 moves the position to 8, and this throws if fewer than 3 unread bytes
            // remain.
            AdvanceReadPosition(SerializationHelpers.CalculateAlignmentPadding(_readPosition, alignment));
        }
        /// <summary>
        /// Reads one byte of unsigned data.
        /// </summary>
        /// <returns>8 bit unsigned integer</returns>
        /// <exception cref="EndOfStreamException">Thrown if an attempt to read out of bounds is detected.</exception>
        public byte ReadByte()
        {
            ThrowIfReadWouldUnderflow(1);
            // The post-increment advances the position only after the bounds check has passed.
            return _buffer[_readPosition++];
        }
        /// <summary>
        /// Reads the specified number of bytes from the stream and returns them in a new array.
        /// </summary>
        /// <param name="count">Amount of data in bytes to be read.</param>
        /// <returns>An array containing data read from stream.</returns>
        /// <exception cref="ArgumentException">Thrown if count is negative</exception>
        /// <exception cref="EndOfStreamException">thrown if the buffer would overflow</exception>
        public byte[] ReadBytes(int count)
        {
            ThrowIfCountIsBad(count);
            ThrowIfReadWouldUnderflow(count);
            byte[] bytes = new byte[count];
            Array.ConstrainedCopy(_buffer, _readPosition, bytes, 0, count);
            _readPosition += count;
            return bytes;
        }
        /// <summary>
        /// Reads the specified number of bytes from the stream and stores them in the provided array.
        /// </summary>
        /// <param name="destination">Destination buffer that contains read bytes.</param>
        /// <param name="index">Index at which point to start storing bytes.</param>
        /// <param name="count">Amount of data in bytes to be read.</param>
        /// <exception cref="ArgumentNullException">Thrown if bytes is a null reference.</exception>
        /// <exception cref="ArgumentException">Thrown if count is negative.</exception>
        public void ReadBytes(byte[] destination, int index, int count)
        {
            Verifier.VerifyArgumentIsNotNull(destination, "destination");
            ThrowIfCountIsBad(count);
            // The source check comes first, so a short source reports EndOfStreamException even
            // when the destination is also too small.
            ThrowIfReadWouldUnderflow(count); // check for read underflow before we check for write overflow
            ThrowIfWouldOverflow(index, count, destination.Length);
            Array.ConstrainedCopy(_buffer, _readPosition, destination, index, count);
            _readPosition += count;
        }
        /// <summary>
        /// Copies all the data from the current read position in this buffer to the specified serializer
        /// socket from the beginning of the buffer.
        /// </summary>
        /// <param name="serializer">The serializer into which data should be copied.</param>
        public void CopyToAnotherBuffer(IMessageSerializer serializer)
        {
            // This copies everything between the read position and the write position.
            CopyToAnotherBuffer(serializer, UnreadData);
        }
        /// <summary>
        /// Copies the specified number of bytes from the current read position in this buffer to the specified serialier.
        /// </summary>
        /// <param name="serializer">The serializer into which data should be copied.</param>
        /// <param name="count">The number of bytes to copy.</param>
        public void CopyToAnotherBuffer(IMessageSerializer serializer, int count)
        {
            Verifier.VerifyArgumentIsNotNull(serializer, "serializer");
            ThrowIfCountIsBad(count);
            ThrowIfReadWouldUnderflow(count);
            // The underflow is checked here before the call, but the read position actually
            // advances inside the serializer's ReadBytes call back into this buffer.
            serializer.CopyFromAnotherBuffer(this, count);
        }
        /// <summary>
        /// Reads signed 16bit data.
        /// </summary>
        /// <param name="byteOrder">Specifies whether the data in the stream is big or little endian.</param>
        /// <returns>signed 16 bit integer</returns>
        public Int16 ReadSigned16(ByteOrder byteOrder)
        {
            return ReadWithPossibleByteSwap(2, byteOrder, BitConverter.ToInt16);
        }

        /// <summary>
        /// Reads unsigned 16bit data.
        /// </summary>
        /// <remarks>The CLS-compliant overload.</remarks>
        /// <param name="byteOrder">Specifies whether the data in the stream is big or little endian.</param>
        /// <returns>unsigned 16 bit integer</returns>
        [CLSCompliant(false)]
        public UInt16 ReadUnsigned16(ByteOrder byteOrder)
        {
            return ReadWithPossibleByteSwap(2, byteOrder, BitConverter.ToUInt16);
        }

        /// <summary>
        /// Reads signed 32bit data.
        /// </summary>
        /// <param name="byteOrder">Specifies whether the data in the stream is big or little endian.</param>
        /// <returns>signed 32 bit integer</returns>
        public Int32 ReadSigned32(ByteOrder byteOrder)
        {
            return ReadWithPossibleByteSwap(4, byteOrder, BitConverter.ToInt32);
        }

        /// <summary>
        /// Reads unsigned 32bit data.
        /// </summary>
        /// <remarks>The CLS-compliant overload.</remarks>
        /// <param name="byteOrder">Specifies whether the data in the stream is big or little endian.</param>
        /// <returns>unsigned 32 bit integer</returns>
        [CLSCompliant(false)]
        public UInt32 ReadUnsigned32(ByteOrder byteOrder)
        {
            return ReadWithPossibleByteSwap(4, byteOrder, BitConverter.ToUInt32);
        }

        /// <summary>
        /// Reads signed 64bit data.
        /// </summary>
        /// <param name="byteOrder">Specifies whether the data in the stream is big or little endian.</param>
        /// <returns>signed 64 bit integer</returns>
        public Int64 ReadSigned64(ByteOrder byteOrder)
        {
            return ReadWithPossibleByteSwap(8, byteOrder, BitConverter.ToInt64);
        }

        /// <summary>
        /// Reads unsigned 64bit data.
        /// </summary>
        /// <remarks>The CLS-compliant overload.</remarks>
        /// <param name="byteOrder">Specifies whether the data in the stream is big or little endian.</param>
        /// <returns>unsigned 64 bit integer</returns>
        [CLSCompliant(false)]
        public UInt64 ReadUnsigned64(ByteOrder byteOrder)
        {
            return ReadWithPossibleByteSwap(8, byteOrder, BitConverter.ToUInt64);
        }
        /// <summary>
        /// Read a LabVIEW Numeric Array from the message buffer.
        /// </summary>
        /// <typeparam name="T">The type of the elements contained in the array.</typeparam>
        /// <param name="byteOrder">Specifies whether the data in the stream is big or little endian.</param>
        /// <param name="readItem">A delegate that will be called to read each item in the array.</param>
        /// <returns>A read-only IList implementation containing T from the serializer.</returns>
        /// <exception cref="ArgumentNullException">Thrown if readItem is null</exception>
        public IList<T> ReadArray<T>(ByteOrder byteOrder, Func<ByteOrder, T> readItem)
        {
            // On failure the position is rolled back to here, so a half-read array never consumes
            // bytes and the caller can retry or skip.
            int originalPosition = _readPosition;
            try
            {
                var length = ReadSigned32(byteOrder);
                // The length is checked against the unread bytes so a corrupt count cannot
                // allocate a huge array. This assumes each item takes at least one byte.
                if (length < 0 || length > UnreadData)
                {
                    throw new EndOfStreamException();
                }
                T[] values = new T[length];
                for (int index = 0; index < length; index++)
                {
                    // The readItem delegate is expected to read from this buffer. Any exception it
                    // throws rolls the position back to originalPosition.
                    values[index] = readItem(byteOrder);
                }
                return values;
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                //Reset the position to where we started.
                _readPosition = originalPosition;
                throw;
            }
        }

        /// <summary>
        /// Read a LabVIEW pascal-encoded string (UTF-8) from the message buffer.
        /// </summary>
        /// <returns>Unicode string</returns>
        public string ReadPascalEncodedString()
        {
            return DoReadPascalEncodedString(false);
        }

        /// <summary>
        /// Read a LabVIEW pascal-encoded string with fixed size (256 bytes) from the message buffer.
        /// </summary>
        /// <returns>Unicode string</returns>
        public string ReadPascalEncodedStringWith256ByteFixedSize()
        {
            return DoReadPascalEncodedString(true);
        }

        /// <summary>
        /// Read a concatenated array of LabVIEW pascal-encoded strings (UTF-8) from the message buffer.
        /// </summary>
        /// <param name="byteOrder">Specifies whether the data in the stream is big or little endian.</param>
        /// <returns>An array of Unicode strings</returns>
        public IList<string> ReadConcatenatedPascalEncodedStringArray(ByteOrder byteOrder)
        {
            int originalPosition = _readPosition;
            try
            {
                // The count is the number of strings, not a byte length.
                var length = ReadSigned32(byteOrder);
                // every pascal-encoded string takes at least its one-byte length prefix
                if (length < 0 || length > UnreadData)
                {
                    throw new EndOfStreamException();
                }
                string[] strings = new string[length];
                for (int index = 0; index < length; index++)
                {
                    strings[index] = ReadPascalEncodedString();
                }
                return strings;
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                //Reset the position to where we started.
                _readPosition = originalPosition;
                throw;
            }
        }

        /// <summary>
        /// Read a LabVIEW encoded string (UTF-8) from the message buffer.
        /// </summary>
        /// <param name="byteOrder">Specifies whether the data in the stream is big or little endian.</param>
        /// <returns>LabVIEW encoded string</returns>
        public string ReadLabVIEWEncodedString(ByteOrder byteOrder)
        {
            int originalPosition = _readPosition;
            try
            {
                // A negative length makes the helper's bounds check or AdvanceReadPosition throw,
                // and the catch then restores the position.
                var length = ReadSigned32(byteOrder);
                // The helper checks the length against the full buffer. AdvanceReadPosition then
                // also checks it against the written data, so the string is decoded before the
                // tighter check runs.
                var str = SerializationHelpers.ConvertEncodedBufferToStringWithPrecalculatedLength(_buffer, _readPosition, length);
                AdvanceReadPosition(length);
                return str;
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                //Reset the position to where we started.
                _readPosition = originalPosition;
                throw;
            }
        }

        /// <summary>
        /// In fixed-size mode the position always advances 256 bytes, the length prefix included.
        /// The helper validates the string only against the whole backing buffer, while the
        /// 256-byte advance is what checks that much data was written.
        /// </summary>
        private string DoReadPascalEncodedString(bool read256BytesRegardlessOfStringLength)
        {
            // The check ensures that at least the one-byte length prefix has been written before
            // it is read.
            ThrowIfReadWouldUnderflow(1);
            int bytesRead;
            var str = SerializationHelpers.ConvertPascalEncodingToString(_buffer, _readPosition, out bytesRead);
            // In the normal case, a prefix of 5 advances the position by 6 bytes.
            AdvanceReadPosition(read256BytesRegardlessOfStringLength ? 256 : bytesRead);
            return str;
        }

        /// <summary>
        /// Reads name of a type (type definition qualified name) from the message buffer.
        /// </summary>
        /// <returns>Name of a type read from the message buffer.</returns>
        [Obsolete("Please do not use this method. Use sibling ReadCompilableDefinitionName()")]
        public Linking.ExtendedQualifiedName ReadQualifiedName()
        {
            // Qualified names are always read with a big-endian length, whatever the caller's byte
            // order is.
            return ReadLabVIEWEncodedString(ByteOrder.BigEndian).ToExtendedQualifiedName();
        }

        /// <summary>
        /// Reads name of a type (type definition qualified name) from the message buffer.
        /// </summary>
        /// <returns>Name of a type read from the message buffer.</returns>
        public NationalInstruments.ExecutionFramework.CompilableDefinitionName ReadCompilableDefinitionName()
        {
            return ReadLabVIEWEncodedString(ByteOrder.BigEndian).ToCompilableDefinitionName();
        }

        /// <summary>
        /// Reads a path as specified in the LabVIEW Path Constant wire format.
        /// </summary>
        /// <returns>The deserialized path</returns>
        public SerializableLvPath ReadLabVIEWPath()
        {
            // This is the four-byte version code. The same constant is also the lower bound for
            // the flattened size, which is the 2-byte path type plus the 2-byte component count.
            const int minimumPathLength = 4;
            ThrowIfReadWouldUnderflow(minimumPathLength);

            int originalPosition = _readPosition;
            try
            {
                // The version code is matched byte by byte. The minimum check above guarantees
                // that these four bytes are readable.
                for (int cookie = 0; cookie < _pathVersionCode.Length; ++cookie)
                {
                    if (_buffer[_readPosition] != _pathVersionCode[cookie])
                    {
                        throw new InvalidDataException(String.Format(CultureInfo.InvariantCulture, "bad path version code - character '{0}' at position {1}", (char)_buffer[_readPosition], cookie));
                    }
                    ++_readPosition;
                }

                int flattenedLengthOfPath = ReadSigned32(ByteOrder.BigEndian);
                if (flattenedLengthOfPath < minimumPathLength)
                {
                    throw new InvalidDataException(String.Format(CultureInfo.InvariantCulture, "bad flattened size: {0}", flattenedLengthOfPath));
                }
                // The declared size is checked against the written data before any component is
                // parsed.
                ThrowIfReadWouldUnderflow(flattenedLengthOfPath);

                // LabVIEW prepends a path type that we do not actually use
                int startOfPath = _readPosition;
                ushort pathType = ReadUnsigned16(ByteOrder.BigEndian);
                // Only type 0 is accepted, and it is the value that WriteLabVIEWPath always
                // writes.
                if (pathType != 0)
                {
                    throw new InvalidDataException(String.Format(CultureInfo.InvariantCulture, "bad path type: {0}", pathType));
                }
                var componentCount = ReadUnsigned16(ByteOrder.BigEndian);
                var components = new string[componentCount];
                for (var index = 0; index < componentCount; ++index)
                {
                    components[index] = ReadPascalEncodedString();
                }
                // The bytes consumed must equal the declared size exactly. Both trailing bytes and
                // a short count are rejected, and the catch rolls the position back.
                if ((_readPosition - startOfPath) != flattenedLengthOfPath)
                {
                    throw new InvalidDataException(String.Format(CultureInfo.InvariantCulture, "expected {0} path bytes but actually read {1}", flattenedLengthOfPath, (_readPosition - startOfPath)));
                }

                return new SerializableLvPath(components);
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                //Reset the position to where we started.
                _readPosition = originalPosition;
                throw;
            }
        }
        #endregion

        #region IMessageSerializer members
        private void ThrowIfWriteWouldOverflow(int count)
        {
            // Writes are bounded by the capacity, while reads are bounded by the write position.
            ThrowIfWouldOverflow(_writePosition, count, _buffer.Length);
        }
        private void WriteWithPossibleByteSwap(byte[] value, ByteOrder byteOrder)
        {
            if (NeedToSwapBytes(byteOrder))
            {
                // GetBytes returns a fresh array, so reversing it in place does not touch the
                // caller's data.
                Array.Reverse(value);
            }
            WriteBytes(value);
        }
        /// <summary>
        /// See Also <seealso cref="SerializationHelpers.CalculateAlignmentPadding"/>
        /// </summary>
        public void AdvanceWritePosition(int count)
        {
            ThrowIfCountIsBad(count);
            ThrowIfWriteWouldOverflow(count);
            _writePosition += count;
        }
        /// <summary>
        /// See Also <seealso cref="SerializationHelpers.CalculateAlignmentPadding"/>
        /// </summary>

        public void AdvanceWritePositionToNextAlignedOffset(int alignment)
        {
            // With write position 6 and alignment 4, this adds 2 bytes, and the skipped bytes keep
            // whatever they held before.
            AdvanceWritePosition(SerializationHelpers.CalculateAlignmentPadding(_writePosition, alignment));
        }
       
        /// <summary>
        /// Writes the specified byte to the message buffer and advances the position of the write pointer by one byte.
        /// </summary>
        /// <param name="value">An 8 bit unsigned integer.</param>
        /// <exception cref="EndOfStreamException">Thrown if an attempt to write out of message buffer bounds is made.</exception>
        public void WriteByte(byte value)
        {
            ThrowIfWriteWouldOverflow(1);
            _buffer[_writePosition++] = value;
        }
        /// <summary>
        /// Writes the specified bytes to the message buffer.
        /// </summary>
        /// <param name="value">The bytes to be written.</param>
        /// <exception cref="ArgumentNullException">Thrown if value is a null reference.</exception>
        /// <exception cref="EndOfStreamException">Thrown if an attempt to write out of message bounds is made.</exception>
        public void WriteBytes(byte[] value)
        {
            Verifier.VerifyArgumentIsNotNull(value, "value");
            // A failed check leaves both the buffer and the position unchanged.
            ThrowIfWriteWouldOverflow(value.Length);
            Array.ConstrainedCopy(value, 0, _buffer, _writePosition, value.Length);
            _writePosition += value.Length;
        }
        /// <summary>
        /// Writes the contents of the specified deserializer to the message buffer from the beginning of the buffer.
        /// </summary>
        /// <param name="deserializer">a deserializer with data that should be copied</param>
        /// <exception cref="ArgumentNullException">Thrown if deserializer is a null reference.</exception>
        public void CopyFromAnotherBuffer(IMessageDeserializer deserializer)
        {
            Verifier.VerifyArgumentIsNotNull(deserializer, "deserializer");
            CopyFromAnotherBuffer(deserializer, deserializer.UnreadData);
        }
        /// <summary>
        /// Copies the specified number of bytes from the source buffer into this message buffer. Reads from source buffer
        /// and writes to the current position in this buffer.
        /// </summary>
        /// <param name="deserializer"></param>
        /// <param name="count"></param>
        /// <exception cref="ArgumentException">Thrown if count is negative.</exception>
        /// <exception cref="EndOfStreamException">Thrown if this buffer would overflow.</exception>
        public void CopyFromAnotherBuffer(IMessageDeserializer deserializer, int count)
        {
            Verifier.VerifyArgumentIsNotNull(deserializer, "deserializer");
            ThrowIfCountIsBad(count);
            // A zero count skips the deserializer call entirely, so the source is not touched.
            if (count > 0)
            {
                ThrowIfWriteWouldOverflow(count);
                // The source writes straight into this backing array at the write position, and
                // the position is advanced only after that call returns.
                deserializer.ReadBytes(_buffer, _writePosition, count);
                _writePosition += count;
            }
        }
        /// <summary>
        /// Writes an 16 bit unsigned integer.
        /// </summary>
        /// <param name="value">16 bit unsigned integer</param>
        /// <param name="byteOrder">Specifies whether the message should be stream is big or little endian.</param>
        /// <exception cref="EndOfStreamException">Thrown if an attempt to write out of message buffer bounds is made.</exception>
        public void WriteSigned16(Int16 value, ByteOrder byteOrder)
        {
            WriteWithPossibleByteSwap(BitConverter.GetBytes(value), byteOrder);
        }
        /// <summary>
        /// Writes an 16 bit unsigned integer.
        /// </summary>
        /// <remarks>The CLS-compliant overload.</remarks>
        /// <param name="value">16 bit unsigned integer</param>
        /// <param name="byteOrder">Specifies whether the message should be stream is big or little endian.</param>
        /// <exception cref="EndOfStreamException">Thrown if an attempt to write out of message buffer bounds is made.</exception>
        [CLSCompliant(false)]
        public void WriteUnsigned16(UInt16 value, ByteOrder byteOrder)
        {
            WriteWithPossibleByteSwap(BitConverter.GetBytes(value), byteOrder);
        }
        /// <summary>
        /// Writes an 32 bit unsigned integer.
        /// </summary>
        /// <param name="value">32 bit unsigned integer</param>
        /// <param name="byteOrder">Specifies whether the message should be stream is big or little endian.</param>
        /// <exception cref="EndOfStreamException">Thrown if an attempt to write out of message buffer bounds is made.</exception>
        public void WriteSigned32(Int32 value, ByteOrder byteOrder)
        {
            WriteWithPossibleByteSwap(BitConverter.GetBytes(value), byteOrder);
        }
        /// <summary>
        /// Writes an 32 bit unsigned integer.
        /// </summary>
        /// <remarks>The CLS-compliant overload.</remarks>        
        /// <param name="value">32 bit unsigned integer</param>
        /// <param name="byteOrder">Specifies whether the message should be stream is big or little endian.</param>
        /// <exception cref="EndOfStreamException">Thrown if an attempt to write out of message buffer bounds is made.</exception>
        [CLSCompliant(false)]
        public void WriteUnsigned32(UInt32 value, ByteOrder byteOrder)
        {
            WriteWithPossibleByteSwap(BitConverter.GetBytes(value), byteOrder);
        }
        /// <summary>
        /// Writes an 64 bit unsigned integer.
        /// </summary>
        /// <param name="value">64 bit unsigned integer</param>
        /// <param name="byteOrder">Specifies whether the message should be stream is big or little endian.</param>
        /// <exception cref="EndOfStreamException">Thrown if an attempt to write out of message buffer bounds is made.</exception>
        public void WriteSigned64(Int64 value, ByteOrder byteOrder)
        {
            WriteWithPossibleByteSwap(BitConverter.GetBytes(value), byteOrder);
        }
        /// <summary>
        /// Writes an 64 bit unsigned integer.
        /// </summary>
        /// <remarks>The CLS-compliant overload.</remarks>
        /// <param name="value">64 bit unsigned integer</param>
        /// <param name="byteOrder">	Specifies whether the message should be stream is big or little endian.</param>
        /// <exception cref="EndOfStreamException">Thrown if an attempt to write out of message buffer bounds is made.</exception>
        [CLSCompliant(false)]
        public void WriteUnsigned64(UInt64 value, ByteOrder byteOrder)
        {
            WriteWithPossibleByteSwap(BitConverter.GetBytes(value), byteOrder);
        }
        /// <summary>
        /// Pass in an IEnumerable with collection semantics to write out,
        /// a Count of the items followed by each individual item.
        /// </summary>
        /// <typeparam name="T">The type of the elements contained in the Enumerable.</typeparam>
        /// <param name="values">The values to write.</param>
        /// <param name="byteOrder">Specifies whether the message should be stream is big or little endian.</param>
        /// <param name="writeItem">A delegate for writing each individual item.</param>
        public void WriteArray<T>(IEnumerable<T> values, ByteOrder byteOrder, Action<T, ByteOrder> writeItem)
        {
            Verifier.VerifyArgumentIsNotNull(values, "values");
            // The values are materialized once so the enumerable is not enumerated twice and the
            // count matches the items written.
            var valuesArray = values.ToArray();
            // The size assumes fixed-size items measured by Marshal.SizeOf on the first element.
            // For 3 Int32 values it is 4 + 3*4 = 16, so the pre-check does not cover
            // variable-length items written by writeItem.
            var requiredSize = SerializationHelpers.GetNumericArrayRequiredSize(valuesArray, true);
            ThrowIfWriteWouldOverflow(requiredSize);

            var length = valuesArray.Length;
            WriteSigned32(length, byteOrder);

            for (int index = 0; index < length; index++)
            {
                writeItem(valuesArray[index], byteOrder);
            }
        }

        /// <summary>
        /// Writes the specified LabVIEW pascal-encoded (UTF-8) string to the message buffer.
        /// </summary>
        /// <param name="value">A Unicode string</param>
        /// <exception cref="ArgumentNullException">Thrown if value is a null reference.</exception>
        public void WritePascalEncodedString(string value)
        {
            Verifier.VerifyArgumentIsNotNull(value, "value");
            // conversion will go out of bounds if the write would overflow
            int bytesUsed = SerializationHelpers.ConvertStringToPascalEncoding(value, _buffer, _writePosition);
            _writePosition += bytesUsed;
        }

        /// <summary>
        /// Writes the specified LabVIEW pascal-encoded (UTF-8) string with fixed size (256 bytes) to the message buffer.
        /// </summary>
        /// <param name="value">A Unicode string</param>
        /// <exception cref="ArgumentNullException">Thrown if value is a null reference.</exception>
        public void WritePascalEncodedStringWith256ByteFixedSize(string value)
        {
            Verifier.VerifyArgumentIsNotNull(value, "value");
            // The full 256 bytes are reserved, so the bytes after the encoded string keep their
            // previous contents rather than being zero-padded.
            ThrowIfWriteWouldOverflow(256);
            // conversion will go out of bounds if the write would overflow
            SerializationHelpers.ConvertStringToPascalEncoding(value, _buffer, _writePosition);
            _writePosition += 256;
        }

        /// <summary>
        /// Writes the specified array of LabVIEW pascal-encoded (UTF-8) strings to the message buffer.
        /// </summary>
        /// <param name="values">An array of Unicode strings</param>
        /// <param name="byteOrder">Specifies whether the message should be stream is big or little endian.</param>
        /// <exception cref="ArgumentNullException">Thrown if values is a null reference.</exception>
        public void WriteConcatenatedPascalEncodedStringArray(IEnumerable<string> values, ByteOrder byteOrder)
        {
            Verifier.VerifyArgumentIsNotNull(values, "values");
            var valuesArray = values.ToArray();
            // A string over 255 encoded bytes makes this -1, which passes the overflow check. The
            // conversion below then throws after the count has already been written.
            var requiredSize = SerializationHelpers.GetConcatenatedPascalEncodedStringArrayRequiredSize(valuesArray, true);
            ThrowIfWriteWouldOverflow(requiredSize);
            int length = valuesArray.Length;
            // The count is written ahead of the strings, and the conversion helper excludes it
            // from the size it returns.
            WriteSigned32(length, byteOrder);
            // conversion will go out of bounds if the write would overflow
            int bytesUsed = SerializationHelpers.ConvertStringArrayToConcatenatedPascalEncoding(valuesArray, _buffer, _writePosition);
            _writePosition += bytesUsed;
        }

        /// <summary>
        /// Writes the specified LabVIEW encoded (UTF-8) string to the message buffer.
        /// </summary>
        /// <param name="value">A Unicode string</param>
        /// <param name="byteOrder">Specifies whether the message should be stream is big or little endian.</param>
        /// <exception cref="ArgumentNullException">Thrown if value is a null reference.</exception>
        public void WriteLabVIEWEncodedString(string value, ByteOrder byteOrder)
        {
            Verifier.VerifyArgumentIsNotNull(value, "value");
            // This is the UTF-8 byte count, not the character count. For example, "é" gives 2.
            var requiredSize = SerializationHelpers.GetEncodedStringSize(value);
            // The 4 byte header is not included in the GetEncodedStringSize()
            ThrowIfWriteWouldOverflow(4 + requiredSize);
            WriteSigned32(requiredSize, byteOrder);
            int bytesUsed = SerializationHelpers.EncodeStringToBuffer(value, _buffer, _writePosition);
            _writePosition += bytesUsed;
        }

        /// <summary>
        /// Writes name of a type as a pascal encoded string into the message buffer.
        /// </summary>
        /// <param name="name">Name of a type to be written.</param>
        /// <remarks>Must contain second-level qualifiers.</remarks>
        [Obsolete("Please do not use this method. Use more strongly typed method WriteQualifiedName(CompilableDefinitionName)")]
        public void WriteQualifiedName(string name)
        {
            WriteLabVIEWEncodedString(name, ByteOrder.BigEndian);
        }

        /// <summary>
        /// Writes a complete fully qualified name into the message buffer.
        /// </summary>
        /// <param name="name">Qualified name containing first and second level qualifiers.</param>
        [Obsolete("Please do not use this method. Use more strongly typed method WriteQualifiedName(CompilableDefinitionName)")]
        public void WriteQualifiedName(Linking.ExtendedQualifiedName name)
        {
            WriteQualifiedName(Compiler.ExtendedQualifiedNameHelper.DfirRootNameToRuntimeString(name));
        }

        /// <summary>
        /// Writes a complete fully qualified name into the message buffer.
        /// </summary>
        /// <param name="name">Qualified name containing first and second level qualifiers.</param>
        public void WriteCompilableDefinitionName(NationalInstruments.ExecutionFramework.CompilableDefinitionName name)
        {
            WriteQualifiedName(Compiler.ExtendedQualifiedNameHelper.DfirRootNameToRuntimeString(name));
        }

        /// <summary>
        /// Writes the path as specified in the LabVIEW Path Constant wire format.
        /// </summary>
        /// <param name="path">The path to be written</param>
        public void WriteLabVIEWPath(string path)
        {
            WriteLabVIEWPath(new SerializableLvPath(WindowsPathParser.Instance, path));
        }

        /// <summary>
        /// Writes the path as specified in the LabVIEW Path Constant wire format.
        /// </summary>
        /// <param name="path">The path to be written</param>
        public void WriteLabVIEWPath(SerializableLvPath path)
        {
            Verifier.VerifyArgumentIsNotNull(path, "path");

            // The one check covers the whole record (the 4-byte code, the 4-byte size and the
            // contents), so none of the writes below can fail midway for lack of space.
            ThrowIfWriteWouldOverflow(path.TotalFlattenedBinarySize);
            WriteBytes(_pathVersionCode);
            // The size excludes the 8-byte header, matching what ReadLabVIEWPath compares its
            // consumed bytes against.
            WriteSigned32(path.FlattenedBinarySizeForContents, ByteOrder.BigEndian);
            WriteUnsigned16(0, ByteOrder.BigEndian); // no path type (we just store pascal-encoded strings directly)
            WriteUnsigned16(path.ComponentCount, ByteOrder.BigEndian);
            foreach (var component in path.Components)
            {
                WritePascalEncodedString(component);
            }
        }
        #endregion

        #region private members
        /// <summary>
        /// Read-only  property that represents an empty zero-length message.
        /// </summary>
        public static readonly MessageBuffer Empty = new MessageBuffer(0);

        /// <summary>
        /// These are the four path version-code bytes, written first and required byte for byte
        /// when a path is read.
        /// </summary>
        private static readonly byte[] _pathVersionCode = { 0x50, 0x54, 0x48, 0x30 };

        private readonly byte[] _buffer;
        private int _readPosition;
        private int _writePosition;
        #endregion
    }
}
