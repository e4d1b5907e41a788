namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    using System;
    using System.Runtime.InteropServices;
    using System.Text;

    /// <summary>
    /// Native methods for accessing device registry/ivi session utility native functions.
    /// </summary>
    internal static class NIMXLCMethods
    {
        /// <summary>
        /// The name of the native library to reference
        /// </summary>
        internal const string LibraryName = "nimxlcTerminalAdaptor.dll";

        /// <summary>
        /// Create a session with the nimxlcTerminalAdaptor.
        /// </summary>
        /// <param name="hostname">
        /// Hostname to be used with the CreateSession function.
        /// </param>
        /// <param name="status">
        /// Error status if any operation failed.
        /// </param>
        /// <returns>
        /// The session handle for the newly-created session.
        /// </returns>
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "nimxlc_ta_nimxlc_createSession")]
        public static extern SessionHandle CreateSession(string hostname, ref NIError_Status status);

        /// <summary>
        /// Destroys a session with the nimxlcTerminalAdaptor.
        /// </summary>
        /// <param name="session">
        /// Session to destroy.
        /// </param>
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "nimxlc_ta_nimxlc_destroySession")]
        public static extern void DestroySession(IntPtr session);

        /// <summary>
        /// Refreshes the terminal cache on the session.
        /// </summary>
        /// <param name="session">
        /// Session in which to refresh the cache.
        /// </param>
        /// <param name="status">
        /// Error status if any operation failed.
        /// </param>
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "nimxlc_ta_nimxlc_refreshTerminalCache")]
        public static extern void RefreshTerminalCache(SessionHandle session, ref NIError_Status status);

        /// <summary>
        /// Checks to see whether or not the cache is up to date based on its current systemChangeNumber.
        /// </summary>
        /// <param name="session">
        /// Session to query.
        /// </param>
        /// <param name="systemChangeNumber">
        /// The system change number of the most recent cache.
        /// </param>
        /// <param name="status">
        /// Error status if any operation failed.
        /// </param>
        /// <returns>
        /// True if the systemChangeNumber in the session is equal to systemChangeNumber parameter passed to this method, otherwise false.
        /// </returns>
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "nimxlc_ta_nimxlc_hasTerminalInformationChanged")]
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        public static extern bool HasTerminalInformationChanged(SessionHandle session, uint systemChangeNumber, ref NIError_Status status);

        /// <summary>
        /// Returns the system change number for the most recent cache.
        /// </summary>
        /// <param name="session">
        /// Session to query.
        /// </param>
        /// <param name="status">
        /// Error status if any operation failed.
        /// </param>
        /// <returns>
        /// System change number for the most recent cache.
        /// </returns>
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "nimxlc_ta_nimxlc_getSystemChangeNumber")]
        public static extern uint GetSystemChangeNumber(SessionHandle session, ref NIError_Status status);

        /// <summary>
        /// Returns a read-only snapshot of the current chache.
        /// </summary>
        /// <param name="session">
        /// Session to query.
        /// </param>
        /// <param name="status">
        /// Error status if any operation failed.
        /// </param>
        /// <returns>
        /// Handle to the container of devices and terminals.
        /// </returns>
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "nimxlc_ta_nimxlc_getDeviceContainer")]
        public static extern DeviceContainerHandle GetDeviceContainer(SessionHandle session, ref NIError_Status status);

        /// <summary>
        /// Begins iteration of a DeviceContainer. Returns an iterator pointing at the first element.
        /// </summary>
        /// <param name="container">
        /// Container to begin iteration on. Container must have a lifetime that lasts longer than the
        /// iteration.
        /// </param>
        /// <returns>
        /// An iterator pointing to the first element of container.
        /// </returns>
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "nimxlc_ta_nimxlc_DeviceContainer_begin")]
        public static extern System.IntPtr DeviceContainer_begin(DeviceContainerHandle container);

        /// <summary>
        /// Advances iteration on container one device forward.
        /// </summary>
        /// <param name="iterator">
        /// Device iterator to advance.
        /// </param>
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "nimxlc_ta_nimxlc_DeviceIterator_next")]
        public static extern void DeviceIterator_next(ref System.IntPtr iterator);

        /// <summary>
        /// Returns the terminal container of the device the iterator points to.
        /// </summary>
        /// <param name="container">
        /// Container from which iterator was obtained.
        /// </param>
        /// <param name="iterator">
        /// Iterator on which to get terminal container.
        /// </param>
        /// <param name="status">
        /// Error status if any operation failed.
        /// </param>
        /// <returns>
        /// TerminalContainerHandle on sucess, otherwise returns an invalid handle.
        /// </returns>
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "nimxlc_ta_nimxlc_DeviceIterator_getTerminalContainer")]
        public static extern TerminalContainerHandle DeviceIterator_getTerminalContainer(DeviceContainerHandle container, System.IntPtr iterator, ref NIError_Status status);

        /// <summary>
        /// Returns the raw utf8 device name for the current device iterator. This data is owned by native code,
        /// and a call to retrieve the next iterator can invalidate this data.
        /// </summary>
        /// <param name="container">
        /// Container from which iterator was obtained.
        /// </param>
        /// <param name="iterator">
        /// Iterator on which to get info.
        /// </param>
        /// <param name="status">
        /// Error status if any operation failed.
        /// </param>
        /// <returns>
        /// (Ptr) Raw Utf8 Byte array which contains the name of the device, including a cleared out null byte termination char. --> I.E. Device Name 'PXI1Slot2\0 data data' will return the string "PXI1Slot2".
        /// </returns>
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "nimxlc_ta_nimxlc_DeviceIterator_getDeviceName")]
        public static extern IntPtr DeviceIterator_getDeviceNameRaw(DeviceContainerHandle container, System.IntPtr iterator, ref NIError_Status status);

        /// <summary>
        /// Returns a boolean value indicating whether or not the device supports the /OnboardClock terminal.
        /// </summary>
        /// <param name="container">
        /// Container from which iterator was obtained.
        /// </param>
        /// <param name="iterator">
        /// Iterator on which to get info.
        /// </param>
        /// <param name="status">
        /// Error status if any operation failed.
        /// </param>
        /// <returns>
        /// Boolean indicating whether or not the device supports the /OnboardClock terminal.
        /// </returns>
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "nimxlc_ta_nimxlc_DeviceIterator_supportsOnBoardClock")]
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        public static extern bool DeviceIterator_supportsOnBoardClock(DeviceContainerHandle container, System.IntPtr iterator, ref NIError_Status status);

        /// <summary>
        /// Determines whether or not an iterator is past the last item in a container.
        /// </summary>
        /// <param name="container">
        /// Container from which iterator was obtained.
        /// </param>
        /// <param name="iterator">
        /// Iterator to query whether or not it's reached the end of the container.
        /// </param>
        /// <returns>
        /// True if iterator is past the last element in container. False otherwise.
        /// </returns>
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "nimxlc_ta_nimxlc_DeviceIterator_isEnd")]
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        public static extern bool DeviceIterator_isEnd(DeviceContainerHandle container, System.IntPtr iterator);

        /// <summary>
        /// Destroy the deviceContainer.
        /// </summary>
        /// <param name="container">
        /// Container which contains the devices and terminals.
        /// </param>
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "nimxlc_ta_nimxlc_DeviceContainer_destroy")]
        public static extern void DeviceContainer_destroy(System.IntPtr container);

        /// <summary>
        /// Begins iteration of a TerminalContainer. Returns an iterator pointing at the first element.
        /// </summary>
        /// <param name="container">
        /// Container to begin iteration on. Container must have a lifetime that lasts longer than the
        /// iteration.
        /// </param>
        /// <returns>
        /// A terminal iterator pointing to the first element of container.
        /// </returns>
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "nimxlc_ta_nimxlc_TerminalContainer_begin")]
        public static extern System.IntPtr TerminalContainer_begin(TerminalContainerHandle container);

        /// <summary>
        /// Advances iteration on container one terminal forward.
        /// </summary>
        /// <param name="iterator">
        /// Terminal iterator to advance.
        /// </param>
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "nimxlc_ta_nimxlc_TerminalIterator_next")]
        public static extern void TerminalIterator_next(ref System.IntPtr iterator);

        /// <summary>
        /// Determines whether or not an iterator is past the last item in a container.
        /// </summary>
        /// <param name="container">
        /// Container from which iterator was obtained.
        /// </param>
        /// <param name="iterator">
        /// Iterator to query whether or not it's reached the end of the container.
        /// </param>
        /// <returns>
        /// True if iterator is past the last element in container. False otherwise.
        /// </returns>
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "nimxlc_ta_nimxlc_TerminalIterator_isEnd")]
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        public static extern bool TerminalIterator_isEnd(TerminalContainerHandle container, System.IntPtr iterator);

        /// <summary>
        /// Destroy the terminalContainer.
        /// </summary>
        /// <param name="container">
        /// Container which contains the terminals.
        /// </param>
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "nimxlc_ta_nimxlc_TerminalContainer_destroy")]
        public static extern void TerminalContainer_destroy(System.IntPtr container);

        /// <summary>
        /// Returns the raw utf8 terminal name for the current terminal iterator. This data is owned by native code,
        /// and a call to retrieve the next iterator can invalidate this data.
        /// </summary>
        /// <param name="container">
        /// Container from which iterator was obtained.
        /// </param>
        /// <param name="iterator">
        /// Iterator on which to get info.
        /// </param>
        /// <param name="status">
        /// Error status if any operation failed.
        /// </param>
        /// <returns>
        /// Raw Utf8 Byte array which contains the name of the terminals, including the null byte termination char. --> I.E. Terminal Name 'OnboardClock\0 data data' will return a string object with the name "OnboardClock".
        /// </returns>
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "nimxlc_ta_nimxlc_TerminalIterator_getTerminalName")]
        public static extern System.IntPtr TerminalIterator_getTerminalNameRaw(TerminalContainerHandle container, System.IntPtr iterator, ref NIError_Status status);

        /// <summary>
        /// Returns the raw utf8 visibility for the current terminal iterator. This data is owned by native code, and a call to retrieve the next iterator can invalidate this data.
        /// </summary>
        /// <param name="container">
        /// Container from which iterator was obtained.
        /// </param>
        /// <param name="iterator">
        /// Iterator on which to get info.
        /// </param>
        /// <param name="status">
        /// Error status if any operation failed.
        /// </param>
        /// <returns>
        /// Raw Utf8 Byte array which contains the visibility of the terminals, including a cleared null byte termination char. --> I.E. Terminal Name 'OnboardClock\0 data data' will return a string object containing "public".
        /// </returns>
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "nimxlc_ta_nimxlc_TerminalIterator_getVisibility")]
        public static extern System.IntPtr TerminalIterator_getVisibilityRaw(TerminalContainerHandle container, System.IntPtr iterator, ref NIError_Status status);

        /// <summary>
        /// Returns the device name for the current device iterator.
        /// </summary>
        /// <param name="container">
        /// Container from which iterator was obtained.
        /// </param>
        /// <param name="iterator">
        /// Iterator on which to get info.
        /// </param>
        /// <param name="status">
        /// Error status if any operation failed.
        /// </param>
        /// <returns>
        /// Device name.
        /// </returns>
        public static string DeviceIterator_getDeviceName(DeviceContainerHandle container, System.IntPtr iterator, ref NIError_Status status)
        {
            // The raw native pointer is converted at once, because the data it points to is only
            // valid until the iterator moves.
            return ConvertUTF8(DeviceIterator_getDeviceNameRaw(container, iterator, ref status));
        }

        /// <summary>
        /// Returns the terminal name for the current terminal iterator.
        /// </summary>
        /// <param name="container">
        /// Container from which iterator was obtained.
        /// </param>
        /// <param name="iterator">
        /// Iterator on which to get info.
        /// </param>
        /// <param name="status">
        /// Error status if any operation failed.
        /// </param>
        /// <returns>
        /// Terminal name.
        /// </returns>
        public static string TerminalIterator_getTerminalName(TerminalContainerHandle container, System.IntPtr iterator, ref NIError_Status status)
        {
            return ConvertUTF8(TerminalIterator_getTerminalNameRaw(container, iterator, ref status));
        }

        /// <summary>
        /// Returns the terminal visibility for the current terminal iterator.
        /// </summary>
        /// <param name="container">
        /// Container from which iterator was obtained.
        /// </param>
        /// <param name="iterator">
        /// Iterator on which to get info.
        /// </param>
        /// <param name="status">
        /// Error status if any operation failed.
        /// </param>
        /// <returns>
        /// Terminal visibility.
        /// </returns>
        public static string TerminalIterator_getVisibility(TerminalContainerHandle container, System.IntPtr iterator, ref NIError_Status status)
        {
            return ConvertUTF8(TerminalIterator_getVisibilityRaw(container, iterator, ref status));
        }

        /// <summary>
        /// Converts a raw, null terminated utf8 encoded byte array into a .NET string. This function will only extract
        /// utf8 bytes until a null terminator is specified.
        /// </summary>
        /// <param name="rawUtf8">A pointer to raw null-terminated utf8 encoded bytes.</param>
        /// <returns>Returns a managed string which corresponds to its utf8 equivalent.</returns>
        public static string ConvertUTF8(IntPtr rawUtf8)
        {
            // Scans byte by byte up to the first zero. A null pointer, or a buffer with no
            // terminator, reads outside valid memory.
            int j = 0;
            while (Marshal.ReadByte(rawUtf8, j) != 0)
            {
                j++;
            }

            // The terminator is not copied, so "PXI1Slot2\0..." gives a 9-byte array.
            byte[] jsonBytes = new byte[j];
            Marshal.Copy(rawUtf8, jsonBytes, 0, jsonBytes.Length);

            return System.Text.Encoding.UTF8.GetString(jsonBytes);
        }
    }
}
