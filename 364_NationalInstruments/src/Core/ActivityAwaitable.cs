using System;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;

namespace NationalInstruments.Core
{
    /// <summary>
    /// An awaitable for the compiler to return when awaited that does not have a return value. This wraps
    /// a task with an activity manager and priority to allow resource based and priority scheduling for
    /// the awaiter.
    /// </summary>
    public struct ActivityAwaitable : IEquatable<ActivityAwaitable>
    {
        #region Non-Public Members

        /// <summary>
        /// Immutable value type; GetAwaiter builds a new awaiter from these fields each time it is
        /// called.
        /// </summary>
        readonly Task _task;
        readonly bool _forceYield;
        readonly IScheduledActivityManager _activityManager;
        readonly ContinuationContext _continuationContext;
        readonly ActivityResourceAffinities _affinities;
        readonly AsyncTaskPriorityToken _priority;
        /// <summary>
        /// Selects which awaiter kind GetAwaiter builds: standard, late affinity, or
        /// continuation-context specific.
        /// </summary>
        readonly Func<ActivityAwaitable, VoidActivityAwaiter> _createAwaiter;
        readonly string _description;

        private ActivityAwaitable(
            Task task,
            IScheduledActivityManager activityManager,
            ContinuationContext continuationContext,
            ActivityResourceAffinities affinities,
            AsyncTaskPriorityToken priority,
            bool forceYield,
            Func<ActivityAwaitable, VoidActivityAwaiter> createAwaiter,
            [CallerMemberName] string description = "")
        {
            _task = task;
            _continuationContext = continuationContext;
            _priority = priority;
            _affinities = affinities;
            _forceYield = forceYield;
            _activityManager = activityManager;
            _createAwaiter = createAwaiter;
            _description = description;
        }

        /// <summary>
        /// Creates a specialized awaitable for API 1
        /// </summary>
        /// <param name="task">Async task to wait on.</param>
        /// <param name="activityManager">Activity manager used to schedule the awaiter's continuation.</param>
        /// <param name="affinities">Desired affinity for the awaiter's continuation.</param>
        /// <param name="priority"><see cref="AsyncTaskPriority"/> to assign to the awaiter's continuation.</param>
        /// <param name="forceYield">If true, the awaiter's activity affinity callback will always force a yield/scheduling.</param>
        /// <param name="description">Optional - can apply description string to the awaiter for tracing purposes.</param>
        /// <returns>ActivityAwaitable</returns>
        internal static ActivityAwaitable CreateAwaitable(
          Task task,
          IScheduledActivityManager activityManager,
          ActivityResourceAffinities affinities,
          AsyncTaskPriorityToken priority,
          bool forceYield,
          [CallerMemberName] string description = "")
        {
            // No continuation context is passed, so continuations are scheduled through the
            // activity manager with the given affinity and priority.
            return new ActivityAwaitable(task, activityManager, null, affinities, priority, forceYield, CreateAwaiter, description);
        }

        /// <summary>
        /// <para>The context specific awaitable ensures that the continuation is posted to the given continuation context.</para>
        /// </summary>
        /// <param name="task"></param>
        /// <param name="continuationContext"></param>
        /// <param name="description"></param>
        /// <returns></returns>
        internal static ActivityAwaitable CreateContextSpecificAwaitable(Task task, ContinuationContext continuationContext, [CallerMemberName] string description = "")
        {
            // No activity manager is used; the fixed Priority2, no affinity and no forced yield
            // are placeholders because the context awaiter posts to the captured context instead.
            return new ActivityAwaitable(task, null,
                continuationContext, ActivityResourceAffinities.None, AsyncTaskPriority.Priority2, false, CreateSyncContextSpecificAwaiter, description);
        }

        internal static ActivityAwaitable CreateLateAffinityAwaitable(
          Task<ActivityResourceAffinities> task,
          IScheduledActivityManager activityManager,
          AsyncTaskPriorityToken priority,
          bool forceYield,
          [CallerMemberName] string description = "")
        {
            // Affinity starts as None because it is read later from the completed task's result,
            // not from this argument.
            return new ActivityAwaitable(task, activityManager, 
                null, ActivityResourceAffinities.None, priority, forceYield, 
                CreateLateAffinityAwaiter, description);
        }

