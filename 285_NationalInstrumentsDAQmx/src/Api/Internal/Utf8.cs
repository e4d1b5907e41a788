/*
 * Converts strings to UTF-8 byte arrays that always end in a zero byte, and converts them back by
 * decoding up to the first zero byte. Builder owns a buffer one byte longer than its capacity, so
 * the last byte stays zero as a terminator, and its ToString decodes through the same
 * byte-to-string conversion.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
    using System;
    using System.Text;

    internal static class Utf8
    {
        internal static readonly byte NullChar = 0;
        /// <summary>
        /// A single zero byte, which is an empty terminated string.
        /// </summary>
        internal static readonly byte[] Empty = { NullChar };
        
        internal static byte[] ConvertString(string s)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(s);
            // An empty string becomes a single zero byte. A string whose last character is U+0000
            // already encodes to a trailing zero and is not extended again.
            if (bytes.Length == 0 || bytes[bytes.Length - 1] != 0)
            {
                Array.Resize(ref bytes, bytes.Length + 1);
                bytes[bytes.Length - 1] = 0;
            }

            return bytes;
        }

        internal static string ConvertString(byte[] u)
        {
            // Decoding stops at the first zero byte, so any bytes after it are ignored. With no
            // zero byte at all, the whole array is decoded.
            var index = Array.IndexOf(u, NullChar);
            if (index < 0)
            {
                index = u.Length;
            }

            return Encoding.UTF8.GetString(u, 0, index);
        }

        internal class Builder
        {
            private byte[] data;
            public Builder(int capacity)
            {
                if (capacity < 0)
                {
                    throw new ArgumentOutOfRangeException("capacity");
                }

                // The extra byte is room for the terminator; a capacity of 10 allocates 11 bytes.
                data = new byte[capacity + 1];
            }

            public byte[] Bytes
            {
                get { return data; }
            }

            public int Capacity
            {
                get
                {
                    return data.Length - 1;
                }

                set
                {
                    if (value < 0)
                    {
                        throw new ArgumentOutOfRangeException("Capacity");
                    }

                    // Setting Capacity discards the old contents and replaces them with a new
                    // zero-filled buffer, even when the value is unchanged.
                    data = new byte[value + 1];
                }
            }

            public override string ToString()
            {
                return ConvertString(data);
            }
        }
    }
}
