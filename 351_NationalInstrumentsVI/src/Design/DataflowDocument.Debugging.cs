using System;
using System.Collections.ObjectModel;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.Design;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// The debugging context of a dataflow document (the debugging context pane and the C debugger read it): the call
    /// stack of its paused clone and the state changes of its execution. The dataflow runtime has no sessions or threads.
    /// </summary>
    public abstract partial class DataflowDocument : IDocumentDebuggingContext
    {
        private readonly ObservableCollection<SessionInfo> _sessions = new ObservableCollection<SessionInfo>();
        private readonly ObservableCollection<ThreadInfo> _threads = new ObservableCollection<ThreadInfo>();
        private readonly ObservableCollection<CallStackElementInfo> _callStack = new ObservableCollection<CallStackElementInfo>();
        private SessionInfo _activeSession;
        private ThreadInfo _activeThread;
        private CallStackElementInfo _activeCallStackElement;

        /// <inheritdoc />
        public event EventHandler<CurrentStateChangedEventArgs<IDetailedExecutionState>> CurrentDetailedExecutionStateChanged;

        /// <inheritdoc />
        public ObservableCollection<SessionInfo> Sessions => _sessions;

        /// <inheritdoc />
        public bool UsesSessions => false;

        /// <inheritdoc />
        public ObservableCollection<ThreadInfo> Threads => _threads;

        /// <inheritdoc />
        public bool UsesThreads => false;

        /// <inheritdoc />
        public ObservableCollection<CallStackElementInfo> CallStack => _callStack;

        /// <inheritdoc />
        public SessionInfo ActiveSession
        {
            get { return _activeSession; }
            set { _activeSession = value; NotifyPropertyChanged(nameof(ActiveSession)); }
        }

        /// <inheritdoc />
        public ThreadInfo ActiveThread
        {
            get { return _activeThread; }
            set { _activeThread = value; NotifyPropertyChanged(nameof(ActiveThread)); }
        }

        /// <inheritdoc />
        public CallStackElementInfo ActiveCallStackElement
        {
            get { return _activeCallStackElement; }
            set
            {
                if (_activeCallStackElement != value)
                {
                    _activeCallStackElement = value;
                    NotifyPropertyChanged(nameof(ActiveCallStackElement));
                }
            }
        }

        /// <summary>Empties the call stack (the clone stopped).</summary>
        partial void ClearCallStack()
        {
            _callStack.Clear();
            ActiveCallStackElement = null;
        }

        /// <summary>Tells the debugging context of a detailed state change of a clone.</summary>
        partial void OnCurrentDetailedExecutionStateChanged(CurrentStateChangedEventArgs<IDetailedExecutionState> args)
        {
            CurrentDetailedExecutionStateChanged?.Invoke(this, args);
        }
    }
}
