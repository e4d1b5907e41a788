/*
 * Wraps the GPIB driver's native network discovery library behind methods that turn each native
 * status code into a bool, where zero means success. Load resolves every native entry point before
 * it hands out an instance. A discovery handle from StartGpibDiscovery is what GetDiscoveryItems
 * and StopGpibDiscovery take. Property bag handles from GetEnetAtAddress, and the bag arrays from
 * GetDiscoveryItems, go back through the matching Release methods. The TryGet methods read one
 * attribute, by tag, from an open property bag.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using NationalInstruments.SystemApi;

namespace NationalInstruments.Gpib.SystemManagement.HardwareDiscovery
{
    /// <summary>
    /// The managed side of the GPIB-ENET discovery library of the GPIB driver: network discovery sessions, the lookup of
    /// a controller at an address, and the property bags those return. Each call goes into the driver's native library;
    /// where the driver is not installed, <see cref="Load"/> returns null.
    /// </summary>
    internal sealed class GpibEnetDiscoveryLibrary
    {
        /// <summary>
        /// The file name DllImport asks the platform loader for; every import in NativeMethods uses
        /// it.
        /// </summary>
        private const string LibraryName = "gpibEnetDiscoveryLibrary";

        /// <summary>
        /// Called by the library when the discovered controllers change.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void TriggerUpdateCallback();

        /// <summary>
        /// Private, so Load is the only way to get an instance, and an instance exists only after
        /// the prelink below succeeded.
        /// </summary>
        private GpibEnetDiscoveryLibrary()
        {
        }

        /// <summary>
        /// Loads the driver's discovery library.
        /// </summary>
        /// <returns>The library, or null when the driver's library is not installed.</returns>
        public static GpibEnetDiscoveryLibrary Load()
        {
            try
            {
                // Resolves every DllImport in NativeMethods now, so a missing library or entry
                // point throws here instead of on some later first call.
                Marshal.PrelinkAll(typeof(NativeMethods));
                return new GpibEnetDiscoveryLibrary();
            }
            catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException || e is BadImageFormatException)
            {
                // Only these three load failures mean the library is unavailable
                // (BadImageFormatException also covers a library built for another process
                // architecture); any other exception still propagates.
                return null;
            }
        }

        /// <summary>
        /// The marshaled function pointer does not keep the delegate alive, so the caller must keep
        /// it referenced for as long as the library may call it, that is, until StopGpibDiscovery.
        /// </summary>
        public bool StartGpibDiscovery(TriggerUpdateCallback callback, out IntPtr discoveryHandle) =>
            NativeMethods.StartGpibDiscovery(callback, out discoveryHandle) == 0;

        public bool StopGpibDiscovery(IntPtr discoveryHandle) => NativeMethods.StopGpibDiscovery(discoveryHandle) == 0;

        /// <summary>
        /// On success, arrayLength is the number of property bags behind the array handle, which is
        /// freed with ReleasePropertyBagArrayHandle.
        /// </summary>
        public bool GetDiscoveryItems(IntPtr discoveryHandle, out IntPtr propertyBagArrayHandle, out int arrayLength) =>
            NativeMethods.GetDiscoveryItems(discoveryHandle, out propertyBagArrayHandle, out arrayLength) == 0;

        public bool GetEnetAtAddress(string address, out IntPtr propertyBagHandle) =>
            NativeMethods.GetEnetAtAddress(address, out propertyBagHandle) == 0;

        public bool ReleasePropertyBagHandle(IntPtr propertyBagHandle) => NativeMethods.ReleasePropertyBagHandle(propertyBagHandle) == 0;

        public bool ReleasePropertyBagArrayHandle(IntPtr propertyBagArrayHandle) =>
            NativeMethods.ReleasePropertyBagArrayHandle(propertyBagArrayHandle) == 0;

        public bool TryGetBoolValue(SafePropertyBagHandle bag, AttributeTag tag, out bool value)
        {
            // The native side returns its boolean as an int, and any nonzero value reads as true:
            // raw 1 gives true, raw 0 gives false.
            var found = NativeMethods.GetBoolValue(bag, (uint)tag, out int raw) == 0;
            value = raw != 0;
            return found;
        }

        public bool TryGetIntValue(SafePropertyBagHandle bag, AttributeTag tag, out int value) =>
            NativeMethods.GetIntValue(bag, (uint)tag, out value) == 0;

        public bool TryGetUnsignedIntValue(SafePropertyBagHandle bag, AttributeTag tag, out uint value) =>
            NativeMethods.GetUnsignedIntValue(bag, (uint)tag, out value) == 0;

        public bool TryGetDoubleValue(SafePropertyBagHandle bag, AttributeTag tag, out double value) =>
            NativeMethods.GetDoubleValue(bag, (uint)tag, out value) == 0;

        /// <summary>
        /// The native side writes into the caller's StringBuilder; size is passed through as given.
        /// </summary>
        public bool TryGetUnicodeStringValue(SafePropertyBagHandle bag, AttributeTag tag, StringBuilder value, uint size) =>
            NativeMethods.GetUnicodeStringValue(bag, (uint)tag, value, size) == 0;

        /// <summary>
        /// Raw imports for the wrappers above; each returns an int status that the wrappers compare
        /// with zero.
        /// </summary>
        private static class NativeMethods
        {
            [DllImport(LibraryName)]
            public static extern int StartGpibDiscovery(TriggerUpdateCallback callback, out IntPtr discoveryHandle);

            [DllImport(LibraryName)]
            public static extern int StopGpibDiscovery(IntPtr discoveryHandle);

            [DllImport(LibraryName)]
            public static extern int GetDiscoveryItems(IntPtr discoveryHandle, out IntPtr propertyBagArrayHandle, out int arrayLength);

            /// <summary>
            /// CharSet.Unicode marshals the address as a UTF-16 string.
            /// </summary>
            [DllImport(LibraryName, CharSet = CharSet.Unicode)]
            public static extern int GetEnetAtAddress(string address, out IntPtr propertyBagHandle);

            [DllImport(LibraryName)]
            public static extern int ReleasePropertyBagHandle(IntPtr propertyBagHandle);

            [DllImport(LibraryName)]
            public static extern int ReleasePropertyBagArrayHandle(IntPtr propertyBagArrayHandle);

            [DllImport(LibraryName)]
            public static extern int GetBoolValue(SafePropertyBagHandle bag, uint tag, out int value);

            [DllImport(LibraryName)]
            public static extern int GetIntValue(SafePropertyBagHandle bag, uint tag, out int value);

            [DllImport(LibraryName)]
            public static extern int GetUnsignedIntValue(SafePropertyBagHandle bag, uint tag, out uint value);

            [DllImport(LibraryName)]
            public static extern int GetDoubleValue(SafePropertyBagHandle bag, uint tag, out double value);

            [DllImport(LibraryName, CharSet = CharSet.Unicode)]
            public static extern int GetUnicodeStringValue(SafePropertyBagHandle bag, uint tag, StringBuilder value, uint size);
        }
    }
}