        static LateAffinityActivityAwaiter CreateLateAffinityAwaiter(ActivityAwaitable awaitable)
        {
            // The awaiter constructor throws ArgumentException unless the task is a Task of
            // ActivityResourceAffinities.
            return new LateAffinityActivityAwaiter(awaitable._task,
              awaitable._activityManager, awaitable._priority, awaitable._forceYield, description: awaitable._description);
        }

        static VoidActivityAwaiter CreateAwaiter(ActivityAwaitable awaitable)
        {
            return new VoidActivityAwaiter(awaitable._task,
              awaitable._activityManager, awaitable._affinities, awaitable._priority, awaitable._forceYield, description: awaitable._description);
        }

        static VoidActivityAwaiter CreateSyncContextSpecificAwaiter(ActivityAwaitable awaitable)
        {
            return new VoidContinueOnContinuationContextActivityAwaiter(awaitable._task,
                awaitable._continuationContext, awaitable._description);
        }

        #endregion

        #region Public Members

        /// <summary>
        /// The method used by the compiler when generating code for <see langword="await"/> statements and expressions.
        /// </summary>
        /// <returns>This instance</returns>
        public VoidActivityAwaiter GetAwaiter()
        {
            return _createAwaiter(this);
        }

        /// <summary>
        /// Determines whether the specified <see cref="ActivityAwaitable"/> is equal to the current <see cref="ActivityAwaitable"/>.
        /// </summary>
        /// <param name="other">Other instance of <see cref="ActivityAwaitable"/> to compare with this type</param>
        /// <returns>True if both the parameter and this type refer to the same awaitable.</returns>
        public bool Equals(ActivityAwaitable other)
        {
            // Task, manager and context are compared by reference, so two awaitables wrapping
            // equal but distinct tasks are not equal.
            return
              ReferenceEquals(other._task, _task) &&
              other._priority == _priority &&
              other._affinities == _affinities &&
              other._forceYield == _forceYield &&
              ReferenceEquals(other._activityManager, _activityManager) &&
              other._createAwaiter == _createAwaiter &&
              other._description == _description &&
              ReferenceEquals(other._continuationContext, _continuationContext);
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to the current <see cref="ActivityAwaitable"/>.
        /// </summary>
        /// <param name="obj">Object to compare with this class instance.</param>
        /// <returns><see langword="true"/> if the specified <see cref="System.Object"/> is equal to the current
        /// <see cref="ActivityAwaitable"/>; otherwise, <see langword="false"/>.</returns>
        public override bool Equals(object obj)
        {
            return obj is ActivityAwaitable && Equals((ActivityAwaitable)obj);
        }

        /// <summary>
        /// Returns a hash code for the current <see cref="ActivityAwaitable"/>.
        /// </summary>
        /// <returns>A hash code for the current <see cref="ActivityAwaitable"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // Throws NullReferenceException if the task or description is null, although Equals
            // accepts those values.
            var ret = HashCodeHelper.CombineHashCodes(
                _task.GetHashCode(),
                _priority.GetHashCode());

            ret = HashCodeHelper.CombineHashCodes(ret, _affinities.GetHashCode());
            ret = HashCodeHelper.CombineHashCodes(ret, _forceYield.GetHashCode());
            ret = HashCodeHelper.CombineHashCodes(ret, _description.GetHashCode());
            ret = HashCodeHelper.CombineHashCodes(ret, _createAwaiter.GetHashCode());
            // Null manager and context are skipped rather than hashed, keeping the result
            // consistent with reference equality on null.
            if (_activityManager != null)
                ret = HashCodeHelper.CombineHashCodes(ret, _activityManager.GetHashCode());
            if (_continuationContext != null)
                ret = HashCodeHelper.CombineHashCodes(ret, _continuationContext.GetHashCode());

            return ret;
        }

        /// <summary>
        /// Determines whether the specified <see cref="ActivityAwaitable"/>s are considered equal.
        /// </summary>
        /// <param name="first">First <see cref="ActivityAwaitable"/> to compare.</param>
        /// <param name="second">Second <see cref="ActivityAwaitable"/> to compare.</param>
        /// <returns><see langword="true"/> if the specified <see cref="ActivityAwaitable"/> is equal to
        /// current <see cref="ActivityAwaitable"/>; otherwise, <see langword="false"/>.</returns>
        public static bool operator ==(ActivityAwaitable first, ActivityAwaitable second)
        {
            return first.Equals(second);
        }

