using System;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Extension methods for <see cref="SharedMemoryBuffer"/>.
    /// </summary>
    [SupportedOSPlatform("windows7.0")]
    public static partial class SharedMemoryBufferExtensions
    {
        /// <summary>
        /// Copies the contents of an unmanaged buffer to a shared memory block.
        /// </summary>
        /// <typeparam name="T">Type of shared memory block.</typeparam>
        /// <param name="buffer">The target shared memory block.</param>
        /// <param name="unmanagedBuffer">A pointer to the source buffer.</param>
        public static unsafe void CopyFromHandle<T>(this SharedMemoryBuffer buffer, IntPtr unmanagedBuffer) where T : struct
        {
            // The pointer must refer to enough readable memory for the data the typed overload
            // copies.
            CopyFromHandle<T>(buffer, (byte*)unmanagedBuffer.ToPointer());
        }

        /// <summary>
        /// Copies the contents of an array to a shared memory block.
        /// </summary>
        /// <typeparam name="T">Type of array.</typeparam>
        /// <param name="buffer">The target shared memory block.</param>
        /// <param name="sourceArray">The source array.</param>
        public static void CopyFromArray<T>(this SharedMemoryBuffer buffer, T[] sourceArray) where T : struct
        {
            // The block is sized to the array's element count first; the copy below writes the
            // array's raw bytes into that space.
            buffer.AllocateArray<T>(sourceArray.Length);
            MemoryMarshal.AsBytes((Span<T>)sourceArray).CopyTo(buffer.Buffer);
        }
    }
}
