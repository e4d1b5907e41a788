namespace NationalInstruments.Restricted.SystemApi.Hardware
{
    using System;
    using Microsoft.Win32.SafeHandles;

    /// <summary>
    /// This class acts as a safe handle to an shared library loaded via LoadLibraryW, or some other
    /// dynamic linking library native entry point.
    /// </summary>
    internal class NativeSharedLibrary : SafeHandleZeroOrMinusOneIsInvalid
    {
        /// <summary>
        /// These modes stop Windows from showing a dialog when a library or one of its dependencies
        /// cannot be found or opened. The load fails quietly instead.
        /// </summary>
        private const NativeMethods.ErrorModes RequiredErrorModes = NativeMethods.ErrorModes.FailCriticalErrors |
                                                          NativeMethods.ErrorModes.NoOpenFileErrorBox;

        /// <summary>
        /// Tries to loads the library into the current process.
        /// </summary>
        /// <param name="libraryPath">The library path.</param>
        /// <returns>
        /// A <see cref="NativeSharedLibrary"/>; otherwise, null if the operation failed
        /// </returns>
        public static NativeSharedLibrary TryLoadLibrary(string libraryPath)
        {
            var libHandle = LoadLibrary(libraryPath, false);
            // Can return zero or new IntPtr(-1) if LoadLibrary fails.
            if (libHandle == IntPtr.Zero || libHandle == new IntPtr(-1))
            {
                // Failure yields null rather than an exception, and the Win32 error code is not
                // kept.
                return null;
            }
            else
            {
                return new NativeSharedLibrary(libHandle);
            }
        }

        private static void DisableOSLoadLibraryErrorDialogBox()
        {
            NativeMethods.ErrorModes currentModes;
            // Applies to the calling thread only. The mode stays set after this returns, and the
            // previous modes are returned but not used.
            NativeMethods.SetThreadErrorMode(RequiredErrorModes, out currentModes);
        }

        private static IntPtr LoadLibrary(string libraryPath, bool loadWithAlteredSearchPath)
        {
            DisableOSLoadLibraryErrorDialogBox();
            // No flags means the standard DLL search order is used.
            var loadLibraryFlags = NativeMethods.LoadLibraryExFlags.None;
            return NativeMethods.LoadLibraryEx(libraryPath, IntPtr.Zero, loadLibraryFlags);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NativeSharedLibrary"/> class.
        /// </summary>
        /// <param name="libHandle">
        /// A <see cref="System.IntPtr"/> corresponding to the shared library handle.
        /// </param>
        public NativeSharedLibrary(IntPtr libHandle) : base(true)
        {
            handle = libHandle;
            // Zero and -1 are invalid for this base class. TryLoadLibrary rejects both first, so
            // only direct callers can hit this throw.
            if (IsInvalid)
            {
                throw new ArgumentException("handle cannot be null or negative", "libHandle");
            }
        }

        /// <summary>
        /// Releases the handle.
        /// </summary>
        protected override bool ReleaseHandle()
        {
            // SafeHandle calls this once, only for a valid handle. Returning false reports a
            // failed release.
            return NativeMethods.FreeLibrary(handle);
        }
    }
}
