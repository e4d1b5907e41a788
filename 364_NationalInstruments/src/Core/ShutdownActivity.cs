using NationalInstruments.Core;
using System;
using System.Threading.Tasks;

namespace NationalInstruments.Core
{
    /// <summary>
    /// An activity that will block the caller until all previous activities complete when scheduled.
    /// It can be used to perform synchronous or long-running tasks such as writing to a file.
    /// It allows you to block the caller until all other queued activities complete when scheduled.
    /// </summary>
    /// <remarks>
    /// Be aware that attempting to <see cref="Dispatcher.Schedule(ScheduledActivity)"/> this class
    /// from the same synchronization context that started the scheduler will lead to a deadlock.
    /// </remarks>
    public sealed class ShutdownActivity : ScheduledActivity
    {
        /// <summary>
        /// The action passed to the constructor.
        /// </summary>
        private readonly Func<Task> _shutdownWork;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="action">The action to execute in the scheduler when the activity is scheduled</param>
        /// <param name="description">The name that gives humans an idea of what kind of activity this is.</param>
        public ShutdownActivity(Action action, [System.Runtime.CompilerServices.CallerMemberName] string? description = null)
            : this(action, ActivityResourceAffinities.None, description)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="asyncAction">The asynchronous action to execute in the scheduler when the activity is scheduled</param>
        /// <param name="description">The name that gives humans an idea of what kind of activity this is.</param>
        public ShutdownActivity(Func<Task> asyncAction, [System.Runtime.CompilerServices.CallerMemberName] string? description = null)
            : this(asyncAction, ActivityResourceAffinities.None, description)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="action">The action to execute in the scheduler when the activity is scheduled</param>
        /// <param name="affinities">Optional resource affinities</param>
        /// <param name="description">The name that gives humans an idea of what kind of activity this is.</param>
        public ShutdownActivity(Action action, ActivityResourceAffinities affinities, [System.Runtime.CompilerServices.CallerMemberName] string? description = null)
            : this(ToFuncOfTask(action), affinities, description)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="asyncAction">The asynchronous action to execute in the scheduler when the activity is scheduled</param>
        /// <param name="affinities">Optional resource affinities</param>
        /// <param name="description">The name that gives humans an idea of what kind of activity this is.</param>
        public ShutdownActivity(Func<Task> asyncAction, ActivityResourceAffinities affinities, [System.Runtime.CompilerServices.CallerMemberName] string? description = null)
            : base(affinities, AsyncTaskPriority.WorkerNormal, description)
        {
            // All constructors end here; synchronous actions were wrapped so this one delegate
            // type is kept, and the priority is always WorkerNormal.
            _shutdownWork = asyncAction;
        }

        /// <inheritdoc/>
        protected override async Task<bool> OnDoWorkAsync()
        {
            // The work waits on the activity's cancellation wait handle before it runs; the
            // shutdown work only starts once that handle is signaled.
            await CancellationToken.WaitHandle;
            // Exceptions thrown by the shutdown work propagate to the scheduler.
            await _shutdownWork();
            return true;
        }

        /// <inheritdoc/>
        public override bool IsValid() => true;

        /// <summary>
        /// Wraps a synchronous action as a delegate that runs it inline and then returns a
        /// completed task.
        /// </summary>
        private static Func<Task> ToFuncOfTask(Action action)
        {
            return () =>
            {
                action();
                return Task.CompletedTask;
            };
        }
    }
}
