/*
 * Compiles C node DLLs for the native desktop target and hands the results to the native
 * compiler's caches. CompileCoreAsync records the build in a list of active builds and resolves
 * the DFIR root to its CCodeNodeDll element. Then, while holding a lock shared by builds of the
 * same name, it writes the parsed source to a temporary directory, builds it with
 * CCodeLibraryBuilder and reads the DLL bytes back. Those bytes become a CNodeDllBuiltPackage
 * paired with a CCodeNodeDllSignature, and both go into the compiler's built-package cache and a
 * completed cache entry. A factory creates the handlers and remembers the latest one per target
 * name through a weak reference.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Permissions;
using System.Threading.Tasks;
using System.Text;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.Compiler;
using NationalInstruments.Restricted.CCode.Modeling;
using NationalInstruments.Restricted.CCode.Text.Parsing;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.TextCode.SourceModel;
using NationalInstruments.TextCode.Text;

namespace NationalInstruments.Restricted.CCode.Build
{
    internal sealed class CDllCompileHandler : NativeTargetCompileHandler
    {
        public const int MaxPathLength = 260;
        //No good way in .NET 4 to get MAX_DIR_PATH;
        public const int MaxDirPathLength = 248;
        /// <summary>
        /// Becomes the message of the PathTooLongException rethrown by BuildNodeDll; the original
        /// exception is kept as the inner exception.
        /// </summary>
        public const string CNodeDllPathTooLongMessage =
            "A C node in this VI could not be compiled because the full path of the VI is too long. " +
            "Shorten the name of the VI and/or move it to a folder with a shorter path.";
        public const string SourceFileExtension = ".c";
        public const string DllFileExtension = ".dll";

        private readonly ICompositionHost _host;

        /// <summary>
        /// Resolves a DFIR root's source name to the envoy of its C node DLL element.
        /// </summary>
        private readonly IQualifiedScope _compilerScope;

        private readonly object _activeBuildsLock = new object();
        /// <summary>
        /// Holds the builds in progress, each paired with the lock object it compiles under.
        /// RecordBuildStarted adds entries and RecordBuildEnded removes them by reference, both
        /// under _activeBuildsLock.
        /// </summary>
        private readonly List<Tuple<CompileSpecification, object>> _activeBuilds = new List<Tuple<CompileSpecification, object>>();
        
        internal CDllCompileHandler(ICompositionHost host, NativeTargetCompiler compiler,
            IScheduledActivityManager scheduledActivityManager, IQualifiedScope compilerScope)
            : base(compiler, scheduledActivityManager)
        {
            _host = host;
            _compilerScope = compilerScope;
            Log.Global.AddChildLog("CCodeCompile");
        }

        public override PropertyNodeInstanceTypeChecker PropertyNodeChecker
        {
            get
            {
                // The checker returns false for every property node.
                return ((PropertyNode x) =>
                {
                    return false;
                });
            }
        }

        public override bool CanHandleThis(DfirRootRuntimeType runtimeType)
        {
            return runtimeType == DfirRootRuntimeType.BuiltCDllComponentType ||
                runtimeType == DfirRootRuntimeType.CFunctionType;
        }

        public override bool IsDefaultBuildSpecEager()
        {
            return true;
        }

        public override CompileSignature PredictCompileSignatureCore(DfirRoot targetDfir, CompileSignature previousSignature)
        {
            string dllPath = CCodeMocPlugin.GetNodeDllPath(targetDfir);

            // A null path means no node DLL applies to this root, so no signature is predicted.
            if (dllPath != null)
            {
                return MakeNodeDllSignature(dllPath, targetDfir);
            }
            return null;
        }

        public override async Task<Tuple<CompileCacheEntry, CompileSignature>> CompileCoreAsync(
            CompileSpecification specAndQName,
            DfirRoot targetDfir,
            CompileCancellationToken cancellationToken,
            ProgressToken progressToken,
            CompileThreadState compileThreadState)
        {
            Log.Assert(3662654076u, CanHandleThis(targetDfir.RuntimeType), "Should not have been called for this build spec");

            // Recording the build before any work lets a concurrent build of the same name pick up
            // this build's lock object.
            Tuple<CompileSpecification, object> activeBuild = RecordBuildStarted(specAndQName);

            Tuple<IBuiltPackage, CompileSignature> packageAndSignature;
            try
            {
                packageAndSignature = await GetPackageAndSignatureAsync(specAndQName, targetDfir, cancellationToken, progressToken, compileThreadState, activeBuild.Item2);
            }
            finally
            {
                // The record is removed even when the build throws or is cancelled; otherwise the
                // entry would stay in the list.
                RecordBuildEnded(activeBuild);
            }
            // Caching runs after the record is removed and outside the per-name lock.
            return await CacheCompileResultsAsync(packageAndSignature.Item1, packageAndSignature.Item2, targetDfir, cancellationToken, progressToken, compileThreadState);
        }

        internal Tuple<CompileSpecification, object> RecordBuildStarted(CompileSpecification specAndQName)
        {
            lock (_activeBuildsLock)
            {
                // FirstOrDefault returns the earliest registered build that has this name. For
                // example, if builds A and B share a lock and A ends, a third build C finds B and
                // still gets the shared lock.
                var existing = _activeBuilds.FirstOrDefault(pair => pair.Item1.Name == specAndQName.Name);

                // Two build specifications point to the same name when a migration causes them to change. We can
                // use the object passed into Monitor to differentiate subsequent references to the same file,
                // which otherwise can cause a deadlock.
                var buildLock = existing != null ? existing.Item2 : new object();

                var pair = new Tuple<CompileSpecification, object>(specAndQName, buildLock);
                _activeBuilds.Add(pair);

                return pair;
            }
        }

        internal void RecordBuildEnded(Tuple<CompileSpecification, object> buildRecord)
        {
            lock (_activeBuildsLock)
            {
                _activeBuilds.Remove(buildRecord);
            }
        }

        async Task<Tuple<IBuiltPackage, CompileSignature>> GetPackageAndSignatureAsync(CompileSpecification specAndQName, 
            DfirRoot targetDfir, CompileCancellationToken cancellationToken,
            ProgressToken progressToken, CompileThreadState compileThreadState, object buildLock)
        {
            // Only the first envoy resolved for the source name is used.
            Envoy nodeDllEnvoy = _compilerScope.Resolve(targetDfir.Name.SourceName).FirstOrDefault();
            if (nodeDllEnvoy == null)
                throw new ArgumentException("Could not resolve dfir name to source model.", "targetDfir");

            bool isNodeDll;
            // The element type is read under the model read lock, and the branch on it runs after
            // the lock is released.
            using (nodeDllEnvoy.AcquireModelReadLock())
            {
                isNodeDll = nodeDllEnvoy.ReferenceElement is CCodeNodeDll;
            }
            if (isNodeDll)
                return await BackEndCompileNodeDllAsync(specAndQName, targetDfir, cancellationToken, progressToken, compileThreadState, buildLock, nodeDllEnvoy);
            throw new ArgumentException("Unexpected source model object referenced by target DFIR", "targetDfir");
        }

        internal IBuiltPackage GetDummyBuiltPackage(CompileSpecification specAndQName)
        {
            return new FileOnDiskBuiltPackage(specAndQName, Compiler.TargetName, string.Empty, string.Empty, CompileMetadata.Empty);
        }

        internal Task<Tuple<IBuiltPackage, CompileSignature>> BackEndCompileNodeDllAsync(CompileSpecification specAndQName, DfirRoot targetDfir, CompileCancellationToken cancellationToken,
            ProgressToken progressToken, CompileThreadState compileThreadState, object buildLock, Envoy nodeDllEnvoy)
        {
            CCodeNodeDll nodeDll;
            
            using (nodeDllEnvoy.AcquireModelReadLock())
            {
                cancellationToken.ThrowIfCanceled();
                nodeDll = (CCodeNodeDll)nodeDllEnvoy.ReferenceElement;
            }

            // Builds that received the same lock object from RecordBuildStarted run this block one
            // at a time. The whole build runs synchronously on the calling thread inside the lock,
            // and the returned task is already complete.
            lock (buildLock)
            {
                string sourceFileName;
                ParseResult parseResult;
                using (nodeDll.AcquireModelReadLock())
                {
                    cancellationToken.ThrowIfCanceled();
                    sourceFileName = nodeDll.SourceFileNameForDebugger;
                    // The parse result comes from the node DLL's owner, which must be an
                    // ITextCodeElement for this cast.
                    parseResult = (ParseResult)((ITextCodeElement)nodeDll.Owner).GetParseResult();
                }

                // Without a parse result, a compile of this build spec is started with a fresh
                // cancellation source and progress token, not awaited, and this build ends by
                // throwing CompileCanceledException.
                if (parseResult == null)
                {
                    var compilerService = CompilerServiceHelper.GetCompilerService(nodeDllEnvoy);
                    var newProgressToken = new ProgressToken();
                    var newSource = CompileCancellationToken.CreateNewSource();
                    compilerService.CompileAsync(specAndQName.BuildSpec, null, newSource.Token, newProgressToken);
                    CompileCanceledException.ThrowIt();
                }

                string sourceCode  = parseResult.Analyzer.SourceCode;

                byte[] dllContents = BuildNodeDll(
                    sourceFileName,
                    sourceCode,
                    new CNodeBuildOptions()
                );


                // The same DLL path feeds the state hash and the signature, so the package and its
                // signature name the same library.
                string dllPath = CCodeMocPlugin.GetNodeDllPath(targetDfir);
                string relativeDllPath = CCodeMocPlugin.GetNodeDllRelativePath(targetDfir);

                // The state hash is computed from the debugger source file name, the DLL path and
                // the source code.
                int stateHash = CCodeMocPlugin.GetNodeDllStateHash(nodeDll.SourceFileNameForDebugger, dllPath, sourceCode);

                CNodeDllBuiltPackage builtPackage = new CNodeDllBuiltPackage(specAndQName, Compiler.TargetName, relativeDllPath, dllContents, stateHash, Compiler.GetVersion(), CompileMetadataAttributeHelper.GetCompileMetadata(targetDfir));

                CompileSignature signature = MakeNodeDllSignature(dllPath, targetDfir);

                return Task.FromResult(new Tuple<IBuiltPackage, CompileSignature>(builtPackage, signature));
            }
        }

        async Task<Tuple<CompileCacheEntry, CompileSignature>> CacheCompileResultsAsync(IBuiltPackage package, CompileSignature signature, DfirRoot targetDfir, CompileCancellationToken cancellationToken,
            ProgressToken progressToken, CompileThreadState compileThreadState)
        {
            // The package is added to the built-packages cache before the cache entry that refers
            // to it through package.Token is created.
            Compiler.AddToBuiltPackagesCache(package);

            var compileCacheEntry = await Compiler.CreateStandardCompileCacheEntryFromDfirRootAsync(
                CompileState.Complete,
                targetDfir,
                package.Token,
                compileThreadState
            );

            return new Tuple<CompileCacheEntry, CompileSignature>(compileCacheEntry, signature);
        }

        [SecurityPermission(SecurityAction.Demand, Execution = true)]
        internal static byte[] BuildNodeDll(string uniqueSourceFileName, string sourceCode, IBuildOptions buildOptions)
        {
            // Everything is written to a fresh, uniquely named temporary directory that the
            // finally block deletes recursively, so only the returned bytes outlive the call.
            string directoryPath = TempFileManagement.CreateUniqueTempDirectory("CNode");
            string dllRandomFileName = LongPath.GetRandomFileName() + DllFileExtension;
            string dllFilePath = LongPath.Combine(directoryPath, dllRandomFileName);
            byte[] dllContents = null;
            try
            {
                var sourceRandomFileName = LongPath.ChangeExtension(LongPath.GetRandomFileName(),
                    SourceFileExtension);
                var sourceFilePath = LongPath.Combine(directoryPath, sourceRandomFileName);
                // Every occurrence of the placeholder token is replaced with the unique source
                // file name, and the text is then written with Encoding.Default.
                var unneededUtf8 = sourceCode.Replace("__cnode_placeholder_for_fileNAME__", uniqueSourceFileName);
                using (var fileStream = new DisposableHolder<FileStream>(() =>
                    LongPathFile.Open(sourceFilePath, FileMode.CreateNew))
                )
                using (var writer = new StreamWriter(fileStream.Value, Encoding.Default))
                {
                    fileStream.Release();
                    writer.Write(unneededUtf8);
                }
                // The check runs after the source file is written. For example, a temporary
                // directory path of 250 characters fails the 248 limit even when the DLL path is
                // under 260.
                if (dllFilePath.Length >= MaxPathLength || directoryPath.Length >= MaxDirPathLength)
                {
                    throw new PathTooLongException();
                }
                // The builder gets one source file, flagged false, and the single symbol name
                // __cnode_EntryPoint.
                var builder = new CCodeLibraryBuilder(dllFilePath, EnumerableHelper.ToEnumerable(new Tuple<string, bool>(sourceFilePath, false)),
                    buildOptions, EnumerableHelper.ToEnumerable("__cnode_EntryPoint"));
                builder.Build();
            }
            catch (PathTooLongException e)
            {
                throw new PathTooLongException(CNodeDllPathTooLongMessage, e);
            }
            finally
            {
                // If the build completes without producing the file, dllContents stays null and
                // the method returns null.
                if (LongPathFile.Exists(dllFilePath))
                {
                    dllContents = LongPathFile.ReadAllBytes(dllFilePath);
                }
                LongPathDirectory.Delete(directoryPath, recursive: true);
            }
            return dllContents;
        }

        private CompileSignature MakeNodeDllSignature(string dllPath, DfirRoot graph)
        {
            var methodType = CCodeMocPlugin.GetNodeFuncType(graph);

            // Node DLL signatures are non-reentrant, non-yielding and non-functional, have both
            // inlining flags false and run at normal priority.
            return new CCodeNodeDllSignature(dllPath, graph.Name, methodType, Reentrancy.None, false, false, false, false, ExecutionPriority.Normal);
        }
    }

    /// <summary>
    /// Handler factory.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(ITargetCompileHandlerFactory))]
    [BindsToKeyword("InProcessNativeDesktopTarget")]
    public class CDllCompileHandlerFactoryFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService() => new CDllCompileHandlerFactory();
    }

    [System.ComponentModel.Composition.Export(typeof(CDllCompileHandlerFactory))]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    internal sealed class CDllCompileHandlerFactory : EnvoyService, ITargetCompileHandlerFactory
    {
        /// <summary>
        /// The map is static and keyed by target name, so every factory instance shares it; weak
        /// references keep the lookup without keeping handlers alive.
        /// </summary>
        private static readonly ConcurrentDictionary<QualifiedName, WeakReference<CDllCompileHandler>> _createdHandlers =
            new ConcurrentDictionary<QualifiedName, WeakReference<CDllCompileHandler>>();

        public TargetCompileHandler Create(DelegatingTargetCompiler parent, IScheduledActivityManager scheduledActivityManager)
        {
            var handler = new CDllCompileHandler(Host, (NativeTargetCompiler)parent, scheduledActivityManager, AssociatedEnvoy.ParentScope);
            var weakReference = new WeakReference<CDllCompileHandler>(handler);
            // An existing entry for the target is overwritten, so the most recently created
            // handler wins.
            if (!_createdHandlers.TryAdd(parent.TargetName, weakReference))
            {
                _createdHandlers[parent.TargetName] = weakReference;
            }
            return handler;
        }

        internal static CDllCompileHandler GetHandlerCreatedForTargetCompiler(TargetCompiler compiler)
        {
            WeakReference<CDllCompileHandler> weakReference;
            CDllCompileHandler result;

            // Returns null when no handler was recorded for the target or when the recorded
            // handler has been collected.
            return !_createdHandlers.TryGetValue(compiler.TargetName, out weakReference) || !weakReference.TryGetTarget(out result)
                ? null
                : result;
        }
    }
}
