using System;
using System.Threading;

namespace NationalInstruments.Core
{
    /// <summary>
    /// An <see cref="ScheduledActivity"/> which can be executed by the <see cref="ScheduledActivityManager"/>.
    /// </summary>
    public class BasicActivity<TResult> : ScheduledActivity<TResult>
    {
        private readonly Func<CancellationToken, TResult> _func;

        /// <summary>
        /// Initializes a new instance of the <see cref="BasicActivity{TResult}"/> class.
        /// </summary>
        /// <param name="affinities">The affinities.</param>
        /// <param name="priority">The priority.</param>
        /// <param name="description">The description.</param>
        /// <param name="func">The func.</param>
        public BasicActivity(ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, string description,
            Func<TResult> func)
            : this(affinities, priority, CancellationToken.None, description, token => func())
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="BasicActivity{TResult}"/> class.
        /// </summary>
        /// <param name="affinities">The affinities.</param>
        /// <param name="priority">The priority.</param>
        /// <param name="description">The description.</param>
        /// <param name="func">The func.</param>
        public BasicActivity(ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, string description,
            Func<CancellationToken, TResult> func)
            : this(affinities, priority, CancellationToken.None, description, func)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="BasicActivity{TResult}"/> class.
        /// </summary>
        /// <param name="affinities">The affinities.</param>
        /// <param name="priority">The priority.</param>
        /// <param name="cancellationToken">The cancel.</param>
        /// <param name="description">The description.</param>
        /// <param name="func">The func.</param>
        public BasicActivity(ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority,
            CancellationToken cancellationToken, string description, Func<TResult> func)
            : this(affinities, priority, cancellationToken, description, token => func())
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="BasicActivity{TResult}"/> class.
        /// </summary>
        /// <param name="affinities">The affinities.</param>
        /// <param name="priority">The priority.</param>
        /// <param name="cancellationToken">The cancel.</param>
        /// <param name="description">The description.</param>
        /// <param name="func">The func.</param>
        public BasicActivity(ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, 
            CancellationToken cancellationToken, string description, Func<CancellationToken, TResult> func)
            : base(affinities, priority, cancellationToken, description)
        {
            _func = func;
        }

        /// <inheritdoc/>
        protected override ActivityResult<TResult> OnGetResult()
        {
            // The activity's own token is passed to the function, so the token-less overloads
            // simply ignore it.
            return new ActivityResult<TResult>(_func(CancellationToken));
        }
    }
}