        /// <summary>
        /// Determines whether the specified <see cref="ActivityAwaitable"/>s are not considered equal.
        /// </summary>
        /// <param name="first">First <see cref="ActivityAwaitable"/> to compare.</param>
        /// <param name="second">Second <see cref="ActivityAwaitable"/> to compare.</param>
        /// <returns><see langword="true"/> if the specified <see cref="ActivityAwaitable"/> is not equal to the current
        /// <see cref="ActivityAwaitable"/>; otherwise, <see langword="false"/>.</returns>
        public static bool operator !=(ActivityAwaitable first, ActivityAwaitable second)
        {
            return !first.Equals(second);
        }

        #endregion
    }

    /// <summary>
    /// An awaitable used by the compiler to scheduled the awaiter's continuation when awaiting an task
    /// that returns a value.
    /// </summary>
    /// <typeparam name="T">Type of data that will be returned by <see cref="ActivityAwaiter{T}.GetResult"/></typeparam>
    public struct ActivityAwaitable<T> : IEquatable<ActivityAwaitable<T>>
    {
        private readonly Task _task;
        private readonly Func<ActivityAwaitable<T>, ActivityAwaiter<T>> _createAwaiter;
        private readonly bool _forceYield;
        private readonly IScheduledActivityManager _activityManager;
        private readonly ContinuationContext _continuationContext;
        private readonly ActivityResourceAffinities _affinities;
        private readonly AsyncTaskPriorityToken _priority;
        private readonly string _description;

        private ActivityAwaitable(
            Task task,
            IScheduledActivityManager activityManager,
            ContinuationContext continuationContext,
            ActivityResourceAffinities affinities,
            AsyncTaskPriorityToken priority,
            bool forceYield,
            Func<ActivityAwaitable<T>, ActivityAwaiter<T>> createAwaiter,
            [CallerMemberName] string description = "")
        {
            _createAwaiter = createAwaiter;
            _task = task;
            _continuationContext = continuationContext;
            _priority = priority;
            _affinities = affinities;
            _forceYield = forceYield;
            _activityManager = activityManager;
            _description = description;
        }

        internal static ActivityAwaitable<T> CreateAwaitable(
            Task<T> task,
            IScheduledActivityManager activityManager,
            ActivityResourceAffinities affinities,
            AsyncTaskPriorityToken priority,
            bool forceYield,
            [CallerMemberName] string description = "")
        {
            return new ActivityAwaitable<T>(task, activityManager, null, affinities, priority, forceYield, CreateAwaiter, description);
        }

        /// <summary>
        /// The task result pairs the continuation affinity with the value, and the awaiter reads
        /// each part separately.
        /// </summary>
        internal static ActivityAwaitable<T> CreateLateAffinityAwaitable(
          Task<Tuple<ActivityResourceAffinities, T>> task,
          IScheduledActivityManager activityManager,
          AsyncTaskPriorityToken priority,
          bool forceYield,
          [CallerMemberName] string description = "")
        {
            return new ActivityAwaitable<T>(task, activityManager, null, ActivityResourceAffinities.None, priority, forceYield, CreateLateAffinityAwaiter, description);
        }

        /// <summary>
        /// <para>This ensures that when the continuation is invoked, it will happen on the original synchronization context and task scheduler that were bound when the awaiter was created.</para>
        /// </summary>
        /// <param name="task"></param>
        /// <param name="continuationContext"></param>
        /// <param name="description"></param>
        /// <returns></returns>
        internal static ActivityAwaitable<T> CreateContextSpecificAwaitable(Task task, ContinuationContext continuationContext, [CallerMemberName] string description = "")
        {
            // The task is passed as a plain Task; GetResult in the awaiter casts it to Task of T
            // and throws if it is not one.
            return new ActivityAwaitable<T>(task, null,
                continuationContext, ActivityResourceAffinities.None, AsyncTaskPriority.Priority2, false, CreateSyncContextSpecificAwaiter, description);
        }

        private static ActivityAwaiter<T> CreateAwaiter(ActivityAwaitable<T> awaitable)
        {
            return new ActivityAwaiter<T>(awaitable._task,
              awaitable._activityManager, awaitable._affinities, awaitable._priority, awaitable._forceYield, description: awaitable._description);
        }

        private static ActivityAwaiter<T> CreateLateAffinityAwaiter(ActivityAwaitable<T> awaitable)
        {
            // The constructor throws ArgumentException unless the task returns a Tuple of affinity
            // and T.
            return new LateAffinityActivityAwaiter<T>(awaitable._task,
              awaitable._activityManager, awaitable._priority, awaitable._forceYield, description: awaitable._description);
        }

