using System;
using System.Collections.ObjectModel;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Provides debugging context (session, thread, and call stack information) for a document (e.g., VI).
    /// </summary>
    public interface IDocumentDebuggingContext
    {
        /// <summary>
        /// Gets the debugger sessions. May be empty.
        /// </summary>
        ObservableCollection<SessionInfo> Sessions { get; }

        /// <summary>
        /// Gets a value indicating whether the VI supports debugger sessions.
        /// </summary>
        bool UsesSessions { get; }

        /// <summary>
        /// Gets the execution threads. May be empty.
        /// </summary>
        ObservableCollection<ThreadInfo> Threads { get; }

        /// <summary>
        /// Gets a value indicating whether the VI supports execution threads.
        /// </summary>
        bool UsesThreads { get; }

        /// <summary>
        /// Gets the call stack. May be empty.
        /// </summary>
        ObservableCollection<CallStackElementInfo> CallStack { get; }

        /// <summary>
        /// Gets or sets the active debugger session.
        /// </summary>
        SessionInfo ActiveSession { get; set; }

        /// <summary>
        /// Gets or sets the active execution thread.
        /// </summary>
        ThreadInfo ActiveThread { get; set; }

        /// <summary>
        /// Gets or sets the active call stack element.
        /// </summary>
        CallStackElementInfo ActiveCallStackElement { get; set; }

        /// <summary>
        /// Occurs when the current detailed execution state change notification is received.
        /// </summary>
        event EventHandler<CurrentStateChangedEventArgs<IDetailedExecutionState>> CurrentDetailedExecutionStateChanged;
    }
}
