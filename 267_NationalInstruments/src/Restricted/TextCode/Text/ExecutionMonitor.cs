namespace NationalInstruments.Restricted.TextCode.Text
{
    using System;
    using QuaneniaSoftware.Text;
    using System.ComponentModel.Composition;
    using System.Linq;
    using System.Collections.Generic;
    using System.Windows;
    using QuaneniaSoftware.Text.Tagging;
    using NationalInstruments.TextCode.Text;
    using NationalInstruments.ExecutionFramework;
    using NationalInstruments.Composition;
    using NationalInstruments.Core;


    /// <summary>
    /// Weak event manager for the ExecutionPositionChanged event of an execution monitor.
    /// </summary>
    internal class ExecutionPositionChangedEventManager : WeakEventManagerBase<IExecutionMonitor, ExecutionPositionChangedEventManager>
    {
        /// <inheritdoc />
        protected override void StartListening(object source)
        {
            var executionMonitor = source as IExecutionMonitor;
            if (executionMonitor != null)
            {
                executionMonitor.ExecutionPositionChanged += DeliverEvent;
            }
        }

        /// <inheritdoc />
        protected override void StopListening(object source)
        {
            var executionMonitor = source as IExecutionMonitor;
            if (executionMonitor != null)
            {
                executionMonitor.ExecutionPositionChanged -= DeliverEvent;
            }
        }
    }

    /// <summary>
    /// TextCode specific implementation of BreakpointHitEventArgs.
    /// </summary>
    internal class TextCodeBreakpointHitEventArgs : BreakpointHitEventArgs, IQueryService
    {
        private readonly TextCodeDebugger _debugger;
        private readonly ITextPositionRange _range;

        /// <summary>
        /// Initializes a new instance of the TextCodeBreakpointHitEventArgs class.
        /// </summary>
        /// <param name="idPath">The id of the object that was being executed when the break occurred.</param>
        /// <param name="range">The range where the breakpoint occurred.</param>
        /// <param name="debugger">The code source that was being executed when the break occurred.</param>
        public TextCodeBreakpointHitEventArgs(string idPath, ITextPositionRange range, TextCodeDebugger debugger) : base(idPath, BreakObjectType.Node, null)
        {
            _range = range;
            _debugger = debugger;
        }

        /// <summary>
        /// Gets the debugger that was hit.
        /// </summary>
        public TextCodeDebugger Debugger => _debugger;

        /// <summary>
        /// Gets the range for where the breakpoint was hit.
        /// </summary>
        public ITextPositionRange Range => _range;

        /// <inheritdoc />
        public QueryResult<T> QueryService<T>() where T : class
        {
            // Order matters: the debugger is offered first, then the range. A PositionEventType
            // request always yields BreakpointHit. Any other T falls back to casting these args,
            // which gives a null value when they are not a T.
            if (Debugger is T)
            {
                return new QueryResult<T>(Debugger as T);
            }
            if (Range is T)
            {
                return new QueryResult<T>(Range as T);
            }
            if (typeof(PositionEventType) == typeof(T))
            {
                return new QueryResult<T>(PositionEventType.BreakpointHit as T);
            }
            return new QueryResult<T>(this as T);
        }
    }

    /// <summary>
    /// TextCode specific implementation of ExecutionPausedOrResumedEventArgs
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("[{_cause}]: {OldExecutionState} -> {NewExecutionState}")]
    public class TextCodeExecutionPausedOrResumedEventArgs : DetailedExecutionStateChangedEventArgs, IQueryService
    {
        private readonly TextCodeDebugger _debugger;
        private readonly ITextPositionRange _range;
        private readonly PositionEventType _cause;

        /// <summary>
        /// Only breakpoint hits and exceptions count as an executable break. Stepping, polling,
        /// position changes and unknown causes are all reported as ExecutionRequest.
        /// </summary>
        private static ExecutionStateChangeReason MapPositionEventToStateChangeReason(PositionEventType cause)
        {
            if (cause == PositionEventType.BreakpointHit || cause == PositionEventType.ExceptionRaised)
            {
                return ExecutionStateChangeReason.ExecutableBreak;
            }
            return ExecutionStateChangeReason.ExecutionRequest;
        }

        /// <summary>
        /// Initializes a new instance of the TextCodeExecutionPausedOrResumedEventArgs class.
        /// </summary>
        /// <param name="oldExecutionState">The previous state of the executing item.</param>
        /// <param name="newExecutionState">The new state of the executing item.</param>
        /// <param name="containingExecutableFunction">The parent node of the node that was executing</param>
        /// <param name="range">The range where the paused or resumed event occurred.</param>
        /// <param name="cause">The event which caused this state change.</param>
        /// <param name="debugger">The source where the breakpoint hit was requested</param>
        public TextCodeExecutionPausedOrResumedEventArgs(
            IDetailedExecutionState oldExecutionState,
            IDetailedExecutionState newExecutionState,
            ITopLevelExecutable containingExecutableFunction,
            ITextPositionRange range,
            PositionEventType cause,
            TextCodeDebugger debugger)
            :
            base(containingExecutableFunction.ExecutionTarget, containingExecutableFunction, oldExecutionState, newExecutionState, MapPositionEventToStateChangeReason(cause))
        {
            // containingExecutableFunction must not be null, because the base call reads its
            // ExecutionTarget.
            _range = range;
            _cause = cause;
            _debugger = debugger;
        }

        /// <inheritdoc />
        public override CurrentStateChangedEventArgs<IDetailedExecutionState> CreateForNewSubscriber()
        {
            // Replay for a late subscriber describes the current state as a no-op transition, with
            // old and new state equal. The cause becomes Polled, so the replay maps to
            // ExecutionRequest and not to a break.
            return new TextCodeExecutionPausedOrResumedEventArgs(NewExecutionState, NewExecutionState, (ITopLevelExecutable)this.Executable, this.Range, PositionEventType.Polled, this.Debugger);
        }

        /// <summary>
        /// Gets the debugger that was hit.
        /// </summary>
        public TextCodeDebugger Debugger => _debugger;

        /// <summary>
        /// Gets the range for where the breakpoint was hit.
        /// </summary>
        public ITextPositionRange Range => _range;

        /// <inheritdoc />
        public QueryResult<T> QueryService<T>() where T : class
        {
            return QueryResult<T>.FromFour(null, Debugger, Range, _cause);
        }
    }

    /// <summary>
    /// Monitor for when the Execution Position has changed
    /// </summary>
    [Export(typeof(IExecutionMonitor))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal sealed class ExecutionMonitor : IExecutionMonitor
    {
        /// <summary>
        /// Tracks one execution position per TextCode debugger, plus one separate position set by a
        /// non-TextCode debugger. Every change is announced through ExecutionPositionChanged.
        /// </summary>
        private readonly ICompositionHost _host;
        /// <summary>
        /// ChangePosition subscribes to a debugger's events only when the debugger has no entry
        /// here. UnhookDebugger removes the entry and the subscriptions together.
        /// </summary>
        private readonly Dictionary<TextCodeDebugger, ExecutionPosition> _activePositions = new Dictionary<TextCodeDebugger, ExecutionPosition>();

        /// <summary>
        /// Initializes a new default instance of the ExecutionMonitor class.
        /// </summary>
        [ImportingConstructor]
        public ExecutionMonitor(ICompositionHost host)
        {
            _host = host;

            // Starts as Invalid rather than default(ExecutionPosition), so IsInvalid reports true
            // until a non-TextCode debugger sets a position.
            ActiveNonTextCodeDebuggerExecutionPosition = ExecutionPosition.Invalid;
        }

        /// <summary>
        /// Gets the current set of execution positions
        /// </summary>
        public IEnumerable<ExecutionPosition> ExecutionPositions => _activePositions.Values;

        ///<inheritdoc/>
        public void ClearExecutionPosition(QuaneniaSoftware.Text.ITextDocument document)
        {
            if (document == null)
            {
                return;
            }

            // Drops every debugger whose stored range belongs to this document. The non-TextCode
            // position is left alone.
            foreach (var debugger in _activePositions.Keys.Where(d => _activePositions[d].Range.Snapshot.Document == document).ToList())
            {
                debugger.ContentExecutionComplete -= OnContentExecutionComplete;
                debugger.CurrentDetailedExecutionStateChanged -= OnDetailedExecutionStateChanged;
                debugger.Executable.CurrentSimpleExecutionStateChanged -= OnSimpleExecutionStateChanged;
            }

            EnumerableHelper.RemoveKeysWhere(
                _activePositions,
                debugger => _activePositions[debugger].Range.Snapshot.Document == document);

            // Notification goes through BeginInvokeIfNecessary and may run later. By then
            // ExecutionPositions may already reflect further changes, so handlers should read it
            // when they run.
            Host.BeginInvokeIfNecessary(
                OnExecutionPositionChanged,
                "ClearExecutionPosition");
        }

        /// <summary>
        /// Gets the last document to be active (or last document to be removed from active)
        /// </summary>
        public ICodeDocument LastActiveDocument { get; private set; }

        /// <summary>
        /// Gets the last executable to be active (or last document to be removed from active)
        /// </summary>
        public ITopLevelExecutable LastActiveExecutable { get; private set; }

        /// <inheritdoc />
        public event EventHandler ExecutionPositionChanged;

        /// <summary>
        /// Gets the Composition host for the MonitoredExecState
        /// </summary>
        public ICompositionHost Host => _host;

        /// <inheritdoc />
        public HighlightStatuses ChangePosition(TextSnapshotRange range, TextCodeDebugger debugger, PositionEventType eventType)
        {
            var executable = debugger.Executable;
            // An idle executable is not tracked: no subscription is made and no position is
            // stored, and the caller gets Complete.
            if (executable.CurrentSimpleExecutionState.IsIdle())
            {
                return HighlightStatuses.Complete;
            }

            // Subscribe only once per debugger. Later calls for the same debugger just replace its
            // stored position.
            if (!_activePositions.ContainsKey(debugger))
            {
                debugger.ContentExecutionComplete += OnContentExecutionComplete;
                debugger.CurrentDetailedExecutionStateChanged += OnDetailedExecutionStateChanged;
                executable.CurrentSimpleExecutionStateChanged += OnSimpleExecutionStateChanged;
            }

            var document = range.Snapshot.Document as ICodeDocument;
            // Must run before LastActiveDocument and LastActiveExecutable are updated below,
            // because it compares against the previous values.
            var status = this.QueryWorkNeeded(document, executable, eventType);
            _activePositions[debugger] = new ExecutionPosition(range, status);
            LastActiveDocument = document;
            LastActiveExecutable = executable;

            Host.BeginInvokeIfNecessary(
                OnExecutionPositionChanged,
                "ChangePosition");

            return status;
        }

        /// <summary>
        /// Gets the active execution position for non-TextCode debugger. These are distinguised from the other
        /// positions because the debugger that set this was not a TextCodeDebugger, so it is not using the snapshots.
        /// </summary>
        public ExecutionPosition ActiveNonTextCodeDebuggerExecutionPosition { get; private set; }

        /// <inheritdoc />
        public void ChangeNonTextCodeDebuggerExecutionPosition(TextSnapshotRange range)
        {
            // A non-TextCode position is always shown and always attracts attention, whatever
            // caused it. It is kept apart from the per-debugger positions and is not removed by
            // ClearExecutionPosition.
            ActiveNonTextCodeDebuggerExecutionPosition = new ExecutionPosition(range, HighlightStatuses.Show | HighlightStatuses.AttractAttention);

            Host.BeginInvokeIfNecessary(
                OnExecutionPositionChanged,
                "ChangeNonTextCodeDebuggerExecutionPosition");
        }

        /// <summary>
        /// Invalidates the execution position for a non-textcode debugger.
        /// </summary>
        public void InvalidateNonTextCodeDebuggerExecutionPosition()
        {
            ActiveNonTextCodeDebuggerExecutionPosition = ExecutionPosition.Invalid;

            Host.BeginInvokeIfNecessary(
                OnExecutionPositionChanged,
                "InvalidateNonTextCodeDebuggerExecutionPosition");
        }

        /// <summary>
        /// Example: a breakpoint gives Show | AttractAttention. Stepping into a different document
        /// gives Show only. Stepping again in the same document and executable gives Complete.
        /// Polled, Unknown and a null event type are treated like Stepping.
        /// </summary>
        private HighlightStatuses QueryWorkNeeded(ICodeDocument document, ITopLevelExecutable executable,
            PositionEventType eventType)
        {
            if (eventType.IsException() || eventType.IsBreakpoint() || eventType.IsPositionChange())
            {
                return HighlightStatuses.Show | HighlightStatuses.AttractAttention;
            }

            var differentDocs = document != LastActiveDocument;
            var differentExecutable = executable != LastActiveExecutable;
            if (differentDocs || differentExecutable)
            {
                return HighlightStatuses.Show;
            }

            // If everything is the same we don't need to change it.
            return HighlightStatuses.Complete;
        }

        private void OnSimpleExecutionStateChanged(object sender, CurrentStateChangedEventArgs<ISimpleExecutionState> e)
        {
            // Looks the debugger up by its executable. If none is tracked, FirstOrDefault yields
            // null and UnhookDebugger only raises the change notification.
            if (e.NewExecutionState.IsIdle())
            {
                var debugger = _activePositions.Keys.FirstOrDefault(
                    d => d.Executable == e.Executable);
                UnhookDebugger(debugger);
            }
        }

        private void OnDetailedExecutionStateChanged(object sender, CurrentStateChangedEventArgs<IDetailedExecutionState> e)
        {
            // Any detailed state other than running-but-paused, such as resuming, ends tracking
            // for this debugger and clears its highlight.
            if (!e.NewExecutionState.IsRunningButPaused())
            {
                var debugger = sender as TextCodeDebugger;
                Log.Assert(1141650017, debugger != null, "failed to properly hook debugger?");
                UnhookDebugger(debugger);
            }
        }

        private void OnContentExecutionComplete(object sender, ContentExecutionCompleteEventArgs e)
        {
            var debugger = sender as TextCodeDebugger;
            Log.Assert(3213964637, debugger != null, "failed to properly hook debugger?");
            UnhookDebugger(debugger);
        }

        /// <summary>
        /// A null debugger is tolerated, and the change notification is raised either way. The
        /// unsubscribe goes through debugger.Executable, so it must still be the executable that
        /// was subscribed in ChangePosition.
        /// </summary>
        private void UnhookDebugger(TextCodeDebugger debugger)
        {
            if (debugger != null)
            {
                _activePositions.Remove(debugger);
                debugger.ContentExecutionComplete -= OnContentExecutionComplete;
                debugger.CurrentDetailedExecutionStateChanged -= OnDetailedExecutionStateChanged;
                debugger.Executable.CurrentSimpleExecutionStateChanged -= OnSimpleExecutionStateChanged;
            }

            Host.BeginInvokeIfNecessary(
                OnExecutionPositionChanged,
                "UnhookDebugger");
        }

        private void OnExecutionPositionChanged()
        {
            // The null-conditional call reads the delegate once, so an unsubscribe racing with the
            // invoke cannot cause a null dereference.
            ExecutionPositionChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Defines the characteristics of a exeuction position (i.e. where is running)
    /// </summary>
    public struct ExecutionPosition : IEquatable<ExecutionPosition>, ITag
    {
        /// <summary>
        /// Gets the identity of the invalid execution position
        /// </summary>
        public static readonly ExecutionPosition Invalid =
            new ExecutionPosition(TextSnapshotRange.Deleted, HighlightStatuses.Complete);

        /// <summary>
        /// Immutable value used both as the stored position and as an editor tag.
        /// </summary>
        private readonly TextSnapshotRange _range;
        private readonly HighlightStatuses _status;

        /// <summary>
        /// Initializes a new instance of the ExecutionPosition class.
        /// </summary>
        /// <param name="range">The range in the document for this position.</param>
        /// <param name="status">Whether this position is active or historical.</param>
        public ExecutionPosition(
            TextSnapshotRange range,
            HighlightStatuses status)
        {
            _range = range;
            _status = status;
        }

        /// <summary>
        /// Gets the range location within the associated document for this execution position.
        /// </summary>
        public TextSnapshotRange Range => _range;

        /// <summary>
        /// Gets the active status of this execution position.
        /// </summary>
        public HighlightStatuses Status => _status;

        /// <summary>
        /// Gets whether the current position is valid or not.
        /// </summary>
        public bool IsInvalid => this == Invalid;

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            // A boxed value of another type, or null, is never equal.
            return (obj is ExecutionPosition) && Equals((ExecutionPosition)obj);
        }

        /// <inheritdoc />
        public bool Equals(ExecutionPosition other)
        {
            return this == other;
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Uses the same two fields as ==, so equal positions hash alike. The arithmetic wraps
            // on overflow in the default unchecked context.
            return (((17 * 37) + Status.GetHashCode()) * 37) + Range.GetHashCode();
        }

        /// <summary>
        /// Operator to equate to Execution Positions
        /// </summary>
        /// <param name="position1">ExecutionPosition 1</param>
        /// <param name="position2">ExecutionPosition 2</param>
        /// <returns>true if objects ar eequal, false otherwise</returns>
        public static bool operator ==(ExecutionPosition position1, ExecutionPosition position2)
        {
            // Positions are equal when both range and status match. Any position with a Deleted
            // range and Complete status therefore compares equal to Invalid and reports IsInvalid.
            return position1.Range == position2.Range && position1.Status == position2.Status;
        }

        /// <summary>
        /// Operator to equate ExecutionPositions
        /// </summary>
        /// <param name="position1">ExecutionPosition 1</param>
        /// <param name="position2">ExecutionPosition 2</param>
        /// <returns>true if objects are not equal, false otherwise</returns>
        public static bool operator !=(ExecutionPosition position1, ExecutionPosition position2)
        {
            return !(position1 == position2);
        }
    }    

    /// <summary>
    /// Extension methods on the HighlightStatuses
    /// </summary>
    internal static class HighlightStatusHelpers
    {
        /// <summary>
        /// Returns true if the given status requires a find to be performed
        /// </summary>
        /// <param name="status">The HighlightStatus For which to query if a find is necessary. </param>
        /// <returns>true if a find is needed, false otherwise</returns>
        public static bool RequiresFind(this HighlightStatuses status)
        {
            // True for Show alone and for Show combined with AttractAttention.
            return status.HasFlag(HighlightStatuses.Show);
        }

        /// <summary>
        /// Returns true if the given status is HighlightStatus.Complete
        /// </summary>
        /// <param name="status">HighlightStatus to check to see if it is complete</param>
        /// <returns>true if the condition is met, false otherwise</returns>
        public static bool IsComplete(this HighlightStatuses status)
        {
            // Exact comparison, not a flag test.
            return status == HighlightStatuses.Complete;
        }

        /// <summary>
        /// Returns true if the given status requires a highlight to be performed
        /// </summary>
        /// <param name="status">The HighlightStatus For which to query if a highlight is necessary. </param>
        /// <returns>true if a highlight is needed, false otherwise</returns>
        public static bool RequiresHighlight(this HighlightStatuses status)
        {
            // QueryWorkNeeded sets AttractAttention only for exceptions, breakpoints and position
            // changes. Non-TextCode positions always have it.
            return status.HasFlag(HighlightStatuses.AttractAttention);
        }
    }

    /// <summary>
    /// Enumeration of the PositionEventTypes
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("{ToString()}")]
    public sealed class PositionEventType
    {
        /// <summary>
        /// Indicates the event that caused this position change was a breakpoint.
        /// </summary>
        public static readonly PositionEventType BreakpointHit = new PositionEventType(LocalizationHelpers.NotLocalized("Breakpoint"));

        /// <summary>
        /// Indicates the event that caused this position change was a normal position change.
        /// </summary>
        public static readonly PositionEventType PositionChanged = new PositionEventType(LocalizationHelpers.NotLocalized("Position Change"));

        /// <summary>
        /// Indicates the event that caused this position change was a stepping operation.
        /// </summary>
        public static readonly PositionEventType Stepping = new PositionEventType(LocalizationHelpers.NotLocalized("Stepping"));

        /// <summary>
        /// Indicates the event that caused this position change was an exception.
        /// </summary>
        public static readonly PositionEventType ExceptionRaised = new PositionEventType(LocalizationHelpers.NotLocalized("Exception"));

        /// <summary>
        /// Indicates the event caused this position was unknown as to why the position started changing.
        /// </summary>
        public static readonly PositionEventType PositionUnknown = new PositionEventType(LocalizationHelpers.NotLocalized("Unknown"));

        /// <summary>
        /// Indicates the event that caused this position change was a polled position change (i.e. debugger polling).
        /// </summary>
        public static readonly PositionEventType Polled = new PositionEventType(LocalizationHelpers.NotLocalized("Polled"));

        /// <summary>
        /// The constructor is private, so the six static instances are the only values.
        /// EventTypeHelpers therefore compares by reference, and a null event type simply matches
        /// none of them.
        /// </summary>
        private readonly string _eventTypeName;

        private PositionEventType(string eventTypeName)
        {
            // The name is marked as not localized. It is used only by ToString and the debugger
            // display.
            _eventTypeName = eventTypeName;
        }

        /// <summary>
        /// Gets the name of this event (used for debugging).
        /// </summary>
        public string EventName => _eventTypeName;

        /// <summary>
        /// Provides the string version of the event name
        /// </summary>
        /// <returns>String version of the the event name.</returns>
        public override string ToString()
        {
            return EventName;
        }
    }

    /// <summary>
    /// Extension method helpers for the PositionEventType enumeration
    /// </summary>
    public static class EventTypeHelpers
    {
        /// <summary>
        /// Tests whether the EventType is a Breakpoint
        /// </summary>
        /// <param name="eventType">The eventType to test</param>
        /// <returns>True if the eventType is a breakpoint, false otherwise</returns>
        public static bool IsBreakpoint(this PositionEventType eventType)
        {
            return eventType == PositionEventType.BreakpointHit;
        }

        /// <summary>
        /// Tests whether the EventType is an Exception
        /// </summary>
        /// <param name="eventType">The eventType to test</param>
        /// <returns>True if the eventType is an exception, false otherwise</returns>
        public static bool IsException(this PositionEventType eventType)
        {
            return eventType == PositionEventType.ExceptionRaised;
        }

        /// <summary>
        /// Tests whether the EventType is an Position Change
        /// </summary>
        /// <param name="eventType">The eventType to test</param>
        /// <returns>True if the eventType is an Position Change, false otherwise</returns>
        public static bool IsPositionChange(this PositionEventType eventType)
        {
            return eventType == PositionEventType.PositionChanged;
        }

        /// <summary>
        /// Tests whether the EventType is an Step
        /// </summary>
        /// <param name="eventType">The eventType to test</param>
        /// <returns>True if the eventType is an Step, false otherwise</returns>
        public static bool IsStepping(this PositionEventType eventType)
        {
            return eventType == PositionEventType.Stepping;
        }

        /// <summary>
        /// Tests whether the EventType is an Polled
        /// </summary>
        /// <param name="eventType">The eventType to test</param>
        /// <returns>True if the eventType is an Polled, false otherwise</returns>
        public static bool IsPolled(this PositionEventType eventType)
        {
            return eventType == PositionEventType.Polled;
        }
    }
}
