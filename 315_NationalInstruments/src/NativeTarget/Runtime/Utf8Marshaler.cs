/*
 * Converts UTF-8 native strings to managed strings as an ICustomMarshaler, sharing one instance
 * across every use.
 */
using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Marshals unicode strings as utf-8 strings.
    /// </summary>
    /// <seealso cref="T:System.Runtime.InteropServices.ICustomMarshaler" />
    public partial class Utf8Marshaler : ICustomMarshaler
    {
        private static readonly Utf8Marshaler _singleton = new Utf8Marshaler();

        public static string NativeToString(IntPtr nativeString, int byteCount)
        {
            // A null pointer gives a null string; otherwise exactly byteCount bytes are decoded,
            // so a terminating zero inside the count would appear as a character.
            if (nativeString == IntPtr.Zero)
            {
                return null;
            }

            byte[] buffer = new byte[byteCount];

            Marshal.Copy(nativeString, buffer, 0, byteCount);
            return System.Text.Encoding.UTF8.GetString(buffer);
        }

        /// <summary>
        /// The cookie is ignored and the same singleton is always returned.
        /// </summary>
        public static ICustomMarshaler GetInstance(string unusedCookie)
        {
            return _singleton;
        }

        #region ICustomMarshaler Members

        public void CleanUpManagedData(object managedString)
        {
        }

        public void CleanUpNativeData(IntPtr nativeString)
        {
            // Native strings released here must have come from the HGlobal allocator.
            Marshal.FreeHGlobal(nativeString);
        }

        public int GetNativeDataSize()
        {
            // Arrays are unsupported for now.
            return -1;
        }

        public object MarshalNativeToManaged(IntPtr nativeString)
        {
            return NativeToString(nativeString);
        }

        #endregion ICustomMarshaler Members
    }
}
