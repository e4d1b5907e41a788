using System;
using System.Diagnostics;
using System.Threading.Tasks;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Single-use awaitable object for invoking Action.
    /// </summary>
    [DebuggerStepThrough]
    public sealed class AwaitableAction
    {
        /// <summary>
        /// SetResult throws InvalidOperationException on a second call, so Action may be invoked
        /// only once; continuations may run inline on the thread that calls Action.
        /// </summary>
        private readonly TaskCompletionSource<bool> _source = new TaskCompletionSource<bool>();

        /// <summary>
        /// Task that completes when <see cref="AwaitableAction.Action"/>
        /// is invoked
        /// </summary>
        public Task Task => _source.Task;

        /// <summary>
        /// Completes the task returned by <see cref="Task"/>
        /// </summary>
        public void Action() => _source.SetResult(true);
    }
}
