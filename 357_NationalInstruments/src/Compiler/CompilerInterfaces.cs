/*
 * Declares the contracts that let compiler parts reach each other without naming concrete classes:
 * stepping a debugger, preparing an interactive run, the persistent and semantic caches, linking
 * messages, scheduling semantic analysis, symbol tables and target compiler services. The
 * interfaces hold no state of their own; the state they share lives behind the cache interfaces.
 * Those caches are guarded by lock methods that return an IDisposable, so a lock is held as a
 * handle the caller disposes, which fits a using block, and Verify methods let code assert the
 * lock state first. The internal interfaces are visible only inside their assembly and its friend
 * assemblies, while the public ones can be implemented elsewhere.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Each of the three step kinds comes as a Can, Prepare and do method on a definition. The
    /// interface itself enforces no order among them.
    /// </summary>
    public interface IHighLevelDebugger
    {
        bool CanStepIn(SourceModel.Definition self);

        void PrepareForStepIn(SourceModel.Definition self);

        void StepIn(SourceModel.Definition self);

        bool CanStepOver(SourceModel.Definition self);

        void PrepareForStepOver(SourceModel.Definition self);

        void StepOver(SourceModel.Definition self);

        /// <summary>
        /// The levels count appears in both CanStepOut and StepOut, so a caller checking and then
        /// stepping should pass the same number to each; PrepareForStepOut takes no count.
        /// </summary>
        bool CanStepOut(SourceModel.Definition self, int levels);

        void PrepareForStepOut(SourceModel.Definition self);

        void StepOut(SourceModel.Definition self, int levels);

        IEnumerable<string> GetScopeNames(SourceModel.Definition self);
    }

    /// <summary>
    /// Two asynchronous hooks, one given the top-level envoy and one given the deployed executable.
    /// Both answer with an InteractiveRunPreparationResult, so either hook can let the run go on,
    /// skip, cancel or halt it with a reason.
    /// </summary>
    public interface IInteractiveRunPreparationService
    {
        Task<InteractiveRunPreparationResult> PreDeployActionAsync(Envoy topLevelEnvoy);

        Task<InteractiveRunPreparationResult> PostDeployActionAsync(ITopLevelExecutable executable);
    }

    internal interface IInternalDependenciesCache
    {
        /// <summary>
        /// Indexing by envoy name yields a dictionary keyed by compile specification, because one
        /// named envoy can be compiled under more than one specification.
        /// </summary>
        Dictionary<CompileSpecification, AllDependencies> this[CompilableEnvoyName key] { get; }

        /// <summary>
        /// Returns an array of specification and revision pairs, a snapshot the caller can hold,
        /// rather than a live dictionary.
        /// </summary>
        KeyValuePair<CompileSpecification, SemanticRevisionId>[] CurrentRevisions(CompilableEnvoyName name);

        /// <summary>
        /// There is no bool or out parameter here, unlike TryGetRevisionId, so any not-found signal
        /// has to travel in the returned SemanticRevisionId itself.
        /// </summary>
        SemanticRevisionId TryGetLastSavedRevision(CompileSpecification compileSpecification);

        /// <summary>
        /// The result tells the caller which kind of change happened: none, a first setting, a
        /// toggle between Valid and Invalid, or a move to UnableToLoad.
        /// </summary>
        SetSemanticValidityResult SetIsSemanticallyValid(CompileSpecification compileSpecification, SemanticValidity newValidity);

        /// <summary>
        /// The nullable result adds a fourth answer beside the three SemanticValidity values, so
        /// callers must handle null separately from Invalid.
        /// </summary>
        SemanticValidity? GetIsSemanticallyValid(CompileSpecification compileSpecification);

        IEnumerable<DependentSource> GetDependentSources(CompileSpecification compileSpecification);

        /// <summary>
        /// Takes the ordinary and the linking dependency lists from a transform for one envoy,
        /// specification and phase. It returns the resulting AllDependencies and reports the
        /// differences through the out DependencyChanges, which C# requires to be assigned on every
        /// normal return.
        /// </summary>
        AllDependencies UpdateDependencies(
            IEnumerable<DfirDependencyEntry> dependenciesFromTransform,
            IEnumerable<DfirDependencyEntry> linkingDependenciesFromTransform,
            Envoy envoy,
            CompileSpecification compileSpecification,
            CompilePhase compilePhase,
            out DependencyChanges allDependencyChanges);

        void RemoveBuildSpecHierarchy(Envoy envoy, CompilableEnvoyName absoluteName);

        /// <summary>
        /// A bool? per phase bucket lets each bucket be true, false or null rather than only on or
        /// off.
        /// </summary>
        void SetCurrentlyAccumulatingDependencies(CompileSpecification compileSpecification, PhaseBuckets<bool?> setPhaseAccumulating);

        void SetCurrentRevisionIdsOnLoad(CompilableEnvoyName baseName);

        /// <summary>
        /// Marking is done by base envoy name, while IsMarkedAsDeleted is asked per compile
        /// specification.
        /// </summary>
        void MarkAsDeleted(CompilableEnvoyName baseName);

        bool IsMarkedAsDeleted(CompileSpecification compileSpecification);

        bool IsClassCached(CompileSpecification className);

        List<Restricted.Compiler.RecursionCycle> GetGoodAndBadRecursionCycles(Envoy envoy);

        /// <summary>
        /// RemoveOption widens the scope step by step: the cache entry alone, then memory, then
        /// memory and database.
        /// </summary>
        void RemoveCacheEntry(CompileSpecification compileSpecification, RemoveOption option);

        string MakeGenericNameModifierUnique(string hashString, IList<ValriTor> inputTypes, IList<ValriTor> outputTypes);

        void UpdateDynamicApiCache(CompileSpecification classCompileSpecification, CompileSpecification parentCompileSpecification, IEnumerable<CompileSpecification> dynamicApi);

        IEnumerable<DependerAndDependency> GetDependerDependencies(CompileSpecification dependee);

        /// <summary>
        /// Makes sure what the persistent cache holds about where the dependencies stand is stored, so that it is read
        /// afresh (the writes it defers are done first).
        /// </summary>
        Task InitializeFromDependencyLocationCacheAsync(IPersistentCache cache);

        /// <summary>
        /// Gets the compile specifications of a document whose stored results are semantically valid (its code can be
        /// loaded as it is).
        /// </summary>
        IEnumerable<CompileSpecification> GetResultsForValidDependency(CompilableEnvoyName name);
    }

    /// <summary>
    /// Extends IPersistentCache with internal operations, and it is the route by which internal
    /// code reaches IInternalDependenciesCache, while public code sees only
    /// IPersistentDependenciesCache.
    /// </summary>
    internal interface IInternalPersistentCache : IPersistentCache
    {
        IInternalDependenciesCache InternalDependenciesCache { get; }

        bool UpdateUri(Envoy envoy, CompilableEnvoyName name);

        Task CommitAllPendingDatabaseOperationsAsync(AsyncTaskPriority priority);

        IComponentNameCache ComponentNameCache { get; }

        void UpdateTargetCompiler(QualifiedName targetName, TargetCompiler targetCompiler);

        /// <summary>
        /// Completeness of semantic analysis arrives as a predicate over compile specifications
        /// rather than a single flag, since one envoy name can cover several specifications.
        /// </summary>
        void FileSaved(Envoy savedEnvoy, CompilableEnvoyName name, Func<CompileSpecification, bool> isSemanticAnalysisComplete);

        void TrySaveSemanticValidity(CompileSpecification compileSpecification);
    }

    /// <summary>
    /// One handler serves the kind of linking message named by Descriptor; AppliesToMessage lets a
    /// caller pick the handler that matches a given message.
    /// </summary>
    public interface ILinkingMessageHandler
    {
        LinkingMessage CreateLinkingMessage(
            Envoy reportingEnvoy,
            CompileSpecification compileSpecification,
            SourceModel.Element buildSpecSource,
            CompilePhase compilePhase,
            QualifiedName targetName,
            Envoy targetEnvoy,
            DependencyStatus dependencyStatus);

        void PreCheckLinkingValidity(CompilerService compilerService, CompileSpecification compileSpecification, CompilePhase phase, AllDependencies dependencies);

        /// <summary>
        /// Returns a set of the same type that IsMessageStillValidForThisPhase and
        /// UpdateMessageSeverityFromCorrespondingDependencyInfo take as dependentEnvoys.
        /// </summary>
        HashSet<DependencyInfo> GetDependentEnvoys(
            Envoy callerEnvoy,
            CompileSpecification callerCompileSpecification,
            IEnumerable<LinkingMessageDependencyWithStatus> dependencies,
            IReadOnlyDictionary<QualifiedName, Envoy> resolvedDependencies);

        bool AppliesToMessage(LinkingMessage message);

        bool IsMessageStillValidForThisPhase(LinkingMessage message, HashSet<DependencyInfo> dependentEnvoys);

        /// <summary>
        /// The adjusted message comes back as the return value, so callers take it from there.
        /// </summary>
        LinkingMessage UpdateMessageSeverityFromCorrespondingDependencyInfo(LinkingMessage message, HashSet<DependencyInfo> dependentEnvoys);

        SourceModel.MessageDescriptor Descriptor { get; }
    }

    /// <summary>
    /// Add returns a BuiltPackageToken, the key type the indexer and Remove both take.
    /// </summary>
    public interface IPersistentBuiltPackagesCache
    {
        IBuiltPackage this[BuiltPackageToken key] { get; }

        BuiltPackageToken Add(IBuiltPackage newPackage);

        void Remove(BuiltPackageToken key);
    }

    /// <summary>
    /// Groups the dependency, signature and built-package caches with one pair of lock methods;
    /// AcquireReadLock and AcquireWriteLock return disposable handles, and the two Verify methods
    /// assert that a cache lock is or is not held.
    /// </summary>
    public interface IPersistentCache
    {
        IPersistentDependenciesCache DependenciesCache { get; }

        IPersistentCompileSignatureCache SignatureCache { get; }

        IPersistentBuiltPackagesCache BuiltPackageCache { get; }

        void CompileCompleted(CompileSpecification compileSpecification);

        IDisposable AcquireReadLock();

        IDisposable AcquireWriteLock();

        void VerifyCacheLockHeld();

        void VerifyCacheLockNotHeld();

        bool IsDisposed { get; }
    }

    public interface IPersistentCompileSignatureCache
    {
        CompileSignatureCacheEntry this[CompileSpecification key] { get; set; }
    }

    /// <summary>
    /// The indexer both reads and writes entries, and GetFromMemoryOnly is a separate read beside
    /// it.
    /// </summary>
    public interface IPersistentDependenciesCache
    {
        CompileCacheEntry this[CompileSpecification key] { get; set; }

        CompileCacheEntry GetFromMemoryOnly(CompileSpecification key);

        /// <summary>
        /// Depender queries come in four forms: by signature, by code, by runtime code, and all
        /// dependers together.
        /// </summary>
        IEnumerable<CompileSpecification> GetSignatureDependers(CompileSpecification dependee);

        IEnumerable<CompileSpecification> GetCodeDependers(CompileSpecification dependee);

        IEnumerable<CompileSpecification> GetRuntimeCodeDependers(CompileSpecification dependee);

        IEnumerable<CompileSpecification> GetDependers(CompileSpecification dependee);

        IEnumerable<CompileSpecification> GetAllCompileSpecificationsWithName(CompilableEnvoyName name);

        IEnumerable<BuildSpec> GetAllBuildSpecsForName(CompilableDefinitionName name);

        /// <summary>
        /// Standard Try pattern: the bool result says whether the out id holds a value.
        /// </summary>
        bool TryGetRevisionId(CompileSpecification compileSpecification, out SemanticRevisionId id);

        void RegisterForSemanticRevisionIdChanges(CompileSpecification compileSpecification, EventHandler<SemanticRevisionIdChangedEventArgs> handler);

        /// <summary>
        /// Takes the same specification and handler pair as registration.
        /// </summary>
        void UnregisterForSemanticRevisionIdChanges(CompileSpecification compileSpecification, EventHandler<SemanticRevisionIdChangedEventArgs> handler);

        IEnumerable<CompilableDefinitionName> GetAllNamesAssociatedWithCompiler(TargetCompiler targetCompiler);

        IEnumerable<CompileSpecification> GetDynamicApiDependency(CompileSpecification currentDynamicApi);

        CompileSpecification GetDynamicApiCaller(CompileSpecification currentDynamicApi);

        IEnumerable<CompileSpecification> GetDynamicApiForClass(CompileSpecification classCompileSpecification);

        CompileSpecification GetParentClass(CompileSpecification childClass);

        CompileSpecification GetOwningClassForDynamicMember(CompileSpecification dynamicMember);
    }

    /// <summary>
    /// TryGetMappedDfirElement has no bool result, so a missing mapping shows only through the
    /// returned element.
    /// </summary>
    public interface IPluginNodeDfirBuilderHelper
    {
        BuildSpec BuildSpec { get; }

        DfirElement TryGetMappedDfirElement(SourceModel.Element sourceModelElement);
    }

    /// <summary>
    /// Pairs a flag for polling with an awaitable wait that a CancellationToken can end early.
    /// </summary>
    internal interface IProjectBatchOperationManager
    {
        bool BatchOperationInProgress { get; }

        Task WaitForBatchOperationCompleteAsync(CancellationToken token);
    }

    /// <summary>
    /// Creation is asked for with the error state of the DFIR and a cancellation token, separately
    /// from reading the RuntimeFrontPanel property.
    /// </summary>
    public interface IProvideRuntimeFrontPanel
    {
        ICompiledPanel TryCreateRuntimeFrontPanel(bool dfirHasErrors, CompileCancellationToken compileCancellationToken);

        ICompiledPanel RuntimeFrontPanel { get; }
    }

    /// <summary>
    /// A symbol table is enumerable and comparable with other tables; ContainsSymbol checks a name
    /// before the name indexer is used.
    /// </summary>
    public interface IReadOnlySymbolTable : IEnumerable<Symbol>, IEquatable<IReadOnlySymbolTable>
    {
        bool ContainsSymbol(string name);

        Symbol this[string name] { get; }

        int Count { get; }
    }

    public interface IReflectOverloadConflicts
    {
        void ReflectOverloadConflicts(DfirRoot dfirRoot);
    }

    public interface IReflectTypes
    {
        void ReflectTypes(DfirRoot dfirGraph);
    }

    /// <summary>
    /// Picks a per-type parameters provider by ValriTor; that provider then maps event types to the
    /// event source type and the input and output data cluster types.
    /// </summary>
    public interface IRegisterEventCallbackNodeCallbackVIParametersProvider
    {
        IRegisterEventCallbackNodeParametersProvider GetProvider(ValriTor type);
    }

    public interface IRegisterEventCallbackNodeParametersProvider
    {
        ValriTor GetEventSourceType(ValriTor eventSourceType, ValriTor eventType);

        ValriTor GetInputDataClusterType(ValriTor eventType);

        ValriTor GetOutputDataClusterType(ValriTor eventType);
    }

    internal interface ISemanticAnalysisScheduler
    {
        /// <summary>
        /// When callerName is omitted, the compiler fills it with the calling member's name, so a
        /// call from a method named Foo passes "Foo"; the literal default is used only where there
        /// is no calling member.
        /// </summary>
        Task RequestAndWaitForTrustedAsync(
            CompileSpecification compileSpecification,
            CompileCancellationToken cancellationToken,
            ProgressToken progressToken = null,
            [CallerMemberName] string callerName = "RequestAndWaitForTrustedAsync");

        /// <summary>
        /// This overload takes no cancellation or progress token.
        /// </summary>
        Task RequestAndWaitForTrustedAsync(
            CompileSpecification compileSpecification,
            [CallerMemberName] string callerName = "RequestAndWaitForTrustedAsync");

        /// <summary>
        /// The awaited result is an IDisposable, so the turn is handed to the caller as a handle to
        /// dispose.
        /// </summary>
        Task<IDisposable> WaitForTurnToDoSemanticAnalysisAsync(CompileSpecification compileSpecification);

        Task WaitForSemanticAnalysisTasksToCompleteAsync(TargetCompilerIdentity targetCompilerIdentity);

        IEnumerable<CompileSpecification> GetAssociatedTrustRequestCompileSpecifications(CompilableEnvoyName envoyName);

        AsyncTaskPriorityToken GetMaxRequestedPriorityOrCurrentPriority(CompileSpecification compileSpecification, AsyncTaskPriorityToken currentPriority);

        void OnEnvoyResolved(CompilableEnvoyName envoyName);

        void OnEnvoyDetach(CompilableEnvoyName envoyName);

        /// <summary>
        /// Completion is reported synchronously with the new cache entry, while failure is reported
        /// asynchronously and takes a cancellation token.
        /// </summary>
        void OnSemanticAnalysisCompleted(CompileSpecification compileSpecification, SemanticCacheEntry newCacheEntry);

        Task OnSemanticAnalysisFailedAsync(CompileSpecification compileSpecification, CompileCancellationToken cancelToken);

        void OnModelClosingWithUnsavedChanges(CompilableEnvoyName envoyName);

        void OnDefaultBuildSpecChanged(CompilableEnvoyName oldName, CompilableEnvoyName newName);

        /// <summary>
        /// The state is one of NotRun, Completed or CompletedAndIsTrusted.
        /// </summary>
        SemanticAnalysisHistoryState GetOrCreateSemanticAnalysisHistoryState(CompileSpecification compileSpecification);
    }

    internal interface ISemanticCache
    {
        SemanticCacheEntry this[CompileSpecification key] { get; set; }

        void UpdateStalenessState(CompileSpecification compileSpecification, SemanticCacheEntryStalenessState state);

        IEnumerable<CompileSpecification> GetSignatureCallers(CompileSpecification callee);

        IEnumerable<CompileSpecification> GetCodeCallers(CompileSpecification callee);

        IEnumerable<CompileSpecification> GetAllCallers(CompileSpecification callee);

        IEnumerable<CompileSpecification> GetAllTrustedEntries(CompilableEnvoyName envoyName);

        void MoveStateChangeCallbacks(CompilableEnvoyName moveFromName, CompilableEnvoyName moveToName);

        /// <summary>
        /// Callbacks can be registered per envoy name or for all entries; each Unregister overload
        /// mirrors one Register overload, and UnregisterForAllStateChanges drops every callback for
        /// a name.
        /// </summary>
        void RegisterForStateChanges(CompilableEnvoyName qualifiedName, SemanticCacheEntryStateChangedCallback callback);

        void RegisterForStateChanges(SemanticCacheEntryStateChangedCallback callback);

        void UnregisterForStateChanges(CompilableEnvoyName envoyName, SemanticCacheEntryStateChangedCallback callback);

        void UnregisterForStateChanges(SemanticCacheEntryStateChangedCallback callback);

        void UnregisterForAllStateChanges(CompilableEnvoyName envoyName);

        /// <summary>
        /// The filter narrows invalidation to the compile specifications of the envoy name for
        /// which it returns true.
        /// </summary>
        void RequestInvalidation(CompilableEnvoyName envoyName, Func<CompileSpecification, bool> filter, CompileInvalidationMode invalidationMode);

        void UpdateCacheEntryForSemanticAnalysisComplete(CompileSpecification compileSpecification, SemanticCacheEntry newCacheEntry);

        /// <summary>
        /// Staleness can be re-evaluated for a whole model name, for one specification, or for one
        /// specification with the pending-updates value given directly.
        /// </summary>
        void EvaluateAndUpdateStalenessForHasPendingDependencyUpdatesChanged(CompilableEnvoyName modelName);

        void EvaluateAndUpdateStalenessForHasPendingDependencyUpdatesChanged(CompileSpecification compileSpecificationToUpdate);

        void EvaluateAndUpdateStalenessForHasPendingDependencyUpdatesChanged(CompileSpecification compileSpecificationToUpdate, bool hasPendingDependencyUpdates);

        void SetHasPendingDependencyUpdatesOverride(HasPendingDependencyUpdatesFunction hasPendingDependencyUpdatesOverride);

        /// <summary>
        /// The override takes the IsIndefinitelyDeferringExportsChangedNotifications delegate,
        /// which answers per compile specification.
        /// </summary>
        void SetIsIndefinitelyDeferringExportsChangedNotificationsOverride(IsIndefinitelyDeferringExportsChangedNotifications isIndefinitelyDeferringExportsChangedNotifications);

        void UpdateCacheEntryToTrustedButMissing(CompileSpecification compileSpecification);

        void UpdateCacheEntryToTrustedButMissing(CompilableEnvoyName envoyName);

        void RemoveEntryAndCallersFromInMemoryCache(CompileSpecification compileSpecification);

        void RevertUnsavedEntry(CompileSpecification specification);
    }

    /// <summary>
    /// Holds a lock set of its own for the semantic cache, separate from the persistent cache
    /// locks; VerifySemanticCacheWriteLockHeld checks for the write lock specifically, where
    /// VerifySemanticCacheLockHeld accepts either kind.
    /// </summary>
    internal interface ISemanticCacheService
    {
        IDisposable AcquireSemanticCacheReadLock();

        IDisposable AcquireSemanticCacheWriteLock();

        void VerifySemanticCacheLockHeld();

        void VerifySemanticCacheWriteLockHeld();

        void VerifySemanticCacheLockNotHeld();

        ISemanticCache SemanticCache { get; }

        void TrySaveSemanticCacheEntry(CompileSpecification compileSpecification);

        ICompileSharedLookupTables SharedLookupTables { get; }

        void OnCompilerServiceAttach(CompilerService compilerService);

        void OnEnvoyRemoved(CompilableEnvoyName name);

        void OnDefaultBuildSpecChanged(CompilerService compilerService, CompilableEnvoyName oldName);

        void OnModelClosingWithUnsavedChanges(CompilableEnvoyName envoyName);
    }

    public interface ISetNodeClumpStart
    {
        AttributeToken<bool> SetNodeClumpStartAttributes(DfirRoot dfirRoot);
    }

    public interface ISourceModelLoader
    {
        Task<SourceModelLoaderResult> LoadSourceModelAsync(CompilableEnvoyName envoyName, AsyncTaskPriorityToken priority);
    }

    public interface ISupportDynamicApis
    {
        DynamicApiInformation DynamicApiInformation { get; }
    }

    /// <summary>
    /// Exposes two tables, one for children and one for the associated envoy, plus a Level, and
    /// raises SymbolChanged when a symbol changes.
    /// </summary>
    public interface ISymbolTableProvider
    {
        IReadOnlySymbolTable SymbolTableForChildren { get; }

        IReadOnlySymbolTable SymbolTableForAssociatedEnvoy { get; }

        SymbolTableProviderLevel Level { get; }

        event EventHandler<SymbolChangedEventArgs> SymbolChanged;
    }

    public interface ITargetCompileHandlerFactory
    {
        TargetCompileHandler Create(DelegatingTargetCompiler parent, IScheduledActivityManager scheduledActivityManager);
    }

    public interface ITargetCompilerLookup
    {
        TargetCompiler GetTargetCompilerByIdentity(TargetCompilerIdentity identity);
    }

    /// <summary>
    /// Bundles what one target type offers: its compiler, deployer, execution target and debug
    /// targets.
    /// </summary>
    public interface ITargetCompilerServices
    {
        string TargetTypeName { get; }

        TargetCompiler Compiler { get; }

        TargetDeployer DeployTarget { get; }

        IExecutionTarget ExecutionTarget { get; }

        IEnumerable<IDebugTarget> DebugTargets { get; }
    }

    public interface ITargetModel
    {
        string TargetModel { get; }

        string UserFriendlyName { get; }

        int DefaultDefaultWeighting { get; }
    }
}
