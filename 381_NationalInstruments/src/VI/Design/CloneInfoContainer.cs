using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.Execution;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;


namespace NationalInstruments.VI.Design
{
    /// <summary> A class for bundling a VI's external execution and debugging state information for a given clone together. </summary>
    public class CloneInfoContainer : IDisposable
    {
        #region Constructors
        private CloneInfoContainer(DataflowDocument dataflowDocument, ClonePath clonePath)
        {
            DataflowDocument = dataflowDocument;
            ClonePath = clonePath;
            Editors = new ObservableCollection<DocumentEditControl>();
            Editors.CollectionChanged += HandleEditorsCollectionChanged;
            Highlighting = false;
            CurrentlyExecutingMarkHelpfulInfo = null;
            LastReportedCurrentStateWasRunning = false;
            TrySetExecutableDebuggable();
        }

        /// <summary> Factory method for creating a clone info container. </summary>
        public static CloneInfoContainer Create(DataflowDocument dataflowDocument, ClonePath clonePath)
        {
            return new CloneInfoContainer(dataflowDocument, clonePath);
        }

        /// <summary> Factory method for creating a clone info container for the master clone. </summary>
        public static CloneInfoContainer CreateMaster(DataflowDocument dataflowDocument)
        {
            return new CloneInfoContainer(dataflowDocument, dataflowDocument.MasterClonePath);
        }
        #endregion

        #region Clone Info Container Properties

        // need to hold the doc because the editor may go away before
        // the part of the runtime information we're interested occurs.
        private volatile DataflowDocument _dataflowDocument;
        private DataflowDocument DataflowDocument { get { return _dataflowDocument; } set { _dataflowDocument = value; } }

        /// <summary> The clone path of the clone this info object wraps. </summary>
        public ClonePath ClonePath { get; private set; }

        /// <summary> The collection of editors that are open for the clone. </summary>
        public ObservableCollection<DocumentEditControl> Editors { get; private set; }

        /// <summary> Storage for deferred content that wants to be processed once the front panel is empty. </summary>
        public string PendingContent { get; set; }

        /// <summary> The last state-change event args that this clone container received. </summary>
        public CurrentStateChangedEventArgs<IDetailedExecutionState> LastStateChangeEventArgs { get; set; }

        /// <summary> Attributes that are used to mark up the block diagram to show the current execution state. </summary>
        /// <value>The currently executing mark helpful information.</value>
        public CurrentlyExecutingMarkInfoContainer CurrentlyExecutingMarkHelpfulInfo { get; set; }

        bool _highlighting;
        Task _highlightingChange = Task.CompletedTask;
        bool _retainWireValuesEnabled;

        /// <summary>Gets whether highlight execution is on for this clone (<see cref="Highlighting"/>; the name 351's ClonePathMap reads).</summary>
        public bool IsHighlightExecutionEnabled => Highlighting;

        /// <summary>Turns highlight execution on for this clone (<see cref="Highlighting"/>).</summary>
        /// <returns>The debuggable's change, done when it has taken it; completed when there was nothing to change.</returns>
        public Task EnableHighlightExecutionAsync()
        {
            _highlightingChange = Task.CompletedTask;
            Highlighting = true;
            return _highlightingChange;
        }

        /// <summary>Turns highlight execution off for this clone (<see cref="Highlighting"/>).</summary>
        /// <returns>The debuggable's change, done when it has taken it; completed when there was nothing to change.</returns>
        public Task DisableHighlightExecutionAsync()
        {
            _highlightingChange = Task.CompletedTask;
            Highlighting = false;
            return _highlightingChange;
        }

        /// <summary>Gets whether this clone keeps the values that flowed through its wires (its debuggables, also ones found later, are told: ClonePathMap.EnableRetainWireValuesForAllDebuggablesAsync).</summary>
        public bool RetainWireValuesEnabled => _retainWireValuesEnabled;

