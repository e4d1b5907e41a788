using System;

namespace NationalInstruments.NativeTarget
{
    /// <summary>
    /// The missing half of the partial NativeDataPointer: the release its Dispose and finalizer call.
    /// </summary>
    public sealed partial class NativeDataPointer
    {
        /// <summary>
        /// Frees the native data through the library that owns it, once (the pointer is then zero). Only the native pointer is
        /// held, so the release is the same from Dispose and from the finalizer.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (DataPointer != IntPtr.Zero)
            {
                _nativeDataLibrary.DSDisposePointer(DataPointer);
                DataPointer = IntPtr.Zero;
            }
        }
    }
}
