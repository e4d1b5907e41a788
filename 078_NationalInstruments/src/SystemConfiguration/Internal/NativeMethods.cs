/*
 * Declares the P/Invoke entry points into the native system configuration library, covering
 * sessions, properties, filters, hardware, firmware, software installation, system images,
 * enumerators and timestamps. A session comes first: NISysCfgInitializeSession is the only import
 * here that yields a SessionHandle, and most other calls take one. Typed handle classes carry
 * native objects from one call to the next, for example filter to hardware search to resource to
 * property access. Every import returns an Int32 status and throws nothing on failure, so callers
 * must check each return value.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace NationalInstruments.SystemConfiguration.Internal
{
    /// <summary>
    /// All members are thin declarations with no managed logic. Marshaling is decided entirely by
    /// each parameter's declared type and attributes, so changing a parameter type changes the
    /// bytes the native side receives.
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// Every import resolves against this single library name, so the loader must be able to
        /// find it when the first call is made, or that call throws DllNotFoundException.
        /// </summary>
        private const string SysCfgCDll = "nisyscfg.dll";

        #region Sessions
        /// <summary>
        /// The EntryPoint already ends in W. With ExactSpelling left false and CharSet.Unicode, the
        /// runtime first probes for a name with another W appended and then falls back to the name
        /// as given. The strings are marshaled as UTF-16 pointers, and Boolean goes as a 4-byte
        /// Win32 BOOL.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgInitializeSessionW", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern Int32 NISysCfgInitializeSession(
            String targetName, String userName, String password, Language language, Boolean forcePropertyRefresh, UInt32 connectTimeout, IntPtr unusedExpertHandle, out SessionHandle sessionHandle);
        #endregion

        #region Close handles
        /// <summary>
        /// Takes a raw IntPtr rather than a typed handle, so the value is passed through unchanged.
        /// Nothing in this declaration stops the same pointer from being closed twice.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgCloseHandle", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern Int32 NISysCfgCloseHandle(
            IntPtr handle);
        #endregion

        #region System Configuration Properties
        /// <summary>
        /// Each of these five overloads binds to the same native export, and the managed type of
        /// value selects the marshaling. The caller must choose the overload that matches the
        /// property's native type, or the native side writes the wrong number of bytes. No buffer
        /// length is passed, so the StringBuilder's Capacity must be set large enough before the
        /// call.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgGetSystemPropertyW", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        internal static extern Int32 NISysCfgGetSystemProperty(
            SessionHandle handle, SystemProperties propertyId, [In, Out]StringBuilder value);

        /// <summary>
        /// An out Int32 passes a pointer to a 4-byte slot that the native side fills in.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgGetSystemPropertyW", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        internal static extern Int32 NISysCfgGetSystemProperty(
            SessionHandle handle, SystemProperties propertyId, out Int32 value);

        /// <summary>
        /// Boolean is marshaled by default as a 4-byte BOOL, so this slot is 4 bytes wide, not 1.
        /// Any nonzero value that comes back reads as true.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgGetSystemPropertyW", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        internal static extern Int32 NISysCfgGetSystemProperty(
            SessionHandle handle, SystemProperties propertyId, out Boolean value);

        /// <summary>
        /// Passes a pointer to an 8-byte double that the native side fills in.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgGetSystemPropertyW", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        internal static extern Int32 NISysCfgGetSystemProperty(
            SessionHandle handle, SystemProperties propertyId, out Double value);

        /// <summary>
        /// Receives a pointer-sized value as raw bits. The marshaler neither reads nor frees
        /// whatever it points to, so any interpretation or release is up to the caller.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgGetSystemPropertyW", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        internal static extern Int32 NISysCfgGetSystemProperty(
            SessionHandle handle, SystemProperties propertyId, out IntPtr value);
        #endregion

        #region System Configuration Settings

        /// <summary>
        /// These setter overloads are declared Cdecl while the getters use StdCall. The convention
        /// must match how the native export is built, or the stack is left unbalanced after each
        /// call. The String overload sends a null-terminated UTF-16 copy that is valid only for the
        /// duration of the call.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgSetSystemPropertyW", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern Int32 NISysCfgSetSystemProperty(
            SessionHandle handle, SystemProperties propertyId, [In] String value);

        /// <summary>
        /// The number is passed by value, with no pointer involved.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgSetSystemPropertyW", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal static extern Int32 NISysCfgSetSystemProperty(
            SessionHandle handle, SystemProperties propertyId, [In] Int32 value);
        
        /// <summary>
        /// A 4-byte BOOL is passed by value, so true arrives as a nonzero integer.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgSetSystemPropertyW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern Int32 NISysCfgSetSystemProperty(
            SessionHandle handle, SystemProperties propertyId, [In] Boolean value);

        /// <summary>
        /// The double is passed by value, with no pointer involved.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgSetSystemPropertyW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern Int32 NISysCfgSetSystemProperty(
            SessionHandle handle, SystemProperties propertyId, [In] Double value);
        #endregion

        #region Set Filter Property

        /// <summary>
        /// The PropertyType argument tells the native side how to read the final argument. It must
        /// agree with the managed overload chosen: pairing a string type with the Int32 overload,
        /// for example, would hand the native side an integer where it expects a pointer. The
        /// propertyId here is a plain Int32, not a typed enum.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgSetFilterPropertyWithTypeW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern Int32 NISysCfgSetFilterPropertyWithType(
            FilterHandle handle, Int32 propertyId, PropertyType propertyType, [In] String value);

        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgSetFilterPropertyWithTypeW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern Int32 NISysCfgSetFilterPropertyWithType(
            FilterHandle handle, Int32 propertyId, PropertyType propertyType, [In] Int32 value);

        /// <summary>
        /// The UInt32 overload keeps unsigned values above Int32.MaxValue intact; 3000000000 passed
        /// through the Int32 overload would arrive with a negative sign.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgSetFilterPropertyWithTypeW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern Int32 NISysCfgSetFilterPropertyWithType(
            FilterHandle handle, Int32 propertyId, PropertyType propertyType, [In] UInt32 value);

        /// <summary>
        /// The FilterHandle must come from NISysCfgCreateFilter, the only import here that produces
        /// one. Properties set through these overloads shape the later NISysCfgFindHardware search
        /// that takes the same filter.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgSetFilterPropertyWithTypeW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern Int32 NISysCfgSetFilterPropertyWithType(
            FilterHandle handle, Int32 propertyId, PropertyType propertyType, [In] Boolean value);

        #endregion

        #region Set Resource Property

        /// <summary>
        /// This follows the same overload pattern as the filter setters, with PropertyType and the
        /// managed value type kept in agreement, but it targets a ResourceHandle. Changes written
        /// this way are paired in this API with NISysCfgSaveResourceChanges, which takes the same
        /// handle type.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgSetResourcePropertyWithTypeW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern Int32 NISysCfgSetResourcePropertyWithType(
            ResourceHandle handle, Int32 propertyId, PropertyType propertyType, [In] String value);

        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgSetResourcePropertyWithTypeW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern Int32 NISysCfgSetResourcePropertyWithType(
            ResourceHandle handle, Int32 propertyId, PropertyType propertyType, [In] Int32 value);

        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgSetResourcePropertyWithTypeW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern Int32 NISysCfgSetResourcePropertyWithType(
            ResourceHandle handle, Int32 propertyId, PropertyType propertyType, [In] UInt32 value);

        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgSetResourcePropertyWithTypeW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern Int32 NISysCfgSetResourcePropertyWithType(
            ResourceHandle handle, Int32 propertyId, PropertyType propertyType, [In] Boolean value);

        /// <summary>
        /// The double is passed by value, using the Cdecl convention shared by the setter group.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgSetResourcePropertyWithTypeW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern Int32 NISysCfgSetResourcePropertyWithType(
            ResourceHandle handle, Int32 propertyId, PropertyType propertyType, [In] Double value);

        /// <summary>
        /// CviTime is passed by ref, so the native side receives a pointer to the caller's struct
        /// instead of a copy of it on the stack. A CviTime can be built from epoch seconds with
        /// NISysCfgTimestampFromValues.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgSetResourcePropertyWithTypeW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern Int32 NISysCfgSetResourcePropertyWithType(
            ResourceHandle handle, Int32 propertyId, PropertyType propertyType, ref CviTime value);

        #endregion

        #region Get Resource Property
        /// <summary>
        /// Resource getters use StdCall like the system getters, and they pick marshaling by
        /// overload in the same way. As with the system string getter, the StringBuilder needs
        /// enough Capacity before the call, because no length travels with it.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgGetResourcePropertyW", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        internal static extern Int32 NISysCfgGetResourceProperty(
            ResourceHandle handle, Int32 propertyId, [In, Out]StringBuilder value);

        /// <summary>
        /// The native side fills a 4-byte integer through the pointer.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgGetResourcePropertyW", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        internal static extern Int32 NISysCfgGetResourceProperty(
            ResourceHandle handle, Int32 propertyId, out Int32 value);

        /// <summary>
        /// The native side fills a 4-byte BOOL; any nonzero value reads as true.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgGetResourcePropertyW", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        internal static extern Int32 NISysCfgGetResourceProperty(
            ResourceHandle handle, Int32 propertyId, out Boolean value);

        /// <summary>
        /// The native side fills an 8-byte double through the pointer.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgGetResourcePropertyW", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        internal static extern Int32 NISysCfgGetResourceProperty(
            ResourceHandle handle, Int32 propertyId, out Double value);

        /// <summary>
        /// The native side writes the whole CviTime struct into the caller's out variable. It can
        /// be split into epoch seconds and a fraction with NISysCfgValuesFromTimestamp.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgGetResourcePropertyW", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        internal static extern Int32 NISysCfgGetResourceProperty(
            ResourceHandle handle, Int32 propertyId, out CviTime value);
        #endregion

        #region Get Resource Indexed Property
        /// <summary>
        /// These are the same as the resource getters but take an extra index to select one element
        /// of a multi-valued property. The index is a signed Int32 passed straight through; these
        /// declarations do no range check.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgGetResourceIndexedPropertyW", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        internal static extern Int32 NISysCfgGetResourceIndexedProperty(
            ResourceHandle resourceHandle, Int32 propertyId, Int32 index, [In, Out] StringBuilder value);

        /// <summary>
        /// The value arrives as a 4-byte integer for the chosen index.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgGetResourceIndexedPropertyW", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        internal static extern Int32 NISysCfgGetResourceIndexedProperty(
            ResourceHandle resourceHandle, Int32 propertyId, Int32 index, out Int32 value);

        /// <summary>
        /// The value arrives as a 4-byte BOOL for the chosen index.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgGetResourceIndexedPropertyW", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        internal static extern Int32 NISysCfgGetResourceIndexedProperty(
            ResourceHandle resourceHandle, Int32 propertyId, Int32 index, out Boolean value);

        /// <summary>
        /// The value arrives as an 8-byte double for the chosen index.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgGetResourceIndexedPropertyW", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        internal static extern Int32 NISysCfgGetResourceIndexedProperty(
            ResourceHandle resourceHandle, Int32 propertyId, Int32 index, out Double value);
        #endregion

        #region NISysCfgExpertHandle
        /// <summary>
        /// Produces an expert enumerator that is walked one entry at a time with
        /// NISysCfgNextExpertInfo.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgGetSystemExpertsW", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern Int32 NISysCfgGetSystemExperts(SessionHandle session, String expertNames, out EnumerationExpertHandle expertEnumHandle);
        #endregion

        #region NISysCfgFindHardware
        /// <summary>
        /// Takes a session, a filter mode, a FilterHandle from NISysCfgCreateFilter and a UTF-16
        /// expert name string. It yields an enumerator that NISysCfgNextResource steps through to
        /// hand out one ResourceHandle per call.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgFindHardwareW", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern Int32 NISysCfgFindHardware(SessionHandle sessionHandle, FilterMode filterMode, FilterHandle filterHande, String expertNames, out ResourceEnumerationHandle resourceEnumHandle);
        #endregion

        #region NISysCfgFindSystems
        /// <summary>
        /// Timeouts here are UInt32 milliseconds, while NISysCfgFormat and NISysCfgRestart take
        /// Int32. Results come back through a SystemEnumeratorHandle that is read with
        /// NISysCfgNextSystemInfo.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgFindSystemsW", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern Int32 NISysCfgFindSystems(SessionHandle handle, String deviceClass, Boolean detectOnlineSystems, IncludeCachedResults cacheMode, SystemNameFormat outputFormat, UInt32 timeoutMilliseconds, Boolean onlyInstallableSystems, out SystemEnumeratorHandle systemEnumHandle);
        #endregion

        #region NISysCfgCreateFilter
        /// <summary>
        /// This is the only declaration that produces a FilterHandle. ExactSpelling makes the
        /// loader bind the name exactly as written, with no A or W probing.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgCreateFilter", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern Int32 NISysCfgCreateFilter(SessionHandle handle, out FilterHandle filterHandle);
        #endregion

        #region NISysCfgSelfTestHardware
        /// <summary>
        /// The mode is a raw Int32, with no enum applied. The detailedResult is a native string
        /// pointer that the marshaler leaves untouched; it can be handed to
        /// NISysCfgFreeDetailedString, which takes such a pointer.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgSelfTestHardwareW", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern Int32 NISysCfgSelfTestHardware(ResourceHandle resourceHandle, Int32 mode, out IntPtr detailedResult);
        #endregion

        #region NISysCfgSelfCalibrateHardware
        /// <summary>
        /// This returns a detailed result pointer in the same form as the self-test call, and that
        /// pointer likewise stays owned by the caller after the call.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgSelfCalibrateHardwareW", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern Int32 NISysCfgSelfCalibrateHardware(ResourceHandle resourceHandle, out IntPtr detailedResult);
        #endregion

        #region NISysCfgRenameResource
        /// <summary>
        /// There are two outcomes beyond the status code. nameAlreadyExisted reports a clash, and
        /// overwrittenResourceHandle returns a handle for the resource that was replaced when
        /// overwriting is allowed.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgRenameResourceW", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern Int32 NISysCfgRenameResource(ResourceHandle resourceHandle, String newName, Boolean overwriteIfExists, Boolean updateDependencies, out Boolean nameAlreadyExisted, out ResourceHandle overwrittenResourceHandle);
        #endregion

        #region NISysCfgDeleteResource
        /// <summary>
        /// Beside the status code, this reports whether more than the given resource was removed,
        /// and it returns a caller-owned detailed result pointer.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgDeleteResourceW", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern Int32 NISysCfgDeleteResource(ResourceHandle resourceHandle, Int32 mode, out Boolean otherItemsDeleted, out IntPtr detailedResult);
        #endregion

        #region NISysCfgResetHardware
        /// <summary>
        /// The mode is a raw Int32 passed by value, and no detailed result is returned.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgResetHardware", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern Int32 NISysCfgResetHardware(ResourceHandle resourceHandle, Int32 mode);
        #endregion

        #region NISysCfgSaveResourceChanges
        /// <summary>
        /// This commits changes made through the resource setters on this handle.
        /// changesRequireRestart reports whether a restart is needed before they take effect.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgSaveResourceChangesW", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern Int32 NISysCfgSaveResourceChanges(ResourceHandle resourceHandle, out Boolean changesRequireRestart, out IntPtr detailedResult);
        #endregion

        #region NISysCfgSaveSystemChanges
        /// <summary>
        /// This works at the session level, alongside the NISysCfgSetSystemProperty overloads, and
        /// reports restart need the same way NISysCfgSaveResourceChanges does.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgSaveSystemChangesW", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern Int32 NISysCfgSaveSystemChanges(SessionHandle sessionHandle, out Boolean changesRequireRestart, out IntPtr detailedResult);
        #endregion

        #region NISysCfgSetRemoteTimeout
        /// <summary>
        /// The timeout is an Int32 passed by value, with its unit unstated in this declaration.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgSetRemoteTimeout", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern Int32 NISysCfgSetRemoteTimeout(SessionHandle sessionHandle, Int32 remoteTimeout);
        #endregion

        #region NISysCfgUpgradeFirmwareFromFile
        /// <summary>
        /// The firmware path goes as a UTF-16 string. The three Boolean flags are 4-byte BOOLs.
        /// Besides the status code, a FirmwareStatus and a caller-owned detailed result pointer
        /// come back.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgUpgradeFirmwareFromFileW", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern Int32 NISysCfgUpgradeFirmwareFromFile(ResourceHandle resourceHandle, String firmwareFile, Boolean autoStopTasks, Boolean alwaysOverwrite, Boolean waitForOperationToFinish, out FirmwareStatus firmwareStatus, out IntPtr detailedResult);
        #endregion

        #region NISysCfgUpgradeFirmwareVersion
        /// <summary>
        /// This is identical to the from-file upgrade except that a version string selects the
        /// firmware instead of a file path.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgUpgradeFirmwareVersionW", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern Int32 NISysCfgUpgradeFirmwareVersion(ResourceHandle resourceHandle, String firmwareVersion, Boolean autoStopTasks, Boolean alwaysOverwrite, Boolean waitForOperationToFinish, out FirmwareStatus firmwareStatus, out IntPtr detailedResult);
        #endregion

        #region NISysCfgEraseFirmware
        /// <summary>
        /// This uses the same output pair as the upgrade calls but takes no file or version
        /// argument.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgEraseFirmwareW", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern Int32 NISysCfgEraseFirmware(ResourceHandle resourceHandle, Boolean autoStopTasks, out FirmwareStatus firmwareStatus, out IntPtr detailedResult);
        #endregion

        #region NISysCfgCheckFirmwareStatus
        /// <summary>
        /// The progress arrives as a separate Int32 percent next to the FirmwareStatus. The
        /// detailed result pointer follows the same caller-owned rule as the other firmware calls.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgCheckFirmwareStatusW", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern Int32 NISysCfgCheckFirmwareStatus(ResourceHandle resourceHandle, out Int32 percentComplete, out FirmwareStatus firmwareStatus, out IntPtr detailedResutl);
        #endregion

        #region NISysCfgFormat
        /// <summary>
        /// Both settings enums go by value as their underlying integers, and the timeout is a
        /// signed Int32 of milliseconds.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgFormat", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern Int32 NISysCfgFormat(SessionHandle sessionHandle, Boolean forceSafeMode, Boolean restartAfterFormat, FileSystemMode fileSystem, NetworkInterfaceSettings networkSettings, Int32 timeoutMsec);
        #endregion

        #region NISysCfgRestart
        /// <summary>
        /// newIpAddress is a StringBuilder the native side may write into. No length is passed, so
        /// its Capacity must be sized before the call.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgRestartW", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern Int32 NISysCfgRestart(SessionHandle sessionHandle, Boolean waitForRestartToFinish, Boolean installMode, Boolean flushDns, Int32 timeoutMsec, StringBuilder newIpAddress);
        #endregion

        #region NISysCfgGetAvailableSoftwareComponents
        /// <summary>
        /// Yields a software component enumerator that is read with NISysCfgNextComponentInfo.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgGetAvailableSoftwareComponents", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern Int32 NISysCfgGetAvailableSoftwareComponents(SessionHandle sessionHandle, ComponentTypeFilter componentsToInclude, out SoftwareComponentEnumeratorHandle componentEnumHandle);
        #endregion

        #region NISysCfgGetInstalledSoftwareComponents
        /// <summary>
        /// This is the installed-components variant. The extra cached flag is a 4-byte BOOL passed
        /// by value.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgGetInstalledSoftwareComponents", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern Int32 NISysCfgGetInstalledSoftwareComponents(SessionHandle sessionHandle, ComponentTypeFilter componentsToInclude, Boolean cached, out SoftwareComponentEnumeratorHandle componentEnumHandle);
        #endregion

        #region NISysCfgGetInstalledSoftwareSet
        /// <summary>
        /// Returns a single SoftwareSetHandle, not an enumerator, which can be read directly with
        /// NISysCfgGetSoftwareSetInfo.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgGetInstalledSoftwareSet", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern Int32 NISysCfgGetInstalledSoftwareSet(SessionHandle sessionHandle, Boolean cached, out SoftwareSetHandle softwareSetHandle);
        #endregion

        #region NISysCfgGetAvailableSoftwareSets
        /// <summary>
        /// The enumerator returned here is stepped with NISysCfgNextSoftwareSet, and each step
        /// yields one SoftwareSetHandle.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgGetAvailableSoftwareSets", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern Int32 NISysCfgGetAvailableSoftwareSets(SessionHandle sessionHandle, out SoftwareSetEnumeratorHandle setEnumHandle);
        #endregion

        #region NISysCfgInstallAll
        /// <summary>
        /// Two enumerators come back: components that were installed and dependencies that broke.
        /// The second is read with NISysCfgNextDependencyInfo.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgInstallAll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern Int32 NISysCfgInstallAll(SessionHandle sessionHandle, Boolean autoRestart, Boolean deselectConflicts, out SoftwareComponentEnumeratorHandle installedComponents, out DependencyEnumeratorHandle brokenDependencies);
        #endregion

        #region NISysCfgUninstallAll
        /// <summary>
        /// Only a status code comes back; there are no output enumerators.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgUninstallAll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern Int32 NISysCfgUninstallAll(SessionHandle sessionHandle, Boolean autoRestart);
        #endregion

        #region NISysCfgInstallStartup
        /// <summary>
        /// The startupEnumHandle is an input enumerator that can be assembled with
        /// NISysCfgCreateComponentsEnum and NISysCfgAddComponentToEnum. Three enumerators come
        /// back: installed components, uninstalled components and broken dependencies.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgInstallStartup", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern Int32 NISysCfgInstallStartup(SessionHandle sessionHandle, Boolean autoRestart, SoftwareComponentEnumeratorHandle startupEnumHandle, Boolean uninstallConflicts, out SoftwareComponentEnumeratorHandle installedComponents, out SoftwareComponentEnumeratorHandle uninstalledComponents, out DependencyEnumeratorHandle brokenDependencies);
        #endregion

        #region NISysCfgInstallSoftwareSet
        /// <summary>
        /// The set is identified by id and version strings. Add-ons go in through a component
        /// enumerator built the same way as for the startup install.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgInstallSoftwareSetW", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern Int32 NISysCfgInstallSoftwareSet(SessionHandle sessionHandle, Boolean autoRestart, String softwareSetId, String version, SoftwareComponentEnumeratorHandle addonsToInstallHandle, out DependencyEnumeratorHandle brokenDependencies);
        #endregion

        #region NISysCfgInstallUninstallComponents
        /// <summary>
        /// The String[] is marshaled as an array of UTF-16 string pointers.
        /// numComponentsToUninstall is passed separately and must equal the array length, because
        /// the native side relies on that count, not the array bounds. For example, two IDs go with
        /// a count of 2.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgInstallUninstallComponentsW", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern Int32 NISysCfgInstallUninstallComponents(SessionHandle sessionHandle, Boolean autoRestart, Boolean autoSelectDependencies, SoftwareComponentEnumeratorHandle componentsToInstall, Int32 numComponentsToUninstall, String[] componentsIdsToUninstall, out DependencyEnumeratorHandle brokenDependencies);
        #endregion

        #region NISysCfgCreateSystemImageAsFolder
        /// <summary>
        /// The blacklist uses the same array-plus-count pair as the uninstall call, so
        /// numBlacklistEntries must match blacklistFilesDirectories.Length. The passphrase is sent
        /// as a plain UTF-16 string copy.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgCreateSystemImageAsFolderW", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern Int32 NISysCfgCreateSystemImageAsFolder(SessionHandle sessionHandle, String imageTitle, String imageID, String imageVersion, String imageDescription, Boolean autoRestart, String destinationFolder, String encryptionPassphrase, Int32 numBlacklistEntries, String[] blacklistFilesDirectories, Boolean overwriteIfExists);
        #endregion

        #region NISysCfgSetSystemImageFromFolder
        /// <summary>
        /// This is the restoring counterpart of the image creation call. It takes the same
        /// passphrase and the same blacklist array-plus-count pair, plus network settings passed by
        /// value as an enum.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgSetSystemImageFromFolderW", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern Int32 NISysCfgSetSystemImageFromFolder(SessionHandle sessionHandle, Boolean autoRestart, String sourceFolder, String encryptionPassphrase, Int32 numBlacklistEntries, String[] blacklistFilesDirectories, Boolean originalSystemOnly, NetworkInterfaceSettings networkSettings);
        #endregion

        #region NISysCfgGetFilteredSoftwareComponents
        /// <summary>
        /// Takes no session at all: the query is driven by a repository path, a device class, an
        /// operating system string and a UInt32 product ID.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgGetFilteredSoftwareComponentsW", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern Int32 NISysCfgGetFilteredSoftwareComponents(String repositoryPath, String deviceClass, String operatingSystem, UInt32 productId, ComponentTypeFilter componentsToInclude, out SoftwareComponentEnumeratorHandle componentEnumHandle);
        #endregion

        #region NISysCfgGetFilteredSoftwareSets
        /// <summary>
        /// This uses the same sessionless filter inputs as the filtered components call, but it
        /// returns a software set enumerator.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgGetFilteredSoftwareSetsW", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern Int32 NISysCfgGetFilteredSoftwareSets(String repositoryPath, String deviceClass, String operatingSystem, UInt32 productId, out SoftwareSetEnumeratorHandle setEnumHandle);
        #endregion

        #region NISysCfgNextComponentInfo
        /// <summary>
        /// Each call fills three caller-sized StringBuilders with ID, version and title, and
        /// returns a raw description pointer that the marshaler does not free. The explicit In and
        /// Out attributes match the default StringBuilder marshaling.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgNextComponentInfoW", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern Int32 NISysCfgNextComponentInfo(SoftwareComponentEnumeratorHandle componentEnumHandle, [In, Out]StringBuilder ID, [In,Out ]StringBuilder version, [In,Out]StringBuilder title, out ComponentType itemType, out IntPtr detailedDescriptionPtr);
        #endregion

        #region NISysCfgNextSoftwareSet
        /// <summary>
        /// ExactSpelling is set because this entry has no W variant. Each step hands out a new
        /// SoftwareSetHandle.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgNextSoftwareSet", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern Int32 NISysCfgNextSoftwareSet(SoftwareSetEnumeratorHandle setEnumHandle, out SoftwareSetHandle setHandle);
        #endregion

        #region NISysCfgNextDependencyInfo
        /// <summary>
        /// There are six StringBuilders in all: three for the depender and three for the dependee,
        /// each needing enough Capacity beforehand. The two description pointers come back raw and
        /// remain the caller's to release.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgNextDependencyInfoW", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern Int32 NISysCfgNextDependencyInfo(DependencyEnumeratorHandle enumerator, StringBuilder dependerId, StringBuilder dependerVersion, StringBuilder dependerTitle, out IntPtr dependerDetailedDescription, StringBuilder dependeeId, StringBuilder dependeeVersion, StringBuilder dependeeTitle, out IntPtr dependeeDetailedDescription);
        #endregion

        #region NISysCfgGetStatusDescription
        /// <summary>
        /// Converts an Int32 status returned by any import here into a description pointer. The
        /// handle is a raw IntPtr, so it is passed as-is without any typed-handle marshaling.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgGetStatusDescriptionW", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern Int32 NISysCfgGetStatusDescription(IntPtr handle, Int32 status, out IntPtr descriptionPtr);
        #endregion

        #region NISysCfgExportConfiguration
        /// <summary>
        /// This writes the session's configuration to a file, filtered by expert names. The
        /// overwrite flag governs an existing destination.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgExportConfigurationW", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern Int32 NISysCfgExportConfiguration(SessionHandle sessionHandle, String destinationFile, String expertNames, Boolean overwriteIfExists);
        #endregion

        #region NISysCfgImportConfiguration
        /// <summary>
        /// This is the reverse of the export. It adds an ImportMode and a caller-owned detailed
        /// result pointer.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgImportConfigurationW", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern Int32 NISysCfgImportConfiguration(SessionHandle sessionHandle, String sourceFile, String expertNames, ImportMode importMode, out IntPtr detailedResult);
        #endregion

        #region NISysCfgGenerateMAXReport
        /// <summary>
        /// The report type is passed as an enum, and the overwrite flag governs an existing output
        /// file.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgGenerateMAXReportW", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern Int32 NISysCfgGenerateMAXReport(SessionHandle handle, String outputFilename, ReportType reportType, Boolean overwriteIfExists);
        #endregion

        #region NISysCfgAddComponentToEnum
        /// <summary>
        /// Appends an ID and version pair to an enumerator, typically one from
        /// NISysCfgCreateComponentsEnum. The VersionSelectionMode tells the native side how to
        /// treat the given version.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgAddComponentToEnumW", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern Int32 NISysCfgAddComponentToEnum(SoftwareComponentEnumeratorHandle handle, String id, String version, VersionSelectionMode mode);
        #endregion

        #region NISysCfgFreeDetailedString
        /// <summary>
        /// This is the one declared entry that accepts the raw detailed-string pointers returned by
        /// the other imports. Passing the same pointer twice or passing an unrelated pointer is not
        /// guarded here.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgFreeDetailedStringW", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern Int32 NISysCfgFreeDetailedString(IntPtr str);
        #endregion

        #region NISysCfgResetEnumeratorGetCount
        /// <summary>
        /// Declared over the SafeHandle base type, so one import can serve any handle class derived
        /// from it. It rewinds the enumerator and reports the number of entries, letting a caller
        /// size a loop before stepping.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgResetEnumeratorGetCount", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern Int32 NISysCfgResetEnumeratorGetCount(System.Runtime.InteropServices.SafeHandle enumHandle, out UInt32 count);
        #endregion

        #region NISysCfgCreateComponentsEnum
        /// <summary>
        /// This is the only import that creates a component enumerator from nothing, with no
        /// session. It is the starting point for building install inputs with
        /// NISysCfgAddComponentToEnum.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgCreateComponentsEnum", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern Int32 NISysCfgCreateComponentsEnum(out SoftwareComponentEnumeratorHandle enumHandle);
        #endregion

        #region NISysCfgGetSoftwareSetInfo
        /// <summary>
        /// One call returns the set's strings, a type, a raw description pointer and two
        /// enumerators, one for add-ons and one for items. The componentsToInclude and
        /// includeAddonDependencies arguments control what those enumerators contain.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgGetSoftwareSetInfoW", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern Int32 NISysCfgGetSoftwareSetInfo(SoftwareSetHandle handle, ComponentTypeFilter componentsToInclude, Boolean includeAddonDependencies,[In, Out]StringBuilder id, [In, Out]StringBuilder version, [In, Out]StringBuilder title, out ComponentType setType, out IntPtr detailedDescription, out SoftwareComponentEnumeratorHandle addOnsHandle, out SoftwareComponentEnumeratorHandle itemsHandle);
        #endregion

        #region NISysCfgNextSystemInfo
        /// <summary>
        /// Each call writes one system name into the caller-sized StringBuilder.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgNextSystemInfoW", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern Int32 NISysCfgNextSystemInfo(SystemEnumeratorHandle systemEnumHandle, StringBuilder system);
        #endregion

        #region NISysCfgNextExpertInfo
        /// <summary>
        /// Each step fills three caller-sized StringBuilders with the expert name, display name and
        /// version.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgNextExpertInfoW", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern Int32 NISysCfgNextExpertInfo(EnumerationExpertHandle expertEnumHandle, StringBuilder expertName, StringBuilder displayName, StringBuilder version);
        #endregion

        #region NISysCfgNextResource
        /// <summary>
        /// Takes the session as well as the enumerator from NISysCfgFindHardware. Each successful
        /// call yields a fresh ResourceHandle usable with the resource property and hardware
        /// imports.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgNextResource", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet=CharSet.Unicode)]
        public static extern Int32 NISysCfgNextResource(SessionHandle sessionHandle, ResourceEnumerationHandle resourceEnumHandle, out ResourceHandle resourceHandle);
        #endregion

        #region NISysCfgTimestampFromValues
        /// <summary>
        /// Builds a CviTime from whole seconds since the 1970 epoch plus a separate fraction. For
        /// example, a moment 1.25 s after the epoch is passed as 1 and 0.25.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgTimestampFromValues", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern Int32 NISysCfgTimestampFromValues(UInt64 secondsSinceEpoch1970, double fractionalSeconds, out CviTime timestamp);
        #endregion

        #region NISysCfgValuesFromTimestamp
        /// <summary>
        /// This is the inverse of NISysCfgTimestampFromValues. The struct goes in by ref, as a
        /// pointer, and comes back split into whole seconds and a fractional double.
        /// </summary>
        [DllImport(SysCfgCDll, EntryPoint = "NISysCfgValuesFromTimestamp", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern Int32 NISysCfgValuesFromTimestamp(ref CviTime timestamp, out UInt64 secondsSinceEpoch1970, out double fractionalSeconds);
        #endregion
    }
}
