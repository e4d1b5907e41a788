/*
 * Triggers a one-off VISA resource search for GPIB devices by calling the native VISA library
 * through P/Invoke. RefreshGpibInstrumentsAsync first moves off the caller's thread through the
 * activity manager. It then opens the default resource manager and runs a single find call into a
 * fixed-size buffer whose contents are never read. The manager is closed when the SafeVisaHandle
 * wrapping it is disposed. If the native library cannot be loaded, the method returns without
 * error.
 */
using System.Text;
using System.Threading.Tasks;
using Microsoft.Win32.SafeHandles;
using NationalInstruments.Core;
using System.Runtime.InteropServices;

namespace NationalInstruments.Restricted.Visa.Runtime
{
    internal class GpibRefreshHelper
    {
        /// <summary>
        /// Capacity of the StringBuilder handed to FindRsrc as its output buffer.
        /// </summary>
        const int VisaStringLength = 256;

        /// <summary>
        /// Returning a SafeVisaHandle through the out parameter lets the marshaller wrap the native
        /// session, so it is released through ReleaseHandle.
        /// </summary>
        [DllImport(_sessionManagerDll, CallingConvention = CallingConvention.Cdecl, EntryPoint = "nivisa_lv_openDefaultRM")]
        private static extern int OpenDefaultRM(out SafeVisaHandle defaultRM);

        /// <summary>
        /// Both uint arguments receive 0 from the only caller, and desc is the only output used.
        /// </summary>
        [DllImport(_sessionManagerDll, CallingConvention = CallingConvention.Cdecl, EntryPoint = "nivisa_lv_findRsrc", CharSet = CharSet.Ansi)]
        private static extern int FindRsrc(SafeVisaHandle defaultRM, string expr, uint findListNull, uint retCntNull, StringBuilder desc);
        
        /// <summary>
        /// Takes a raw pointer because ReleaseHandle passes the wrapped handle value.
        /// </summary>
        [DllImport(_sessionManagerDll, CallingConvention = CallingConvention.Cdecl, EntryPoint = "nivisa_lv_close_generic")]
        private static extern int Close(System.IntPtr visaObject);

        private const string _sessionManagerDll = @"nivisalvapi.dll";

        public static async Task RefreshGpibInstrumentsAsync(IScheduledActivityManager activityManager)
        {
            // We do it in the background because it only manipulates VISA structures
            await activityManager.ContinueOnBackground(AsyncTaskPriority.LowBackground, nameof(RefreshGpibInstrumentsAsync));

            // Calling FindRsrc("GPIB?*ALRIREN") will cause VISA to open all those devices, test them, and then close them
            // This is the best we can do within LabVIEW's execution model to force a device to handle a device showing up
            try
            {
                SafeVisaHandle defaultRM;
                var err = OpenDefaultRM(out defaultRM);
                // A negative status means no usable manager, so nothing is searched or disposed.
                if (err >= 0)
                {
                    // Disposing the SafeHandle runs ReleaseHandle, which closes the manager.
                    using (defaultRM)
                    {
                        var resourceName = new StringBuilder(VisaStringLength);
                        // The status and buffer are not inspected; only the search itself matters
                        // here.
                        FindRsrc(defaultRM, @"GPIB?*ALRIREN", 0, 0, resourceName);
                    }
                }
            }
            catch (System.DllNotFoundException) { }
        }

        private class SafeVisaHandle : SafeHandle
        {
            /// <summary>
            /// P/Invoke needs this parameterless constructor to create the handle for the out
            /// parameter.
            /// </summary>
            private SafeVisaHandle()
               : this(System.IntPtr.Zero)
            {
            }

            private SafeVisaHandle(System.IntPtr handle)
               : base(handle, true)
            {
            }

            public override bool IsInvalid
            {
                // A zero pointer counts as invalid, so ReleaseHandle is not called for it.
                get { return handle == System.IntPtr.Zero; }
            }

            protected override bool ReleaseHandle()
            {
                // Close's status is ignored and true is always returned.
                GpibRefreshHelper.Close(handle);
                return true;
            }
        }
    }
}
