/*
 * Bridges native callers to the managed licensing client and carries the start-up, shutdown and
 * locking plumbing of a mixed native and managed module. Client entry points turn raw char
 * pointers and native Version values into strings and ClientInteraction types, call CoreClient,
 * and map managed results back to native enums through the To* switch helpers, each with a fixed
 * fallback for unlisted values. Small pointer helpers read or write the first eight bytes of
 * opaque structs and add fixed offsets and element sizes to reach fields. Start-up and teardown
 * run through InitializeLanguageSupport, a GCHandle message slot, a reference-counted lock,
 * encoded exit lists and OnDomainUnload.
 */
using System;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Resources;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using NationalInstruments.LicenseManagement;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Threading;
using b;
using std;

using NationalInstruments.LicenseManagement.ClientInteraction;

namespace NationalInstruments.LicenseManagement.NativeInterop
{
	partial class Module1
	{
		/// <summary>
		/// Flipped from 0 to 1 through Interlocked.Exchange by the first OnDomainUnload call that
		/// passes the appDomainRegistered test, so any later unload event sees 1 and skips the
		/// teardown; ClearUnloadStarted sets it back to 0. FixedAddressValueType keeps this static,
		/// like the others beside it, at one address for its whole lifetime, so a pointer taken to
		/// it stays valid.
		/// </summary>
		[FixedAddressValueType]
		internal static int unloadStarted;

		/// <summary>
		/// Reset to Progress.None by ResetVtableProgress; appDomainProgress, nativeProgress and
		/// processProgress follow the same pattern with their own Reset methods, and each one is
		/// reset independently of the others.
		/// </summary>
		[FixedAddressValueType]
		internal static Progress vtableProgress;

		[FixedAddressValueType]
		internal static Progress appDomainProgress;

		/// <summary>
		/// Gate for OnDomainUnload: while this stays 0 an unload event does nothing at all, neither
		/// touching unloadStarted nor decrementing bew. ClearAppDomainRegistered returns it to 0.
		/// </summary>
		[FixedAddressValueType]
		internal static int appDomainRegistered;

		[FixedAddressValueType]
		internal static bool vtablesInitialized;

		[FixedAddressValueType]
		internal static Progress nativeProgress;

		[FixedAddressValueType]
		internal static Progress processProgress;

		/// <summary>
		/// End marker of the app-domain exit list. _initatexit_app_domain sets it equal to
		/// __onexitbegin_app_domain, so a freshly created list holds zero entries until the end
		/// moves past the beginning.
		/// </summary>
		[FixedAddressValueType]
		internal static unsafe delegate*<void>* __onexitend_app_domain;

		/// <summary>
		/// Holds the raw value of a GCHandle, or null. GetLockHandle turns a nonzero value back
		/// into a boxed GCHandle, and SetLockObject writes null here before handing its object to
		/// cqo.
		/// </summary>
		[FixedAddressValueType]
		internal static unsafe void* lockHandle;

		/// <summary>
		/// Number of InitializeLock calls not yet balanced by DeinitializeLock. AddLockReference
		/// restarts it at 0 whenever a new lock object is installed, and RemoveLockReference calls
		/// cqq when it falls back to 0.
		/// </summary>
		[FixedAddressValueType]
		internal static int lockReferenceCount;

		/// <summary>
		/// Capacity of the app-domain exit list in entries. The value 32 follows from the 256 bytes
		/// that _initatexit_app_domain requests from AllocHGlobal divided by the 8 bytes a function
		/// pointer takes in a 64-bit process.
		/// </summary>
		[FixedAddressValueType]
		internal static ulong __exit_list_size_app_domain;

		/// <summary>
		/// Start of the app-domain exit list, stored only after EncodePointer; its raw value must
		/// pass through DecodePointer before it can be used as an address.
		/// </summary>
		[FixedAddressValueType]
		internal static unsafe delegate*<void>* __onexitbegin_app_domain;

