using System;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using NationalInstruments.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.Core
{
    /// <summary>
    /// A collection of helper methods that simplify enqueuing activities
    /// </summary>
    public static class ActivityHelpers
    {
        /// <summary>
        /// Convert a Task (such as the return value of a startup routine) into a continuation method
        /// that will enqueue activities with the specified resource affinities.
        /// Completion of the Task will not guarantee that the resource affinities are later available, so be sure to
        /// avoid creating a tight busy wait loop here.
        /// </summary>
        /// <param name="task">The Task to await for before proceeding with the activity</param>
        /// <param name="activityManager">The ActivityManager that is managing activities</param>
        /// <param name="affinities">The thread affinities used by the routine after continuation</param>
        /// <param name="priority">The initial activity priority</param>
        /// <param name="options">Used to indicate whether a yield is required (sometimes truly needed when priorities are being changed)</param>
        /// <param name="description">A string that describes what this routine is doing for debugging</param>
        /// <returns>An await awaitable</returns>
        /// <example>
        /// <![CDATA[
        /// Task ittTask = Task.Factory.StartNew(() =>
        /// {
        ///     // Perform lengthy startup routine
        /// }
        /// 
        /// await ittTask.ContinueOn(activityManager, ActivityResourceAffinities.UIThread);
        /// 
        /// // Continue with code that requires the UI thread
        /// 
        /// ]]>
        /// </example>
        /// <description>When not in a method attributed with <see cref="NationalInstruments.Core.Interruptible"/></description>
        /// <returns>An instance of an awaitable type.</returns>
        public static ActivityAwaitable ContinueOn(this Task task, IScheduledActivityManager activityManager, ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, ContinuationOptions options, [CallerMemberName] string description = "")
        {
            // Masking keeps only the ForceYield bit, so other flags combined with it do not affect
            // the test. For example, None gives false, and ForceYield combined with any other flag
            // gives true.
            bool forceYield = (options & ContinuationOptions.ForceYield) == ContinuationOptions.ForceYield;
            // The manager, affinities, priority and description are passed through unchanged. This
            // overload only turns the options flags into the yield boolean.
            return ActivityAwaitable.CreateAwaitable(task, activityManager, affinities, priority, forceYield, description);
        }

        /// <summary>
        /// Convert a Task (such as the return value of a startup routine) into a continuation method
        /// that will enqueue activities with the specified resource affinities.
        /// This routine will get the Shared ActivityManager and invoke ContinueOn.
        /// Completion of the Task will not guarantee that the resource affinities are later available, so be sure to
        /// avoid creating a tight busy wait loop here.
        /// </summary>
        /// <param name="task">The Task to await for before proceeding with the activity</param>
        /// <param name="host">A composition host to find the activity manager with</param>
        /// <param name="affinities">The thread affinities used by the routine after continuation</param>
        /// <param name="priority">The initial activity priority</param>
        /// <param name="options">Used to indicate whether a yield is required (sometimes truly needed when priorities are being changed)</param>
        /// <param name="description">A string that describes what this routine is doing for debugging</param>
        /// <returns>An await awaitable</returns>
        /// <example>
        /// <![CDATA[
        /// ICompositionHost host = ApplicationHelpers.TryGetHost();
        /// 
        /// Task ittTask = Task.Factory.StartNew(() =>
        /// {
        ///     // Perform lengthy startup routine
        /// }
        /// 
        /// await ittTask.ContinueOn(host, ActivityResourceAffinities.UIThread);
        /// 
        /// // Continue with code that requires the UI thread
        /// 
        /// ]]>
        /// </example>
        /// <description>When not in a method attributed with <see cref="NationalInstruments.Core.Interruptible"/></description>
        /// <returns>An instance of an awaitable type.</returns>
        public static ActivityAwaitable ContinueOn(this Task task, ICompositionHost host, ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, ContinuationOptions options, [CallerMemberName] string description = "")
        {
            // This is the same flag test as the manager overload. Only the ForceYield bit decides
            // whether a yield is forced.
            bool forceYield = (options & ContinuationOptions.ForceYield) == ContinuationOptions.ForceYield;
            // The shared IScheduledActivityManager export is looked up on every call, so each call
            // resolves it from the host again. A host without that export will not produce a
            // manager here.
            return ActivityAwaitable.CreateAwaitable(task, host.GetSharedExportedValue<IScheduledActivityManager>(), affinities, priority, forceYield, description);
        }

        /// <summary>
        /// Convert a Task (such as the return value of a startup routine) into a continuation method
        /// that will check the result and enqueue an activity with the desired resource affinities.
        /// This routine can be used when it is necessary to dynamically determine the desired resource affinities.
        /// For example, it may not be known until the completion of a lengthy startup routine whether a routine should
        /// be scheduled on the UIthread or the background.
        /// </summary>
        /// <param name="task">The Task to await for before proceeding with the activity. The Task must return a constant in the 
        ///                  ActivityResourceAffinities enumeration.</param>
        /// <param name="activityManager">The ActivityManager that is managing activities</param>
        /// <param name="priority">The initial activity priority</param>
        /// <param name="description">A string that describes what this routine is doing for debugging</param>
        /// <returns>An await awaitable</returns>
        /// <example>
        /// <![CDATA[
        /// Task<ActivityResourceAffinities> ittTask = Task.Factory.StartNew(() =>
        /// {
        ///     // Perform lengthy startup routine
        ///     return someEnvironmentCheck ? ActivityResourceAffinities.UIThread : ActivityResourceAffinities.None;
        /// }
        /// 
        /// await ittTask.ContinueOnTaskResultAffinity(activityManager);
        /// 
        /// // Continue with code
        /// 
        /// ]]>
        /// </example>
        /// <description>When not in a method attributed with <see cref="NationalInstruments.Core.Interruptible"/></description>
        /// <returns>An instance of an awaitable type.</returns>
        public static ActivityAwaitable ContinueOnTaskResultAffinity(this Task<ActivityResourceAffinities> task, IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, [CallerMemberName] string description = "")
        {
            // The affinity comes from the task's result, so it is not known until the task
            // completes. Yield is never forced on this path.
            return ActivityAwaitable.CreateLateAffinityAwaitable(task, activityManager, priority, false, description);
        }

        /// <summary>
        /// Convert a Task (such as the return value of a startup routine) into a continuation method
        /// that will enqueue activities with the specified resource affinities.
        /// Completion of the Task will not guarantee that the resource affinities are later available, so be sure to
        /// avoid creating a tight busy wait loop here.
        /// </summary>
        /// <typeparam name="T">The type of the result of the Task.</typeparam>
        /// <param name="task">The Task to await for before proceeding with the activity</param>
        /// <param name="activityManager">The ActivityManager that is managing activities</param>
        /// <param name="affinities">The thread affinities used by the routine after continuation</param>
        /// <param name="priority">The initial activity priority</param>
        /// <param name="options">Used to indicate whether a yield is required (sometimes truly needed when priorities are being changed)</param>
        /// <param name="description">A string that describes what this routine is doing for debugging</param>
        /// <returns>An await awaitable of type T</returns>
        /// <example>
        /// <![CDATA[
        /// Task<int> ittTask = Task.Factory.StartNew(() =>
        /// {
        ///     // Perform lengthy startup routine
        ///     return 5;
        /// }
        /// 
        /// var result = await ittTask.ContinueOn(activityManager, ActivityResourceAffinities.UIThread);
        /// 
        /// // Continue with code that requires the UI thread, may also use result
        /// 
        /// ]]>
        /// </example>
        /// <description>When not in a method attributed with <see cref="NationalInstruments.Core.Interruptible"/></description>
        /// <returns>An instance of an awaitable type.</returns>
        public static ActivityAwaitable<T> ContinueOn<T>(this Task<T> task, IScheduledActivityManager activityManager, ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, ContinuationOptions options, [CallerMemberName] string description = "")
        {
            // This is the generic variant. It uses the same ForceYield bit test as the non-generic
            // overloads.
            bool forceYield = (options & ContinuationOptions.ForceYield) == ContinuationOptions.ForceYield;
            // The awaitable is typed on T, so the awaited expression yields the task's result
            // after resuming with the given affinities.
            return ActivityAwaitable<T>.CreateAwaitable(task, activityManager, affinities, priority, forceYield, description);
        }

        /// <summary>
        /// Convert a Task (such as the return value of a startup routine) into a continuation method
        /// that will enqueue activities with the specified resource affinities.
        /// This routine will get the Shared ActivityManager and invoke ContinueOn.
        /// Completion of the Task will not guarantee that the resource affinities are later available, so be sure to
        /// avoid creating a tight busy wait loop here.
        /// </summary>
        /// <typeparam name="T">The type of the result of the Task.</typeparam>
        /// <param name="task">The Task to await for before proceeding with the activity</param>
        /// <param name="host">A composition host which holds the activity manager</param>
        /// <param name="affinities">The thread affinities used by the routine after continuation</param>
        /// <param name="priority">The initial activity priority</param>
        /// <param name="options">Used to indicate whether a yield is required (sometimes truly needed when priorities are being changed)</param>
        /// <param name="description">A string that describes what this routine is doing for debugging</param>
        /// <returns>An await awaitable of type T</returns>
        /// <example>
        /// <![CDATA[
        /// ICompositionHost host = ApplicationHelpers.TryGetHost();
        /// 
        /// Task<int> ittTask = Task.Factory.StartNew(() =>
        /// {
        ///     // Perform lengthy startup routine
        ///     return 5;
        /// }
        /// 
        /// var result = await ittTask.ContinueOn(host, ActivityResourceAffinities.UIThread);
        /// 
        /// // Continue with code that requires the UI thread
        /// 
        /// ]]>
        /// </example>
        /// <description>When not in a method attributed with <see cref="NationalInstruments.Core.Interruptible"/></description>
        /// <returns>An instance of an awaitable type.</returns>
        public static ActivityAwaitable<T> ContinueOn<T>(this Task<T> task, ICompositionHost host, ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, ContinuationOptions options, [CallerMemberName] string description = "")
        {
            // Only ForceYield is read from options. Any other flags are ignored here.
            bool forceYield = (options & ContinuationOptions.ForceYield) == ContinuationOptions.ForceYield;
            // The shared manager is resolved from the host on each call before the generic
            // awaitable is built.
            return ActivityAwaitable<T>.CreateAwaitable(task, host.GetSharedExportedValue<IScheduledActivityManager>(), affinities, priority, forceYield, description);
        }

        /// <summary>
        /// Convert a Task (such as the return value of a startup routine) into a continuation method
        /// that will check the result and enqueue an activity with the desired resource affinities.
        /// This routine can be used when it is necessary to dynamically determine the desired resource affinities.
        /// For example, it may not be known until the completion of a lengthy startup routine whether a routine should
        /// be scheduled on the UIthread or the background.
        /// </summary>
        /// <typeparam name="T">The type of the value in the tuple</typeparam>
        /// <param name="task">The Task to await for before proceeding with the activity. The Task must return a constant in the 
        ///                  ActivityResourceAffinities enumeration.</param>
        /// <param name="activityManager">The ActivityManager that is managing activities</param>
        /// <param name="priority">The initial activity priority</param>
        /// <param name="description">A string that describes what this routine is doing for debugging</param>
        /// <returns>An await awaitable of type T</returns>
        /// <example>
        /// <![CDATA[
        /// Task<Tuple<ActivityResourceAffinities, int>> ittTask = Task.Factory.StartNew(() =>
        /// {
        ///     // Perform lengthy startup routine
        ///     return new Tuple<ActivityResourceAffinities, int>(ActivityResourceAffinities.UIThread, 5);
        /// }
        /// 
        /// var result = await ittTask.ContinueOn(activityManager);
        /// 
        /// // Continue with code on UIthread
        /// 
        /// ]]>
        /// </example>
        /// <description>When not in a method attributed with <see cref="NationalInstruments.Core.Interruptible"/></description>
        /// <returns>An instance of an awaitable type.</returns>
        public static ActivityAwaitable<T> ContinueOn<T>(this Task<Tuple<ActivityResourceAffinities, T>> task, IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, [CallerMemberName] string description = "")
        {
            // The tuple's first item supplies the affinity and the second item becomes the awaited
            // result. Yield is never forced on this path.
            return ActivityAwaitable<T>.CreateLateAffinityAwaitable(task, activityManager, priority, false, description);
        }

        /// <summary>
        /// Convert a Task into a continuation that will operate on a specific TaskScheduler.
        /// </summary>
        /// <param name="task">The task to await for before proceeding with the activity to which 
        /// this function may be applied prior to awaiting</param>
        /// <param name="scheduler">The scheduler on which to assign the continuation</param>
        /// <param name="description">A string that describes what this routine is doing for debugging</param>
        /// <returns>An instance of an awaitable type.</returns>
        public static ActivityAwaitable ContinueOnScheduler(this Task task, TaskScheduler scheduler, [CallerMemberName] string description = "")
        {
            // No activity manager or priority is involved here. The continuation runs on whatever
            // scheduler the caller supplies.
            return ActivityAwaitable.CreateSchedulerSpecificAwaitable(task, scheduler, description);
        }

        /// <summary>
        /// Convert a Task into a continuation that will operate on a specific TaskScheduler.
        /// </summary>
        /// <typeparam name="T">The type of the result of the Task.</typeparam>
        /// <param name="task">The task to await for before proceeding with the activity to which 
        /// this function may be applied prior to awaiting</param>
        /// <param name="scheduler">The scheduler on which to assign the continuation</param>
        /// <param name="description">A string that describes what this routine is doing for debugging</param>
        /// <returns>An instance of an awaitable type.</returns>
        public static ActivityAwaitable<T> ContinueOnScheduler<T>(this Task<T> task, TaskScheduler scheduler, [CallerMemberName] string description = "")
        {
            // This is the generic form of the scheduler-specific continuation. The task's result
            // is carried through to the await.
            return ActivityAwaitable<T>.CreateSchedulerSpecificAwaitable(task, scheduler, description);
        }

        /// <summary>
        /// Get the activity priority from environment.
        /// </summary>
        public static AsyncTaskPriorityToken CurrentThreadPriority
        {
            get
            {
                // The priority is read from the current thread at the moment the property is
                // evaluated. The helpers below therefore capture the caller's priority before any
                // continuation runs.
                return PrioritizedTaskSchedulerManager.CurrentThreadAsyncPriority;
            }
        }

        /// <summary>
        /// Legacy method to require a UI thread.  This method will get the Shared ActivityManager and invoke ContinueOn.
        /// Prefer this routine over older routines due to the superior ability to properly elevate the PriorityToken value.
        /// It Uses the CurrentThreadPriorityToken to keep the priorities consistant throughout execution.
        /// </summary>
        /// <example>
        /// <![CDATA[
        /// ICompositionHost host = ApplicationHelpers.TryGetHost();
        /// 
        /// await ContinueOnUI(host);
        /// 
        /// // Continue with code on UIthread
        /// 
        /// ]]>
        /// </example>
        /// <param name="host">The activity manager that the activity will be enqueued within</param>
        /// <param name="description">A string that describes what this routine is doing for debugging</param>
        /// <description>When not in a method attributed with <see cref="NationalInstruments.Core.Interruptible"/></description>
        /// <returns>An instance of an awaitable type.</returns>
        public static ActivityAwaitable ContinueOnUI(this Task task, ICompositionHost host, [CallerMemberName] string description = "")
        {
            // CurrentThreadPriority is evaluated on the calling thread, so the continuation
            // inherits the priority the caller had at the time of the call.
            return ContinueOn(task, host.GetSharedExportedValue<IScheduledActivityManager>(), ActivityResourceAffinities.UIThread, CurrentThreadPriority, ContinuationOptions.None, description);
        }

        /// <summary>
        /// Legacy method to require a UI thread.  This method will get the Shared ActivityManager and invoke ContinueOn.
        /// Prefer this routine over older routines due to the superior ability to properly elevate the PriorityToken value.
        /// </summary>
        /// <example>
        /// <![CDATA[
        /// ICompositionHost host = ApplicationHelpers.TryGetHost();
        /// AsyncActivityManager activityManager = host.GetSharedExportedValue<AsyncActivityManager>();
        /// 
        /// await ActivityHelpers.ContinueOnUI(host, activityManager, AsyncTaskPriority.ProjectItemOpen);
        /// 
        /// // Continue with code on UIthread
        /// 
        /// ]]>
        /// </example>
        /// <param name="host">The activity manager that the activity will be enqueued within</param>
        /// <param name="priority">The PriorityToken used when enqueueing the activity</param>
        /// <param name="description">A string that describes what this routine is doing for debugging</param>
        /// <description>When not in a method attributed with <see cref="NationalInstruments.Core.Interruptible"/></description>
        /// <returns>An instance of an awaitable type.</returns>
        public static ActivityAwaitable ContinueOnUI(this Task task, ICompositionHost host, AsyncTaskPriorityToken priority, [CallerMemberName] string description = "")
        {
            // The priority is given explicitly here, so this overload keeps that priority and does
            // not inherit the thread's priority.
            return ContinueOn(task, host.GetSharedExportedValue<IScheduledActivityManager>(), ActivityResourceAffinities.UIThread, priority, ContinuationOptions.None, description);
        }

        /// <summary>
        /// Legacy method to require a UI thread.  
        /// Prefer this routine over older routines due to the superior ability to properly elevate the PriorityToken value.
        /// It Uses the CurrentThreadPriorityToken to keep the priorities consistant throughout execution.
        /// </summary>
        /// <example>
        /// <![CDATA[
        /// ICompositionHost host = ApplicationHelpers.TryGetHost();
        /// AsyncActivityManager activityManager = host.GetSharedExportedValue<AsyncActivityManager>();
        /// 
        /// await ActivityHelpers.ContinueOnUI(host, activityManager);
        /// 
        /// // Continue with code on UIthread
        /// 
        /// ]]>
        /// </example>
        /// <param name="activityManager">The activity manager that the activity will be enqueued within</param>
        /// <param name="description">A string that describes what this routine is doing for debugging</param>
        /// <description>When not in a method attributed with <see cref="NationalInstruments.Core.Interruptible"/></description>
        /// <returns>An instance of an awaitable type.</returns>
        public static ActivityAwaitable ContinueOnUI(this Task task, IScheduledActivityManager activityManager, [CallerMemberName] string description = "")
        {
            // The manager is supplied directly, so the host lookup is skipped. The priority is
            // still taken from the calling thread.
            return ContinueOn(task, activityManager, ActivityResourceAffinities.UIThread, CurrentThreadPriority, ContinuationOptions.None, description);
        }

        /// <summary>
        /// Legacy method to require a UI thread.  
        /// Prefer this routine over older routines due to the superior ability to properly elevate the PriorityToken value.
        /// </summary>
        /// <example>
        /// <![CDATA[
        /// ICompositionHost host = ApplicationHelpers.TryGetHost();
        /// AsyncActivityManager activityManager = host.GetSharedExportedValue<AsyncActivityManager>();
        /// 
        /// await ActivityHelpers.ContinueOnUI(host, activityManager, AsyncTaskPriority.ProjectItemOpen);
        /// 
        /// // Continue with code on UIthread
        /// 
        /// ]]>
        /// </example>
        /// <param name="activityManager">The activity manager that the activity will be enqueued within</param>
        /// <param name="priority">The PriorityToken used when enqueueing the activity</param>
        /// <param name="description">A string that describes what this routine is doing for debugging</param>
        /// <description>When not in a method attributed with <see cref="NationalInstruments.Core.Interruptible"/></description>
        /// <returns>An instance of an awaitable type.</returns>
        public static ActivityAwaitable ContinueOnUI(this Task task, IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, [CallerMemberName] string description = "")
        {
            // This overload takes both an explicit manager and an explicit priority, and uses no
            // yield.
            return ContinueOn(task, activityManager, ActivityResourceAffinities.UIThread, priority, ContinuationOptions.None, description);
        }

        /// <summary>
        /// Legacy method to require a UI thread.  This method will get the Shared ActivityManager and invoke ContinueOn.
        /// Prefer this routine over older routines due to the superior ability to properly elevate the PriorityToken value.
        /// It Uses the CurrentThreadPriorityToken to keep the priorities consistant throughout execution.
        /// </summary>
        /// <typeparam name="T">The type of the result of the Task.</typeparam>
        /// <example>
        /// <![CDATA[
        /// ICompositionHost host = ApplicationHelpers.TryGetHost();
        /// AsyncActivityManager activityManager = host.GetSharedExportedValue<AsyncActivityManager>();
        /// 
        /// var result = await ActivityHelpers.ContinueOnUI(host, activityManager);
        /// 
        /// // Continue with code on UIthread
        /// 
        /// ]]>
        /// </example>
        /// <param name="host">The activity manager that the activity will be enqueued within</param>
        /// <param name="description">A string that describes what this routine is doing for debugging</param>
        /// <description>When not in a method attributed with <see cref="NationalInstruments.Core.Interruptible"/></description>
        /// <returns>An instance of an awaitable type.</returns>
        public static ActivityAwaitable<T> ContinueOnUI<T>(this Task<T> task, ICompositionHost host, [CallerMemberName] string description = "")
        {
            // This is the generic form, and it routes to ContinueOn<T> so the task's result
            // survives the switch to the UI thread.
            return ContinueOn<T>(task, host.GetSharedExportedValue<IScheduledActivityManager>(), ActivityResourceAffinities.UIThread, CurrentThreadPriority, ContinuationOptions.None, description);
        }

        /// <summary>
        /// Legacy method to require a UI thread.  This method will get the Shared ActivityManager and invoke ContinueOn.
        /// Prefer this routine over older routines due to the superior ability to properly elevate the PriorityToken value.
        /// </summary>
        /// <typeparam name="T">The type of the result of the Task.</typeparam>
        /// <example>
        /// <![CDATA[
        /// ICompositionHost host = ApplicationHelpers.TryGetHost();
        /// AsyncActivityManager activityManager = host.GetSharedExportedValue<AsyncActivityManager>();
        /// 
        /// var result = await ActivityHelpers.ContinueOnUI(host, activityManager);
        /// 
        /// // Continue with code on UIthread
        /// 
        /// ]]>
        /// </example>
        /// <param name="host">The activity manager that the activity will be enqueued within</param>
        /// <param name="priority">The PriorityToken used when enqueueing the activity</param>
        /// <param name="description">A string that describes what this routine is doing for debugging</param>
        /// <description>When not in a method attributed with <see cref="NationalInstruments.Core.Interruptible"/></description>
        /// <returns>An instance of an awaitable type.</returns>
        public static ActivityAwaitable<T> ContinueOnUI<T>(this Task<T> task, ICompositionHost host, AsyncTaskPriorityToken priority, [CallerMemberName] string description = "")
        {
            // This is the generic form with an explicit priority. The manager comes from the
            // host's shared export.
            return ContinueOn<T>(task, host.GetSharedExportedValue<IScheduledActivityManager>(), ActivityResourceAffinities.UIThread, priority, ContinuationOptions.None, description);
        }

        /// <summary>
        /// Legacy method to require a UI thread.  
        /// Prefer this routine over older routines due to the superior ability to properly elevate the PriorityToken value.
        /// It Uses the CurrentThreadPriorityToken to keep the priorities consistant throughout execution.
        /// </summary>
        /// <typeparam name="T">The type of the result of the Task.</typeparam>
        /// <example>
        /// <![CDATA[
        /// ICompositionHost host = ApplicationHelpers.TryGetHost();
        /// AsyncActivityManager activityManager = host.GetSharedExportedValue<AsyncActivityManager>();
        /// 
        /// var result = await ActivityHelpers.ContinueOnUI(host, activityManager);
        /// 
        /// // Continue with code on UIthread
        /// 
        /// ]]>
        /// </example>
        /// <param name="activityManager">The activity manager that the activity will be enqueued within</param>
        /// <param name="description">A string that describes what this routine is doing for debugging</param>
        /// <description>When not in a method attributed with <see cref="NationalInstruments.Core.Interruptible"/></description>
        /// <returns>An instance of an awaitable type.</returns>
        public static ActivityAwaitable<T> ContinueOnUI<T>(this Task<T> task, IScheduledActivityManager activityManager, [CallerMemberName] string description = "")
        {
            // This is the generic form with a supplied manager. The priority is read from the
            // calling thread at call time.
            return ContinueOn<T>(task, activityManager, ActivityResourceAffinities.UIThread, CurrentThreadPriority, ContinuationOptions.None, description);
        }

        /// <summary>
        /// Legacy method to require a UI thread.  
        /// Prefer this routine over older routines due to the superior ability to properly elevate the PriorityToken value.
        /// </summary>
        /// <typeparam name="T">The type of the result of the Task.</typeparam>
        /// <example>
        /// <![CDATA[
        /// ICompositionHost host = ApplicationHelpers.TryGetHost();
        /// AsyncActivityManager activityManager = host.GetSharedExportedValue<AsyncActivityManager>();
        /// 
        /// var result = await ActivityHelpers.ContinueOnUI(host, activityManager, AsyncTaskPriority.ProjectItemOpen);
        /// 
        /// // Continue with code on UIthread
        /// 
        /// ]]>
        /// </example>
        /// <param name="activityManager">The activity manager that the activity will be enqueued within</param>
        /// <param name="priority">The PriorityToken used when enqueueing the activity</param>
        /// <param name="description">A string that describes what this routine is doing for debugging</param>
        /// <description>When not in a method attributed with <see cref="NationalInstruments.Core.Interruptible"/></description>
        /// <returns>An instance of an awaitable type.</returns>
        public static ActivityAwaitable<T> ContinueOnUI<T>(this Task<T> task, IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, [CallerMemberName] string description = "")
        {
            // This is the generic form with a supplied manager and an explicit priority. No yield
            // is forced.
            return ContinueOn<T>(task, activityManager, ActivityResourceAffinities.UIThread, priority, ContinuationOptions.None, description);
        }

        /// <summary>
        /// Legacy method to get back to the UI thread.  This method will get the Shared ActivityManager and invoke ContinueOn.
        /// Prefer this routine over older routines due to the superior ability to properly elevate the PriorityToken value.
        /// It Uses the CurrentThreadPriorityToken to keep the priorities consistant throughout execution.
        /// </summary>
        /// <example>
        /// <![CDATA[
        /// ICompositionHost host = ApplicationHelpers.TryGetHost();
        /// AsyncActivityManager activityManager = host.GetSharedExportedValue<AsyncActivityManager>();
        /// 
        /// await ActivityHelpers.ContinueOnUI(host);
        /// 
        /// // Continue with code on UIthread
        /// 
        /// ]]>
        /// </example>
        /// <param name="host">The activity manager that the activity will be enqueued within</param>
        /// <param name="description">A string that describes what this routine is doing for debugging</param>
        /// <description>When not in a method attributed with <see cref="NationalInstruments.Core.Interruptible"/></description>
        /// <returns>An instance of an awaitable type.</returns>
        public static ActivityAwaitable ContinueOnUI(ICompositionHost host, [CallerMemberName] string description = "")
        {
            // No task is awaited here. The cast selects the non-generic ContinueOn overload, so
            // only the manager, the UI affinity and the priority shape the continuation.
            return ContinueOn((Task)null, host.GetSharedExportedValue<IScheduledActivityManager>(), ActivityResourceAffinities.UIThread, CurrentThreadPriority, ContinuationOptions.None, description);
        }

        /// <summary>
        /// Legacy method to get back to the UI thread.  This method will get the Shared ActivityManager and invoke ContinueOn.
        /// Prefer this routine over older routines due to the superior ability to properly elevate the PriorityToken value.
        /// </summary>
        /// <example>
        /// <![CDATA[
        /// ICompositionHost host = ApplicationHelpers.TryGetHost();
        /// AsyncActivityManager activityManager = host.GetSharedExportedValue<AsyncActivityManager>();
        /// 
        /// await ActivityHelpers.ContinueOnUI(host, activityManager, AsyncTaskPriority.ProjectItemOpen);
        /// 
        /// // Continue with code on UIthread
        /// 
        /// ]]>
        /// </example>
        /// <param name="host">The activity manager that the activity will be enqueued within</param>
        /// <param name="priority">The PriorityToken used when enqueueing the activity</param>
        /// <param name="description">A string that describes what this routine is doing for debugging</param>
        /// <description>When not in a method attributed with <see cref="NationalInstruments.Core.Interruptible"/></description>
        /// <returns>An instance of an awaitable type.</returns>
        public static ActivityAwaitable ContinueOnUI(ICompositionHost host, AsyncTaskPriorityToken priority, [CallerMemberName] string description = "")
        {
            // No task is awaited here, and the explicit priority is used in place of the thread's
            // priority.
            return ContinueOn((Task)null, host.GetSharedExportedValue<IScheduledActivityManager>(), ActivityResourceAffinities.UIThread, priority, ContinuationOptions.None, description);
        }

        /// <summary>
        /// Legacy method to get back to the UI thread.  
        /// Prefer this routine over older routines due to the superior ability to properly elevate the PriorityToken value.
        /// It Uses the CurrentThreadPriorityToken to keep the priorities consistant throughout execution.
        /// </summary>
        /// <example>
        /// <![CDATA[
        /// ICompositionHost host = ApplicationHelpers.TryGetHost();
        /// AsyncActivityManager activityManager = host.GetSharedExportedValue<AsyncActivityManager>();
        /// 
        /// await ActivityHelpers.ContinueOnUI(host, activityManager);
        /// 
        /// // Continue with code on UIthread
        /// 
        /// ]]>
        /// </example>
        /// <param name="activityManager">The activity manager that the activity will be enqueued within</param>
        /// <param name="description">A string that describes what this routine is doing for debugging</param>
        /// <description>When not in a method attributed with <see cref="NationalInstruments.Core.Interruptible"/></description>
        /// <returns>An instance of an awaitable type.</returns>
        public static ActivityAwaitable ContinueOnUI(IScheduledActivityManager activityManager, [CallerMemberName] string description = "")
        {
            // There is no task and no host lookup. The priority comes from the calling thread.
            return ContinueOn((Task)null, activityManager, ActivityResourceAffinities.UIThread, CurrentThreadPriority, ContinuationOptions.None, description);
        }

        /// <summary>
        /// Legacy method to get back to the UI thread.  
        /// Prefer this routine over older routines due to the superior ability to properly elevate the PriorityToken value.
        /// </summary>
        /// <example>
        /// <![CDATA[
        /// ICompositionHost host = ApplicationHelpers.TryGetHost();
        /// AsyncActivityManager activityManager = host.GetSharedExportedValue<AsyncActivityManager>();
        /// 
        /// await ActivityHelpers.ContinueOnUI(host, activityManager, AsyncTaskPriority.ProjectItemOpen);
        /// 
        /// // Continue with code on UIthread
        /// 
        /// ]]>
        /// </example>
        /// <param name="activityManager">The activity manager that the activity will be enqueued within</param>
        /// <param name="priority">The PriorityToken used when enqueueing the activity</param>
        /// <param name="description">A string that describes what this routine is doing for debugging</param>
        /// <description>When not in a method attributed with <see cref="NationalInstruments.Core.Interruptible"/></description>
        /// <returns>An instance of an awaitable type.</returns>
        public static ActivityAwaitable ContinueOnUI(IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, [CallerMemberName] string description = "")
        {
            // There is no task and no host lookup, and the priority is given explicitly.
            return ContinueOn((Task)null, activityManager, ActivityResourceAffinities.UIThread, priority, ContinuationOptions.None, description);
        }

        /// <summary>
        /// Legacy method to yield to the UI thread.  This method will get the Shared ActivityManager and invoke ContinueOn with a ForceYield flag set.
        /// Prefer this routine over older routines due to the superior ability to properly elevate the PriorityToken value.
        /// It Uses the CurrentThreadPriorityToken to keep the priorities consistant throughout execution.
        /// </summary>
        /// <example>
        /// <![CDATA[
        /// ICompositionHost host = ApplicationHelpers.TryGetHost();
        /// AsyncActivityManager activityManager = host.GetSharedExportedValue<AsyncActivityManager>();
        /// 
        /// await ActivityHelpers.ContinueOnUI(host, activityManager);
        /// 
        /// // Continue with code on UIthread
        /// 
        /// ]]>
        /// </example>
        /// <param name="host">The activity manager that the activity will be enqueued within</param>
        /// <param name="description">A string that describes what this routine is doing for debugging</param>
        /// <description>When not in a method attributed with <see cref="NationalInstruments.Core.Interruptible"/></description>
        /// <returns>An instance of an awaitable type.</returns>
        public static ActivityAwaitable YieldToUI(this Task task, ICompositionHost host, [CallerMemberName] string description = "")
        {
            // ForceYield is the only difference from the matching ContinueOnUI overload. It asks
            // for a yield even when the UI affinity may already be met.
            return ContinueOn(task, host.GetSharedExportedValue<IScheduledActivityManager>(), ActivityResourceAffinities.UIThread, CurrentThreadPriority, ContinuationOptions.ForceYield, description);
        }

        /// <summary>
        /// Legacy method to yield to the UI thread.  This method will get the Shared ActivityManager and invoke ContinueOn with a ForceYield flag set.
        /// Prefer this routine over older routines due to the superior ability to properly elevate the PriorityToken value.
        /// </summary>
        /// <example>
        /// <![CDATA[
        /// ICompositionHost host = ApplicationHelpers.TryGetHost();
        /// AsyncActivityManager activityManager = host.GetSharedExportedValue<AsyncActivityManager>();
        /// 
        /// await ActivityHelpers.YieldToUI(host, activityManager, AsyncTaskPriority.ProjectItemOpen);
        /// 
        /// // Continue with code on UIthread
        /// 
        /// ]]>
        /// </example>
        /// <param name="host">The activity manager that the activity will be enqueued within</param>
        /// <param name="priority">The PriorityToken used when enqueueing the activity</param>
        /// <param name="description">A string that describes what this routine is doing for debugging</param>
        /// <description>When not in a method attributed with <see cref="NationalInstruments.Core.Interruptible"/></description>
        /// <returns>An instance of an awaitable type.</returns>
        public static ActivityAwaitable YieldToUI(this Task task, ICompositionHost host, AsyncTaskPriorityToken priority, [CallerMemberName] string description = "")
        {
            // This is a forced yield at an explicit priority. Passing a different priority here is
            // the case where yielding matters, as the options description notes.
            return ContinueOn(task, host.GetSharedExportedValue<IScheduledActivityManager>(), ActivityResourceAffinities.UIThread, priority, ContinuationOptions.ForceYield, description);
        }

        /// <summary>
        /// Legacy method to yield to the UI thread.  This method will get the Shared ActivityManager and invoke ContinueOn with a ForceYield flag set.
        /// Prefer this routine over older routines due to the superior ability to properly elevate the PriorityToken value.
        /// It Uses the CurrentThreadPriorityToken to keep the priorities consistant throughout execution.
        /// </summary>
        /// <example>
        /// <![CDATA[
        /// ICompositionHost host = ApplicationHelpers.TryGetHost();
        /// AsyncActivityManager activityManager = host.GetSharedExportedValue<AsyncActivityManager>();
        /// 
        /// await ActivityHelpers.YieldToUI(host, activityManager);
        /// 
        /// // Continue with code on UIthread
        /// 
        /// ]]>
        /// </example>
        /// <param name="activityManager">The activity manager that the activity will be enqueued within</param>
        /// <param name="description">A string that describes what this routine is doing for debugging</param>
        /// <description>When not in a method attributed with <see cref="NationalInstruments.Core.Interruptible"/></description>
        /// <returns>An instance of an awaitable type.</returns>
        public static ActivityAwaitable YieldToUI(this Task task, IScheduledActivityManager activityManager, [CallerMemberName] string description = "")
        {
            // This is a forced yield on a supplied manager, at the calling thread's priority.
            return ContinueOn(task, activityManager, ActivityResourceAffinities.UIThread, CurrentThreadPriority, ContinuationOptions.ForceYield, description);
        }

        /// <summary>
        /// Legacy method to yield to the UI thread.  This method will get the Shared ActivityManager and invoke ContinueOn with a ForceYield flag set.
        /// Prefer this routine over older routines due to the superior ability to properly elevate the PriorityToken value.
        /// </summary>
        /// <example>
        /// <![CDATA[
        /// ICompositionHost host = ApplicationHelpers.TryGetHost();
        /// AsyncActivityManager activityManager = host.GetSharedExportedValue<AsyncActivityManager>();
        /// 
        /// await ActivityHelpers.YieldToUI(host, activityManager, AsyncTaskPriority.ProjectItemOpen);
        /// 
        /// // Continue with code on UIthread
        /// 
        /// ]]>
        /// </example>
        /// <param name="activityManager">The activity manager that the activity will be enqueued within</param>
        /// <param name="priority">The PriorityToken used when enqueueing the activity</param>
        /// <param name="description">A string that describes what this routine is doing for debugging</param>
        /// <description>When not in a method attributed with <see cref="NationalInstruments.Core.Interruptible"/></description>
        /// <returns>An instance of an awaitable type.</returns>
        public static ActivityAwaitable YieldToUI(this Task task, IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, [CallerMemberName] string description = "")
        {
            // This is a forced yield on a supplied manager at an explicit priority.
            return ContinueOn(task, activityManager, ActivityResourceAffinities.UIThread, priority, ContinuationOptions.ForceYield, description);
        }

        /// <summary>
        /// Legacy method to yield to the UI thread.  This method will get the Shared ActivityManager and invoke ContinueOn with a ForceYield flag set.
        /// Prefer this routine over older routines due to the superior ability to properly elevate the PriorityToken value.
        /// It Uses the CurrentThreadPriorityToken to keep the priorities consistant throughout execution.
        /// </summary>
        /// <typeparam name="T">The type of the result of the task</typeparam>
        /// <example>
        /// <![CDATA[
        /// ICompositionHost host = ApplicationHelpers.TryGetHost();
        /// AsyncActivityManager activityManager = host.GetSharedExportedValue<AsyncActivityManager>();
        /// 
        /// await ActivityHelpers.ContinueOnUI(host, activityManager);
        /// 
        /// // Continue with code on UIthread
        /// 
        /// ]]>
        /// </example>
        /// <param name="host">The activity manager that the activity will be enqueued within</param>
        /// <param name="description">A string that describes what this routine is doing for debugging</param>
        /// <description>When not in a method attributed with <see cref="NationalInstruments.Core.Interruptible"/></description>
        /// <returns>An instance of an awaitable type.</returns>
        public static ActivityAwaitable<T> YieldToUI<T>(this Task<T> task, ICompositionHost host, [CallerMemberName] string description = "")
        {
            // This is the generic forced yield. The task's result is carried through the yield.
            return ContinueOn<T>(task, host.GetSharedExportedValue<IScheduledActivityManager>(), ActivityResourceAffinities.UIThread, CurrentThreadPriority, ContinuationOptions.ForceYield, description);
        }

        /// <summary>
        /// Legacy method to yield to the UI thread.  This method will get the Shared ActivityManager and invoke ContinueOn with a ForceYield flag set.
        /// Prefer this routine over older routines due to the superior ability to properly elevate the PriorityToken value.
        /// It Uses the CurrentThreadPriorityToken to keep the priorities consistant throughout execution.
        /// </summary>
        /// <typeparam name="T">The type of the result of the task</typeparam>
        /// <example>
        /// <![CDATA[
        /// ICompositionHost host = ApplicationHelpers.TryGetHost();
        /// AsyncActivityManager activityManager = host.GetSharedExportedValue<AsyncActivityManager>();
        /// 
        /// await ActivityHelpers.ContinueOnUI(activityManager);
        /// 
        /// // Continue with code on UIthread
        /// 
        /// ]]>
        /// </example>
        /// <param name="activityManager">The activity manager that the activity will be enqueued within</param>
        /// <param name="description">A string that describes what this routine is doing for debugging</param>
        /// <description>When not in a method attributed with <see cref="NationalInstruments.Core.Interruptible"/></description>
        /// <returns>An instance of an awaitable type.</returns>
        public static ActivityAwaitable<T> YieldToUI<T>(this Task<T> task, IScheduledActivityManager activityManager, [CallerMemberName] string description = "")
        {
            // This is the generic forced yield on a supplied manager, at the calling thread's
            // priority.
            return ContinueOn<T>(task, activityManager, ActivityResourceAffinities.UIThread, CurrentThreadPriority, ContinuationOptions.ForceYield, description);
        }

        /// <summary>
        /// Legacy method to yield to the UI thread.  This method will get the Shared ActivityManager and invoke ContinueOn with a ForceYield flag set.
        /// Prefer this routine over older routines due to the superior ability to properly elevate the PriorityToken value.
        /// It Uses the CurrentThreadPriorityToken to keep the priorities consistant throughout execution.
        /// </summary>
        /// <example>
        /// <![CDATA[
        /// ICompositionHost host = ApplicationHelpers.TryGetHost();
        /// AsyncActivityManager activityManager = host.GetSharedExportedValue<AsyncActivityManager>();
        /// 
        /// await ActivityHelpers.YieldToUI(host);
        /// 
        /// // Continue with code on UIthread
        /// 
        /// ]]>
        /// </example>
        /// <param name="host">The activity manager that the activity will be enqueued within</param>
        /// <param name="description">A string that describes what this routine is doing for debugging</param>
        /// <description>When not in a method attributed with <see cref="NationalInstruments.Core.Interruptible"/></description>
        /// <returns>An instance of an awaitable type.</returns>
        public static ActivityAwaitable YieldToUI(ICompositionHost host, [CallerMemberName] string description = "")
        {
            // There is no task to await, so this call only yields to the UI thread at the caller's
            // current priority.
            return ContinueOn((Task)null, host.GetSharedExportedValue<IScheduledActivityManager>(), ActivityResourceAffinities.UIThread, CurrentThreadPriority, ContinuationOptions.ForceYield, description);
        }

        /// <summary>
        /// Legacy method to yield to the UI thread.  This method will get the Shared ActivityManager and invoke ContinueOn with a ForceYield flag set.
        /// Prefer this routine over older routines due to the superior ability to properly elevate the PriorityToken value.
        /// </summary>
        /// <example>
        /// <![CDATA[
        /// ICompositionHost host = ApplicationHelpers.TryGetHost();
        /// AsyncActivityManager activityManager = host.GetSharedExportedValue<AsyncActivityManager>();
        /// 
        /// await ActivityHelpers.YieldToUI(host, AsyncTaskPriority.ProjectItemOpen);
        /// 
        /// // Continue with code on UIthread
        /// 
        /// ]]>
        /// </example>
        /// <param name="host">The activity manager that the activity will be enqueued within</param>
        /// <param name="priority">The PriorityToken used when enqueueing the activity</param>
        /// <param name="description">A string that describes what this routine is doing for debugging</param>
        /// <description>When not in a method attributed with <see cref="NationalInstruments.Core.Interruptible"/></description>
        /// <returns>An instance of an awaitable type.</returns>
        public static ActivityAwaitable YieldToUI(ICompositionHost host, AsyncTaskPriorityToken priority, [CallerMemberName] string description = "")
        {
            // There is no task to await. This yields to the UI thread at the explicit priority.
            return ContinueOn((Task)null, host.GetSharedExportedValue<IScheduledActivityManager>(), ActivityResourceAffinities.UIThread, priority, ContinuationOptions.ForceYield, description);
        }

        /// <summary>
        /// Legacy method to yield to the UI thread.  
        /// Prefer this routine over older routines due to the superior ability to properly elevate the PriorityToken value.
        /// It Uses the CurrentThreadPriorityToken to keep the priorities consistant throughout execution.
        /// </summary>
        /// <example>
        /// <![CDATA[
        /// ICompositionHost host = ApplicationHelpers.TryGetHost();
        /// AsyncActivityManager activityManager = host.GetSharedExportedValue<AsyncActivityManager>();
        /// 
        /// await ActivityHelpers.YieldToUI(host, activityManager);
        /// 
        /// // Continue with code on UIthread
        /// 
        /// ]]>
        /// </example>
        /// <param name="activityManager">The activity manager that the activity will be enqueued within</param>
        /// <param name="description">A string that describes what this routine is doing for debugging</param>
        /// <description>When not in a method attributed with <see cref="NationalInstruments.Core.Interruptible"/></description>
        /// <returns>An instance of an awaitable type.</returns>
        public static ActivityAwaitable YieldToUI(IScheduledActivityManager activityManager, [CallerMemberName] string description = "")
        {
            // There is no task and no host lookup. This is a forced yield to the UI thread at the
            // caller's priority.
            return ContinueOn((Task)null, activityManager, ActivityResourceAffinities.UIThread, CurrentThreadPriority, ContinuationOptions.ForceYield, description);
        }

        /// <summary>
        /// Legacy method to yield to the UI thread.  
        /// Prefer this routine over older routines due to the superior ability to properly elevate the PriorityToken value.
        /// </summary>
        /// <example>
        /// <![CDATA[
        /// ICompositionHost host = ApplicationHelpers.TryGetHost();
        /// AsyncActivityManager activityManager = host.GetSharedExportedValue<AsyncActivityManager>();
        /// 
        /// await ActivityHelpers.YieldToUI(host, activityManager, AsyncTaskPriority.ProjectItemOpen);
        /// 
        /// // Continue with code on UIthread
        /// 
        /// ]]>
        /// </example>
        /// <param name="activityManager">The activity manager that the activity will be enqueued within</param>
        /// <param name="priority">The PriorityToken used when enqueueing the activity</param>
        /// <param name="description">A string that describes what this routine is doing for debugging</param>
        /// <description>When not in a method attributed with <see cref="NationalInstruments.Core.Interruptible"/></description>
        /// <returns>An instance of an awaitable type.</returns>
        public static ActivityAwaitable YieldToUI(IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, [CallerMemberName] string description = "")
        {
            // There is no task and no host lookup. This is a forced yield to the UI thread at an
            // explicit priority.
            return ContinueOn((Task)null, activityManager, ActivityResourceAffinities.UIThread, priority, ContinuationOptions.ForceYield, description);
        }

        /// <summary>
        /// Legacy method to ensure we are running on a background thread.  This method will get the Shared ActivityManager and invoke ContinueOn.
        /// It is essential to specify the priority of this operation.  There should be consistent priorities throughout the execution and when
        /// in doubt, use AsyncTaskPriorityToken.GetFromCurrentThreadData().
        /// </summary>
        /// <example>
        /// <![CDATA[
        /// ICompositionHost host = ApplicationHelpers.TryGetHost();
        /// AsyncActivityManager activityManager = host.GetSharedExportedValue<AsyncActivityManager>();
        /// 
        /// await ActivityHelpers.ContinueOnBackground(host, AsyncTaskPriorityToken.GetFromCurrentThreadData());
        /// 
        /// // Continue with code not on UIthread
        /// 
        /// ]]>
        /// </example>
        /// <param name="host">The activity manager that the activity will be enqueued within</param>
        /// <param name="priority">The priority of the material</param>
        /// <param name="description">A string that describes what this routine is doing for debugging</param>
        /// <description>When not in a method attributed with <see cref="NationalInstruments.Core.Interruptible"/></description>
        /// <returns>An instance of an awaitable type.</returns>
        public static ActivityAwaitable ContinueOnBackground(ICompositionHost host, AsyncTaskPriorityToken priority, [CallerMemberName] string description = "")
        {
            // ActivityResourceAffinities.None is what these helpers pass to mean background work.
            // No yield is forced, so the affinity alone decides where the code resumes.
            return ContinueOn((Task)null, host.GetSharedExportedValue<IScheduledActivityManager>(), ActivityResourceAffinities.None, priority, ContinuationOptions.None, description);
        }

        /// <summary>
        /// Legacy method to ensure we are running on a background thread.  
        /// It is essential to specify the priority of this operation.  There should be consistent priorities throughout the execution and when
        /// in doubt, use AsyncTaskPriorityToken.GetFromCurrentThreadData().
        /// </summary>
        /// <example>
        /// <![CDATA[
        /// ICompositionHost host = ApplicationHelpers.TryGetHost();
        /// AsyncActivityManager activityManager = host.GetSharedExportedValue<AsyncActivityManager>();
        /// 
        /// await ActivityHelpers.ContinueOnBackground(host, AsyncTaskPriorityToken.GetFromCurrentThreadData());
        /// 
        /// // Continue with code not on UIthread
        /// 
        /// ]]>
        /// </example>
        /// <param name="activityManager">The activity manager that the activity will be enqueued within</param>
        /// <param name="priority">The priority of the material</param>
        /// <param name="description">A string that describes what this routine is doing for debugging</param>
        /// <description>When not in a method attributed with <see cref="NationalInstruments.Core.Interruptible"/></description>
        /// <returns>An instance of an awaitable type.</returns>
        public static ActivityAwaitable ContinueOnBackground(IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, [CallerMemberName] string description = "")
        {
            // This is the same background continuation on a supplied manager. The priority must be
            // passed explicitly because no overload reads it from the thread.
            return ContinueOn((Task)null, activityManager, ActivityResourceAffinities.None, priority, ContinuationOptions.None, description);
        }

        /// <summary>
        /// Legacy method to yield to the background.  This method invokes ContinueOn with a ForceYield flag set.
        /// It is essential to specify the priority of this operation.  There should be consistent priorities throughout the execution and when
        /// in doubt, use AsyncTaskPriorityToken.GetFromCurrentThreadData().
        /// </summary>
        /// <example>
        /// <![CDATA[
        /// ICompositionHost host = ApplicationHelpers.TryGetHost();
        /// AsyncActivityManager activityManager = host.GetSharedExportedValue<AsyncActivityManager>();
        /// 
        /// await activityManager.YieldToBackground(AsyncTaskPriorityToken.GetFromCurrentThreadData());
        /// 
        /// // Continue with code not on UIthread
        /// 
        /// ]]>
        /// </example>
        /// <param name="activityManager">The activity manager that the activity will be enqueued within</param>
        /// <param name="priority">The priority of the material</param>
        /// <param name="description">A string that describes what this routine is doing for debugging</param>
        /// <description>When not in a method attributed with <see cref="NationalInstruments.Core.Interruptible"/></description>
        /// <returns>An instance of an awaitable type.</returns>
        public static ActivityAwaitable YieldToBackground(this IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, [CallerMemberName] string description = "")
        {
            // None together with ForceYield requests a yield to background work even when the
            // caller is not on the UI thread.
            return ContinueOn((Task)null, activityManager, ActivityResourceAffinities.None, priority, ContinuationOptions.ForceYield, description);
        }

        /// <summary>
        /// Will continue with the given function on the appropriate Scheduler based upon the synchronization context
        /// at the point of execution. This will not capture the executionContext or synchronizationContext
        /// and should be accompanied by a call to <see cref="DataMember.BeginUpdate"/> before posting and a call to
        /// <see cref="DataMember.EndUpdate"/> after the task will complete to make sure we emit events for changes that
        /// occurred on a background thread.
        /// </summary>
        /// <param name="task">The task being awaited</param>
        /// <param name="host">The composition host</param>
        /// <param name="continuationAction">The action to perform upon completion</param>
        public static void NIContinueWith(this Task task, ICompositionHost host, Action<Task> continuationAction)
        {
            // CancellationToken.None means the continuation cannot be cancelled.
            // ExecuteSynchronously lets it run inline on the thread that completes the task,
            // provided the chosen scheduler permits that.
            var awaiter = task.ContinueWith(continuationAction, System.Threading.CancellationToken.None, TaskContinuationOptions.ExecuteSynchronously, DetermineSchedulerForCompletion(host));
            // The continuation task is not returned to the caller, so faults in continuationAction
            // are not observed by the caller. IgnoreAwait is applied to it instead of an await.
            awaiter.IgnoreAwait();
        }

        /// <summary>
        /// Will continue with the given function on the appropriate Scheduler based upon the synchronization context
        /// at the point of execution. This will not capture the executionContext or synchronizationContext
        /// accompanied by a call to <see cref="DataMember.BeginUpdate"/> before posting and a call to
        /// <see cref="DataMember.EndUpdate"/> after the task will complete to make sure we emit events for changes that
        /// occurred on a background thread.
        /// </summary>
        /// <param name="task">The task being awaited</param>
        /// <param name="host">The composition host</param>
        /// <param name="continuationAction">The action to perform upon completion</param>
        public static void NIContinueWith<T>(this Task<T> task, ICompositionHost host, Action<Task<T>> continuationAction)
        {
            // This is the generic form. The continuation receives the completed Task<T>, so it can
            // read the result or the fault itself.
            var awaiter = task.ContinueWith(continuationAction, System.Threading.CancellationToken.None, TaskContinuationOptions.ExecuteSynchronously, DetermineSchedulerForCompletion(host));
            awaiter.IgnoreAwait();
        }

        /// <summary>
        /// Will determine the appropriate scheduler based upon our surrounding sync context.
        /// </summary>
        /// <returns>The determined TaskScheduler</returns>
        private static TaskScheduler DetermineSchedulerForCompletion(ICompositionHost host)
        {
            // Use the current sync context only if it is a dispatcher sync context, i.e. we are on the UI thread.
            // Otherwise use the current task scheduler.
            if (!(System.Threading.SynchronizationContext.Current is System.Windows.Threading.DispatcherSynchronizationContext))
            {
                // Off the UI thread there may be no synchronization context at all.
                // FromCurrentSynchronizationContext would throw in that case, so the ambient
                // scheduler is used instead. Outside a running task that ambient scheduler is
                // TaskScheduler.Default.
                return TaskScheduler.Current;
            }
            // This point is reached only under a DispatcherSynchronizationContext, so the
            // continuation is posted back to the dispatcher (UI) thread.
            return TaskScheduler.FromCurrentSynchronizationContext();
        }
    }
}
