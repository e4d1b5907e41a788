using System;
using System.Collections.Generic;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;

namespace NationalInstruments.LabVIEW.ExecutionFramework
{
    /// <summary>
    /// Contains the context used for an execution thread.
    /// </summary>
    /// <remarks>
    /// This object is not thread-safe.  It should only be accessed from a single thread.
    /// </remarks>
    internal class ExecutionContext
    {
        private RunContext _runContext;
        private Stack<IDataContext> _callStack;

        /// <summary>
        /// Adopts a call stack and run context passed from a parent thread, so nested calls link
        /// back to their true parent.
        /// </summary>
        internal void InitNestedCall(Stack<IDataContext> callStack, RunContext runContext)
        {
            _callStack = callStack;
            _runContext = runContext;
        }

        internal IDataContext InitRun(RunContext runContext)
        {
            _runContext = runContext;
            DoingRun = true;
            return runContext.TopLevelDataContext;
        }

        internal ExecutionContext() : this(new Stack<IDataContext>())
        {

        }

        internal ExecutionContext(Stack<IDataContext> callStack)
        {
            _callStack = callStack;
            _runContext = null;
            DoingRun = false;
        }

        /// <summary>
        /// Cleanup after a callback is done
        /// </summary>
        internal void Clear()
        {
            _callStack.Clear();
            _runContext = null;
            DoingRun = false;
        }

        /// <summary>
        /// Get the RunContext for this thread.
        /// </summary>
        /// <remarks>Will be null if not in a run</remarks>
        internal RunContext RunContext
        {
            get { return _runContext; }
        }

        /// <summary>
        /// Whether this thread is a run
        /// </summary>
        /// <remarks>
        /// Set to false as soon as a non-toplevel 'context' is set.
        /// </remarks>
        internal bool DoingRun
        {
            get;
            private set;
        }

        /// <summary>
        /// Called by data contexts when their methods are called
        /// </summary>
        /// <param name="dataContext"></param>
        public void PushCall(IDataContext dataContext)
        {
            // Any pushed call ends the top-level run state, as the DoingRun remarks describe.
            DoingRun = false;
            if (_runContext == null)
            {
                // The first call on a thread without a run context makes it the top level of a new
                // RunContext.
                _runContext = new RunContext(dataContext);
            }
            _callStack.Push(dataContext);
        }

        /// <summary>
        /// Called by data contexts when they are completed
        /// </summary>
        /// <param name="dataContext"></param>
        public void PopCall(IDataContext dataContext)
        {
            // Pop must match the push; a mismatch throws, and popping an empty stack throws from
            // Stack itself.
            if (!ReferenceEquals(dataContext, _callStack.Pop()))
            {
                throw new ExecutionException("Calls returned out of order");
            }
        }

        /// <summary>
        /// Get the array of data contexts that represent the call chain
        /// </summary>
        /// <returns></returns>
        public IDataContext[] GetCallStack()
        {
            // Stack.ToArray returns the most recent call first.
            return _callStack.ToArray();
        }

        /// <summary>
        /// Return a duplicate of the current call stack
        /// </summary>
        /// <remarks>
        /// Can be passed to other threads to allow nested calls back to their true parent.
        /// </remarks>
        /// <returns>Duplicate call stack</returns>
        public Stack<IDataContext> DuplicateCallStack()
        {
            Stack<IDataContext> duplicateStack = new Stack<IDataContext>(_callStack.Count);
            // ToArray lists top first, so pushing in reverse rebuilds the same order; for example
            // stack top C, B, A gives array [C,B,A], pushes A,B,C.
            IDataContext[] contexts = _callStack.ToArray();
            //Reverse order
            for (int index = contexts.Length - 1; index >= 0; index--)
            {
                duplicateStack.Push(contexts[index]);
            }
            return duplicateStack;
        }
    }
}
