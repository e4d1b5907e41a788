using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace NationalInstruments.Core
{
    // The ActivityAwaitable is used to await a task on an activity manager.

    /// <summary>
    /// Allows the task returned by an activity manager to be awaited.
    /// </summary>
    /// <typeparam name="T">The type of the result returned by the task.</typeparam>
    public struct ActivityAwaitable<T> : IEquatable<ActivityAwaitable<T>>
    {
        // It's useful to be able to easily tell whether two awaitables are the same thing.
        // Reference comparisons on the task and scheduler allow us to accurately detect this.
        // Other than that we only need objects that are needed to reconstruct the functionality
        // needed by the awaiter (set in the constructor based on the constructor that was invoked).
        private readonly ActivityResourceAffinities _affinities;
        private readonly IScheduledActivityManager _activityManager;
        private readonly AsyncTaskPriorityToken _priority;
        private readonly bool _forceYield;
        private readonly TaskScheduler _scheduler;
        private readonly Task _task;
        private readonly string _description;
        /// <summary>
        /// Selected by the static factory that built this value, so GetAwaiter returns the awaiter
        /// kind matching that factory without storing a type tag.
        /// </summary>
        private readonly Func<ActivityAwaitable<T>, ActivityAwaiter<T>> _createAwaiter;

        private ActivityAwaitable(Task task,
                                  IScheduledActivityManager activityManager,
                                  TaskScheduler scheduler,
                                  ActivityResourceAffinities affinities,
                                  AsyncTaskPriorityToken priority,
                                  bool forceYield,
                                  Func<ActivityAwaitable<T>, ActivityAwaiter<T>> createAwaiter,
                                  [CallerMemberName]string description = "")
        {
            _scheduler = scheduler;
            _createAwaiter = createAwaiter;
            _task = task;
            _priority = priority;
            _affinities = affinities;
            _forceYield = forceYield;
            _activityManager = activityManager;
            _description = description;
        }

        internal static ActivityAwaitable<T> CreateAwaitable(Task<T> task, IScheduledActivityManager activityManager, ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, bool forceYield, [CallerMemberName]string description = "")
        {
            // The scheduler stays null here; only the scheduler-specific form carries one, and
            // Equals compares it by reference.
            return new ActivityAwaitable<T>(task, activityManager, null, affinities, priority, forceYield, CreateAwaiter, description);
        }

        internal static ActivityAwaitable<T> CreateLateAffinityAwaitable(Task<Tuple<ActivityResourceAffinities, T>> task, IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, bool forceYield, [CallerMemberName]string description = "")
        {
            // Affinity is stored as None because the real affinity is only known once the task
            // yields its tuple; the late awaiter reads it from the result.
            return new ActivityAwaitable<T>(task, activityManager, null, ActivityResourceAffinities.None, priority, forceYield, CreateLateAffinityAwaiter, description);
        }

        internal static ActivityAwaitable<T> CreateSchedulerSpecificAwaitable(Task task, TaskScheduler scheduler, [CallerMemberName]string description = "")
        {
            // No activity manager is passed, so the awaiter built from this must never reach code
            // that uses the activity manager; its own overrides avoid it.
            return new ActivityAwaitable<T>(task, null, scheduler, ActivityResourceAffinities.None, AsyncTaskPriority.Normal, false, CreateSchedulerSpecificAwaiter, description);
        }

        private static ActivityAwaiter<T> CreateAwaiter(ActivityAwaitable<T> awaitable)
        {
            return new ActivityAwaiter<T>(awaitable._task, awaitable._activityManager, awaitable._affinities, awaitable._priority, awaitable._forceYield, awaitable._description);
        }

        private static ActivityAwaiter<T> CreateLateAffinityAwaiter(ActivityAwaitable<T> awaitable)
        {
            return new LateAffinityActivityAwaiter<T>(awaitable._task, awaitable._activityManager, awaitable._priority, awaitable._forceYield, awaitable._description);
        }

        private static ActivityAwaiter<T> CreateSchedulerSpecificAwaiter(ActivityAwaitable<T> awaitable)
        {
            return new ContinueOnSchedulerActivityAwaiter<T>(awaitable._task, awaitable._scheduler, awaitable._description);
        }

        /// <summary>
        /// Gets an awaiter that can be used to await the result of the enclosing task.
        /// </summary>
        public ActivityAwaiter<T> GetAwaiter()
        {
            // A default-constructed struct has a null delegate, so awaiting
            // default(ActivityAwaitable<T>) throws NullReferenceException here.
            return _createAwaiter(this);
        }

        /// <summary>
        /// Equals function for awaitables that returns the same value if the task, priority, affinity, yielding parameter, activity manager and scheduler are all the same.
        /// Thus ActivityAwaitables returned from the currently executing activity manager will be the same.
        /// </summary>
        /// <param name="other">An <see cref="ActivityAwaitable{T}"/> to compare to.</param>
        /// <returns><c>true</c> if both awaitable instances represent the same task and has the same characteristics from an activity perspective.</returns>
        public bool Equals(ActivityAwaitable<T> other)
        {
            // Task, manager and scheduler are compared by reference, so two awaitables over the
            // same task with the same settings are equal even when built separately.
            return ((other._task == _task) && (other._priority == _priority) && (other._affinities == _affinities) && (other._forceYield == _forceYield) && (other._activityManager == _activityManager) && (other._scheduler == _scheduler));
        }

        /// <summary>
        /// Simple equals object override.
        /// </summary>
        /// <param name="obj">Object to check.</param>
        /// <returns><c>true</c> if the objects are the same, <c>false</c> otherwise.</returns>
        public override bool Equals(object obj)
        {
            return ((obj is ActivityAwaitable<T>) && Equals((ActivityAwaitable<T>)obj));
        }

        /// <summary>
        /// Provides a sensible hash code for this type.
        /// </summary>
        /// <returns>A reasonable hashcode for awaitable instances.</returns>
        public override int GetHashCode()
        {
            // Overflow is allowed to wrap; the multiply-and-add mix only needs to be
            // deterministic, not exact.
            unchecked
            {
                int result = 17;

                // _task is dereferenced without a null check, so hashing an awaitable with no task
                // throws even though the manager and scheduler are guarded.
                result = (result * 37) + _task.GetHashCode();
                result = (result * 37) + _priority.GetHashCode();
                result = (result * 37) + _affinities.GetHashCode();
                result = (result * 37) + _forceYield.GetHashCode();
                // Null members are skipped rather than hashed, so a null manager contributes
                // nothing; equal values still hash equally because Equals also requires both sides
                // to be null.
                if (_activityManager != null)
                    result = (result * 37) + _activityManager.GetHashCode();
                if (_scheduler != null)
                    result = (result * 37) + _scheduler.GetHashCode();

                return result;
            }
        }

        /// <summary>
        /// Standard equality equals function, calls Equals.
        /// </summary>
        /// <param name="first">The left hand side of the comparison.</param>
        /// <param name="second">The right hand side of the comparison.</param>
        /// <returns><c>true</c> if the object comparisons indicate true, <c>false</c> otherwise.</returns>
        public static bool operator ==(ActivityAwaitable<T> first, ActivityAwaitable<T> second)
        {
            return first.Equals(second);
        }

        /// <summary>
        /// Standard inequality function, calls Equals.
        /// </summary>
        /// <param name="first">The left hand side of the operator.</param>
        /// <param name="second">The right hand side of the operator.</param>
        /// <returns><c>true</c> if the incoming objects are considered unequal, <c>false</c> otherwise.</returns>
        public static bool operator !=(ActivityAwaitable<T> first, ActivityAwaitable<T> second)
        {
            return !first.Equals(second);
        }
    }
}