        /// <summary>Makes this clone keep the values that flowed through its wires.</summary>
        /// <returns>The debuggable's change; completed when the clone has no debuggable yet.</returns>
        public Task EnableRetainWireValuesAsync()
        {
            _retainWireValuesEnabled = true;
            return Debuggable?.EnableRetainWireValuesAsync() ?? Task.CompletedTask;
        }

        /// <summary>Stops this clone keeping the values that flowed through its wires.</summary>
        /// <returns>The debuggable's change; completed when the clone has no debuggable.</returns>
        public Task DisableRetainWireValuesAsync()
        {
            _retainWireValuesEnabled = false;
            return Debuggable?.DisableRetainWireValuesAsync() ?? Task.CompletedTask;
        }

        /// <summary>
        /// Gets or sets a value indicating whether highlighting is set for this VI.
        /// </summary>
        public bool Highlighting
        {
            get
            {
                return _highlighting;
            }

            set
            {
                if (_highlighting != value)
                {
                    _highlighting = value;
                    // Only set value when Debuggable is not null, because when _debuggable is null, we haven't find out a correct Debuggable. (Happens when close LabVIEW 2015 IDE in debugging).
                    if (Debuggable != null)
                    {
                        // Set high light execution on Debuggable (the debuggable's enable/disable pair; the change
                        // is kept for EnableHighlightExecutionAsync/DisableHighlightExecutionAsync to hand on).
                        _highlightingChange = value ? Debuggable.EnableHighlightExecutionAsync() : Debuggable.DisableHighlightExecutionAsync();
                    }
                    // If we're turning 'off' execution highlighting, then clear the values on any diagrams open.
                    if (!value)
                    {
                        // Leftover values are cleared only when highlighting turns off. When it
                        // turns on there is nothing old to clear.
                        DiagramControlsForClone.ForEach(diagram => diagram.ClearExecutionHighlightValues());
                    }
                    // Set highlight execution flag on DebuggingTool.
                    DiagramControlsForClone.ForEach(diagram => diagram.DebuggingTool.Highlighting = value);

                    // Start or stop the timer for getting wires, inputs and outputs when OFF -> ON or ON -> OFF.
                    DataflowDocument.MaybeStartStopTheEvaluateDiagramItemsForAddingCurrentlyExecutingMarkTimer(ClonePath);
                }
            }
        }
        /// <summary>
        /// Whether the last reported detailed execution state was running. Once execution stops, value stays false until the next CSC is received.
        /// </summary>
        /// <remarks>
        /// If the root VI of a nested fixed-point loop finishes before all of its clones start, then it will stop
        /// executing and report a current-state-change to NotExecuting before the rest of the clones start.
        ///
        /// This property stops the work done when evaluating the current state of the breakpoints (the most expensive
        /// piece of work done in that method which is done in the UI thread) when we HRT optimize for the most
        /// up-to-date state.
        /// </remarks>
        public bool LastReportedCurrentStateWasRunning { get; private set; }

        private ITopLevelPanelExecutable _executable;

        /// <summary>
        /// The executable for the vi.
        /// </summary>
        public ITopLevelPanelExecutable Executable
        {
            get
            {
                #region Code Contract
                #endregion
                _readerWriterLock.EnterReadLock();
                var toReturn = _executable;
                _readerWriterLock.ExitReadLock();
                return toReturn;
            }

            set
            {
                #region Code Contract
                #endregion
                _readerWriterLock.EnterWriteLock();
                try
                {
                    // Assigning the same executable again does nothing, so its events are never
                    // subscribed twice.
                    if (value != _executable)
                    {
                        // if we're losing an executable, unregister events
                        if(_executable != null)
                        {
                            UnsubscribeFromEditorIndependentExecutableEvents();
                            // Editor-dependent events are attached only while Editors is
                            // non-empty. Detaching must use the same test, otherwise handlers
                            // could be removed that were never added.
                            if (Editors.Any()) // if there is any open editor, also unsubscribe from the dependent events.
                            {
                                UnsubscribeFromEditorDependentExecutableEvents();
                            }
                        }

                        // replace the executable
                        _executable = value;

                        // if we've got a new executable, register events
                        if(_executable != null)
                        {
                            SubscribeToEditorIndependentExecutableEvents();
                            if (Editors.Any()) // if there is any open editor, also subscribe to the dependent events.
                            {
                                SubscribeToEditorDependentExecutableEvents();
                            }
                        }
                    }
                }
                finally
                {
                    _readerWriterLock.ExitWriteLock();
                }
            }
        }
        private void UnsubscribeFromEditorIndependentExecutableEvents()
        {
            Executable.ErrorReported -= ExecutableOnErrorReported;
            Executable.CurrentSimpleExecutionStateChanged -= ExecutableOnSimpleExecutionStateChangedEvent;
        }

