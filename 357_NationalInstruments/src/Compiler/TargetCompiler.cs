using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Restricted.Compiler;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// The back end of one target: it compiles a graph (the DFIR that the model of computation's compiler gives for a
    /// <see cref="CompileSpecification"/>) into the target's built package, keeps each result in the persistent cache
    /// (the cache entry with the graph's dependencies, the compile signature callers link against, the built package),
    /// and invalidates the results that a change makes out of date, telling the compiler services that listen.
    /// </summary>
    /// <remarks>
    /// A compile runs <see cref="CompileCoreAsync"/> on the current graph until the graph it compiled is still current
    /// when the compile ends; one that starts while the same specification is compiling waits for that compile. A
    /// specification met again on its own compile chain (recursion) is not compiled again: its callers use the
    /// signature predicted from its graph (<see cref="PredictCompileSignatureCore"/>) and are compiled again once it is
    /// done.
    /// </remarks>
    public abstract class TargetCompiler : ITargetCompiler, ISemanticAnalysisTargetInfo
    {
        /// <summary>The symbol of a build spec that is compiled only for an eager compile (not as a build's output).</summary>
        public const string OnlyForEagerCompileSymbol = "OnlyForEagerCompile";

        private readonly object _lock = new object();
        private readonly Dictionary<CompileSpecification, Task<CompileInformation>> _compilesInProgress = new Dictionary<CompileSpecification, Task<CompileInformation>>();
        private readonly HashSet<CompileSpecification> _specificationsUsingPredictedSignatures = new HashSet<CompileSpecification>();
        private readonly HashSet<CompileSpecification> _knownCompileSpecifications = new HashSet<CompileSpecification>();
        private readonly Dictionary<CompilableEnvoyName, Action<TargetCompiler, CacheInvalidationEventArgs>> _cacheInvalidationListeners = new Dictionary<CompilableEnvoyName, Action<TargetCompiler, CacheInvalidationEventArgs>>();
        private readonly CompileThreadStateManager _compileThreadStateManager = new CompileThreadStateManager();
        private CancellationTokenSource<CompileCancellationToken> _cancelAllSource = CompileCancellationToken.CreateNewSource();
        private event Action<TargetCompiler, CompileSpecificationEventArgs> CompileSpecificationAdded;
        private event Action<TargetCompiler, CompileSpecificationEventArgs> CompileSpecificationRemoved;

        /// <summary>
        /// Initializes the compiler of the target <paramref name="targetCompilerIdentity"/> names.
        /// </summary>
        /// <param name="mocCompiler">The compiler that gives the graphs to compile.</param>
        /// <param name="scheduledActivityManager">The manager of the activities compiles run in.</param>
        /// <param name="cache">The persistent cache of the results.</param>
        /// <param name="targetCompilerIdentity">The target.</param>
        /// <param name="targetCompilerLookup">Finds the compilers of other targets (of a graph's dependencies built elsewhere).</param>
        protected TargetCompiler(
            IAnyMocCompiler mocCompiler,
            IScheduledActivityManager scheduledActivityManager,
            IPersistentCache cache,
            TargetCompilerIdentity targetCompilerIdentity,
            ITargetCompilerLookup targetCompilerLookup)
        {
            AnyMocCompiler = mocCompiler;
            ScheduledActivityManager = scheduledActivityManager;
            Cache = cache;
            TargetCompilerIdentity = targetCompilerIdentity;
            TargetCompilerLookup = targetCompilerLookup;
            if (cache is IInternalPersistentCache internalCache)
            {
                StalenessChecker = new TargetCompileStalenessChecker(internalCache);
                internalCache.UpdateTargetCompiler(TargetName, this);
            }
        }

        /// <summary>Arguments of a cache entry that was invalidated.</summary>
        public sealed class CacheInvalidationEventArgs : EventArgs
        {
            /// <summary>Initializes the arguments.</summary>
            /// <param name="compileSpecificationInvalidated">The specification whose entry was invalidated.</param>
            /// <param name="isStaleUpdated">Whether the entry went from current to stale.</param>
            /// <param name="isBeingCompiled">Whether the specification is compiling now.</param>
            /// <param name="isInvalidatedDocument">Whether the document itself (rather than a dependency) changed or went.</param>
            public CacheInvalidationEventArgs(CompileSpecification compileSpecificationInvalidated, bool isStaleUpdated, bool isBeingCompiled, bool isInvalidatedDocument)
            {
                CompileSpecificationInvalidated = compileSpecificationInvalidated;
                IsStaleUpdated = isStaleUpdated;
                IsBeingCompiled = isBeingCompiled;
                IsInvalidatedDocument = isInvalidatedDocument;
            }

            /// <summary>Gets the specification whose entry was invalidated.</summary>
            public CompileSpecification CompileSpecificationInvalidated { get; }

            /// <summary>Gets whether the entry went from current to stale.</summary>
            public bool IsStaleUpdated { get; }

            /// <summary>Gets whether the specification is compiling now.</summary>
            public bool IsBeingCompiled { get; }

            /// <summary>Gets whether the document itself changed or went.</summary>
            public bool IsInvalidatedDocument { get; }
        }

        /// <summary>Arguments of a specification the compiler started or stopped keeping.</summary>
        public sealed class CompileSpecificationEventArgs : EventArgs
        {
            /// <summary>Initializes the arguments.</summary>
            /// <param name="compileSpecificationOfHonor">The specification.</param>
            public CompileSpecificationEventArgs(CompileSpecification compileSpecificationOfHonor)
            {
                CompileSpecificationOfHonor = compileSpecificationOfHonor;
            }

            /// <summary>Gets the specification.</summary>
            public CompileSpecification CompileSpecificationOfHonor { get; }
        }

        #region Identity and services

        /// <summary>Gets the target.</summary>
        public TargetCompilerIdentity TargetCompilerIdentity { get; private set; }

        /// <summary>Gets or sets the name of the target (set when the target's envoy is renamed).</summary>
        public QualifiedName TargetName
        {
            get => TargetCompilerIdentity.TargetName;
            set => TargetCompilerIdentity = new TargetCompilerIdentity(TargetCompilerIdentity.EnvoyIdentifier, value);
        }

        /// <summary>Gets the compiler that gives the graphs to compile (the native VI compile handler hands it to its inlining and
        /// channel transforms).</summary>
        public IAnyMocCompiler AnyMocCompiler { get; }

        /// <summary>Gets the manager of the activities compiles run in.</summary>
        protected IScheduledActivityManager ScheduledActivityManager { get; }

        /// <summary>Gets the persistent cache of the results.</summary>
        protected IPersistentCache Cache { get; }

        /// <summary>Gets the lookup of the other targets' compilers.</summary>
        protected ITargetCompilerLookup TargetCompilerLookup { get; }

        /// <summary>Gets what tells whether a compiled graph is out of date; null over a cache that can't say.</summary>
        private TargetCompileStalenessChecker StalenessChecker { get; }

        /// <summary>Gets the code identifier of what the target runs.</summary>
        public abstract CodeId TargetCodeId { get; }

        /// <summary>Gets the called when a build spec's old dependencies may keep errors from documents the build no longer uses.</summary>
        protected PostCompileErrorClearingEventHandler PostCompileErrorClearingHandler { get; private set; }

        #endregion

        #region Build specs

        /// <inheritdoc />
        public virtual BuildSpec CreateDefaultBuildSpec(CompilableDefinitionName topLevelSourceModelName, IReadOnlySymbolTable symbolTable)
        {
            return new BuildSpec(this, symbolTable, QualifiedName.Empty);
        }

        /// <summary>
        /// Creates the build spec of a graph that the graph of <paramref name="parentBuildSpec"/> builds with it (a
        /// specialization, an outlined part).
        /// </summary>
        /// <param name="parentBuildSpec">The parent's build spec.</param>
        /// <param name="childQualifiedName">The child's name.</param>
        /// <returns>The child's build spec.</returns>
        public virtual BuildSpec CreateChildBuildSpec(BuildSpec parentBuildSpec, CompilableDefinitionName childQualifiedName)
        {
            return parentBuildSpec.CreateChildBuildSpec(childQualifiedName);
        }

        /// <inheritdoc />
        public abstract bool IsDefaultBuildSpecEager(DfirRootRuntimeType runtimeType);

        /// <summary>
        /// Gets whether a specification whose compile went stale while it compiled may compile again at once.
        /// </summary>
        /// <param name="compileSpecification">The specification.</param>
        /// <returns>True by default.</returns>
        protected virtual bool AllowImmediateRecompile(CompileSpecification compileSpecification) => true;

        /// <summary>
        /// Forgets the results of <paramref name="compileSpecification"/>'s build: its cache entries and built packages
        /// go, and the specification is no longer kept.
        /// </summary>
        /// <param name="compileSpecification">The specification.</param>
        public virtual void ScorchBuildSpec(CompileSpecification compileSpecification)
        {
            foreach (var specification in ReciteItemAndAllCompileDependencies(compileSpecification).ToList())
            {
                RemoveCacheEntry(specification);
            }
            ForgetCompileSpecification(compileSpecification);
        }

        #endregion

        #region Semantic analysis target information

        /// <inheritdoc />
        public abstract string TargetKind { get; }

        /// <inheritdoc />
        public virtual ValriTor GetDefaultNumericType(Terminal terminal, ValriTor defaultType) => defaultType;

        /// <inheritdoc />
        public virtual string ConvertToValidCompiledName(string name) => name;

        /// <inheritdoc />
        public abstract IEnumerable<string> GetReservedPropertyNames();

        /// <inheritdoc />
        public abstract Task TargetCheckNodeAsync(Node targetDfirNode);

        /// <inheritdoc />
        public abstract bool IsRecursionSupported();

        /// <inheritdoc />
        public virtual CopyCompareResult CompareTypesForCopy(ValriTor sourceType, ValriTor destinationType)
        {
            return CompareDataTypes.CompareTypesForCopy(sourceType, destinationType);
        }

        /// <inheritdoc />
        public abstract bool SupportsErrorTerminalsOnPropertyNode { get; }

        /// <inheritdoc />
        public abstract bool SupportsDebugging { get; }

        /// <inheritdoc />
        public abstract int MaximumInferredFixedSizeArraySize { get; }

        /// <inheritdoc />
        public virtual ITargetTypeSerializer TargetTypeSerializer => null;

        #endregion

        #region Compiling

        /// <summary>
        /// Predicts the signature <paramref name="targetDfir"/> will compile to, for callers compiled while it can't be
        /// (it is on their own compile chain).
        /// </summary>
        /// <param name="targetDfir">The graph.</param>
        /// <param name="previousSignature">Its last compiled signature, or null.</param>
        /// <returns>The predicted signature, or null when none can be predicted.</returns>
        protected abstract CompileSignature PredictCompileSignatureCore(DfirRoot targetDfir, CompileSignature previousSignature);

        /// <summary>
        /// Compiles <paramref name="targetDfir"/> into the target's built package.
        /// </summary>
        /// <param name="compileSpecification">The specification compiled.</param>
        /// <param name="targetDfir">Its graph.</param>
        /// <param name="cancellationToken">Cancels the compile.</param>
        /// <param name="progressToken">Reports its progress.</param>
        /// <param name="compileThreadState">The compile chain it runs on.</param>
        /// <returns>The cache entry (state, dependencies, built package) and the compiled signature.</returns>
        protected abstract Task<Tuple<CompileCacheEntry, CompileSignature>> CompileCoreAsync(
            CompileSpecification compileSpecification,
            DfirRoot targetDfir,
            CompileCancellationToken cancellationToken,
            ProgressToken progressToken,
            CompileThreadState compileThreadState);

        /// <summary>Called before a specification compiles.</summary>
        /// <param name="compileSpecification">The specification.</param>
        protected virtual void BeforeCompile(CompileSpecification compileSpecification)
        {
        }

        /// <summary>Called after a specification compiled.</summary>
        /// <param name="compileSpecification">The specification.</param>
        protected virtual void AfterCompile(CompileSpecification compileSpecification)
        {
        }

        /// <summary>
        /// Compiles <paramref name="compileSpecification"/> when its cached result is missing or out of date; the
        /// progress token is finished (or canceled) when it is done.
        /// </summary>
        /// <param name="compileSpecification">The specification.</param>
        /// <param name="priority">The priority of the compile's work.</param>
        /// <param name="cancellationToken">Cancels the compile.</param>
        /// <param name="progressToken">Reports its progress.</param>
        /// <returns>The compile.</returns>
        public async Task CompileAsync(CompileSpecification compileSpecification, AsyncTaskPriorityToken priority, CompileCancellationToken cancellationToken, ProgressToken progressToken)
        {
            try
            {
                await CompileAsTopLevelAsync(compileSpecification, cancellationToken, progressToken).ConfigureAwait(false);
                progressToken?.MarkFinished();
            }
            catch (OperationCanceledException)
            {
                progressToken?.MarkCanceled();
            }
            catch
            {
                // A compile that failed is done too: its waiters (and the locks kept for it) are let go, the failure goes on.
                progressToken?.MarkCanceled();
                throw;
            }
        }

        /// <summary>
        /// Compiles <paramref name="compileSpecification"/> as the top of a compile chain.
        /// </summary>
        /// <param name="compileSpecification">The specification.</param>
        /// <param name="cancelToken">Cancels the compile.</param>
        /// <param name="progressToken">Reports its progress.</param>
        /// <returns>Its compile information.</returns>
        protected async Task<CompileInformation> CompileAsTopLevelAsync(
            CompileSpecification compileSpecification,
            CompileCancellationToken cancelToken = default(CompileCancellationToken),
            ProgressToken progressToken = default(ProgressToken))
        {
            var threadState = _compileThreadStateManager.RegisterCompileThread();
            try
            {
                return await GetCompileInformationAsync(compileSpecification, cancelToken, progressToken, threadState).ConfigureAwait(false);
            }
            finally
            {
                _compileThreadStateManager.UnregisterCompileThread(threadState);
            }
        }

        /// <summary>
        /// Gets the compile information (cache entry, signature, built package) of <paramref name="callee"/>, compiling
        /// it first when its cached result is missing or out of date.
        /// </summary>
        /// <param name="callee">The specification.</param>
        /// <param name="cancelToken">Cancels the compile.</param>
        /// <param name="progressToken">Reports its progress.</param>
        /// <param name="compileThreadState">The compile chain of the caller; null to start one.</param>
        /// <returns>The compile information.</returns>
        protected async Task<CompileInformation> GetCompileInformationAsync(
            CompileSpecification callee,
            CompileCancellationToken cancelToken = default(CompileCancellationToken),
            ProgressToken progressToken = default(ProgressToken),
            CompileThreadState compileThreadState = default(CompileThreadState))
        {
            Verifier.VerifyArgumentIsNotNull(callee, nameof(callee));
            if (!TargetCompilerIdentity.Equals(callee.BuildSpec.TargetCompilerIdentity))
            {
                var other = TargetCompilerLookup?.GetTargetCompilerByIdentity(callee.BuildSpec.TargetCompilerIdentity);
                Verifier.VerifyValueIsNotNull(other, "targetCompiler");
                return await other.CompileAsTopLevelAsync(callee, cancelToken, progressToken).ConfigureAwait(false);
            }
            if (compileThreadState == null)
            {
                return await CompileAsTopLevelAsync(callee, cancelToken, progressToken).ConfigureAwait(false);
            }
            RememberCompileSpecification(callee);

            if (TryGetCurrentCompileInformation(callee, out var cached))
            {
                return cached;
            }

            if (!compileThreadState.TryStartCompiling(callee, cancelToken))
            {
                // The callee is on its own caller's chain: the caller links against its predicted signature and
                // compiles again once the callee is done.
                return await PredictCompileInformationAsync(callee, cancelToken, progressToken).ConfigureAwait(false);
            }
            try
            {
                Task<CompileInformation> compile;
                lock (_lock)
                {
                    if (!_compilesInProgress.TryGetValue(callee, out compile))
                    {
                        compile = CompileUntilSettledAsync(callee, cancelToken, progressToken, compileThreadState);
                        _compilesInProgress.Add(callee, compile);
                    }
                }
                try
                {
                    return await compile.ConfigureAwait(false);
                }
                finally
                {
                    lock (_lock)
                    {
                        if (_compilesInProgress.TryGetValue(callee, out var current) && current == compile)
                        {
                            _compilesInProgress.Remove(callee);
                        }
                    }
                }
            }
            finally
            {
                compileThreadState.FinishCompiling();
            }
        }

        /// <summary>
        /// Gets the compile signature of the graph <paramref name="dependee"/> names, compiling it when needed.
        /// </summary>
        /// <param name="dependee">The dependee.</param>
        /// <param name="cancelToken">Cancels the compile.</param>
        /// <param name="progressToken">Reports its progress.</param>
        /// <param name="compileThreadState">The compile chain of the caller.</param>
        /// <returns>The signature, or <see cref="CompileSignature.Empty"/> when there is none.</returns>
        protected async Task<CompileSignature> GetCompileSignatureAsync(
            DfirDependencyName dependee,
            CompileCancellationToken cancelToken = default(CompileCancellationToken),
            ProgressToken progressToken = default(ProgressToken),
            CompileThreadState compileThreadState = default(CompileThreadState))
        {
            var specification = DfirDependencyNameStagingUtilities.ConvertToCompileSpecificationDuringMigration(dependee);
            var information = await GetCompileInformationAsync(specification, cancelToken, progressToken, compileThreadState).ConfigureAwait(false);
            return information.CompileSignature ?? CompileSignature.Empty;
        }

        /// <summary>
        /// Gets whether <paramref name="compileSpecification"/> has a current, complete compile.
        /// </summary>
        /// <param name="compileSpecification">The specification.</param>
        /// <param name="revision">The revision of the graph that was compiled.</param>
        /// <returns>True when it is compiled and not out of date.</returns>
        public bool IsCompileComplete(CompileSpecification compileSpecification, out SemanticRevisionId revision)
        {
            var entry = Cache.DependenciesCache.GetFromMemoryOnly(compileSpecification);
            revision = entry?.SemanticRevisionId ?? default(SemanticRevisionId);
            return entry != null && entry.CompileState == CompileState.Complete && !entry.HasOrIsStale && !entry.IsBeingCompiled;
        }

        /// <summary>Cancels every compile running, and starts the later ones afresh.</summary>
        public void CancelAllCompiles()
        {
            CancellationTokenSource<CompileCancellationToken> old;
            lock (_lock)
            {
                old = _cancelAllSource;
                _cancelAllSource = CompileCancellationToken.CreateNewSource();
            }
            old.Cancel();
        }

        /// <summary>
        /// Makes sure <paramref name="compileSpecification"/> has a cache entry, compiling it when it has none.
        /// </summary>
        /// <param name="compileSpecification">The specification.</param>
        /// <param name="cancellationToken">Cancels the compile.</param>
        public void EnsureCacheEntryExists(CompileSpecification compileSpecification, CompileCancellationToken cancellationToken)
        {
            if (Cache.DependenciesCache.GetFromMemoryOnly(compileSpecification) == null)
            {
                CompileAsync(compileSpecification, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, cancellationToken, new ProgressToken(nameof(EnsureCacheEntryExists))).IgnoreAwait(nameof(EnsureCacheEntryExists));
            }
        }

        private async Task<CompileInformation> CompileUntilSettledAsync(CompileSpecification compileSpecification, CompileCancellationToken cancelToken, ProgressToken progressToken, CompileThreadState compileThreadState)
        {
            var loopState = new CompileLoopState();
            var oldSignature = Cache.SignatureCache[compileSpecification]?.CompileSignature;
            loopState.OldTopSignature = oldSignature;
            while (true)
            {
                cancelToken.ThrowIfCanceledAndNotNull();
                _cancelAllSource.Token.ThrowIfCanceledAndNotNull();
                SetBeingCompiled(compileSpecification, true);
                DfirRoot targetDfir;
                try
                {
                    targetDfir = await AnyMocCompiler.GetTargetDfirAsync(compileSpecification, cancelToken, progressToken).ConfigureAwait(false);
                }
                catch
                {
                    SetBeingCompiled(compileSpecification, false);
                    throw;
                }

                var status = StalenessChecker != null && targetDfir != null
                    ? TargetDfirStatus.Calculate(targetDfir, StalenessChecker, loopState)
                    : null;
                CompileCacheEntry entry;
                CompileSignature signature;
                if (targetDfir == null || targetDfir.CalculateIsBroken())
                {
                    entry = await CreateErrorCacheEntryAsync(targetDfir, cancelToken, progressToken, compileThreadState).ConfigureAwait(false);
                    signature = targetDfir == null ? null : PredictCompileSignatureCore(targetDfir, oldSignature);
                }
                else
                {
                    BeforeCompile(compileSpecification);
                    var result = await CompileCoreAsync(compileSpecification, targetDfir, cancelToken, progressToken, compileThreadState).ConfigureAwait(false);
                    AfterCompile(compileSpecification);
                    entry = result.Item1;
                    signature = result.Item2;
                }
                loopState.CompiledAtLeastOnce = true;
                loopState.CompileCacheEntry = entry;
                loopState.CompileSignature = signature;

                StoreCompileResult(compileSpecification, entry, signature, status != null && status.ShouldNewCompileCacheEntryBeStale);

                bool signatureChanged = oldSignature == null ? signature != null : !oldSignature.Equals(signature);
                if (signatureChanged)
                {
                    InvalidateSignatureDependers(compileSpecification);
                }

                bool usedPredicted;
                lock (_lock)
                {
                    usedPredicted = _specificationsUsingPredictedSignatures.Remove(compileSpecification);
                }
                if ((entry.CompileState == CompileState.RestartCompile || (usedPredicted && signatureChanged))
                    && AllowImmediateRecompile(compileSpecification)
                    && !compileThreadState.ReachedMaxRetryCount(compileSpecification))
                {
                    oldSignature = signature;
                    loopState.ExpectTargetDfirIsDifferentFromLastLoopIteration = true;
                    continue;
                }
                return new CompileInformation
                {
                    CompileCacheEntry = entry,
                    CompileSignature = signature,
                    BuiltPackage = GetBuiltPackage(entry)
                };
            }
        }

        private async Task<CompileInformation> PredictCompileInformationAsync(CompileSpecification compileSpecification, CompileCancellationToken cancelToken, ProgressToken progressToken)
        {
            lock (_lock)
            {
                _specificationsUsingPredictedSignatures.Add(compileSpecification);
            }
            var previous = Cache.SignatureCache[compileSpecification]?.CompileSignature;
            var targetDfir = await AnyMocCompiler.GetTargetDfirAsync(compileSpecification, cancelToken, progressToken).ConfigureAwait(false);
            var predicted = targetDfir == null ? previous : PredictCompileSignatureCore(targetDfir, previous) ?? previous;
            var entry = Cache.DependenciesCache.GetFromMemoryOnly(compileSpecification);
            if (entry != null)
            {
                entry.HasPredictedSignature = true;
            }
            return new CompileInformation { CompileCacheEntry = entry, CompileSignature = predicted, BuiltPackage = GetBuiltPackage(entry) };
        }

        private bool TryGetCurrentCompileInformation(CompileSpecification compileSpecification, out CompileInformation information)
        {
            var entry = Cache.DependenciesCache.GetFromMemoryOnly(compileSpecification);
            if (entry == null || entry.HasOrIsStale || entry.IsBeingCompiled || entry.CompileState == CompileState.None || entry.CompileState == CompileState.NotYetFinished)
            {
                information = default(CompileInformation);
                return false;
            }
            information = new CompileInformation
            {
                CompileCacheEntry = entry,
                CompileSignature = Cache.SignatureCache[compileSpecification]?.CompileSignature,
                BuiltPackage = GetBuiltPackage(entry)
            };
            return true;
        }

        private void StoreCompileResult(CompileSpecification compileSpecification, CompileCacheEntry entry, CompileSignature signature, bool isStale)
        {
            using (Cache.AcquireWriteLock())
            {
                var previous = Cache.DependenciesCache.GetFromMemoryOnly(compileSpecification);
                if (previous != null && previous.BuiltPackageToken.IsInitialized() && !previous.BuiltPackageToken.Equals(entry.BuiltPackageToken))
                {
                    Cache.BuiltPackageCache.Remove(previous.BuiltPackageToken);
                }
                entry.IsStale = isStale;
                entry.IsBeingCompiled = false;
                Cache.DependenciesCache[compileSpecification] = entry;
                Cache.SignatureCache[compileSpecification] = signature == null ? null : new CompileSignatureCacheEntry(signature);
            }
            Cache.CompileCompleted(compileSpecification);
        }

        private void SetBeingCompiled(CompileSpecification compileSpecification, bool isBeingCompiled)
        {
            var entry = Cache.DependenciesCache.GetFromMemoryOnly(compileSpecification);
            if (entry != null)
            {
                entry.IsBeingCompiled = isBeingCompiled;
            }
        }

        #endregion

        #region Cache entries and built packages

        /// <summary>Adds <paramref name="package"/> to the built packages the cache keeps.</summary>
        /// <param name="package">The built package.</param>
        /// <returns>The token its cache entry keeps.</returns>
        protected BuiltPackageToken AddToBuiltPackagesCache(IBuiltPackage package)
        {
            return Cache.BuiltPackageCache.Add(package);
        }

        /// <summary>Gets the built package of <paramref name="compileSpecification"/>'s last compile.</summary>
        /// <param name="compileSpecification">The specification.</param>
        /// <returns>The built package, or null.</returns>
        public IBuiltPackage GetBuiltPackage(CompileSpecification compileSpecification)
        {
            return GetBuiltPackage(Cache.DependenciesCache.GetFromMemoryOnly(compileSpecification));
        }

        private IBuiltPackage GetBuiltPackage(CompileCacheEntry entry)
        {
            return entry != null && entry.BuiltPackageToken.IsInitialized() ? Cache.BuiltPackageCache[entry.BuiltPackageToken] : null;
        }

        /// <summary>
        /// Creates the cache entry of <paramref name="dfirRoot"/> compiled to <paramref name="compileState"/>: its
        /// dependencies, its built package and its revision.
        /// </summary>
        /// <param name="compileState">The state of the compile.</param>
        /// <param name="dfirRoot">The compiled graph.</param>
        /// <param name="compileSignatures">The signatures the compile linked its dependencies against (null when none
        /// are checked).</param>
        /// <param name="builtPackageToken">The built package.</param>
        /// <param name="cancellationToken">Cancels the creation.</param>
        /// <param name="progressToken">Reports its progress.</param>
        /// <param name="compileThreadState">The compile chain.</param>
        /// <param name="throwIfObsoleteSignaturesFound">Whether a dependency compiled since to another signature than
        /// the one linked against is an error (else it makes the entry stale).</param>
        /// <returns>The entry.</returns>
        protected Task<CompileCacheEntry> CreateStandardCompileCacheEntryFromDfirRootAsync(
            CompileState compileState,
            DfirRoot dfirRoot,
            IDictionary<CompilableDefinitionName, CompileSignature> compileSignatures,
            BuiltPackageToken builtPackageToken = default(BuiltPackageToken),
            CompileCancellationToken cancellationToken = default(CompileCancellationToken),
            ProgressToken progressToken = default(ProgressToken),
            CompileThreadState compileThreadState = default(CompileThreadState),
            bool throwIfObsoleteSignaturesFound = false)
        {
            cancellationToken.ThrowIfCanceledAndNotNull();
            bool hasObsoleteSignature = false;
            if (compileSignatures != null)
            {
                foreach (var pair in compileSignatures)
                {
                    var dependency = dfirRoot.Dependencies.FirstOrDefault(d => d.DependeeName.CompilableDefinitionName == pair.Key);
                    if (dependency == null)
                    {
                        continue;
                    }
                    var specification = DfirDependencyNameStagingUtilities.ConvertToCompileSpecificationDuringMigration(dependency.DependeeName);
                    var current = Cache.SignatureCache[specification]?.CompileSignature;
                    if (current != null && pair.Value != null && !current.Equals(pair.Value))
                    {
                        if (throwIfObsoleteSignaturesFound)
                        {
                            throw new InvalidOperationException("The signature of " + pair.Key + " changed while " + dfirRoot.CompileSpecification + " compiled against it.");
                        }
                        hasObsoleteSignature = true;
                    }
                }
            }
            var entry = new CompileCacheEntry(
                compileState,
                dfirRoot.Dependencies.Select(d => new DfirDependencyEntry(d)).ToList(),
                builtPackageToken,
                dfirRoot.GetSemanticRevisionId());
            entry.HasStaleDependency = hasObsoleteSignature;
            return Task.FromResult(entry);
        }

        /// <summary>
        /// Creates the cache entry of <paramref name="dfirRoot"/> compiled to <paramref name="compileState"/> without
        /// checking the signatures it linked against.
        /// </summary>
        /// <param name="compileState">The state of the compile.</param>
        /// <param name="dfirRoot">The compiled graph.</param>
        /// <param name="builtPackageToken">The built package.</param>
        /// <param name="compileThreadState">The compile chain.</param>
        /// <returns>The entry.</returns>
        protected Task<CompileCacheEntry> CreateStandardCompileCacheEntryFromDfirRootAsync(
            CompileState compileState,
            DfirRoot dfirRoot,
            BuiltPackageToken builtPackageToken,
            CompileThreadState compileThreadState)
        {
            return CreateStandardCompileCacheEntryFromDfirRootAsync(compileState, dfirRoot, null, builtPackageToken, null, null, compileThreadState);
        }

        /// <summary>
        /// Creates the cache entry of a graph that can't be compiled (it has errors, or there is none): no built
        /// package, the graph's dependencies, so that fixing one of them invalidates it.
        /// </summary>
        /// <param name="dfirRoot">The graph, or null.</param>
        /// <param name="cancellationToken">Cancels the creation.</param>
        /// <param name="progressToken">Reports its progress.</param>
        /// <param name="compileThreadState">The compile chain.</param>
        /// <param name="throwIfObsoleteSignaturesFound">Unused for an error entry, which links against nothing.</param>
        /// <returns>The entry.</returns>
        protected Task<CompileCacheEntry> CreateErrorCacheEntryAsync(
            DfirRoot dfirRoot,
            CompileCancellationToken cancellationToken = default(CompileCancellationToken),
            ProgressToken progressToken = default(ProgressToken),
            CompileThreadState compileThreadState = default(CompileThreadState),
            bool throwIfObsoleteSignaturesFound = false)
        {
            cancellationToken.ThrowIfCanceledAndNotNull();
            var dependencies = dfirRoot?.Dependencies.Select(d => new DfirDependencyEntry(d)).ToList() ?? new List<DfirDependencyEntry>();
            var revision = dfirRoot?.GetSemanticRevisionId() ?? default(SemanticRevisionId);
            return Task.FromResult(new CompileCacheEntry(CompileState.NotCompiledDueToError, dependencies, default(BuiltPackageToken), revision));
        }

        /// <summary>
        /// Gets the dependencies of the completed build of <paramref name="compileSpecification"/>.
        /// </summary>
        /// <param name="compileSpecification">The specification.</param>
        /// <param name="dependencies">Its dependencies (none when it wasn't compiled).</param>
        /// <returns>The state of its compile.</returns>
        protected CompileState GetDependenciesOfCompletedBuild(CompileSpecification compileSpecification, out IEnumerable<DfirDependencyEntry> dependencies)
        {
            var entry = Cache.DependenciesCache.GetFromMemoryOnly(compileSpecification);
            dependencies = entry?.DependencyEntries ?? Enumerable.Empty<DfirDependencyEntry>();
            return entry?.CompileState ?? CompileState.None;
        }

        /// <summary>
        /// Gets what the completed build of <paramref name="name"/> (its default build spec) needs at run time directly,
        /// not what those need in turn.
        /// </summary>
        /// <param name="name">The built item.</param>
        /// <param name="symbolTable">Its symbol table.</param>
        /// <returns>The names of its runtime dependencies (none when it wasn't compiled).</returns>
        public IEnumerable<CompilableDefinitionName> ReciteImmediateRuntimeDependencies(CompilableDefinitionName name, IReadOnlySymbolTable symbolTable)
        {
            GetDependenciesOfCompletedBuild(new CompileSpecification(name, CreateDefaultBuildSpec(name, symbolTable)), out var dependencies);
            return dependencies.Where(d => d.Dependency.IsDependencyNeededAtRuntime).Select(d => d.Name).ToList();
        }

        /// <summary>
        /// Gets <paramref name="compileSpecification"/> and every specification it depends on, directly or not, as
        /// their cache entries record them.
        /// </summary>
        /// <param name="compileSpecification">The specification.</param>
        /// <returns>The specifications, the given one first.</returns>
        public IEnumerable<CompileSpecification> ReciteItemAndAllCompileDependencies(CompileSpecification compileSpecification)
        {
            var visited = new HashSet<CompileSpecification>();
            var pending = new Stack<CompileSpecification>();
            pending.Push(compileSpecification);
            while (pending.Count > 0)
            {
                var specification = pending.Pop();
                if (!visited.Add(specification))
                {
                    continue;
                }
                yield return specification;
                var entry = Cache.DependenciesCache.GetFromMemoryOnly(specification);
                if (entry == null)
                {
                    continue;
                }
                foreach (var dependency in entry.DependencyEntries)
                {
                    pending.Push(dependency.CompileSpecification);
                }
            }
        }

        #endregion

        #region Invalidation

        /// <summary>
        /// Makes the results of the specifications of <paramref name="envoyName"/> that <paramref name="filter"/> picks
        /// out of date, and those of everything that depends on them.
        /// </summary>
        /// <param name="envoyName">The document.</param>
        /// <param name="filter">Picks its specifications.</param>
        public void InvalidateCallersOnSemanticChange(CompilableEnvoyName envoyName, Func<CompileSpecification, bool> filter)
        {
            foreach (var specification in Cache.DependenciesCache.GetAllCompileSpecificationsWithName(envoyName).Where(filter).ToList())
            {
                MarkStale(specification, isInvalidatedDocument: true);
                InvalidateDependers(specification);
            }
        }

        /// <summary>
        /// As <see cref="InvalidateCallersOnSemanticChange"/>, for the picked specifications whose last compile failed
        /// (a graph that compiled keeps its result).
        /// </summary>
        /// <param name="envoyName">The document.</param>
        /// <param name="filter">Picks its specifications.</param>
        public void InvalidateSelfAndCallersOnSemanticChangeOnlyIfCompiledBroken(CompilableEnvoyName envoyName, Func<CompileSpecification, bool> filter)
        {
            InvalidateCallersOnSemanticChange(envoyName, specification =>
                filter(specification)
                && Cache.DependenciesCache.GetFromMemoryOnly(specification)?.CompileState.IsErrorState() == true);
        }

        /// <summary>
        /// Invalidates every result of a deleted document and of what depends on it.
        /// </summary>
        /// <param name="envoyName">The document.</param>
        public void InvalidateSelfAndRefersOnDelete(CompilableEnvoyName envoyName)
        {
            InvalidateCallersOnSemanticChange(envoyName, specification => true);
        }

        /// <summary>
        /// Makes the results of what depends on <paramref name="compileSpecification"/> out of date, whatever its own
        /// state.
        /// </summary>
        /// <param name="compileSpecification">The specification.</param>
        public void ForceInvalidateCallers(CompileSpecification compileSpecification)
        {
            InvalidateDependers(compileSpecification);
        }

        /// <summary>
        /// Forgets every result of <paramref name="envoyName"/>'s specifications, in memory and on disk.
        /// </summary>
        /// <param name="envoyName">The document.</param>
        public void RemoveFromInMemoryAndOnDiskCache(CompilableEnvoyName envoyName)
        {
            foreach (var specification in Cache.DependenciesCache.GetAllCompileSpecificationsWithName(envoyName).ToList())
            {
                RemoveCacheEntry(specification);
            }
        }

        /// <inheritdoc />
        public void UpdateCacheRevisionForOutlinedDfirRoot(DfirRoot outlinedDfirRoot)
        {
            var entry = Cache.DependenciesCache.GetFromMemoryOnly(outlinedDfirRoot.CompileSpecification);
            if (entry != null && entry.SemanticRevisionId != outlinedDfirRoot.GetSemanticRevisionId())
            {
                using (Cache.AcquireWriteLock())
                {
                    Cache.DependenciesCache[outlinedDfirRoot.CompileSpecification] = entry.CopyCompileCacheEntry(
                        entry.CompileState, entry.DependencyEntries, entry.BuiltPackageToken, outlinedDfirRoot.GetSemanticRevisionId());
                }
            }
        }

        /// <inheritdoc />
        public void InvalidateOutlinedDfirRoot(DfirRoot outlinedDfirRoot)
        {
            MarkStale(outlinedDfirRoot.CompileSpecification, isInvalidatedDocument: false);
            InvalidateDependers(outlinedDfirRoot.CompileSpecification);
        }

        /// <inheritdoc />
        public void InvalidateOutlinedDfirRootIfNewer(DfirRoot outlinedDfirRoot)
        {
            var entry = Cache.DependenciesCache.GetFromMemoryOnly(outlinedDfirRoot.CompileSpecification);
            if (entry == null || entry.SemanticRevisionId != outlinedDfirRoot.GetSemanticRevisionId())
            {
                InvalidateOutlinedDfirRoot(outlinedDfirRoot);
            }
        }

        private void InvalidateDependers(CompileSpecification compileSpecification)
        {
            var visited = new HashSet<CompileSpecification> { compileSpecification };
            var pending = new Queue<CompileSpecification>(Cache.DependenciesCache.GetDependers(compileSpecification));
            while (pending.Count > 0)
            {
                var depender = pending.Dequeue();
                if (!visited.Add(depender))
                {
                    continue;
                }
                MarkStale(depender, isInvalidatedDocument: false);
                foreach (var next in Cache.DependenciesCache.GetDependers(depender))
                {
                    pending.Enqueue(next);
                }
            }
        }

        private void InvalidateSignatureDependers(CompileSpecification compileSpecification)
        {
            foreach (var depender in Cache.DependenciesCache.GetSignatureDependers(compileSpecification).ToList())
            {
                MarkStale(depender, isInvalidatedDocument: false);
            }
        }

        private void MarkStale(CompileSpecification compileSpecification, bool isInvalidatedDocument)
        {
            var entry = Cache.DependenciesCache.GetFromMemoryOnly(compileSpecification);
            bool wasStale = entry == null || entry.HasOrIsStale;
            if (entry != null)
            {
                if (isInvalidatedDocument)
                {
                    entry.IsStale = true;
                }
                else
                {
                    entry.HasStaleDependency = true;
                }
            }
            RaiseCacheInvalidated(new CacheInvalidationEventArgs(compileSpecification, !wasStale, entry?.IsBeingCompiled ?? false, isInvalidatedDocument));
        }

        private void RemoveCacheEntry(CompileSpecification compileSpecification)
        {
            if (Cache is IInternalPersistentCache internalCache)
            {
                internalCache.InternalDependenciesCache.RemoveCacheEntry(compileSpecification, RemoveOption.InMemoryAndDatabase);
            }
            else
            {
                using (Cache.AcquireWriteLock())
                {
                    var entry = Cache.DependenciesCache.GetFromMemoryOnly(compileSpecification);
                    if (entry != null && entry.BuiltPackageToken.IsInitialized())
                    {
                        Cache.BuiltPackageCache.Remove(entry.BuiltPackageToken);
                    }
                    Cache.DependenciesCache[compileSpecification] = null;
                    Cache.SignatureCache[compileSpecification] = null;
                }
            }
        }

        #endregion

        #region Listeners

        /// <summary>Calls <paramref name="handler"/> when a result of <paramref name="envoyName"/>'s specifications is invalidated.</summary>
        /// <param name="envoyName">The document.</param>
        /// <param name="handler">The handler.</param>
        public void AddCacheInvalidationListener(CompilableEnvoyName envoyName, Action<TargetCompiler, CacheInvalidationEventArgs> handler)
        {
            lock (_lock)
            {
                _cacheInvalidationListeners.TryGetValue(envoyName, out var handlers);
                _cacheInvalidationListeners[envoyName] = handlers + handler;
            }
        }

        /// <summary>Stops calling <paramref name="handler"/> for <paramref name="envoyName"/>.</summary>
        /// <param name="envoyName">The document.</param>
        /// <param name="handler">The handler.</param>
        public void RemoveCacheInvalidationListener(CompilableEnvoyName envoyName, Action<TargetCompiler, CacheInvalidationEventArgs> handler)
        {
            lock (_lock)
            {
                if (_cacheInvalidationListeners.TryGetValue(envoyName, out var handlers))
                {
                    handlers -= handler;
                    if (handlers == null)
                    {
                        _cacheInvalidationListeners.Remove(envoyName);
                    }
                    else
                    {
                        _cacheInvalidationListeners[envoyName] = handlers;
                    }
                }
            }
        }

        /// <summary>Calls <paramref name="handler"/> when the compiler starts keeping a specification.</summary>
        /// <param name="handler">The handler.</param>
        public void AddCompileSpecificationAddedListener(Action<TargetCompiler, CompileSpecificationEventArgs> handler) => CompileSpecificationAdded += handler;

        /// <summary>Stops calling <paramref name="handler"/> when a specification is added.</summary>
        /// <param name="handler">The handler.</param>
        public void RemoveCompileSpecificationAddedListener(Action<TargetCompiler, CompileSpecificationEventArgs> handler) => CompileSpecificationAdded -= handler;

        /// <summary>Calls <paramref name="handler"/> when the compiler stops keeping a specification.</summary>
        /// <param name="handler">The handler.</param>
        public void AddCompileSpecificationRemovedListener(Action<TargetCompiler, CompileSpecificationEventArgs> handler) => CompileSpecificationRemoved += handler;

        /// <summary>Stops calling <paramref name="handler"/> when a specification is removed.</summary>
        /// <param name="handler">The handler.</param>
        public void RemoveCompileSpecificationRemovedListener(Action<TargetCompiler, CompileSpecificationEventArgs> handler) => CompileSpecificationRemoved -= handler;

        /// <summary>Calls <paramref name="handler"/> when a build's old dependencies may keep stale errors.</summary>
        /// <param name="handler">The handler.</param>
        public void AddPostCompileErrorClearingListener(PostCompileErrorClearingEventHandler handler) => PostCompileErrorClearingHandler += handler;

        /// <summary>Stops calling <paramref name="handler"/>.</summary>
        /// <param name="handler">The handler.</param>
        public void RemovePostCompileErrorClearingListener(PostCompileErrorClearingEventHandler handler) => PostCompileErrorClearingHandler -= handler;

        private void RaiseCacheInvalidated(CacheInvalidationEventArgs e)
        {
            Action<TargetCompiler, CacheInvalidationEventArgs> handlers;
            lock (_lock)
            {
                _cacheInvalidationListeners.TryGetValue(e.CompileSpecificationInvalidated.EnvoyName, out handlers);
            }
            handlers?.Invoke(this, e);
        }

        private void RememberCompileSpecification(CompileSpecification compileSpecification)
        {
            bool added;
            lock (_lock)
            {
                added = _knownCompileSpecifications.Add(compileSpecification);
            }
            if (added)
            {
                CompileSpecificationAdded?.Invoke(this, new CompileSpecificationEventArgs(compileSpecification));
            }
        }

        private void ForgetCompileSpecification(CompileSpecification compileSpecification)
        {
            bool removed;
            lock (_lock)
            {
                removed = _knownCompileSpecifications.Remove(compileSpecification);
            }
            if (removed)
            {
                CompileSpecificationRemoved?.Invoke(this, new CompileSpecificationEventArgs(compileSpecification));
            }
        }

        #endregion

        /// <inheritdoc />
        /// <summary>
        /// Gets the compile specifications the target compiles eagerly besides each document's default one (a build's
        /// specifications of the document, marked <see cref="OnlyForEagerCompileSymbol"/>); none by default.
        /// </summary>
        public virtual IEnumerable<KeyValuePair<CompileSpecification, EagerCompileInfo>> CompileSpecificationsForEagerCompile =>
            Enumerable.Empty<KeyValuePair<CompileSpecification, EagerCompileInfo>>();

        /// <summary>
        /// Tells the compiler that an envoy of the target was created: the callers compiled while its name stood for
        /// nothing are compiled again against it.
        /// </summary>
        /// <param name="envoyName">The envoy's name.</param>
        public void OnEnvoyCreated(CompilableEnvoyName envoyName)
        {
            InvalidateCallersOnSemanticChange(envoyName, compileSpecification => true);
        }

        /// <summary>
        /// Records where the file of an envoy now stands; a file that moved makes the results cached under its old place
        /// unusable.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <param name="envoyName">Its name.</param>
        /// <returns>Whether the file moved.</returns>
        public bool InvalidateIfUriChanged(NationalInstruments.SourceModel.Envoys.Envoy envoy, CompilableEnvoyName envoyName)
        {
            return Cache is IInternalPersistentCache internalCache && internalCache.UpdateUri(envoy, envoyName);
        }

        /// <summary>
        /// Makes the name modifier of a generic's specialization to the given input and output types: the same types
        /// always give the same modifier.
        /// </summary>
        /// <param name="inputTypes">The input types.</param>
        /// <param name="outputTypes">The output types, or null when only the inputs decide the specialization.</param>
        /// <returns>The modifier.</returns>
        public string CreateClosedGenericNameModifier(IList<ValriTor> inputTypes, IList<ValriTor> outputTypes)
        {
            inputTypes = inputTypes ?? new ValriTor[0];
            outputTypes = outputTypes ?? new ValriTor[0];
            var hash = HashCodeHelper.CombineHashCodes(inputTypes.Count, inputTypes);
            hash = HashCodeHelper.CombineHashCodes(hash, outputTypes);
            var hashString = hash.ToString("X8", System.Globalization.CultureInfo.InvariantCulture);
            return Cache is IInternalPersistentCache internalCache
                ? internalCache.InternalDependenciesCache.MakeGenericNameModifierUnique(hashString, inputTypes, outputTypes)
                : hashString;
        }

        /// <summary>
        /// Makes the compile specification of a generic's specialization to the given input and output types.
        /// </summary>
        /// <param name="compileSpecification">The generic's compile specification.</param>
        /// <param name="inputTypes">The input types.</param>
        /// <param name="outputTypes">The output types.</param>
        /// <returns>The specialization's compile specification.</returns>
        public CompileSpecification CreateClosedGenericName(CompileSpecification compileSpecification, IList<ValriTor> inputTypes, IList<ValriTor> outputTypes)
        {
            return compileSpecification.CreateSubDefinitionCompileSpecification(CreateClosedGenericNameModifier(inputTypes, outputTypes));
        }

        /// <summary>
        /// Waits until the compiles in progress are done (completed, canceled or failed).
        /// </summary>
        /// <returns>Completes when they are.</returns>
        public Task WaitForAllCompilesToCompleteAsync()
        {
            Task[] compiles;
            lock (_lock)
            {
                compiles = _compilesInProgress.Values.Cast<Task>().ToArray();
            }
            return Task.WhenAll(compiles.Select(compile => compile.ContinueWith(done => { }, TaskScheduler.Default)));
        }

        public override string ToString() => GetType().Name + " " + TargetName;
    }
}
