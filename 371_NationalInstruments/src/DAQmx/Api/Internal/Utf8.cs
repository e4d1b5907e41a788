/*
 * Converts between .NET strings and null-terminated UTF-8 byte arrays, and supplies a fixed-size
 * byte buffer that decodes back to a string. Encoding appends a terminating zero unless the bytes
 * already end in one; decoding stops at the first zero byte or at the array end.
 */
using System;
using System.Text;

namespace NationalInstruments.DAQmx.Api.Internal
{
    internal static class Utf8
    {
        #region UTF8 encoding methods

        internal static readonly byte NullChar = 0;
        internal static readonly byte[] Empty = { NullChar };

        /// <summary>
        /// "ab" becomes three bytes ending in zero; a null s makes Encoding.UTF8.GetBytes throw
        /// ArgumentNullException.
        /// </summary>
        internal static byte[] ConvertString(string s)
        {
            // Encode string to UTF8
            byte[] bytes = Encoding.UTF8.GetBytes(s);

            // If string is not nullchar-terminated, add a nullchar
            if (bytes.Length == 0 || bytes[bytes.Length - 1] != 0)
            {
                Array.Resize(ref bytes, bytes.Length + 1);
                bytes[bytes.Length - 1] = NullChar;
            }

            return bytes;
        }

        internal static string ConvertString(byte[] u)
        {
            int zeroPos = Array.IndexOf(u, NullChar);

            if (zeroPos < 0)
                zeroPos = u.Length;

            return Encoding.UTF8.GetString(u, 0, zeroPos);
        }

        #endregion

        #region UTF8 buffer

        internal class Builder
        {
            private byte[] data;

            public Builder(int capacity)
            {
                if (capacity < 0)
                    throw new ArgumentOutOfRangeException("capacity");

                // One byte past capacity is reserved, so a string filling the capacity still
                // leaves room for a terminating zero.
                data = new byte[capacity + 1];
            }

            public byte[] Bytes
            {
                get { return data; }
            }

            public int Capacity
            {
                get { return data.Length - 1; }
                set
                {
                    if (value < 0)
                        throw new ArgumentOutOfRangeException("Capacity");

                    // Setting Capacity allocates a new array, dropping everything held before.
                    data = new byte[value + 1];
                }
            }

            public override string ToString()
            {
                return ConvertString(data);
            }
        }

        #endregion

    }
}
