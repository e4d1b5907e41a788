using System;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Represents a compile thread that is not owned by the CompileThreadStateManager. These instances will not
    /// be counted as compiling when asking the CompileThreadStateManager if anything is compiling. They will not
    /// block the completion source you get back when calling CompileThreadStateManager.WaitForCompileFinishedAsync().
    /// </summary>
    public sealed class ForkedCompileThreadState : CompileThreadState, IDisposable
    {
        internal ForkedCompileThreadState(CompileThreadState forkedFrom)
            : base(forkedFrom)
        {
        }

        /// <summary>
        /// Should be disposed at the end of using the thread state.
        /// </summary>
        public void Dispose()
        {
            // Unregistering removes this fork from the manager's set of compile threads.
            CompileThreadStateManager.UnregisterCompileThread(this);
        }
    }
}
