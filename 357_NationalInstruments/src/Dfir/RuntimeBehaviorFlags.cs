using System;

namespace NationalInstruments.Dfir
{
    [Flags]
    public enum RuntimeBehaviorFlags : long
    {
        Default = 0,

        /// <summary>No flag set (another name of <see cref="Default"/>).</summary>
        None = Default,
        IsYielding = 1,
        CausesRuntimeSideEffects = 2,
        CausesDfirRootInvariantSideEffects = 4,
        ReliesOnRuntimeState = 8,
        ReliesOnDfirRootInvariantState = 16,
        /// <summary>
        /// Equals 30: every side-effect and state bit, but not IsYielding.
        /// </summary>
        AllSideEffectsAndState = CausesRuntimeSideEffects | CausesDfirRootInvariantSideEffects | ReliesOnRuntimeState | ReliesOnDfirRootInvariantState,

        // Named by the common model's control method nodes: run only when an output is needed; sensitive to the agent
        // (the host) it runs on; calls the host directly.
        OnlyWhenNeeded = 32,
        AgentSensitive = 64,
        HasDirectHostCall = 128,

        // Named by 351's primitives and nodes (the VI model's DFIR nodes). Those that say the node has side effects, may
        // yield, relies on runtime state or calls the host are the bits above, which the compiler reads; the others are
        // their own bits (the enum is long: one bit each).
        HasSideEffect = CausesRuntimeSideEffects,
        HasSideEffects = CausesRuntimeSideEffects,
        SideEffects = CausesRuntimeSideEffects,
        ProducesSideEffects = CausesRuntimeSideEffects,
        LocalSideEffects = CausesRuntimeSideEffects,
        HasLogicalSideEffects = CausesRuntimeSideEffects,
        HasPotentialSideEffects = CausesRuntimeSideEffects,
        ExpandsTerminalSideEffects = CausesRuntimeSideEffects,
        MutatesArguments = CausesRuntimeSideEffects,
        PerformsIO = CausesRuntimeSideEffects,
        FileIO = CausesRuntimeSideEffects,
        MayAccessExternalResources = CausesRuntimeSideEffects,
        UserInterface = CausesRuntimeSideEffects,
        MayHaveUserInterface = CausesRuntimeSideEffects,
        Display = CausesRuntimeSideEffects,
        AlwaysYields = IsYielding,
        AlwaysBlocks = IsYielding,
        CanBlock = IsYielding,
        BlocksNode = IsYielding,
        Async = IsYielding,
        SuspendsExecution = IsYielding,
        PerformsInterruptibleOperation = IsYielding,
        CanGoIdle = IsYielding,
        Scheduled = IsYielding,
        RequiresExecutionAsTask = IsYielding,
        Stateful = ReliesOnRuntimeState,
        RequiresCurrentExecution = ReliesOnRuntimeState,
        InputOutput = CausesRuntimeSideEffects | ReliesOnRuntimeState,
        MustRunOnHost = HasDirectHostCall,
        HostOwned = HasDirectHostCall,
        AlwaysExecutable = 1L << 8,
        Api = 1L << 9,
        CanAbortExecution = 1L << 10,
        CanThrowRuntimeException = 1L << 11,
        CannotBeRemoved = 1L << 12,
        Converge = 1L << 13,
        DoesLabView89ExceptionHandling = 1L << 14,
        DoesLineByLineSynchronousExecution = 1L << 15,
        DoesNotLookLikeWireUse = 1L << 16,
        Dynamic = 1L << 17,
        End = 1L << 18,
        Executable = 1L << 19,
        HasCorrectiveAction = 1L << 20,
        HasSynchronousCost = 1L << 21,
        ImplicitStart = 1L << 22,
        ImplicitStop = 1L << 23,
        IsErrorAware = 1L << 24,
        IsNative = 1L << 25,
        MethodCall = 1L << 26,
        NoRuntimeException = 1L << 27,
        NodeMayModifyErrorWireDataUpstream = 1L << 28,
        NodeProvidesAbortStatus = 1L << 29,
        NodeProvidesBehaviorForClassicErrorHandling = 1L << 30,
        NonPrimitiveOnTarget = 1L << 31,
        NotDataflowReady = 1L << 32,
        NotEditorSafe = 1L << 33,
        NotRanToCompletionAllowed = 1L << 34,
        OOC = 1L << 35,
        OkToScheduleOffDiagramThread = 1L << 36,
        OperationsLockQueue = 1L << 37,
        Output = 1L << 38,
        QueryDeloopability = 1L << 39,
        RemovedAtDeployment = 1L << 40,
        RemovedAtDevelopment = 1L << 41,
        RequiresAllInputs = 1L << 42,
        RequiresERPAccess = 1L << 43,
        RequiresFrontEndIndicator = 1L << 44,
        RequiresInSerialDataflow = 1L << 45,
        RequiresOutOfProcessExecution = 1L << 46,
        RequiresStrongImmediacy = 1L << 47,
        RuntimeBehaviorAgnostic = 1L << 48,
        RuntimeBehaviorAware = 1L << 49,
        ShouldNotInline = 1L << 50,
        SpecifyTarget = 1L << 51,
        Start = 1L << 52,
        Static = 1L << 53,
        SynchronizeData = 1L << 54,
        SystemTask = 1L << 55,
        Terminate = 1L << 56,
        ThreadAffinitized = 1L << 57,
        Throwing = 1L << 58,
        UsefulForDebugging = 1L << 60,
        // Named by the native target's DFIR nodes.
        ControlFlow = 1L << 61,
        Deallocations = 1L << 62,
        NonDeterministic = ReliesOnRuntimeState,
        // Named by the data communication nodes: a tag's work at initialization and shutdown is the implicit start and
        // stop the session nodes name; ordered plug-in calls run in wiring order (serial dataflow); a managed execution
        // node is run by the host. Avoiding type propagation has no other value: the last bit.
        HasInitializationTime = ImplicitStart,
        HasShutdownTime = ImplicitStop,
        OrderedPluginCalls = RequiresInSerialDataflow,
        ManagedExecutionNode = HasDirectHostCall,
        CanAvoidTypePropagation = 1L << 63,
        // Named by the data communication plug-in primitives (IP to string, TCP write, TCP wait on listener): a bit of
        // its own.
        PresentationNode = 1L << 59,
    }
}
