using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// This is the newly recommended way for cancelables to create activities as long as the cancelable calls
    /// CancelOtherActivities in the IsBusyChanged handler.
    /// CancelOtherActivities must be called in IsBusyChanged as it is deep within the work of pushing down new
    /// property values and may or may not cause CancelingChanged to be pushed by then.
    /// </summary>
    public class BasicActivityWithCancel : BasicActivity
    {
        /// <summary>
        /// The action receives false on a normal run and true after cancellation. The same delegate
        /// serves both paths.
        /// </summary>
        private readonly Action<bool> _action;
        private readonly Action _cancelingAction;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="affinities">The resource affinities for this activity.</param>
        /// <param name="priority">The priority for this activity.</param>
        /// <param name="description">Description of this activity.</param>
        /// <param name="isValid">Method used to determin if the activity is valid.</param>
        /// <param name="action">Funtion to be executed when this activity is run.</param>
        public BasicActivityWithCancel(ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, string description, Func<bool> isValid, Action<bool> action) :
            base(affinities, priority, description, isValid, () => action(false))
        {
            // The first constructor has no cancelling callback, so OnCancelling does only the base
            // work.
            _action = action;
            _cancelingAction = null;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="affinities">The resource affinities for this activity.</param>
        /// <param name="priority">The priority for this activity.</param>
        /// <param name="description">Description of this activity.</param>
        /// <param name="isValid">Method used to determin if the activity is valid.</param>
        /// <param name="action">Funtion to be executed when this activity is run.</param>
        /// <param name="cancelingAction">Callback executed when cancel is called.</param>
        public BasicActivityWithCancel(ActivityResourceAffinities affinities, AsyncTaskPriority priority, string description, Func<bool> isValid, Action<bool> action, Action cancelingAction) :
            base(affinities, priority, description, isValid, () => action(false))
        {
            _cancelingAction = cancelingAction;
            _action = action;
        }

        /// <summary>
        /// Lifecycle method called on the activity when the activity is cancelled.
        /// </summary>
        protected override void OnCancelling()
        {
            base.OnCancelling();

            // The cancelling callback runs after the base lifecycle step and is skipped when it is
            // null.
            _cancelingAction?.Invoke();
        }

        /// <summary>
        /// Lifecycle method called on the activity when the activity has cancelled.
        /// </summary>
        protected override void OnCancelled()
        {
            base.OnCancelled();

            // This runs the action again with true, letting it clean up once cancellation has
            // completed. It runs after the base OnCancelled.
            _action(true);
        }
    }
}
