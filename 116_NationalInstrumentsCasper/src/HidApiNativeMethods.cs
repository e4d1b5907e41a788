/*
 * Declares P/Invoke bindings into the hidapi native library, loaded from a relative hidapi folder,
 * all using the cdecl calling convention. hid_enumerate returns a native linked list of
 * hid_device_info nodes; the caller walks the list through next and releases it with
 * hid_free_enumeration. The open calls return HidDeviceSafeHandle, which the read, write, report
 * and string calls take, and which closes the device through hid_close when released. Buffer
 * lengths are passed as UIntPtr to match native size_t.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32.SafeHandles;

namespace NationalInstruments.Casper
{
    /// <summary>
    /// HidApi native method bindings
    /// </summary>
    public static class HidApiNativeMethods
    {
        /// <summary>
        /// A relative path, so where the library is found depends on the runtime's native library
        /// search.
        /// </summary>
        private const string DllPath = @"hidapi\hidapi.dll";

        [DllImport(DllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr hid_enumerate(UInt16 vendor_id, UInt16 product_id);

        [DllImport(DllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void hid_free_enumeration(IntPtr devs);

        /// <summary>
        /// The serial number goes across as a wide-character string; a zero result gives a handle
        /// whose IsInvalid is true.
        /// </summary>
        [DllImport(DllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern HidDeviceSafeHandle hid_open(UInt16 vendor_id, UInt16 product_id,
            [In, MarshalAs(UnmanagedType.LPWStr)] string serial_number);

        /// <summary>
        /// Ansi marshalling with best-fit mapping off and ThrowOnUnmappableChar on makes a path
        /// containing characters outside the ANSI code page throw instead of being silently
        /// replaced.
        /// </summary>
        [DllImport(DllPath, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        internal static extern HidDeviceSafeHandle hid_open_path([In, MarshalAs(UnmanagedType.LPStr)] string path);

        [DllImport(DllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int hid_write(HidDeviceSafeHandle device, [In, MarshalAs(UnmanagedType.LPArray)] Byte[] data, UIntPtr length);

        [DllImport(DllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int hid_read(HidDeviceSafeHandle device, [In, MarshalAs(UnmanagedType.LPArray)] Byte[] data, UIntPtr length);

        [DllImport(DllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int hid_read_timeout(HidDeviceSafeHandle device, [In, MarshalAs(UnmanagedType.LPArray)] Byte[] data, UIntPtr length, int milliseconds);

        [DllImport(DllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int hid_set_nonblocking(HidDeviceSafeHandle device, int nonblock);

        [DllImport(DllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int hid_send_feature_report(HidDeviceSafeHandle device, [In, MarshalAs(UnmanagedType.LPArray)] Byte[] data, UIntPtr length);

        [DllImport(DllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int hid_get_feature_report(IntPtr device, [In, MarshalAs(UnmanagedType.LPArray)] Byte[] data, UIntPtr length);

        /// <summary>
        /// Takes a raw IntPtr because HidDeviceSafeHandle calls it after clearing its own handle
        /// field.
        /// </summary>
        [DllImport(DllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void hid_close(IntPtr device);

        /// <summary>
        /// The StringBuilder is the output buffer for a wide-character string, and maxlen goes
        /// across as size_t.
        /// </summary>
        [DllImport(DllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int hid_get_manufacturer_string(HidDeviceSafeHandle device, [Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder mfg_string, UIntPtr maxlen);

        [DllImport(DllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int hid_get_product_string(HidDeviceSafeHandle device, [Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder product_string, UIntPtr maxlen);

        [DllImport(DllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int hid_get_serial_number_string(HidDeviceSafeHandle device, [Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder serial_number, UIntPtr maxlen);

        [DllImport(DllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int hid_get_indexed_string(HidDeviceSafeHandle device, int string_index, [Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder indexed_string, UIntPtr maxlen);

        [DllImport(DllPath, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.LPWStr)]
        internal static extern string hid_error(HidDeviceSafeHandle device);

        /// <summary>
        /// Owns one open hidapi device. ownsHandle true makes ReleaseHandle run on Dispose or
        /// finalization, and a zero handle counts as invalid, so no close happens after a failed
        /// open.
        /// </summary>
        internal class HidDeviceSafeHandle : SafeHandle
        {
            /// <summary>
            /// A safe handle for an open HidApi device
            /// </summary>
            internal HidDeviceSafeHandle()
                : base(IntPtr.Zero, true)
            { }

            public override bool IsInvalid { get { return handle == IntPtr.Zero; } }

            /// <summary>
            /// Clears the field before closing, so a later Dispose or finalization sees an invalid
            /// handle; calling it twice closes the device only once.
            /// </summary>
            public void CloseHandleNow()
            {
                IntPtr tmp = handle;
                handle = IntPtr.Zero;
                if (tmp != IntPtr.Zero)
                    HidApiNativeMethods.hid_close(tmp);
            }

            [System.Runtime.ConstrainedExecution.ReliabilityContract(
                System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState,
                System.Runtime.ConstrainedExecution.Cer.MayFail)]
            protected override bool ReleaseHandle()
            {
                // Uses the same swap-to-zero as CloseHandleNow, and returning true reports the
                // release as successful.
                IntPtr tmp = handle;
                handle = IntPtr.Zero;
                HidApiNativeMethods.hid_close(tmp);
                return true;
            }
        }

        /// <summary>
        /// PtrToStructure copies fields in declared order, so order and types must mirror the
        /// native struct exactly, including input_report_length placed after next. path becomes a
        /// managed string copy, while the other string fields stay raw pointers.
        /// </summary>
        internal struct hid_device_info
        {
            [MarshalAs(UnmanagedType.LPStr)]
            internal string path;

            internal UInt16 vendor_id;

            internal UInt16 product_id;

            /// <summary>
            /// Points into the native list and stays valid only until hid_free_enumeration.
            /// </summary>
            internal IntPtr serial_number;

            internal UInt16 release_number;

            internal IntPtr manufacturer_string;

            internal IntPtr product_string;

            internal UInt16 usage_page;

            internal UInt16 usage;

            internal int interface_number;

            /// <summary>
            /// The next node in the enumeration list, or zero on the last node.
            /// </summary>
            internal IntPtr next;

            /// <summary>
            /// Compared by HidApiDeviceTypeIdentity, where a stored length of zero matches any
            /// value.
            /// </summary>
            internal UInt16 input_report_length;

            internal UInt16 output_report_length;

            internal UInt16 feature_report_length;
        }
    }
}
