/*
 * Declares the native hardware library's entry points for session setup and event and task
 * registration, item enumeration and property access, save, create, delete, diagnostics, import
 * and firmware, plus the kernel32 calls used to load a library and resolve its exports.
 * Enumeration, saving, creating and importing all hand native code a callback and an opaque
 * context pointer, and native code calls back with that same context, so caller state crosses the
 * boundary without being marshalled. The per-item get and set calls take the raw item handle those
 * callbacks receive, not the session. CloseSession alone takes a raw pointer instead of a
 * SessionHandle.
 */
namespace NationalInstruments.Restricted.SystemApi.Hardware
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The flat C-style entry points of the native hardware management library (loaded by
    /// <see cref="NativeSharedLibrary"/> as "niSysHwMgmt") and the few operating system calls the
    /// loader needs. Every call returns the native status, zero meaning success.
    /// </summary>
    internal static class NativeMethods
    {
        private const string HardwareLibrary = "niSysHwMgmt";
        private const string Kernel32 = "kernel32.dll";

        /// <summary>
        /// FailCriticalErrors and NoOpenFileErrorBox are the Win32 thread error-mode bits that stop
        /// the system from showing error dialogs when a library or file fails to load.
        /// </summary>
        [Flags]
        internal enum ErrorModes : uint
        {
            FailCriticalErrors = 0x0001,
            NoOpenFileErrorBox = 0x8000,
        }

        [Flags]
        internal enum LoadLibraryExFlags : uint
        {
            /// <summary>
            /// Passing no flags makes LoadLibraryEx search and load the same way LoadLibrary does.
            /// </summary>
            None = 0,
        }

        /// <summary>One item's import override, laid out as the native side reads it.</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct ItemImportOption
        {
            public string SourceItemURI;
            public string DestinationItemURI;
            public int ImportMode;
        }

        /// <summary>
        /// Native code holds only a function pointer to a marshalled delegate, so the managed
        /// delegate must stay referenced for as long as native code may call it, or the garbage
        /// collector can collect it and a later call crashes.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        internal delegate void Action(IntPtr context);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        internal delegate void TaskDispatcher(IntPtr session, Action action, IntPtr context);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        internal delegate void StatusEventHandler(IntPtr session, StatusEventReason reason, int status, IntPtr context);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        internal delegate void ItemEventHandler(IntPtr session, ItemEventReason reason, Guid itemId, int tokenCount,
            [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 3)] Guid[] tokens);

        /// <summary>
        /// A bool return with no MarshalAs is marshalled as a 4-byte Win32 BOOL, so the native side
        /// must read an int-sized value.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        internal delegate bool ExpertResultCallback(string displayName, string version, string programName,
            string fileName, bool succeeded, int loadDuration, int initializeDuration, IntPtr context);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        internal delegate bool PropertyCallback(IntPtr itemHandle, int tag, int type, IntPtr context);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        internal delegate int ItemCallback(Guid itemId, IntPtr itemHandle, IntPtr context);

        /// <summary>
        /// retryWithMode is passed by reference so the callback can write back the rename
        /// validation mode for the native side to retry with.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        internal delegate bool SaveRenameCallback(Guid itemId, int renameError, IntPtr context,
            ref NationalInstruments.SystemApi.RenameValidationMode retryWithMode);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        internal delegate bool ImportResultCallback(IntPtr resultHandle, IntPtr context);

        #region Operating system

        /// <summary>
        /// SetLastError lets Marshal.GetLastWin32Error read the system error code after a call
        /// returns a null handle or false.
        /// </summary>
        [DllImport(Kernel32, CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern IntPtr LoadLibrary(string fileName);

        [DllImport(Kernel32, CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern IntPtr LoadLibraryEx(string fileName, IntPtr file, LoadLibraryExFlags flags);

        /// <summary>
        /// GetProcAddress takes only ANSI export names, and turning off best-fit mapping stops
        /// characters with no ANSI form from being silently replaced by look-alikes that could
        /// resolve a different export.
        /// </summary>
        [DllImport(Kernel32, CharSet = CharSet.Ansi, SetLastError = true, BestFitMapping = false)]
        internal static extern IntPtr GetProcAddress(IntPtr module, string procName);

        [DllImport(Kernel32, SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool FreeLibrary(IntPtr module);

        /// <summary>
        /// The previous mode comes back in oldMode so the caller can restore it once the load is
        /// done.
        /// </summary>
        [DllImport(Kernel32, SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool SetThreadErrorMode(ErrorModes newMode, out ErrorModes oldMode);

        #endregion

        #region Session

        [DllImport(HardwareLibrary, CharSet = CharSet.Unicode)]
        internal static extern int InitializeSession(string system, IntPtr context, out SessionHandle session);

        [DllImport(HardwareLibrary)]
        internal static extern int CloseSession(IntPtr session);

        [DllImport(HardwareLibrary, CharSet = CharSet.Unicode)]
        internal static extern int SetLoginCredentials(SessionHandle session, string username, string password);

        /// <summary>
        /// Both dispatchers and, below, both event handlers are kept as function pointers, so the
        /// same lifetime rule as for every callback delegate applies here.
        /// </summary>
        [DllImport(HardwareLibrary)]
        internal static extern int RegisterTaskDispatchers(SessionHandle session, TaskDispatcher asyncDispatcher,
            TaskDispatcher uiDispatcher);

        [DllImport(HardwareLibrary)]
        internal static extern int RegisterEventHandlers(SessionHandle session, StatusEventHandler statusHandler,
            ItemEventHandler itemHandler);

        [DllImport(HardwareLibrary)]
        internal static extern int PreCloseUnregister(SessionHandle session);

        [DllImport(HardwareLibrary)]
        internal static extern void ProcessTaskQueue();

        #endregion

        #region Items

        [DllImport(HardwareLibrary)]
        internal static extern int BeginRefreshAll(SessionHandle session);

        /// <summary>
        /// An int array is marshalled as a pointer to its first element with no length, so tagCount
        /// must equal tags.Length or native code reads past the array.
        /// </summary>
        [DllImport(HardwareLibrary)]
        internal static extern int BeginRefreshSingleItem(SessionHandle session, Guid itemId, int tagCount,
            int[] tags, Guid refreshToken);

        [DllImport(HardwareLibrary)]
        internal static extern int AccessAllExperts(SessionHandle session, ExpertResultCallback callback, IntPtr context);

        [DllImport(HardwareLibrary)]
        internal static extern int AccessPropertiesOfItemByID(SessionHandle session, Guid itemId,
            PropertyCallback callback, IntPtr context);

        [DllImport(HardwareLibrary)]
        internal static extern int AccessAllChildren(SessionHandle session, Guid parentId, ItemCallback callback,
            IntPtr context);

        /// <summary>
        /// For an out string the marshaller copies the returned UTF-16 text and frees the native
        /// buffer with CoTaskMemFree, so native code must allocate detailedResults with the COM
        /// task allocator; every out string below works the same way.
        /// </summary>
        [DllImport(HardwareLibrary, CharSet = CharSet.Unicode)]
        internal static extern int SaveItem(SessionHandle session, Guid itemId, ItemCallback fillItem,
            SaveRenameCallback renameCallback, IntPtr context, out bool requiresRestart, out string detailedResults);

        /// <summary>
        /// With validateOnlyWithoutSaving set the call only validates and saves nothing, so the
        /// returned itemId should not be taken to name a saved item.
        /// </summary>
        [DllImport(HardwareLibrary, CharSet = CharSet.Unicode)]
        internal static extern int CreateNewItem(SessionHandle session, string expert, ItemCallback fillItem,
            IntPtr context, bool validateOnlyWithoutSaving, out Guid itemId, out string detailedResults);

        /// <summary>
        /// The DeleteMode flags fit this int, for example 3 for DeleteDependenciesAndDependents,
        /// which is 0x01 | 0x02.
        /// </summary>
        [DllImport(HardwareLibrary, CharSet = CharSet.Unicode)]
        internal static extern int DeleteItem(SessionHandle session, Guid itemId, int mode,
            out bool dependentItemsDeleted, out string detailedResults);

        [DllImport(HardwareLibrary, CharSet = CharSet.Unicode)]
        internal static extern int DiagnosticSelfCalibrateItem(SessionHandle session, Guid itemId,
            out string detailedResults);

        [DllImport(HardwareLibrary, CharSet = CharSet.Unicode)]
        internal static extern int DiagnosticSelfTestItem(SessionHandle session, Guid itemId, int mode,
            out string detailedResults);

        [DllImport(HardwareLibrary, CharSet = CharSet.Unicode)]
        internal static extern int DiagnosticResetItem(SessionHandle session, Guid itemId, int mode,
            out bool dependentItemsDeleted, out string detailedResults);

        #endregion

        #region System operations

        [DllImport(HardwareLibrary)]
        internal static extern int BeginUpdateCacheWithExport(SessionHandle session, IntPtr context);

        [DllImport(HardwareLibrary)]
        internal static extern int BeginClearAllSystemConfiguration(SessionHandle session, IntPtr context);

        /// <summary>
        /// bagCount is the number of times native code can call fillItem, and optionCount must
        /// equal options.Length because the struct array reaches native code as a bare pointer with
        /// no length of its own.
        /// </summary>
        [DllImport(HardwareLibrary, CharSet = CharSet.Unicode)]
        internal static extern int ImportConfiguration(SessionHandle session, int bagCount, ItemCallback fillItem,
            int systemImportMode, int optionCount, ItemImportOption[] options, bool validateOnly, IntPtr context,
            out bool requiresRestart, ImportResultCallback resultCallback);

        /// <summary>
        /// createNewItemModes holds the native bit set that the CreateNewItemModes flags enum
        /// takes, and resultHandle has the same type as the handle an ImportResultCallback
        /// receives.
        /// </summary>
        [DllImport(HardwareLibrary, CharSet = CharSet.Unicode)]
        internal static extern int GetItemImportResultData(IntPtr resultHandle, out string sourceUri,
            out string destinationUri, out string detailedResultsSeparatedByNewline, out int createNewItemModes,
            out string sourceDeviceModel, out int importMode, out int importError);

        [DllImport(HardwareLibrary, CharSet = CharSet.Unicode)]
        internal static extern int BeginFirmwareFileUpgrade(SessionHandle session, Guid itemId, bool autoStopTasks,
            bool alwaysOverwrite, string firmwareFilename, out string detailedResults);

        [DllImport(HardwareLibrary, CharSet = CharSet.Unicode)]
        internal static extern int BeginFirmwareVersionUpgrade(SessionHandle session, Guid itemId, bool autoStopTasks,
            bool alwaysOverwrite, string firmwareVersion, out string detailedResults);

        [DllImport(HardwareLibrary, CharSet = CharSet.Unicode)]
        internal static extern int BeginFirmwareErase(SessionHandle session, Guid itemId, bool autoStopTasks,
            out string detailedResults);

        /// <summary>
        /// firmwareStatus fits FirmwareStatus: a negative value such as -2, InProgress, means the
        /// operation is still running and the check should be repeated after callAgainAfterMs,
        /// while zero and above are final.
        /// </summary>
        [DllImport(HardwareLibrary, CharSet = CharSet.Unicode)]
        internal static extern int CheckFirmwareStatus(SessionHandle session, Guid itemId, out int firmwareStatus,
            out int callAgainAfterMs, out string detailedResults);

        #endregion

        #region Item properties

        /// <summary>
        /// These getters use the item handle from a property or item callback rather than the
        /// session, and each out bool is marshalled as a 4-byte BOOL.
        /// </summary>
        [DllImport(HardwareLibrary)]
        internal static extern int GetItemBool(IntPtr itemHandle, int tag, out bool value);

        [DllImport(HardwareLibrary)]
        internal static extern int GetItemInt(IntPtr itemHandle, int tag, out int value);

        [DllImport(HardwareLibrary)]
        internal static extern int GetItemUInt(IntPtr itemHandle, int tag, out uint value);

        [DllImport(HardwareLibrary)]
        internal static extern int GetItemDouble(IntPtr itemHandle, int tag, out double value);

        [DllImport(HardwareLibrary, CharSet = CharSet.Unicode)]
        internal static extern int GetItemString(IntPtr itemHandle, int tag, out string value);

        [DllImport(HardwareLibrary)]
        internal static extern int GetItemGuid(IntPtr itemHandle, int tag, out Guid value);

        [DllImport(HardwareLibrary)]
        internal static extern int GetItemTimestamp(IntPtr itemHandle, int tag, out SysApiTimestamp value);

        /// <summary>
        /// Each setter takes a changed flag alongside the value, so the native side receives both
        /// the value and whether it was altered.
        /// </summary>
        [DllImport(HardwareLibrary)]
        internal static extern int SetItemBool(IntPtr itemHandle, int tag, bool changed, bool value);

        [DllImport(HardwareLibrary)]
        internal static extern int SetItemInt(IntPtr itemHandle, int tag, bool changed, int value);

        [DllImport(HardwareLibrary)]
        internal static extern int SetItemUInt(IntPtr itemHandle, int tag, bool changed, uint value);

        [DllImport(HardwareLibrary)]
        internal static extern int SetItemDouble(IntPtr itemHandle, int tag, bool changed, double value);

        [DllImport(HardwareLibrary, CharSet = CharSet.Unicode)]
        internal static extern int SetItemString(IntPtr itemHandle, int tag, bool changed, string value);

        [DllImport(HardwareLibrary)]
        internal static extern int SetItemGuid(IntPtr itemHandle, int tag, bool changed, Guid value);

        [DllImport(HardwareLibrary)]
        internal static extern int SetItemTimestamp(IntPtr itemHandle, int tag, bool changed, SysApiTimestamp value);

        #endregion
    }
}