		/// <summary>
		/// Kernel32's DecodePointer reverses EncodePointer within the same process, so the list
		/// pointers stored by the _initatexit methods come back as real addresses only through this
		/// call.
		/// </summary>
		[DllImport("KERNEL32.dll", EntryPoint="DecodePointer")]
		[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
		[SecurityCritical]
		[SuppressUnmanagedCodeSecurity]
		public static extern unsafe void* DecodePointer(void* _Ptr);

		/// <summary>
		/// Kernel32's EncodePointer; both _initatexit methods pass the fresh AllocHGlobal block
		/// through it, so the list pointer fields never hold the raw allocation address.
		/// </summary>
		[DllImport("KERNEL32.dll", EntryPoint="EncodePointer")]
		[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
		[SecurityCritical]
		[SuppressUnmanagedCodeSecurity]
		public static extern unsafe void* EncodePointer(void* _Ptr);

		/// <summary>
		/// CRT handler for an invalid parameter; control does not come back from it to the caller.
		/// </summary>
		[DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern void _invalid_parameter_noinfo_noreturn();

		/// <summary>
		/// Win32 conversion from UTF-16 to a multibyte code page. Called with multiByteLength 0 it
		/// writes nothing and returns the number of bytes needed, so a caller can size a buffer
		/// first and convert in a second call.
		/// </summary>
		[DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe int WideCharToMultiByte(uint codePage, uint flags, char* wideString, int wideLength, sbyte* multiByteString, int multiByteLength, sbyte* defaultChar, int* usedDefaultChar);

		/// <summary>
		/// Native copy constructor for CheckoutRequest. With MethodImplOptions.Unmanaged and no
		/// managed body, each call leaves managed code, and every object built this way must later
		/// reach CheckoutRequestDestruct, as DestroyValueLl and DeletingDestructLk do.
		/// </summary>
		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe CheckoutRequest* CheckoutRequestCopyConstruct(CheckoutRequest* self, CheckoutRequest* other);

		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe void CheckoutRequestDestruct(CheckoutRequest* self);

		/// <summary>
		/// Both Version comparisons take the two values by pointer and return a bool marshalled as
		/// a single byte, the U1 form every bool-returning native call in this class uses.
		/// </summary>
		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		[return:MarshalAs(UnmanagedType.U1)]
		internal static extern unsafe bool VersionOperatorFirst(Version* left, Version* right);

		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		[return:MarshalAs(UnmanagedType.U1)]
		internal static extern unsafe bool VersionOperatorSecond(Version* left, Version* right);

		/// <summary>
		/// Native C++ exception-handling helpers for querying the exception object size, throwing
		/// with throw information, registering and unregistering exception storage, detecting
		/// rethrows and filtering by type; they take raw exception pointers and storage addresses.
		/// </summary>
		[DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern int __CxxQueryExceptionSize();

		[DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe void _CxxThrowException(void* exceptionObject, _s__ThrowInfo* throwInfo);

		/// <summary>
		/// Native buffer allocation; AllocateMarshalBuffer stores its result in a cp slot, and
		/// FreeMarshalBuffer later hands that slot's value to FreeBuffer.
		/// </summary>
		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe void* AllocateBuffer(ulong size);

		[DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe int __CxxDetectRethrow(void* exceptionPointers);

		[DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe void __CxxUnregisterExceptionObject(void* storage, int rethrow);

		[DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe int __CxxExceptionFilter(void* exceptionPointers, void* type, int adjectives, void* buildObject);

		[DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe int strcpy_s(sbyte* destination, ulong size, sbyte* source);

		[DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe void __ExceptionPtrDestroy(void* exceptionPtr);

		/// <summary>
		/// Sized and unsized native delete. DeletingDestructServer uses the sized form with 16 and
		/// DeletingDestructLk with 40, and the size passed has to be that of the object being
		/// freed.
		/// </summary>
		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe void delete(void* pointer, ulong size);

		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe void delete(void* pointer);

		[DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe void __std_exception_copy(__std_exception_data* source, __std_exception_data* destination);

		[DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe void ThrowNativeError(sbyte* message);

		[DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe void ThrowNativeErrorAlt(sbyte* message);

		[DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern void ThrowNativeFailure();

		[DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe void __ExceptionPtrCopy(void* destination, void* source);

		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe void* @new(ulong size);

		[DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe int __CxxRegisterExceptionObject(void* exceptionPointers, void* storage);

		[DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe void* memmove(void* destination, void* source, ulong count);

		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe void FreeBuffer(void* buffer, ulong size);

		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe void FreeBuffer(void* buffer);

		[DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe void __std_exception_destroy(__std_exception_data* data);

		/// <summary>
		/// Native construct, copy and destruct entry points for PackageActivationRequest and the
		/// types that follow. Each construct form works on the self pointer it is given and returns
		/// a pointer, and the matching destruct call must run before that storage is released, as
		/// DeletingDestructServer does for ServerInfo.
		/// </summary>
		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe PackageActivationRequest* PackageActivationRequestCopyConstruct(PackageActivationRequest* self, PackageActivationRequest* other);

		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe void PackageActivationRequestDestruct(PackageActivationRequest* self);

		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe UserInfo* UserInfoConstruct(UserInfo* self, sbyte* first, sbyte* second, sbyte* third, sbyte* fourth, sbyte* fifth);

		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe UserInfo* UserInfoCopyConstruct(UserInfo* self, UserInfo* other);

		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe void UserInfoDestruct(UserInfo* self);

		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe PackageInfo* PackageInfoConstruct(PackageInfo* self);

		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe PackageInfo* PackageInfoCopyConstruct(PackageInfo* self, PackageInfo* other);

		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe void PackageInfoDestruct(PackageInfo* self);

		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe CustomWizardInfo* CustomWizardInfoCopyConstruct(CustomWizardInfo* self, CustomWizardInfo* other);

		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe void CustomWizardInfoDestruct(CustomWizardInfo* self);

		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe SerialNumberInfo* SerialNumberInfoConstruct(SerialNumberInfo* self, SerialNumberInfo* other);

		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe SerialNumberInfo* SerialNumberInfoConstruct(SerialNumberInfo* self);

		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe SerialNumberInfo* SerialNumberInfoAssign(SerialNumberInfo* self, SerialNumberInfo* other);

		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe void SerialNumberInfoDestruct(SerialNumberInfo* self);

		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe VlaPolicyResult* VlaPolicyResultConstruct(VlaPolicyResult* self);

		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe VlaPolicyResult* VlaPolicyResultCopyConstruct(VlaPolicyResult* self, VlaPolicyResult* other);

		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe void VlaPolicyResultDestruct(VlaPolicyResult* self);

		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe VlaPolicyResults* VlaPolicyResultsConstruct(VlaPolicyResults* self);

		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe void VlaPolicyResultsDestruct(VlaPolicyResults* self);

		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe ServerInfo* ServerInfoConstruct(ServerInfo* self, ServerInfo* other);

		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe void ServerInfoDestruct(ServerInfo* self);

		/// <summary>
		/// Win32 last-error code of the calling thread; it has to be read right after the failing
		/// call, before another call can overwrite it.
		/// </summary>
		[DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern uint GetLastError();

		/// <summary>
		/// CRT bounded copy: size is the destination capacity including the terminator, count caps
		/// the characters copied, and a nonzero return reports failure.
		/// </summary>
		[DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe int strncpy_s(sbyte* destination, ulong size, sbyte* source, ulong count);

		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe CIxriDexCriticalSection* CriticalSectionConstruct(CIxriDexCriticalSection* self);

		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe void CriticalSectionDestruct(CIxriDexCriticalSection* self);

		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe void CriticalSectionEnter(CIxriDexCriticalSection* self);

		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe void CriticalSectionLeave(CIxriDexCriticalSection* self);

		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe UserInfo* UserInfoConstruct(UserInfo* self);

		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe VlaPolicyResults* VlaPolicyResultsCopyConstruct(VlaPolicyResults* self, VlaPolicyResults* other);

		/// <summary>
		/// Runs the native exit handlers; OnProcessExit is its managed caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern void CallExitHandlers();

		/// <summary>
		/// These byte routines return their data through output and outputLength pointers the
		/// caller supplies and report success as a one-byte bool, so the caller checks that bool
		/// before reading either output.
		/// </summary>
		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		[return:MarshalAs(UnmanagedType.U1)]
		internal static extern unsafe bool TransformBytes(byte* input, ulong inputLength, byte** output, ulong* outputLength);

		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		[return:MarshalAs(UnmanagedType.U1)]
		internal static extern unsafe bool TransformBytesAlt(byte* input, ulong inputLength, byte** output, ulong* outputLength);

		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		[return:MarshalAs(UnmanagedType.U1)]
		internal static extern unsafe bool CreateBytes(byte** output, ulong* outputLength);

		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		[return:MarshalAs(UnmanagedType.U1)]
		internal static extern unsafe bool CombineBytes(byte* first, ulong firstLength, byte* second, ulong secondLength, byte** output, ulong* outputLength);

		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		[return:MarshalAs(UnmanagedType.U1)]
		internal static extern unsafe bool ConvertWideStringToBytes(char* input, byte** output, ulong* outputLength);

		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe CIxriDexLocalLifetimeLock* LifetimeLockConstruct(CIxriDexLocalLifetimeLock* self, CIxriDexCriticalSection* section);

		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe void LifetimeLockDestruct(CIxriDexLocalLifetimeLock* self);

		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe void LifetimeLockAcquire(CIxriDexLocalLifetimeLock* self);

		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe void LifetimeLockRelease(CIxriDexLocalLifetimeLock* self);

		/// <summary>
		/// GetModuleFileNameW returns the number of characters written; a result equal to size
		/// means the path did not fit and was truncated.
		/// </summary>
		[DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe uint GetModuleFileNameW(HINSTANCE__* module, char* fileName, uint size);

		/// <summary>
		/// GetModuleHandleExW returns nonzero on success and stores the handle through the module
		/// pointer; flags control how moduleName is interpreted.
		/// </summary>
		[DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe int GetModuleHandleExW(uint flags, char* moduleName, HINSTANCE__** module);

		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe PackageInfo* PackageInfoConstruct(PackageInfo* self, sbyte* first, Version version, sbyte* second, sbyte* third);

		/// <summary>
		/// Builds a native Version from three shorts; ConstructNativeVersion feeds it the Major,
		/// Minor and Tiny of a ClientInteraction.Version.
		/// </summary>
		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe Version* VersionConstruct(Version* self, short major, short minor, short tiny);

		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe SerialNumberInfo* SerialNumberInfoConstruct(SerialNumberInfo* self, sbyte* first, Version version, sbyte* second);

		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe VlaPolicyResult* VlaPolicyResultConstruct(VlaPolicyResult* self, sbyte* first, int firstValue, int secondValue, sbyte* second, VlaPolicyStatus status);

		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe ServerInfo* ServerInfoConstruct(ServerInfo* self, sbyte* first, sbyte* second);

		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe void* _getFiberPtrId();

		/// <summary>
		/// _cexit runs CRT termination without ending the process; UninitializeNative calls it only
		/// while bey is true.
		/// </summary>
		[DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern void _cexit();

		[DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern void Sleep(uint milliseconds);

		[DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern void abort();

		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern void __security_init_cookie();

		[DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* exceptionPointers);

		[DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern void terminate();

		/// <summary>
		/// _Init_thread_wait takes a timeout and returns a one-byte bool; with the notify, unlock
		/// and lock calls below it belongs to the native runtime's guard for one-time static
		/// initialization.
		/// </summary>
		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		[return:MarshalAs(UnmanagedType.U1)]
		internal static extern bool _Init_thread_wait(uint timeout);

		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern void _Init_thread_notify();

		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern void _Init_thread_unlock();

		[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern void _Init_thread_lock();

		/// <summary>
		/// Placement form of new: it allocates nothing and returns _Where unchanged, so the caller
		/// supplies storage of at least _Size bytes; _Size itself is never read.
		/// </summary>
		internal static unsafe void* @new(ulong _Size, void* _Where)
		{
			return _Where;
		}

		/// <summary>
		/// The matching placement delete has an empty body, so when ConstructServerIl and its
		/// siblings call it after a failed construction no memory is released and the storage stays
		/// with whoever supplied it.
		/// </summary>
		internal static unsafe void delete(void* pointer, void* place)
		{
		}

		/// <summary>
		/// Releases the exception pointer held in self through __ExceptionPtrDestroy.
		/// </summary>
		internal static unsafe void DestroyExceptionPtr(exception_ptr* self)
		{
			__ExceptionPtrDestroy((void*)self);
		}

		/// <summary>
		/// Assignment operator: copies _Rhs into self through __ExceptionPtrCopy and returns self
		/// so that assignments can be chained.
		/// </summary>
		[SpecialName]
		internal static unsafe exception_ptr* AssignExceptionPtr(exception_ptr* self, exception_ptr* _Rhs)
		{
			__ExceptionPtrCopy((void*)self, (void*)_Rhs);
			return self;
		}

		/// <summary>
		/// A zero count returns _First1 without calling memmove, so neither pointer is touched in
		/// that case; otherwise memmove copies the bytes, handling overlapping ranges, and its
		/// result, which is _First1, is returned.
		/// </summary>
		internal static unsafe sbyte* MoveChars(sbyte* _First1, sbyte* _First2, ulong _Count)
		{
			sbyte* result;
			if (_Count== 0ul)
			{
				result = _First1;
			}
			else
			{
				result = (sbyte*)memmove((void*)_First1, (void*)_First2, _Count);
			}
			return result;
		}

		internal static unsafe void AssignChar(sbyte* _Left, sbyte* _Right)
		{
			*_Left = *_Right;
		}

		internal static unsafe void ConstructIteratorBase0(_Iterator_base0* self, void* unused)
		{
		}

		/// <summary>
		/// Copying writes 0 into the first eight bytes of self and never reads other, so a copy
		/// never shares the stored pointer of its source.
		/// </summary>
		[SpecialName]
		internal static unsafe _Container_base12* CopyContainerBase12(_Container_base12* self, _Container_base12* other)
		{
			*(long*)self = 0L;
			return self;
		}

		/// <summary>
		/// Copies the first eight bytes of the parent into self; with a null _Parent self keeps
		/// whatever it already held.
		/// </summary>
		internal static unsafe void AdoptParent(_Iterator_base12* self, _Container_base12* _Parent)
		{
			if (_Parent != null)
			{
				*(long*)self = *(long*)_Parent;
			}
		}

		/// <summary>
		/// The copy and construct helpers for cd and cn return self without touching either
		/// argument, so no bytes change.
		/// </summary>
		[SpecialName]
		internal static unsafe cd* CopyCd(cd* self, cd* other)
		{
			return self;
		}

		internal static unsafe cn* ConstructCn(cn* self)
		{
			return self;
		}

		[SpecialName]
		internal static unsafe cn* ConstructCn(cn* self, cn* other)
		{
			return self;
		}

		/// <summary>
		/// Hands the buffer over: reads the pointer in self's first eight bytes, zeroes that slot
		/// and returns the pointer, so the caller now owns it and a later FreeMarshalBuffer on self
		/// passes 0 to FreeBuffer instead of the old buffer.
		/// </summary>
		internal static unsafe sbyte* ReleaseMarshalBuffer(msclr.interop.details.cp* self)
		{
			long buffer = *(long*)self;
			*(long*)self = 0L;
			return (sbyte*)buffer;
		}

		/// <summary>
		/// Reads the same slot without clearing it, so ownership of the buffer stays with self.
		/// </summary>
		internal static unsafe sbyte* GetMarshalBuffer(msclr.interop.details.cp* self)
		{
			return (sbyte*)*(long*)self;
		}

		/// <summary>
		/// Frees the buffer held in the slot but leaves the slot holding the old address, so this
		/// runs at most once per allocation and GetMarshalBuffer is not used afterwards.
		/// </summary>
		internal static unsafe void FreeMarshalBuffer(msclr.interop.details.cp* self)
		{
			FreeBuffer((void*)*(long*)self);
		}

		/// <summary>
		/// Stores a new AllocateBuffer result over the slot without freeing what was there, so self
		/// must be empty or already released through ReleaseMarshalBuffer or FreeMarshalBuffer
		/// first.
		/// </summary>
		internal static unsafe msclr.interop.details.cp* AllocateMarshalBuffer(msclr.interop.details.cp* self, ulong _size)
		{
			*(long*)self = (long)AllocateBuffer(_size);
			return self;
		}

		/// <summary>
		/// Advances in place by passing self to bnj as an ei*. This works because aw, ax and ei all
		/// keep the pointer given to their constructors in their first eight bytes, the slot
		/// ConstructAw, ConstructAx and ConstructEi write.
		/// </summary>
		internal static unsafe aw* IncrementAw(aw* self)
		{
			bnj((ei*)self);
			return self;
		}

		/// <summary>
		/// Reads the address held in self and adds 32 bytes: a stored address of 0x1000 gives
		/// 0x1020. ArrowAw, DereferenceAx and ArrowAx compute the same offset, so all four reach
		/// the same field.
		/// </summary>
		internal static unsafe cr* DereferenceAw(aw* self)
		{
			return (cr*)(*(long*)self + 32L);
		}

		/// <summary>
		/// Compares only the eight-byte addresses held in the two objects, so two positions are
		/// equal exactly when they hold the same pointer; AxEquals returns the opposite answer for
		/// the same inputs.
		/// </summary>
		[return:MarshalAs(UnmanagedType.U1)]
		internal static unsafe bool AxNotEquals(ax* self, ax* _Right)
		{
			return (byte)((byte)(*(long*)self == *(long*)_Right ? 1 : 0) == 0 ? 1 : 0) != 0;
		}

		internal static unsafe cr* DereferenceAx(ax* self)
		{
			return (cr*)(*(long*)self + 32L);
		}

		/// <summary>
		/// Both overloads give result the address stored at self, which is the same address
		/// LeftmostCs returns and the base to which RootCs and RightmostCs add 8 and 16.
		/// </summary>
		internal static unsafe ax* BeginCs(cs* self, ax* result)
		{
			*(long*)result = *(long*)self;
			return result;
		}

		internal static unsafe aw* BeginCs(cs* self, aw* result)
		{
			*(long*)result = *(long*)self;
			return result;
		}

		/// <summary>
		/// Skips the bnh call when self and _Right are the same object; AssignString makes the
		/// identical bnh call without that check.
		/// </summary>
		internal static unsafe ce* CopyAssignString(ce* self, ce* _Right)
		{
			if ((nint)self != (nint)_Right)
			{
				bnh(self, _Right, 0ul, ulong.MaxValue);
			}
			return self;
		}

		/// <summary>
		/// When the two objects differ, bnd runs on self before bni takes from _Right; both calls
		/// are skipped for self-assignment and self is returned either way.
		/// </summary>
		internal static unsafe ce* MoveAssignString(ce* self, ce* _Right)
		{
			if ((nint)self != (nint)_Right)
			{
				bnd(self, true, 0ul);
				bni(self, _Right);
			}
			return self;
		}

		/// <summary>
		/// These destructors for dx, eb and ef have empty bodies, so destroying one of these
		/// objects releases nothing.
		/// </summary>
		internal static unsafe void DestroyDx(dx* self)
		{
		}

		internal static unsafe void DestroyEb(eb* self)
		{
		}

		internal static unsafe void DestroyEf(ef* self)
		{
		}

		/// <summary>
		/// The Forward, Move and Identity helpers throughout return their argument pointer
		/// unchanged and copy nothing.
		/// </summary>
		internal static unsafe cr* ForwardValueCr(cr* _Val)
		{
			return _Val;
		}

		internal static unsafe cr* MoveValueCr(cr* _Val)
		{
			return _Val;
		}

		/// <summary>
		/// Reads the first eight bytes of self as the node pointer, the value ConstructEi stores
		/// and the one bnj and bto receive when iterators are stepped.
		/// </summary>
		internal static unsafe ej* GetNodeEi(ei* self)
		{
			return (ej*)*(long*)self;
		}

		internal static unsafe cr* ArrowAw(aw* self)
		{
			return (cr*)(*(long*)self + 32L);
		}

		/// <summary>
		/// Stores _Pnode and ignores _Plist, so only the node pointer takes part in later
		/// comparisons and steps.
		/// </summary>
		internal static unsafe aw* ConstructAw(aw* self, ej* _Pnode, ek* _Plist)
		{
			*(long*)self = (long)_Pnode;
			return self;
		}

		[return:MarshalAs(UnmanagedType.U1)]
		internal static unsafe bool AxEquals(ax* self, ax* _Right)
		{
			return (byte)(*(long*)self == *(long*)_Right ? 1 : 0) != 0;
		}

		internal static unsafe ax* IncrementAx(ax* self)
		{
			bnj((ei*)self);
			return self;
		}

		internal static unsafe cr* ArrowAx(ax* self)
		{
			return (cr*)(*(long*)self + 32L);
		}

		internal static unsafe ax* ConstructAx(ax* self, ej* _Pnode, ek* _Plist)
		{
			*(long*)self = (long)_Pnode;
			return self;
		}

		/// <summary>
		/// These accessors reinterpret self itself rather than what it points to: head slot, list
		/// and comparer all begin at offset 0 of el. That differs from LeftmostCs, which reads the
		/// address stored at self.
		/// </summary>
		internal static unsafe ej** GetHeadEl(el* self)
		{
			return (ej**)self;
		}

		internal static unsafe ej** GetHeadElConst(el* self)
		{
			return (ej**)self;
		}

		internal static unsafe ek* GetListEl(el* self)
		{
			return (ek*)self;
		}

		internal static unsafe ek* GetListElConst(el* self)
		{
			return (ek*)self;
		}

		internal static unsafe CheckoutRequestComparer* GetComparerEl(el* self)
		{
			return (CheckoutRequestComparer*)self;
		}

		/// <summary>
		/// Passes the address held in the head slot with count 1 and size 208 to bjg; 208 is also
		/// what AllocateFg and AllocateFj pass to bjf, and FreeNodeEl and ReleaseNodeEl use it as
		/// well.
		/// </summary>
		internal static unsafe void FreeHeadEl(el* self)
		{
			bjg((void*)*(long*)self, 1ul, 208ul);
		}

		internal static unsafe ej** LeftmostCs(cs* self)
		{
			return (ej**)*(long*)self;
		}

		/// <summary>
		/// bqk fills result and the same result pointer is returned, so the caller supplies and
		/// owns that storage; EqualRangeCo, EqualRangeJn, EqualRangeJm and EqualRangeLi follow the
		/// same pattern with their own callees.
		/// </summary>
		internal static unsafe em* EqualRangeCs(cs* self, em* result, CheckoutRequest* _Keyval)
		{
			bqk(self, result, _Keyval);
			return result;
		}

		/// <summary>
		/// Writes the node pointer that bql returns into the first eight bytes of result; the aw
		/// overload of LowerBoundCs does the same for an aw result.
		/// </summary>
		internal static unsafe ax* LowerBoundCs(cs* self, ax* result, CheckoutRequest* _Keyval)
		{
			*(long*)result = (long)bql(self, _Keyval);
			return result;
		}

		internal static unsafe void DestroyBxty(ef._Bxty* self)
		{
		}

		/// <summary>
		/// Returns result without reading it or self, so its content is whatever the caller put
		/// there.
		/// </summary>
		internal static unsafe en* SelectAllocatorEn(en* self, en* result, _Nil unused)
		{
			return result;
		}

		internal static unsafe en* GetAllocatorDx(dx* self)
		{
			return (en*)self;
		}

		internal static unsafe en* GetAllocatorDxConst(dx* self)
		{
			return (en*)self;
		}

		internal static unsafe void ConstructDx(dx* self, en* _Al)
		{
		}

		internal static unsafe void FreeProxyDx(dx* self, en* _Al)
		{
		}

		/// <summary>
		/// Makes the same bnh call as CopyAssignString but without comparing self and _Right first.
		/// </summary>
		internal static unsafe ce* AssignString(ce* self, ce* _Right)
		{
			return bnh(self, _Right, 0ul, ulong.MaxValue);
		}

		internal static unsafe ei* ConstructEi(ei* self, ej* _Pnode, ek* _Plist)
		{
			*(long*)self = (long)_Pnode;
			return self;
		}

		/// <summary>
		/// GetScaryEs, GetComparerEs, GetListEt and their const forms all reinterpret the object
		/// itself, so the inner object, comparer and list share offset 0.
		/// </summary>
		internal static unsafe et* GetScaryEs(es* self)
		{
			return (et*)self;
		}

		internal static unsafe et* GetScaryEsConst(es* self)
		{
			return (et*)self;
		}

		internal static unsafe CheckoutRequestComparer* GetComparerEs(es* self)
		{
			return (CheckoutRequestComparer*)self;
		}

		internal static unsafe ek* GetListEt(et* self)
		{
			return (ek*)self;
		}

		internal static unsafe ek* GetListEtConst(et* self)
		{
			return (ek*)self;
		}

		/// <summary>
		/// self is not used; only the node pointer, count 1 and the 208-byte size reach bjg.
		/// </summary>
		internal static unsafe void FreeNodeEl(el* self, ej* _Pnode)
		{
			bjg((void*)_Pnode, 1ul, 208ul);
		}

		internal static unsafe ej** NodeLeft(ej* _Pnode)
		{
			return (ej**)_Pnode;
		}

		/// <summary>
		/// The value pointer is returned as the key pointer, so the code treats the CheckoutRequest
		/// key as starting at offset 0 of the cr value; KeyOfValue does the same.
		/// </summary>
		internal static unsafe CheckoutRequest* KeyOfCs(cs* self, cr* _Val)
		{
			return (CheckoutRequest*)_Val;
		}

		internal static unsafe en* GetAllocatorEb(eb* self)
		{
			return (en*)self;
		}

		internal static unsafe en* GetAllocatorEbConst(eb* self)
		{
			return (en*)self;
		}

		/// <summary>
		/// Stores _Parg and ignores _Pstring; ConstructBb does the same, so ay and bb positions
		/// both hold a plain char pointer in their first eight bytes.
		/// </summary>
		internal static unsafe ay* ConstructAy(ay* self, sbyte* _Parg, _Container_base0* _Pstring)
		{
			*(long*)self = (long)_Parg;
			return self;
		}

		internal static unsafe fb* CopyConstructFb(fb* self, fb* _Al)
		{
			return self;
		}

		/// <summary>
		/// Element size 1 matches AllocateEn and AllocateFb, so _Count here is a byte count;
		/// DeallocateFb uses the same size.
		/// </summary>
		internal static unsafe void DeallocateEn(en* self, sbyte* _Ptr, ulong _Count)
		{
			bjg((void*)_Ptr, _Count, 1ul);
		}

		internal static unsafe sbyte* AddressEn(en* self, sbyte* _Val)
		{
			return _Val;
		}

		internal static unsafe ef._Bxty* GetBxty(dx* self)
		{
			return (ef._Bxty*)self;
		}

		internal static unsafe ef* GetDataDx(dx* self)
		{
			return (ef*)self;
		}

		internal static unsafe ef* GetDataDxConst(dx* self)
		{
			return (ef*)self;
		}

		internal static unsafe sbyte* IdentityChars(sbyte* _Val)
		{
			return _Val;
		}

		internal static unsafe ej** NodeLink(ej* _Pnode)
		{
			return (ej**)_Pnode;
		}

		internal static unsafe void DeallocateFg(fg* self, ej* _Ptr, ulong _Count)
		{
			bjg((void*)_Ptr, _Count, 208ul);
		}

		internal static unsafe fg* GetAllocatorEl(el* self)
		{
			return (fg*)self;
		}

		/// <summary>
		/// Stores bpr's result in the first eight bytes of self; FreeHeadEl later passes that
		/// slot's address to bjg with 208, so the two calls pair up on the same el.
		/// </summary>
		internal static unsafe void AllocateHeadEl(el* self)
		{
			*(long*)self = (long)bpr(self);
		}

		/// <summary>
		/// RootCs, RightmostCs and LeftmostCs all start from the address stored at self: for 0x1000
		/// they return 0x1008, 0x1010 and 0x1000. RootJq, RootJs and RootLh with their Leftmost and
		/// Rightmost forms use the same 0, 8 and 16 offsets.
		/// </summary>
		internal static unsafe ej** RootCs(cs* self)
		{
			return (ej**)(*(long*)self + 8L);
		}

		internal static unsafe ej** RightmostCs(cs* self)
		{
			return (ej**)(*(long*)self + 16L);
		}

		internal static unsafe ef* GetDataEb(eb* self)
		{
			return (ef*)self;
		}

		internal static unsafe ef* GetDataEbConst(eb* self)
		{
			return (ef*)self;
		}

		internal static unsafe bb* ConstructBb(bb* self, sbyte* _Parg, _Container_base0* _Pstring)
		{
			*(long*)self = (long)_Parg;
			return self;
		}

		/// <summary>
		/// Returns a fixed limit regardless of self, one below ulong.MaxValue.
		/// </summary>
		internal static unsafe ulong MaxSizeCe(ce* self)
		{
			return 18446744073709551614ul;
		}

		[SpecialName]
		internal static unsafe fc* ConstructFc(fc* self, fc* other)
		{
			return self;
		}

		internal static unsafe void DeallocateFb(fb* self, sbyte* _Ptr, ulong _Count)
		{
			bjg((void*)_Ptr, _Count, 1ul);
		}

		[SpecialName]
		internal static unsafe fb* ConstructFb(fb* self, fb* other)
		{
			return self;
		}

		internal static unsafe fg* GetAllocatorEt(et* self)
		{
			return (fg*)self;
		}

		internal static unsafe void DeallocateFj(fj* self, ej* _Ptr, ulong _Count)
		{
			bjg((void*)_Ptr, _Count, 208ul);
		}

		/// <summary>
		/// MaxSizeEn, MaxSizeOfAllocatorFb and MaxSizeFb all return ulong.MaxValue for any
		/// argument.
		/// </summary>
		internal static unsafe ulong MaxSizeEn(en* self, _Nil unused)
		{
			return ulong.MaxValue;
		}

		/// <summary>
		/// Requests _Count elements of 1 byte with true as the third argument; AllocateFb makes the
		/// identical call.
		/// </summary>
		internal static unsafe sbyte* AllocateEn(en* self, ulong _Count)
		{
			return (sbyte*)bjf(_Count, 1ul, true);
		}

		/// <summary>
		/// Requests _Count elements of 208 bytes, the size every ej allocation and release uses:
		/// AllocateFj, DeallocateFg, DeallocateFj, FreeHeadEl, FreeNodeEl and ReleaseNodeEl all
		/// pass 208.
		/// </summary>
		internal static unsafe ej* AllocateFg(fg* self, ulong _Count)
		{
			return (ej*)bjf(_Count, 208ul, true);
		}

		internal static unsafe ulong MaxSizeOfAllocatorFb(fb* _Al)
		{
			return ulong.MaxValue;
		}

		internal static unsafe sbyte* AllocateFb(fb* self, ulong _Count)
		{
			return (sbyte*)bjf(_Count, 1ul, true);
		}

		internal static unsafe ej* AllocateFj(fj* self, ulong _Count)
		{
			return (ej*)bjf(_Count, 208ul, true);
		}

		internal static unsafe ulong MaxSizeFb(fb* self)
		{
			return ulong.MaxValue;
		}

		/// <summary>
		/// All three string comparisons depend only on the sign of blr: a result of -3 makes
		/// StringLess true, StringEquals false and StringNotEquals true, while 0 makes only
		/// StringEquals true.
		/// </summary>
		[return:MarshalAs(UnmanagedType.U1)]
		internal static unsafe bool StringNotEquals(ce* _Left, ce* _Right)
		{
			return (byte)((byte)(blr(_Left, _Right) == 0 ? 1 : 0) == 0 ? 1 : 0) != 0;
		}

		[return:MarshalAs(UnmanagedType.U1)]
		internal static unsafe bool StringLess(ce* _Left, ce* _Right)
		{
			return (byte)(blr(_Left, _Right) < 0 ? 1 : 0) != 0;
		}

		internal static unsafe fp* EqualRangeCo(co* self, fp* result, CheckoutRequest* _Keyval)
		{
			brq(self, result, _Keyval);
			return result;
		}

		/// <summary>
		/// Allocator comparisons here are fixed answers: AllocatorsDifferEn and AllocatorsDifferIl
		/// always return false, and AllocatorsEqualEn, AllocatorsEqualFb, AllocatorsEqualIl and
		/// AllocatorsEqualIq always return true.
		/// </summary>
		[return:MarshalAs(UnmanagedType.U1)]
		internal static unsafe bool AllocatorsDifferEn(en* _Left, en* _Right)
		{
			return false;
		}

		internal static unsafe ce* ForwardCe(ce* _Arg)
		{
			return _Arg;
		}

		internal static unsafe en* AddressOfEn(en* _Arg)
		{
			return _Arg;
		}

		internal static unsafe cr* ForwardKeyCr(cr* _Val)
		{
			return _Val;
		}

		internal static unsafe cr* MoveKeyCr(cr* _Val)
		{
			return _Val;
		}

		internal static unsafe en* ConvertConstructEn(en* self, fb* _Right)
		{
			return self;
		}

		internal static unsafe void PropagateOnCopyEn(en* _Left, en* _Right)
		{
		}

		internal static unsafe void PropagateOnSwapEn(en* _Left, en* _Right)
		{
		}

		internal static unsafe sbyte** AddressOfCharPointer(sbyte** _Val)
		{
			return _Val;
		}

		internal static unsafe void DestroyPointerEn(en* self, sbyte** _Ptr)
		{
		}

		internal static unsafe sbyte* UnfancyChars(sbyte* _Ptr)
		{
			return _Ptr;
		}

		/// <summary>
		/// A null _Ptr writes nothing; otherwise the eight-byte pointer at value is copied into
		/// _Ptr. Every ConstructPointer helper follows this rule, while the matching DestroyPointer
		/// helpers do nothing.
		/// </summary>
		internal static unsafe void ConstructPointerEn(en* self, sbyte** _Ptr, sbyte** value)
		{
			if (_Ptr != null)
			{
				*(long*)_Ptr = *(long*)value;
			}
		}

		internal static unsafe ej** AddressOfNodePointer(ej** _Val)
		{
			return _Val;
		}

		internal static unsafe void DestroyPointerFg(fg* self, ej** _Ptr)
		{
		}

		internal static unsafe CheckoutRequest* KeyOfValue(cr* _Val)
		{
			return (CheckoutRequest*)_Val;
		}

		/// <summary>
		/// Swaps through a single temporary; passing the same pointer twice leaves the byte
		/// unchanged.
		/// </summary>
		internal static unsafe void SwapChars(sbyte* _Left, sbyte* _Right)
		{
			sbyte temp;
			temp = *_Left;
			*_Left = *_Right;
			*_Right = temp;
		}

		internal static unsafe sbyte* AddressOfChars(sbyte* _Val)
		{
			return _Val;
		}

		internal static unsafe void ConstructPointerFg(fg* self, ej** _Ptr, ej** value)
		{
			if (_Ptr != null)
			{
				*(long*)_Ptr = *(long*)value;
			}
		}

		/// <summary>
		/// Passes self reinterpreted as the comparer, the same offset-0 view that GetComparerEs and
		/// GetComparerEl take, and returns bjx's answer.
		/// </summary>
		[return:MarshalAs(UnmanagedType.U1)]
		internal static unsafe bool CompareKeysCs(cs* self, CheckoutRequest* _Left, CheckoutRequest* _Right)
		{
			return bjx((CheckoutRequestComparer*)self, _Left, _Right);
		}

		internal static unsafe en* ConstructEn(en* self)
		{
			return self;
		}

		internal static unsafe fb* ConstructFb(fb* self)
		{
			return self;
		}

		internal static unsafe ef._Bxty* ConstructBxty(ef._Bxty* self)
		{
			return self;
		}

		[return:MarshalAs(UnmanagedType.U1)]
		internal static unsafe bool EqualsBb(bb* self, bb* _Right)
		{
			return (byte)(*(long*)self == *(long*)_Right ? 1 : 0) != 0;
		}

		/// <summary>
		/// Subtracts the stored addresses as raw 64-bit values, giving a byte distance; since these
		/// positions hold sbyte pointers that is also a character count, so 0x1010 minus 0x1004
		/// gives 12. DifferenceAy computes the same thing.
		/// </summary>
		internal static unsafe long DifferenceBb(bb* self, bb* _Right)
		{
			return *(long*)self - *(long*)_Right;
		}

		internal static unsafe long DifferenceAy(ay* self, bb* _Right)
		{
			return *(long*)self - *(long*)_Right;
		}

		internal static unsafe sbyte* DereferenceAy(ay* self)
		{
			return (sbyte*)*(long*)self;
		}

		internal static unsafe void ConstructBbFrom(bb* self, bb* other)
		{
		}

		internal static unsafe sbyte* DereferenceBb(bb* self)
		{
			return (sbyte*)*(long*)self;
		}

		[return:MarshalAs(UnmanagedType.U1)]
		internal static unsafe bool StringEquals(ce* _Left, ce* _Right)
		{
			return (byte)(blr(_Left, _Right) == 0 ? 1 : 0) != 0;
		}

		[return:MarshalAs(UnmanagedType.U1)]
		internal static unsafe bool AllocatorsEqualEn(en* _Left, en* _Right)
		{
			return true;
		}

		internal static unsafe en* ForwardEn(en* _Arg)
		{
			return _Arg;
		}

		internal static unsafe fb* ForwardFb(fb* _Arg)
		{
			return _Arg;
		}

		internal static unsafe void PropagateOnCopyEn(en* _Left, en* _Right, bc tag)
		{
		}

		internal static unsafe void PropagateOnSwapEn(en* _Left, en* _Right, bd tag)
		{
		}

		internal static unsafe void DestroyPointerFbTraits(fb* _Al, sbyte** _Ptr)
		{
		}

		internal static unsafe sbyte** ForwardCharPointer(sbyte** _Arg)
		{
			return _Arg;
		}

		internal static unsafe void ConstructPointerFbTraits(fb* _Al, sbyte** _Ptr, sbyte** value)
		{
			if (_Ptr != null)
			{
				*(long*)_Ptr = *(long*)value;
			}
		}

		internal static unsafe void DestroyPointerFjTraits(fj* _Al, ej** _Ptr)
		{
		}

		internal static unsafe CheckoutRequestComparer* ForwardComparer(CheckoutRequestComparer* _Arg)
		{
			return _Arg;
		}

		internal static unsafe _Zero_then_variadic_args_t* ForwardZeroArgsTag(_Zero_then_variadic_args_t* _Arg)
		{
			return _Arg;
		}

		internal static unsafe sbyte* ForwardChars(sbyte* _Arg)
		{
			return _Arg;
		}

		internal static unsafe ej** ForwardNodePointer(ej** _Arg)
		{
			return _Arg;
		}

		internal static unsafe void ConstructPointerFjTraits(fj* _Al, ej** _Ptr, ej** value)
		{
			if (_Ptr != null)
			{
				*(long*)_Ptr = *(long*)value;
			}
		}

		internal static unsafe fg* ConstructFg(fg* self)
		{
			return self;
		}

		internal static unsafe CheckoutRequestComparer* GetComparerElConst(el* self)
		{
			return (CheckoutRequestComparer*)self;
		}

		internal static unsafe aw* LowerBoundCs(cs* self, aw* result, CheckoutRequest* _Keyval)
		{
			*(long*)result = (long)bql(self, _Keyval);
			return result;
		}

		internal static unsafe en* MoveConstructEn(en* self, en* _Right)
		{
			return self;
		}

		internal static unsafe en* ConstructEn(en* self, en* _Right)
		{
			return self;
		}

		internal static unsafe CheckoutRequestComparer* GetComparerEsConst(es* self)
		{
			return (CheckoutRequestComparer*)self;
		}

		internal static unsafe fj* ConstructFj(fj* self)
		{
			return self;
		}

		[return:MarshalAs(UnmanagedType.U1)]
		internal static unsafe bool AllocatorsEqualFb(fb* left, fb* right)
		{
			return true;
		}

		internal static unsafe CheckoutRequest* ForwardCheckoutRequest(CheckoutRequest* _Arg)
		{
			return _Arg;
		}

		/// <summary>
		/// Stores the CheckoutRequest pointer in the first eight bytes; GetTupleElement reads it
		/// back from the same slot, so the tuple holds a reference, not a copy.
		/// </summary>
		internal static unsafe fx* ConstructTupleFx(fx* self, CheckoutRequest* value)
		{
			*(long*)self = (long)value;
			return self;
		}

		internal static unsafe cn* InitializeCn(cn* self)
		{
			return self;
		}

		internal static unsafe aw* ForwardAw(aw* _Arg)
		{
			return _Arg;
		}

		internal static unsafe void DestroyPointerFb(fb* self, sbyte** _Ptr)
		{
		}

		internal static unsafe void ConstructPointerFb(fb* self, sbyte** _Ptr, sbyte** value)
		{
			if (_Ptr != null)
			{
				*(long*)_Ptr = *(long*)value;
			}
		}

		internal static unsafe void DestroyPointerFj(fj* self, ej** _Ptr)
		{
		}

		internal static unsafe void ConstructPointerFj(fj* self, ej** _Ptr, ej** value)
		{
			if (_Ptr != null)
			{
				*(long*)_Ptr = *(long*)value;
			}
		}

		internal static unsafe ax* ForwardAx(ax* _Arg)
		{
			return _Arg;
		}

		internal static unsafe fx* ConstructTupleFxFromArg(fx* self, CheckoutRequest* _This_arg)
		{
			*(long*)self = (long)_This_arg;
			return self;
		}

		internal static unsafe piecewise_construct_t* ForwardPiecewiseTag(piecewise_construct_t* _Arg)
		{
			return _Arg;
		}

		internal static unsafe fx* ForwardTupleFx(fx* _Arg)
		{
			return _Arg;
		}

		internal static unsafe cn* ForwardCn(cn* _Arg)
		{
			return _Arg;
		}

		internal static unsafe aw* MoveAw(aw* _Arg)
		{
			return _Arg;
		}

		internal static unsafe bool* ForwardBool(bool* _Arg)
		{
			return _Arg;
		}

		/// <summary>
		/// Steps back in place through bto, while IncrementAx uses bnj; DecrementAw makes the same
		/// bto call.
		/// </summary>
		internal static unsafe ax* DecrementAx(ax* self)
		{
			bto((ei*)self);
			return self;
		}

		/// <summary>
		/// Zeroes the stored pointer, so a default position holds 0 and compares equal only to
		/// another zeroed position.
		/// </summary>
		internal static unsafe ax* ConstructAx(ax* self)
		{
			*(long*)self = 0L;
			return self;
		}

		internal static unsafe void ReleaseNodeEl(el* self, ej* _Pnode)
		{
			bjg((void*)_Pnode, 1ul, 208ul);
		}

		internal static unsafe ei* ConstructEi(ei* self)
		{
			*(long*)self = 0L;
			return self;
		}

		internal static unsafe cn* ConstructCnExact(cn* self, _Exact_args_t tag)
		{
			return self;
		}

		internal static unsafe fy* ConstructTupleFy(fy* self, CheckoutRequest* _Arg)
		{
			*(long*)self = (long)_Arg;
			return self;
		}

		internal static unsafe cr* ForwardArgCr(cr* _Arg)
		{
			return _Arg;
		}

		internal static unsafe aw* DecrementAw(aw* self)
		{
			bto((ei*)self);
			return self;
		}

		/// <summary>
		/// MaxSizeCs, MaxSizeFg, MaxSizeOfAllocatorFj and MaxSizeFj return one literal regardless
		/// of their argument, so they stay in step only while that literal is kept identical in all
		/// four.
		/// </summary>
		internal static unsafe ulong MaxSizeCs(cs* self)
		{
			return 88686269585142075ul;
		}

		internal static unsafe ulong MaxSizeFg(fg* self, _Nil unused)
		{
			return 88686269585142075ul;
		}

		internal static unsafe fg* GetAllocatorElConst(el* self)
		{
			return (fg*)self;
		}

		internal static unsafe fg* GetAllocatorEtConst(et* self)
		{
			return (fg*)self;
		}

		internal static unsafe ulong MaxSizeOfAllocatorFj(fj* _Al)
		{
			return 88686269585142075ul;
		}

		internal static unsafe ulong MaxSizeFj(fj* self)
		{
			return 88686269585142075ul;
		}

		/// <summary>
		/// Returns _Node unchanged and ignores the value, so nothing is written into the node.
		/// </summary>
		internal static unsafe ej* ConstructNodeCs(cs* self, ej* _Node, cr* unused)
		{
			return _Node;
		}

		internal static unsafe fx* MoveTupleFx(fx* _Arg)
		{
			return _Arg;
		}

		internal static unsafe CheckoutRequest* GetTupleElement(fx* _Tuple)
		{
			return (CheckoutRequest*)*(long*)_Tuple;
		}

		internal static unsafe void DestroyContainerBase0(_Container_base0* self)
		{
		}

		internal static unsafe void SwapContainerBase0(_Container_base0* self, _Container_base0* other)
		{
		}

		/// <summary>
		/// bvq receives self before CoreClient reloads, and self is used for nothing else. Every
		/// entry point that takes a Client* calls bvq first, while UpdateSerialNumbers,
		/// LaunchLicenseManager and the path and computer-id getters take no client and skip it.
		/// </summary>
		internal static unsafe void ReloadLicenseInformation(Client* self)
		{
			bvq(self);
			CoreClient.ReloadLicenseInformation();
		}

		internal static void UpdateSerialNumbers()
		{
			CoreClient.UpdateSerialNumbers();
		}

		/// <summary>
		/// licenseName is read as a zero-terminated byte string and decoded with the platform's
		/// default code page, the Version is converted through ciu, and the text CoreClient returns
		/// goes to bye with the caller's buffer and size; bye's result is returned unchanged.
		/// </summary>
		internal static unsafe ulong GetEntitlementLineId(Client* self, sbyte* licenseName, Version version, sbyte* buffer, ulong bufferSize)
		{
			bvq(self);
			string text;
			ClientInteraction.Version version2 = ciu(version);
			text = CoreClient.GetEntitlementLineId(new string(licenseName), version2);
			return bye(buffer, bufferSize, text);
		}

		/// <summary>
		/// Same flow as GetEntitlementLineId, with CoreClient.GetActivationCode supplying the text
		/// written through bye.
		/// </summary>
		internal static unsafe ulong GetActivationCode(Client* self, sbyte* licenseName, Version version, sbyte* buffer, ulong bufferSize)
		{
			bvq(self);
			string text;
			ClientInteraction.Version version2 = ciu(version);
			text = CoreClient.GetActivationCode(new string(licenseName), version2);
			return bye(buffer, bufferSize, text);
		}

		/// <summary>
		/// Each of the five char pointers becomes a new managed string, sourceOfActivation is
		/// mapped with ToClientSourceOfActivation and the managed result with
		/// ToNativeActivationResult; for example an unrecognised native source reaches CoreClient
		/// as BuyWebsite.
		/// </summary>
		internal static unsafe ActivationResult ActivateFamilySilently(Client* self, sbyte* familyId, sbyte* serialNumber, sbyte* firstName, sbyte* lastName, sbyte* organization, SourceOfActivation sourceOfActivation)
		{
			bvq(self);
			return ToNativeActivationResult(CoreClient.ActivateFamilySilently(new string(familyId), new string(serialNumber), new string(firstName), new string(lastName), new string(organization), ToClientSourceOfActivation(sourceOfActivation)));
		}

		/// <summary>
		/// timeout widens from uint to long without loss, so 4294967295 reaches CoreClient as
		/// 4294967295 rather than -1; attribute passes through unchanged and the result is mapped
		/// by ToNativeUpdateServiceResult.
		/// </summary>
		internal static unsafe UpdateServiceResult IsUpdateServiceAllowed(Client* self, uint timeout, int attribute)
		{
			bvq(self);
			return ToNativeUpdateServiceResult(CoreClient.IsUpdateServiceAllowed((long)timeout, attribute));
		}

		[return:MarshalAs(UnmanagedType.U1)]
		internal static bool LaunchLicenseManager()
		{
			return CoreClient.LaunchLicenseManager();
		}

		/// <summary>
		/// The path and id getters each pass one CoreClient string with the caller's buffer and
		/// size to bye and return bye's result.
		/// </summary>
		internal static unsafe ulong GetLicenseManagerCmdLinePath(sbyte* buffer, ulong bufferSize)
		{
			return bye(buffer, bufferSize, CoreClient.LicenseManagerCmdLinePath);
		}

		internal static unsafe ulong GetLegacyExecutablePath(sbyte* buffer, ulong bufferSize)
		{
			return bye(buffer, bufferSize, CoreClient.LegacyExecutablePath);
		}

		internal static unsafe ulong GetComputerId(sbyte* buffer, ulong bufferSize)
		{
			return bye(buffer, bufferSize, CoreClient.GetComputerId());
		}

		internal static unsafe void DestroyServerVector(ij* self)
		{
			bwb(self);
		}

		/// <summary>
		/// GetFirstIk, GetAllocatorIk and GetDataIk reinterpret self itself, so the first-element
		/// slot, the allocator and the data all begin at offset 0 of ik; the io accessors do the
		/// same.
		/// </summary>
		internal static unsafe ServerInfo** GetFirstIk(ik* self)
		{
			return (ServerInfo**)self;
		}

		internal static unsafe il* GetAllocatorIk(ik* self)
		{
			return (il*)self;
		}

		internal static unsafe void DestroyRangeIj(ij* self, ServerInfo* first, ServerInfo* last)
		{
		}

		internal static unsafe il* GetAllocatorIo(io* self)
		{
			return (il*)self;
		}

		/// <summary>
		/// Uses the 16-byte ServerInfo size that AllocateServers, the ServerAt stride and the sized
		/// delete in DeletingDestructServer also use, so all of them change together if that size
		/// does.
		/// </summary>
		internal static unsafe void DeallocateServers(il* self, ServerInfo* _Ptr, ulong _Count)
		{
			bjg((void*)_Ptr, _Count, 16ul);
		}

		internal static unsafe ServerInfo** GetFirstIkConst(ik* self)
		{
			return (ServerInfo**)self;
		}

		internal static unsafe ip* GetDataIk(ik* self)
		{
			return (ip*)self;
		}

		internal static unsafe void ConstructIkFrom(ik* self, ik* _Right)
		{
		}

		internal static unsafe void DestroyIk(ik* self)
		{
		}

		/// <summary>
		/// MaxSizeIj, MaxSizeIl, MaxSizeOfAllocatorIq and MaxSizeIq return one literal regardless
		/// of their argument and have to be kept identical.
		/// </summary>
		internal static unsafe ulong MaxSizeIj(ij* self)
		{
			return 1152921504606846975ul;
		}

		internal static unsafe ip* GetDataIo(io* self)
		{
			return (ip*)self;
		}

		internal static unsafe ulong MaxSizeIl(il* self, _Nil unused)
		{
			return 1152921504606846975ul;
		}

		internal static unsafe ServerInfo* AllocateServers(il* self, ulong _Count)
		{
			return (ServerInfo*)bjf(_Count, 16ul, true);
		}

		internal static unsafe ip* GetDataIkConst(ik* self)
		{
			return (ip*)self;
		}

		internal static unsafe il* GetAllocatorIkConst(ik* self)
		{
			return (il*)self;
		}

		internal static unsafe void DeallocateServersIq(iq* self, ServerInfo* _Ptr, ulong _Count)
		{
			bjg((void*)_Ptr, _Count, 16ul);
		}

		internal static unsafe ip* GetDataIoConst(io* self)
		{
			return (ip*)self;
		}

		internal static unsafe il* GetAllocatorIoConst(io* self)
		{
			return (il*)self;
		}

		internal static unsafe ulong MaxSizeOfAllocatorIq(iq* _Al)
		{
			return 1152921504606846975ul;
		}

		internal static unsafe ServerInfo* AllocateServersIq(iq* self, ulong _Count)
		{
			return (ServerInfo*)bjf(_Count, 16ul, true);
		}

		internal static unsafe ulong MaxSizeIq(iq* self)
		{
			return 1152921504606846975ul;
		}

		internal static unsafe ServerInfo* AddressOfServer(ServerInfo* _Val)
		{
			return _Val;
		}

		internal static unsafe ServerInfo* UnfancyServer(ServerInfo* _Ptr)
		{
			return _Ptr;
		}

		internal static unsafe ServerInfo* ForwardServer(ServerInfo* _Arg)
		{
			return _Arg;
		}

		/// <summary>
		/// Copy-constructs a ServerInfo into storage the caller already owns. flag becomes true
		/// once construction succeeds or when there is nothing to build, so the finally block only
		/// reacts when ServerInfoConstruct throws.
		/// </summary>
		internal static unsafe void ConstructServerIl(il* self, ServerInfo* _Ptr, ServerInfo* source)
		{
			ServerInfo* num;
			num = _Ptr;
			bool flag;
			flag = false;
			try
			{
				// A null destination counts as success and constructs nothing.
				if (_Ptr == null)
				{
					flag = true;
				}
				else
				{
					ServerInfoConstruct(_Ptr, source);
					flag = true;
				}
			}
			finally
			{
				// On failure this calls the empty placement delete, so no memory is freed here and
				// the exception continues to the caller.
				if (!flag)
				{
					delete((void*)num, (void*)_Ptr);
				}
			}
		}

		internal static unsafe il* ForwardAllocatorIl(il* _Arg)
		{
			return _Arg;
		}

		internal static unsafe ij* ForwardIj(ij* _Arg)
		{
			return _Arg;
		}

		/// <summary>
		/// Hands the source range and destination to bxp with self reinterpreted as il*, the same
		/// view GetAllocatorIk takes, and returns whatever bxp returns.
		/// </summary>
		internal static unsafe ServerInfo* UninitializedCopyServers(ij* self, ServerInfo* _First, ServerInfo* _Last, ServerInfo* _Ptr)
		{
			return bxp(_First, _Last, _Ptr, (il*)self);
		}

		internal static unsafe il* ConstructIl(il* self)
		{
			return self;
		}

		internal static unsafe iq* ConstructIq(iq* self)
		{
			return self;
		}

		/// <summary>
		/// Same construction and failure handling as ConstructServerIl; the allocator argument is
		/// not used, and ConstructServerIq repeats the logic once more.
		/// </summary>
		internal static unsafe void ConstructServerTraits(iq* _Al, ServerInfo* _Ptr, ServerInfo* source)
		{
			ServerInfo* num;
			num = _Ptr;
			bool flag;
			flag = false;
			try
			{
				if (_Ptr == null)
				{
					flag = true;
				}
				else
				{
					ServerInfoConstruct(_Ptr, source);
					flag = true;
				}
			}
			finally
			{
				if (!flag)
				{
					delete((void*)num, (void*)_Ptr);
				}
			}
		}

		internal static unsafe il* MoveAllocatorIl(il* _Arg)
		{
			return _Arg;
		}

		internal static unsafe il* ConstructIl(il* self, il* _Right)
		{
			return self;
		}

		[SpecialName]
		internal static unsafe iq* ConstructIq(iq* self, iq* other)
		{
			return self;
		}

		internal static unsafe void ConstructServerIq(iq* self, ServerInfo* _Ptr, ServerInfo* source)
		{
			ServerInfo* num;
			num = _Ptr;
			bool flag;
			flag = false;
			try
			{
				if (_Ptr == null)
				{
					flag = true;
				}
				else
				{
					ServerInfoConstruct(_Ptr, source);
					flag = true;
				}
			}
			finally
			{
				if (!flag)
				{
					delete((void*)num, (void*)_Ptr);
				}
			}
		}

		internal static unsafe ServerInfo* MoveServer(ServerInfo* _Src)
		{
			return _Src;
		}

		internal static unsafe ServerInfo** StoreServerPointer(ServerInfo** _Dest, ServerInfo* _Src)
		{
			*(long*)_Dest = (long)_Src;
			return _Dest;
		}

		/// <summary>
		/// Runs ServerInfoDestruct only, so the 16 bytes stay allocated until DeallocateServers or
		/// a deleting destructor frees them; DestroyServerTraits and DestroyServerIq behave the
		/// same.
		/// </summary>
		internal static unsafe void DestroyServerIl(il* self, ServerInfo* _Ptr)
		{
			ServerInfoDestruct(_Ptr);
		}

		internal static unsafe _Any_tag* ConstructAnyTag(_Any_tag* self, bc* tag)
		{
			return self;
		}

		internal static unsafe void DestroyServerTraits(iq* _Al, ServerInfo* _Ptr)
		{
			ServerInfoDestruct(_Ptr);
		}

		internal static unsafe ServerInfo* ForwardServerArg(ServerInfo* _Arg)
		{
			return _Arg;
		}

		internal static unsafe void DestroyServerIq(iq* self, ServerInfo* _Ptr)
		{
			ServerInfoDestruct(_Ptr);
		}

		/// <summary>
		/// Bit 0 of flags decides whether memory is released: flags 1 destroys and frees 16 bytes,
		/// flags 0 only destroys. self is returned either way, and after a free it no longer points
		/// to live memory.
		/// </summary>
		internal static unsafe void* DeletingDestructServer(ServerInfo* self, uint flags)
		{
			ServerInfoDestruct(self);
			if ((flags & 1u) != 0u)
			{
				delete((void*)self, 16ul);
			}
			return (void*)self;
		}

		/// <summary>
		/// Has the EventHandler shape; sender and e are ignored and the native exit handlers run.
		/// </summary>
		internal static void OnProcessExit(object sender, EventArgs e)
		{
			CallExitHandlers();
		}

		/// <summary>
		/// Same as the WithSourceOfActivation variant with the source fixed to
		/// SourceOfActivation.QuoteUi; every other argument, including the retVal pointer, passes
		/// through, and its int result is returned as is.
		/// </summary>
		internal static unsafe int CIxriDexClient_StartLicensingWizard_Managed(int handle, CheckoutRequest* checkoutRequests, int numberOfCheckoutRequests, CustomWizardInfo* customInfo, sbyte* locale, int* retVal)
		{
			return CIxriDexClient_StartLicensingWizardWithSourceOfActivation_Managed(handle, checkoutRequests, numberOfCheckoutRequests, customInfo, locale, SourceOfActivation.QuoteUi, retVal);
		}

		/// <summary>
		/// The Jo, Jl, Jk and Jt positions, like Lj and Lg further on, reach their value 32 bytes
		/// past the stored address, the same offset the aw and ax helpers use.
		/// </summary>
		internal static unsafe jp* DereferenceJo(jo* self)
		{
			return (jp*)(*(long*)self + 32L);
		}

		[return:MarshalAs(UnmanagedType.U1)]
		internal static unsafe bool NotEqualsJl(jl* self, jl* _Right)
		{
			return (byte)((byte)(*(long*)self == *(long*)_Right ? 1 : 0) == 0 ? 1 : 0) != 0;
		}

		internal static unsafe jp* DereferenceJl(jl* self)
		{
			return (jp*)(*(long*)self + 32L);
		}

		internal static unsafe jo* BeginJq(jq* self, jo* result)
		{
			*(long*)result = *(long*)self;
			return result;
		}

		[return:MarshalAs(UnmanagedType.U1)]
		internal static unsafe bool NotEqualsJk(jk* self, jk* _Right)
		{
			return (byte)((byte)(*(long*)self == *(long*)_Right ? 1 : 0) == 0 ? 1 : 0) != 0;
		}

		internal static unsafe jr* DereferenceJk(jk* self)
		{
			return (jr*)(*(long*)self + 32L);
		}

		internal static unsafe jt* BeginJs(js* self, jt* result)
		{
			*(long*)result = *(long*)self;
			return result;
		}

		/// <summary>
		/// Element address is the stored base plus _Pos times 16: position 3 on a base of 0x2000
		/// gives 0x2030. Nothing checks _Pos against the element count, so it must already be in
		/// range.
		/// </summary>
		internal static unsafe ServerInfo* ServerAt(ij* self, ulong _Pos)
		{
			return (ServerInfo*)((long)(_Pos * 16ul) + *(long*)self);
		}

		internal static unsafe jr* IdentityJr(jr* _Val)
		{
			return _Val;
		}

		internal static unsafe jp* IdentityJp(jp* _Val)
		{
			return _Val;
		}

		internal static unsafe jp* AddressOfJp(jp* _Val)
		{
			return _Val;
		}

		internal static unsafe void ConstructIkWithAllocator(ik* self, il* _Al)
		{
		}

		internal static unsafe jy* GetNodeJx(jx* self)
		{
			return (jy*)*(long*)self;
		}

		internal static unsafe ka* GetNodeJz(jz* self)
		{
			return (ka*)*(long*)self;
		}

		internal static unsafe jp* ArrowJo(jo* self)
		{
			return (jp*)(*(long*)self + 32L);
		}

		internal static unsafe jo* ConstructJo(jo* self, jy* _Pnode, kb* _Plist)
		{
			*(long*)self = (long)_Pnode;
			return self;
		}

		[return:MarshalAs(UnmanagedType.U1)]
		internal static unsafe bool EqualsJl(jl* self, jl* _Right)
		{
			return (byte)(*(long*)self == *(long*)_Right ? 1 : 0) != 0;
		}

		internal static unsafe jl* IncrementJl(jl* self)
		{
			ccd((jx*)self);
			return self;
		}

		internal static unsafe jp* ArrowJl(jl* self)
		{
			return (jp*)(*(long*)self + 32L);
		}

		/// <summary>
		/// Every jy and ka allocation and release in this group uses 48 bytes per element: the
		/// Allocate, Deallocate, FreeHead, FreeNode, ReleaseNode and FreeNewNode helpers for Kc,
		/// Kg, Kl, Ko, Kd, Kh, Jq and Js all pass 48.
		/// </summary>
		internal static unsafe void DeallocateKc(kc* self, jy* _Ptr, ulong _Count)
		{
			bjg((void*)_Ptr, _Count, 48ul);
		}

		/// <summary>
		/// The kd and kh accessors for head, list, allocator and comparer all reinterpret self
		/// itself at offset 0, while LeftmostJq and LeftmostJs read the address stored at self.
		/// </summary>
		internal static unsafe jy** GetHeadKd(kd* self)
		{
			return (jy**)self;
		}

		internal static unsafe kb* GetListKd(kd* self)
		{
			return (kb*)self;
		}

		internal static unsafe kc* GetAllocatorKd(kd* self)
		{
			return (kc*)self;
		}

		internal static unsafe ke* GetComparerKd(kd* self)
		{
			return (ke*)self;
		}

		internal static unsafe void FreeHeadKd(kd* self)
		{
			bjg((void*)*(long*)self, 1ul, 48ul);
		}

		internal static unsafe jy** NodeLeftJy(jy* _Pnode)
		{
			return (jy**)_Pnode;
		}

		internal static unsafe jy** RootJq(jq* self)
		{
			return (jy**)(*(long*)self + 8L);
		}

		internal static unsafe jy** RightmostJq(jq* self)
		{
			return (jy**)(*(long*)self + 16L);
		}

		internal static unsafe jy** LeftmostJq(jq* self)
		{
			return (jy**)*(long*)self;
		}

		/// <summary>
		/// Keys in the jq and js groups are plain ints; ceo returns the node pointer that is
		/// written into result's first eight bytes, and LowerBoundJs does the same with cep.
		/// </summary>
		internal static unsafe jo* LowerBoundJq(jq* self, jo* result, int* _Keyval)
		{
			*(long*)result = (long)ceo(self, _Keyval);
			return result;
		}

		internal static unsafe jr* DereferenceJt(jt* self)
		{
			return (jr*)(*(long*)self + 32L);
		}

		internal static unsafe jt* ConstructJt(jt* self, ka* _Pnode, kf* _Plist)
		{
			*(long*)self = (long)_Pnode;
			return self;
		}

		[return:MarshalAs(UnmanagedType.U1)]
		internal static unsafe bool EqualsJk(jk* self, jk* _Right)
		{
			return (byte)(*(long*)self == *(long*)_Right ? 1 : 0) != 0;
		}

		internal static unsafe jk* IncrementJk(jk* self)
		{
			cce((jz*)self);
			return self;
		}

		internal static unsafe jr* ArrowJk(jk* self)
		{
			return (jr*)(*(long*)self + 32L);
		}

		internal static unsafe void DeallocateKg(kg* self, ka* _Ptr, ulong _Count)
		{
			bjg((void*)_Ptr, _Count, 48ul);
		}

		internal static unsafe ka** GetHeadKh(kh* self)
		{
			return (ka**)self;
		}

		internal static unsafe kf* GetListKh(kh* self)
		{
			return (kf*)self;
		}

		internal static unsafe kg* GetAllocatorKh(kh* self)
		{
			return (kg*)self;
		}

		internal static unsafe ke* GetComparerKh(kh* self)
		{
			return (ke*)self;
		}

		internal static unsafe void FreeHeadKh(kh* self)
		{
			bjg((void*)*(long*)self, 1ul, 48ul);
		}

		internal static unsafe ka** NodeLeftKa(ka* _Pnode)
		{
			return (ka**)_Pnode;
		}

		internal static unsafe ka** RootJs(js* self)
		{
			return (ka**)(*(long*)self + 8L);
		}

		internal static unsafe ka** RightmostJs(js* self)
		{
			return (ka**)(*(long*)self + 16L);
		}

		internal static unsafe ka** LeftmostJs(js* self)
		{
			return (ka**)*(long*)self;
		}

		internal static unsafe jt* LowerBoundJs(js* self, jt* result, int* _Keyval)
		{
			*(long*)result = (long)cep(self, _Keyval);
			return result;
		}

		/// <summary>
		/// Strict less-than on the two ints, so equal keys compare false in both directions: 5
		/// against 5 gives false, 4 against 5 gives true. The comparer object is not read.
		/// </summary>
		[return:MarshalAs(UnmanagedType.U1)]
		internal static unsafe bool LessInt(ke* self, int* _Left, int* _Right)
		{
			return (byte)(*_Left < *_Right ? 1 : 0) != 0;
		}

		internal static unsafe jr* AddressOfJr(jr* _Val)
		{
			return _Val;
		}

		internal static unsafe kk* GetScaryKj(kj* self)
		{
			return (kk*)self;
		}

		internal static unsafe ke* GetComparerKj(kj* self)
		{
			return (ke*)self;
		}

		internal static unsafe kb* GetListKk(kk* self)
		{
			return (kb*)self;
		}

		internal static unsafe kc* GetAllocatorKk(kk* self)
		{
			return (kc*)self;
		}

		internal static unsafe jl* ConstructJl(jl* self, jy* _Pnode, kb* _Plist)
		{
			*(long*)self = (long)_Pnode;
			return self;
		}

		internal static unsafe jy** NodeLinkJy(jy* _Pnode)
		{
			return (jy**)_Pnode;
		}

		internal static unsafe void DeallocateKl(kl* self, jy* _Ptr, ulong _Count)
		{
			bjg((void*)_Ptr, _Count, 48ul);
		}

		internal static unsafe jy** GetHeadKdConst(kd* self)
		{
			return (jy**)self;
		}

		internal static unsafe void FreeNodeKd(kd* self, jy* _Pnode)
		{
			bjg((void*)_Pnode, 1ul, 48ul);
		}

		/// <summary>
		/// The value pointer is returned as the int key, so the key sits at offset 0 of each jp
		/// value; KeyOfJs, KeyOfValueJp and KeyOfValueJr do the same.
		/// </summary>
		internal static unsafe int* KeyOfJq(jq* self, jp* _Val)
		{
			return (int*)_Val;
		}

		internal static unsafe kn* GetScaryKm(km* self)
		{
			return (kn*)self;
		}

		internal static unsafe ke* GetComparerKm(km* self)
		{
			return (ke*)self;
		}

		internal static unsafe kf* GetListKn(kn* self)
		{
			return (kf*)self;
		}

		internal static unsafe kg* GetAllocatorKn(kn* self)
		{
			return (kg*)self;
		}

		internal static unsafe jr* ArrowJt(jt* self)
		{
			return (jr*)(*(long*)self + 32L);
		}

		internal static unsafe jk* ConstructJk(jk* self, ka* _Pnode, kf* _Plist)
		{
			*(long*)self = (long)_Pnode;
			return self;
		}

		internal static unsafe ka** NodeLinkKa(ka* _Pnode)
		{
			return (ka**)_Pnode;
		}

		internal static unsafe void DeallocateKo(ko* self, ka* _Ptr, ulong _Count)
		{
			bjg((void*)_Ptr, _Count, 48ul);
		}

		internal static unsafe ka** GetHeadKhConst(kh* self)
		{
			return (ka**)self;
		}

		internal static unsafe void FreeNodeKh(kh* self, ka* _Pnode)
		{
			bjg((void*)_Pnode, 1ul, 48ul);
		}

		internal static unsafe int* KeyOfJs(js* self, jr* _Val)
		{
			return (int*)_Val;
		}

		internal static unsafe jx* ConstructJx(jx* self, jy* _Pnode, kb* _Plist)
		{
			*(long*)self = (long)_Pnode;
			return self;
		}

		internal static unsafe jz* ConstructJz(jz* self, ka* _Pnode, kf* _Plist)
		{
			*(long*)self = (long)_Pnode;
			return self;
		}

		internal static unsafe kb* GetListKdConst(kd* self)
		{
			return (kb*)self;
		}

		/// <summary>
		/// Stores cdw's result as the head pointer; FreeHeadKd later frees that address with the
		/// 48-byte size, and AllocateHeadKh with cdy pairs with FreeHeadKh the same way.
		/// </summary>
		internal static unsafe void AllocateHeadKd(kd* self)
		{
			*(long*)self = (long)cdw(self);
		}

		internal static unsafe kf* GetListKhConst(kh* self)
		{
			return (kf*)self;
		}

		internal static unsafe void AllocateHeadKh(kh* self)
		{
			*(long*)self = (long)cdy(self);
		}

		internal static unsafe kk* GetScaryKjConst(kj* self)
		{
			return (kk*)self;
		}

		internal static unsafe kb* GetListKkConst(kk* self)
		{
			return (kb*)self;
		}

		internal static unsafe kn* GetScaryKmConst(km* self)
		{
			return (kn*)self;
		}

		internal static unsafe kf* GetListKnConst(kn* self)
		{
			return (kf*)self;
		}

		internal static unsafe jy* AllocateKc(kc* self, ulong _Count)
		{
			return (jy*)bjf(_Count, 48ul, true);
		}

		internal static unsafe ka* AllocateKg(kg* self, ulong _Count)
		{
			return (ka*)bjf(_Count, 48ul, true);
		}

		internal static unsafe jy* AllocateKl(kl* self, ulong _Count)
		{
			return (jy*)bjf(_Count, 48ul, true);
		}

		internal static unsafe ka* AllocateKo(ko* self, ulong _Count)
		{
			return (ka*)bjf(_Count, 48ul, true);
		}

		internal static unsafe jp* ForwardValueJp(jp* _Val)
		{
			return _Val;
		}

		/// <summary>
		/// Does nothing, so destroying a value in a 48-byte node runs no code, unlike
		/// DestroyValueLl, which calls CheckoutRequestDestruct.
		/// </summary>
		internal static unsafe void DestroyValueKc(kc* self, jp* _Ptr)
		{
		}

		internal static unsafe jr* ForwardValueJr(jr* _Val)
		{
			return _Val;
		}

		internal static unsafe void DestroyValueKg(kg* self, jr* _Ptr)
		{
		}

		internal static unsafe kp* EqualRangeJn(jn* self, kp* result, int* _Keyval)
		{
			cfe(self, result, _Keyval);
			return result;
		}

		internal static unsafe kq* EqualRangeJm(jm* self, kq* result, int* _Keyval)
		{
			cff(self, result, _Keyval);
			return result;
		}

		[return:MarshalAs(UnmanagedType.U1)]
		internal static unsafe bool AllocatorsDifferIl(il* _Left, il* _Right)
		{
			return false;
		}

		internal static unsafe jr* MoveValueJr(jr* _Val)
		{
			return _Val;
		}

		internal static unsafe jp* MoveValueJp(jp* _Val)
		{
			return _Val;
		}

		internal static unsafe void PropagateOnCopyIl(il* _Left, il* _Right)
		{
		}

		internal static unsafe jy** AddressOfNodePointerJy(jy** _Val)
		{
			return _Val;
		}

		internal static unsafe void DestroyPointerKc(kc* self, jy** _Ptr)
		{
		}

		internal static unsafe int* KeyOfValueJp(jp* _Val)
		{
			return (int*)_Val;
		}

		internal static unsafe ka** AddressOfNodePointerKa(ka** _Val)
		{
			return _Val;
		}

		internal static unsafe void DestroyPointerKg(kg* self, ka** _Ptr)
		{
		}

		internal static unsafe int* KeyOfValueJr(jr* _Val)
		{
			return (int*)_Val;
		}

		internal static unsafe void ConstructPointerKc(kc* self, jy** _Ptr, jy** value)
		{
			if (_Ptr != null)
			{
				*(long*)_Ptr = *(long*)value;
			}
		}

		internal static unsafe void ConstructPointerKg(kg* self, ka** _Ptr, ka** value)
		{
			if (_Ptr != null)
			{
				*(long*)_Ptr = *(long*)value;
			}
		}

		/// <summary>
		/// Same strict comparison as LessInt with self ignored; CompareKeysJs is identical, so the
		/// jq and js groups order their int keys the same way.
		/// </summary>
		[return:MarshalAs(UnmanagedType.U1)]
		internal static unsafe bool CompareKeysJq(jq* self, int* _Left, int* _Right)
		{
			return (byte)(*_Left < *_Right ? 1 : 0) != 0;
		}

		[return:MarshalAs(UnmanagedType.U1)]
		internal static unsafe bool CompareKeysJs(js* self, int* _Left, int* _Right)
		{
			return (byte)(*_Left < *_Right ? 1 : 0) != 0;
		}

		internal static unsafe ke* GetComparerKdConst(kd* self)
		{
			return (ke*)self;
		}

		internal static unsafe ke* GetComparerKhConst(kh* self)
		{
			return (ke*)self;
		}

		internal static unsafe ke* GetComparerKjConst(kj* self)
		{
			return (ke*)self;
		}

		internal static unsafe ke* GetComparerKmConst(km* self)
		{
			return (ke*)self;
		}

		internal static unsafe void DestroyValueKlTraits(kl* _Al, jp* _Ptr)
		{
		}

		internal static unsafe void DestroyValueKoTraits(ko* _Al, jr* _Ptr)
		{
		}

		[return:MarshalAs(UnmanagedType.U1)]
		internal static unsafe bool AllocatorsEqualIl(il* _Left, il* _Right)
		{
			return true;
		}

		internal static unsafe void PropagateOnCopyIl(il* _Left, il* _Right, bc tag)
		{
		}

		internal static unsafe void DestroyPointerKlTraits(kl* _Al, jy** _Ptr)
		{
		}

		internal static unsafe ke* ForwardComparerKe(ke* _Arg)
		{
			return _Arg;
		}

		internal static unsafe void DestroyPointerKoTraits(ko* _Al, ka** _Ptr)
		{
		}

		internal static unsafe jy** ForwardNodePointerJy(jy** _Arg)
		{
			return _Arg;
		}

		internal static unsafe void ConstructPointerKlTraits(kl* _Al, jy** _Ptr, jy** value)
		{
			if (_Ptr != null)
			{
				*(long*)_Ptr = *(long*)value;
			}
		}

		internal static unsafe ka** ForwardNodePointerKa(ka** _Arg)
		{
			return _Arg;
		}

		internal static unsafe void ConstructPointerKoTraits(ko* _Al, ka** _Ptr, ka** value)
		{
			if (_Ptr != null)
			{
				*(long*)_Ptr = *(long*)value;
			}
		}

		internal static unsafe il* CopyConstructIl(il* self, il* _Right)
		{
			return self;
		}

		internal static unsafe kc* ConstructKc(kc* self)
		{
			return self;
		}

		internal static unsafe kg* ConstructKg(kg* self)
		{
			return self;
		}

		internal static unsafe kl* ConstructKl(kl* self)
		{
			return self;
		}

		internal static unsafe ko* ConstructKo(ko* self)
		{
			return self;
		}

		[return:MarshalAs(UnmanagedType.U1)]
		internal static unsafe bool AllocatorsEqualIq(iq* left, iq* right)
		{
			return true;
		}

		internal static unsafe void DestroyValueKl(kl* self, jp* _Ptr)
		{
		}

		internal static unsafe void DestroyValueKo(ko* self, jr* _Ptr)
		{
		}

		internal static unsafe int* ForwardInt(int* _Arg)
		{
			return _Arg;
		}

		/// <summary>
		/// Stores the int pointer in the first eight bytes; GetTupleElementKv reads it back, so the
		/// tuple holds a reference to the caller's int rather than a copy.
		/// </summary>
		internal static unsafe kv* ConstructTupleKv(kv* self, int* value)
		{
			*(long*)self = (long)value;
			return self;
		}

		internal static unsafe void DestroyPointerKl(kl* self, jy** _Ptr)
		{
		}

		internal static unsafe void DestroyPointerKo(ko* self, ka** _Ptr)
		{
		}

		internal static unsafe void ConstructPointerKl(kl* self, jy** _Ptr, jy** value)
		{
			if (_Ptr != null)
			{
				*(long*)_Ptr = *(long*)value;
			}
		}

		internal static unsafe void ConstructPointerKo(ko* self, ka** _Ptr, ka** value)
		{
			if (_Ptr != null)
			{
				*(long*)_Ptr = *(long*)value;
			}
		}

		internal static unsafe kv* ConstructTupleKvFromArg(kv* self, int* _This_arg)
		{
			*(long*)self = (long)_This_arg;
			return self;
		}

		internal static unsafe kv* ForwardTupleKv(kv* _Arg)
		{
			return _Arg;
		}

		internal static unsafe jo* ForwardJo(jo* _Arg)
		{
			return _Arg;
		}

		internal static unsafe jo* MoveJo(jo* _Arg)
		{
			return _Arg;
		}

		internal static unsafe jt* ForwardJt(jt* _Arg)
		{
			return _Arg;
		}

		internal static unsafe jt* MoveJt(jt* _Arg)
		{
			return _Arg;
		}

		/// <summary>
		/// DecrementJl and DecrementJo both step back through chg, while IncrementJl uses ccd; the
		/// jk and jt forms use chh and cce.
		/// </summary>
		internal static unsafe jl* DecrementJl(jl* self)
		{
			chg((jx*)self);
			return self;
		}

		internal static unsafe jl* ConstructJl(jl* self)
		{
			*(long*)self = 0L;
			return self;
		}

		internal static unsafe void ReleaseNodeKd(kd* self, jy* _Pnode)
		{
			bjg((void*)_Pnode, 1ul, 48ul);
		}

		internal static unsafe void FreeNewNodeJq(jq* self, jy* _Newnode)
		{
			bjg((void*)_Newnode, 1ul, 48ul);
		}

		internal static unsafe jk* DecrementJk(jk* self)
		{
			chh((jz*)self);
			return self;
		}

		internal static unsafe jk* ConstructJk(jk* self)
		{
			*(long*)self = 0L;
			return self;
		}

		internal static unsafe void ReleaseNodeKh(kh* self, ka* _Pnode)
		{
			bjg((void*)_Pnode, 1ul, 48ul);
		}

		internal static unsafe void FreeNewNodeJs(js* self, ka* _Newnode)
		{
			bjg((void*)_Newnode, 1ul, 48ul);
		}

		internal static unsafe jx* ConstructJx(jx* self)
		{
			*(long*)self = 0L;
			return self;
		}

		internal static unsafe jz* ConstructJz(jz* self)
		{
			*(long*)self = 0L;
			return self;
		}

		internal static unsafe kw* ConstructTupleKw(kw* self, int* _Arg)
		{
			*(long*)self = (long)_Arg;
			return self;
		}

		internal static unsafe jp* ForwardArgJp(jp* _Arg)
		{
			return _Arg;
		}

		internal static unsafe jr* ForwardArgJr(jr* _Arg)
		{
			return _Arg;
		}

		internal static unsafe jo* DecrementJo(jo* self)
		{
			chg((jx*)self);
			return self;
		}

		/// <summary>
		/// MaxSizeJq, MaxSizeJs, MaxSizeKc, MaxSizeKg, MaxSizeOfAllocatorKl, MaxSizeOfAllocatorKo,
		/// MaxSizeKl and MaxSizeKo return one literal regardless of their argument and have to be
		/// kept identical.
		/// </summary>
		internal static unsafe ulong MaxSizeJq(jq* self)
		{
			return 384307168202282325ul;
		}

		internal static unsafe jt* DecrementJt(jt* self)
		{
			chh((jz*)self);
			return self;
		}

		internal static unsafe ulong MaxSizeJs(js* self)
		{
			return 384307168202282325ul;
		}

		internal static unsafe ulong MaxSizeKc(kc* self, _Nil unused)
		{
			return 384307168202282325ul;
		}

		internal static unsafe kc* GetAllocatorKdConst(kd* self)
		{
			return (kc*)self;
		}

		internal static unsafe ulong MaxSizeKg(kg* self, _Nil unused)
		{
			return 384307168202282325ul;
		}

		internal static unsafe kg* GetAllocatorKhConst(kh* self)
		{
			return (kg*)self;
		}

		internal static unsafe kc* GetAllocatorKkConst(kk* self)
		{
			return (kc*)self;
		}

		internal static unsafe ulong MaxSizeOfAllocatorKl(kl* _Al)
		{
			return 384307168202282325ul;
		}

		internal static unsafe kg* GetAllocatorKnConst(kn* self)
		{
			return (kg*)self;
		}

		internal static unsafe ulong MaxSizeOfAllocatorKo(ko* _Al)
		{
			return 384307168202282325ul;
		}

		internal static unsafe ulong MaxSizeKl(kl* self)
		{
			return 384307168202282325ul;
		}

		internal static unsafe ulong MaxSizeKo(ko* self)
		{
			return 384307168202282325ul;
		}

		/// <summary>
		/// Returns _Node unchanged and ignores the value; ConstructNodeJs and ConstructNodeLh do
		/// the same.
		/// </summary>
		internal static unsafe jy* ConstructNodeJq(jq* self, jy* _Node, jp* unused)
		{
			return _Node;
		}

		internal static unsafe ka* ConstructNodeJs(js* self, ka* _Node, jr* unused)
		{
			return _Node;
		}

		internal static unsafe kv* MoveTupleKv(kv* _Arg)
		{
			return _Arg;
		}

		internal static unsafe int* GetTupleElementKv(kv* _Tuple)
		{
			return (int*)*(long*)_Tuple;
		}

		/// <summary>
		/// Only Disabled and NotStarted have their own mapping; any other native value, including
		/// one outside the enum, becomes Unknown.
		/// </summary>
		internal static ClientInteraction.DemoStartMode ToClientDemoStartMode(NationalInstruments.LicenseManagement.NativeInterop.DemoStartMode demoStartMode)
		{
			switch (demoStartMode)
			{
				case NationalInstruments.LicenseManagement.NativeInterop.DemoStartMode.Disabled:
					return ClientInteraction.DemoStartMode.Disabled;
				case NationalInstruments.LicenseManagement.NativeInterop.DemoStartMode.NotStarted:
					return ClientInteraction.DemoStartMode.NotStarted;
				default:
					return ClientInteraction.DemoStartMode.Unknown;
			}
		}

		/// <summary>
		/// Unknown and Instant map through the switch cases, Deferred is tested inside the default
		/// branch, and any other value, including one outside the enum, becomes Unknown.
		/// </summary>
		internal static ClientInteraction.RequestType ToClientRequestType(NationalInstruments.LicenseManagement.NativeInterop.RequestType requestType)
		{
			switch (requestType)
			{
				case NationalInstruments.LicenseManagement.NativeInterop.RequestType.Unknown:
					return ClientInteraction.RequestType.Unknown;
				case NationalInstruments.LicenseManagement.NativeInterop.RequestType.Instant:
					return ClientInteraction.RequestType.Instant;
				default:
				{
					ClientInteraction.RequestType result;
					if (requestType== NationalInstruments.LicenseManagement.NativeInterop.RequestType.Deferred)
					{
						result = ClientInteraction.RequestType.Deferred;
					}
					else
					{
						result = ClientInteraction.RequestType.Unknown;
					}
					return result;
				}
			}
		}

		/// <summary>
		/// Nag, Standard and Custom map through the switch, Subscription is tested in the default
		/// branch, and any other value falls back to Nag, the same as an explicit Nag.
		/// </summary>
		internal static ClientInteraction.WizardMode ToClientWizardMode(NationalInstruments.LicenseManagement.NativeInterop.WizardMode wizardMode)
		{
			switch (wizardMode)
			{
				case NationalInstruments.LicenseManagement.NativeInterop.WizardMode.Nag:
					return ClientInteraction.WizardMode.Nag;
				case NationalInstruments.LicenseManagement.NativeInterop.WizardMode.Standard:
					return ClientInteraction.WizardMode.Standard;
				case NationalInstruments.LicenseManagement.NativeInterop.WizardMode.Custom:
					return ClientInteraction.WizardMode.Custom;
				default:
				{
					ClientInteraction.WizardMode result;
					if (wizardMode== NationalInstruments.LicenseManagement.NativeInterop.WizardMode.Subscription)
					{
						result = ClientInteraction.WizardMode.Subscription;
					}
					else
					{
						result = ClientInteraction.WizardMode.Nag;
					}
					return result;
				}
			}
		}

		/// <summary>
		/// Unknown, Website and QuoteUi keep their meaning; any other value, including one outside
		/// the enum, becomes BuyWebsite rather than Unknown.
		/// </summary>
		internal static ClientInteraction.SourceOfActivation ToClientSourceOfActivation(NationalInstruments.LicenseManagement.NativeInterop.SourceOfActivation sourceOfActivation)
		{
			switch (sourceOfActivation)
			{
				case NationalInstruments.LicenseManagement.NativeInterop.SourceOfActivation.Unknown:
					return ClientInteraction.SourceOfActivation.Unknown;
				case NationalInstruments.LicenseManagement.NativeInterop.SourceOfActivation.Website:
					return ClientInteraction.SourceOfActivation.Website;
				default:
				{
					ClientInteraction.SourceOfActivation result;
					if (sourceOfActivation== NationalInstruments.LicenseManagement.NativeInterop.SourceOfActivation.QuoteUi)
					{
						result = ClientInteraction.SourceOfActivation.QuoteUi;
					}
					else
					{
						result = ClientInteraction.SourceOfActivation.BuyWebsite;
					}
					return result;
				}
			}
		}

		/// <summary>
		/// Success, InvalidBorrowOrCheckinTime and MaxBorrowTimeReached map one to one; every other
		/// managed value comes back as LocalServerNotAllowed.
		/// </summary>
		internal static VlaPolicyStatus ToNativeVlaPolicyStatus(ClientInteraction.VlaPolicyStatus clientInteractionVlaPolicyStatus)
		{
			switch (clientInteractionVlaPolicyStatus)
			{
				case ClientInteraction.VlaPolicyStatus.Success:
					return NationalInstruments.LicenseManagement.NativeInterop.VlaPolicyStatus.Success;
				case ClientInteraction.VlaPolicyStatus.InvalidBorrowOrCheckinTime:
					return NationalInstruments.LicenseManagement.NativeInterop.VlaPolicyStatus.InvalidBorrowOrCheckinTime;
				case ClientInteraction.VlaPolicyStatus.MaxBorrowTimeReached:
					return NationalInstruments.LicenseManagement.NativeInterop.VlaPolicyStatus.MaxBorrowTimeReached;
				default:
					return NationalInstruments.LicenseManagement.NativeInterop.VlaPolicyStatus.LocalServerNotAllowed;
			}
		}

		/// <summary>
		/// Six actions map one to one; a value outside those six comes back as LoginToBuy, the same
		/// as an explicit LoginToBuy.
		/// </summary>
		internal static WizardAction ToNativeWizardAction(ClientInteraction.WizardAction clientInteractionWizardAction)
		{
			switch (clientInteractionWizardAction)
			{
				case ClientInteraction.WizardAction.LoginToBuy:
					return NationalInstruments.LicenseManagement.NativeInterop.WizardAction.LoginToBuy;
				case ClientInteraction.WizardAction.Buy:
					return NationalInstruments.LicenseManagement.NativeInterop.WizardAction.Buy;
				case ClientInteraction.WizardAction.ActivateProduct:
					return NationalInstruments.LicenseManagement.NativeInterop.WizardAction.ActivateProduct;
				case ClientInteraction.WizardAction.ActivateSubscription:
					return NationalInstruments.LicenseManagement.NativeInterop.WizardAction.ActivateSubscription;
				case ClientInteraction.WizardAction.DownloadLicense:
					return NationalInstruments.LicenseManagement.NativeInterop.WizardAction.DownloadLicense;
				case ClientInteraction.WizardAction.Nothing:
					return NationalInstruments.LicenseManagement.NativeInterop.WizardAction.Nothing;
				default:
					return NationalInstruments.LicenseManagement.NativeInterop.WizardAction.LoginToBuy;
			}
		}

		/// <summary>
		/// Success, ValidationFailure and NoServerFound map one to one; every other status comes
		/// back as Failed.
		/// </summary>
		internal static CheckoutStatus ToNativeCheckoutStatus(ClientInteraction.CheckoutStatus clientInteractionCheckoutStatus)
		{
			switch (clientInteractionCheckoutStatus)
			{
				case ClientInteraction.CheckoutStatus.Success:
					return NationalInstruments.LicenseManagement.NativeInterop.CheckoutStatus.Success;
				case ClientInteraction.CheckoutStatus.ValidationFailure:
					return NationalInstruments.LicenseManagement.NativeInterop.CheckoutStatus.ValidationFailure;
				case ClientInteraction.CheckoutStatus.NoServerFound:
					return NationalInstruments.LicenseManagement.NativeInterop.CheckoutStatus.NoServerFound;
				default:
					return NationalInstruments.LicenseManagement.NativeInterop.CheckoutStatus.Failed;
			}
		}

		/// <summary>
		/// Builds the native Version in place from Major, Minor and Tiny and returns self, so self
		/// must point to storage the caller owns.
		/// </summary>
		internal static unsafe Version* ConstructNativeVersion(Version* self, ClientInteraction.Version clientInteractionVersion)
		{
			VersionConstruct(self, clientInteractionVersion.Major, clientInteractionVersion.Minor, clientInteractionVersion.Tiny);
			return self;
		}

		/// <summary>
		/// Six results map one to one; anything else comes back as FailedWithUnknownError, so
		/// unexpected managed values stay distinct from InternalError.
		/// </summary>
		internal static ActivationResult ToNativeActivationResult(ClientInteraction.ActivationResult clientInteractionaActivationResult)
		{
			switch (clientInteractionaActivationResult)
			{
				case ClientInteraction.ActivationResult.Success:
					return NationalInstruments.LicenseManagement.NativeInterop.ActivationResult.Success;
				case ClientInteraction.ActivationResult.AlreadyLicensed:
					return NationalInstruments.LicenseManagement.NativeInterop.ActivationResult.AlreadyLicensed;
				case ClientInteraction.ActivationResult.ProductNotSupported:
					return NationalInstruments.LicenseManagement.NativeInterop.ActivationResult.ProductNotSupported;
				case ClientInteraction.ActivationResult.InvalidSerialNumber:
					return NationalInstruments.LicenseManagement.NativeInterop.ActivationResult.InvalidSerialNumber;
				case ClientInteraction.ActivationResult.UnknownAttributes:
					return NationalInstruments.LicenseManagement.NativeInterop.ActivationResult.UnknownAttributes;
				case ClientInteraction.ActivationResult.InternalError:
					return NationalInstruments.LicenseManagement.NativeInterop.ActivationResult.InternalError;
				default:
					return NationalInstruments.LicenseManagement.NativeInterop.ActivationResult.FailedWithUnknownError;
			}
		}

		/// <summary>
		/// Six results map one to one; anything else comes back as Fail, the same as an explicit
		/// Fail.
		/// </summary>
		internal static MultipleActivationResult ToNativeMultipleActivationResult(ClientInteraction.MultipleActivationResult clientInteractionMultipleActivationResult)
		{
			switch (clientInteractionMultipleActivationResult)
			{
				case ClientInteraction.MultipleActivationResult.Success:
					return NationalInstruments.LicenseManagement.NativeInterop.MultipleActivationResult.Success;
				case ClientInteraction.MultipleActivationResult.PartialSuccess:
					return NationalInstruments.LicenseManagement.NativeInterop.MultipleActivationResult.PartialSuccess;
				case ClientInteraction.MultipleActivationResult.Fail:
					return NationalInstruments.LicenseManagement.NativeInterop.MultipleActivationResult.Fail;
				case ClientInteraction.MultipleActivationResult.AlreadyLicensed:
					return NationalInstruments.LicenseManagement.NativeInterop.MultipleActivationResult.AlreadyLicensed;
				case ClientInteraction.MultipleActivationResult.InternalError:
					return NationalInstruments.LicenseManagement.NativeInterop.MultipleActivationResult.InternalError;
				case ClientInteraction.MultipleActivationResult.Cancel:
					return NationalInstruments.LicenseManagement.NativeInterop.MultipleActivationResult.Cancel;
				default:
					return NationalInstruments.LicenseManagement.NativeInterop.MultipleActivationResult.Fail;
			}
		}

		/// <summary>
		/// Seven results map one to one; an unlisted value, including one outside the enum, comes
		/// back as Accepted, so a native caller receives Accepted for those too.
		/// </summary>
		internal static UpdateServiceResult ToNativeUpdateServiceResult(ClientInteraction.UpdateServiceResult clientInteractionUpdateServiceResult)
		{
			switch (clientInteractionUpdateServiceResult)
			{
				case ClientInteraction.UpdateServiceResult.Accepted:
					return NationalInstruments.LicenseManagement.NativeInterop.UpdateServiceResult.Accepted;
				case ClientInteraction.UpdateServiceResult.NagTimeInFuture:
					return NationalInstruments.LicenseManagement.NativeInterop.UpdateServiceResult.NagTimeInFuture;
				case ClientInteraction.UpdateServiceResult.MaxDelaysExceeded:
					return NationalInstruments.LicenseManagement.NativeInterop.UpdateServiceResult.MaxDelaysExceeded;
				case ClientInteraction.UpdateServiceResult.UpgradeInProgress:
					return NationalInstruments.LicenseManagement.NativeInterop.UpdateServiceResult.UpgradeInProgress;
				case ClientInteraction.UpdateServiceResult.DataCenterDisabled:
					return NationalInstruments.LicenseManagement.NativeInterop.UpdateServiceResult.DataCenterDisabled;
				case ClientInteraction.UpdateServiceResult.AlreadyScheduledWithSameTime:
					return NationalInstruments.LicenseManagement.NativeInterop.UpdateServiceResult.AlreadyScheduledWithSameTime;
				case ClientInteraction.UpdateServiceResult.TimeoutOfRequestExpired:
					return NationalInstruments.LicenseManagement.NativeInterop.UpdateServiceResult.TimeoutOfRequestExpired;
				default:
					return NationalInstruments.LicenseManagement.NativeInterop.UpdateServiceResult.Accepted;
			}
		}

		/// <summary>
		/// Reaches the value 32 bytes past the stored address, like ArrowLj and DereferenceLg.
		/// </summary>
		internal static unsafe lk* DereferenceLj(lj* self)
		{
			return (lk*)(*(long*)self + 32L);
		}

		internal static unsafe ll* SelectAllocatorLl(ll* self, ll* result, _Nil unused)
		{
			return result;
		}

		internal static unsafe ll* GetAllocatorLm(lm* self)
		{
			return (ll*)self;
		}

		/// <summary>
		/// The ls node group uses 72 bytes per element throughout: FreeHeadLm, FreeNodeLm,
		/// ReleaseNodeLm, DeallocateLl, DeallocateLr, AllocateLl and AllocateLr all pass 72.
		/// </summary>
		internal static unsafe void FreeHeadLm(lm* self)
		{
			bjg((void*)*(long*)self, 1ul, 72ul);
		}

		internal static unsafe lk* IdentityLk(lk* _Val)
		{
			return _Val;
		}

		internal static unsafe lp* GetScaryLo(lo* self)
		{
			return (lp*)self;
		}

		internal static unsafe ll* GetAllocatorLp(lp* self)
		{
			return (ll*)self;
		}

		internal static unsafe lk* ArrowLj(lj* self)
		{
			return (lk*)(*(long*)self + 32L);
		}

		internal static unsafe lr* CopyConstructLr(lr* self, lr* _Al)
		{
			return self;
		}

		internal static unsafe ls** GetHeadLm(lm* self)
		{
			return (ls**)self;
		}

		internal static unsafe void FreeNodeLm(lm* self, ls* _Pnode)
		{
			bjg((void*)_Pnode, 1ul, 72ul);
		}

		internal static unsafe lj* BeginLh(lh* self, lj* result)
		{
			*(long*)result = *(long*)self;
			return result;
		}

		internal static unsafe lj* ConstructLj(lj* self, ls* _Pnode, lt* _Plist)
		{
			*(long*)self = (long)_Pnode;
			return self;
		}

		[return:MarshalAs(UnmanagedType.U1)]
		internal static unsafe bool NotEqualsLg(lg* self, lg* _Right)
		{
			return (byte)((byte)(*(long*)self == *(long*)_Right ? 1 : 0) == 0 ? 1 : 0) != 0;
		}

		[return:MarshalAs(UnmanagedType.U1)]
		internal static unsafe bool EqualsLg(lg* self, lg* _Right)
		{
			return (byte)(*(long*)self == *(long*)_Right ? 1 : 0) != 0;
		}

		internal static unsafe lk* DereferenceLg(lg* self)
		{
			return (lk*)(*(long*)self + 32L);
		}

		internal static unsafe void DeallocateLl(ll* self, ls* _Ptr, ulong _Count)
		{
			bjg((void*)_Ptr, _Count, 72ul);
		}

		[SpecialName]
		internal static unsafe lr* ConstructLr(lr* self, lr* other)
		{
			return self;
		}

		internal static unsafe lt* GetListLm(lm* self)
		{
			return (lt*)self;
		}

		internal static unsafe ll* GetAllocatorLmConst(lm* self)
		{
			return (ll*)self;
		}

		/// <summary>
		/// Stores cld's result as the head pointer; FreeHeadLm later frees that address with the
		/// 72-byte size.
		/// </summary>
		internal static unsafe void AllocateHeadLm(lm* self)
		{
			*(long*)self = (long)cld(self);
		}

		internal static unsafe ls** NodeLeftLs(ls* _Pnode)
		{
			return (ls**)_Pnode;
		}

		internal static unsafe ls** LeftmostLh(lh* self)
		{
			return (ls**)*(long*)self;
		}

		internal static unsafe ls* GetNodeLu(lu* self)
		{
			return (ls*)*(long*)self;
		}

		internal static unsafe lp* GetScaryLoConst(lo* self)
		{
			return (lp*)self;
		}

		internal static unsafe lt* GetListLp(lp* self)
		{
			return (lt*)self;
		}

		internal static unsafe ll* GetAllocatorLpConst(lp* self)
		{
			return (ll*)self;
		}

		internal static unsafe lg* IncrementLg(lg* self)
		{
			clo((lu*)self);
			return self;
		}

		internal static unsafe lg* ConstructLg(lg* self, ls* _Pnode, lt* _Plist)
		{
			*(long*)self = (long)_Pnode;
			return self;
		}

		internal static unsafe ls** NodeLinkLs(ls* _Pnode)
		{
			return (ls**)_Pnode;
		}

		internal static unsafe void DeallocateLr(lr* self, ls* _Ptr, ulong _Count)
		{
			bjg((void*)_Ptr, _Count, 72ul);
		}

		internal static unsafe ls** GetHeadLmConst(lm* self)
		{
			return (ls**)self;
		}

		/// <summary>
		/// Same offsets as RootCs: the root slot is 8 bytes and the rightmost slot 16 bytes past
		/// the address stored at self, and LeftmostLh returns that address itself.
		/// </summary>
		internal static unsafe ls** RootLh(lh* self)
		{
			return (ls**)(*(long*)self + 8L);
		}

		internal static unsafe ls** RightmostLh(lh* self)
		{
			return (ls**)(*(long*)self + 16L);
		}

		internal static unsafe lu* ConstructLu(lu* self, ls* _Pnode, lt* _Plist)
		{
			*(long*)self = (long)_Pnode;
			return self;
		}

		internal static unsafe ls* AllocateLl(ll* self, ulong _Count)
		{
			return (ls*)bjf(_Count, 72ul, true);
		}

		internal static unsafe lt* GetListLmConst(lm* self)
		{
			return (lt*)self;
		}

		internal static unsafe lt* GetListLpConst(lp* self)
		{
			return (lt*)self;
		}

		internal static unsafe ls* AllocateLr(lr* self, ulong _Count)
		{
			return (ls*)bjf(_Count, 72ul, true);
		}

		internal static unsafe lv* EqualRangeLi(li* self, lv* result, CheckoutRequest* _Keyval)
		{
			cmi(self, result, _Keyval);
			return result;
		}

		internal static unsafe ll* ConvertConstructLl(ll* self, lr* _Right)
		{
			return self;
		}

		internal static unsafe lk* AddressOfLk(lk* _Val)
		{
			return _Val;
		}

		internal static unsafe ls** AddressOfNodePointerLs(ls** _Val)
		{
			return _Val;
		}

		internal static unsafe void DestroyPointerLl(ll* self, ls** _Ptr)
		{
		}

		/// <summary>
		/// Unlike the jp and jr value destructors, which do nothing, values in this group run
		/// CheckoutRequestDestruct on the lk value read from offset 0; DestroyValueLrTraits and
		/// DestroyValueLr do the same.
		/// </summary>
		internal static unsafe void DestroyValueLl(ll* self, lk* _Ptr)
		{
			CheckoutRequestDestruct((CheckoutRequest*)_Ptr);
		}

		internal static unsafe void ConstructPointerLl(ll* self, ls** _Ptr, ls** value)
		{
			if (_Ptr != null)
			{
				*(long*)_Ptr = *(long*)value;
			}
		}

		/// <summary>
		/// Returns result untouched and ignores self, whereas GetComparerLm and GetComparerLo
		/// reinterpret self as the comparer.
		/// </summary>
		internal static unsafe CheckoutRequestComparer* GetComparerLh(lh* self, CheckoutRequestComparer* result)
		{
			return result;
		}

		internal static unsafe CheckoutRequestComparer* GetComparerLm(lm* self)
		{
			return (CheckoutRequestComparer*)self;
		}

		internal static unsafe CheckoutRequestComparer* GetComparerLo(lo* self)
		{
			return (CheckoutRequestComparer*)self;
		}

		internal static unsafe ll* ForwardLl(ll* _Arg)
		{
			return _Arg;
		}

		internal static unsafe lr* ForwardLr(lr* _Arg)
		{
			return _Arg;
		}

		internal static unsafe void DestroyPointerLrTraits(lr* _Al, ls** _Ptr)
		{
		}

		internal static unsafe void DestroyValueLrTraits(lr* _Al, lk* _Ptr)
		{
			CheckoutRequestDestruct((CheckoutRequest*)_Ptr);
		}

		internal static unsafe ls** ForwardNodePointerLs(ls** _Arg)
		{
			return _Arg;
		}

		internal static unsafe void ConstructPointerLrTraits(lr* _Al, ls** _Ptr, ls** value)
		{
			if (_Ptr != null)
			{
				*(long*)_Ptr = *(long*)value;
			}
		}

		internal static unsafe ll* ConstructLl(ll* self)
		{
			return self;
		}

		internal static unsafe CheckoutRequestComparer* GetComparerLmConst(lm* self)
		{
			return (CheckoutRequestComparer*)self;
		}

		/// <summary>
		/// Writes the node pointer that cng returns into result's first eight bytes, so the
		/// resulting lj position holds that node.
		/// </summary>
		internal static unsafe lj* LowerBoundLh(lh* self, lj* result, CheckoutRequest* _Keyval)
		{
			*(long*)result = (long)cng(self, _Keyval);
			return result;
		}

		internal static unsafe CheckoutRequestComparer* GetComparerLoConst(lo* self)
		{
			return (CheckoutRequestComparer*)self;
		}

		internal static unsafe lr* ConstructLr(lr* self)
		{
			return self;
		}

		internal static unsafe CheckoutRequest* KeyOfLh(lh* self, lk* _Val)
		{
			return (CheckoutRequest*)_Val;
		}

		internal static unsafe void DestroyPointerLr(lr* self, ls** _Ptr)
		{
		}

		internal static unsafe void DestroyValueLr(lr* self, lk* _Ptr)
		{
			CheckoutRequestDestruct((CheckoutRequest*)_Ptr);
		}

		internal static unsafe void ConstructPointerLr(lr* self, ls** _Ptr, ls** value)
		{
			if (_Ptr != null)
			{
				*(long*)_Ptr = *(long*)value;
			}
		}

		internal static unsafe CheckoutRequest* KeyOfValueLk(lk* _Val)
		{
			return (CheckoutRequest*)_Val;
		}

		/// <summary>
		/// Bit 0 of flags decides whether memory is released: flags 1 destroys the CheckoutRequest
		/// and frees 40 bytes, flags 0 only destroys it; DestructLk never frees.
		/// </summary>
		internal static unsafe void* DeletingDestructLk(lk* self, uint flags)
		{
			CheckoutRequestDestruct((CheckoutRequest*)self);
			if ((flags & 1u) != 0u)
			{
				delete((void*)self, 40ul);
			}
			return (void*)self;
		}

		internal static unsafe void DestructLk(lk* self)
		{
			CheckoutRequestDestruct((CheckoutRequest*)self);
		}

		[return:MarshalAs(UnmanagedType.U1)]
		internal static unsafe bool CompareKeysLh(lh* self, CheckoutRequest* _Left, CheckoutRequest* _Right)
		{
			return bjx((CheckoutRequestComparer*)self, _Left, _Right);
		}

		internal static unsafe lj* ForwardLj(lj* _Arg)
		{
			return _Arg;
		}

		internal static unsafe lj* MoveLj(lj* _Arg)
		{
			return _Arg;
		}

		internal static unsafe _One_then_variadic_args_t* ForwardOneArgsTag(_One_then_variadic_args_t* _Arg)
		{
			return _Arg;
		}

		/// <summary>
		/// Forwards to cob with self reinterpreted as lm*; the copy tag and the bd tag are ignored.
		/// </summary>
		internal static unsafe ls* CopyNodesLh(lh* self, lk* _Val, lh._Copy_tag unused, bd tag)
		{
			return cob((lm*)self, _Val);
		}

		internal static unsafe lg* DecrementLg(lg* self)
		{
			cnw((lu*)self);
			return self;
		}

		internal static unsafe lg* ConstructLg(lg* self)
		{
			*(long*)self = 0L;
			return self;
		}

		internal static unsafe ll* ConstructLl(ll* self, ll* _Right)
		{
			return self;
		}

		internal static unsafe void ReleaseNodeLm(lm* self, ls* _Pnode)
		{
			bjg((void*)_Pnode, 1ul, 72ul);
		}

		internal static unsafe lu* ConstructLu(lu* self)
		{
			*(long*)self = 0L;
			return self;
		}

		internal static unsafe lk* ForwardLk(lk* _Arg)
		{
			return _Arg;
		}

		internal static unsafe ll* MoveLl(ll* _Arg)
		{
			return _Arg;
		}

		internal static unsafe lj* DecrementLj(lj* self)
		{
			cnw((lu*)self);
			return self;
		}

		/// <summary>
		/// MaxSizeLh, MaxSizeLl, MaxSizeOfAllocatorLr and MaxSizeLr return one literal regardless
		/// of their argument and have to be kept identical.
		/// </summary>
		internal static unsafe ulong MaxSizeLh(lh* self)
		{
			return 256204778801521550ul;
		}

		internal static unsafe ulong MaxSizeLl(ll* self, _Nil unused)
		{
			return 256204778801521550ul;
		}

		internal static unsafe ulong MaxSizeOfAllocatorLr(lr* _Al)
		{
			return 256204778801521550ul;
		}

		internal static unsafe ulong MaxSizeLr(lr* self)
		{
			return 256204778801521550ul;
		}

		internal static unsafe ls* ConstructNodeLh(lh* self, ls* _Node, lk* unused)
		{
			return _Node;
		}

		/// <summary>
		/// Keeps both failures: innerException is the one that stopped the module loading,
		/// nestedException the one raised while cleaning up afterwards.
		/// </summary>
		internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
		{
			throw new ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
		}

		/// <summary>
		/// Both overloads always throw a ModuleLoadException; the second keeps the triggering
		/// exception as its inner exception.
		/// </summary>
		internal static void ThrowModuleLoadException(string errorMessage)
		{
			throw new ModuleLoadException(errorMessage);
		}

		internal static void ThrowModuleLoadException(string errorMessage, Exception innerException)
		{
			throw new ModuleLoadException(errorMessage, innerException);
		}

		/// <summary>
		/// Adds the handler through ModuleUninitializer._ModuleUninitializer.AddHandler;
		/// RegisterUninitializer uses it to hook OnDomainUnload.
		/// </summary>
		internal static void RegisterModuleUninitializer(EventHandler handler)
		{
			ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
		}

		/// <summary>
		/// Only a __scrt_native_dllmain_reason above 1 counts as true: values 0 and 1 give false, 2
		/// and above give true.
		/// </summary>
		[return:MarshalAs(UnmanagedType.U1)]
		internal static bool __scrt_is_safe_for_managed_code()
		{
			int result;
			if (__scrt_native_dllmain_reason > 1u)
			{
				result = 1;
			}
			else
			{
				result = 0;
			}
			return result != 0;
		}

		/// <summary>
		/// Ignores cookie and returns 0; it has the same shape as UninitializeNative but does no
		/// teardown.
		/// </summary>
		[SecuritySafeCritical]
		internal static unsafe int EmptyDomainCallback(void* cookie)
		{
			GC.KeepAlive(2147483647);
			return 0;
		}

		/// <summary>
		/// True when cpg() holds and bev is false, or when cph() holds, bfb is false and the native
		/// startup state is still uninitialized; for example cpg() false, cph() true and bfb false
		/// still gives false once the state has moved past uninitialized.
		/// </summary>
		[SecuritySafeCritical]
		[return:MarshalAs(UnmanagedType.U1)]
		internal static bool IsInitializationNeeded()
		{
			int result;
			if (cpg() && !bev || cph() && !bfb && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized)
			{
				result = 1;
			}
			else
			{
				result = 0;
			}
			return (byte)result != 0;
		}

		/// <summary>
		/// Returns bet as it stands, with no check or side effect.
		/// </summary>
		[return:MarshalAs(UnmanagedType.U1)]
		internal static bool GetInitializedFlag()
		{
			return bet;
		}

		/// <summary>
		/// The Clear and Reset helpers each write one field back to 0, false or Progress.None and
		/// touch nothing else; clearing appDomainRegistered makes later OnDomainUnload calls return
		/// at once.
		/// </summary>
		internal static void ClearAppDomainRegistered()
		{
			appDomainRegistered = 0;
		}

		internal static void ClearUnloadStarted()
		{
			unloadStarted = 0;
		}

		internal static void ClearVtablesInitialized()
		{
			vtablesInitialized = false;
		}

		internal static void ResetNativeProgress()
		{
			nativeProgress = Progress.None;
		}

		internal static void ResetVtableProgress()
		{
			vtableProgress = Progress.None;
		}

		internal static void ResetProcessProgress()
		{
			processProgress = Progress.None;
		}

		internal static void ResetAppDomainProgress()
		{
			appDomainProgress = Progress.None;
		}

		/// <summary>
		/// Stores the default-appdomain failure text in the message handle before calling cpk, so a
		/// ModuleLoadException built from GetHandleString after a failure in cpk names this stage.
		/// </summary>
		[SecuritySafeCritical]
		internal static unsafe void InitializeDefaultDomain(LanguageSupport* self)
		{
			SetHandleString((mv*)self, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
			cpk();
		}

		/// <summary>
		/// Sets this stage's failure text before registering OnDomainUnload, so a failure during
		/// registration is reported with that message.
		/// </summary>
		[SecurityCritical]
		[DebuggerStepThrough]
		internal static unsafe void RegisterUninitializer(LanguageSupport* self)
		{
			SetHandleString((mv*)self, "The C++ module failed to load during registration for the unload events.\n");
			RegisterModuleUninitializer(OnDomainUnload);
		}

		/// <summary>
		/// Runs _app_exit_callback; OnDomainUnload and Cleanup both call this after decrementing
		/// bew and before deciding on cqb.
		/// </summary>
		[SecurityCritical]
		internal static void RunAppDomainExitCallbacks()
		{
			_app_exit_callback();
		}

		/// <summary>
		/// Runs _exit_callback, then clears bev so the first branch of IsInitializationNeeded can
		/// pass again. _cexit and the reset of the native startup state happen only while bey is
		/// set, and bey is cleared with them, so a second call skips _cexit; bfb is cleared either
		/// way and the result is always 0.
		/// </summary>
		[SecurityCritical]
		internal static unsafe int UninitializeNative(void* cookie)
		{
			_exit_callback();
			bev = false;
			// Guarding on bey keeps _cexit from running twice for one native start-up.
			if (bey)
			{
				_cexit();
				__scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
				bey = false;
			}
			bfb = false;
			return 0;
		}

		/// <summary>
		/// Runs the unload teardown at most once per registration: both the appDomainRegistered
		/// test and winning the exchange of unloadStarted from 0 to 1 are needed before anything
		/// happens.
		/// </summary>
		[SecurityCritical]
		[PrePrepareMethod]
		[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
		internal static void OnDomainUnload(object sender, EventArgs args)
		{
			if (appDomainRegistered != 0 && Interlocked.Exchange(ref unloadStarted, 1) == 0)
			{
				bool flag;
				// bew is decremented before the exit callbacks run, but cqb waits until after
				// them, and only the call that brought bew to 0 runs it.
				flag = Interlocked.Decrement(ref bew) == 0;
				RunAppDomainExitCallbacks();
				if (flag)
				{
					cqb();
				}
			}
		}

		/// <summary>
		/// Same decrement, callbacks and cqb as OnDomainUnload, but without the appDomainRegistered
		/// and unloadStarted guards. If any step throws, the failure becomes a
		/// ModuleLoadExceptionHandlerException carrying both the original load failure and the new
		/// exception.
		/// </summary>
		[SecurityCritical]
		[DebuggerStepThrough]
		[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
		internal static unsafe void Cleanup(LanguageSupport* self, Exception innerException)
		{
			try
			{
				bool flag;
				flag = Interlocked.Decrement(ref bew) == 0;
				RunAppDomainExitCallbacks();
				if (flag)
				{
					cqb();
				}
			}
			catch (Exception nestedException)
			{
				ThrowNestedModuleLoadException(innerException, nestedException);
			}
		}

		/// <summary>
		/// Allocates the GCHandle message slot in the first eight bytes of self;
		/// DestructLanguageSupport frees it, and the Get and Set string helpers work only between
		/// the two.
		/// </summary>
		[SecurityCritical]
		internal static unsafe LanguageSupport* ConstructLanguageSupport(LanguageSupport* self)
		{
			AllocateHandle((mv*)self);
			return self;
		}

		[SecurityCritical]
		internal static unsafe void DestructLanguageSupport(LanguageSupport* self)
		{
			FreeHandle((mv*)self);
		}

		/// <summary>
		/// Sets a generic failure message, raises bew and marks that it did, then runs cpy. Any
		/// exception is turned into a ModuleLoadException carrying the handle's current message,
		/// after Cleanup has undone the bew increment when it happened.
		/// </summary>
		[DebuggerStepThrough]
		[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
		[SecurityCritical]
		internal static unsafe void InitializeLanguageSupport(LanguageSupport* self)
		{
			bool flag;
			flag = false;
			// The empty try with the increment in its finally runs as a constrained region that a
			// thread abort cannot split, so flag is true exactly when bew was raised.
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
				SetHandleString((mv*)self, "The C++ module failed to load.\n");
				RuntimeHelpers.PrepareConstrainedRegions();
				try
				{
				}
				finally
				{
					Interlocked.Increment(ref bew);
					flag = true;
				}
				cpy(self);
			}
			catch (Exception wrappedException)
			{
				// Cleanup only runs when bew was raised, so a failure before the increment never
				// decrements a counter it did not touch.
				if (flag)
				{
					Cleanup(self, wrappedException);
				}
				// Reports whatever message the handle holds at this point: the generic text set
				// above unless a later step stored its own, as InitializeDefaultDomain and
				// RegisterUninitializer do before their work.
				ThrowModuleLoadException(GetHandleString((mv*)self), wrappedException);
			}
		}

		/// <summary>
		/// Rebuilds the GCHandle from the value in self's first eight bytes and returns its target
		/// as a string; AllocateHandle must have run first, because a zero value makes the
		/// conversion to GCHandle throw.
		/// </summary>
		[SecuritySafeCritical]
		internal static unsafe string GetHandleString(mv* self)
		{
			long value;
			value = *(long*)self;
			GCHandle target;
			target= (GCHandle)new IntPtr(value);
			return (string)target.Target;
		}

		[DebuggerStepThrough]
		[SecurityCritical]
		internal static unsafe mv* SetHandleString(mv* self, string t)
		{
			long value;
			value = *(long*)self;
			GCHandle target;
			target = (GCHandle)new IntPtr(value);
			target.Target = t;
			return self;
		}

		/// <summary>
		/// Frees the handle and zeroes the slot, so a later Get or Set on the same self throws
		/// rather than reaching a freed handle.
		/// </summary>
		[DebuggerStepThrough]
		[SecurityCritical]
		internal static unsafe void FreeHandle(mv* self)
		{
			long value;
			value = *(long*)self;
			GCHandle gCHandle;
			gCHandle= (GCHandle)new IntPtr(value);
			gCHandle.Free();
			*(long*)self = 0L;
		}

		/// <summary>
		/// Allocates a normal, non-pinned GCHandle with a null target and stores its IntPtr in
		/// self's first eight bytes; the target stays null until SetHandleString runs.
		/// </summary>
		[DebuggerStepThrough]
		[SecuritySafeCritical]
		internal static unsafe mv* AllocateHandle(mv* self)
		{
			*(long*)self = (long)(IntPtr)GCHandle.Alloc(null);
			return self;
		}

		/// <summary>
		/// Widens count to ulong and forwards to the ulong overload; count has to be non-negative,
		/// because -1 would convert to 18446744073709551615. __ehvec_ctor below converts its count
		/// the same way.
		/// </summary>
		[SecurityCritical]
		[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
		internal static unsafe void __ehvec_dtor(void* ptr, ulong size, int count, delegate*<void*, void> destructor)
		{
			__ehvec_dtor(ptr, size, (ulong)count, destructor);
		}

		[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
		internal static unsafe void __ehvec_ctor(void* ptr, ulong size, int count, delegate*<void*, void> constructor, delegate*<void*, void> destructor)
		{
			__ehvec_ctor(ptr, size, (ulong)count, constructor, destructor);
		}

		/// <summary>
		/// Returns the GCHandle rebuilt from lockHandle, boxed as ValueType, or null while
		/// lockHandle is null; a caller unboxes it before using it as a GCHandle.
		/// </summary>
		[DebuggerStepThrough]
		[SecurityCritical]
		internal static unsafe ValueType GetLockHandle()
		{
			if (lockHandle != null)
			{
				IntPtr ptr;
				ptr= new IntPtr(lockHandle);
				return (ValueType)GCHandle.FromIntPtr(ptr);
			}
			return null;
		}

		/// <summary>
		/// lockHandle is already null by the time cqo receives the new lock object.
		/// </summary>
		[DebuggerStepThrough]
		[SecurityCritical]
		internal static unsafe void SetLockObject(object value)
		{
			lockHandle = null;
			cqo(value);
		}

		/// <summary>
		/// Reports whether cqp() returns a non-null object; EnterLock, ExitLock and the Try forms
		/// all go through cqp() rather than reading lockHandle.
		/// </summary>
		[SecurityCritical]
		[DebuggerStepThrough]
		[return:MarshalAs(UnmanagedType.U1)]
		internal static bool IsLockInitialized()
		{
			int result;
			if (cqp()== null)
			{
				result = 0;
			}
			else
			{
				result = 1;
			}
			return (byte)result != 0;
		}

		/// <summary>
		/// When no lock object exists a new one is installed and the count restarts at 0, so the
		/// first caller leaves it at 1; two InitializeLock calls give 2, and two DeinitializeLock
		/// calls bring it back to 0 and run cqq.
		/// </summary>
		[SecurityCritical]
		[DebuggerStepThrough]
		internal static void AddLockReference()
		{
			if (!IsLockInitialized())
			{
				SetLockObject(new object());
				lockReferenceCount = 0;
			}
			lockReferenceCount = lockReferenceCount + 1;
		}

		/// <summary>
		/// The count has no lower bound: a call at 0 takes it to -1 and skips cqq, so each call has
		/// to follow a matching AddLockReference.
		/// </summary>
		[SecurityCritical]
		[DebuggerStepThrough]
		internal static void RemoveLockReference()
		{
			lockReferenceCount = lockReferenceCount + -1;
			if (lockReferenceCount== 0)
			{
				cqq();
			}
		}

		/// <summary>
		/// Monitor.Enter throws ArgumentNullException if cqp() returns null, which TryEnterLock
		/// avoids by checking IsLockInitialized first; ExitLock must run on the thread that
		/// entered, or Monitor.Exit throws SynchronizationLockException.
		/// </summary>
		[SecurityCritical]
		[DebuggerStepThrough]
		internal static void EnterLock()
		{
			Monitor.Enter(cqp());
		}

		[DebuggerStepThrough]
		[SecurityCritical]
		internal static void ExitLock()
		{
			Monitor.Exit(cqp());
		}

		/// <summary>
		/// Returns false without entering when no lock object exists; TryExitLock mirrors this for
		/// leaving.
		/// </summary>
		[SecurityCritical]
		[DebuggerStepThrough]
		[return:MarshalAs(UnmanagedType.U1)]
		internal static bool TryEnterLock()
		{
			bool flag;
			flag = false;
			if (IsLockInitialized())
			{
				EnterLock();
				flag = true;
			}
			return flag;
		}

		[DebuggerStepThrough]
		[SecurityCritical]
		[return:MarshalAs(UnmanagedType.U1)]
		internal static bool TryExitLock()
		{
			bool flag;
			flag = false;
			if (IsLockInitialized())
			{
				ExitLock();
				flag = true;
			}
			return flag;
		}

		/// <summary>
		/// Adds a reference, creating the lock object when needed, and reports whether a lock
		/// object now exists; both _initatexit methods build their exit lists only when this
		/// returns true.
		/// </summary>
		[SecurityCritical]
		[DebuggerStepThrough]
		[return:MarshalAs(UnmanagedType.U1)]
		internal static bool InitializeLock()
		{
			AddLockReference();
			return IsLockInitialized();
		}

		[DebuggerStepThrough]
		[SecurityCritical]
		internal static void DeinitializeLock()
		{
			RemoveLockReference();
		}

		/// <summary>
		/// Builds the module exit list and returns 1 on success, or 0 when InitializeLock reports
		/// no lock object, in which case bhh, bhl and bhi keep their previous values.
		/// </summary>
		[SecurityCritical]
		[DebuggerStepThrough]
		internal static unsafe int _initatexit_m()
		{
			bool flag;
			int result;
			flag = true;
			result = 0;
			// flag is always true, so the test is simply whether InitializeLock returned true.
			if (InitializeLock()== flag)
			{
				IntPtr intPtr;
				// 256 bytes hold 32 eight-byte function pointers; the encoded block address goes
				// into both bhh and bhl so the list starts empty, and bhi records the capacity of
				// 32.
				intPtr = Marshal.AllocHGlobal(256);
				bhh = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
				bhl = bhh;
				bhi = 32uL;
				result = 1;
			}
			return result;
		}

		/// <summary>
		/// Same construction for the app-domain list into __onexitbegin_app_domain,
		/// __onexitend_app_domain and __exit_list_size_app_domain, but returns 1 whether or not the
		/// lock came up; on failure the three fields keep their previous values.
		/// </summary>
		[DebuggerStepThrough]
		[SecurityCritical]
		internal static unsafe int _initatexit_app_domain()
		{
			bool flag;
			flag = true;
			if (InitializeLock()== flag)
			{
				IntPtr intPtr;
				intPtr = Marshal.AllocHGlobal(256);
				__onexitbegin_app_domain = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
				__onexitend_app_domain = __onexitbegin_app_domain;
				__exit_list_size_app_domain = 32uL;
			}
			return 1;
		}

		/// <summary>
		/// Uses the module that defines ThisModule, so tokens passed to ResolveFunctionPointer
		/// resolve against that module only.
		/// </summary>
		[DebuggerStepThrough]
		internal static ModuleHandle GetThisModuleHandle()
		{
			return typeof(ThisModule).Module.ModuleHandle;
		}

		/// <summary>
		/// Treats the low 32 bits of methodToken's value as a metadata token, resolves it against
		/// this module and returns the method's native entry point; the int cast drops higher bits,
		/// so a value of 0x100000005 would resolve as token 5.
		/// </summary>
		[SecurityCritical]
		[DebuggerStepThrough]
		internal static unsafe delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
		{
			return (delegate*<void*>)((RuntimeMethodHandle)GetThisModuleHandle().ResolveMethodHandle((int)(nint)methodToken)).GetFunctionPointer().ToPointer();
		}
	}
}
