using System;
using System.Collections.Generic;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// A debugger that a debug aggregator joins with its fellows (DebugAggregator): a pause of one is handed to the others through
    /// <see cref="OnAggregatedItemPaused"/>.
    /// </summary>
    public interface IAggregatableDebuggable : IDebuggableFunction
    {
        /// <summary>Raised before the debugger emits a debug event.</summary>
        event EventHandler<AboutToEmitDebugEventEventArgs> AboutToEmitDebugEvent;

        /// <summary>Raised when the debugger is detached.</summary>
        event EventHandler<EventArgs> Detached;

        /// <summary>Gets the debugger's current state.</summary>
        DebugState CurrentDebugState { get; }

        /// <summary>Gets whether the debugged code is paused.</summary>
        bool IsPaused { get; }

        /// <summary>Gets the immediate caller of the paused code.</summary>
        CallStackEditorElement GetImmediateCaller();

        /// <summary>Gets the call stack of the paused code.</summary>
        IReadOnlyList<CallStackEditorElement> GetCallStack();

        /// <summary>Called when a fellow aggregated debugger paused.</summary>
        void OnAggregatedItemPaused(IAggregatableDebuggable fellowDebugger, ExecutionStateChangeReason reason);
    }
}
