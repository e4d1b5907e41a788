using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using NationalInstruments.Restricted.NativeTarget.Runtime;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.Restricted.NativeTarget;
using NationalInstruments.Dfir;
using NationalInstruments.Shell;
using NationalInstruments.DataTypes;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.DataManagement.SourceModel;
using Newtonsoft.Json;

namespace NationalInstruments.NativeTarget.Compiler
{
    #region NativeCompilerLibrary and related classes

    /// <summary>
    /// Invokes functions exported from the native compiler library.
    /// </summary>
    public class NativeCompilerLibrary : NativeDataLibrary
    {
        #region Singleton Instance

        /// <summary>
        /// Singleton instance of NativeCompilerLibrary.
        /// </summary>
        public static readonly NativeCompilerLibrary Instance = new NativeCompilerLibrary();

        #endregion

        #region Static fields and properties

        /// <summary>
        /// Gets the default code ID.
        /// </summary>
        public static CodeId DefaultCodeId
        {
            get
            {
                // The code ID depends only on whether the process is 64-bit, so compiled output
                // differs between 32-bit and 64-bit hosts.
                return Environment.Is64BitProcess ? (CodeId)875985015 : (CodeId)909652841;
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// NCG's API Version (the version corresponds to the API exported by NCG not the version of the NCG library).
        /// </summary>
        private uint _version;

        /// <summary>
        /// LVContext
        /// </summary>
        private NativeLVContext? _compileContext;

        /// <summary>
        /// The maximum number of connector pane terminals.
        /// </summary>
        public const int MaxConnecterPaneTerminals = 512;

        #endregion

        #region Native function delegates

        private MgAppDelegate _getMgApp;
        private MgGetAppApiVersionDelegate _getMgGetAppApiVersion;
        private CompileDelegate _compile;
        private CompileClassDelegate _compileClass;
        private BuildLeifDelegate _buildLeif;
        private ReadSharedLibraryExportsDelegate _readSharedLibraryExports;
        private AddElfResourceDelegate _addElfResource;
        private GetElfResourceDelegate _getElfResource;
        private GetConnectorPaneAndVersionInfoFromVIPathDelegate _getConnectorPaneAndVersionInfoFromVIPath;
        private GetContainerRefnumSubTDDelegate _getContainerRefnumSubTd;
        private GetCompileLVContextDelegate _getCompileLVContext;

        #endregion

        #region Constructors

        private NativeCompilerLibrary() : base(NcgLibraryKind.Compilation)
        {
            // The execution library must be loaded before any compiler entry point is bound or
            // called.
            NativeExecutionLibrary.VerifyLoaded();
            _compile = NativeInstance.LoadFunction<CompileDelegate>("NCGCompile");
            _compileClass = NativeInstance.LoadFunction<CompileClassDelegate>("NCGCompileClass");
            _buildLeif = NativeInstance.LoadFunction<BuildLeifDelegate>("NCGBuildLEIF");
            _addElfResource = NativeInstance.LoadFunction<AddElfResourceDelegate>("NCGAddELFResource");
            _getElfResource = NativeInstance.LoadFunction<GetElfResourceDelegate>("NCGGetELFResource");
            _getMgApp = NativeInstance.LoadFunction<MgAppDelegate>("MGApp");
            _getMgGetAppApiVersion = NativeInstance.LoadFunction<MgGetAppApiVersionDelegate>("MGGetAppAPIVersion");
            _readSharedLibraryExports = NativeInstance.LoadFunction<ReadSharedLibraryExportsDelegate>("NCGReadWinLibExports");
            _getConnectorPaneAndVersionInfoFromVIPath = NativeInstance.LoadFunction<GetConnectorPaneAndVersionInfoFromVIPathDelegate>("NCGGetConnectorPaneAndVersionInfoFromVIPath");
            _getContainerRefnumSubTd = NativeInstance.LoadFunction<GetContainerRefnumSubTDDelegate>("NCGGetContainerRefnumSubTD");
            _getCompileLVContext = NativeInstance.LoadFunction<GetCompileLVContextDelegate>("NCGGetCompileLVContext");

            // The app handle is used only to read the API version, which is fixed for the lifetime
            // of the singleton.
            IntPtr mgApp = _getMgApp();

            _version = _getMgGetAppApiVersion(mgApp);
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Gets the compiler API version (the version corresponds to the API exported by NCG not the version of the NCG library).
        /// </summary>
        public uint CompilerApiVersion
        {
            get { return _version; }
        }

        /// <summary>
        /// Compiles the specified serialized Dfir network to native code with the default CodeID. For BringUp.
        /// </summary>
        /// <param name="serializedDfir">The serialized Dfir network.</param>
        /// <param name="marshalValue">A delegate that marshals the specified value to the data space of the specified values.</param>
        /// <param name="reentrancy">Func or copy.</param>
        /// <param name="declaringClassRuntimeName">The RuntimeName of the declaring class.</param>
        /// <param name="flatCompiledVI">Flat data of the compiled VI.</param>
        /// <param name="connectorPaneSettings">An unsigned integer of bit flags indicating connector pane settings for type mapping (To be deprecated by forthcoming update to unified type mapping).</param>
        /// <param name="checksum">Returned checksum</param>
        /// <param name="parameterSettings">An array of 512 unsigned integers representing parameter settings for type mapping (To be deprecated by forthcoming update to unified type mapping).</param>
        /// <exception cref="RuntimeErrorCodeException"><c>NCGCompile</c> returned a failure.</exception> 
        /// <remarks>
        /// This is the main interface for interacting with the native compiler.
        /// </remarks>
        public void Compile(Utf8StringBuilder serializedDfir, MarshalValueCallback marshalValue,
            Reentrancy reentrancy,
            string declaringClassRuntimeName,
            out ManagedFlattenedObjectBuffer flatCompiledVI,
            out uint connectorPaneSettings,
            out int checksum,
            out uint[] parameterSettings,
            out Sha256Hash compiledCodeHash)
        {
            VICompileInfo info = new VICompileInfo(reentrancy);

            info.IsDebuggable = true;

            // The length must equal MaxConnecterPaneTerminals, because the interop signature
            // passes this array with SizeConst set to that value.
            parameterSettings = new uint[MaxConnecterPaneTerminals];
            // 32 bytes is the size of a SHA-256 digest and matches SizeConst = 32 in
            // CompileDelegate.
            byte[] compiledCodeHashBytes = new byte[32];

            // On failure this throws after flatCompiledVI, connectorPaneSettings and checksum have
            // already been assigned by the private Compile.
            MgErrExtensions.ThrowIfError(Compile(serializedDfir,
                    marshalValue, DefaultCodeId,
                    info,
                    declaringClassRuntimeName,
                    out flatCompiledVI,
                    out connectorPaneSettings,
                    out checksum,
                    parameterSettings,
                    compiledCodeHashBytes),
                "NCGCompile");

            // Built only when the compile succeeded, from the 32 bytes the native side wrote in
            // place.
            compiledCodeHash = new Sha256Hash(compiledCodeHashBytes);
        }

        /// <summary>
        /// Compiles the specified serialized Dfir network to native code with the specified code ID.
        /// </summary>
        /// <param name="codeId">The code id.</param>
        /// <param name="serializedDfir">The serialized Dfir network.</param>
        /// <param name="marshalValue">A delegate that marshals the specified value to the data space of the specified values.</param>
        /// <param name="reentrancy">Func or copy.</param>
        /// <param name="declaringClassRuntimeName">The RuntimeName of the declaring class.</param>
        /// <param name="flatCompiledVI">Flat data of the compiled VI.</param>
        /// <param name="connectorPaneSettings">An unsigned integer of bit flags indicating connector pane settings for type mapping (To be deprecated by forthcoming update to unified type mapping).</param>
        /// <param name="checksum">Returned checksum</param>
        /// <param name="parameterSettings">An array of 512 unsigned integers representing parameter settings for type mapping (To be deprecated by forthcoming update to unified type mapping).</param>
        /// <exception cref="RuntimeErrorCodeException"><c>NCGCompile</c> returned a failure.</exception> 
        /// <remarks>
        /// This is the main interface for interacting with the native compiler.
        /// </remarks>
        public void Compile(CodeId codeId,
            Utf8StringBuilder serializedDfir,
            MarshalValueCallback marshalValue,
            Reentrancy reentrancy,
            string declaringClassRuntimeName,
            out ManagedFlattenedObjectBuffer flatCompiledVI,
            out uint connectorPaneSettings,
            out int checksum,
            out uint[] parameterSettings,
            out Sha256Hash compiledCodeHash)
         {
            VICompileInfo info = new VICompileInfo(reentrancy);

            info.IsDebuggable = true;

            // The length must equal MaxConnecterPaneTerminals, to match SizeConst in
            // CompileDelegate.
            parameterSettings = new uint[MaxConnecterPaneTerminals];
            // Must be 32 bytes to match SizeConst = 32 in CompileDelegate.
            byte[] compiledCodeHashBytes = new byte[32];

            MgErrExtensions.ThrowIfError(Compile(serializedDfir,
                    marshalValue, codeId,
                    info,
                    declaringClassRuntimeName,
                    out flatCompiledVI,
                    out connectorPaneSettings,
                    out checksum,
                    parameterSettings,
                    compiledCodeHashBytes),
                "NCGCompile");

            // Reached only if ThrowIfError did not throw.
            compiledCodeHash = new Sha256Hash(compiledCodeHashBytes);
        }

        /// <summary>
        /// Invokes the <c>NCGCompile</c> native function from the native compiler library.
        /// </summary>
        /// <param name="serializedDfir">The serialized dfir (Utf8StringBuilder)</param>
        /// <param name="codeID">A pointer to a 4 byte code magic.</param>
        /// <param name="info">Reentrancy of the node required by the linker and the optimizer.</param>
        /// <param name="declaringClassRuntimeName">The RuntimeName of the declaring class.</param>
        /// <param name="flattenedVI">The object containing the outputted flattened VI</param>
        /// <param name="connectorPaneTypeMapSettings">Unsigned integer representing parameter settings for type mapping (To be deprecated by forthcoming update to unified type mapping).</param>
        /// <param name="checksum">Returned checksum</param>
        /// <returns>Returns the <see cref="RuntimeErrorCode" />.</returns>
        private RuntimeErrorCode Compile(object serializedDfir, MarshalValueCallback valueMarshalerCallback, CodeId codeID, VICompileInfo info, string declaringClassRuntimeName, 
            out ManagedFlattenedObjectBuffer flattenedVI,
            out uint connectorPaneTypeMapSettings,
            out int checksum, 
            uint[] parameterSettings, 
            byte[] compiledCodeHash)
        {
            // Initilization
            connectorPaneTypeMapSettings = 0;
            checksum = 0;
            flattenedVI = null;
            // Starts as UnknownError so that any path that skips the native call reports a failure rather
            // than success.
            RuntimeErrorCode result = RuntimeErrorCode.UnknownError;
            NativeFlattenedObjectBuffer viBuffer = default(NativeFlattenedObjectBuffer);

            try
            {
                uint connectorPaneTypeMapSettingsOut = 0;
                int checksumOut = 0;

                // Invoke native function on UI thread.
                Action doCompile = () =>
                {
                    // C# does not allow out parameters to be used inside a lambda, so the native
                    // outputs go into the captured locals declared above and are copied to the
                    // real out parameters only after the dispatch returns.
                    result = _compile(
                        serializedDfir, valueMarshalerCallback, codeID, ref info, declaringClassRuntimeName,
                        out viBuffer,
                        out connectorPaneTypeMapSettingsOut,
                        out checksumOut,
                        parameterSettings,
                        compiledCodeHash);
                };

                // Runs the native compile on the UI thread and blocks until it finishes. If the
                // lambda never runs, result keeps its initial UnknownError value, and the public
                // overloads turn that into an exception.
                NativeUIThreadDispatcher.InvokeIfNecessary(PlatformDispatcher.AsyncOperationAlwaysValid, doCompile, "Compile");

                // Construct managed wrapper for the VI data structure returned by the NCGCompile()
                flattenedVI = new ManagedFlattenedObjectBuffer(viBuffer, this);

                // Returning output parameters.
                connectorPaneTypeMapSettings = connectorPaneTypeMapSettingsOut;
                checksum = checksumOut;
            }
            catch (Exception ex) when (ex.ShouldExceptionBeCaught())
            {
                // A bare throw rethrows with the original stack trace after logging.
                Log.ReportError(1738252801u, ex, "Caught an error while calling in to native code. This is bad, because it means we possibly did not unwind the native stack correctly, and NCG is probably at least somewhat corrupted.");
                throw;
            }
            finally
            {
                // Runs on every path, after the managed wrapper has been built from viBuffer and
                // also when the native call or the wrapper construction throws. If the dispatch
                // never ran the lambda, viBuffer is still its default value.
                viBuffer.DisposeHandle(this);
            }

            return result;
        }

        #region Class Lifecycle APIs

        /// <summary>
        /// Invokes the CompileClass function from the native library.
        /// </summary>
        /// <param name="className">The class name.</param>
        /// <param name="privateDataBuilder">The private data that represents the class definition including serialized data.</param>
        /// <param name="defaultValueMarshaler">Delegate for marshalling constant values</param>
        /// <param name="compiledClass">The object containing the outputted compiled class.</param>
        /// <exception cref="NIErrorException">Thrown if the native function returns an error code.</exception>
        public void CompileClass(string className, Utf8StringBuilder privateDataBuilder, MarshalValueCallback defaultValueMarshaler, CodeId codeId,
            out ManagedFlattenedObjectBuffer compiledClass)
        {
            NativeFlattenedObjectBuffer classBufferTemp = default(NativeFlattenedObjectBuffer);
            compiledClass = null;
            RuntimeErrorCode error;

            try
            {
                // The reported length is not needed; the flattened buffer carries its own data.
                int dummyLen;
                // For class compilation, the privateDataBuilder is copied into the compiler and thus should have its lifetime properly extended by the PInvoke.
                error = _compileClass(privateDataBuilder, (int)privateDataBuilder.Length, className,
                    defaultValueMarshaler, codeId, out classBufferTemp, out dummyLen);
                // Built before the finally block releases classBufferTemp.
                compiledClass = new ManagedFlattenedObjectBuffer(classBufferTemp, this);
            }
            catch (Exception ex) when (ex.ShouldExceptionBeCaught())
            {
                Log.ReportError(1281680799u, ex, "Caught an error while calling in to native code. This is bad, because it means we possibly did not unwind the native stack correctly, and NCG is probably at least somewhat corrupted.");
                throw;
            }
            finally
            {
                classBufferTemp.DisposeHandle(this);
            }

            // Checked after the finally block, so the class buffer handle is released before the
            // error turns into an exception.
            if (error != RuntimeErrorCode.NoError)
            {
                throw new NIErrorException((int)error, "NCGCompileClass");
            }
        }

        #endregion

        #region BuildLEIF

        public NativeDataPointer BuildLeif(
            IEnumerable<string> topLevelVIQualifiedNames,
            IEnumerable<(string memberQualifiedName, string memberSignatureHash)> exportedMembers,
            IEnumerable<string> viQualifiedNames,
            ManagedFlattenedObjectBuffer[] viObjectArray,
            IEnumerable<string> typeQualifiedNames,
            ManagedFlattenedObjectBuffer[] typeObjectArray,
            string serializedBuildSpec,
            IEnumerable<string> componentDependencies,
            string externalMemberDependenciesJson,
            IEnumerable<string> sharedLibraryDependencyRelativePaths,          
            string serializedLeifConfiguration,
            out int length)
        {
            RuntimeErrorCode result = RuntimeErrorCode.UnknownError;
            IntPtr data = IntPtr.Zero;

            // Every pointer list starts empty so the finally block can free whatever was
            // marshalled before an exception. Lists never reached free nothing.
            IEnumerable<IntPtr> viQualifiedNamesPointer = new List<IntPtr>();
            IEnumerable<IntPtr> typeQualifiedNamesPointer = new List<IntPtr>();
            IEnumerable<IntPtr> componentDependenciesPointer = new List<IntPtr>();
            IEnumerable<IntPtr> sharedLibraryDependenciesPointer = new List<IntPtr>();

            IEnumerable<IntPtr> topLevelVIQualifiedNamesPointer = new List<IntPtr>();
            IEnumerable<IntPtr> exportedMemberQualifiedNamesPointer = new List<IntPtr>();
            IEnumerable<IntPtr> exportedMemberSignatureHashesPointer = new List<IntPtr>();

            try
            {
                // Buffer i must belong to viQualifiedNames element i. The native call is given
                // viQualifiedNames.Count() as the item count, so viObjectArray must have the same
                // length; the same rule holds for typeObjectArray and typeQualifiedNames.
                IntPtr[] viObjectPointers = viObjectArray.Select(viObj => this.AllocateNativeFlattenedObjectBuffer(viObj).Value).ToArray();
                IntPtr[] typeObjectPointers = typeObjectArray.Select(typeObj => this.AllocateNativeFlattenedObjectBuffer(typeObj).Value).ToArray();

                viQualifiedNamesPointer = MarshalToUtf8ByteArrays(viQualifiedNames);
                typeQualifiedNamesPointer = MarshalToUtf8ByteArrays(typeQualifiedNames);
                componentDependenciesPointer = MarshalToUtf8ByteArrays(componentDependencies);
                sharedLibraryDependenciesPointer = MarshalToUtf8ByteArrays(sharedLibraryDependencyRelativePaths);
                topLevelVIQualifiedNamesPointer = MarshalToUtf8ByteArrays(topLevelVIQualifiedNames);
                // exportedMembers is enumerated once for names and once for hashes. The two
                // pointer arrays line up by index only if the sequence yields the same order each
                // time, so pass a materialized collection.
                exportedMemberQualifiedNamesPointer = MarshalToUtf8ByteArrays(exportedMembers.Select(m => m.memberQualifiedName));
                exportedMemberSignatureHashesPointer = MarshalToUtf8ByteArrays(exportedMembers.Select(m => m.memberSignatureHash));

                int lengthOut = 0;
                Action doBuild = () =>
                {
                    // Each count comes from the managed sequence that produced the matching
                    // pointer array, so count and array length agree as long as each sequence
                    // enumerates the same way twice.
                    result = _buildLeif(
                        viQualifiedNames.Count(), viQualifiedNamesPointer.ToArray(), viObjectPointers,
                        typeQualifiedNames.Count(), typeQualifiedNamesPointer.ToArray(), typeObjectPointers,
                        serializedBuildSpec,
                        componentDependencies.Count(), componentDependenciesPointer.ToArray(),
                        externalMemberDependenciesJson,
                        sharedLibraryDependencyRelativePaths.Count(), sharedLibraryDependenciesPointer.ToArray(),
                        topLevelVIQualifiedNames.Count(), topLevelVIQualifiedNamesPointer.ToArray(),
                        exportedMembers.Count(), exportedMemberQualifiedNamesPointer.ToArray(), exportedMemberSignatureHashesPointer.ToArray(),
                        serializedLeifConfiguration,
                        out lengthOut,
                        out data);
                };

                // Blocks until the build has run on the UI thread.
                Invoke(doBuild);
                // Set only on the success path. When an exception is thrown, the caller never sees
                // length.
                length = lengthOut;
            }
            catch (Exception ex) when (ex.ShouldExceptionBeCaught())
            {
                Log.ReportError(498955379u, ex, NcgExceptions.ExceptionAcrossBoundariesErrorMessage);
                throw;
            }
            finally
            {
                FreeUtf8ByteArrays(viQualifiedNamesPointer);
                FreeUtf8ByteArrays(typeQualifiedNamesPointer);
                FreeUtf8ByteArrays(componentDependenciesPointer);
                FreeUtf8ByteArrays(sharedLibraryDependenciesPointer);
                FreeUtf8ByteArrays(topLevelVIQualifiedNamesPointer);
                FreeUtf8ByteArrays(exportedMemberQualifiedNamesPointer);
                FreeUtf8ByteArrays(exportedMemberSignatureHashesPointer);
            }

            // Checked after the finally block, so the marshalled strings are freed whether or not
            // the native build succeeded.
            result.ThrowIfError("NCGBuildComponent");
            // The caller takes ownership of the returned native data through NativeDataPointer.
            return new NativeDataPointer(data, this);
        }
        #endregion

        private static IEnumerable<IntPtr> MarshalToUtf8ByteArrays(IEnumerable<string> managedStrings)
        {
            List<IntPtr> utf8ByteArrays = new List<IntPtr>();

            foreach (var managedString in managedStrings)
            {
                // Each string gets its own native UTF-8 allocation. FreeUtf8ByteArrays must
                // release every pointer in this list exactly once.
                utf8ByteArrays.Add(Utf8Marshaler.GetInstance(string.Empty).MarshalManagedToNative(managedString));
            }

            return utf8ByteArrays;
        }

        private static void FreeUtf8ByteArrays(IEnumerable<IntPtr> utf8ByteArrays)
        {
            foreach (var utf8ByteArray in utf8ByteArrays)
            {
                // Releases with the same marshaler that allocated in MarshalToUtf8ByteArrays; the
                // two must stay paired.
                Utf8Marshaler.GetInstance(string.Empty).CleanUpNativeData(utf8ByteArray);
            }
        }

        /// <summary>
        /// Invokes the NCGAddElfResource native function from the NationalInstruments.NativeTarget.Compiler.dll library.
        /// </summary>
        /// <param name="elfFilePath">Path to the ELF file to add the section to.</param>
        /// <param name="resourceName">The resource name of the new section.</param>
        /// <param name="resource">The section being added to an ELF file.</param>
        /// <exception cref="NIErrorException">Thrown if the native function returns an error code.</exception>
        public void AddElfResource(string elfFilePath, string resourceName, byte[] resource)
        {
            RuntimeErrorCode result;

            try
            {
                // resource must be non-null because its Length is read here. The length is passed
                // as the fourth argument, which SizeParamIndex = 3 in the delegate names as the
                // array size.
                result = _addElfResource(elfFilePath, resourceName, resource, (uint)resource.Length);
            }
            catch (Exception ex) when (ex.ShouldExceptionBeCaught())
            {
                Log.ReportError(1376374206u, ex, NcgExceptions.ExceptionAcrossBoundariesErrorMessage);
                throw;
            }

            MgErrExtensions.ThrowIfError(result, "NCGAddELFResource");
        }

        /// <summary>
        /// Registers a UDR class with the native object manager (316's UDR native target registration): its refnum kind,
        /// names, parent class, the library functions that open, close, flatten and handle events of its objects, and its
        /// cleanup and naming rules. Invokes the NCGRegisterObjectManagerUdrClass native function (written from its caller).
        /// </summary>
        /// <exception cref="NIErrorException">Thrown if the native function returns an error code.</exception>
        public void RegisterObjectManagerUdrClass(RefnumKind refnumKind, string udrNamespace, string udrClass, string parentClass,
            string libraryName, string openFunction, string openWithContextFunction, string closeFunction, string flattenFunction,
            string unflattenFunction, string flattenDuplicateFunction, string eventRegisterFunction, string eventRegisterCompleteFunction,
            string eventUnregisterFunction, string nameToCompiledNameFunction, RefnumCleanupMode cleanupMode, bool caseSensitive, bool scopeToProject)
        {
            var register = NativeInstance.LoadFunction<RegisterUdrClassDelegate>("NCGRegisterObjectManagerUdrClass");
            var result = register((int)refnumKind, udrNamespace, udrClass, parentClass, libraryName, openFunction, openWithContextFunction,
                closeFunction, flattenFunction, unflattenFunction, flattenDuplicateFunction, eventRegisterFunction, eventRegisterCompleteFunction,
                eventUnregisterFunction, nameToCompiledNameFunction, (int)cleanupMode, caseSensitive, scopeToProject);
            MgErrExtensions.ThrowIfError(result, "NCGRegisterObjectManagerUdrClass");
        }

        /// <summary>
        /// Registers an event of a UDR class with the native object manager: its id, the flags of its data's fields (a
        /// comma-separated list of integers) and its data type (serialized). Invokes the NCGRegisterObjectManagerUdrClassEvent
        /// native function (written from its caller).
        /// </summary>
        /// <exception cref="NIErrorException">Thrown if the native function returns an error code.</exception>
        public void RegisterObjectManagerUdrClassEvent(RefnumKind refnumKind, string udrNamespace, string udrClass, int eventId, string parameterFlags, string eventDataType)
        {
            var register = NativeInstance.LoadFunction<RegisterUdrClassEventDelegate>("NCGRegisterObjectManagerUdrClassEvent");
            MgErrExtensions.ThrowIfError(register((int)refnumKind, udrNamespace, udrClass, eventId, parameterFlags, eventDataType), "NCGRegisterObjectManagerUdrClassEvent");
        }

        /// <summary>
        /// Adds, removes or renames a UDR class's resource (a user-visible name and the compiled name it maps to) in the native
        /// object manager. Invokes the NCGCommitObjectManagerUdrResourceOperation native function (written from its caller).
        /// </summary>
        /// <exception cref="NIErrorException">Thrown if the native function returns an error code.</exception>
        public void CommitObjectManagerUdrResourceOperation(int operationType, string name, string oldName, string compiledName, string udrClass, string udrNamespace)
        {
            var commit = NativeInstance.LoadFunction<CommitUdrResourceOperationDelegate>("NCGCommitObjectManagerUdrResourceOperation");
            MgErrExtensions.ThrowIfError(commit(operationType, name, oldName, compiledName, udrClass, udrNamespace), "NCGCommitObjectManagerUdrResourceOperation");
        }

        public void ReadSharedLibraryExports(string libraryPath, out string[] undecoratedNames, out string[] decoratedNames)
        {
            RuntimeErrorCode r;

            try
            {
                int numberOfExports;
                // Both output arrays are sized from numberOfExports through SizeParamIndex = 3, so
                // entry i of undecoratedNames and entry i of decoratedNames describe the same
                // export.
                r = _readSharedLibraryExports(libraryPath, out undecoratedNames, out decoratedNames, out numberOfExports);
            }
            catch (Exception ex) when (ex.ShouldExceptionBeCaught())
            {
                Log.ReportError(2867730180u, ex, NcgExceptions.ExceptionAcrossBoundariesErrorMessage);
                throw;
            }

            MgErrExtensions.ThrowIfError(r, "NCGReadWinLibExports");
        }

        /// <summary>
        /// Reads the connector pane of the VI at <paramref name="viPath"/> (its parameters, their connector pane
        /// positions and ptabs, the pane's flags and pattern) and the version and bitness of the file it was compiled to.
        /// The parameter table holds one entry per connector pane position: the index of the parameter in the parameter
        /// cluster (negative for an empty position) and its ptab, two 32-bit values (layout not in the tree).
        /// </summary>
        /// <param name="viPath">The VI's path.</param>
        /// <param name="typeSerializer">The caller's type serializer (the native types are read here directly).</param>
        /// <param name="majorVersion">The file's major version.</param>
        /// <param name="minorVersion">The file's minor version.</param>
        /// <param name="is64Bit">Whether the file was compiled for 64 bits.</param>
        /// <returns>The connector pane's function type.</returns>
        /// <exception cref="NIErrorException">Thrown if the native function returns an error code.</exception>
        public ValriTor ReadConnectorPaneAndVersionFromCGFile(string viPath, Runtime.IJsonTypeSerialization typeSerializer,
            out uint majorVersion, out uint minorVersion, out bool is64Bit)
        {
            RuntimeErrorCode r = _getConnectorPaneAndVersionInfoFromVIPath(viPath, out TdrPointer parameterTdr, out IntPtr ptabElements,
                out int flags, out int pattern, out int ptabElementCount, out majorVersion, out minorVersion, out is64Bit);
            MgErrExtensions.ThrowIfError(r, "NCGGetConnectorPaneAndVersionInfoFromVIPath");

            // A VI's connector pane is a free function, as DfirMethodType makes a VI's signature.
            var functionBuilder = SolvaNia.Factory.DefineFunction(System.IO.Path.GetFileNameWithoutExtension(viPath));
            functionBuilder.IsStatic = true;
            using (var parameterCluster = new NativeDataType(parameterTdr, NativeExecutionLibrary.Instance))
            {
                var visitor = new NativeDataTypeToValriTorVisitor();
                visitor.Visit(parameterCluster);
                var parameters = visitor.ValriTor.GetFields().ToList();
                for (int position = 0; position < ptabElementCount; position++)
                {
                    int parameterIndex = Marshal.ReadInt32(ptabElements, position * 8);
                    if (parameterIndex >= 0 && parameterIndex < parameters.Count)
                    {
                        CreateParameterForNativeConnectorPane(parameters[parameterIndex].GetDataType(), position,
                            Marshal.ReadInt32(ptabElements, position * 8 + 4), functionBuilder, parameters[parameterIndex].GetName());
                    }
                }
            }
            functionBuilder.AddAttribute(NativeDataLibrary.NumberOfElementsName, ptabElementCount, true);
            functionBuilder.AddAttribute(NativeDataLibrary.FlagsAttributeName, flags, true);
            functionBuilder.AddAttribute(NativeDataLibrary.PatternAttributeName, pattern, true);
            return functionBuilder.CreateType();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Invokes the specified action directly if the caller is on the UI thread, or causes the action to be invoked in the context of the UI thread.
        /// </summary>
        /// <param name="action">The action to invoke.</param>
        public void Invoke(Action action)
        {
            // Execute non-asynchronously on UI thread.
            NativeUIThreadDispatcher.InvokeIfNecessary(PlatformDispatcher.AsyncOperationAlwaysValid, action, "Invoke");
        }

        /// <summary>
        /// Invokes the specified action indirectly in the context of the UI thread if the caller is not on the UI thread.
        /// </summary>
        /// <param name="action">The action to invoke.</param>
        public Task InvokeAsync(Action action)
        {
            // Create a task to track the async operation completion, so the caller can be notified of completion
            TaskCompletionSource<bool> completionSource = new TaskCompletionSource<bool>();

            // Wrap specified action with new action that will signal the task object when complete
            Action asyncAction = () =>
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    completionSource.SetException(ex);
                    throw;
                }
                // Signalled only after the action returns normally.
                completionSource.SetResult(true);
            };

            // Execute the action synchronously if we can be done now, otherwise queue it up to run async on the UI thread
            if (NativeUIThreadDispatcher.CheckAccess())
            {
                // On the UI thread the action runs inline, so the returned task is already
                // complete.
                asyncAction();
            }
            else
            {
                // Off the UI thread the action is queued, and the task completes only after the UI
                // thread has run it.
                NativeUIThreadDispatcher.BeginInvoke(PlatformDispatcher.AsyncOperationAlwaysValid, asyncAction, "InvokeAsync");
            }

            // Return new task that will be set to complete when the passed in action completes
            return completionSource.Task;
        }


        /// <summary>
        /// Gets the subtype of the type for the container refnum contained in the native FPType, if the type is a container refnum.
        /// </summary>
        /// <param name="nativeType">Type to check for a container refnum.</param>
        /// <param name="refnumHelpersForNativeDataTypeToValriTor">Helpers used to determine the refnum subtypes of each item in the refnum</param>
        /// <returns>The subType of the type of the refnum in the native FPType. Null if parameter is not a container refnum.</returns>
        /// <exception cref="ArgumentNullException">Thrown if parameter nativeType is null or undefined.</exception>
        public ValriTor GetContainerRefnumSubTD(NativeDataType nativeType, IEnumerable<IRefnumNativeDataTypeToValriTorExecutionHelper> refnumHelpersForNativeDataTypeToValriTor)
        {
            try
            {
                // A null sub-type pointer means the type is not a container refnum, and the method
                // then returns ValriTor.Unset.
                TdrPointer subTDPtr = _getContainerRefnumSubTd(nativeType.TdrPointer);

                if(!subTDPtr.IsNull())
                {
                    // The native wrapper is disposed after the visit. Only the managed ValriTor
                    // built by the visitor is returned.
                    using (NativeDataType subTD = new NativeDataType(subTDPtr, NativeExecutionLibrary.Instance))
                    {
                        var visitor = new NativeDataTypeToValriTorVisitor(refnumHelpersForNativeDataTypeToValriTor);
                        
                        visitor.Visit(subTD);
                        return visitor.ValriTor;
                    }
                }
            }
            catch (Exception ex) when (ex.ShouldExceptionBeCaught())
            {
                Log.ReportError(4034883283u, ex, NcgExceptions.ExceptionAcrossBoundariesErrorMessage);
                throw;
            }
            return ValriTor.Unset;
        }

        /// <summary>
        /// Creates an NIParameter from a native connector pane index and parameter data.
        /// </summary>
        /// <param name="parameterValriTor">ValriTor for the parameter.</param>
        /// <param name="connectorPaneIndex">Native connector pane index.</param>
        /// <param name="ptab">The ptab of the parameter.</param>
        /// <param name="functionBuilder">The function to create the parameter within.</param>
        /// <param name="parameterName">The name of the parameter.</param>
        private void CreateParameterForNativeConnectorPane(ValriTor parameterValriTor, int connectorPaneIndex, int ptab, NIFunctionBuilder functionBuilder, string parameterName)
        {
            // Determine direction and data passing rule from ptab.
            NIParameterPassingRule inputPassingRule = 0;
            NIParameterPassingRule outputPassingRule = 0;
            
            // Bit 0x100 chooses input or output, and bit 0x800 chooses rule 2 over rule 1. Exactly
            // one of the two rules is non-zero. For example, ptab 0x900 gives input rule 2 and
            // output 0, and ptab 0x800 gives output rule 2 and input 0.
            if ((ptab & 0x100) != 0)
            {
                inputPassingRule = (ptab & 0x800) != 0 ? (NIParameterPassingRule)2 : (NIParameterPassingRule)1;
            }
            else
            {
                outputPassingRule = (ptab & 0x800) != 0 ? (NIParameterPassingRule)2 : (NIParameterPassingRule)1;
            }

            // Create the parameter with the appropriate attributes
            NIParameterBuilder parameterBuilder = functionBuilder.DefineParameter(parameterValriTor, parameterName, outputPassingRule, inputPassingRule);
            // The raw ptab and the connector pane index are stored on the parameter so they can be
            // read back without decoding the passing rules.
            parameterBuilder.AddAttribute(NativeDataLibrary.PtabAttributeName, ptab, true);
            parameterBuilder.AddAttribute(NativeDataLibrary.IndexAttributeName, connectorPaneIndex, true);
        }


        /// <summary>
        /// Gets Compile LVContext from NCG.
        /// </summary>
        public NativeLVContext CompileLVContext
        {
            get
            {
                // This fast-path check avoids a UI-thread dispatch once the context is cached. Two
                // threads may both pass it; the check inside the dispatched lambda stops the
                // second one from fetching again.
                if(!_compileContext.HasValue)
                    GetCompileLVContext();

                // Reached only when no exception was thrown. On that path the context has been
                // stored by this call or an earlier one.
                return _compileContext.Value;
            }
        }

        private void GetCompileLVContext()
        {
            // Get _compileContext on UI thread to avoid contention with calls into NativeExecutionLibrary.
            RuntimeErrorCode error = 0;
            try
            {
                // The call is made synchronously on the UI thread so that it does not run at the
                // same time as calls into NativeExecutionLibrary.
                NativeUIThreadDispatcher.Invoke(PlatformDispatcherPriority.Normal, () =>
                {
                    // This check runs on the UI thread, so only the first of several racing
                    // callers fetches and stores the context.
                    if (_compileContext.HasValue)
                    {
                        return;
                    }
                      IntPtr variantPtr = IntPtr.Zero;
                      // The context is cached only when the native call reports no error. A failed
                      // call leaves _compileContext empty, so the next access tries again.
                      error = _getCompileLVContext(out variantPtr);
                      if(error == RuntimeErrorCode.NoError)
                        _compileContext = (new NativeLVContext(variantPtr));
                }, "Getting compile Context from NCG");
            }
            catch (Exception ex) when (ex.ShouldExceptionBeCaught())
            {
                Log.ReportError(3859188266u, ex, NcgExceptions.ExceptionAcrossBoundariesErrorMessage);
                throw;
            }

            // The error is captured by the lambda and thrown here, outside the dispatch, on the
            // caller's thread.
            error.ThrowIfError("_getCompileLVContext");
        }
        #endregion

        #region Interop delegates

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate RuntimeErrorCode RegisterUdrClassDelegate(int refnumKind,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))][In] string udrNamespace,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))][In] string udrClass,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))][In] string parentClass,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))][In] string libraryName,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))][In] string openFunction,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))][In] string openWithContextFunction,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))][In] string closeFunction,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))][In] string flattenFunction,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))][In] string unflattenFunction,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))][In] string flattenDuplicateFunction,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))][In] string eventRegisterFunction,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))][In] string eventRegisterCompleteFunction,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))][In] string eventUnregisterFunction,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))][In] string nameToCompiledNameFunction,
            int cleanupMode,
            [MarshalAs(UnmanagedType.U1)] bool caseSensitive,
            [MarshalAs(UnmanagedType.U1)] bool scopeToProject);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate RuntimeErrorCode RegisterUdrClassEventDelegate(int refnumKind,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))][In] string udrNamespace,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))][In] string udrClass,
            int eventId,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))][In] string parameterFlags,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))][In] string eventDataType);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate RuntimeErrorCode CommitUdrResourceOperationDelegate(int operationType,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))][In] string name,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))][In] string oldName,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))][In] string compiledName,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))][In] string udrClass,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))][In] string udrNamespace);

        /// <summary>
        /// Cdecl must match the native export. With BestFitMapping off and ThrowOnUnmappableChar
        /// on, a resourceName containing characters the ANSI code page cannot represent throws
        /// instead of being silently replaced.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private delegate RuntimeErrorCode AddElfResourceDelegate(
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))][In]string elfFilePath,
            [MarshalAs(UnmanagedType.LPStr)]string resourceName,
            [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 3)]byte[] resourcePtr,
            uint resourceLength);

        /// <summary>
        /// Every count argument directly precedes the pointer array it describes; the native side
        /// reads each array using that count.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private delegate RuntimeErrorCode BuildLeifDelegate(
            int itemCount,
            [MarshalAs(UnmanagedType.LPArray)]IntPtr[] viQualifiedNamesArray,
            [MarshalAs(UnmanagedType.LPArray)]IntPtr[] viObjArray,
            int typeCount,
            [MarshalAs(UnmanagedType.LPArray)]IntPtr[] typeQualifiedNamesArray,
            [MarshalAs(UnmanagedType.LPArray)]IntPtr[] typeObjArray,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))]
            [In] string serializedBuildSpec,
            int componentDependencyCount,
            [MarshalAs(UnmanagedType.LPArray)] IntPtr[] componentDependencyNamesArray,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))]
            [In] string externalMemberDependenciesJson,
            int sharedLibraryDependencyCount,
            [MarshalAs(UnmanagedType.LPArray)] IntPtr[] sharedLibraryDependencyRelativePathsArray,
            int topLevelCount,
            [MarshalAs(UnmanagedType.LPArray)] IntPtr[] topLevelVINamesArray,
            int exportedCount,
            [MarshalAs(UnmanagedType.LPArray)] IntPtr[] exportedNamesArray,
            [MarshalAs(UnmanagedType.LPArray)] IntPtr[] exportedVISignatureHashesArray,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))]
            [In] string serializedLeifConfiguration,
            out int length,
            out IntPtr data
            );

        private delegate RuntimeErrorCode CompileClassDelegate(
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))]object classXml,
            int classXmlLength,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))]object linkIdentityName,
            MarshalValueCallback marshalValue,
            CodeId codeId,
            out NativeFlattenedObjectBuffer classBuffer,
            out int classBufferLength);

        /// <summary>
        /// The parameter order and marshalling must match the native NCGCompile signature exactly;
        /// any change needs a matching change in the private Compile.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private delegate RuntimeErrorCode CompileDelegate(
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))][In]object serializedDfir,
            MarshalValueCallback marshalValue,
            CodeId codeID,
            ref VICompileInfo info,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))][In]object classLinkIdentityName,
            out NativeFlattenedObjectBuffer flattenedVI,
            out uint connectorPaneTypeMapSettings,
            out int checksum,
            [MarshalAs(UnmanagedType.LPArray,SizeConst=(int)MaxConnecterPaneTerminals)]uint[] parameterSettings,
            [MarshalAs(UnmanagedType.LPArray,SizeConst=32)]byte[] compiledCodeHash
            );

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate RuntimeErrorCode GetCompileLVContextDelegate(
            out IntPtr variantPointer);

        /// <summary>
        /// The ptab and parameter type pointers come back as raw IntPtr values, so the managed side
        /// is responsible for reading them.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate RuntimeErrorCode GetConnectorPaneAndVersionInfoFromVIPathDelegate(
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))]string viPath,
            out TdrPointer paramTdrPtr,
            out IntPtr ptabEltsPtr,
            out int flags,
            out int pattern,
            out int ptabNumElts,
            out uint majorVersion,
            out uint minorVersion,
            [MarshalAs(UnmanagedType.U1)]out bool is64Bit);

        /// <summary>
        /// Returns a null TdrPointer when the type has no container refnum sub-type.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate TdrPointer GetContainerRefnumSubTDDelegate(TdrPointer nativeType);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private delegate RuntimeErrorCode GetElfResourceDelegate(
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))][In]string elfFilePath,
            [In, MarshalAs(UnmanagedType.LPStr)]string resourceName,
            out IntPtr outputResourcePtr,
            out uint outputResourceLength);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private delegate IntPtr MgAppDelegate();

        /// <summary>
        /// Takes the handle returned by MgAppDelegate.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private delegate uint MgGetAppApiVersionDelegate(IntPtr mgAppInterfacePointer);

        private delegate RuntimeErrorCode ReadSharedLibraryExportsDelegate(
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))][In]string path,
            [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStr, SizeParamIndex = 3)] out string[] undecoratedNames,
            [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStr, SizeParamIndex = 3)] out string[] decoratedNames,
            out int numberOfExports);
        #endregion
    }

    #endregion
}
