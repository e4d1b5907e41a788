#region Using Directives

using System;
using System.Collections.Generic;

using NationalInstruments.Restricted.CCode.Modeling;

#endregion

namespace NationalInstruments.Restricted.CCode.Debugging
{
    /// <summary>
    /// Interface to a Native Debugger
    /// </summary>
    /// <remarks>This interface is the central point of interaction with the native debugger</remarks>
    internal interface INativeDebugger : IDisposable
    {
        /// <summary>
        /// Event raised after a message is received
        /// </summary>
        event EventHandler<DebugMessageEventArgs> MessageReceived;

        /// <summary>
        /// Create a breakpoint with a specific id
        /// </summary>
        /// <returns>False if the source file name cannot be found, true otherwise</returns>
        bool CreateBreakpoint(int id, string sourceFile, int line);

        /// <summary>
        /// Clear breakpoint of break at this location.
        /// </summary>
        void ClearBreakpoint(int id);

        /// <summary>
        /// Enable a breakpoint
        /// </summary>
        void EnableBreakpoint(int id);

        /// <summary>
        /// Disable a breakpoint
        /// </summary>
        void DisableBreakpoint(int id);

        /// <summary>
        /// Move a breakpoint to a new location
        /// </summary>
        void MoveBreakpoint(int id, string sourceFile, int newLine);

        /// <summary>
        /// Pause all execution and return control to the debugger
        /// </summary>
        void Break();

        /// <summary>
        /// Cancels a requested break
        /// </summary>
        void CancelBreak();

        /// <summary>
        /// Resume execution
        /// </summary>
        void Continue();

        /// <summary>
        /// Execute one statement and come back to the debugger
        /// </summary>
        void StepIn();

        /// <summary>
        /// Step over one source line or one function call
        /// </summary>
        void StepOver();

        /// <summary>
        /// Resumes until the current function returns, then gives control back to the debugger,
        /// completing the step commands alongside StepIn and StepOver.
        /// </summary>
        void StepOut();

        /// <summary>
        /// Evaluate an expression
        /// </summary>
        DebuggerValueMessage Evaluate(string expression, string sourceFile, int line);

        /// <summary>
        /// Return a list of thread entries
        /// </summary>
        IEnumerable<IThread> GetThreads();

        /// <summary>
        /// Change the thread view
        /// </summary>
        /// <returns>A source location message</returns>
        DebuggerSourceRangeWithModuleMessage GoToThread(ulong id, bool getSourceRange);

        /// <summary>
        /// Entry point into the resource manager
        /// </summary>
        void ShowResources();

        /// <summary>
        /// Set whether the debugger should break when we free that address
        /// </summary>
        void SetResourceBreakOnFree(ulong address, bool breakOnFree);

        /// <summary>
        /// Report memory corresponding of a region of a given size and its contents
        /// </summary>
        void ReadMemory(ulong address, uint numBytes, Func<DebuggerMemoryMessage, bool> memoryMessageCallback);

        /// <summary>
        /// Reports the current call stack into the given trace. Frames arrive through the AddFrame
        /// overloads, either as source ranges or as source locations, and Finish signals that no
        /// more frames will follow. Readers of the trace should wait for Finish before treating the
        /// list as complete.
        /// </summary>
        void ShowStack(IStackTrace stackTrace);

        /// <summary>
        /// Go to a specific stack frame
        /// </summary>
        DebuggerSourceRangeWithModuleMessage GoToStackFrame(int id, bool getSourceRange);

        /// <summary>
        /// Go to a specific location
        /// </summary>
        void Jump(string file, int line);

        /// <summary>
        /// Adds a watchpoint with the specified id
        /// </summary>
        bool AddWatchpoint(int id, string expression);

        /// <summary>
        /// Removes the watchpoint with the specified id
        /// </summary>
        void ClearWatchpoint(int id);

        /// <summary>
        /// List details about all the watchpoints
        /// </summary>
        IEnumerable<DebuggerViewDetailsMessage> ShowWatchpoints();

        /// <summary>
        /// Change the value of a watchpoint
        /// </summary>
        /// <returns>The assigned value</returns>
        string ChangeWatchpointValue(string expression, string value);

        /// <summary>
        /// Set the value of the memory at the given location
        /// </summary>
        void SetMemory(ulong address, string value);
    }
}
