/*
 * Keeps track of C code debuggers that are suspended and shows them to the debugging UI as
 * sessions, threads and a call stack. AddSuspension records one Suspension per debugger, newest
 * first, and subscribes to that debugger's state events. HandleExecutionStateChanges removes the
 * suspension once execution moves on. Each refresh runs in a fixed order: OnSessionsHaveChanged
 * rebuilds Sessions and selects the first entry, OnThreadsHaveChanged rebuilds Threads, and
 * OnCallStackHasChanged rebuilds CallStack. The selected suspension is the one whose SuspensionId
 * equals _selectedSessionId, so session ids and suspension ids are the same numbers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Globalization;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.VI.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.Restricted.CCode.Resources;
using NationalInstruments.TextCode.Text;
using NationalInstruments.Compiler;

namespace NationalInstruments.Restricted.CCode.Debugging
{
    /// <summary>
    /// An implementation of IDebuggerSuspensions which does debuggers tracking
    /// for the C code engine.
    /// </summary>
    [Export(typeof(CDebuggerSuspensions))]
    [PartMetadata("RootContainer", "")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class CDebuggerSuspensions : IDebuggerSuspensions, IDocumentDebuggingContext
    {
        /// <summary>
        /// Encapsulates the information about a single suspension.
        /// </summary>
        internal class Suspension
        {
            /// <summary>
            /// Holds one cached call stack per thread id, filled the first time that thread's stack
            /// is read. Nothing in Suspension removes entries, so later reads for a thread return
            /// the same list.
            /// </summary>
            private readonly Dictionary<ulong, List<CCallStackElement>> _callStacks = new Dictionary<ulong, List<CCallStackElement>>();
            private readonly IDebuggableFunction _functionCallDebugger;
            /// <summary>
            /// Stays null until Threads is first read, then holds that snapshot for the life of the
            /// suspension.
            /// </summary>
            private List<IThread> _threads;

            /// <summary>
            /// A null functionCallDebuggable makes this a node suspension. FilterNodeFunctionNames
            /// runs last, and for node suspensions it reads Threads, so Debugger.GetThreads is
            /// called during construction.
            /// </summary>
            internal Suspension(CCodeDebugger debugger, IDebuggableFunction functionCallDebuggable, DataflowDocument dataflowDocument, ulong suspensionId)
            {
                _functionCallDebugger = functionCallDebuggable;
                Debugger = debugger;
                SuspensionId = suspensionId;
                DataflowDocument = dataflowDocument;
                FilterNodeFunctionNames();
            }

            internal bool IsNodeSuspension
            {
                get { return _functionCallDebugger == null; }
            }

            internal CCodeDebugger Debugger { get; set; }

            internal ITopLevelExecutable FunctionCallExecutableFunction
            {
                get { return _functionCallDebugger != null ? _functionCallDebugger.Executable : null; }
            }

            internal IDebuggableFunction FunctionCallDebuggableFunction
            {
                get { return _functionCallDebugger; }
            }

            internal IHighLevelDebugger FunctionCallHighLevelDebugger
            {
                get { return _functionCallDebugger as IHighLevelDebugger; }
            }

            internal DataflowDocument DataflowDocument { get; private set; }

            internal ulong SuspensionId { get; private set; }

            internal IEnumerable<IThread> Threads
            {
                // The first read copies the debugger's threads into a list. Later reads return the
                // same IThread objects, so IsCurrent flags set on them stay set.
                get { return _threads ?? (_threads = Debugger.GetThreads().ToList()); }
            }

            internal IThread ActiveThread
            {
                get { return Threads.FirstOrDefault(t => t.IsCurrent); }
                
                // Matches by ThreadId rather than by reference, so an IThread from another
                // snapshot still selects the right entry. A null value or an unknown id changes
                // nothing. The old flag is cleared before the new one is set, so ActiveThread then
                // returns the new thread, and the debugger is told to switch.
                set
                {
                    if (value != null)
                    {
                        IThread newCurrentThread = Threads.FirstOrDefault(t => t.ThreadId == value.ThreadId);
                        if (newCurrentThread != null)
                        {
                            IThread currentThread = ActiveThread;
                            if (currentThread != null)
                            {
                                currentThread.IsCurrent = false;
                            }
                            newCurrentThread.IsCurrent = true;
                            Debugger.GoToThread(newCurrentThread.ThreadId, true);
                        }
                    }
                }
            }

            internal IEnumerable<CCallStackElement> CallStack
            {
                get
                {
                    // With no active thread there is no key to cache under, so an empty sequence
                    // is returned and nothing is stored.
                    if (ActiveThread == null)
                    {
                        return Enumerable.Empty<CCallStackElement>();
                    }

                    List<CCallStackElement> callStack;
                    if (_callStacks.TryGetValue(ActiveThread.ThreadId, out callStack))
                    {
                        return callStack;
                    }
                    else
                    {
                        var debuggerCallStack = Debugger.GetCCodeCallStack();

                        // A null stack from the debugger is not cached, so the next read asks the
                        // debugger again.
                        if (debuggerCallStack == null)
                        {
                            return Enumerable.Empty<CCallStackElement>();
                        }
                        else
                        {
                            // The stack is copied into a list so that changes to IsCurrent on its
                            // elements persist across reads from the cache.
                            callStack = debuggerCallStack.ToList();

                            _callStacks.Add(ActiveThread.ThreadId, callStack);

                            return callStack;
                        }
                    }
                }
            }

            internal CCallStackElement ActiveCall
            {
                get
                {
                    // Picks the first frame flagged IsCurrent in the active thread's cached stack,
                    // or null if no frame is flagged.
                    return CallStack.FirstOrDefault(f => f.IsCurrent);
                }

                set
                {
                    if (value != null)
                    {
                        // Matches by Id, so the value may come from a different list. An unknown
                        // Id is ignored. Otherwise the previous frame is unflagged, the new one is
                        // flagged and the debugger moves to that frame.
                        CCallStackElement newCurrentCallContext = CallStack.FirstOrDefault(f => f.Id == value.Id);
                        if (newCurrentCallContext != null)
                        {
                            CCallStackElement currentCall = ActiveCall;
                            if (currentCall != null)
                            {
                                currentCall.IsCurrent = false;
                            }
                            newCurrentCallContext.IsCurrent = true;
                            Debugger.GoToStackFrame(newCurrentCallContext.Id, true);
                        }
                    }
                    else
                    {
                        // Setting null only unflags the current frame and does not move the
                        // debugger. The ActiveCallStackElement setter uses this when a dataflow
                        // element is chosen.
                        CCallStackElement currentCallContext = CallStack.FirstOrDefault(f => f.IsCurrent);
                        if (currentCallContext != null)
                        {
                            currentCallContext.IsCurrent = false;
                        }
                    }
                }
            }

            private void FilterNodeFunctionNames()
            {
                if (IsNodeSuspension)
                {
                    // For node suspensions every thread's FunctionName is replaced by the
                    // CNodeStrings.CNodeFunction text.
                    foreach (var t in Threads)
                    {
                        t.FunctionName = string.Format(CultureInfo.CurrentCulture, "{0}", CNodeStrings.CNodeFunction);
                    }
                }
            }
        }

        /// <summary>
        /// Pre-incremented before use, so the first suspension gets id 1. This leaves 0 free to
        /// mean that no session is selected.
        /// </summary>
        private ulong _nextSuspensionId;
        /// <summary>
        /// New suspensions are inserted at index 0, so the list runs from newest to oldest.
        /// </summary>
        private readonly List<Suspension> _suspensions = new List<Suspension>();
        private readonly ObservableCollection<SessionInfo> _sessions = new ObservableCollection<SessionInfo>();
        private readonly ObservableCollection<ThreadInfo> _threads = new ObservableCollection<ThreadInfo>();
        private readonly ObservableCollection<CallStackElementInfo> _callStack = new ObservableCollection<CallStackElementInfo>();

        internal List<Suspension> Suspensions
        {
            get { return _suspensions; }
        }

        /// <inheritdoc />
        public IEnumerable<TextCodeDebugger> SuspendedDebuggers
        {
            get { return Suspensions.Select(s => s.Debugger); }
        }

        /// <inheritdoc />
        public TextCodeDebugger ActiveDebugger
        {
            get
            {
                Suspension suspension = SelectedSuspension; 
                return suspension == null ? null : suspension.Debugger;
            }
        }

        internal void AddSuspension(CCodeDebugger debugger, IDebuggableFunction functionCallDebuggable, DataflowDocument dataflowDocument)
        {
            lock (_suspensions)
            {
                //ensure there is only one suspension per debugger.
                if (_suspensions.RemoveWhere(s => ReferenceEquals(s.Debugger, debugger)) == 0)
                {
                    debugger.CurrentDetailedExecutionStateChanged += HandleExecutionStateChanges;
                    debugger.ContentExecutionComplete += HandleExecutionStateChanges;
                }
                // Because the new suspension goes first, OnSessionsHaveChanged selects it as the
                // active session.
                _suspensions.Insert(0, new Suspension(debugger, functionCallDebuggable, dataflowDocument, ++_nextSuspensionId));

                // The observable collections are rebuilt on the debugger host's thread. The
                // rebuild runs directly when already on that thread and is queued with BeginInvoke
                // otherwise.
                if (debugger.Host.CheckAccess())
                {
                    OnSessionsHaveChanged();
                }
                else
                {
                    debugger.Host.BeginInvoke(OnSessionsHaveChanged, "AddSuspension");
                }
            }
        }

        internal bool TestActiveSuspension(Predicate<Suspension> predicate)
        {
            Suspension activeSuspension;
            // The lock is held only while reading the selection. The predicate runs outside it.
            // Returns false when nothing is selected.
            lock (_suspensions)
            {
                activeSuspension = SelectedSuspension;
            }
            return activeSuspension != null && predicate(activeSuspension);
        }

        internal void WithActiveSuspension(Action<Suspension> action)
        {
            Suspension activeSuspension;
            // Same pattern as TestActiveSuspension. The action runs outside the lock, and only
            // when a suspension is selected.
            lock (_suspensions)
            {
                activeSuspension = SelectedSuspension;
            }
            if (activeSuspension != null)
            {
                action(activeSuspension);
            }
        }

        private void HandleExecutionStateChanges(object sender, object arguments)
        {
            var args = arguments as CurrentStateChangedEventArgs<IDetailedExecutionState>;
            // Pauses while running, and notifications whose new state equals the old one, keep the
            // suspension. ContentExecutionComplete arguments are not CurrentStateChangedEventArgs,
            // so args is null and the suspension is always removed for that event.
            if (args != null && (args.NewExecutionState.IsRunningButPaused() || EasySimpleExecutionStateEquality.ReportsSameExecutionState(args.NewExecutionState, args.OldExecutionState)))
            {
                return;
            }

            lock (_suspensions)
            {
                // Only the sender's suspension is removed. Its two handlers are detached in the
                // same pass, so a later AddSuspension for this debugger subscribes again.
                _suspensions.RemoveWhere(suspension =>
                {
                    if (!ReferenceEquals(sender, suspension.Debugger))
                    {
                        return false;
                    }

                    suspension.Debugger.CurrentDetailedExecutionStateChanged -= HandleExecutionStateChanges;
                    suspension.Debugger.ContentExecutionComplete -= HandleExecutionStateChanges;
                    return true;
                });

                var ccodeDebugger = sender as CCodeDebugger;
                // A sender that is not a CCodeDebugger has no Host to marshal to, so the refresh
                // runs on the current thread.
                if (ccodeDebugger == null || ccodeDebugger.Host.CheckAccess())
                {
                    OnSessionsHaveChanged();
                }
                else
                {
                    ccodeDebugger.Host.BeginInvoke(OnSessionsHaveChanged, "HandleExecutionStateChanges");
                }
            }
        }

        /// <inheritdoc />
        public event EventHandler<CurrentStateChangedEventArgs<IDetailedExecutionState>> CurrentDetailedExecutionStateChanged;

        /// <summary>
        /// Raises the CurrentDetailedExecutionStateChanged event.
        /// </summary>
        /// <param name="state">The new execution state.</param>
        protected virtual void OnCurrentDetailedExecutionStateChanged(CurrentStateChangedEventArgs<IDetailedExecutionState> state)
        {
            // Copying the delegate to a local first means a subscriber removed on another thread
            // between the null check and the call cannot cause a null invocation.
            var eh = CurrentDetailedExecutionStateChanged;
            if (eh != null)
            {
                eh(this, state);
            }
        }

        /// <inheritdoc />
        public ObservableCollection<SessionInfo> Sessions
        {
            get { return _sessions; }
        }

        /// <inheritdoc />
        public bool UsesSessions
        {
            get { return true; }
        }

        /// <inheritdoc />
        public ObservableCollection<ThreadInfo> Threads
        {
            get { return _threads; }
        }

        /// <inheritdoc />
        public bool UsesThreads
        {
            get { return true; }
        }

        /// <inheritdoc />
        public ObservableCollection<CallStackElementInfo> CallStack
        {
            get { return _callStack; }
        }

        /// <inheritdoc />
        public SessionInfo ActiveSession
        {
            // Looks up the session whose Id equals _selectedSessionId. The setter ignores null;
            // otherwise it selects the new id and rebuilds threads and the call stack for that
            // suspension.
            get { return Sessions.FirstOrDefault(s => s.Id == _selectedSessionId); }
            set
            {
                if (value != null)
                {
                    _selectedSessionId = value.Id;
                    OnThreadsHaveChanged();
                }
            }
        }
        /// <summary>
        /// 0 matches no suspension because ids start at 1, so SelectedSuspension returns null until
        /// OnSessionsHaveChanged selects one.
        /// </summary>
        private ulong _selectedSessionId = 0;

        /// <inheritdoc />
        public ThreadInfo ActiveThread
        {
            get
            {
                var suspension = SelectedSuspension;
                if (suspension == null)
                {
                    return null;
                }

                IThread activeThread = suspension.ActiveThread;
                if (activeThread == null)
                {
                    return null;
                }
                
                // Maps the suspension's active IThread to its ThreadInfo by id. This relies on
                // Threads having been rebuilt for the selected suspension by OnThreadsHaveChanged.
                return Threads.First(t => t.Id == activeThread.ThreadId);
            }

            set
            {
                var suspension = SelectedSuspension;
                if (suspension != null && value != null)
                {
                    // Finds the suspension's IThread with the chosen id. Making it active switches
                    // the debugger's thread, and the call stack is then rebuilt for that thread.
                    IThread activeThread = suspension.Threads.First(t => t.ThreadId == value.Id);
                    suspension.ActiveThread = activeThread;
                    OnCallStackHasChanged();
                }
            }
        }

        /// <inheritdoc />
        public CallStackElementInfo ActiveCallStackElement
        {
            get
            {
                Suspension suspension = SelectedSuspension;
                if (suspension == null)
                {
                    return null;
                }

                // A C frame flagged current takes priority and is matched to its CallStack entry
                // by Id. When no C frame is flagged, the dataflow document's own active element is
                // reported instead.
                CCallStackElement activeCallElement = suspension.ActiveCall;

                if (activeCallElement != null)
                {
                    return CallStack.First(f =>
                    {
                        CCallStackElement ccallElement = f.Element as CCallStackElement;
                        return ccallElement != null && ccallElement.Id == activeCallElement.Id;
                    });
                }
                else if (suspension.DataflowDocument != null)
                {
                    return suspension.DataflowDocument.ActiveCallStackElement;
                }

                return null;
            }

            set
            {
                Suspension suspension = SelectedSuspension;
                if (suspension != null && value != null)
                {
                    // CallStack mixes C frames with the dataflow document's entries. A C frame is
                    // activated directly. Any other element unflags the C frame and is passed to
                    // the dataflow document.
                    CCallStackElement callElement = value.Element as CCallStackElement;

                    if (callElement != null)
                    {
                        suspension.ActiveCall = suspension.CallStack.First(f => f.Id == callElement.Id);
                        OnCallHasChanged();
                    }
                    else
                    {
                        suspension.ActiveCall = null;
                        suspension.DataflowDocument.ActiveCallStackElement = value;
                    }
                }
            }
        }

        private Suspension SelectedSuspension
        {
            get
            {
                // The lock is re-entrant for the same thread, so this can be read from code
                // already holding it, such as AddSuspension.
                lock (_suspensions)
                {
                    return _suspensions.FirstOrDefault(s => s.SuspensionId == _selectedSessionId);
                }
            }
        }

        /// <summary>
        /// Rebuilds Sessions from a snapshot taken under the lock and then always selects the
        /// first, newest, session. If there are no sessions it selects 0, meaning none.
        /// </summary>
        private void OnSessionsHaveChanged()
        {
            _sessions.Clear();
            List<Suspension> suspensions;
            lock (_suspensions)
            {
                suspensions = Suspensions.ToList();
            }
            foreach (var suspension in suspensions)
            {
                string s = string.Empty;
                // A node suspension with id 3 is shown as "3 ()". For a function call, the
                // compiled name and the session id from DebuggerConnection replace these, though
                // SessionInfo still stores the suspension id.
                int sessionId = (int)suspension.SuspensionId;
                if (suspension.FunctionCallExecutableFunction != null)
                {
                    s = suspension.FunctionCallExecutableFunction.CompiledName.ToString();
                    sessionId = DebuggerConnection.SessionIdForCurrentThread(suspension.FunctionCallExecutableFunction);
                }
                string sessionName = string.Format(CultureInfo.InvariantCulture, LocalizationHelpers.NotLocalized("{0} ({1})"), sessionId, s);
                _sessions.Add(new SessionInfo(suspension.SuspensionId, sessionName));
            }
            var sessionInfo = _sessions.FirstOrDefault();
            _selectedSessionId = sessionInfo == null ? 0 : sessionInfo.Id;
            OnThreadsHaveChanged();
        }

        /// <summary>
        /// Rebuilds Threads for the selected suspension. If none is selected, Threads is left empty
        /// and the call stack is not rebuilt.
        /// </summary>
        private void OnThreadsHaveChanged()
        {
            _threads.Clear();

            var suspension = SelectedSuspension;
            if (suspension == null)
            {
                return;
            }

            foreach (IThread t in suspension.Threads)
            {
                // Each thread is listed as its id followed by its function name in parentheses.
                string threadName = string.Format(CultureInfo.InvariantCulture, LocalizationHelpers.NotLocalized("{0} ({1})"), t.ThreadId, t.FunctionName);
                _threads.Add(new ThreadInfo(t.ThreadId, threadName));
            }

            var activeThread = suspension.ActiveThread;
            // Keeps the current thread if one is flagged, otherwise picks the first thread. Either
            // way the setter calls GoToThread, so the debugger is re-synced on every refresh.
            suspension.ActiveThread = activeThread ?? suspension.Threads.FirstOrDefault();

            OnCallStackHasChanged();
        }

        private void OnCallStackHasChanged()
        {
            _callStack.Clear();

            var suspension = SelectedSuspension;
            if (suspension == null)
            {
                return;
            }

            // C frames are listed first, then the dataflow document's stack is appended after
            // them.
            foreach (CCallStackElement element in suspension.CallStack)
            {
                _callStack.Add(new CallStackElementInfo(element, element.CallSiteEditorIdentifier));
            }

            if (suspension.DataflowDocument != null)
            {
                _callStack.AddRange(suspension.DataflowDocument.CallStack);
            }

            var activeCall = suspension.ActiveCall;
            // Keeps the flagged frame or flags the first C frame. The setter moves the debugger to
            // that frame, and does nothing when the stack is empty.
            suspension.ActiveCall = activeCall ?? suspension.CallStack.FirstOrDefault();

            OnCallHasChanged();
        }

        private void OnCallHasChanged()
        {
            Suspension suspension = SelectedSuspension;
            if (suspension == null)
            {
                return;
            }

            CCallStackElement activeCall = suspension.ActiveCall;
        }
    }
}