        private void UnsubscribeFromEditorDependentExecutableEvents()
        {
            // No editor dependent events for Executable now. Subscribed to any editor dependent events belonging to Executable.
        }

        private void SubscribeToEditorIndependentExecutableEvents()
        {
            Executable.ErrorReported += ExecutableOnErrorReported;
            Executable.CurrentSimpleExecutionStateChanged += ExecutableOnSimpleExecutionStateChangedEvent;
        }

        private void SubscribeToEditorDependentExecutableEvents()
        {
            // No editor dependent events for Executable now. Subscribe to any editor dependent events belonging to Executable.
        }

        private void HandleEditorsCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            // The lock is disposed at the end of Dispose, so a late collection change must leave
            // before it tries to take the lock.
            if (_disposed) { return; } //Race condition

            _readerWriterLock.EnterWriteLock();
            try
            {
                var editorsCollection = (ObservableCollection<DocumentEditControl>)sender;
                switch (args.Action)
                {
                    case NotifyCollectionChangedAction.Add:
                        // if there were no editors that existed before we added the new one...
                        if (editorsCollection.Count - args.NewItems.Count == 0)
                        {
                            DataflowDocument.OnOnlyEditorAddedOrRemoved();

                            if (Executable != null)
                            {
                                SubscribeToEditorDependentExecutableEvents();
                            }
                            if (Debuggable != null)
                            {
                                SubscribeToEditorDependentDebuggableEvents();
                            }
                        }
                        break;
                    case NotifyCollectionChangedAction.Remove:
                    case NotifyCollectionChangedAction.Reset:
                        // Remove and Reset unsubscribe only once the last editor is gone. Reset
                        // reaches this case too, so Editors.Clear in Dispose takes this path.
                        if (editorsCollection.Count == 0)
                        {
                            DataflowDocument.OnOnlyEditorAddedOrRemoved();                            
                            if (Executable != null)
                            {
                                UnsubscribeFromEditorDependentExecutableEvents();
                            }
                            if (Debuggable != null)
                            {
                                UnsubscribeFromEditorDependentDebuggableEvents();
                            }
                        }
                        break;
                }
            }
            finally
            {
                _readerWriterLock.ExitWriteLock();
            }
        }

        private IDebuggableFunction _debuggable;

        /// <summary>
        /// The debuggable function for the vi.
        /// </summary>
        public IDebuggableFunction Debuggable
        {
            get
            {
                #region Code Contract
                #endregion
                _readerWriterLock.EnterReadLock();
                var toReturn = _debuggable;
                _readerWriterLock.ExitReadLock();
                return toReturn;
            }

            set
            {
                #region Code Contract
                #endregion
                _readerWriterLock.EnterWriteLock();
                try
                {
                    if (value != _debuggable)
                    {
                        // if we're losing a debuggable, unregister events
                        if(Debuggable != null)
                        {
                            UnsubscribeFromEditorIndependentDebuggableEvents();
                            if (Editors.Any())  // if there is any open editor, also unsubscribe from the dependent events.
                            {
                                UnsubscribeFromEditorDependentDebuggableEvents();
                            }
                        }

                        // replace the debuggable
                        _debuggable = value;

                        // if we've got a new debuggable, register events
                        if(Debuggable != null)
                        {
                            SubscribeToEditorIndependentDebuggableEvents();
                            if (Editors.Any())    // if there is any open editor, also subscribe to the corresponding events.
                            {
                                SubscribeToEditorDependentDebuggableEvents();
                            }
                        }
                    }
                }
                finally
                {
                    _readerWriterLock.ExitWriteLock();
                }
            }
        }

