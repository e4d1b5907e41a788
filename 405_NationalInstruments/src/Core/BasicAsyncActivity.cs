using System;
using System.Threading;
using System.Threading.Tasks;

namespace NationalInstruments.Core
{
    /// <summary>
    /// An asynchronous <see cref="ScheduledActivity"/> which can be executed by the <see cref="ScheduledActivityManager"/>.
    /// </summary>
    public class BasicAsyncActivity<TResult> : ScheduledActivity<TResult>
    {
        private readonly Func<CancellationToken, Task<TResult>> _func;

        /// <summary>
        /// Initializes a new instance of the <see cref="BasicAsyncActivity{TResult}"/> class.
        /// </summary>
        /// <param name="affinities">The affinities.</param>
        /// <param name="priority">The priority.</param>
        /// <param name="description">The description.</param>
        /// <param name="func">The func.</param>
        public BasicAsyncActivity(ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, string description,
            Func<Task<TResult>> func)
            : this(affinities, priority, CancellationToken.None, description, token => func())
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="BasicAsyncActivity{TResult}"/> class.
        /// </summary>
        /// <param name="affinities">The affinities.</param>
        /// <param name="priority">The priority.</param>
        /// <param name="description">The description.</param>
        /// <param name="func">The func.</param>
        public BasicAsyncActivity(ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, string description,
            Func<CancellationToken, Task<TResult>> func)
            : this(affinities, priority, CancellationToken.None, description, func)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="BasicAsyncActivity{TResult}"/> class.
        /// </summary>
        /// <param name="affinities">The affinities.</param>
        /// <param name="priority">The priority.</param>
        /// <param name="cancellationToken">The cancel.</param>
        /// <param name="description">The description.</param>
        /// <param name="func">The func.</param>
        public BasicAsyncActivity(ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority,
            CancellationToken cancellationToken, string description, Func<Task<TResult>> func)
            : this(affinities, priority, cancellationToken, description, token => func())
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="BasicAsyncActivity{TResult}"/> class.
        /// </summary>
        /// <param name="affinities">The affinities.</param>
        /// <param name="priority">The priority.</param>
        /// <param name="cancellationToken">The cancel.</param>
        /// <param name="description">The description.</param>
        /// <param name="func">The func.</param>
        public BasicAsyncActivity(ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority,
            CancellationToken cancellationToken, string description, Func<CancellationToken, Task<TResult>> func)
            : base(affinities, priority, cancellationToken, description)
        {
            _func = func;
        }

        /// <inheritdoc/>
        protected override async Task<ActivityResult<TResult>> OnGetResultAsync()
        {
            // Awaiting the task here lets a fault or cancellation in the task propagate out of
            // OnGetResultAsync.
            var result = await _func(CancellationToken);
            // A result is always marked complete once the task finishes, even when the value is
            // default(TResult).
            return new ActivityResult<TResult>(result);
        }
    }
}
