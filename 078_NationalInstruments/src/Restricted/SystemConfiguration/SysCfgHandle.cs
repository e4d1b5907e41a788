/*
 * Base for every native SysCfg handle type. It is a SafeHandle that treats a zero pointer as
 * invalid and, on release, closes the pointer through the native library, reporting success when
 * the close status is nonnegative.
 */
using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.Restricted.SystemConfiguration
{
    internal abstract class SysCfgHandle : SafeHandle
    {
        internal SysCfgHandle() : base(IntPtr.Zero, true) {}

        /// <summary>
        /// Takes ownership of an existing pointer, so the pointer is closed when this object is
        /// released.
        /// </summary>
        internal SysCfgHandle(IntPtr handle) : base(IntPtr.Zero, true)
        {
            SetHandle(handle); 
        }

        public override bool IsInvalid
        {
            get { return handle == IntPtr.Zero; }
        }

        protected override bool ReleaseHandle()
        {
            int status = 0;

            // Closing under the shared lock keeps it from running alongside other calls that take
            // GlobalLockObject. Zeroing afterward leaves the handle invalid.
            lock (SystemConfigurationThreading.GlobalLockObject)
            {
                status = NativeMethods.NISysCfgCloseHandle(handle);
                handle = IntPtr.Zero;
            }

            return (status >= 0);
        }
    }
}