        private void UnsubscribeFromEditorIndependentDebuggableEvents()
        {
            Debuggable.BreakpointHit -= DebuggableOnBreakpointHit;
            // Deferred panel content belongs to the debuggable being dropped, so it is cleared
            // together with the breakpoint subscription.
            PendingContent = null;
        }

        private void UnsubscribeFromEditorDependentDebuggableEvents()
        {
            Debuggable.ExecutionPausedForHighlightExecution -= DebuggableOnExecutionPausedForHighlightExecution;
            Debuggable.CurrentDetailedExecutionStateChanged -= DebuggableOnDetailedExecutionStateChangedEvent;
        }

        private void SubscribeToEditorIndependentDebuggableEvents()
        {
            Debuggable.BreakpointHit += DebuggableOnBreakpointHit;
        }

        // Part of the contract of the IOperation exposed from the DiagramControl... call this method before any non-UI thread
        // access begins on the TransientToolStateVariableAccessorEvaluator.
        internal IDisposable CreateEditorDependentDebuggableEventsSubscription()
        {
            _readerWriterLock.EnterWriteLock();
            try
            {
                SubscribeToEditorDependentDebuggableEvents();
            }
            finally
            {
                _readerWriterLock.ExitWriteLock();
            }

            return new DisposeAction(() =>
            {
                _readerWriterLock.EnterWriteLock();
                try
                {
                    // The debuggable may have been removed since the subscription was made. In
                    // that case its events were already detached by the Debuggable setter.
                    if (Debuggable != null)
                    {
                        UnsubscribeFromEditorDependentDebuggableEvents();
                    }
                }
                finally
                {
                    _readerWriterLock.ExitWriteLock();
                }
            });            
        }

        private void SubscribeToEditorDependentDebuggableEvents()
        {
            Debuggable.ExecutionPausedForHighlightExecution += DebuggableOnExecutionPausedForHighlightExecution;
            Debuggable.CurrentDetailedExecutionStateChanged += DebuggableOnDetailedExecutionStateChangedEvent;
        }        

        /// <summary> All the within the editors on the UI thread that are diagram controls. Should only be called from the editors on the UI thread.</summary>
        public IEnumerable<DataflowDiagramControl> DiagramControlsForClone { get { return Editors.OfType<DataflowDiagramControl>(); } } //fairly expensive... shouldn't be used with high performance expectations

        /// <summary> All the within the editors on the UI thread that are panel controls. Should only be called from the editors on the UI thread.</summary>
        public IEnumerable<VIPanelControl> VIPanelControlsForClone { get { return Editors.OfType<VIPanelControl>(); } } //fairly expensive... shouldn't be used with high performance expectations
        #endregion

        #region EventHandler

        private void ExecutableOnErrorReported(object sender, NationalInstruments.ExecutionFramework.ErrorReportedEventArgs errorReportedEventArgs)
        {
            if (_disposed) { return; } //Race condition

            // Checking the sender drops an error from an executable that has since been replaced.
            // The document is nulled on dispose, so a late error is ignored too.
            if(Executable == sender && DataflowDocument != null)
            {
                DataflowDocument.HandleExecutionError(this, errorReportedEventArgs);
            }
        }

        private void ExecutableOnSimpleExecutionStateChangedEvent(object sender, CurrentStateChangedEventArgs<ISimpleExecutionState> currentStateChangedEventArgs)
        {
            if (_disposed) { return; } //Race condition

            _readerWriterLock.EnterReadLock();
            try
            {
                if (Executable == sender && DataflowDocument != null)
                {
                    DataflowDocument.HandleSimpleExecutionStateChanged(this, currentStateChangedEventArgs);
                }
            }
            finally
            {
                _readerWriterLock.ExitReadLock();
            }
        }

