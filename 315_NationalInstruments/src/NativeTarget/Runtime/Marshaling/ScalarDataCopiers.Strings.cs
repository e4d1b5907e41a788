using System;
using System.Text;

namespace NationalInstruments.NativeTarget.Runtime.Marshaling
{
    /// <summary>
    /// The string reader of <see cref="ScalarDataCopiers"/>: the piece that needs no marshaler, so the error database
    /// reads its texts with it while the other copiers wait.
    /// </summary>
    internal static partial class ScalarDataCopiers
    {
        /// <summary>
        /// Reads the native string whose handle is stored at <paramref name="buffer"/>. The handle points at a block
        /// that holds a 32-bit byte count and then that many UTF-8 bytes; a null handle or block reads as an empty string.
        /// </summary>
        public static unsafe string ReadString(void* buffer, object currentData, NativeDataUpdateState dataUpdateState)
        {
            var handle = *(IntPtr*)buffer;
            if (handle == IntPtr.Zero)
            {
                return string.Empty;
            }

            var block = *(byte**)handle;
            if (block == null)
            {
                return string.Empty;
            }

            return Encoding.UTF8.GetString(block + sizeof(int), *(int*)block);
        }
    }
}