        private static ActivityAwaiter<T> CreateSyncContextSpecificAwaiter(ActivityAwaitable<T> awaitable)
        {
            return new ContinueOnContinuationContextActivityAwaiter<T>(awaitable._task,
                awaitable._continuationContext, awaitable._description);
        }

        /// <summary>
        /// The method used by the compiler when generating code for <see langword="await"/> statements and expressions.
        /// </summary>
        /// <returns>This instance</returns>
        public ActivityAwaiter<T> GetAwaiter()
        {
            return _createAwaiter(this);
        }

        /// <summary>
        /// Determines whether the specified <see cref="ActivityAwaitable{T}"/> is equal to the current <see cref="ActivityAwaitable{T}"/>.
        /// </summary>
        /// <param name="other">Other instance of <see cref="ActivityAwaitable{T}"/> to compare with this type</param>
        /// <returns>True if both the parameter and this type refer to the same awaitable.</returns>
        public bool Equals(ActivityAwaitable<T> other)
        {
            return
              ReferenceEquals(other._task, _task) &&
              other._priority == _priority &&
              other._affinities == _affinities &&
              other._forceYield == _forceYield &&
              other._createAwaiter == _createAwaiter &&
              ReferenceEquals(other._activityManager, _activityManager) &&
              other._description == _description &&
              ReferenceEquals(other._continuationContext, _continuationContext);
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to the current <see cref="ActivityAwaitable{T}"/>.
        /// </summary>
        /// <param name="obj">Object to compare with this class instance.</param>
        /// <returns><see langword="true"/> if the specified <see cref="System.Object"/> is equal to the current
        /// <see cref="ActivityAwaitable{T}"/>; otherwise, <see langword="false"/>.</returns>
        public override bool Equals(object obj)
        {
            return obj is ActivityAwaitable<T> && Equals((ActivityAwaitable<T>)obj);
        }

        /// <summary>
        /// Returns a hash code for the current <see cref="ActivityAwaitable{T}"/>.
        /// </summary>
        /// <returns>A hash code for the current <see cref="ActivityAwaitable{T}"/>.
        /// </returns>
        public override int GetHashCode()
        {
            int ret = HashCodeHelper.CombineHashCodes(_task.GetHashCode(), _priority.GetHashCode());
            ret = HashCodeHelper.CombineHashCodes(ret, _affinities.GetHashCode());
            ret = HashCodeHelper.CombineHashCodes(ret, _forceYield.GetHashCode());
            ret = HashCodeHelper.CombineHashCodes(ret, _description.GetHashCode());
            ret = HashCodeHelper.CombineHashCodes(ret, _createAwaiter.GetHashCode());
            if (_activityManager != null)
                ret = HashCodeHelper.CombineHashCodes(ret, _activityManager.GetHashCode());
            if(_continuationContext != null)
                ret = HashCodeHelper.CombineHashCodes(ret, _continuationContext.GetHashCode());

            return ret;
        }

        /// <summary>
        /// Determines whether the specified <see cref="ActivityAwaitable{T}"/>s are considered equal.
        /// </summary>
        /// <param name="first">First <see cref="ActivityAwaitable{T}"/> to compare.</param>
        /// <param name="second">Second <see cref="ActivityAwaitable{T}"/> to compare.</param>
        /// <returns><see langword="true"/> if the specified <see cref="ActivityAwaitable{T}"/> is equal to
        /// current <see cref="ActivityAwaitable{T}"/>; otherwise, <see langword="false"/>.</returns>
        public static bool operator ==(ActivityAwaitable<T> first, ActivityAwaitable<T> second)
        {
            return first.Equals(second);
        }

        /// <summary>
        /// Determines whether the specified <see cref="ActivityAwaitable{T}"/>s are not considered equal.
        /// </summary>
        /// <param name="first">First <see cref="ActivityAwaitable{T}"/> to compare.</param>
        /// <param name="second">Second <see cref="ActivityAwaitable{T}"/> to compare.</param>
        /// <returns><see langword="true"/> if the specified <see cref="ActivityAwaitable{T}"/> is not equal to the current
        /// <see cref="ActivityAwaitable{T}"/>; otherwise, <see langword="false"/>.</returns>
        public static bool operator !=(ActivityAwaitable<T> first, ActivityAwaitable<T> second)
        {
            return !first.Equals(second);
        }
    }
}
