using System;
using System.Threading;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Basic implementation of an <see cref="Activity"/>. This allows users to quickly create a <see cref="Activity"/>
    /// because they don't have to write a new class with all the necessary methods to implement.
    /// </summary>
    public class BasicActivity : BasicFuncActivity
    {
        /// <summary>
        /// Constructs a new instance of the <see cref="BasicActivity"/> class.
        /// </summary>
        /// <param name="affinities">A <see cref="ActivityResourceAffinities"/> flags providing resource level affinities.</param>
        /// <param name="priority">An <see cref="AsyncTaskPriorityToken"/> indicating current priority of this <see cref="Activity"/>.</param>
        /// <param name="description">The <see cref="string"/> describing this <see cref="Activity"/>.</param>
        /// <param name="isValid">A <see cref="Func{TResult}"/> called from <see cref="Activity.IsValid"/> to determine if this is valid and runnable.</param>
        /// <param name="action">A <see cref="Action"/> called from the <see cref="Activity.DoWork()"/> method.</param>
        public BasicActivity(ActivityResourceAffinities affinities,
            AsyncTaskPriorityToken priority,
            string description,
            Func<bool> isValid,
            Action action)
            : base(affinities,
                priority,
                CancellationToken.None,
                description,
                isValid,
                _ =>
                {
                    // A plain action has no completion result, so it always reports done after one
                    // call; the activity never reschedules itself to run again.
                    action();
                    return true;
                })
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="BasicActivity"/> class.
        /// </summary>
        /// <param name="affinities">A <see cref="ActivityResourceAffinities"/> flags providing resource level affinities.</param>
        /// <param name="priority">An <see cref="AsyncTaskPriorityToken"/> indicating current priority of this <see cref="Activity"/>.</param>
        /// <param name="description">The <see cref="string"/> describing this <see cref="Activity"/>.</param>
        /// <param name="isValid">A <see cref="Func{TResult}"/> called from <see cref="Activity.IsValid"/> to determine if this is valid and runnable.</param>
        /// <param name="action">An <see cref="Action"/> called from the <see cref="Activity.DoWork()"/> method and marshaled by the <see cref="CancellationToken"/>.</param>
        public BasicActivity(ActivityResourceAffinities affinities,
            AsyncTaskPriorityToken priority,
            string description,
            Func<bool> isValid,
            Action<CancellationToken> action)
            : base(affinities,
                priority,
                CancellationToken.None,
                description,
                isValid,
                cancellationToken =>
                {
                    // The token passed here is the activity's own CancellationToken, which for
                    // this overload comes from CancellationToken.None, so it can never be
                    // signalled.
                    action(cancellationToken);
                    return true;
                })
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="BasicActivity"/> class.
        /// </summary>
        /// <param name="affinities">A <see cref="ActivityResourceAffinities"/> flags providing resource level affinities.</param>
        /// <param name="priority">An <see cref="AsyncTaskPriorityToken"/> indicating current priority of this <see cref="Activity"/>.</param>
        /// <param name="cancellationToken">A <see cref="CancellationToken"/> associated with this <see cref="Activity"/>.</param>
        /// <param name="description">The <see cref="string"/> describing this <see cref="Activity"/>.</param>
        /// <param name="isValid">A <see cref="Func{TResult}"/> called from <see cref="Activity.IsValid"/> to determine if this is valid and runnable.</param>
        /// <param name="action">A <see cref="Action"/> called from the <see cref="Activity.DoWork()"/> method.</param>
        public BasicActivity(ActivityResourceAffinities affinities,
            AsyncTaskPriorityToken priority,
            CancellationToken cancellationToken,
            string description,
            Func<bool> isValid,
            Action action)
            : base(affinities,
                priority,
                cancellationToken,
                description,
                isValid,
                _ =>
                {
                    // The associated cancellation token is kept by the base class but never
                    // reaches this action, so the action cannot observe cancellation itself.
                    action();
                    return true;
                })
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="BasicActivity"/> class.
        /// </summary>
        /// <param name="affinities">A <see cref="ActivityResourceAffinities"/> flags providing resource level affinities.</param>
        /// <param name="priority">An <see cref="AsyncTaskPriorityToken"/> indicating current priority of this <see cref="Activity"/>.</param>
        /// <param name="cancellationToken">A <see cref="CancellationToken"/> associated with this <see cref="Activity"/>.</param>
        /// <param name="description">The <see cref="string"/> describing this <see cref="Activity"/>.</param>
        /// <param name="isValid">A <see cref="Func{TResult}"/> called from <see cref="Activity.IsValid"/> to determine if this is valid and runnable.</param>
        /// <param name="action">A <see cref="Action{CancellationToken}"/> to be called by specifying a callback to indicate
        /// if the activity was canceled and if the activity should be aborted.</param>
        public BasicActivity(ActivityResourceAffinities affinities,
            AsyncTaskPriorityToken priority,
            CancellationToken cancellationToken,
            string description,
            Func<bool> isValid,
            Action<CancellationToken> action)
            : base(affinities,
                priority,
                cancellationToken,
                description,
                isValid,
                token =>
                {
                    // Returning true after the action makes every BasicActivity finish in a single
                    // DoWork call, whatever the token state.
                    action(token);
                    return true;
                })
        {
        }
    }
}
