using System.Runtime.InteropServices;
using System.Text;

namespace NationalInstruments.SystemsManagement
{
    /// <summary>
    /// This passes strings to and from native code as null-terminated UTF-8 rather than the
    /// platform's default ANSI encoding.
    /// </summary>
    class MarshalPtrToUtf8 : ICustomMarshaler
    {
        static readonly MarshalPtrToUtf8 Marshaler = new MarshalPtrToUtf8();

        /// <summary>
        /// Cleans up the managed data; in this case no managed data is dirtied so there is nothing to do.
        /// </summary>
        /// <param name="managedObj">Unused.</param>
        public void CleanUpManagedData(object managedObj)
        {
            // no work
        }

        /// <summary>
        /// Cleans up the native data with FreeHGlobal.
        /// </summary>
        /// <param name="pNativeData">The native data to clean up.</param>
        public void CleanUpNativeData(System.IntPtr pNativeData)
        {
            // This must match AllocHGlobal in MarshalManagedToNative; native strings must not be
            // freed here unless they were allocated that way.
            Marshal.FreeHGlobal(pNativeData);
        }

        /// <summary>
        /// Since we have to walk the string to get the size in our override, this is set to -1.
        /// </summary>
        /// <returns>-1.</returns>
        public int GetNativeDataSize()
        {
            return -1;
        }

        private int GetManagedDataSize(System.IntPtr ptr)
        {
            var size = 0;

            // This counts bytes up to the first zero, so the memory must be null-terminated; an
            // embedded zero cuts the string short.
            while (Marshal.ReadByte(ptr, size) != 0)
            {
                size++;
            }

            return size;
        }

        /// <summary>
        /// Marshal a managed string to native UTF-8.
        /// </summary>
        /// <param name="managedObj">The string to marshal.</param>
        /// <returns>The native UTF-8 representation of the string.</returns>
        public System.IntPtr MarshalManagedToNative(object managedObj)
        {
            var utf8ByteArray = Encoding.UTF8.GetBytes((string)managedObj);
            // One extra byte is allocated for the terminating zero. For example, "é" is 2 UTF-8
            // bytes, so 3 bytes are allocated.
            var pNativeData = Marshal.AllocHGlobal(utf8ByteArray.Length + 1);
            Marshal.Copy(utf8ByteArray, 0, pNativeData, utf8ByteArray.Length);
            Marshal.WriteByte(pNativeData, utf8ByteArray.Length, 0);

            return pNativeData;
        }

        /// <summary>
        /// Marshal raw unmanaged UTF-8 memory into a managed string.
        /// </summary>
        /// <param name="pNativeData">The memory to marshal.</param>
        /// <returns>A managed string.</returns>
        public object MarshalNativeToManaged(System.IntPtr pNativeData)
        {
            if (pNativeData == System.IntPtr.Zero)
            {
                return null;
            }

            var size = GetManagedDataSize(pNativeData);

            var managedUtf8ByteArray = new byte[size];
            Marshal.Copy(pNativeData, managedUtf8ByteArray, 0, size);

            return System.Text.Encoding.UTF8.GetString(managedUtf8ByteArray);
        }

        /// <summary>
        /// Get an instance of this marshaler.
        /// </summary>
        /// <param name="cookie">This param is not used in this type of marshaler.</param>
        /// <returns></returns>
        public static ICustomMarshaler GetInstance(string cookie)
        {
            // The marshaler keeps no per-call state, so one shared instance serves every cookie.
            return Marshaler;
        }
    }
}
