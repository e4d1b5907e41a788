/*
 * Binds the native engine's exports to static delegate fields once per process, then opens one
 * native client for each instance. The constructor calls LoadRuntime before it touches any bound
 * field, because every field stays null until the first successful load. The bound fields are
 * static, so all instances and every generated client share them. After loading, the constructor
 * builds an init record from the entry-point names and the client assembly path and passes it to
 * InitLVClient. The client pointer it gets back is kept and exposed through LVClientPtr for later
 * calls.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace NationalInstruments.LabVIEW.Interop
{
    /// <summary>
    /// The managed side of the LabVIEW Run-Time Engine (lvrt.dll, a native host program that this
    /// tree does not hold or rebuild). The first instance loads the engine and binds every delegate
    /// field below to the engine's export named after the field's delegate type; each instance then
    /// opens one client for the entry-point VIs of a generated interop assembly. Where the engine
    /// or one of its exports is missing, construction fails with FailedinInitLVClient. The engine
    /// is found through the system's library search path, whatever version the client names.
    /// </summary>
    public class LVRuntime
    {
        /// <summary>
        /// Passed to LoadLibrary exactly as written. The export names are taken from the delegate
        /// type names, not from this constant.
        /// </summary>
        private const string RuntimeLibraryName = "lvrt.dll";

        /// <summary>
        /// LoadRuntime looks up each export by the name of a field's delegate type, so every one of
        /// these type names must spell the native export exactly. Each must also declare Cdecl and
        /// the export's exact parameter layout, since a mismatch corrupts the call rather than
        /// failing at bind time.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] public delegate int InitLVClient(IntPtr initRecord, out IntPtr client);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] public delegate int UninitLVClient(IntPtr client);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] public delegate int ReserveEntryPointDataSpace(int entryPointIndex, IntPtr client, IntPtr entryPointDataSpace);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] public delegate int CallVIFromDll(int entryPointIndex, IntPtr client, IntPtr entryPointDataSpace);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] public delegate int ReleaseEntryPointDataSpace(int entryPointIndex, IntPtr client, IntPtr entryPointDataSpace);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] public delegate int CopyDefForLVDLL(IntPtr entryPointDataSpace, int terminalIndex);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] public delegate int CopyDataTDRPtr(IntPtr typeDescriptor, IntPtr source, IntPtr destination);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] public delegate int ResizeArrayFromTDR(IntPtr arrayHandlePointer, uint rank, uint elementCount, IntPtr typeDescriptor);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] public delegate int ResizeArrayHandleInContainer(IntPtr typeDescriptor, IntPtr indexes, uint indexCount, uint elementCount, IntPtr data, uint rank);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] public delegate IntPtr DSNewHClr(int size);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] public delegate int DSSetHandleSize(IntPtr handle, int size);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] public delegate int DSCheckHandle(IntPtr handle);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] public delegate int DSDisposeHandle(IntPtr handle);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] public delegate void MoveBlock(IntPtr source, IntPtr destination, int size);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] public delegate int FTextToPath(IntPtr text, int length, IntPtr pathHandlePointer);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] public delegate IntPtr PathToCString(IntPtr path);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] public delegate int LVVariantCreateLVVariantInVariant(IntPtr variantHandlePointer);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] public delegate IntPtr LVVariantGetDataPtr(IntPtr variant);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] public delegate IntPtr LVVariantGetType(IntPtr variant);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] public delegate int LvVariantSetLStr(IntPtr variant, IntPtr stringHandle);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] public delegate int BldDllConvertToLVDataTDR(IntPtr variant, IntPtr typeDescriptor, IntPtr data);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] public delegate int BldDllConvertToAXVariantTDR(IntPtr data, IntPtr typeDescriptor, IntPtr variant);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] public delegate int GetClientLVContext(IntPtr client, IntPtr context);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] public delegate int GetClientCookieJar(IntPtr client, IntPtr cookieJar);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] public delegate int GetLVClassInstanceRefByCookie(IntPtr context, IntPtr cookieJar, IntPtr instanceIndex, IntPtr instance, bool addReference);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] public delegate int AddLVClassInstanceByValue(IntPtr classData, IntPtr context, IntPtr cookieJar, bool addReference, IntPtr instanceIndex);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] public delegate int DNGetRefnumForObject(IntPtr client, IntPtr objectHandle);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] public delegate IntPtr DNGetObjectFromRefnum(IntPtr client, int refnum);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] public delegate int DNReleaseRefnum(int refnum);

        /// <summary>
        /// LoadRuntime binds every public static field of this class. Any new public static field
        /// whose type name is not an engine export makes every load fail.
        /// </summary>
        public static InitLVClient InitLVClientFunc;
        public static UninitLVClient UninitLVClientFunc;
        public static ReserveEntryPointDataSpace ReserveEntryPointDataSpaceFunc;
        public static CallVIFromDll CallVIFromDllFunc;
        public static ReleaseEntryPointDataSpace ReleaseEntryPointDataSpaceFunc;
        public static CopyDefForLVDLL CopyDefForLVDLLFunc;
        public static CopyDataTDRPtr CopyDataTDRPtrFunc;
        public static ResizeArrayFromTDR ResizeArrayFromTDRFunc;
        public static ResizeArrayHandleInContainer ResizeArrayHandleInContainerFunc;
        public static DSNewHClr DSNewHClrFunc;
        public static DSSetHandleSize DSSetHandleSizeFunc;
        public static DSCheckHandle DSCheckHandleFunc;
        public static DSDisposeHandle DSDisposeHandleFunc;
        public static MoveBlock MoveBlockFunc;
        public static FTextToPath FTextToPathFunc;
        public static PathToCString PathToCStringFunc;
        public static LVVariantCreateLVVariantInVariant LVVariantCreateLVVariantInVariantFunc;
        public static LVVariantGetDataPtr LVVariantGetDataPtrFunc;
        public static LVVariantGetType LVVariantGetTypeFunc;
        public static LvVariantSetLStr LvVariantSetLStrFunc;
        public static BldDllConvertToLVDataTDR BldDllConvertToLVDataTDRFunc;
        public static BldDllConvertToAXVariantTDR BldDllConvertToAXVariantTDRFunc;
        public static GetClientLVContext GetClientLVContextFunc;
        public static GetClientCookieJar GetClientCookieJarFunc;
        public static GetLVClassInstanceRefByCookie GetLVClassInstanceRefByCookieFunc;
        public static AddLVClassInstanceByValue AddLVClassInstanceByValueFunc;
        public static DNGetRefnumForObject DNGetRefnumForObjectFunc;
        public static DNGetObjectFromRefnum DNGetObjectFromRefnumFunc;
        public static DNReleaseRefnum DNReleaseRefnumFunc;

        /// <summary>
        /// Makes the first load and binding happen on one thread at a time, so the fields are bound
        /// only once.
        /// </summary>
        private static readonly object _loadLock = new object();
        /// <summary>
        /// Stays zero until every field is bound and is stored last. A load that fails part-way
        /// leaves it zero, so the next constructor retries the whole binding.
        /// </summary>
        private static IntPtr _runtimeModule;

        /// <summary>
        /// Holding the init record in a field keeps it reachable for as long as this instance,
        /// beyond the InitLVClient call.
        /// </summary>
        private readonly MyInitRecHandle _initRecord;
        private readonly MyLVCLientHandle _client;

        public LVRuntime(string[] ePointNames, string clientAssemblyPath, string lvVersion, bool enableLoadLatestCompatibleRTE)
        {
            // This has to come first: InitLVClientFunc, called two lines below, is null until the
            // engine has been bound.
            LoadRuntime();
            _initRecord = new MyInitRecHandle(ePointNames, clientAssemblyPath, true);
            IntPtr client;
            // Two results count as failure: a nonzero status, or a zero client even with status
            // zero. Either one throws before _client is assigned, so no client handle gets
            // wrapped.
            if (InitLVClientFunc(_initRecord.DangerousGetHandle(), out client) != 0 || client == IntPtr.Zero)
                throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
            _client = new MyLVCLientHandle(client, true);
        }

        /// <summary>
        /// The raw pointer from InitLVClient, which is the form the bound exports take for their
        /// client argument.
        /// </summary>
        public IntPtr LVClientPtr
        {
            get { return _client.DangerousGetHandle(); }
        }

        /// <summary>
        /// Called by a generated client when the runtime could not reserve the dataspace of a VI.
        /// </summary>
        public void throwMissingDependencyException()
        {
            // Always throws and never returns normally.
            throw new VIAssemblyException(Exceptionstrings.MissingDependency);
        }

        private static void LoadRuntime()
        {
            lock (_loadLock)
            {
                // Checked under the lock, so a second thread that was waiting returns as soon as
                // the first has finished binding.
                if (_runtimeModule != IntPtr.Zero)
                    return;
                IntPtr module;
                try
                {
                    // The call goes through the kernel32 import declared below. Where that import
                    // cannot be resolved, it throws instead of returning zero.
                    module = LoadLibrary(RuntimeLibraryName);
                }
                catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException)
                {
                    // No Windows loader on this system.
                    module = IntPtr.Zero;
                }
                // Zero means the library was not found or did not load, or that no loader was
                // present (the catch above). All three raise the same exception.
                if (module == IntPtr.Zero)
                    throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
                // A single missing export stops the loop. Fields bound before it keep their
                // delegates, but _runtimeModule stays zero, so the next load rebinds all of them.
                foreach (FieldInfo field in typeof(LVRuntime).GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    // For example, InitLVClientFunc has the type InitLVClient, so the export
                    // looked up is "InitLVClient".
                    IntPtr function = GetProcAddress(module, field.FieldType.Name);
                    if (function == IntPtr.Zero)
                        throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
                    field.SetValue(null, Marshal.GetDelegateForFunctionPointer(function, field.FieldType));
                }
                // This is set only after the loop completes, so a nonzero value means that every
                // field holds a delegate.
                _runtimeModule = module;
            }
        }

        /// <summary>
        /// CharSet.Unicode without ExactSpelling lets the marshaller bind the wide-character entry
        /// point, LoadLibraryW.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr LoadLibrary(string fileName);

        /// <summary>
        /// GetProcAddress exists only in an ANSI form, so the name is matched exactly and passed as
        /// ANSI.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern IntPtr GetProcAddress(IntPtr module, string procName);
    }
}
