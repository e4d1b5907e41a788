using System;
using System.Runtime.InteropServices;
using System.Text;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// The conversions of <see cref="Utf8Marshaler"/>: managed strings to null-terminated UTF-8 in memory that
    /// <see cref="CleanUpNativeData"/> frees, and back.
    /// </summary>
    public partial class Utf8Marshaler
    {
        /// <summary>
        /// Reads a null-terminated UTF-8 string; null for a null pointer.
        /// </summary>
        public static string NativeToString(IntPtr nativeString)
        {
            if (nativeString == IntPtr.Zero)
            {
                return null;
            }

            int byteCount = 0;
            while (Marshal.ReadByte(nativeString, byteCount) != 0)
            {
                byteCount++;
            }
            return NativeToString(nativeString, byteCount);
        }

        /// <inheritdoc />
        public IntPtr MarshalManagedToNative(object managedString)
        {
            if (managedString == null)
            {
                return IntPtr.Zero;
            }

            var bytes = Encoding.UTF8.GetBytes((string)managedString);
            var nativeString = Marshal.AllocHGlobal(bytes.Length + 1);
            Marshal.Copy(bytes, 0, nativeString, bytes.Length);
            Marshal.WriteByte(nativeString, bytes.Length, 0);
            return nativeString;
        }
    }
}
