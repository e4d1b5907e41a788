using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// This class is analogous to the UTF8-EHStr custom marshaler but adds the necessary logic to dispose the LabVIEW string handle
    /// given to us by the VI that we are calling.
    /// </summary>
    public partial class Utf8LStrHandleMarshaler : ICustomMarshaler
    {
        /// <summary>
        /// One shared instance serves every call, so the marshaler keeps no per-call state.
        /// </summary>
        private static readonly Utf8LStrHandleMarshaler _singleton = new Utf8LStrHandleMarshaler();

        /// <summary>
        /// The marshaling runtime requires this static factory; the cookie is ignored and the same
        /// instance is always returned.
        /// </summary>
        public static ICustomMarshaler GetInstance(string unusedCookie)
        {
            return _singleton;
        }

        #region ICustomMarshaler Members

        public void CleanUpNativeData(IntPtr nativeStringHandle)
        {
            // The native code of VI's that are called directly always allocate the string memory using the C built-ins, regardless of platform.
            // Since we're making direct calls on non-Windows Platforms, we need to mimic this behavior.
            NativeRuntimeExecutionLibrary.Instance.DSDisposeHandle(nativeStringHandle);
        }

        /// <summary>
        /// Pointer-sized, e.g. 8 bytes in a 64-bit process and 4 in a 32-bit one.
        /// </summary>
        public int GetNativeDataSize()
        {
            // Native data is pointer to string handle.
            return Marshal.SizeOf<IntPtr>();
        }

        #endregion ICustomMarshaler Members
    }
}
