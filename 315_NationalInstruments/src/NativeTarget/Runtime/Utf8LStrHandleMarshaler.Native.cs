using System;
using System.Runtime.InteropServices;
using System.Text;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// The conversions of <see cref="Utf8LStrHandleMarshaler"/>: a string handle is a pointer to a pointer to a
    /// length-prefixed block (a 32-bit byte count, then the UTF-8 bytes), allocated by the runtime's memory manager.
    /// </summary>
    public partial class Utf8LStrHandleMarshaler
    {
        /// <inheritdoc />
        public void CleanUpManagedData(object managedString)
        {
        }

        /// <inheritdoc />
        public IntPtr MarshalManagedToNative(object managedString)
        {
            var bytes = Encoding.UTF8.GetBytes((string)managedString ?? string.Empty);
            var handle = NativeRuntimeExecutionLibrary.Instance.DSNewHandle((UIntPtr)(uint)(sizeof(int) + bytes.Length));
            var block = Marshal.ReadIntPtr(handle);
            Marshal.WriteInt32(block, bytes.Length);
            Marshal.Copy(bytes, 0, block + sizeof(int), bytes.Length);
            return handle;
        }

        /// <inheritdoc />
        public object MarshalNativeToManaged(IntPtr nativeStringHandle)
        {
            if (nativeStringHandle == IntPtr.Zero)
            {
                return null;
            }

            var block = Marshal.ReadIntPtr(nativeStringHandle);
            if (block == IntPtr.Zero)
            {
                return string.Empty;
            }

            var bytes = new byte[Marshal.ReadInt32(block)];
            Marshal.Copy(block + sizeof(int), bytes, 0, bytes.Length);
            return Encoding.UTF8.GetString(bytes);
        }
    }
}
