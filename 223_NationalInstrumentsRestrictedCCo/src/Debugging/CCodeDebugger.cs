/*
 * Connects the IDE's debugging commands to a native C debugger for C Nodes and turns the native
 * debugger's replies back into IDE state. Commands such as step, pause, resume, run-to-line,
 * set-next-statement, breakpoint and watch calls are sent through the INativeDebugger. Replies
 * arrive through MessageReceived and go to a MessageHandler, which passes each message type to its
 * own handler. Source range and location messages are resolved to a node and set
 * PendingNodePosition; suspended messages then choose the execution and debug state to report. A
 * resource snapshot starts in CollectResources, gathers resource info messages paired with the
 * preceding frame message, and goes to the resource window on the next end-of-command message,
 * while a static cache keyed by address tallies resources across every debugger instance.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.CCode.Debugging;
using NationalInstruments.Restricted.CCode.Modeling;
using NationalInstruments.Restricted.CCode.Resources;
using NationalInstruments.Restricted.CCode.Text;
using NationalInstruments.Restricted.TextCode.Text;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.TextCode.Editor.Text.CodeAssist;
using NationalInstruments.TextCode.SourceModel;
using NationalInstruments.TextCode.Text;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.SourceModel;


namespace NationalInstruments.Restricted.CCode.Debugging
{
    using NationalInstruments.TextCode;

    /// <summary>
    /// A debugger for C Nodes.
    /// </summary>
    internal class CCodeDebugger : TextCodeDebugger
    {
        /// <summary>
        /// Breakpoints this debugger has asked the native debugger to create, kept so that
        /// DisposeManagedResources can clear each one on the native side; entries are matched and
        /// removed by Id.
        /// </summary>
        private readonly List<CBreakpoint> _breakpoints = new List<CBreakpoint>();
        /// <summary>
        /// Maps a watch expression ID to the native watchpoint ID. CreateWatchExpression stores 0
        /// until UpdateWatchExpressions records the native ID from a ShowWatchpoints reply, using
        /// that reply's WatchpointId as the key. Only positive values are ever sent to
        /// ClearWatchpoint.
        /// </summary>
        private readonly Dictionary<int, int> _expressionIdMap = new Dictionary<int, int>();

        /// <summary>
        /// Concurrent dictionary intentionally static so that lookups are fast firstly and deferring thread affinity problem.
        /// </summary>
        private static readonly ConcurrentDictionary<ulong, Tuple<DebuggerResourceFrameMessage, DebuggerResourceInfoMessage>> _talliedResourcesCache = new ConcurrentDictionary<ulong, Tuple<DebuggerResourceFrameMessage, DebuggerResourceInfoMessage>>();

        /// <summary>
        /// Receives every debugging command and raises every reply message; it is disposed in
        /// DisposeManagedResources, so no native call may follow disposal.
        /// </summary>
        private readonly INativeDebugger _nativeDebugger;
        /// <summary>
        /// Filled lazily by the CBreakpointManager property from the host's shared exports; it
        /// stays null while there is no host.
        /// </summary>
        private CBreakpointManager? _breakpointManager;
        /// <summary>
        /// Cast to ITopLevelPanelExecutable in both the constructor and DisposeManagedResources, so
        /// the executable must implement that interface or the cast throws InvalidCastException.
        /// </summary>
        private readonly ITopLevelExecutable _executable;

        /// <summary>
        /// Used for thread affinity: handlers that touch UI or shared data call Host.CheckAccess
        /// and re-post themselves through Host.BeginInvoke when they are off its thread.
        /// </summary>
        private readonly NationalInstruments.Composition.ICompositionHost _host;
        /// <summary>
        /// Resolves node paths carried by messages into nodes and qualified names; results come
        /// back through callbacks rather than return values.
        /// </summary>
        private readonly IDebuggerMessageResolver _resolver;

        /// <summary>
        /// Built once in the constructor, and only when a host exists; it sends each incoming
        /// DebuggerMessage to the handler registered for its runtime type.
        /// </summary>
        private readonly MessageHandler _handler;

        /// <summary>
        /// Incremented when the native debugger attaches to a C node module and decremented when it
        /// detaches from one; IsNativeDebuggerAttached is true while the count is above zero, and
        /// both changes are asserted to run on the dispatcher thread.
        /// </summary>
        private int _numRunningNodes;

        /// <summary>
        /// The node and character offset where the last suspension landed, computed in
        /// HandleSuspendedMessage; SetExecutionHighlighting reads it to mark the current line while
        /// paused.
        /// </summary>
        private SuspendedInCNode _lastSuspendedInCNode = SuspendedInCNode.InvalidSuspension;
        /// <summary>
        /// Saved in HandleRunTimeErrorMessage because the error text arrives later, in
        /// HandleMemoryMessage, and that later display needs the severity.
        /// </summary>
        private RunTimeErrorSeverity _lastRunTimeErrorSeverity;

        /// <summary>
        /// A copy of _lastSourceRangeMessage taken when a run-time error arrives, so the location
        /// shown by the later memory callback is not replaced by range messages that arrive in
        /// between.
        /// </summary>
        private DebuggerSourceRangeWithModuleMessage? _lastRunTimeSourceRangeMessage;
        /// <summary>
        /// The last source range reported by the native debugger or returned by GoToStackFrame or
        /// GoToThread; HandleSuspendedMessage resolves it to a node and LastSourceRangeMessage
        /// exposes it.
        /// </summary>
        private DebuggerSourceRangeWithModuleMessage? _lastSourceRangeMessage;
        /// <summary>
        /// Character-count position from the last source location message; the exception dialog
        /// shows it as the error location and it is reset to null after each exception message.
        /// </summary>
        private TextPosition? _lastSourceLocation;

        /// <summary>
        /// Non-null only between CollectResources and the next end-of-command message; while it is
        /// null, resource info messages are ignored apart from cache removal on release.
        /// </summary>
        private List<Tuple<DebuggerResourceFrameMessage, DebuggerResourceInfoMessage>>? _resources;
        /// <summary>
        /// True only when CreateBreakpoint succeeded for the run-to-line breakpoint, so
        /// ClearBreakpoint is sent for that reserved ID only when it exists; the next suspension or
        /// execution stop clears it.
        /// </summary>
        private bool _runToLineBreakpointSet;
        private DebuggerResourceFrameMessage? _firstResourceFrameMessage;
        /// <summary>
        /// Copy of the CollectResources argument; while true, resources from the current snapshot
        /// are listed but not added to the tallied cache.
        /// </summary>
        private bool _suspendedInCNode;

        // This is used as the ID for breakpoints created by RunToLine(). LabVIEW will assign
        // the given breakpoint ID to the breakpoint, so it has to be unique, and it must NOT
        // conflict with any breakpoint ID that we actually instantiate in LabVIEW.
        // Our current breakpoint IDs are just the PSP ids.
        // So pick an ID that we know will never come out of the build service.
        private const int RunToLineBreakpointId = 65535;
        /// <summary>
        /// Set when a range or location message arrives and cleared in the resolver callback after
        /// PendingNodePosition is updated. While it is set, the call stack and frame or thread
        /// navigation return early, and HandleSuspendedMessage re-posts itself instead of running.
        /// </summary>
        private bool _updatingPendingNodePosition;

        /// <summary>
        /// Filled lazily from the host's shared exports by the DebuggerSuspensions property.
        /// </summary>
        private CDebuggerSuspensions? _debuggerSuspensions;

        /// <summary>
        /// Are we currently in the process of setting the next statement from one location to another?
        /// </summary>
        private bool _setNextStatementInProgress;

        /// <summary>
        /// Destination node position from a set next statement operation.
        /// </summary>
        private PendingNodePosition _setNextStatementInNodePosition;

        /// <summary>
        /// The message delegates for SetNextStatement
        /// These keys come from debugger::base loglace::external_debugger_setnextstatement_status_id in NIDebuggerMain
        /// The strings are from the c_errormessageKey.en file in the NIDebuggerMain project
        /// </summary>
        private static readonly Dictionary<string, string> _setNextStatementErrorMessages = new Dictionary<string, string>()
        {
            { "not_suspended_on_stoppoint", CNodeStrings.SetNextStatementNotAvailable },
            { "no_executable_code_at_this_location", CNodeStrings.SetNextStatementNoCode },
            { "jumping_out_of_library", CNodeStrings.SetNextStatementInsideLibrary },
            { "jumping_into_different_scope", CNodeStrings.SetNextStatementDifferentScope }
        };

        /// <summary>
        /// Constructs a CCodeDebugger.
        /// </summary>
        /// <param name="host">The <see cref="ICompositionHost"/> to operate in.</param>
        /// <param name="resolver">The <see cref="IDebuggerMessageResolver"/> for resolving stuff from string ids.</param>
        /// <param name="nativeDebugger">The corresponding <see cref="INativeDebugger"/> to communicate with.</param>
        /// <param name="executable">The <see cref="ITopLevelExecutable"/> to debug.</param>
        public CCodeDebugger(ICompositionHost host, IDebuggerMessageResolver resolver, INativeDebugger nativeDebugger, ITopLevelExecutable executable) : base(executable)
        {
            _host = host;
            _resolver = resolver;

            _nativeDebugger = nativeDebugger;
            _executable = executable;


            // make sure our message handler is created on the right thread.
            if (Host != null)
            {
                // Every handler is registered before the constructor subscribes to
                // MessageReceived, so _handler exists before any native message can arrive.
                // Resource frame messages only fill _firstResourceFrameMessage. ReportErrorMessage
                // is registered through RegisterDefault and acts only on the names in
                // _setNextStatementErrorMessages and "no_error".
                _handler = MessageHandler.Init(Host)
                    .Register<DebuggerEndOfCommandMessage>(HandleEndOfCommandMessage, false)
                    .Register<DebuggerSourceRangeWithModuleMessage>(HandleSourceRangeMessage, true)
                    .Register<DebuggerSourceLocationWithModuleMessage>(HandleSourceLocationMessage, true)
                    .Register<DebuggerResourceInfoMessage>(HandleResourceInfoMessage, false)
                    .Register<DebuggerResourceFrameMessage>(msg => _firstResourceFrameMessage = _firstResourceFrameMessage ?? msg, false)
                    .Register<DebuggerOutputMessage>(HandleOutputMessage, false)
                    .Register<DebuggerOutputRangeMessage>(HandleOutputRangeMessage, false)
                    .Register<DebuggerAttachToModuleMessage>(HandleDebuggerAttachToModuleMessage, true)
                    .Register<DebuggerDetachFromModuleMessage>(HandleDebuggerDetachFromModuleMessage, true)
                    .Register<DebuggerBreakpointLineChange>(HandleBreakpointLineChangeMessage, true)
                    .Register<DebuggerSuspendedMessage>(HandleSuspendedMessage, true)
                    .RegisterDefault(ReportErrorMessage, true)
                    .Register<DebuggerViewRefreshListMessage>(HandleViewRefreshListMessage, true);
            }

            // All native replies enter through this one subscription; DisposeManagedResources
            // removes it before the native debugger is disposed.
            _nativeDebugger.MessageReceived += DebuggerMessageEventHandler;

            // Keep my app and detailed debug states in-sync
            CurrentDetailedExecutionStateChanged += CurrentDetailedExecutionStateChangedHandler;

            // If execution stops because of some external trigger
            // E.G., just stop debugging button is hit
            ((ITopLevelPanelExecutable)_executable).ExecutionStopped += ExecutionStoppedHandler;

            // With a null element, the expression manager of the active project is used, and this
            // is done on the host's thread; when the constructor runs on another thread the
            // registration is deferred, so CExpressionManager can still be null right after
            // construction.
            RegisterWithExpressionManager(null);
        }

        /// <summary>
        /// Triggered when <see cref="DebuggerDisposed"/> occurs.
        /// </summary>
        public event EventHandler<DebuggerDisposedEventArgs> DebuggerDisposed;

        /// <summary>
        /// Gets the host to run UI stuff in.
        /// </summary>
        public ICompositionHost Host => _host;

        private IDebuggerMessageResolver Resolver => _resolver;

        /// <summary>
        /// Lazily fetches the shared breakpoint manager and caches it once found; it returns null
        /// without a host, and callers that dereference it with ! need a host.
        /// </summary>
        private CBreakpointManager? CBreakpointManager
        {
            get
            {
                if (_breakpointManager == null && Host != null)
                {
                    _breakpointManager = Host.GetSharedExportedValue<CBreakpointManager>();
                }

                return _breakpointManager;
            }
        }

        /// <summary>
        /// Gets the expression manager currently associated with this debugger, or null if there isn't one.
        /// </summary>
        public CExpressionManager? CExpressionManager
        {
            // Assigned only by RegisterWithExpressionManager, which also adds this debugger to the
            // manager.
            get; private set;
        }

        /// <summary>
        /// Gets a value indicating whether this debugger has attached to any running node instances.
        /// </summary>
        public bool IsNativeDebuggerAttached => _numRunningNodes > 0;

        /// <summary>
        /// Gets the id of the pending Node.
        /// </summary>
        public ContentId PendingNodeId => !PendingNodePosition.IsInvalid ?
            PendingNodePosition.NodeId :
            ContentId.EmptyId;

        /// <summary>
        /// Gets the debugger suspensions.
        /// </summary>
        public CDebuggerSuspensions? DebuggerSuspensions
        {
            get
            {
                // The shared export is fetched once and cached; while Host is null the result
                // stays null and the lookup is tried again on the next access.
                _debuggerSuspensions = _debuggerSuspensions ?? Host?.GetSharedExportedValue<CDebuggerSuspensions>();

                return _debuggerSuspensions;
            }
        }

        /// <summary>
        /// Gets the last source range message.
        /// </summary>
        public DebuggerSourceRangeWithModuleMessage? LastSourceRangeMessage => _lastSourceRangeMessage;

        /// <inheritdoc/>
        public override void OnAggregatedItemPaused(IAggregatableDebuggable fellowDebugger, ExecutionStateChangeReason reason)
        {
            // Reacts only when a different debugger in the aggregate pauses: this debugger is
            // marked broken and stepping and starts a resource snapshot that feeds the tallied
            // cache. Only a pause caused by a breakpoint also makes the native debugger break.
            if (fellowDebugger != this)
            {
                CurrentDebugState = DebugState.Broken | DebugState.Stepping;

                CollectResources(false);

                if (reason == ExecutionStateChangeReason.BreakpointReached)
                {
                    _nativeDebugger.Break();
                }
            }
        }

        #region commands
        /// <inheritdoc/>
        public override bool CanStepIn(Definition self)
        {
            // Step-in is offered only when the pending definition is a CCodeNode and this debugger
            // is not already broken.
            return GetPending<CCodeNode>(self) != null && !IsBroken;
        }

        /// <inheritdoc/>
        public override bool CanStepOut(Definition self, int levels)
        {
            // Only a single level of step-out is supported, which matches the assert in StepOut.
            return levels == 1;
        }

        /// <inheritdoc/>
        public override bool CanStepOver(Definition self)
        {
            return true;
        }

        /// <summary>
        /// When no pending node position is set, a native break request is cancelled before the
        /// next step, resume or jump is sent; while execution is suspended at a position, nothing
        /// is sent to the native debugger.
        /// </summary>
        private void CancelBreakIfNecessary()
        {
            if (PendingNodePosition == PendingNodePosition.Invalid)
            {
                _nativeDebugger.CancelBreak();
            }
        }

        /// <inheritdoc/>
        public override void PrepareForStepIn(Definition self)
        {
            CancelBreakIfNecessary();
        }

        /// <inheritdoc/>
        public override void PrepareForStepOver(Definition self)
        {
            CancelBreakIfNecessary();
        }

        /// <inheritdoc/>
        public override void PrepareForStepOut(Definition self)
        {
            CancelBreakIfNecessary();
        }

        /// <inheritdoc/>
        public override void StepIn(Definition self)
        {
            // The state changes to Running with a stepping position event before the command is
            // sent; the suspension message that the step produces then moves it back to Paused.
            if (GetPending<CCodeNode>(self) != null)
            {
                ChangeExecutionAndDebugState(BriefExecutionState.Running, DebugState.Broken | DebugState.Stepping, PositionEventType.Stepping);
                _nativeDebugger.StepIn();
            }
            else
            {
                // Reached when the pending definition is not a CCodeNode; the assert reports it
                // and no command is sent to the native debugger.
                Log.Assert(4090486524, false, "Stepping into unsupported definition.");
            }
        }

        /// <inheritdoc/>
        public override void StepOut(Definition self, int levels)
        {
            // Stepping out is sent as a plain Continue. The breakpoint message the native debugger
            // sends afterwards carries an ID that is neither a known breakpoint nor the
            // run-to-line ID, and HandleBreakpointMessage reports it as a position change.
            Log.Assert(4281262554, levels == 1, "Can't step out more than 1 level.");
            ChangeExecutionAndDebugState(BriefExecutionState.Running, DebugState.Broken | DebugState.Stepping, PositionEventType.Stepping);

            _nativeDebugger.Continue();
        }

        /// <inheritdoc/>
        public override void StepOver(Definition self)
        {
            ChangeExecutionAndDebugState(BriefExecutionState.Running, DebugState.Broken | DebugState.Stepping, PositionEventType.Stepping);
            _nativeDebugger.StepOver();
        }

        /// <inheritdoc/>
        public override IEnumerable<string> GetScopeNames(Definition self)
        {
            // The cast requires self to be a Content; any other Definition throws
            // InvalidCastException.
            yield return "C content (" + ((Content)self).Identifier + ")";
        }

        /// <inheritdoc/>
        public override void PauseWhenPossible()
        {
            // The debug state is set before the native break, and a resource snapshot starts with
            // suspendedInCNode false, so resources collected at this pause are added to the
            // tallied cache.
            CurrentDebugState = DebugState.Broken | DebugState.Stepping;
            _nativeDebugger.Break();
            CollectResources(false);
        }

        /// <inheritdoc/>
        public override void Resume()
        {
            // When suspended at a node position, execution continues and the state goes to Running
            // with an unknown position. Otherwise only an earlier break request is cancelled and
            // the state is left unchanged.
            if (PendingNodePosition != PendingNodePosition.Invalid)
            {
                ChangeExecutionAndDebugState(BriefExecutionState.Running, DebugState.None, PositionEventType.PositionUnknown);
                _nativeDebugger.Continue();
                return;
            }

            _nativeDebugger.CancelBreak();
        }

        /// <inheritdoc/>
        public override Task<string?> SetBreakpointAsync(string locationIdentifier)
        {
            // The location identifier has the form "text@id"; the breakpoint object comes from the
            // shared manager. It is recorded in _breakpoints before the native create call, so
            // disposal clears it whether or not creation succeeded. The result is the identifier
            // on success and null when parsing, lookup or native creation fails.
            CBreakpoint? breakpoint = GetBreakpointFromLocationString(locationIdentifier);
            if (breakpoint == null)
            {
                return Task.FromResult<string?>(null);
            }

            _breakpoints.Add(breakpoint);

            if (_nativeDebugger.CreateBreakpoint(breakpoint.Id, breakpoint.SourceFileName, breakpoint.Line))
            {
                return Task.FromResult<string?>(locationIdentifier);
            }

            return Task.FromResult<string?>(null);
        }

        /// <inheritdoc/>
        public override Task<string?> ClearBreakpointAsync(string locationIdentifier)
        {
            // An ID of 0 means the identifier could not be parsed. Clearing needs only the ID, so
            // it works even when the manager no longer knows the breakpoint, unlike enable and
            // disable, which need the manager lookup to succeed.
            int breakpointId = GetBreakpointIdFromLocationString(locationIdentifier);
            if (breakpointId == 0)
            {
                return Task.FromResult<string?>(null);
            }

            _breakpoints.RemoveWhere(breakpoint => breakpoint.Id == breakpointId);
            _nativeDebugger.ClearBreakpoint(breakpointId);

            return Task.FromResult<string?>(locationIdentifier);
        }

        /// <inheritdoc/>
        public override Task<string?> EnableBreakpointAsync(string locationIdentifier)
        {
            CBreakpoint? breakpoint = GetBreakpointFromLocationString(locationIdentifier);
            if (breakpoint == null)
            {
                return Task.FromResult<string?>(null);
            }

            _nativeDebugger.EnableBreakpoint(breakpoint.Id);
            return Task.FromResult<string?>(locationIdentifier);
        }

        /// <inheritdoc/>
        public override Task<string?> DisableBreakpointAsync(string locationIdentifier)
        {
            CBreakpoint? breakpoint = GetBreakpointFromLocationString(locationIdentifier);
            if (breakpoint == null)
            {
                return Task.FromResult<string?>(null);
            }

            _nativeDebugger.DisableBreakpoint(breakpoint.Id);
            return Task.FromResult<string?>(locationIdentifier);
        }

        /// <inheritdoc/>
        public override void SetExecutionHighlighting(bool enabled)
        {
            // Only when highlighting is being enabled while paused inside a C node: a breakpoint
            // is placed at the start of the suspended line, reported as hit so the current
            // position is highlighted, and then deleted again in a non-user transaction.
            base.SetExecutionHighlighting(enabled);

            if (!enabled || !IsPaused)
            {
                return;
            }

            if (_lastSuspendedInCNode.GetSuspendedInCNode(out Node? node, out int offset))
            {
                CBreakpoint breakpoint = CBreakpoint.CreateCBreakpoint(node!.GetTextCodeContent().GetNonWhiteSpaceLineRangeToOffset(offset).StartOffset, node);
                node.AddBreakpoint(breakpoint);
                OnBreakpointHit(breakpoint.Identifier);
                breakpoint.TransactionManager.Transact("Delete Breakpoint", TransactionPurpose.NonUser, () => breakpoint.Delete());
            }
        }

        /// <inheritdoc/>
        public override void Evaluate(string expression, TextPosition position, ITextCodeElement element, Action<DebugValue?> onComplete)
        {
            // Only CCodeNode elements are evaluated, using the node's debugging file name and the
            // 1-based display line. onComplete runs once on every path: with a DebugValue built
            // from the reply's type and text when the reply is valid, and with null when it is
            // invalid or the element is not a C node.
            string? fileName;
            CCodeNode? node = element as CCodeNode;
            DebuggerValueMessage? val = null;

            if (node != null)
            {
                fileName = node.DebuggingFileName;
                val = _nativeDebugger.Evaluate(expression, fileName, position.DisplayLine);
                if (val.Valid)
                {
                    onComplete(new DebugValue(val.ValueType, val.ValueString));
                    return;
                }
            }

            onComplete(null);
        }

        /// <inheritdoc/>
        protected override void DisposeManagedResources()
        {
            // Teardown order matters: detach from the expression manager, unsubscribe so no
            // further messages or state changes are handled, clear native breakpoints and
            // watchpoints, and only then dispose the native debugger, because every native call
            // must come before Dispose.
            if (CExpressionManager != null)
            {
                CExpressionManager.RemoveDebugger(this);
            }

            _nativeDebugger.MessageReceived -= DebuggerMessageEventHandler;
            CurrentDetailedExecutionStateChanged -= CurrentDetailedExecutionStateChangedHandler;
            ((ITopLevelPanelExecutable)_executable).ExecutionStopped -= ExecutionStoppedHandler;

            foreach (CBreakpoint breakpoint in _breakpoints)
            {
                _nativeDebugger.ClearBreakpoint(breakpoint.Id);
            }

           // Entries still mapped to 0 never received a native watchpoint ID, so only positive IDs
           // are cleared.
           _expressionIdMap.Values.SafeForEach(
               (int debuggerId) =>
               {
                   if (debuggerId > 0)
                   {
                       _nativeDebugger.ClearWatchpoint(debuggerId);
                   }
               });

            _nativeDebugger.Dispose();

            // Listeners hear of disposal after the native debugger is gone but before the base
            // class releases its own resources.
            DebuggerDisposed?.Invoke(this, new DebuggerDisposedEventArgs());

            base.DisposeManagedResources();
        }

        /// <inheritdoc/>
        public override string LanguageIdentifier => "NationalInstruments.C.Implementation";

        /// <summary>
        /// watches
        /// </summary>
        public string? CreateWatchExpression(string node)
        {
            // The node string uses the same "text@id" form. An expression already in the map
            // returns the string without a second native watchpoint; a new one maps to 0 until
            // UpdateWatchExpressions records its native ID. Null means the string did not parse,
            // there is no expression manager, or the ID is unknown.
            var expression = GetExpressionFromLocationString(node);

            if (expression == null)
            {
                return null;
            }

            if (_expressionIdMap.ContainsKey(expression.Id))
            {
                return node;
            }

            _expressionIdMap.Add(expression.Id, 0);
            _nativeDebugger.AddWatchpoint(expression.Id, expression.Text);

            return node;
        }

        /// <summary>
        /// remove watch expression
        /// </summary>
        public string? RemoveWatchExpression(string node)
        {
            // An expression that is not in the map returns the string unchanged; the native
            // watchpoint is cleared only when a positive native ID was recorded for it.
            var expression = GetExpressionFromLocationString(node);

            if (expression == null)
            {
                return null;
            }

            if (!_expressionIdMap.ContainsKey(expression.Id))
            {
                return node;
            }

            int debuggerId = _expressionIdMap[expression.Id];
            _expressionIdMap.Remove(expression.Id);

            if (debuggerId > 0)
            {
                _nativeDebugger.ClearWatchpoint(debuggerId);
            }

            return node;
        }

        /// <summary>
        /// Gets the latest expression value if the expression exists.
        /// </summary>
        /// <param name="expressionId">The expression id</param>
        /// <param name="cloneNumber">The clone number.</param>
        /// <param name="currentValue">The current value.</param>
        /// <returns>Returns false if there is no expression value.</returns>
        public bool GetLatestExpressionValue(string expressionId, int cloneNumber, out object? currentValue)
        {
            // Returns the value last copied into the expression by UpdateWatchExpressions; the
            // native debugger is not queried here.
            CExpression expression = GetExpressionFromLocationString(expressionId);
            if(expression == null)
            {
                currentValue = null;
                return false;
            }

            currentValue = expression.Value;
            return true;
        }

        /// <summary>
        /// Tries to change the value of the watchpoint's root level expression
        /// </summary>
        /// <param name="expression">Watch to evaluate</param>
        /// <param name="value">Value of the watch</param>
        public string? TryChangeExpressionValue(string expression, string value)
        {
            // Value changes are sent only while broken; the result is the native debugger's reply
            // string, or null when execution is not broken.
            if (!IsBroken)
            {
                return null;
            }

            return _nativeDebugger.ChangeWatchpointValue(expression, value);
        }

        /// <summary>
        /// Sets the value in a memory location
        /// </summary>
        /// <param name="address">Address in memory (eg. 0x4C3C80)</param>
        /// <param name="value">Value to set</param>
        public void SetMemory(ulong address, string value)
        {
            // Ignored unless the debugger is broken; nothing reports that the write was skipped.
            if(!IsBroken)
            {
                return;
            }

            _nativeDebugger.SetMemory(address, value);
        }

        /// <summary>
        /// Updates the expressions in the watch window
        /// </summary>
        public void UpdateWatchExpressions()
        {
            // Several debuggers can share one expression manager; the update runs only when no
            // debugger is active or this one is. Each reply records its native ID and copies
            // value, type, read-only state, maximum string length and string address into the
            // matching expression.
            if (CExpressionManager == null)
            {
                return;
            }

            if (CExpressionManager.ActiveDebugger != null && CExpressionManager.ActiveDebugger != this)
            {
                return;
            }

            _nativeDebugger.ShowWatchpoints().SafeForEach(
                (DebuggerViewDetailsMessage msg) =>
                {
                    // Replies with a WatchpointId of 0 or less are not mapped, though their values
                    // are still copied if an expression with that ID exists.
                    if (msg.WatchpointId > 0)
                    {
                        _expressionIdMap[msg.WatchpointId] = msg.Id;
                    }

                    var expression = CExpressionManager.GetExpressionFromId(msg.WatchpointId);
                    if (expression != null)
                    {
                        expression.Value = msg.Value;
                        expression.Type = msg.Type;
                        expression.IsReadOnly = !msg.Editable;
                        expression.MaxValueLength = msg.StringLength;
                        expression.StringAddress = msg.StringAddress;
                    }
                });
        }

        /// <summary>
        /// This is called when the user presses ctrl+F10, meaning they want to execute the rest of the code
        /// up to the line they've put the cursor on.
        /// </summary>
        /// <param name="fileName">The file name basic string.</param>
        /// <param name="line">The line number.</param>
        public void RunToLine(string fileName, int line)
        {
            // Uses the reserved ID, which HandleBreakpointMessage recognises as a stepping stop.
            // The flag records whether creation succeeded, so the breakpoint is removed only if it
            // exists; the state goes to Running and stepping before execution continues.
            _runToLineBreakpointSet = _nativeDebugger.CreateBreakpoint(RunToLineBreakpointId, fileName, line);
            ChangeExecutionAndDebugState(BriefExecutionState.Running, DebugState.Broken | DebugState.Stepping, PositionEventType.Stepping);
            _nativeDebugger.Continue();
        }

        /// <summary>
        /// Returns true if run to cursor should be enabled.
        /// </summary>
        public bool CanRunToCursor(Definition self)
        {
            return true;
        }

        /// <summary>
        /// Returns true if 'Set Next Statement' should be enabled.
        /// </summary>

        public bool CanSetNextStatement(Definition self)
        {
            return true;
        }

        /// <summary>
        /// Sets where the next statement will be executed, without executing the code at the
        /// current location.
        /// </summary>
        /// <param name="self">The definition</param>
        /// <param name="file">The file name</param>
        /// <param name="line">The line number</param>
        public void SetNextStatement(Definition self, string file, int line)
        {
            // The current pending position is saved first, so that ReportErrorMessage can restore
            // it if the native debugger rejects the jump; the in-progress flag is cleared on
            // "no_error" or on a known rejection.
            _setNextStatementInProgress = true;
            _setNextStatementInNodePosition = this.PendingNodePosition;

            CancelBreakIfNecessary();
            ChangeExecutionAndDebugState(BriefExecutionState.Running, DebugState.Broken | DebugState.Stepping, PositionEventType.Stepping);
            // State changes to Running and stepping before the jump, matching the other stepping
            // commands, so the suspension that follows the jump reports a stepping position.
            _nativeDebugger.Jump(file, line);
        }
        #endregion

        #region call stack
        /// <summary>
        /// Returns null while a position update is still being resolved, when there is no pending
        /// position, or when the stack walk yields no elements. ShowStack drives the walk, and
        /// CollectCallStackElements appends each element to the list through callStack.Add.
        /// </summary>
        internal IReadOnlyList<CCallStackElement>? GetCCodeCallStack()
        {
            if (_updatingPendingNodePosition || PendingNodePosition == PendingNodePosition.Invalid)
            {
                return null;
            }

            var callStack = new List<CCallStackElement>();

            this.GetStackTrace(new CollectCallStackElements(Executable, callStack.Add));

            // The cast gives both branches of the conditional a common type.
            return callStack.Count == 0 ? (IReadOnlyList<CCallStackElement>?)null : callStack.AsReadOnly();
        }

        /// <summary>
        /// Go the the given stack frame.
        /// </summary>
        /// <param name="id">The ID of the stack frame to go to.</param>
        /// <param name="highlightFrameSource">True to bring up the source of the frame.</param>
        public void GoToStackFrame(int id, bool highlightFrameSource)
        {
            // Ignored while a position update is pending or no position is set. The returned
            // range, which may be null, replaces _lastSourceRangeMessage, so
            // LastSourceRangeMessage and the next suspension handling use the selected frame.
            if (_updatingPendingNodePosition || PendingNodePosition == PendingNodePosition.Invalid)
            {
                return;
            }
            DebuggerSourceRangeWithModuleMessage? sourceRange = _nativeDebugger.GoToStackFrame(id, highlightFrameSource);
            _lastSourceRangeMessage = sourceRange;
        }

        /// <summary>
        /// Go to the given thread.
        /// </summary>
        /// <param name="id">The ID of the thread to go to.</param>
        /// <param name="highlightFrameSource">True to bring up the source of the frame.</param>
        public void GoToThread(ulong id, bool highlightFrameSource)
        {
            // Same rules as GoToStackFrame: the range returned for the selected thread replaces
            // _lastSourceRangeMessage.
            if (_updatingPendingNodePosition || PendingNodePosition == PendingNodePosition.Invalid)
            {
                return;
            }
            DebuggerSourceRangeWithModuleMessage? sourceRange = _nativeDebugger.GoToThread(id, highlightFrameSource);
            _lastSourceRangeMessage = sourceRange;
        }
        #endregion

        /// <summary>
        /// Event handler for message event from native debugger.
        /// </summary>
        /// <param name="sender">The object sending the event.</param>
        /// <param name="e">The event arguments.</param>
        private void DebuggerMessageEventHandler(object sender, DebugMessageEventArgs e)
        {
            // Single entry point for every native reply; the handler chooses the method by the
            // message's runtime type.
            _handler.Handle(e.Message);
        }

        private void ReportErrorMessage(DebuggerMessage message)
        {
            // Known rejection names from a set-next-statement show an information box. If a jump
            // was in progress, the saved pre-jump position is restored and a Paused position
            // change is emitted, so the UI returns to where execution actually is. Message names
            // outside this table and "no_error" have no effect.
            if ( _setNextStatementErrorMessages.TryGetValue(message.Name, out string? msg))
            {
                new NIMessageBox
                {
                    MessageBoxText = msg,
                    Caption = "Information".ToUpperInvariant(),
                    Button = NIMessageBoxButton.OK,
                    Icon = NIMessageBoxImage.Information

                }.Show();

                if (_setNextStatementInProgress)
                {
                    _setNextStatementInProgress = false;
                    base.PendingNodePosition = _setNextStatementInNodePosition;

                    // This sets LastEmittedDetailedStateChangeEventArgs so Breakpoint.Identifiers can work
                    ChangeExecutionAndDebugState(BriefExecutionState.Paused, DebugState.Broken | DebugState.Stepping, PositionEventType.PositionChanged);
                }
            }

            // "no_error" marks the end of a set-next-statement request, so a later rejection
            // message is not treated as belonging to it.
            if (message.Name == "no_error")
            {
                _setNextStatementInProgress = false;
            }
        }

        private void CurrentDetailedExecutionStateChangedHandler(object sender, CurrentStateChangedEventArgs<IDetailedExecutionState> e)
        {
            // On entering the running-but-paused state, the suspension is registered and a
            // resource snapshot starts with suspendedInCNode true, so these resources are listed
            // without being added to the tallied cache.
            if (e.NewExecutionState.IsRunningButPaused())
            {
                RegisterSuspension();
                CollectResources(true);
            }
            else if (e.NewExecutionState.IsIdle())
            {
                // Clear node position when the program has finished running
                PendingNodePosition = PendingNodePosition.Invalid;
            }
        }

        private void ExecutionStoppedHandler(object? sender, ExecutionStoppedEventArgs e)
        {
            // When execution stops from outside, a final resource snapshot is taken with tallying
            // enabled, and the run-to-line breakpoint is removed if it was never reached.
            CollectResources(false);

            // Clear RunToLine breakpoint if needed
            if (_runToLineBreakpointSet)
            {
                _runToLineBreakpointSet = false;
                _nativeDebugger.ClearBreakpoint(RunToLineBreakpointId);
            }
        }

        private void RegisterSuspension()
        {
            IDebuggableFunction? function = null;
            DataflowDocument? document = null;
            // Registers this debugger with the shared suspension list; the ! requires
            // DebuggerSuspensions to resolve, which needs a host.
            DebuggerSuspensions!.AddSuspension(this, function, document);
        }

        private void UpdateResourcesWindow(List<Tuple<DebuggerResourceFrameMessage, DebuggerResourceInfoMessage>> resources)
        {
            // Re-posts itself to the host's thread when needed; the shared resource data is
            // cleared and then filled with every frame and info pair, with this debugger as the
            // source.
            if (!Host.CheckAccess())
            {
                Host.BeginInvoke(() => UpdateResourcesWindow(resources), nameof(UpdateResourcesWindow));
                return;
            }

            ResourceTrackingViewModelSharedData sharedData = Host.GetSharedExportedValue<ResourceTrackingViewModelSharedData>();

            sharedData.Clear(false);

            foreach (var resource in resources)
            {
                sharedData.Add(resource.Item2, resource.Item1, this);
            }
        }

        private void CollectResources(bool suspendedInCNode)
        {
            // The previous snapshot should already have been flushed by an end-of-command message;
            // a new empty list replaces it either way.
            Log.Assert(411647902, _resources == null || _resources.IsEmpty(), "We should not have any resources now.");

            _resources = new List<Tuple<DebuggerResourceFrameMessage, DebuggerResourceInfoMessage>>();

            _suspendedInCNode = suspendedInCNode;

            // ShowResources replies with frame and info messages followed by an end-of-command
            // message, which HandleResourceInfoMessage and HandleEndOfCommandMessage process in
            // that order.
            _nativeDebugger.ShowResources();
        }


        public IEnumerable<IThread> GetThreads()
        {
            // Requires a paused program; the check is only an assert, so the native call still
            // runs when it fails.
            Log.Assert(4034024184, IsPaused, "must be paused in order to obtain thread info");

            return _nativeDebugger.GetThreads();
        }
        private void HandleEndOfCommandMessage(DebuggerEndOfCommandMessage message)
        {
            // The field is set to null before the window update, so info messages that arrive
            // later are dropped instead of being added to the list being displayed, and the next
            // CollectResources starts clean. Any end-of-command message ends the snapshot.
            if (_resources != null)
            {
                var resources = _resources;

                _resources = null;

                UpdateResourcesWindow(resources);
            }
        }

        private void HandleSourceRangeMessage(DebuggerSourceRangeWithModuleMessage message)
        {
            // The range is stored right away, but the pending position is set only in the resolver
            // callback, which also clears the update flag. The assert after the call expects that
            // callback to have run on the host's thread.
            _updatingPendingNodePosition = true;
            _lastSourceRangeMessage = message;

            TryGetNode(message, (node, text) =>
            {
                if (node != null && text != null)
                {
                    // The range is converted to character counts against the node's text before it
                    // becomes the pending position.
                    PendingNodePosition = new PendingNodePosition(node.Identifier, message.Range.ToCharCount(text));
                }

                _updatingPendingNodePosition = false;
            });

            Log.Assert(3101660649, Host.CheckAccess(), "The PendingNodePosition should have already been set, so this has to be on the UI thread");
        }

        private void HandleSourceLocationMessage(DebuggerSourceLocationWithModuleMessage message)
        {
            // Builds a range from the reported location to the end of that line, trimming trailing
            // whitespace and semicolons. Example: line text "  x = 1;  " of length 10 with
            // pos.Column 2; lastCharacter starts at 9, skips the spaces at 9 and 8 and the ';' at
            // 7, and stops at 6. The range becomes columns 3 to 8 (lastCharacter + 2).
            _updatingPendingNodePosition = true;

            TryGetNode(message, (node, text) =>
            {
                if (node != null && text != null)
                {
                    TextPosition pos = message.Position.ToCharCount(text);
                    string lineString = text.LineText(message.Position.Line);

                    int lastCharacter = text.LengthOfLine(message.Position.Line) - 1;

                    // The loop stops at pos.Column at the latest, so the range always covers at
                    // least the starting character.
                    while (lastCharacter > pos.Column && (Char.IsWhiteSpace(lineString[lastCharacter]) || lineString[lastCharacter] == ';'))
                    {
                        lastCharacter--;
                    }

                    // The range is 1-based while pos and lastCharacter are 0-based, hence the +1
                    // on the line and start column and the +2 on the end column.
                    var range = new PositionRange(pos.Line + 1, pos.Column + 1, pos.Line + 1, lastCharacter + 2);
                    PendingNodePosition = new PendingNodePosition(node.Identifier, range);
                    _lastSourceLocation = pos;
                }

                _updatingPendingNodePosition = false;

            });

            Log.Assert(293915937, Host.CheckAccess(), "The PendingNodePosition should have already been set, so this has to be on the UI thread");
        }

        private void HandleResourceInfoMessage(DebuggerResourceInfoMessage message)
        {
            // The pending frame is taken and reset before any early return, so each info message,
            // kept or skipped, uses up at most one frame.
            DebuggerResourceFrameMessage? fm = _firstResourceFrameMessage;
            _firstResourceFrameMessage = null;

            // FFT table entries in the analysis library group are skipped before any other check,
            // so they are never listed, never cached, and their release messages do not touch the
            // cache.
            if (message.Group.StartsWith("Analysis library", StringComparison.Ordinal) && message.Description.StartsWith("FFT table", StringComparison.Ordinal))
            {
                return;
            }

            Tuple<DebuggerResourceFrameMessage, DebuggerResourceInfoMessage>? r;

            // A release removes the address from the tallied cache whether or not a snapshot is
            // running, and the released resource is not listed.
            if (message.State == DebuggerResourceState.JustReleased)
            {
                _talliedResourcesCache.TryRemove(message.Address, out r);

                return;
            }

            if (_resources == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(message.Group) || string.IsNullOrEmpty(message.Description))
            {
                return;
            }

            if (fm == null)
            {
                return;
            }

            // An address already in the cache reuses the stored pair, keeping its original frame
            // and info, including any BreakOnFree set through SetResourceBreakOnFree; the frame
            // consumed for this message is then unused.
            if (!_talliedResourcesCache.TryGetValue(message.Address, out r))
            {
                r = new Tuple<DebuggerResourceFrameMessage, DebuggerResourceInfoMessage>(fm, message);

                if (!_suspendedInCNode)
                {
                    // Resources allocated in a C node are not necessarily freed in the C node,
                    // so we do not want to tally the resources while in the C node.
                    _talliedResourcesCache.TryAdd(message.Address, r);
                }
            }

            // Every resource that passes the filters is listed in the snapshot, cached or not.
            _resources.Add(r);
        }

        private void HandleOutputMessage(DebuggerOutputMessage message)
        {
            // Plain output has no position, so it is logged against the node name or with no name
            // at all.
            SendTextToOutputWindow(message.Text, message.NodePath, PositionRange.Invalid);
        }

        private void HandleOutputRangeMessage(DebuggerOutputRangeMessage message)
        {
            SendTextToOutputWindow(message.Text, message.NodePath, message.Range);
        }

        private void SendTextToOutputWindow(string text, string? nodePath, PositionRange positionRange)
        {
            // Runs on the host's thread at normal priority. With no node path, or a path that does
            // not resolve to a name, the text is logged without a name. With a name but an invalid
            // range it is logged under the node name, and otherwise under a sub-definition name
            // built from the text range. If the final node lookup fails, the text is not logged.
            Host.BeginInvoke(
                AsyncTaskPriority.Normal,
                () =>
                {
                    NationalInstruments.Core.IDebugHost? debugHost = Host.GetSharedExportedValue<NationalInstruments.Core.IDebugHost>();
                    if (debugHost == null)
                    {
                        return;
                    }

                    if (string.IsNullOrEmpty(nodePath))
                    {
                        debugHost.LogMessage(new DebugMessage(string.Empty, DebugMessageSeverity.Info, text));
                        return;
                    }

                    // We must have a node path...
                    Resolver.TryGetExtendedQualifiedName(
                        nodePath!,
                        Host,
                        name =>
                        {
                            if (name.IsEmpty)
                            {
                                debugHost.LogMessage(new DebugMessage(string.Empty, DebugMessageSeverity.Info, text));
                                return;
                            }

                            if (positionRange.IsInvalid)
                            {
                                debugHost.LogMessage(new DebugMessage(name.ToString(), DebugMessageSeverity.Info, text));
                                return;
                            }

                            Resolver.TryGetNode(
                                name,
                                Host,
                                node =>
                                {
                                    if (node == null)
                                    {
                                        return;
                                    }

                                    // The range is converted to character counts against the
                                    // node's text before it is turned into an offset range for the
                                    // name.
                                    var offsetRange = node.GetOffsetRangeFromPositionRange(positionRange.ToCharCount(node.TextCodeContent));
                                    var debugMessage = new DebugMessage(name.CreateSubDefinitionName(offsetRange.TextRange.ToString()).ToString(), DebugMessageSeverity.Info, text);
                                    debugHost.LogMessage(debugMessage);
                                });
                        }
                        );
                },
                nameof(SendTextToOutputWindow)
                );
        }

        private void HandleBreakpointLineChangeMessage(DebuggerBreakpointLineChange msg)
        {
            // Line changes reported by the native debugger are forwarded to the shared manager by
            // breakpoint ID; the ! requires a host.
            CBreakpointManager!.HandleBreakpointLineChangedFromId(msg.Id, msg.Line);
        }

        private void HandleSuspendedMessage(DebuggerSuspendedMessage message)
        {
            if (_updatingPendingNodePosition)
            {
                // On Linux, set next statement's handling of these messages is delayed and cause a raise
                // condition that is not properly handled. In this method, the value of the (Text)Position
                // property depends on destination node position which hasn't been updated yet. This returns
                // the wrong value, causing node position to be set to invalid, thus okay this message
                // would rather hold off until node position is updated.

                Host.BeginInvoke(AsyncTaskPriority.Normal, () => HandleSuspendedMessage(message), nameof(HandleSuspendedMessage));
                return;
            }

            // Clear RunToLine breakpoint if needed
            if (_runToLineBreakpointSet)
            {
                // The run-to-line breakpoint is removed on any suspension, not only when it caused
                // this one, so it never stops execution a second time.
                _runToLineBreakpointSet = false;
                _nativeDebugger.ClearBreakpoint(RunToLineBreakpointId);
            }


            // The suspension counts as inside a C node only when the last range resolves to a node
            // whose text contains the range start; the offset is that start as a character offset.
            // A missing resolver or node records an invalid suspension.
            if (Resolver != null)
            {
                TryGetNode(_lastSourceRangeMessage!, (node, text) =>
                {
                    if (node != null)
                    {
                        _lastSuspendedInCNode = text!.Contains(_lastSourceRangeMessage!.Range.Start) ?
                            SuspendedInCNode.Create(node, text.PositionToOffset(_lastSourceRangeMessage!.Range.Start)) :
                            SuspendedInCNode.InvalidSuspension;
                    }
                    else
                    {
                        _lastSuspendedInCNode = SuspendedInCNode.InvalidSuspension;
                    }
                });
            }
            else
            {
                _lastSuspendedInCNode = SuspendedInCNode.InvalidSuspension;
            }

            // Dispatch by concrete message type; suspended messages of any other type only update
            // the run-to-line state and the suspension location, with no state change.
            switch (message)
            {
                case DebuggerBreakpointMessage breakpointMessage:
                    HandleBreakpointMessage(breakpointMessage);
                    break;
                case DebuggerSuspendExecutionMessage suspendMessage:
                    HandleSuspendExecutionMessage(suspendMessage);
                    break;
                case DebuggerResourceReleasedMessage resourceReleasedMessage:
                    HandleResourceReleasedMessage(resourceReleasedMessage);
                    break;
                case DebuggerExceptionAtAddressMessage exceptionAtAddressMessage:
                    HandleDebuggerExceptionMessage(exceptionAtAddressMessage);
                    break;
                case DebuggerRunTimeErrorMessage runTimeErrorMessage:
                    HandleRunTimeErrorMessage(runTimeErrorMessage);
                    break;
            }
        }

        private void HandleBreakpointMessage(DebuggerBreakpointMessage message)
        {
            // Three cases: a breakpoint known to the manager is a user breakpoint hit; the
            // reserved run-to-line ID is a stepping stop; any other ID is reported as a plain
            // position change.
            CBreakpoint? breakpoint = TryGetBreakpoint(message.Id);
            if (breakpoint != null)
            {
                // We hit a user breakpoint
                ChangeExecutionAndDebugState(BriefExecutionState.Paused, DebugState.Broken, PositionEventType.BreakpointHit);
                OnBreakpointHit(breakpoint.Identifier);
            }
            else if (message.Id == RunToLineBreakpointId)
            {
                // The RunToLine breakpoint was hit
                ChangeExecutionAndDebugState(BriefExecutionState.Paused, DebugState.Broken, PositionEventType.Stepping);
            }
            else
            {
                // We still get a breakpoint message when stepping out while the program is still
                // acting as if we're stepping, so we always say that this was a position change
                // event, not a breakpoint event.

                ChangeExecutionAndDebugState(BriefExecutionState.Paused,
                    DebugState.Broken,
                    PositionEventType.PositionChanged);
            }
        }

        private void HandleSuspendExecutionMessage(DebuggerSuspendExecutionMessage message)
        {
            // Keeps stepping semantics when the last emitted position event was a stepping one.
            // Example: after StepOver the suspension is reported as Broken and Stepping with a
            // stepping event; after a pause it is a plain position change.
            DebugState debugState = DebugState.Broken;

            PositionEventType eventType = PositionEventType.PositionChanged;

            var positionEvent = LastEmittedDetailedStateChangeEventArgs.QueryService<PositionEventType>().FirstOrDefault();
            if (positionEvent != null && positionEvent.IsStepping())
            {
                debugState |= DebugState.Stepping;
                eventType = PositionEventType.Stepping;
            }

            ChangeExecutionAndDebugState(BriefExecutionState.Paused, debugState, eventType);
        }

        private void HandleResourceReleasedMessage(DebuggerResourceReleasedMessage message)
        {
            // A stop caused by a released resource is reported like a breakpoint hit.
            ChangeExecutionAndDebugState(BriefExecutionState.Paused, DebugState.Broken, PositionEventType.BreakpointHit);
        }

        private void HandleDebuggerExceptionMessage(DebuggerExceptionAtAddressMessage message)
        {
            // Exceptions raised while the stack unwinds are continued past without any UI. Other
            // exceptions are handled on the host's thread: execution is marked paused with an
            // exception raised, and a fatal-error dialog is shown with the last source location
            // when known, otherwise the faulting address.
            if (message.IsStackUnwinding)
            {
                _nativeDebugger.Continue();
            }
            else if (!Host.Dispatcher.CheckAccess())
            {
                Host.BeginInvoke(() => HandleDebuggerExceptionMessage(message), nameof(HandleDebuggerExceptionMessage));
            }
            else
            {
                // stop the running VI
                this.ChangeExecutionAndDebugState(BriefExecutionState.Paused, DebugState.Broken, PositionEventType.ExceptionRaised);

                StringBuilder fatalMessage = new StringBuilder();

                fatalMessage.AppendLine(message.ExceptionDescription);
                fatalMessage.AppendLine();
                fatalMessage.AppendLine(CNodeStrings.CorruptedLVMemoryMessage);
                DisplayRunTimeError(RunTimeErrorSeverity.FatalError,
                    _lastSourceLocation == null ? $"At address: {message.AddressString}" : string.Format(CultureInfo.InvariantCulture, "line {0}, col {1}", _lastSourceLocation.Value.DisplayLine, _lastSourceLocation.Value.DisplayColumn),
                    fatalMessage.ToString());
            }

            // Cleared after each exception message, so a later exception without a fresh location
            // message reports its address.
            _lastSourceLocation = null;
        }

        private void HandleRunTimeErrorMessage(DebuggerRunTimeErrorMessage message)
        {
            // Severity and location are saved now because the error text is read from target
            // memory and shown later by HandleMemoryMessage.
            _lastRunTimeSourceRangeMessage = _lastSourceRangeMessage;
            ChangeExecutionAndDebugState(BriefExecutionState.Paused, DebugState.Broken, PositionEventType.ExceptionRaised);

            _lastRunTimeErrorSeverity = message.Severity;
            _nativeDebugger.ReadMemory(message.MessageAddress, message.MessageNumBytes, HandleMemoryMessage);

            if (message.Severity != RunTimeErrorSeverity.FatalError)
            {
                return;
            }

            TryGetNode(_lastSourceRangeMessage!, (node, text) => { });
        }

        private void DisplayRunTimeError(RunTimeErrorSeverity severity, string location, string message)
        {
            // Severity picks the caption and icon, and a severity outside the three known values
            // leaves an empty caption and no icon. The message box shows the location, a blank
            // line and the message; the same content is then logged on one line as "CAPTION:
            // location: message" with AlwaysDisplayed severity.
            string caption = string.Empty;
            var fullMessage = new StringBuilder();
            var icon = NIMessageBoxImage.None;

            switch (severity)
            {
                case RunTimeErrorSeverity.Warning:
                    caption = "Run-time Warning".ToUpperInvariant();
                    icon = NIMessageBoxImage.Warning;
                    break;
                case RunTimeErrorSeverity.Error:
                    caption = "Non-Fatal Run-time Error".ToUpperInvariant();
                    icon = NIMessageBoxImage.Warning;
                    break;
                case RunTimeErrorSeverity.FatalError:
                    caption = "Fatal Run-time Error".ToUpperInvariant();
                    icon = NIMessageBoxImage.Error;
                    break;
            }

            fullMessage.AppendLine(location);
            fullMessage.AppendLine();
            fullMessage.Append(message);

            new NIMessageBox
            {
                MessageBoxText = fullMessage.ToString(),
                Caption = caption,
                Button = NIMessageBoxButton.OK,
                Icon = icon

            }.Show();

            var fullMsgStr = new StringBuilder();

            fullMsgStr.Append(caption);
            fullMsgStr.Append(": ");
            fullMsgStr.Append(location);
            fullMsgStr.Append(": ");
            fullMsgStr.Append(message);

            DebugHostSupport.LogMessage(new DebugMessage((string?)null, DebugMessageSeverity.AlwaysDisplayed, fullMsgStr.ToString()));
        }

        private bool HandleMemoryMessage(DebuggerMemoryMessage message)
        {
            // Re-posts itself to the dispatcher thread when needed and returns true in both cases;
            // the display uses the severity and range saved by HandleRunTimeErrorMessage.
            if (!Host.Dispatcher.CheckAccess())
            {
                Host.BeginInvoke(() => HandleMemoryMessage(message), nameof(HandleMemoryMessage));
            }
            else
            {
                DisplayRunTimeError(_lastRunTimeErrorSeverity,
                    GetLocationStringFromSourceRangeMessage(_lastRunTimeSourceRangeMessage),
                    message.Message);
            }

            return true;
        }

        private string GetLocationStringFromSourceRangeMessage(DebuggerSourceRangeWithModuleMessage? sourceRangeMessage)
        {
            StringBuilder message = new StringBuilder();

            message.AppendFormat(CultureInfo.InvariantCulture, $"line {(sourceRangeMessage != null ? sourceRangeMessage!.Range.Start.DisplayLine.ToString(CultureInfo.InvariantCulture) : "<unknown>")}, col {(sourceRangeMessage != null ? sourceRangeMessage!.Range.Start.DisplayColumn.ToString(CultureInfo.InvariantCulture) : "<unknown>")}");

            return message.ToString();
        }

        private void HandleDebuggerAttachToModuleMessage(DebuggerAttachToModuleMessage message)
        {
            // Only C node modules count toward the running-node total, which is asserted to change
            // only on the dispatcher thread.
            if (!message.IsCNodeModule())
            {
                return;
            }

            Log.Assert(745877247, Host.Dispatcher.CheckAccess(), "Must only access running node or document count from one thread.");
            _numRunningNodes++;
        }

        private void HandleDebuggerDetachFromModuleMessage(DebuggerDetachFromModuleMessage message)
        {
            // Only C node modules decrement the count, but every detach is resolved to a node. The
            // pending position is cleared when it belongs to the detached node, and
            // execution-complete is reported for it; TryGetNode skips the callback for an
            // unresolved detach unless the host is disposed.
            if (message.IsCNodeModule())
            {
                Log.Assert(3769756834, Host.Dispatcher.CheckAccess(), "Must only access running node count from one thread.");
                _numRunningNodes--;
            }

            TryGetNode(message, (node, text) =>
            {
                if (node != null)
                {
                    if (PendingNodePosition.NodeId == node.Identifier)
                    {
                        PendingNodePosition = PendingNodePosition.Invalid;
                    }
                }

                this.OnContentExecutionComplete(node);
            });
        }

        private void GetStackTrace(IStackTrace stackTrace)
        {
            // The native debugger walks the current stack and reports each frame to the given
            // IStackTrace.
            _nativeDebugger.ShowStack(stackTrace);
        }

        private CBreakpoint? TryGetBreakpoint(int id)
        {
            // Only the reserved run-to-line ID, or running under test code, may legitimately have
            // no breakpoint in the manager; any other miss triggers the assert, and null is still
            // returned.
            CBreakpoint? breakpoint = CBreakpointManager!.GetBreakpointFromId(id);

            Log.Assert(2112297127, breakpoint != null || IsReservedBreakpoint(id) || GlobalTestingState.IsInTestCode, "Could not find c breakpoint we should have found");

            return breakpoint;
        }

        private CBreakpoint? GetBreakpointFromLocationString(string locationStr)
        {
            int id = GetBreakpointIdFromLocationString(locationStr);

            if (id == 0)
            {
                return null;
            }
            else
            {
                return CBreakpointManager!.GetBreakpointFromId(id);
            }
        }

        /// <summary>
        /// Splits on '@' and requires exactly two parts with an integer second part. Example:
        /// "main.c@42" gives 42, while "a@b@3" (three parts) and "x@abc" give 0, which every caller
        /// treats as no ID.
        /// </summary>
        private int GetBreakpointIdFromLocationString(string locationStr)
        {
            Verifier.VerifyArgumentIsNotNull(locationStr, nameof(locationStr));
            string[] components = locationStr.Split(new char[] { '@' });

            int id;

            if (components.Length != 2 || !Int32.TryParse(components[1], out id))
            {
                return 0;
            }
            else
            {
                return id;
            }
        }

        /// <summary>
        /// Uses the same "text@id" rule as breakpoints; null also results when there is no
        /// expression manager or it does not know the ID.
        /// </summary>
        private CExpression? GetExpressionFromLocationString(string expressionIdPath)
        {
            Verifier.VerifyArgumentIsNotNull(expressionIdPath, nameof(expressionIdPath));
            string[] components = expressionIdPath.Split(new char[] { '@' });

            int id;

            if (components.Length != 2 || !Int32.TryParse(components[1], out id) || CExpressionManager == null)
            {
                return null;
            }
            else
            {
                return CExpressionManager.GetExpressionFromId(id);
            }
        }

        #region simple message handling
        /// <summary>
        /// A refresh-list message from the native debugger triggers a watch-window update.
        /// </summary>
        private void HandleViewRefreshListMessage(DebuggerViewRefreshListMessage message)
        {
            UpdateWatchExpressions();
        }
        #endregion simple message handling

        /// <summary>
        /// The callback gets (null, null) when the host is disposed, and the node with its text
        /// content when the node resolves. An unresolved node reaches the callback only for
        /// non-detach messages that carry a NodePath; in every other case the callback never runs.
        /// </summary>
        private void TryGetNode(DebuggerMessage message, Action<Node?, ITextCodeContent?> onComplete)
        {
            Resolver.TryGetNode(message, Host, node =>
            {
                if (Host.IsDisposed)
                {
                    onComplete(null, null);
                    return;
                }

                if (node != null)
                {
                    onComplete(node, node.TextCodeContent);
                }
                else if (!(message is DebuggerDetachFromModuleMessage) && message?.NodePath != null)
                {
                    onComplete(null, null);
                }
            });
        }

        /// <summary>
        /// Returns the first VI envoy in the active target scope whose document is running this
        /// executable, or null if none is. The out document is set by the last check made, so it
        /// can be non-null even when null is returned.
        /// </summary>
        private Envoy? FindVIForCurrentExecution(IDocumentManager documentManager, out DataflowDocument? dataflowDocument)
        {
            dataflowDocument = null;

            // FindTargets will compile every VI in the active project, which we want to avoid.
            // I'm not sure this is exactly what we want either, but it's the best I could
            // think of given the scenarios we're allowing.
            foreach (Envoy envoy in ((IQualifiedScope)documentManager!.ActiveProject.ActiveTarget.TargetScope).AllQualifiedTargets.OfType<Envoy>())
            {
                if (envoy.ReferenceDefinition is VirtualInstrument vi && AreWeExecutingOnVirtualInstrument(vi, documentManager, out dataflowDocument))
                {
                    return envoy;
                }
            }

            return null;
        }

        /// <summary>
        /// An already bound document is checked first; otherwise the document is bound, which loads
        /// it, and then checked. Membership in the executing functions is tested inside the locked
        /// accessor, and a missing execution service means false. The document is cast to
        /// DataflowDocument and returned whether or not it is running this executable.
        /// </summary>
        private bool AreWeExecutingOnVirtualInstrument(VirtualInstrument instrument, IDocumentManager documentManager, out DataflowDocument? dataflowDocument)
        {
            dataflowDocument = null;
            Document? documentForInstrument;

            IFunctionExecutionService? functionExecutionService;

            documentForInstrument = documentManager.GetAlreadyBoundDocument(instrument.ReferencingEnvoy);
            if (documentForInstrument != null)
            {
                bool areWeExecutingOnVI = false;

                functionExecutionService = documentForInstrument.Envoy.QueryService<IFunctionExecutionService>().FirstOrDefault();
                functionExecutionService?.ExecutableFunctionsLockedAccessor(delegate (System.Collections.ObjectModel.ObservableCollection<ITopLevelExecutable> executables)
                {
                    // Do the testing in a delegate, because the Functions Collection needs to be Locked
                    areWeExecutingOnVI = executables.Contains(Executable!);
                });

                dataflowDocument = (DataflowDocument)documentForInstrument;
                return areWeExecutingOnVI;
            }

            documentForInstrument = documentManager.BindDocument(instrument.ReferencingEnvoy);
            if (documentForInstrument == null)
            {
                return false;
            }

            bool areWeExecutingOnVTemporarilyLoadedI = false;

            functionExecutionService = documentForInstrument.Envoy.QueryService<IFunctionExecutionService>().FirstOrDefault();
            functionExecutionService?.ExecutableFunctionsLockedAccessor(delegate (System.Collections.ObjectModel.ObservableCollection<ITopLevelExecutable> executables)
            {
                areWeExecutingOnVTemporarilyLoadedI = executables.Contains(Executable!);
            });

            dataflowDocument = (DataflowDocument)documentForInstrument;
            return areWeExecutingOnVTemporarilyLoadedI;
        }

        private static bool IsReservedBreakpoint(int id)
        {
            // The run-to-line ID is the only reserved breakpoint ID.
            return id == RunToLineBreakpointId;
        }

        /// <summary>
        /// With an element, that element's expression manager is used. Without one, the call moves
        /// to the host's thread and uses the active project when it still has a transaction
        /// manager, otherwise a null element. An off-thread call returns at once and registers
        /// later. The debugger is then added to the chosen manager.
        /// </summary>
        private void RegisterWithExpressionManager(Element? element)
        {
            if (element != null)
            {
                this.CExpressionManager = CExpressionManager.GetExpressionManager(element);
            }
            else
            {
                if (Host != null)
                {
                    if (!Host.CheckAccess())
                    {
                        Host.BeginInvoke((Action)(() => this.RegisterWithExpressionManager(null)), nameof(RegisterWithExpressionManager));
                        return;
                    }

                    IDocumentManager documentManager = Host.GetSharedExportedValue<IDocumentManager>();

                    // At shutdown there are sometimes times when we try to register after the project has been disposed of so TransactionManager is null.
                    if (documentManager!.ActiveProject != null && documentManager.ActiveProject.TransactionManager != null)
                    {
                        element = documentManager.ActiveProject;
                    }
                }

                this.CExpressionManager = CExpressionManager.GetExpressionManager(element!);
            }

            this.CExpressionManager.AddDebugger(this);
        }

        /// <summary>
        /// Set the 'break on free' bit for the given resource.
        /// </summary>
        /// <param name="address">The address of the resource to set the bit for.</param>
        /// <param name="breakOnFree">The value of the bit to set.</param>
        internal void SetResourceBreakOnFree(ulong address, bool breakOnFree)
        {
            // The cached info is updated so later snapshots, which reuse cached pairs, show the
            // new flag; the native debugger is told either way, even when the address is not
            // cached.
            if (_talliedResourcesCache.TryGetValue(address, out var cache))
            {
                cache.Item2.BreakOnFree = breakOnFree;
            }

            _nativeDebugger.SetResourceBreakOnFree(address, breakOnFree);
        }

        /// <summary>
        /// Clear the resource cache entry for the resource at the given address.
        /// </summary>
        /// <param name="address">The address of the resource to clear the cache for.</param>
        internal static void ClearResource(ulong address)
        {
            // The cache is static, so removing an address affects every debugger instance.
            _talliedResourcesCache.TryRemove(address, out var _);
        }

        /// <summary>
        /// The given file path has been renamed, so update any resource frames in the cache using this file to point at the
        /// new file path.
        /// </summary>
        /// <param name="oldFilePath">The file path the given resource frames were pointing at.</param>
        /// <param name="newFilePath">The new file path to use for the resource frames.</param>
        internal void RenameSourceFileInResource(string oldFilePath, string newFilePath)
        {
            // Iterates a copy of the values because entries are replaced during the loop. Each
            // entry whose frame points at the old path is re-added under the same address with a
            // redirected frame and the same info object.
            foreach (var res in _talliedResourcesCache.Values.ToArray())
            {
                var frame = res.Item1;
                var info = res.Item2;

                if (frame.NodePath == oldFilePath)
                {
                    var redirectedFrame = RedirectResourceFrame(frame, newFilePath);

                    if (_talliedResourcesCache.TryRemove(info.Address, out var cache))
                    {
                        _talliedResourcesCache.TryAdd(info.Address, new Tuple<DebuggerResourceFrameMessage, DebuggerResourceInfoMessage>(redirectedFrame, info));
                    }
                }
            }
        }

        /// <summary>
        /// Redirect a resource frame to point at a different node path, maintaining all other information
        /// about the mappings and ranges to the file path.
        /// </summary>
        /// <param name="frame">The frame to redirect.</param>
        /// <param name="newFilePath">The new file path the frame should point at.</param>
        /// <returns>The new frame that was created.</returns>
        internal DebuggerResourceFrameMessage RedirectResourceFrame(DebuggerResourceFrameMessage frame, string newFilePath)
        {
            // Rebuilds the frame as serialized message text and parses it back through the message
            // constructor. The text is "@{+resource_frame", then "|segment" for each of the seven
            // segments, then an index list and "}@". Example: with base address 0x1000 the header
            // is 17 characters, so the index list starts ":17", and after "|0x1000" the next index
            // is 24. The end column is written as EndDisplayColumn minus one.
            string[] segmentscopy = new string[7];
            segmentscopy[0] = "0x{0}".FormatInvariant(frame.ModuleBaseAddress.ToString("X", CultureInfo.InvariantCulture));
            segmentscopy[1] = frame.ModuleName;
            segmentscopy[2] = newFilePath;
            segmentscopy[3] = frame.Range.StartDisplayLine.ToString(CultureInfo.InvariantCulture);
            segmentscopy[4] = frame.Range.StartDisplayColumn.ToString(CultureInfo.InvariantCulture);
            segmentscopy[5] = frame.Range.EndDisplayLine.ToString(CultureInfo.InvariantCulture);
            segmentscopy[6] = (frame.Range.EndDisplayColumn - 1).ToString(CultureInfo.InvariantCulture);

            StringBuilder indices = new StringBuilder();

            StringBuilder msgData = new StringBuilder();

            msgData.Append("@{+");
            msgData.Append("resource_frame");

            foreach (string segment in segmentscopy)
            {
                // Each index is the position of the '|' that comes before its segment, recorded
                // before the separator is appended; the first index is prefixed with ':' and the
                // rest with '|'.
                indices.Append((indices.Length == 0) ? ":" : "|");
                indices.Append(msgData.Length);

                msgData.Append("|");
                msgData.Append(segment);
            }

            msgData.Append(indices);
            msgData.Append("}@");

            return new DebuggerResourceFrameMessage(msgData.ToString());
        }

        /// <summary>
        /// This struct represents a value that we may or may not be suspended in a CNode.
        /// This is determined by whether the node is not null.
        /// The offset should be in characters.
        /// </summary>
        struct SuspendedInCNode
        {
            /// <summary>
            /// A null node means execution is not suspended inside a C node, and the offset is then
            /// meaningless.
            /// </summary>
            readonly Node _node;
            readonly int _offset;

            private SuspendedInCNode(Node node, int offset)
            {
                _node = node;
                _offset = offset;
            }

            public static SuspendedInCNode Create(Node node, int offset)
            {
                return new SuspendedInCNode(node, offset);
            }

            private bool IsValid => _node != null;

            /// <summary>
            /// Both out values are always written; the return value tells whether the node is set
            /// and the offset can be used.
            /// </summary>
            public bool GetSuspendedInCNode(out Node? node, out int offset)
            {
                node = _node;
                offset = _offset;

                return this.IsValid;
            }

            /// <summary>
            /// The shared invalid value has a null node and offset 0, so GetSuspendedInCNode
            /// returns false for it.
            /// </summary>
            public static readonly SuspendedInCNode InvalidSuspension = new SuspendedInCNode(null!, 0);
        }
    }
}
