using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Base type for <see cref="TargetCompiler"/>s that would like to do compiling
    /// via a list of handlers for each <see cref="DfirRootRuntimeType "/>.
    /// </summary>
    public abstract class DelegatingTargetCompiler : TargetCompiler
    {
        /// <summary>
        /// Lazy because the factories receive this compiler, which should be fully constructed
        /// before any handler is built.
        /// </summary>
        private readonly Lazy<IEnumerable<TargetCompileHandler>> _handlers;

        /// <summary>
        /// Gets the <see cref="TargetCompileHandler"/> collection that this target compiler uses.
        /// </summary>
        protected IEnumerable<TargetCompileHandler> TargetCompileHandlers
        {
            get { return _handlers.Value; }
        }

        /// <summary>
        /// Constructor for a new <see cref="DelegatingTargetCompiler"/>.
        /// </summary>
        /// <param name="mocCompiler"><see cref="IAnyMocCompiler"/> associated with this target compiler.</param>
        /// <param name="scheduledActivityManager">The scheduled activity manager associated with this target compiler.</param>
        /// <param name="cache">The <see cref="IPersistentCache"/> to use.</param>
        /// <param name="targetCompilerIdentity"><see cref="TargetCompilerIdentity"/></param>
        /// <param name="factories"><see cref="ITargetCompileHandlerFactory"/>s for creating default compile handlers.</param>
        /// <param name="targetCompilerLookup">Used to get other components for compiling.</param>
        protected DelegatingTargetCompiler(
            IAnyMocCompiler mocCompiler,   
            IScheduledActivityManager scheduledActivityManager,
            IPersistentCache cache,
            TargetCompilerIdentity targetCompilerIdentity,
            IEnumerable<ITargetCompileHandlerFactory> factories,
            ITargetCompilerLookup targetCompilerLookup)
            : base(mocCompiler, scheduledActivityManager, cache, targetCompilerIdentity, targetCompilerLookup)
        {
            // ToList runs each factory exactly once on first use; without it every enumeration
            // would create a new set of handlers.
            _handlers = new Lazy<IEnumerable<TargetCompileHandler>>(() => factories.Select(f => f.Create(this, scheduledActivityManager)).ToList());
        }

        /// <summary>
        /// Finds <see cref="TargetCompileHandler"/> able to handle the given <see cref="DfirRootRuntimeType"/>.
        /// </summary>
        /// <param name="runtimeType">The <see cref="DfirRootRuntimeType"/> to find a <see cref="TargetCompileHandler"/> for.</param>
        /// <returns></returns>
        protected virtual TargetCompileHandler GetCompilerFor(DfirRootRuntimeType runtimeType)
        {
            // The first matching handler in factory order wins, so when two handlers accept the
            // same runtime type, factory order decides which one is used.
            var compiler = TargetCompileHandlers.FirstOrDefault(c => c.CanHandleThis(runtimeType));
            if (compiler == null)
            {
                // Callers below rely on this exact exception type to tell "no handler for this
                // runtime type" apart from other failures.
                throw new ArgumentException(@"No appropriate compile handler for " + runtimeType.RuntimeType, "runtimeType");
            }
            return compiler;
        }

        /// <inheritdoc/>
        public override bool IsDefaultBuildSpecEager(DfirRootRuntimeType runtimeType)
        {
            try
            {
                // Only ArgumentException is caught here, so a handler that throws
                // ArgumentException from IsDefaultBuildSpecEager is also reported as eager.
                return GetCompilerFor(runtimeType).IsDefaultBuildSpecEager();
            }
            catch (ArgumentException) // will be thrown if the runtime type doesn't exist, which means we cannot compile and the build spec does not matter
            {
                // With no handler the graph cannot be compiled, so the answer is irrelevant and
                // true is returned.
                return true;
            }
        }

        /// <inheritdoc/>
        protected override CompileSignature PredictCompileSignatureCore(DfirRoot targetDfir, CompileSignature previousSignature)
        {
            TargetCompileHandler handler = null;
            try
            {
                // An unknown runtime type falls back to the non-compiling handler so that a
                // signature can still be predicted.
                handler = GetCompilerFor(targetDfir.RuntimeType);
            }
            catch (ArgumentException) // this will be thrown if the runtime type doesn't exist, which means the graph is a non-compiling type
            {
                // If no handler accepts NonCompilingType either, this second lookup throws out of
                // the method uncaught.
                handler = GetCompilerFor(DfirRootRuntimeType.NonCompilingType);
            }
            return handler.PredictCompileSignatureCore(targetDfir, previousSignature);
        }

        /// <inheritdoc/>
        protected override Task<Tuple<CompileCacheEntry, CompileSignature>> CompileCoreAsync(
            CompileSpecification compileSpecification,
            DfirRoot targetDfir,
            CompileCancellationToken cancellationToken,
            ProgressToken progressToken,
            CompileThreadState compileThreadState)
        {
            // Unlike signature prediction there is no fallback here; a runtime type without a
            // handler makes the compile throw ArgumentException.
            var compiler = GetCompilerFor(targetDfir.RuntimeType);
            return compiler.CompileCoreAsync(compileSpecification, targetDfir, cancellationToken, progressToken, compileThreadState);
        }

        #region Functions Exposed from TargetCompiler protected access
        /// <summary>
        /// Returns the <see cref="IPersistentCache"/> associated with this <see cref="TargetCompiler"/>.
        /// </summary>
        public new IPersistentCache Cache
        {
            // These members re-expose protected base functionality publicly so that compile
            // handlers, which receive this compiler from their factories, can call them.
            get { return base.Cache; }
        }

        /// <summary>
        /// Adds a <param name="package"></param> to this target compiler's built packages cache.
        /// </summary>
        public new BuiltPackageToken AddToBuiltPackagesCache(IBuiltPackage package)
        {
            return base.AddToBuiltPackagesCache(package);
        }

        /// <summary>
        /// Asynchronously computes the compile signature for a specified
        /// <see cref="DfirDependencyName"/>.
        /// </summary>
        /// <param name="dependee">The dependee name for which to compute a compile
        /// signature.</param>
        /// <param name="cancelToken">
        /// A CompileCancellationToken that can be used to cooperatively cancel the
        /// asynchronous compile.</param>
        /// <param name="progressToken">
        /// A ProgressToken to use for reporting progress.</param>
        /// <param name="compileThreadState">
        /// An object that control thread-safety of compiling and prevents compiling when a transaction is active.</param>
        /// <returns>The computed compile signature, or Task.FromResult(CompileSignature.Empty)
        /// if the signature cannot be determined or the envoy is unavailable.</returns>
        public new Task<CompileSignature> GetCompileSignatureAsync(
            DfirDependencyName dependee,
            CompileCancellationToken cancelToken = default(CompileCancellationToken),
            ProgressToken progressToken = default(ProgressToken),
            CompileThreadState compileThreadState = default(CompileThreadState))
        {
            // A plain pass-through; the defaults are default(T) values and are forwarded
            // unchanged.
            return base.GetCompileSignatureAsync(dependee, cancelToken, progressToken, compileThreadState);
        }

        /// <summary>
        /// Gets compilation information for the specified compile specification.
        /// </summary>
        /// <param name="callee">The <see cref="CompileSpecification"/> with the
        /// compilation information to get.</param>
        /// <param name="cancelToken">
        /// A CompileCancellationToken that can be used to cooperatively cancel the
        /// asynchronous compile.</param>
        /// <param name="progressToken">
        /// A ProgressToken to use for reporting progress.</param>
        /// <param name="compileThreadState">
        /// An object that control thread-safety of compiling and prevents compiling when a transaction is active.</param>
        /// <returns>The task containing the compilation information.</returns>
        public new Task<CompileInformation> GetCompileInformationAsync(
            CompileSpecification callee,
            CompileCancellationToken cancelToken = default(CompileCancellationToken),
            ProgressToken progressToken = default(ProgressToken),
            CompileThreadState compileThreadState = default(CompileThreadState))
        {
            return base.GetCompileInformationAsync(
                callee,
                cancelToken,
                progressToken,
                compileThreadState);
        }

        /// <summary>
        /// Compiles the dfirRoot associated with the given envoy.
        /// Only use this if you absolutely have to trigger a compile.
        /// Otherwise, never use this.
        /// </summary>
        /// <param name="compileSpecification">The path of the target to compile down.</param>
        /// <param name="cancelToken">
        /// A CompileCancellationToken that can be used to cooperatively cancel the
        /// asynchronous compile.</param>
        /// <param name="progressToken">
        /// A ProgressToken to use for reporting progress.</param>
        /// <returns>The task containing the compilation information.</returns>
        public new Task<CompileInformation> CompileAsTopLevelAsync(
            CompileSpecification compileSpecification,
            CompileCancellationToken cancelToken = default(CompileCancellationToken),
            ProgressToken progressToken = default(ProgressToken))
        {
            // A plain pass-through to the base top-level compile.
            return base.CompileAsTopLevelAsync(compileSpecification, cancelToken, progressToken);
        }

        /// <summary>
        /// Creates a <see cref="CompileCacheEntry"/> with no <see cref="DfirRoot"/> given a compile state and compile signatures. This
        /// will rely on the dependencies of the <see cref="DfirRoot"/> stored in the cache.
        /// </summary>
        /// <param name="compileState"> The <see cref="CompileState"/> of the new cache entry </param>
        /// <param name="dfirRoot">The <see cref="DfirRoot"/> of the new cache entry </param>
        /// <param name="compileSignatures"> The compile signatures for the graph's dependencies </param>
        /// <param name="builtPackageToken"> The built package token associated with the graph </param>
        /// <param name="cancellationToken">
        /// A CompileCancellationToken that can be used to cooperatively cancel the
        /// asynchronous compile.</param>
        /// <param name="progressToken">
        /// A ProgressToken to use for reporting progress.</param>
        /// <param name="compileThreadState">
        /// An object that control thread-safety of compiling and prevents compiling when a transaction is active.</param>
        /// <param name="throwIfObsoleteSignaturesFound">When true, throws an exception for obsolete signatures found.</param>
        /// <returns>A new <see cref="CompileCacheEntry"/> or an existing cache entry that has the same signature as that provided.</returns>
        public new Task<CompileCacheEntry>  CreateStandardCompileCacheEntryFromDfirRootAsync(
                    CompileState compileState,
                    DfirRoot dfirRoot,
                    IDictionary<CompilableDefinitionName, CompileSignature> compileSignatures,
                    BuiltPackageToken builtPackageToken = default(BuiltPackageToken),
                    CompileCancellationToken cancellationToken = default(CompileCancellationToken),
                    ProgressToken progressToken = default(ProgressToken),
                    CompileThreadState compileThreadState = default(CompileThreadState),
                    bool throwIfObsoleteSignaturesFound = false)
        {
            // Every argument, including the default values, is forwarded unchanged to the base
            // overload with the same parameters.
            return base.CreateStandardCompileCacheEntryFromDfirRootAsync(
                compileState,
                dfirRoot,
                compileSignatures,
                builtPackageToken,
                cancellationToken,
                progressToken,
                compileThreadState,
                throwIfObsoleteSignaturesFound);
        }

        /// <summary>
        /// Creates a <see cref="CompileCacheEntry"/> with no <see cref="DfirRoot"/> given a compile state and compile signatures. This
        /// will rely on the dependencies of the <see cref="DfirRoot"/> stored in the cache.
        /// </summary>
        /// <param name="compileState"> The <see cref="CompileState"/> of the new cache entry </param>
        /// <param name="dfirRoot">The <see cref="DfirRoot"/> of the new cache entry </param>
        /// <param name="builtPackageToken"> The built package token associated with the graph </param>
        /// <param name="compileThreadState">
        /// An object that control thread-safety of compiling and prevents compiling when a transaction is active.</param>
        /// <returns>A new <see cref="CompileCacheEntry"/> or an existing cache entry that has the same signature as that provided.</returns>
        public new Task<CompileCacheEntry> CreateStandardCompileCacheEntryFromDfirRootAsync(
            CompileState compileState,
            DfirRoot dfirRoot,
            BuiltPackageToken builtPackageToken,
            CompileThreadState compileThreadState)
        {
            // Forwards to the base overload that takes no signature dictionary or cancellation and
            // progress tokens.
            return base.CreateStandardCompileCacheEntryFromDfirRootAsync(
                compileState,
                dfirRoot,
                builtPackageToken,
                compileThreadState);
        }

        /// <summary>
        /// Creates a <see cref="CompileCacheEntry"/> associated with error information based on the
        /// provided <see cref="DfirRoot"/> and current cache information. This method returns
        /// an existing cache entry if its dependencies match those contained in the new cache entry.
        /// </summary>
        /// <param name="dfirRoot">The <see cref="DfirRoot"/> of the cache entry.</param>
        /// <param name="cancellationToken">
        /// A CompileCancellationToken that can be used to cooperatively cancel the
        /// asynchronous compile.</param>
        /// <param name="progressToken">
        /// A ProgressToken to use for reporting progress.</param>
        /// <param name="compileThreadState">
        /// An object that control thread-safety of compiling and prevents compiling when a transaction is active.</param>
        /// <param name="throwIfObsoleteSignaturesFound">When true, throws an exception for obsolete signatures found.</param>
        /// <returns>The new <see cref="CompileCacheEntry"/>.</returns>
        public new Task<CompileCacheEntry> CreateErrorCacheEntryAsync(
            DfirRoot dfirRoot,
            CompileCancellationToken cancellationToken = default(CompileCancellationToken),
            ProgressToken progressToken = default(ProgressToken),
            CompileThreadState compileThreadState = default(CompileThreadState),
            bool throwIfObsoleteSignaturesFound = false)
        {
            // A null graph has no runtime type to choose a handler by, so it goes straight to the
            // base implementation.
            if (dfirRoot == null)
            {
                return base.CreateErrorCacheEntryAsync(dfirRoot,
                    cancellationToken,
                    progressToken,
                compileThreadState,
                throwIfObsoleteSignaturesFound);
            }

            // Throws ArgumentException when no handler exists for the runtime type; callers
            // without a handler should use CreateCompileHandlerAgnosticErrorCacheEntryAsync
            // instead.
            var compilerForRuntime = GetCompilerFor(dfirRoot.RuntimeType);
            return compilerForRuntime.CreateErrorCacheEntryAsync(dfirRoot,
                cancellationToken,
                progressToken,
                compileThreadState,
                throwIfObsoleteSignaturesFound);
        }

        /// <summary>
        /// Creates a <see cref="CompileCacheEntry"/> associated with error information based on the
        /// provided <see cref="DfirRoot"/> and current cache information. This method returns
        /// an existing cache entry if its dependencies match those contained in the new cache entry.
        /// It does not use the handler specific error creation functionality and should only
        /// be used in the case where there are no compile handlers for the dfirroot.
        /// </summary>
        /// <param name="dfirRoot">The <see cref="DfirRoot"/> of the cache entry.</param>
        /// <param name="cancellationToken">
        /// A CompileCancellationToken that can be used to cooperatively cancel the asynchronous compile.
        /// </param>
        /// <param name="progressToken">
        /// A ProgressToken to use for reporting progress.
        /// </param>
        /// <param name="compileThreadState">
        /// An object that control thread-safety of compiling and prevents compiling when a transaction is active.
        /// </param>
        /// <param name="throwIfObsoleteSignaturesFound">When true, throws an exception for obsolete signatures found.</param>
        /// <returns>The new <see cref="CompileCacheEntry"/>.</returns>
        public new Task<CompileCacheEntry> CreateCompileHandlerAgnosticErrorCacheEntryAsync(
            DfirRoot dfirRoot,
            CompileCancellationToken cancellationToken = default(CompileCancellationToken),
            ProgressToken progressToken = default(ProgressToken),
            CompileThreadState compileThreadState = default(CompileThreadState),
            bool throwIfObsoleteSignaturesFound = false)
        {
            // Pass this through to TargetCompiler
            return base.CreateErrorCacheEntryAsync(dfirRoot,
                    cancellationToken,
                    progressToken,
                    compileThreadState,
                    throwIfObsoleteSignaturesFound);
        }
        #endregion
    }
}