        private void DebuggableOnDetailedExecutionStateChangedEvent(object sender, CurrentStateChangedEventArgs<IDetailedExecutionState> currentStateChangedEventArgs)
        {
            if (_disposed) { return; } //Race condition

            _readerWriterLock.EnterReadLock();
            try
            {
                if (Debuggable == sender && DataflowDocument != null)
                {
                    // This value is recorded before the document handles the event, so anything
                    // the document runs in response already sees the new running state.
                    LastReportedCurrentStateWasRunning = currentStateChangedEventArgs.NewExecutionState.IsRunning();
                    DataflowDocument.HandleDetailedExecutionStateChanged(this, currentStateChangedEventArgs);
                }
            }
            finally
            {
                _readerWriterLock.ExitReadLock();
            }
        }

        private void DebuggableOnBreakpointHit(object sender, BreakpointHitEventArgs breakpointHitEventArgs)
        {
            if (_disposed) { return; } //Race condition

            // A breakpoint can be raised on an execution thread. It is marshalled to the UI thread
            // and then checked under the lock. The sender and document are checked again inside,
            // because either may change before the dispatched call runs.
            _dataflowDocument.Host.Dispatcher.InvokeIfNecessary(PlatformDispatcher.AsyncOperationAlwaysValid, () =>
            {
                if (_disposed) { return; }
                _readerWriterLock.EnterReadLock();
                try
                {
                    if (Debuggable == sender && _dataflowDocument != null)
                    {
                        DataflowDocument.OnBreakpointHit(this, breakpointHitEventArgs);
                    }
                }
                finally
                {
                    _readerWriterLock.ExitReadLock();
                }
                                
            }, "DebuggableOnBreakpointHit");
        }

        private void DebuggableOnExecutionPausedForHighlightExecution(object sender, ExecutionPausedForHighlightExecutionEventArgs executionPausedForHighlightExecutionEventArgs)
        {
            if (_disposed) { return; } //Race condition

            _readerWriterLock.EnterReadLock();
            try
            {
                if (Debuggable == sender && DataflowDocument != null)
                {
                    DataflowDocument.HandleExecutionPausedForHighlightExecution(this, executionPausedForHighlightExecutionEventArgs);
                }
            }
            finally
            {
                _readerWriterLock.ExitReadLock();
            }
        }
        #endregion

        #region Methods

        /// <summary> Method for automatically setting the Executable/Debuggable pair based on the virtual instrument clone path </summary>        
        public void TrySetExecutableDebuggable()
        {
            #region Code Contract
            // This may run only on a fresh container, or after RemoveExecutableDebuggable. Calling
            // it while a pair is set fails verification.
            Verifier.Verify(this, _executable == null && _debuggable == null, ExceptionGenerator.InvalidOperation,
                "Executable and Debuggable should be null when assigning to it.");
            #endregion

            // Either value may be missing. If there is no service, no executable, or no debuggable
            // for the executable, both stay null and no events are attached.
            var executable = DataflowDocument.FunctionExecutionService == null ? null : DataflowDocument.FunctionExecutionService.GetExecutableFromClonePath(ClonePath);
            if (executable != null)
            {
                var debuggable = DataflowDocument.FunctionExecutionService.GetDebuggableFromExecutable(executable);
                if (debuggable != null)
                {
                    // by setting the Executable before the debuggable, we only fire the ImageVariantChanged event once.
                    Executable = executable.VerifyIsTopLevelPanelExecutable();
                    Debuggable = debuggable;
                }
            }
        }

        /// <summary> Method for clearing the set executable and debuggable </summary>
        public void RemoveExecutableDebuggable()
        {
            // Clearing each property unsubscribes its events through the setters.
            Executable = null;
            Debuggable = null;
        }
        #endregion

        #region IDisposable
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary> Returns true if this container has been disposed. </summary>
        private volatile bool _disposed = false;

