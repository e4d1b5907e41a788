using NationalInstruments.Dfir;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Only Continue lets the run go on. The two Halt values name the reason to stop.
    /// </summary>
    public enum InteractiveRunPreparationResult
    {
        Continue,
        HaltCompilationErrors,
        HaltTargetNotReady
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

    public enum ParameterCallUsage
    {
        None,
        Required,
        Optional,
        Recommended,
        DynamicDispatch,

        // Written new: the values 309's data items and function definitions name (how a parameter may be given in a
        // call, where it shows, and not yet known).
        FrontPanel,
        Unknown,
        UseWireOnly,
        AllowConstant,
        AllowResetValue,
        AllowStaticConstant,

        // Written new: the values the external code's parameters name (295: the default usage and the defaults of an
        // entry point's input and output, the directions a shared-library parameter may be called in, the access
        // a library parameter may be called with, the scalar in/out of a .NET parameter).
        Default,
        DefaultInput,
        DefaultOutput,
        In,
        Out,
        InOut,
        ReadOnly,
        Write,
        ReadWrite,
        RequiredReadOnly,
        Scalar_In,
        Scalar_Out
    }

    public delegate void PostCompileErrorClearingEventHandler(TargetCompiler compiler, BuildSpec buildSpec, IEnumerable<CompileSpecification> oldDependencies, bool matchLVBitFile);

    public enum ProgressType
    {
        TaskStarted,
        TaskFinished,
        AllFinished,
        Canceled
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
        BuildSpecification
    }

    public enum SymbolType
    {
        CompilerInternalSymbol,
        ReservedConditionalDisableSymbol,
        ConditionalDisableSymbol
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
        SameAsCaller
    }

    /// <summary>
    /// Only CanRunOnBackgroundThread allows leaving the UI thread. The other two differ only in the
    /// kind of hierarchy lock they need.
    /// </summary>
    public enum ThreadAndHierarchyLockingStrategy
    {
        RequiresUIThreadAndWriteLockOnHierarchy,
        RequiresUIThreadAndReadLockOnHierarchy,
        CanRunOnBackgroundThread
    }
}
