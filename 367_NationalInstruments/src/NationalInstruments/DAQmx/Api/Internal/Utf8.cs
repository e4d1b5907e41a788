using System;
using System.Linq;
using System.Text;

namespace NationalInstruments.DAQmx.Api.Internal
{
    sealed class Utf8
    {
        /// <summary>
        /// Public static fields, so any caller can reassign them.
        /// </summary>
        public static byte NullChar = 0;

        /// <summary>
        /// A lone terminator: a null string is passed to native code as an empty string.
        /// </summary>
        public static byte[] Empty = new byte[1] { 0 };

        /// <summary>
        /// Converts a UTF-8 string from native storage space to a .NET type.
        /// </summary>
        /// <param name="u">
        /// The string to convert.
        /// </param>
        /// <returns>
        /// A .NET string.
        /// </returns>
        public static string ConvertString(byte[] u)
        {
            if (u == null)
            {
                return string.Empty;
            }

            // Stops at the first zero byte; with no terminator the whole array is decoded.
            // Example: {0x41, 0, 0x42} gives "A".
            var end = Array.IndexOf(u, (byte)0);
            if (end < 0)
            {
                end = u.Length;
            }

            return Encoding.UTF8.GetString(u, 0, end);
        }

        /// <summary>
        /// Converts a .NET string to a UTF-8 capable type for native storage.
        /// </summary>
        /// <param name="s">
        /// A .NET string.
        /// </param>
        /// <returns>
        /// An object for safe passing to the native area of storage
        /// </returns>
        public static byte[] ConvertString(string s)
        {
            if (s == null)
            {
                return Empty;
            }

            var encoding = Encoding.UTF8;
            // One extra byte stays zero as the terminator. Example: "é" needs 2 bytes, so the
            // array has 3.
            var u = new byte[encoding.GetByteCount(s) + 1];
            encoding.GetBytes(s, 0, s.Length, u, 0);
            return u;
        }

        /// <summary>
        /// Fixed buffer for native code to write a string into; one byte beyond Capacity is kept
        /// for the terminator.
        /// </summary>
        public class Builder
        {
            private byte[] data;

            public byte[] Bytes
            {
                get { return this.data; }
            }

            public Builder(int capacity)
            {
                if (capacity < 0)
                {
                    throw new ArgumentOutOfRangeException("capacity");
                }

                data = new byte[capacity + 1];
            }

            public int Capacity
            {
                get
                {
                    return this.data.Length - 1;
                }

                set
                {
                    if (value < 0)
                    {
                        throw new ArgumentOutOfRangeException("Capacity");
                    }

                    // Setting Capacity allocates a new zeroed buffer and drops the old contents.
                    this.data = new byte[value + 1];
                }
            }

            public override string ToString()
            {
                return Utf8.ConvertString(data);
            }
        }
    }
}
