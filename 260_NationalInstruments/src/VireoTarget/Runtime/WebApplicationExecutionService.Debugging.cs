using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.VireoTarget.Runtime
{
    // Written new: the other piece of this partial class, which no part holds. A web application runs in the browser, where
    // no debugger attaches: the web target's run command never offers debugging (its CanDebug is false), so a run with
    // debugging is refused and there is never one to abort; no debug event reaches a document.
    internal partial class WebApplicationExecutionService
    {
        private readonly HashSet<Func<Task>> _aboutToAbortCallbacks = new HashSet<Func<Task>>();

        /// <summary>
        /// A web application is not run with debugging: refused.
        /// </summary>
        public Task BeginRunWithDebuggingAsync(CompileCancellationToken compileCancellationToken)
        {
            throw new NotSupportedException("A web application runs in the browser and is not debugged.");
        }

        /// <summary>
        /// No run with debugging is ever under way: nothing to abort.
        /// </summary>
        public Task AbortRunWithDebuggingAsync() => Task.CompletedTask;

        /// <summary>
        /// Registers a callback to be told before a run with debugging is aborted (a set: registering twice does nothing).
        /// </summary>
        public void RegisterAboutToAbortCallback(Func<Task> callback)
        {
            lock (_aboutToAbortCallbacks)
            {
                _aboutToAbortCallbacks.Add(callback);
            }
        }

        /// <summary>
        /// Unregisters a callback registered by <see cref="RegisterAboutToAbortCallback"/>.
        /// </summary>
        public void UnregisterAboutToAbortCallback(Func<Task> callback)
        {
            lock (_aboutToAbortCallbacks)
            {
                _aboutToAbortCallbacks.Remove(callback);
            }
        }

        /// <summary>
        /// The web runtime in the browser sends no debug events to the editor's documents.
        /// </summary>
        protected override void AssureDocumentListeningToDebugEvents(IDebuggableFunction debuggable)
        {
        }
    }
}
