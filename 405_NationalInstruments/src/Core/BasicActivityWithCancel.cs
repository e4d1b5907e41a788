using System;
namespace NationalInstruments.Core
{
    /// <summary>
    /// Implementation of an <see cref="Activity"/> that takes an extra action to run when the <see cref="Activity"/> is cancelled. The
    ///  <see cref="Activity"/> is completed with a cancelled value.  This is useful for tracking the global state of the activities ran by the <see cref="ActivityExecutor"/>.
    /// </summary>
    public class BasicActivityWithCancel : BasicActivity
    {
        /// <summary>
        /// Kept so OnCancelled can call the same delegate with true, telling it the run ended by
        /// cancellation.
        /// </summary>
        private readonly Action<bool> _action;
        private readonly Action _cancelingAction;

        /// <summary>
        /// Constructs a new instance of the <see cref="BasicActivityWithCancel"/> class.
        /// </summary>
        /// <param name="affinities">A <see cref="ActivityResourceAffinities"/> flags providing resource level affinities.</param>
        /// <param name="priority">An <see cref="AsyncTaskPriorityToken"/> indicating current priority of this <see cref="Activity"/>.</param>
        /// <param name="description">The <see cref="string"/> describing this <see cref="Activity"/>.</param>
        /// <param name="isValid">A <see cref="Func{TResult}"/> called from <see cref="BasicActivityWithCancel.IsValid"/> to determine if this is valid and runnable.</param>
        /// <param name="action">A <see cref="Action"/> called from the <see cref="Activity.DoWork()"/> method.</param>
        public BasicActivityWithCancel(ActivityResourceAffinities affinities,
            AsyncTaskPriorityToken priority,
            string description,
            Func<bool> isValid,
            Action<bool> action)
            : base(affinities,
            priority,
            description,
            isValid,
            () => action(false))
        {
            // DoWork calls action(false) through the base class, and OnCancelled calls
            // action(true), so the delegate may run once for each outcome.
            _action = action;
            _cancelingAction = null;
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="BasicActivityWithCancel"/> class.
        /// </summary>
        /// <param name="affinities">A <see cref="ActivityResourceAffinities"/> flags providing resource level affinities.</param>
        /// <param name="priority">An <see cref="AsyncTaskPriority"/> indicating current priority of this <see cref="Activity"/>.</param>
        /// <param name="description">The <see cref="string"/> describing this <see cref="Activity"/>.</param>
        /// <param name="isValid">A <see cref="Func{TResult}"/> called from <see cref="BasicActivityWithCancel.IsValid"/> to determine if this is valid and runnable.</param>
        /// <param name="action">A <see cref="Action"/> called from the <see cref="Activity.DoWork()"/> method.</param>
        /// <param name="cancelingAction">A <see cref="Action"/> to be called when the <see cref="Activity"/> is cancelling.</param>
        public BasicActivityWithCancel(ActivityResourceAffinities affinities,
            AsyncTaskPriority priority,
            string description,
            Func<bool> isValid,
            Action<bool> action,
            Action cancelingAction)
            : base(affinities,
            priority,
            description,
            isValid,
            () => action(false))
        {
            _cancelingAction = cancelingAction;
            _action = action;
        }

        /// <summary>
        /// Method called when waiting on completion within an activity's Stop method.
        /// </summary>
        protected override void OnCancelling()
        {
            // The base cancelling logic runs first, before the optional extra action.
            base.OnCancelling();

            if (_cancelingAction != null)
            {
                _cancelingAction();
            }
        }

        /// <summary>
        /// Method called when cancelled,
        /// </summary>
        protected override void OnCancelled()
        {
            base.OnCancelled();
            // Called after the base cancelled handling; with this the delegate learns the activity
            // ended through cancellation, not completion.
            _action(true);
        }
    }
}
