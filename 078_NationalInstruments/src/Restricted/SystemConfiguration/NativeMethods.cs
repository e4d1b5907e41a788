/*
 * Declares the managed entry points into the native nisyscfg library, and every import returns the
 * native int status. NISysCfgInitializeSession is the only import here that yields a
 * SessionHandle, and most other calls hang off that session. Hardware flows from
 * NISysCfgCreateFilter through NISysCfgSetFilterPropertyWithType into NISysCfgFindHardware, whose
 * enumerator NISysCfgNextResource walks to yield ResourceHandles for the property, test, rename,
 * firmware and save calls. Software queries return component, set, feed and dependency enumerators
 * that the Next functions read one item at a time. Text comes back either in caller-sized
 * StringBuilder buffers or as raw native pointers, and NISysCfgFreeDetailedString accepts such a
 * pointer.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using NationalInstruments.SystemConfiguration;

namespace NationalInstruments.Restricted.SystemConfiguration
{
#pragma warning disable CA1401 // P/Invokes should not be visible
    internal static class NativeMethods
    {
        /// <summary>
        /// Library name without extension. The runtime applies the platform's naming, such as .dll
        /// on Windows, when the first import is called. A missing library therefore shows up as
        /// DllNotFoundException at that first call, not at startup.
        /// </summary>
        private const string SysCfgCDll = "nisyscfg";

        /// <summary>
        /// Capacity of the fixed-size string buffers that the software calls fill (id, version, title).
        /// </summary>
        internal const int MaxStaticStringLengthBytes = SysCfgUtil.DefaultStringSize;

        /// <summary>
        /// Strings cross as null-terminated UTF-16 copies and the bool crosses as a 4-byte BOOL.
        /// StdCall is stated here; imports without a CallingConvention use the platform default,
        /// which is StdCall on 32-bit Windows. On x64 the two conventions do not differ.
        /// </summary>
        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern int NISysCfgInitializeSession(
            [MarshalAs(UnmanagedType.LPWStr)]string targetName,
            [MarshalAs(UnmanagedType.LPWStr)]string userName,
            [MarshalAs(UnmanagedType.LPWStr)]string password,
            Language language,
            [MarshalAs(UnmanagedType.Bool)]bool forcePropertyRefresh,
            uint connectTimeout,
            IntPtr unusedExpertHandle,
            out SessionHandle sessionHandle);

        /// <summary>
        /// Takes a raw IntPtr instead of one of the typed handle classes, so it can release the
        /// underlying value held by any handle. ExactSpelling makes the runtime bind only an export
        /// with exactly this name, never a W-suffixed variant.
        /// </summary>
        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode, ExactSpelling = true)]
        public static extern int NISysCfgCloseHandle(
            IntPtr handle);

        /// <summary>
        /// The same export is declared five times with different value types. The C# compiler picks
        /// the overload from the argument type, and that choice decides whether native code gets a
        /// writable UTF-16 buffer or the address of an int, BOOL, double or pointer. The
        /// StringBuilder goes across as a buffer of its Capacity characters and is read back after
        /// the call. Native code is not told that capacity, so the caller must size the buffer
        /// large enough.
        /// </summary>
        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode)]
        public static extern int NISysCfgGetSystemProperty(
            SessionHandle handle,
            SystemProperties propertyId,
            [Out] [In] StringBuilder value);

        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode)]
        public static extern int NISysCfgGetSystemProperty(
            SessionHandle handle,
            SystemProperties propertyId,
            out int value);

        /// <summary>
        /// MarshalAs Bool reads the out value as a 4-byte Win32 BOOL. Any nonzero int the native
        /// side writes therefore comes back as true.
        /// </summary>
        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode)]
        public static extern int NISysCfgGetSystemProperty(
            SessionHandle handle,
            SystemProperties propertyId,
            [MarshalAs(UnmanagedType.Bool)]out bool value);

        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode)]
        public static extern int NISysCfgGetSystemProperty(
            SessionHandle handle,
            SystemProperties propertyId,
            out double value);

        /// <summary>
        /// Receives a pointer-sized value. The marshaller neither dereferences nor frees it, so
        /// interpreting the value is left entirely to the caller.
        /// </summary>
        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode)]
        public static extern int NISysCfgGetSystemProperty(
            SessionHandle handle,
            SystemProperties propertyId,
            out IntPtr value);

        /// <summary>
        /// The setters are declared Cdecl, unlike the getters, so the caller pops the arguments
        /// after the call. On 32-bit x86 a convention that differs from the native one would
        /// unbalance the stack. As with the getters, the overload chosen sets the wire form: a
        /// UTF-16 string pointer, an int, a 4-byte BOOL or a double.
        /// </summary>
        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NISysCfgSetSystemProperty(
            SessionHandle handle,
            SystemProperties propertyId,
            [MarshalAs(UnmanagedType.LPWStr)][In]string value);

        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NISysCfgSetSystemProperty(
            SessionHandle handle,
            SystemProperties propertyId,
            [In]int value);

        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NISysCfgSetSystemProperty(
            SessionHandle handle,
            SystemProperties propertyId,
            [MarshalAs(UnmanagedType.Bool)][In]bool value);

        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NISysCfgSetSystemProperty(
            SessionHandle handle,
            SystemProperties propertyId,
            [In]double value);

        /// <summary>
        /// Writes one criterion into a filter from NISysCfgCreateFilter, and that filter is later
        /// handed to NISysCfgFindHardware. Here propertyId is a plain int, not an enum.
        /// propertyType travels beside the value, so native code receives both the value and its
        /// stated type. The overload only controls how the value itself is pushed.
        /// </summary>
        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NISysCfgSetFilterPropertyWithType(
            FilterHandle handle,
            int propertyId,
            PropertyType propertyType,
            [MarshalAs(UnmanagedType.LPWStr)][In] string value);

        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NISysCfgSetFilterPropertyWithType(
            FilterHandle handle,
            int propertyId,
            PropertyType propertyType,
            [In]int value);

        /// <summary>
        /// Same 4 bytes as the int overload, but unsigned. Values above Int32.MaxValue, such as
        /// 0x80000000, can therefore be passed without an unchecked cast.
        /// </summary>
        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NISysCfgSetFilterPropertyWithType(
            FilterHandle handle,
            int propertyId,
            PropertyType propertyType,
            [In]UInt32 value);

        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NISysCfgSetFilterPropertyWithType(
            FilterHandle handle,
            int propertyId,
            PropertyType propertyType,
            [MarshalAs(UnmanagedType.Bool)][In]bool value);

        /// <summary>
        /// Sets a typed property on a ResourceHandle. In this class only three imports hand one
        /// out: NISysCfgNextResource, NISysCfgGetCachedTargetResource and NISysCfgRenameResource.
        /// </summary>
        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NISysCfgSetResourcePropertyWithType(
            ResourceHandle handle,
            int propertyId,
            PropertyType propertyType,
            [MarshalAs(UnmanagedType.LPWStr)][In]string value);

        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NISysCfgSetResourcePropertyWithType(
            ResourceHandle handle,
            int propertyId,
            PropertyType propertyType,
            [In]int value);

        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NISysCfgSetResourcePropertyWithType(
            ResourceHandle handle,
            int propertyId,
            PropertyType propertyType,
            [In]UInt32 value);

        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NISysCfgSetResourcePropertyWithType(
            ResourceHandle handle,
            int propertyId,
            PropertyType propertyType,
            [MarshalAs(UnmanagedType.Bool)][In]bool value);

        /// <summary>
        /// Pushes its 8-byte value as an integer rather than a double, so it travels in integer
        /// form whatever the caller computed it from. It is the only 8-byte numeric overload among
        /// the resource setters.
        /// </summary>
        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NISysCfgSetResourcePropertyWithType(
            ResourceHandle handle,
            int propertyId,
            PropertyType propertyType,
            [In]Int64 doubleToInt64BitsValue);

        /// <summary>
        /// The timestamp struct is passed by reference, so native code reads the caller's copy
        /// through a pointer. NISysCfgTimestampFromValues at the end of this class builds such a
        /// value from whole seconds and a fraction.
        /// </summary>
        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NISysCfgSetResourcePropertyWithType(
            ResourceHandle handle,
            int propertyId,
            PropertyType propertyType,
            ref CviTime value);

        /// <summary>
        /// Resource getters mirror the system getters, but take an int propertyId instead of the
        /// SystemProperties enum. As there, the StringBuilder must be preallocated, because native
        /// code writes into it without being given a length.
        /// </summary>
        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern int NISysCfgGetResourceProperty(
            ResourceHandle handle,
            int propertyId,
            [Out] [In] StringBuilder value);

        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern int NISysCfgGetResourceProperty(
            ResourceHandle handle,
            int propertyId,
            out int value);

        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern int NISysCfgGetResourceProperty(
            ResourceHandle handle,
            int propertyId,
            [MarshalAs(UnmanagedType.Bool)]out bool value);

        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern int NISysCfgGetResourceProperty(
            ResourceHandle handle,
            int propertyId,
            out double value);

        /// <summary>
        /// Writes the timestamp struct into the caller's variable. NISysCfgValuesFromTimestamp can
        /// then split it into seconds and a fractional part.
        /// </summary>
        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern int NISysCfgGetResourceProperty(
            ResourceHandle handle,
            int propertyId,
            out CviTime value);

        /// <summary>
        /// Reads one element of a list-valued property, chosen by index. The explicit I4 return
        /// marshaling equals the default for int, so it does not change how the status comes back.
        /// </summary>
        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.I4)]
        public static extern int NISysCfgGetResourceIndexedProperty(
            ResourceHandle resourceHandle,
            int propertyId,
            int index,
            [Out] [In] StringBuilder value);

        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern int NISysCfgGetResourceIndexedProperty(
            ResourceHandle resourceHandle,
            int propertyId,
            int index,
            out int value);

        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern int NISysCfgGetResourceIndexedProperty(
            ResourceHandle resourceHandle,
            int propertyId,
            int index,
            [MarshalAs(UnmanagedType.Bool)]out bool value);

        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.I4)]
        public static extern int NISysCfgGetResourceIndexedProperty(
            ResourceHandle resourceHandle,
            int propertyId,
            int index,
            out double value);

        /// <summary>
        /// Native code calls this delegate for properties delivered by
        /// NISysCfgGetResourceProperties. value is a raw pointer whose meaning depends on
        /// propertyType, so the handler must read it with the matching Marshal method. StdCall here
        /// has to match how the native side calls the function pointer.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void GetResourcePropertiesCallback(
            int propertyId,
            PropertyType propertyType,
            IntPtr value);

        /// <summary>
        /// numProperties must equal propertyIDs.Length, because the int[] crosses as a pointer to
        /// its first element with no length attached. For example, passing {3, 7} needs
        /// numProperties 2. The runtime keeps the callback delegate reachable only for the duration
        /// of this call.
        /// </summary>
        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.I4)]
        public static extern int NISysCfgGetResourceProperties(
            ResourceHandle resourceHandle,
            GetResourcePropertiesCallback callback,
            int numProperties,
            int[] propertyIDs);

        /// <summary>
        /// expertNames is one string, not an array. The returned enumerator is read one entry at a
        /// time with NISysCfgNextExpertInfo.
        /// </summary>
        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern int NISysCfgGetSystemExperts(
            SessionHandle session,
            [MarshalAs(UnmanagedType.LPWStr)]string expertNames,
            out EnumerationExpertHandle expertEnumHandle);

        /// <summary>
        /// Searches for hardware on the session, using a filter from NISysCfgCreateFilter under the
        /// given FilterMode. The resulting enumerator is walked with NISysCfgNextResource, which
        /// takes the same session again.
        /// </summary>
        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern int NISysCfgFindHardware(
            SessionHandle sessionHandle,
            FilterMode filterMode,
            FilterHandle filterHande,
            [MarshalAs(UnmanagedType.LPWStr)]string expertNames,
            out ResourceEnumerationHandle resourceEnumHandle);

        /// <summary>
        /// The plain bool parameters carry no MarshalAs, but P/Invoke marshals bool as a 4-byte
        /// BOOL by default, so they cross the same way as the annotated ones. System names are read
        /// back with NISysCfgNextSystemInfo.
        /// </summary>
        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern int NISysCfgFindSystems(
            SessionHandle handle,
            [MarshalAs(UnmanagedType.LPWStr)]string deviceClass,
            bool detectOnlineSystems,
            IncludeCachedResults cacheMode,
            SystemNameFormat outputFormat,
            uint timeoutMilliseconds,
            bool onlyInstallableSystems,
            out SystemEnumeratorHandle systemEnumHandle);

        /// <summary>
        /// The only import here that yields a FilterHandle. Fill it with
        /// NISysCfgSetFilterPropertyWithType before passing it to NISysCfgFindHardware.
        /// </summary>
        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode, ExactSpelling = true)]
        public static extern int NISysCfgCreateFilter(SessionHandle handle, out FilterHandle filterHandle);


        /// <summary>
        /// mode is a bare int. detailedResult comes back as a native pointer that the marshaller
        /// neither copies to a string nor frees. The same holds for every other detailedResult,
        /// detailedDescription and descriptionPtr output below.
        /// </summary>
        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode)]
        public static extern int NISysCfgSelfTestHardware(
            ResourceHandle resourceHandle,
            int mode,
            out IntPtr detailedResult);


        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode)]
        public static extern int NISysCfgSelfCalibrateHardware(
            ResourceHandle resourceHandle,
            out IntPtr detailedResult);


        /// <summary>
        /// Besides the status, it returns two outputs: whether newName was already taken, and a
        /// handle to the resource that held it. The overwrite and dependency flags cross as 4-byte
        /// BOOLs.
        /// </summary>
        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode)]
        public static extern int NISysCfgRenameResource(
            ResourceHandle resourceHandle,
            [MarshalAs(UnmanagedType.LPWStr)]string newName,
            [MarshalAs(UnmanagedType.Bool)]bool overwriteIfExists,
            [MarshalAs(UnmanagedType.Bool)]bool updateDependencies,
            [MarshalAs(UnmanagedType.Bool)]out bool nameAlreadyExisted,
            out ResourceHandle overwrittenResourceHandle);


        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode)]
        public static extern int NISysCfgGetCachedTargetResource(
            SessionHandle session,
            [MarshalAs(UnmanagedType.LPWStr)]string targetName,
            out ResourceHandle resourceHandle);

        /// <summary>
        /// Takes two sessions, one local and one remote. Both must therefore already be open
        /// through NISysCfgInitializeSession.
        /// </summary>
        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode)]
        public static extern int NISysCfgAddOrUpdateCachedTarget(SessionHandle localSession, SessionHandle remoteSession);

        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode)]
        public static extern int NISysCfgRemoveCachedTarget(
            SessionHandle session,
            [MarshalAs(UnmanagedType.LPWStr)]string targetName);

        /// <summary>
        /// Besides the status and detailedResult, it reports through otherItemsDeleted whether the
        /// deletion removed more than the named resource.
        /// </summary>
        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode)]
        public static extern int NISysCfgDeleteResource(
            ResourceHandle resourceHandle,
            int mode,
            [MarshalAs(UnmanagedType.Bool)]out bool otherItemsDeleted,
            out IntPtr detailedResult);

        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode, ExactSpelling = true)]
        public static extern int NISysCfgResetHardware(
            ResourceHandle resourceHandle,
            int mode);

        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode)]
        public static extern int NISysCfgSaveResourceChanges(
            ResourceHandle resourceHandle,
            [MarshalAs(UnmanagedType.Bool)]out bool changesRequireRestart,
            out IntPtr detailedResult);

        /// <summary>
        /// Session-level counterpart of NISysCfgSaveResourceChanges. It reports the same
        /// changesRequireRestart flag, but for the whole system instead of one resource.
        /// </summary>
        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode)]
        public static extern int NISysCfgSaveSystemChanges(
            SessionHandle sessionHandle,
            [MarshalAs(UnmanagedType.Bool)]out bool changesRequireRestart,
            out IntPtr detailedResult);

        /// <summary>
        /// Takes a signed int, while NISysCfgInitializeSession's connectTimeout is a uint. A
        /// timeout above Int32.MaxValue can therefore only be given at session creation.
        /// </summary>
        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode, ExactSpelling = true)]
        public static extern int NISysCfgSetRemoteTimeout(
            SessionHandle sessionHandle,
            int remoteTimeout);

        /// <summary>
        /// The three plain bools cross as 4-byte BOOLs. The outcome comes back as the
        /// FirmwareStatus enum, and NISysCfgCheckFirmwareStatus further down reports
        /// percentComplete and the same status for a resource, which lets a caller poll progress.
        /// </summary>
        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode)]
        public static extern int NISysCfgUpgradeFirmwareFromFile(
            ResourceHandle resourceHandle,
            [MarshalAs(UnmanagedType.LPWStr)]string firmwareFile,
            bool autoStopTasks,
            bool alwaysOverwrite,
            bool waitForOperationToFinish,
            out FirmwareStatus firmwareStatus,
            out IntPtr detailedResult);

        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode)]
        public static extern int NISysCfgUpgradeFirmwareVersion(
            ResourceHandle resourceHandle,
            [MarshalAs(UnmanagedType.LPWStr)]string firmwareVersion,
            bool autoStopTasks,
            bool alwaysOverwrite,
            bool waitForOperationToFinish,
            out FirmwareStatus firmwareStatus,
            out IntPtr detailedResult);

        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode)]
        public static extern int NISysCfgEraseFirmware(
            ResourceHandle resourceHandle,
            bool autoStopTasks,
            out FirmwareStatus firmwareStatus,
            out IntPtr detailedResult);

        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode)]
        public static extern int NISysCfgCheckFirmwareStatus(
            ResourceHandle resourceHandle,
            out int percentComplete,
            out FirmwareStatus firmwareStatus,
            out IntPtr detailedResult);

        /// <summary>
        /// featureId is unsigned 32-bit, and the activation code crosses as a UTF-16 string.
        /// </summary>
        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode)]
        public static extern int NISysCfgActivateFeature(
            ResourceHandle resourceHandle,
            UInt32 featureId,
            [MarshalAs(UnmanagedType.LPWStr)]string activationCode,
            out IntPtr detailedResult);

        /// <summary>
        /// FileSystemMode and NetworkInterfaceSettings pass by value as their enum's underlying
        /// integer. ExactSpelling binds only an export with this exact name.
        /// </summary>
        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode, ExactSpelling = true)]
        public static extern int NISysCfgFormat(
            SessionHandle sessionHandle,
            bool forceSafeMode,
            bool restartAfterFormat,
            FileSystemMode fileSystem,
            NetworkInterfaceSettings networkSettings,
            int timeoutMsec);

        /// <summary>
        /// Unlike NISysCfgFormat, it has no forceSafeMode flag. It names a base system image by id
        /// and version strings instead.
        /// </summary>
        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode)]
        public static extern int NISysCfgFormatWithBaseSystemImage(SessionHandle sessionHandle,
            bool autoRestart,
            FileSystemMode fileSystem,
            NetworkInterfaceSettings networkSettings,
            [MarshalAs(UnmanagedType.LPWStr)][In]
            string systemImageId,
            [MarshalAs(UnmanagedType.LPWStr)][In] string systemImageVersion,
            int timeoutMsec);

        /// <summary>
        /// newIpAddress is a caller-sized buffer that native code may write into. Its Capacity must
        /// cover any address written, since no length parameter goes with it.
        /// </summary>
        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode)]
        public static extern int NISysCfgRestart(
            SessionHandle sessionHandle,
            [MarshalAs(UnmanagedType.Bool)]bool waitForRestartToFinish,
            [MarshalAs(UnmanagedType.Bool)]bool installMode,
            [MarshalAs(UnmanagedType.Bool)]bool flushDns,
            int timeoutMsec,
            [MarshalAs(UnmanagedType.LPWStr)]StringBuilder newIpAddress);

        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode, ExactSpelling = true)]
        public static extern int NISysCfgGetAvailableSoftwareComponents(
            SessionHandle sessionHandle,
            ComponentTypeFilter componentsToInclude,
            out SoftwareComponentEnumeratorHandle componentEnumHandle);

        /// <summary>
        /// Same output type as NISysCfgGetAvailableSoftwareComponents, so both results are read
        /// with NISysCfgNextComponentInfo. The cached flag is the only extra input.
        /// </summary>
        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode, ExactSpelling = true)]
        public static extern int NISysCfgGetInstalledSoftwareComponents(
            SessionHandle sessionHandle,
            ComponentTypeFilter componentsToInclude,
            [MarshalAs(UnmanagedType.Bool)]bool cached,
            out SoftwareComponentEnumeratorHandle componentEnumHandle);

        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode, ExactSpelling = true)]
        public static extern int NISysCfgGetInstalledSoftwareSet(
            SessionHandle sessionHandle,
            [MarshalAs(UnmanagedType.Bool)]bool cached,
            out SoftwareSetHandle softwareSetHandle);

        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode, ExactSpelling = true)]
        public static extern int NISysCfgGetAvailableSoftwareSets(
            SessionHandle sessionHandle,
            out SoftwareSetEnumeratorHandle setEnumHandle);

        /// <summary>
        /// Produces two enumerators: the components installed, and the broken dependencies. The
        /// second is read with NISysCfgNextDependencyInfo.
        /// </summary>
        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode, ExactSpelling = true)]
        public static extern int NISysCfgInstallAll(
            SessionHandle sessionHandle,
            [MarshalAs(UnmanagedType.Bool)]bool autoRestart,
            [MarshalAs(UnmanagedType.Bool)]bool deselectConflicts,
            out SoftwareComponentEnumeratorHandle installedComponents,
            out DependencyEnumeratorHandle brokenDependencies);

        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode, ExactSpelling = true)]
        public static extern int NISysCfgUninstallAll(SessionHandle sessionHandle,
            [MarshalAs(UnmanagedType.Bool)]bool autoRestart);

        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode, ExactSpelling = true)]
        public static extern int NISysCfgGetSoftwareFeeds(
            SessionHandle sessionHandle,
            out SoftwareFeedEnumeratorHandle feedsHandle);

        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode)]
        public static extern int NISysCfgAddSoftwareFeed(
            SessionHandle sessionHandle,
            [MarshalAs(UnmanagedType.LPWStr)][In] string feedName,
            [MarshalAs(UnmanagedType.LPWStr)][In] string uri,
            [MarshalAs(UnmanagedType.Bool)] [In]bool enabled,
            [MarshalAs(UnmanagedType.Bool)] [In]bool trusted);

        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode)]
        public static extern int NISysCfgModifySoftwareFeed(
            SessionHandle sessionHandle,
            [MarshalAs(UnmanagedType.LPWStr)][In] string feedName,
            [MarshalAs(UnmanagedType.LPWStr)][In] string newFeedName,
            [MarshalAs(UnmanagedType.LPWStr)][In] string uri,
            [MarshalAs(UnmanagedType.Bool)][In] bool enabled,
            [MarshalAs(UnmanagedType.Bool)][In] bool trusted);

        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode)]
        public static extern int NISysCfgRemoveSoftwareFeed(
            SessionHandle sessionHandle,
            [MarshalAs(UnmanagedType.LPWStr)]string feedName);

        /// <summary>
        /// startupEnumHandle is an input enumerator, for instance one built with
        /// NISysCfgCreateComponentsEnum and NISysCfgAddComponentToEnum. Three enumerators come
        /// back: the installed components, the uninstalled components and the broken dependencies.
        /// </summary>
        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode, ExactSpelling = true)]
        public static extern int NISysCfgInstallStartup(
            SessionHandle sessionHandle,
            [MarshalAs(UnmanagedType.Bool)]bool autoRestart,
            SoftwareComponentEnumeratorHandle startupEnumHandle,
            [MarshalAs(UnmanagedType.Bool)]bool uninstallConflicts,
            out SoftwareComponentEnumeratorHandle installedComponents,
            out SoftwareComponentEnumeratorHandle uninstalledComponents,
            out DependencyEnumeratorHandle brokenDependencies);

        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode)]
        public static extern int NISysCfgInstallSoftwareSet(SessionHandle sessionHandle,
            [MarshalAs(UnmanagedType.Bool)]bool autoRestart,
            [MarshalAs(UnmanagedType.LPWStr)]string softwareSetId,
            [MarshalAs(UnmanagedType.LPWStr)][In] string version,
            SoftwareComponentEnumeratorHandle addonsToInstallHandle,
            out DependencyEnumeratorHandle brokenDependencies);

        /// <summary>
        /// The managed name differs from the export, so EntryPoint names the real symbol.
        /// SizeParamIndex 5 is the zero-based position of numComponentsToUninstall, counting
        /// sessionHandle as 0, so that count must equal componentsIdsToUninstall.Length. For
        /// example, two ids to remove means passing 2. Each id crosses as its own UTF-16 string
        /// pointer inside a native array.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgInstallUninstallComponents2W", CharSet = CharSet.Unicode)]
        public static extern int NISysCfgInstallUninstallComponents(
            SessionHandle sessionHandle,
            [MarshalAs(UnmanagedType.Bool)]bool autoRestart,
            [MarshalAs(UnmanagedType.Bool)]bool autoSelectDependencies,
            [MarshalAs(UnmanagedType.Bool)]bool autoSelectRecommends,
            SoftwareComponentEnumeratorHandle componentsToInstall,
            int numComponentsToUninstall,
            [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPWStr, SizeParamIndex = 5)]
            string[] componentsIdsToUninstall,
            out DependencyEnumeratorHandle brokenDependencies);

        /// <summary>
        /// Takes the same install enumerator and uninstall id list as
        /// NISysCfgInstallUninstallComponents, but has no autoRestart flag. Without that parameter
        /// the count sits at zero-based position 4, hence SizeParamIndex 4. It returns the full
        /// install set, the full uninstall set and the broken dependencies as enumerators.
        /// </summary>
        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode)]
        public static extern int NISysCfgCanInstallUninstallComponents(
            SessionHandle sessionHandle,
            bool autoSelectDependencies,
            bool autoSelectRecommends,
            SoftwareComponentEnumeratorHandle componentsToInstallHandle,
            int numComponentsToUninstall,
            [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPWStr, SizeParamIndex = 4)]string[] componentIDsToUninstall,
            out SoftwareComponentEnumeratorHandle allComponentsToInstallHandle,
            out SoftwareComponentEnumeratorHandle allComponentsToUninstallHandle,
            out DependencyEnumeratorHandle brokenDependencyHandle);

        /// <summary>
        /// SizeParamIndex 8 points at numBlacklistEntries, counting sessionHandle as 0 through
        /// encryptionPassphrase as 7. That count must equal blacklistFilesDirectories.Length.
        /// </summary>
        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode)]
        public static extern int NISysCfgCreateSystemImageAsFolder(
            SessionHandle sessionHandle,
            [MarshalAs(UnmanagedType.LPWStr)]string imageTitle,
            [MarshalAs(UnmanagedType.LPWStr)]string imageId,
            [MarshalAs(UnmanagedType.LPWStr)]string imageVersion,
            [MarshalAs(UnmanagedType.LPWStr)]string imageDescription,
            [MarshalAs(UnmanagedType.Bool)]bool autoRestart,
            [MarshalAs(UnmanagedType.LPWStr)]string destinationFolder,
            [MarshalAs(UnmanagedType.LPWStr)]string encryptionPassphrase,
            int numBlacklistEntries,
            [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPWStr, SizeParamIndex = 8)]
            string[] blacklistFilesDirectories,
            [MarshalAs(UnmanagedType.Bool)]bool overwriteIfExists);

        /// <summary>
        /// Here the count is at zero-based position 4, after sessionHandle, autoRestart,
        /// sourceFolder and encryptionPassphrase. numBlacklistEntries must equal the array length.
        /// </summary>
        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode)]
        public static extern int NISysCfgSetSystemImageFromFolder(
            SessionHandle sessionHandle,
            [MarshalAs(UnmanagedType.Bool)]bool autoRestart,
            [MarshalAs(UnmanagedType.LPWStr)]string sourceFolder,
            [MarshalAs(UnmanagedType.LPWStr)]string encryptionPassphrase,
            int numBlacklistEntries,
            [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPWStr, SizeParamIndex = 4)]
            string[] blacklistFilesDirectories,
            [MarshalAs(UnmanagedType.Bool)]bool originalSystemOnly,
            NetworkInterfaceSettings networkSettings);

        /// <summary>
        /// Takes no session. The query is defined only by repository path, device class, operating
        /// system and productId, and the result is read with NISysCfgNextComponentInfo.
        /// </summary>
        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode)]
        public static extern int NISysCfgGetFilteredSoftwareComponents(
            [MarshalAs(UnmanagedType.LPWStr)]string repositoryPath,
            [MarshalAs(UnmanagedType.LPWStr)]string deviceClass,
            [MarshalAs(UnmanagedType.LPWStr)]string operatingSystem,
            UInt32 productId,
            ComponentTypeFilter componentsToInclude,
            out SoftwareComponentEnumeratorHandle componentEnumHandle);

        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode)]
        public static extern int NISysCfgGetFilteredSoftwareSets(
            [MarshalAs(UnmanagedType.LPWStr)]string repositoryPath,
            [MarshalAs(UnmanagedType.LPWStr)]string deviceClass,
            [MarshalAs(UnmanagedType.LPWStr)]string operatingSystem,
            UInt32 productId,
            out SoftwareSetEnumeratorHandle setEnumHandle);

        /// <summary>
        /// Returns a component enumerator rather than a dedicated image type, so the images are
        /// read with NISysCfgNextComponentInfo like any other component.
        /// </summary>
        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode)]
        public static extern int NISysCfgGetFilteredBaseSystemImages(
            [MarshalAs(UnmanagedType.LPWStr)]string repositoryPath,
            [MarshalAs(UnmanagedType.LPWStr)]string deviceClass,
            [MarshalAs(UnmanagedType.LPWStr)]string operatingSystem,
            UInt32 productId,
            out SoftwareComponentEnumeratorHandle systemImageEnumHandle);

        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode, ExactSpelling = true)]
        public static extern int NISysCfgGetAvailableBaseSystemImages(
            SessionHandle sessionHandle,
            out SoftwareComponentEnumeratorHandle componentEnumHandle);

        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode)]
        public static extern int NISysCfgChangeAdministratorPassword(
            SessionHandle sessionHandle,
            [MarshalAs(UnmanagedType.LPWStr)]string newPassword);

        /// <summary>
        /// Moves a component enumerator forward and writes the current item's id, version and title
        /// into three caller buffers. Each buffer should have at least MaxStaticStringLengthBytes
        /// capacity. detailedDescriptionPtr is a raw native pointer.
        /// </summary>
        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode)]
        public static extern int NISysCfgNextComponentInfo(
            SoftwareComponentEnumeratorHandle componentEnumHandle,
            [Out] [In] StringBuilder id,
            [Out] [In] StringBuilder version,
            [Out] [In] StringBuilder title,
            out ComponentType itemType,
            out IntPtr detailedDescriptionPtr);

        /// <summary>
        /// Overload resolution picks this form when a fourth buffer is passed. It binds to the 2W
        /// export through EntryPoint and also fills displayVersion.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgNextComponentInfo2W", CharSet = CharSet.Unicode)]
        public static extern int NISysCfgNextComponentInfo(
            SoftwareComponentEnumeratorHandle componentEnumHandle,
            [Out] [In] StringBuilder id,
            [Out] [In] StringBuilder version,
            [Out] [In] StringBuilder displayVersion,
            [Out] [In] StringBuilder title,
            out ComponentType itemType,
            out IntPtr detailedDescriptionPtr);

        /// <summary>
        /// Yields a SoftwareSetHandle, which NISysCfgGetSoftwareSetInfo then expands into its id,
        /// version, title and two component enumerators.
        /// </summary>
        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode, ExactSpelling = true)]
        public static extern int NISysCfgNextSoftwareSet(
            SoftwareSetEnumeratorHandle setEnumHandle,
            out SoftwareSetHandle setHandle);

        /// <summary>
        /// Fills six caller buffers, three for the depender and three for the dependee, plus two
        /// description pointers. StringBuilder marshals in and out by default, so these unannotated
        /// buffers are read back after the call like the rest.
        /// </summary>
        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode)]
        public static extern int NISysCfgNextDependencyInfo(
            DependencyEnumeratorHandle enumerator,
            StringBuilder dependerId,
            StringBuilder dependerVersion,
            StringBuilder dependerTitle,
            out IntPtr dependerDetailedDescription,
            StringBuilder dependeeId,
            StringBuilder dependeeVersion,
            StringBuilder dependeeTitle,
            out IntPtr dependeeDetailedDescription);

        /// <summary>
        /// Writes the feed name and uri into caller buffers, and the enabled and trusted flags as
        /// 4-byte BOOLs. NISysCfgAddSoftwareFeed and NISysCfgModifySoftwareFeed take the same four
        /// values as inputs.
        /// </summary>
        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode)]
        public static extern int NISysCfgNextSoftwareFeed(
            SoftwareFeedEnumeratorHandle enumerator,
            [MarshalAs(UnmanagedType.LPWStr)]StringBuilder feedName,
            [MarshalAs(UnmanagedType.LPWStr)]StringBuilder uri,
            [MarshalAs(UnmanagedType.Bool)]out bool enabled,
            [MarshalAs(UnmanagedType.Bool)]out bool trusted);

        /// <summary>
        /// Turns an int status returned by another import into a native description pointer. handle
        /// is a raw IntPtr rather than a typed handle.
        /// </summary>
        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode)]
        public static extern int NISysCfgGetStatusDescription(
            IntPtr handle,
            int status,
            out IntPtr descriptionPtr);

        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode)]
        public static extern int NISysCfgExportConfiguration(
            SessionHandle sessionHandle,
            [MarshalAs(UnmanagedType.LPWStr)]string destinationFile,
            [MarshalAs(UnmanagedType.LPWStr)]string expertNames,
            [MarshalAs(UnmanagedType.Bool)]bool overwriteIfExists);

        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode)]
        public static extern int NISysCfgImportConfiguration(
            SessionHandle sessionHandle,
            [MarshalAs(UnmanagedType.LPWStr)]string sourceFile,
            [MarshalAs(UnmanagedType.LPWStr)]string expertNames,
            ImportMode importMode,
            out IntPtr detailedResult);

        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode)]
        public static extern int NISysCfgGenerateMAXReport(
            SessionHandle handle,
            [MarshalAs(UnmanagedType.LPWStr)]string outputFilename,
            ReportType reportType,
            [MarshalAs(UnmanagedType.Bool)]bool overwriteIfExists);

        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode)]
        public static extern int NISysCfgAddComponentToEnum(
            SoftwareComponentEnumeratorHandle handle,
            [MarshalAs(UnmanagedType.LPWStr)]string id,
            [MarshalAs(UnmanagedType.LPWStr)]string version,
            VersionSelectionMode mode);

        /// <summary>
        /// Takes one of the native string pointers returned through the detailedResult,
        /// detailedDescription and descriptionPtr outputs. The marshaller never frees those
        /// pointers itself, and this is the only import here for releasing one.
        /// </summary>
        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode)]
        public static extern int NISysCfgFreeDetailedString(IntPtr str);

        /// <summary>
        /// Takes the general SysCfgHandle type rather than one specific enumerator class. It
        /// reports the count through an unsigned out value.
        /// </summary>
        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode)]
        public static extern int NISysCfgResetEnumeratorGetCount(
            SysCfgHandle enumHandle,
            out uint count);


        /// <summary>
        /// Takes no session. It creates a component enumerator to fill with
        /// NISysCfgAddComponentToEnum, which can then be passed as the install list to the install
        /// calls.
        /// </summary>
        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode)]
        public static extern int NISysCfgCreateComponentsEnum(out SoftwareComponentEnumeratorHandle enumHandle);

        /// <summary>
        /// Besides three caller buffers and a description pointer, it returns two enumerators:
        /// add-ons and items. includeAddonDependencies crosses as a 4-byte BOOL.
        /// </summary>
        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode)]
        public static extern int NISysCfgGetSoftwareSetInfo(
            SoftwareSetHandle handle,
            ComponentTypeFilter componentsToInclude,
            [MarshalAs(UnmanagedType.Bool)]
            bool includeAddonDependencies,
            [Out] [In] StringBuilder id,
            [Out] [In] StringBuilder version,
            [Out] [In] StringBuilder title,
            out ComponentType setType,
            out IntPtr detailedDescription,
            out SoftwareComponentEnumeratorHandle addOnsHandle,
            out SoftwareComponentEnumeratorHandle itemsHandle);

        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode)]
        public static extern int NISysCfgNextSystemInfo(
            SystemEnumeratorHandle systemEnumHandle,
            StringBuilder system);

        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode)]
        public static extern int NISysCfgNextExpertInfo(
            EnumerationExpertHandle expertEnumHandle,
            StringBuilder expertName,
            StringBuilder displayName,
            StringBuilder version);

        /// <summary>
        /// Needs both the session and the enumerator from NISysCfgFindHardware. Each successful
        /// call yields one ResourceHandle.
        /// </summary>
        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode, ExactSpelling = true)]
        public static extern int NISysCfgNextResource(
            SessionHandle sessionHandle,
            ResourceEnumerationHandle resourceEnumHandle,
            out ResourceHandle resourceHandle);

        /// <summary>
        /// Builds a CviTime from an unsigned whole-seconds count and a separate double fraction.
        /// NISysCfgValuesFromTimestamp below works in the reverse direction.
        /// </summary>
        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode, ExactSpelling = true)]
        public static extern int NISysCfgTimestampFromValues(
            UInt64 secondsSinceEpoch1970,
            Double fractionalSeconds,
            out CviTime timestamp);

        /// <summary>
        /// ref lets native code read the caller's struct in place. The seconds output is unsigned
        /// 64-bit, so it cannot hold a negative count.
        /// </summary>
        [DllImport(SysCfgCDll, CharSet = CharSet.Unicode, ExactSpelling = true)]
        public static extern int NISysCfgValuesFromTimestamp(
            ref CviTime timestamp,
            out UInt64 secondsSinceEpoch1970,
            out Double fractionalSeconds);
    }
#pragma warning restore CA1401 // P/Invokes should not be visible
}
