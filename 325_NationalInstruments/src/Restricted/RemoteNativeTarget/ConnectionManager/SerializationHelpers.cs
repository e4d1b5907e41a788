using NationalInstruments.Core;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager
{
    internal static class SerializationHelpers
    {
        #region Serialization Helpers
        /// <summary>
        /// Serialization helper for calculating byte offset padding for alignment
        /// </summary>
        /// <param name="offset">offset being aligned (for instance: Type Specifier)</param>
        /// <param name="alignment">The alignment scheme (between 0 and 4 inclusive)</param>
        public static int CalculateAlignmentPadding(int offset, int alignment)
        {
            // A negative offset gives a negative remainder and therefore no padding. Alignment 0
            // throws DivideByZeroException. Offset 10 with alignment 4 gives padding 2.
            var mod = offset % alignment;
            if (mod <= 0)
            {
                return 0;
            }

            return alignment - mod;
        }

        /// <summary>
        /// Serialization helper for calculating a numeric array size
        /// </summary>
        /// <typeparam name="T">The type of the numeric values.</typeparam>
        /// <param name="values">The values to write.</param>
        /// <param name="includeItemCountInLength">Whether to include (4) bytes for the size</param>
        public static int GetNumericArrayRequiredSize<T>(T[] values, bool includeItemCountInLength)
        {
            Verifier.VerifyArgumentIsNotNull(values, "values");
            var first = includeItemCountInLength ? 4 : 0;
            // Only the first element is measured, so this is valid only for arrays of one
            // blittable size. Marshal.SizeOf throws for types it cannot marshal.
            var second = (values.Length == 0) ? 0 : (System.Runtime.InteropServices.Marshal.SizeOf(values[0]) * values.Length);
            return first + second;
        }
               
        /// <summary>
        /// Serialization helper for calculating  the size if converted to a pascal-encoded (UTF-8) string
        /// </summary>
        public static int GetPascalEncodingRequiredSize(string value)
        {
            int requiredEncodedSize = GetEncodedStringSize(value);
            // The one-byte length prefix caps the encoded bytes at 255. For "abc" the result is 4,
            // and for anything over 255 bytes it is -1, which callers treat as an overflow.
            if (requiredEncodedSize <= byte.MaxValue)
            {
                return requiredEncodedSize + sizeof(byte);
            }
            else
            {
                // Callers detect this sentinel with a negative or below-one test instead of an
                // exception.
                return -1;
            }
        }
        /// <summary>
        /// Serialization helper for calculating a LabVIEW-encoded (UTF-8) string size
        /// </summary>
        public static int GetLabVIEWEncodingRequiredSize(string value)
        {
            var requiredSize = SerializationHelpers.GetEncodedStringSize(value);
            return 4 + requiredSize;
        }

        /// <summary>
        /// Serialization helper for calculating a encoded (UTF-8) string size
        /// </summary>
        public static int GetEncodedStringSize(string value)
        {
            Verifier.VerifyArgumentIsNotNull(value, "value");
            // don't preallocate the buffer here, because not all encodings have constant-length encodings.
            // For example, UTF-8 can use up to 4 bytes to encode one UCS-4 codepoint, but might only use 1 bytes.
            return Encoding.UTF8.GetByteCount(value);
        }

        /// <summary>
        /// Serialization helper for converting a string to a pascal-encoded string
        /// </summary>
        public static byte[] ConvertStringToPascalEncoding(string value)
        {
            Verifier.VerifyArgumentIsNotNull(value, "value");
            byte[] encodedString = null;
            DoConvertStringToPascalEncoding(value, ref encodedString, 0);
            return encodedString;
        }
        /// <summary>
        /// Serialization helper for converting a string to a pascal-encoded string
        /// </summary>
        public static int ConvertStringToPascalEncoding(string value, byte[] encodedString, int startingIndex)
        {
            ValidateBufferAndValueForEncode(value, encodedString, startingIndex);
            return DoConvertStringToPascalEncoding(value, ref encodedString, startingIndex);
        }
        /// <summary>
        /// Serialization helper for converting a string to a LabVIEW encoded string
        /// </summary>
        public static int EncodeStringToBuffer(string value, byte[] encodedString, int startingIndex)
        {
            ValidateBufferAndValueForEncode(value, encodedString, startingIndex);

            // because we need the results to be precisely sized, we need to call GetByteCount which is VERY slow
            int requiredSize = Encoding.UTF8.GetByteCount(value);
            // The check runs before any bytes are written, so a failure leaves the target
            // untouched.
            ValidateBufferIsRequiredSize(ref encodedString, startingIndex, requiredSize);
            // need to use the slow version of GetBytes because fast version can overflow the destination without throwing on certain .Net platforms
            Encoding.UTF8.GetBytes(value, 0, value.Length, encodedString, startingIndex);
            return requiredSize;
        }
        private static int DoConvertStringToPascalEncoding(string value, ref byte[] encodedString, int startingIndex)
        {
            // +1 for the character count prefix
            int requiredSize = GetPascalEncodingRequiredSize(value);
            // The -1 sentinel is the only way requiredSize can fall below 1, because even an empty
            // string needs 1 byte.
            if (requiredSize < 1)
                throw new EndOfStreamException("encoded string length must be less than 255 characters");
            if (encodedString == null)
            {
                encodedString = new byte[requiredSize];
            }
            else
            {
                ValidateBufferIsRequiredSize(ref encodedString, startingIndex, requiredSize);
            }
            // encodings can't be larger than byte.MaxValue, because of the 1-byte length prefix
            encodedString[startingIndex] = (byte)(requiredSize - 1); // -1 because the length prefix doesn't count itself
            Encoding.UTF8.GetBytes(value, 0, value.Length, encodedString, startingIndex + 1);
            return requiredSize;
        }

        /// <summary>
        /// Serialization helper for converting a pascal-encoded string to a string
        /// </summary>
        public static string ConvertPascalEncodingToString(byte[] buffer)
        {
            int bytesRead;
            return ConvertPascalEncodingToString(buffer, 0, out bytesRead);
        }
        /// <summary>
        /// Serialization helper for converting a pascal-encoded string to a string
        /// </summary>
        public static string ConvertPascalEncodingToString(byte[] buffer, int startingIndex, out int bytesReadFromBuffer)
        {
            ValidateBufferForRead(buffer, startingIndex);
            // The prefix is read as an unsigned byte, so lengths range from 0 to 255.
            int length = buffer[startingIndex];
            string value = ConvertEncodedBufferToStringWithPrecalculatedLength(buffer, startingIndex + 1 /* for size */, length);
            // + 1 for character count
            bytesReadFromBuffer = length + 1;
            return value;
        }
        /// <summary>
        /// Serialization helper for converting a encoded string to a string with a pre-calculated length
        /// </summary>
        public static string ConvertEncodedBufferToStringWithPrecalculatedLength(byte[] buffer, int startingIndex, int length)
        {
            ValidateBufferForRead(buffer, startingIndex);
            // This is checked against the whole array, not the amount written, so callers must add
            // their own bound when the array holds unwritten space. A negative length throws from
            // GetString.
            if ((startingIndex + length) > buffer.Length)
            {
                throw new EndOfStreamException("invalid string buffer length");
            }
            return Encoding.UTF8.GetString(buffer, startingIndex, length);
        }

        private static void ValidateBufferForRead(byte[] buffer, int startingIndex)
        {
            Verifier.VerifyArgumentIsNotNull(buffer, "buffer");
            // startingIndex equal to Length is allowed so that a zero-length read at the very end
            // is valid, but reading a prefix there throws IndexOutOfRangeException.
            if (startingIndex < 0 || startingIndex > buffer.Length)
            {
                throw new ArgumentOutOfRangeException("startingIndex");
            }
        }

        private static void ValidateBufferAndValueForEncode(string value, byte[] encodedString, int startingIndex)
        {
            Verifier.VerifyArgumentIsNotNull(value, "value");
            Verifier.VerifyArgumentIsNotNull(encodedString, "encodedString");
            if (startingIndex < 0)
            {
                throw new ArgumentOutOfRangeException("startingIndex");
            }
        }
        private static void ValidateBufferIsRequiredSize(ref byte[] encodedString, int startingIndex, int requiredBytes)
        {
            if (encodedString.Length - startingIndex < requiredBytes)
            {
                throw new EndOfStreamException("encodedString is not large enough to contain the result");
            }
        }

        /// <summary>
        /// Serialization helper for calculating the size of a concatenated array of pascal-encoded strings
        /// </summary>
        public static int GetConcatenatedPascalEncodedStringArrayRequiredSize(IList<string> values, bool includeStringCountInLength)
        {
            Verifier.VerifyArgumentIsNotNull(values, "values");
            var first = includeStringCountInLength ? sizeof(UInt32) : 0;
            var second = 0;
            foreach (string s in values)
            {
                var additionalSize = GetPascalEncodingRequiredSize(s);
                // One oversized string makes the whole array unencodable, and the -1 is passed on
                // to the caller.
                if (additionalSize < 0) // overflow
                    return -1;

                second += additionalSize;
            }
            return first + second; 
        }

        /// <summary>
        /// Serialization helper for converting an array of strings to a concatenated array of pascal-encoded strings.
        /// </summary>
        public static byte[] ConvertStringArrayToConcatenatedPascalEncoding(IList<string> values)
        {
            Verifier.VerifyArgumentIsNotNull(values, "values");
            byte[] encodedStrings = null;
            DoConvertStringArrayToConcatenatedPascalEncoding(values, ref encodedStrings, 0);
            return encodedStrings;
        }

        /// <summary>
        /// De-serialization helper for converting an array of strings to a concatenated array of pascal-encoded strings.
        /// </summary>
        public static int ConvertStringArrayToConcatenatedPascalEncoding(IList<string> values, byte[] encodedStrings, int startingIndex)
        {
            Verifier.VerifyArgumentIsNotNull(values, "values");
            Verifier.VerifyArgumentIsNotNull(encodedStrings, "encodedStrings");
            if (startingIndex < 0)
            {
                throw new ArgumentOutOfRangeException("startingIndex");
            }
            return DoConvertStringArrayToConcatenatedPascalEncoding(values, ref encodedStrings, startingIndex);
        }
        private static int DoConvertStringArrayToConcatenatedPascalEncoding(IList<string> values, ref byte[] encodedStrings, int startingIndex)
        {
            // don't need to count the array count because it's written out of band
            int requiredSize = GetConcatenatedPascalEncodedStringArrayRequiredSize(values, false);
            if (requiredSize < 0)
                throw new EndOfStreamException("encoded string length must be less than 255 characters");
            if (encodedStrings == null)
            {
                encodedStrings = new byte[requiredSize];
            }
            else if (encodedStrings.Length - startingIndex < requiredSize)
            {
                throw new EndOfStreamException("encodedString is not large enough to contain the result");
            }
            foreach (string value in values)
            {
                // The running index moves the write offset forward, and each string's own check
                // passes because the total was already verified.
                startingIndex += DoConvertStringToPascalEncoding(value, ref encodedStrings, startingIndex);
            }
            return requiredSize;
        }
        /// <summary>
        /// De-serialization helper for converting a concatenated array of pascal-encoded strings into an array of strings
        /// </summary>
        public static string[] ConvertConcatenatedPascalEncodingToStringArray(byte[] buffer, int numberOfStrings)
        {
            int bytesRead;
            return ConvertConcatenatedPascalEncodingToStringArray(buffer, 0, numberOfStrings, out bytesRead);
        }
        /// <summary>
        /// De-serialization helper for converting a concatenated array of pascal-encoded strings into an array of strings
        /// </summary>
        public static string[] ConvertConcatenatedPascalEncodingToStringArray(byte[] buffer, int startingIndex, int numberOfStrings, out int bytesReadFromBuffer)
        {
            Verifier.VerifyArgumentIsNotNull(buffer, "buffer");
            if (startingIndex < 0 || startingIndex > buffer.Length)
            {
                throw new ArgumentOutOfRangeException("startingIndex");
            }
            if (numberOfStrings < 0)
            {
                throw new ArgumentOutOfRangeException("numberOfStrings");
            }
            // No bound is placed on numberOfStrings against the buffer size. A large count
            // allocates the array before the reads fail.
            string[] value = new string[numberOfStrings];
            bytesReadFromBuffer = 0;
            for (int i = 0; i < numberOfStrings; ++i)
            {
                int localBytesRead;
                value[i] = ConvertPascalEncodingToString(buffer, startingIndex, out localBytesRead);
                startingIndex += localBytesRead;
                bytesReadFromBuffer += localBytesRead;
            }
            return value;
        }

        #endregion

        /// <summary>
        /// The sizes in bytes of the fixed-size values the protocol's method writers put in a message.
        /// </summary>
        public static class TypeSizes
        {
            /// <summary>The size of a 32-bit integer.</summary>
            public const int SizeOfInt32 = sizeof(int);
        }
    }
}
