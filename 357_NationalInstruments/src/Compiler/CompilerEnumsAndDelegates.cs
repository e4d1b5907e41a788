using NationalInstruments.Dfir;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Continue and Proceed let the run go on, Skip passes the preparation step over; the two Halt values name the
    /// reason to stop, Cancel stops without one.
    /// </summary>
    public enum InteractiveRunPreparationResult
    {
        Continue,
        HaltCompilationErrors,
        HaltTargetNotReady,
        // The remote target's preparation names (in-process, no values).
        Skip,
        Cancel,
        Proceed
    }

    public delegate bool IsDependentEnvoyBroken(Envoy callerEnvoy, CompileSpecification callerCompileSpecification, Envoy dependencyEnvoy);

    public delegate bool IsIndefinitelyDeferringExportsChangedNotifications(CompileSpecification item);

    internal enum LinkedEvent
    {
        RequestSemanticAnalysis,
        SemanticAnalysisNeeded,
        SemanticAnalysisNotNeeded,
        LoadAndRequestSemanticAnalysis,
        LoadSucceeded,
        LoadCanceled,
        LoadFailed,
        RequestSemanticAnalysisAfterLoad,
        SemanticAnalysisActivityStart,
        SemanticAnalysisActivityStop,
        SemanticAnalysisCanceled,
        ConnectToModel,
        TriggerCompileOnLoad,
        TriggerCompileRespectingDeferral,
        InvalidateAndAddPendingCompile,
        TriggerFrontEndBackEndCompileImmediatelyWithFilter,
        OnCompileDeferringOperationComplete,
        CancelAndInvalidateCompile,
        IsDeferring,
        TriggerPendingCompile,
        NoPendingCompiles,
        CompilerServiceAttach,
        CompilerServiceDetach,
        SemanticAnalysisCompleted
    }

    public enum LinkedEventMode
    {
        None,
        One,
        Many,
        OneOfMany,
        Optional
    }

    /// <summary>
    /// Enumeration indicating the reason why or why not semantic analysis might require updating.
    /// </summary>
    internal enum NeedsCompileResult
    {
        Yes,
        No,
        YesBecauseStaleOrCompilingDependencies
    }


    public delegate void PostCompileErrorClearingEventHandler(TargetCompiler compiler, BuildSpec buildSpec, IEnumerable<CompileSpecification> oldDependencies, bool matchLVBitFile);

    public enum ProgressType
    {
        TaskStarted,
        TaskFinished,
        AllFinished,
        Canceled,

        // Named by the component editor's build command (a queued build whose compile is skipped is taken off the
        // queue); nothing in this tree raises it yet.
        Skipped,

        // Named by the common model's compile progress dialog, which counts the updates of the progress: each task's
        // start (a definition being analyzed or compiled) is one.
        Update = TaskStarted,

        // Named by the component editor's build queue (NationalInstruments.MocCommon.Components): a task started or
        // finished, all finished, canceled.
        Started = TaskStarted,
        Finished = TaskFinished,
        Completed = AllFinished,
        Cancelled = Canceled
    }

    /// <summary>
    /// Scopes grow in order: the entry only, then in-memory state, then memory plus database.
    /// </summary>
    internal enum RemoveOption
    {
        JustTheCacheEntry,
        InMemory,
        InMemoryAndDatabase
    }

    internal enum SemanticAnalysisHistoryState
    {
        NotRun,
        Completed,
        CompletedAndIsTrusted
    }

    internal delegate void SemanticCacheEntryStateChangedCallback(CompileSpecification item, SemanticCacheEntryStateChangedReason reason);

    internal enum SemanticCacheEntryStateChangedReason
    {
        IsTrusted,
        InvalidatedByDependency,
        StalenessStateUpdated
    }

    /// <summary>
    /// UnableToLoad differs from Invalid: the source could not be loaded at all.
    /// </summary>
    internal enum SemanticValidity
    {
        Valid,
        Invalid,
        UnableToLoad
    }

    /// <summary>
    /// Result of SetIsSemanticallyValid. It tells apart no change, a first set, a switch between
    /// Valid and Invalid, and a change to UnableToLoad.
    /// </summary>
    internal enum SetSemanticValidityResult
    {
        NoChange,
        SetForTheFirstTime,
        ValidInvalidToggle,
        SetToUnableToLoad
    }

    public delegate bool ShouldPropagateToDependentSource(CompileSpecification currentEnvoyCompileSpecification, DependentSourceItem dependentSourceItem, SourceModel.MessageDescriptor messageDescriptor);

    internal enum StalenessState
    {
        NotStale,
        SameOutOfDateDfir,
        StaleSelfRevisionId,
        StaleOutOfDateDependency
    }

    public enum SymbolTableProviderLevel
    {
        Target,
        Component,
        BuildSpecification,

        // Named by the component editor: its build specification symbol table provider's level (the envoy manager of
        // the build specifications).
        EnvoyManager = BuildSpecification
    }

    public enum SymbolType
    {
        CompilerInternalSymbol,
        ReservedConditionalDisableSymbol,
        ConditionalDisableSymbol,

        // Named by the components' symbol table provider: a symbol holding a plain value, a declared type (a component
        // subtype), a file.
        Value,
        DeclaredType,
        File
    }

    public enum ThreadAffinity
    {
        UserInterface,
        Standard,
        InstrumentInputOutput,
        DataAcquisition,
        Other1,
        Other2,
        /// <summary>
        /// SameAsCaller follows the calling thread instead of naming a fixed affinity.
        /// </summary>
        SameAsCaller,

        /// <summary>
        /// Either thread (the common model's non-compiling types, which run no code): follows the calling thread.
        /// </summary>
        Either = SameAsCaller,

        /// <summary>
        /// The user interface thread (the components' compile signatures name it so).
        /// </summary>
        User = UserInterface
    }

    /// <summary>
    /// Only CanRunOnBackgroundThread allows leaving the UI thread. The other two differ only in the
    /// kind of hierarchy lock they need.
    /// </summary>
    public enum ThreadAndHierarchyLockingStrategy
    {
        RequiresUIThreadAndWriteLockOnHierarchy,
        RequiresUIThreadAndReadLockOnHierarchy,
        CanRunOnBackgroundThread,
        // Named by 238's multirate diagram (next free value, number not in the tree)
        BackgroundThreadWithHierarchyLock = 3,
        NoHierarchyLock = 4,
        LockSubgraphsForStrictHierarchy = 5,
        // Named by 238's multirate diagram (next free value, number not in the tree)
        SourceModelReadTransaction = 6,
        ReadDfir = 7,
        WriteLock = 8,
        UIThreadWithHierarchyLock = 9,
        DoNotLockBuildHierarchy = 10,
        UkieSafeBuildHierarchyLocked = 11,
    }
}
