namespace NationalInstruments.Core
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;

    /// <summary>
    /// Provides a basic implementation of <see cref="ScheduledActivity"/>, which takes an atomic task as a delegate that
    /// can be queued to asynchronously to be called by a scheduler. The BasicActivity class does not prevent
    /// cancellation or potentially long-running blocking work. Activities that need those abilities or activties with
    /// arguments should inherit from or use ScheduledActivity.
    /// </summary>
    /// <remarks> This class is simple to use, but allocates a delegate for the lambda everytime a BasicActivity
    /// object is created. This is unavoidable for this class. If you wish to avoid this allocation you must
    /// make your own class that inherits from ScheduledActivity.</remarks>
    public class BasicAsyncActivity: ScheduledActivity
    {
        /// <summary>
        /// Make a new activity
        /// </summary>
        public BasicAsyncActivity(ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, string description, Func<Task> func) : base(affinities, priority, description)
        {
            // The delegate runs each time the scheduler calls OnDoWorkAsync.
            _func = func;
        }

        /// <inheritdoc />
        protected override async Task<bool> OnDoWorkAsync()
        {
            // Any exception from the delegate propagates out of the activity instead of being
            // turned into a false result.
            await _func();
            return true;
        }

        /// <inheritdoc />
        public override bool IsValid() => true;

        private readonly Func<Task> _func;
    }
}