        /// <summary>
        /// The lock uses recursion because the setters and event handlers take it and then read
        /// Executable or Debuggable again, which takes the read lock a second time. Dispose also
        /// takes the write lock, then sets Highlighting and calls RemoveExecutableDebuggable, which
        /// take the same lock again. A non-recursive lock would throw in these places.
        /// </summary>
        private readonly ReaderWriterLockSlim _readerWriterLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

        protected virtual void Dispose(bool disposing)
        {
            // Checks whether we have been disposed yet.
            if(_disposed) { return; }

            if(disposing)
            {
                // The write lock is held while state is torn down, so an event handler on another
                // thread cannot read a half-cleared container. Handlers that pass the _disposed
                // check wait here and then find a null document or a changed sender.
                _readerWriterLock.EnterWriteLock();
                // Turn off highlighting and Remove the executable and debuggable (will unsubscribe events)
                Highlighting = false;
                // The executable and debuggable must be removed before Editors.Clear. The Reset
                // handler tests them before unsubscribing the editor-dependent events, so removing
                // them first means nothing is detached twice.
                RemoveExecutableDebuggable();
                Editors.Clear();
                DataflowDocument = null;
                ClonePath = null;
                PendingContent = null;
                LastStateChangeEventArgs = null;    // Not necessary now because we only dispose in UI thread and also only set it in UI thread.
                if (CurrentlyExecutingMarkHelpfulInfo != null)
                {
                    CurrentlyExecutingMarkHelpfulInfo.Clear();
                    CurrentlyExecutingMarkHelpfulInfo = null;
                }
                _disposed = true;
                _readerWriterLock.ExitWriteLock();
                _readerWriterLock.Dispose();

            }

            // When disposing, this flag is already set before the lock is released and disposed.
            _disposed = true;
        }
        #endregion
    }

    /// <summary>
    /// Defines a tuple of a debuggable function, and its corresponding top level executable.
    /// </summary>
    public struct FunctionInterfacePair
    {
        /// <summary>
        /// Gets or sets the debuggable function.
        /// </summary>
        /// <value>The debuggable.</value>
        public IDebuggableFunction Debuggable
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the top level executable.
        /// </summary>
        /// <value>The executable.</value>
        public ITopLevelExecutable Executable
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Defines a class that holds information about the attributes that are used to mark up the block diagram to show the current execution state.
    /// </summary>
    public class CurrentlyExecutingMarkInfoContainer
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CurrentlyExecutingMarkInfoContainer"/> class.
        /// </summary>
        /// <param name="timer">The timer.</param>
        public CurrentlyExecutingMarkInfoContainer(PlatformDispatcherTimer timer)
        {
            EvaluationTimer = timer;
            KnownExecutingContent = new HashSet<Content>();
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public void Initialize()
        {
            // These lists are null until Initialize runs, and they become null again after Clear.
            DependencyFunctions = new List<FunctionInterfacePair>();
            DependencyExecutionServices = new List<FunctionExecutionService>();
        }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        public void Clear()
        {
            // The timer is stopped before its reference is dropped, so it stops firing evaluations
            // for this clone. Clear can be called more than once because each field is checked or
            // simply nulled.
            if (EvaluationTimer != null)
            {
                EvaluationTimer.Stop();
                EvaluationTimer = null;
            }
            DependencyFunctions = null;
            DependencyExecutionServices = null;
            // After Clear, KnownExecutingContent is null, so callers must check it before using
            // it.
            KnownExecutingContent = null;
        }

        /// <summary>
        /// Gets or sets the evaluation timer.
        /// </summary>
        /// <value>The evaluation timer.</value>
        public PlatformDispatcherTimer EvaluationTimer
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the dependency functions.
        /// </summary>
        /// <value>The dependency functions.</value>
        public IList<FunctionInterfacePair> DependencyFunctions
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the dependency execution services.
        /// </summary>
        /// <value>The dependency execution services.</value>
        public IList<FunctionExecutionService> DependencyExecutionServices
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets the known executing content.
        /// </summary>
        /// <value>The known executing content.</value>
        public ISet<Content> KnownExecutingContent
        { get; set; }
    }
}
