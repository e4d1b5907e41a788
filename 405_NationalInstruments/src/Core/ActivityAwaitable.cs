using System;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;

namespace NationalInstruments.Core
{
    /// <summary>
    /// This structure allows a task to be awaitable with Scheduled Activity the continuation of which
    /// will be scheduled with the scheduled activity manager. This alleviates the need for the user
    /// to have to guess at what thread they need to be on to continue their work after awaiting
    /// </summary>
    public struct ActivityAwaitable : IEquatable<ActivityAwaitable>
    {
        private readonly Task _task;
        private readonly bool _forceYield;
        private readonly IScheduledActivityManager _activityManager;
        private readonly TaskScheduler _scheduler;
        private readonly ActivityResourceAffinities _affinities;
        private readonly AsyncTaskPriorityToken _priority;
        /// <summary>
        /// Chooses the awaiter kind, so one struct covers the plain, scheduler-specific and
        /// late-affinity forms.
        /// </summary>
        private readonly Func<ActivityAwaitable, VoidActivityAwaiter> _createAwaiter;
        private readonly string _description;

        private ActivityAwaitable(
            Task task,
            IScheduledActivityManager activityManager,
            TaskScheduler scheduler,
            ActivityResourceAffinities affinities,
            AsyncTaskPriorityToken priority,
            bool forceYield, Func<ActivityAwaitable, VoidActivityAwaiter> createAwaiter,
            [CallerMemberName]string description = "")
        {
            _task = task;
            _scheduler = scheduler;
            _priority = priority;
            _affinities = affinities;
            _forceYield = forceYield;
            _activityManager = activityManager;
            _createAwaiter = createAwaiter;
            _description = description;
        }

        internal static ActivityAwaitable CreateAwaitable(
            Task task,
            IScheduledActivityManager activityManager,
            ActivityResourceAffinities affinities,
            AsyncTaskPriorityToken priority,
            bool forceYield,
            [CallerMemberName]string description = "")
        {
            // No scheduler is stored; the continuation goes through the activity manager.
            return new ActivityAwaitable(task, activityManager, null, affinities, priority, forceYield, CreateAwaiter, description);
        }

        internal static ActivityAwaitable CreateSchedulerSpecificAwaitable(
            Task task,
            TaskScheduler scheduler,
            [CallerMemberName]string description = "")
        {
            // No manager is used here, so the affinity and priority are fixed placeholders, not
            // caller choices.
            return new ActivityAwaitable(task, null, scheduler, ActivityResourceAffinities.None, AsyncTaskPriority.High, false, CreateSchedulerSpecificAwaiter, description);
        }

        internal static ActivityAwaitable CreateLateAffinityAwaitable(
            Task<ActivityResourceAffinities> task, IScheduledActivityManager activityManager,
            AsyncTaskPriorityToken priority, bool forceYield,
            [CallerMemberName]string description = "")
        {
            // Affinity is None here because the awaited task produces the affinity when it
            // completes.
            return new ActivityAwaitable(task, activityManager, null, ActivityResourceAffinities.None, priority, forceYield, CreateLateAffinityAwaiter, description);
        }

        private static LateAffinityActivityAwaiter CreateLateAffinityAwaiter(ActivityAwaitable awaitable)
        {
            // The affinity field is ignored; the late-affinity awaiter reads it from the task's
            // result.
            return new LateAffinityActivityAwaiter(awaitable._task, awaitable._activityManager, awaitable._priority, awaitable._forceYield, awaitable._description);
        }

        private static VoidActivityAwaiter CreateAwaiter(ActivityAwaitable awaitable)
        {
            return new VoidActivityAwaiter(awaitable._task, awaitable._activityManager, awaitable._affinities, awaitable._priority, awaitable._forceYield, awaitable._description);
        }

        private static VoidActivityAwaiter CreateSchedulerSpecificAwaiter(ActivityAwaitable awaitable)
        {
            return new VoidContinueOnSchedulerActivityAwaiter(awaitable._task, awaitable._scheduler, awaitable._description);
        }

        /// <summary>
        /// Returns the awaiter we want to schedule the continuation of the task with
        /// </summary>
        /// <returns>A forward continuation awaiter that will schedule the remainder of the activity</returns>
        public VoidActivityAwaiter GetAwaiter()
        {
            // Each call builds a new awaiter from the stored fields, so the struct may be awaited
            // more than once.
            return _createAwaiter(this);
        }

        #region IEquatable Implementation

        /// <summary>Determines whether two ActivityAwaitable instances are equal</summary>
        public bool Equals(ActivityAwaitable other)
        {
            // The description and the creation delegate are left out, so awaitables differing only
            // there compare equal.
            return ReferenceEquals(other._task, _task)
                && other._priority == _priority
                && other._affinities == _affinities
                && other._forceYield == _forceYield
                && ReferenceEquals(other._activityManager, _activityManager)
                && ReferenceEquals(other._scheduler, _scheduler);
        }

        /// <summary>Determines whether an object and the ActivityAwaitable instance are equal</summary>
        public override bool Equals(object obj)
        {
            return (obj is ActivityAwaitable)
               && Equals((ActivityAwaitable) obj);
        }

        /// <summary>Calculates the hash code for this object</summary>
        public override int GetHashCode()
        {
            int hash = 17;
            // Throws if the task is null; the factories here always pass the caller's task
            // through.
            hash = hash * 37 + _task.GetHashCode();
            hash = hash * 37 + _priority.GetHashCode();
            hash = hash * 37 + _affinities.GetHashCode();
            hash = hash * 37 + _forceYield.GetHashCode();
            if (_activityManager != null)
            {
                hash = hash * 37 + _activityManager.GetHashCode();
            }
            if (_scheduler != null)
            {
                hash = hash * 37 + _scheduler.GetHashCode();
            }
            return hash;
        }

        /// <summary>Determines whether two ActivityAwaitable instances are equal</summary>
        public static bool operator ==(ActivityAwaitable first, ActivityAwaitable second)
        {
            return first.Equals(second);
        }

        /// <summary>Determines whether two ActivityAwaitable instances are note equal</summary>
        public static bool operator !=(ActivityAwaitable first, ActivityAwaitable second)
        {
            return !first.Equals(second);
        }

        #endregion
    }
}
