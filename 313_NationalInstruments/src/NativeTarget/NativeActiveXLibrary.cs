/*
 * Wraps a native compiler library's automation (ActiveX) type-information entry points behind one
 * lazily created instance whose constructor binds each entry point to a delegate by its exported
 * name. The managed methods fill marshaled structs or unmanaged buffers through those delegates
 * and turn each returned RuntimeErrorCode into an exception with ThrowIfError. Exceptions that
 * ExceptionHelper lets through are logged with a per-method identifier and then rethrown
 * unchanged, so callers still see the original failure. Several methods serialize their native
 * calls on a shared static lock, and OMID information is fetched in two steps: first a native
 * pointer from a TDR, then the class details behind that pointer.
 */
using System;
using System.Runtime.InteropServices;
using NationalInstruments.Core;
using NationalInstruments.NativeTarget.Compiler;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.Restricted.NativeTarget.Runtime;
namespace NationalInstruments.NativeTarget
{
    /// <summary>
    /// The interface to the native code which accesses automation type information
    /// </summary>
    public partial class NativeActiveXLibrary
    {
        /// <summary>
        /// Lazy&lt;T&gt; with the default thread-safety mode runs the factory once even under
        /// concurrent first access, so the entry points are bound exactly once per process.
        /// </summary>
        private static readonly Lazy<NativeActiveXLibrary> _instance = new Lazy<NativeActiveXLibrary>(() => new NativeActiveXLibrary());
        /// <summary>
        /// Static and shared by GetActiveXTypeInformation, GetActiveXOmidInfo and both enum
        /// lookups, which hold it for the whole native call; the other methods call into native
        /// code without taking it.
        /// </summary>
        private static readonly object _libraryLock = new object();
        /// <summary>
        /// Each delegate field is assigned once in InitializeEntryPointDelegates and is only read
        /// after that.
        /// </summary>
        private GetActiveXTypeLibrariesDelegate _getActiveXTypeLibraries;
        private LoadActiveXTypeClassInfo _loadActiveXTypeClassInfo;
        private GetActiveXOmidFromTdrPointer _getActiveXOmidFromTdrPointer;
        private LoadActiveXTypeLibraryInfoDelegate _loadActiveXTypeLibraryInfo;
        private GetActiveXClassInfoDelegate _getActiveXClassInfo;
        private GetInterfaceInfo _getInterfaceInfo;
        private GetActiveXEnumInformationForParameterDelegate _getActiveXEnumInformationForParameterDelegate;
        private GetActiveXEnumInformationForPropertyDelegate _getActiveXEnumInformationForPropertyDelegate;
        /// <summary>
        /// The singleton instance of the <see cref="NativeActiveXLibrary"/>
        /// </summary>
        public static NativeActiveXLibrary Instance => _instance.Value;
        /// <summary>
        /// Private so that Instance is the only way to obtain the object, and binding happens as
        /// part of construction.
        /// </summary>
        private NativeActiveXLibrary()
        {
            InitializeEntryPointDelegates();
        }
        private void InitializeEntryPointDelegates()
        {
            // Requires the compiler library instance to be available; each LoadFunction string
            // must match an exported symbol name exactly for the delegate to bind.
            var library = NativeCompilerLibrary.Instance.NativeInstance;
            _getActiveXTypeLibraries = library.LoadFunction<GetActiveXTypeLibrariesDelegate>("NCGGetAutomationTypeLibrariesInfo");
            _loadActiveXTypeLibraryInfo = library.LoadFunction<LoadActiveXTypeLibraryInfoDelegate>("NCGLoadAutomationLibraryInfo");
            _loadActiveXTypeClassInfo = library.LoadFunction<LoadActiveXTypeClassInfo>("NCGLoadAutomationTypeInfo");
            _getActiveXOmidFromTdrPointer = library.LoadFunction<GetActiveXOmidFromTdrPointer>("NCGGetAutoOMIdFromTDR");
            _getActiveXClassInfo = library.LoadFunction<GetActiveXClassInfoDelegate>("NCGGetActiveXClassInfo");
            _getInterfaceInfo = library.LoadFunction<GetInterfaceInfo>("NCGGetInterfaceInfo");
            _getActiveXEnumInformationForParameterDelegate = library.LoadFunction<GetActiveXEnumInformationForParameterDelegate>("NCGGetEnumConstInfoForParam");
            _getActiveXEnumInformationForPropertyDelegate = library.LoadFunction<GetActiveXEnumInformationForPropertyDelegate>("NCGGetEnumConstInfoForProp");
        }
        /// <summary>
        /// Returns a freshly constructed InstalledLibraryInformation on every read.
        /// </summary>
        internal InstalledLibraryInformation ActiveXTypeLibrariesInfo
        {
            get
            {
                return new InstalledLibraryInformation();
            }
        }
        /// <summary>
        /// Guid is a struct, so passing typeLibraryIdentifier by ref to native code only exposes
        /// this method's copy; the caller's value cannot change.
        /// </summary>
        internal ActiveXLibraryInformation LoadActiveXTypeLibraryInfo(Guid typeLibraryIdentifier, int majorVersion, int minorVersion)
        {
            try
            {
                var axLibStruct = default(ActiveXLibraryInfoStruct);
                var rtError = _loadActiveXTypeLibraryInfo(ref axLibStruct, ref typeLibraryIdentifier, majorVersion, minorVersion);
                // A missing type library is turned into its own exception type before the generic
                // check, so callers can tell it apart from other native errors.
                if (rtError == RuntimeErrorCode.TypeLibraryNotFound)
                {
                    throw new ActiveXTypeLibraryLoadException();
                }
                // Any other non-success code throws here and is then logged by the catch filter
                // below.
                rtError.ThrowIfError("Error calling NCGLoadActiveXLibraryInfo");
                return new ActiveXLibraryInformation(axLibStruct);
            }
            catch (Exception e) when (ShouldCatchException(e))
            {
                Log.ReportError(469715801, e, NcgExceptions.ExceptionAcrossBoundariesErrorMessage);
                throw;
            }
        }
        /// <summary>
        /// ActiveXTypeLibraryLoadException is excluded from logging, so a missing library reaches
        /// the caller without an error report; every other exception is filtered by
        /// ExceptionHelper.
        /// </summary>
        private bool ShouldCatchException(Exception e)
        {
            return !(e is ActiveXTypeLibraryLoadException) && ExceptionHelper.ShouldExceptionBeCaught(e);
        }
        /// <summary>
        /// Returns whatever the native call writes to the out parameter; the delegate's bool result
        /// is not inspected.
        /// </summary>
        internal IntPtr GetActiveXOmidPointerFromTdrPointer(TdrPointer tdrPointer)
        {
            try
            {
                _getActiveXOmidFromTdrPointer(tdrPointer, out var omidPointer);
                return omidPointer;
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                Log.ReportError(3383501504, e, NcgExceptions.ExceptionAcrossBoundariesErrorMessage);
                throw;
            }
        }
        internal ActiveXTypeInformation GetActiveXTypeInformation(ActiveXOmidInfo omidInfoInfo)
        {
            try
            {
                lock (_libraryLock)
                {
                    // The unmanaged buffer is handed to ActiveXTypeInformation, which then holds
                    // it; this method frees it only when the native call fails.
                    var activeXStructBuffer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(ActiveXTypeInfoStruct)));
                    try
                    {
                        // The native side writes an ActiveXTypeInfoStruct into the buffer, using
                        // the library GUID and version plus the interface and coclass GUIDs to
                        // pick the type.
                        _loadActiveXTypeClassInfo(activeXStructBuffer, omidInfoInfo.TypeLibraryGuid, omidInfoInfo.MajorVersion, omidInfoInfo.MinorVersion, omidInfoInfo.InterfaceGuid, omidInfoInfo.CoClassGuid).ThrowIfError("NCGLoadAutomationTypeInfo");
                    }
                    catch
                    {
                        Marshal.FreeHGlobal(activeXStructBuffer);
                        throw;
                    }
                    // Reached only on success, and from here the buffer belongs to the returned
                    // object.
                    return new ActiveXTypeInformation(activeXStructBuffer);
                }
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                Log.ReportError(1312871665, e, NcgExceptions.ExceptionAcrossBoundariesErrorMessage);
                throw;
            }
        }
        /// <summary>
        /// Combines the two native steps: it resolves the TDR to an OMID pointer and then reads the
        /// class information behind that pointer.
        /// </summary>
        internal ActiveXOmidInfo GetActiveXOmidInfoFromNativeDataType(NativeDataType nativeDataType)
        {
            var omidPointer = GetActiveXOmidPointerFromTdrPointer(nativeDataType.TdrPointer);
            return GetActiveXOmidInfo(omidPointer);
        }
        internal ActiveXOmidInfo GetActiveXOmidInfo(IntPtr omidPointer)
        {
            try
            {
                lock (_libraryLock)
                {
                    // Starts zeroed so that any field the native call leaves unset reads as zero
                    // or a null pointer.
                    var result = default(MarshaledActiveXOmidInformation);
                    _getActiveXClassInfo(omidPointer, ref result).ThrowIfError("NCGGetActiveXClassInfo");
                    // The name and GUID-array pointers in the filled struct go to the shared
                    // conversion helper, which builds the managed ActiveXOmidInfo.
                    return GetOmidInfoFromMarshaledStructAndFreeAllocations(result);
                }
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                Log.ReportError(2908881026, e, NcgExceptions.ExceptionAcrossBoundariesErrorMessage);
                throw;
            }
        }
        internal ActiveXOmidInfo GetActiveXOmidInfoFromInterfaceGuid(Guid typeLibraryGuid, int majorVersion, int minorVersion, Guid interfaceGuid)
        {
            try
            {
                // Same conversion path as GetActiveXOmidInfo, except the lookup is keyed by
                // library GUID, version and interface GUID rather than by an OMID pointer.
                var result = default(MarshaledActiveXOmidInformation);
                _getInterfaceInfo(typeLibraryGuid, majorVersion, minorVersion, interfaceGuid, ref result).ThrowIfError("NCGGetInterfaceInfo");
                return GetOmidInfoFromMarshaledStructAndFreeAllocations(result);
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                Log.ReportError(3008584337, e, NcgExceptions.ExceptionAcrossBoundariesErrorMessage);
                throw;
            }
        }
        internal MarshalableEnumInformation GetActiveXEnumInformationForParameter(ActiveXOmidInfo activeXOmidInfo, string methodName, string parameterName)
        {
            try
            {
                lock (_libraryLock)
                {
                    var result = default(MarshalableEnumInformation);
                    // Only the identifying GUIDs and versions are copied from the managed info;
                    // the name pointers, GUID-array pointer and interface count are zero, so the
                    // native lookup gets identity fields only and no buffers it could read or
                    // free.
                    var marshaledActiveXOmidInformation = new MarshaledActiveXOmidInformation()
                    {
                        ClassNamePointer = IntPtr.Zero,
                        CoClassGuid = activeXOmidInfo.CoClassGuid,
                        InterfaceGuid = activeXOmidInfo.InterfaceGuid,
                        InterfaceGuidArrayPointer = IntPtr.Zero,
                        LibraryNamePointer = IntPtr.Zero,
                        MajorVersion = activeXOmidInfo.MajorVersion,
                        MinorVersion = activeXOmidInfo.MinorVersion,
                        NumberOfInterfaces = 0,
                        TypeLibraryGuid = activeXOmidInfo.TypeLibraryGuid
                    };
                    // The struct is passed by value while result is passed by ref, so only result
                    // carries data back; it is returned as filled, with no further conversion.
                    _getActiveXEnumInformationForParameterDelegate(marshaledActiveXOmidInformation, methodName, parameterName, ref result).ThrowIfError("NCGGetEnumConstInfoForParam");
                    return result;
                }
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                Log.ReportError(2607752270, e, NcgExceptions.ExceptionAcrossBoundariesErrorMessage);
                throw;
            }
        }
        internal MarshalableEnumInformation GetActiveXEnumInformationForProperty(ActiveXOmidInfo activeXOmidInfo, string propertyName)
        {
            try
            {
                lock (_libraryLock)
                {
                    var result = default(MarshalableEnumInformation);
                    // Built the same way as in the parameter lookup: identity fields only, with
                    // zeroed pointers and count.
                    var marshaledActiveXOmidInformation = new MarshaledActiveXOmidInformation()
                    {
                        ClassNamePointer = IntPtr.Zero,
                        CoClassGuid = activeXOmidInfo.CoClassGuid,
                        InterfaceGuid = activeXOmidInfo.InterfaceGuid,
                        InterfaceGuidArrayPointer = IntPtr.Zero,
                        LibraryNamePointer = IntPtr.Zero,
                        MajorVersion = activeXOmidInfo.MajorVersion,
                        MinorVersion = activeXOmidInfo.MinorVersion,
                        NumberOfInterfaces = 0,
                        TypeLibraryGuid = activeXOmidInfo.TypeLibraryGuid
                    };
                    _getActiveXEnumInformationForPropertyDelegate(marshaledActiveXOmidInformation, propertyName, ref result).ThrowIfError("NCGGetEnumConstInfoForProp");
                    return result;
                }
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                Log.ReportError(3324087872, e, NcgExceptions.ExceptionAcrossBoundariesErrorMessage);
                throw;
            }
        }
        /// <summary>
        /// Gets an <see cref="ActiveXOmidInfo"/> from an <see cref="IntPtr"/> that points to an
        ///  array of <see cref="MarshaledActiveXOmidInformation"/> struct instances. At most one
        ///  <see cref="MarshaledActiveXOmidInformation"/> instance will be unmarshaled.
        /// </summary>
        internal ActiveXOmidInfo MarshalActiveXOmidInfoFromPointer(IntPtr omidInfoStructBuffer, int offset)
        {
            // The element address is the base pointer plus offset times the marshaled struct size.
            // With the field layout below on a 64-bit process that size is 88 bytes (two 8-byte
            // pointers, a 16-byte GUID, two ints, two GUIDs, an int, 4 bytes of padding, then an
            // 8-byte pointer), so offset 3 reads at base + 264. On a 32-bit process the size is 72
            // bytes.
            return GetOmidInfoFromMarshaledStructAndFreeAllocations(MarshalingHelper.GetMarshaledStruct<MarshaledActiveXOmidInformation>(IntPtr.Add(omidInfoStructBuffer, Marshal.SizeOf(typeof(MarshaledActiveXOmidInformation)) * offset)));
        }
        // Get Native Library DLL Entry Point Functions
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate RuntimeErrorCode GetActiveXTypeLibrariesDelegate(IntPtr typeLibraryInformation);
        /// <summary>
        /// Every entry point uses the Cdecl convention; a mismatch with the native export would
        /// corrupt the stack on return.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate RuntimeErrorCode LoadActiveXTypeLibraryInfoDelegate(ref ActiveXLibraryInfoStruct typeLibraryInformation, ref Guid typeLibGuid, int majorVersion, int minorVersion);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate RuntimeErrorCode LoadActiveXTypeClassInfo(IntPtr typePointer, Guid typeLibGuid, int majorVersion, int minorVersion, Guid interfaceGuid, Guid coClassGuid);
        /// <summary>
        /// Unlike the others, this entry point returns bool rather than a RuntimeErrorCode, so
        /// there is no error code to pass to ThrowIfError.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate bool GetActiveXOmidFromTdrPointer(TdrPointer typePointer, out IntPtr omidPointer);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate RuntimeErrorCode GetActiveXClassInfoDelegate(IntPtr omidPtr, ref MarshaledActiveXOmidInformation axClassInfo);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate RuntimeErrorCode GetInterfaceInfo(Guid typeLibClsid, int majorVersion, int minorVersion, Guid interfaceClsid, ref MarshaledActiveXOmidInformation interfaceInfo);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate RuntimeErrorCode GetActiveXEnumInformationForParameterDelegate(MarshaledActiveXOmidInformation activeXOmidInfo, string methodName, string parameterName, ref MarshalableEnumInformation marshalableEnumInformation);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate RuntimeErrorCode GetActiveXEnumInformationForPropertyDelegate(MarshaledActiveXOmidInformation activeXOmidInfo, string propertyName, ref MarshalableEnumInformation marshalableEnumInformation);
        /// <summary>
        /// The fields use the default sequential layout and must match the native struct field for
        /// field; reordering, adding or resizing a field shifts every offset that the native code
        /// and MarshalActiveXOmidInfoFromPointer depend on.
        /// </summary>
        private struct MarshaledActiveXOmidInformation
        {
            internal IntPtr ClassNamePointer;
            internal IntPtr LibraryNamePointer;
            internal Guid TypeLibraryGuid;
            internal int MajorVersion;
            internal int MinorVersion;
            internal Guid InterfaceGuid;
            internal Guid CoClassGuid;
            /// <summary>
            /// Intended as the element count for the array at InterfaceGuidArrayPointer; both are
            /// zero when the struct is built on the managed side.
            /// </summary>
            internal int NumberOfInterfaces;
            internal IntPtr InterfaceGuidArrayPointer;
        }
    }
}
