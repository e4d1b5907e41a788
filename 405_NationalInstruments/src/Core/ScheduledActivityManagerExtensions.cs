using System;
using System.Threading;
using System.Threading.Tasks;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Static class for the extension methods of the <see cref="IScheduledActivityManager"/> interface.
    /// </summary>
    public static class ScheduledActivityManagerExtensions
    {
        /// <summary>
        /// Creates a task that can be awaited which completes when the given action has finished running on the UI thread.
        /// </summary>
        /// <param name="activityManager">The activity manager on which to schedule the job.</param>
        /// <param name="description">A description of the activity that will be shown to the user if this activity is
        /// deadlocked.</param>
        /// <param name="action">The action to run.</param>
        /// <returns>An awaitable task.</returns>
        public static Task RunUIActivityAsync(this IScheduledActivityManager activityManager, string description, Action action)
        {
            // The RunActivityAsync overloads for Action and Func<Task> require a predicate, so
            // overloads without one pass PlatformDispatcher.AsyncOperationAlwaysValid. When no
            // priority is given, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority is used.
            return activityManager.RunActivityAsync(ActivityResourceAffinities.UIThread, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
        }

        /// <summary>
        /// Creates a task that can be awaited which completes when the given action and any tasks it spawns have finished
        /// running on the UI thread.
        /// </summary>
        /// <param name="activityManager">The activity manager on which to schedule the job.</param>
        /// <param name="description">A description of the activity that will be shown to the user if this activity is
        /// deadlocked.</param>
        /// <param name="action">The asynchronous action to run.</param>
        /// <returns>An awaitable task that completes when the UI thread action task and all its descendants have
        /// completed.</returns>
        public static Task RunUIActivityAsync(this IScheduledActivityManager activityManager, string description, Func<Task> action)
        {
            // This is the Func<Task> form of the call above, with the same default predicate and
            // priority.
            return activityManager.RunActivityAsync(ActivityResourceAffinities.UIThread, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
        }

        /// <summary>
        /// Creates a task that can be awaited which completes when the given action has finished running on the UI thread.
        /// </summary>
        /// <param name="activityManager">The activity manager on which to schedule the job.</param>
        /// <param name="cancellationToken">Token used to cancel this operation.</param>
        /// <param name="description">A description of the activity that will be shown to the user if this activity is
        /// deadlocked.</param>
        /// <param name="action">The asynchronous action to run.</param>
        /// <returns>An awaitable task.</returns>
        /// <exception cref="OperationCanceledException">The task was cancelled.</exception>
        public static Task RunUIActivityAsync(this IScheduledActivityManager activityManager, CancellationToken cancellationToken, string description, Func<CancellationToken, Task> action)
        {
            // The token goes both to the activity and, through it, to action. Cancellation can
            // therefore skip the activity or be observed inside action.
            return activityManager.RunActivityAsync(ActivityResourceAffinities.UIThread, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, cancellationToken, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
        }

        /// <summary>
        /// Creates a task that can be awaited which completes when the given function has finished running on the UI
        /// thread.
        /// </summary>
        /// <typeparam name="TResult">Result type.</typeparam>
        /// <param name="activityManager">The activity manager on which to schedule the job.</param>
        /// <param name="description">A description of the activity that will be shown to the user if this activity is
        /// deadlocked.</param>
        /// <param name="func">The function to run.</param>
        /// <returns>An awaitable task that contains the result after completion.</returns>
        public static Task<TResult> RunUIActivityAsync<TResult>(this IScheduledActivityManager activityManager, string description, Func<TResult> func)
        {
            // No predicate is passed, because the result-returning RunActivityAsync overloads take
            // none. These run unless the activity is cancelled or stopped.
            return activityManager.RunActivityAsync<TResult>(ActivityResourceAffinities.UIThread, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, description, func);
        }

        /// <summary>
        /// Creates a task that can be awaited which completes when the given function and any tasks it spawns have
        /// finished running on the UI thread.
        /// </summary>
        /// <typeparam name="TResult">Result type.</typeparam>
        /// <param name="activityManager">The activity manager on which to schedule the job.</param>
        /// <param name="description">A description of the activity that will be shown to the user if this activity is
        /// deadlocked.</param>
        /// <param name="func">The asynchronous function to run.</param>
        /// <returns>An awaitable task that completes when the UI thread function task and all its descendants have
        /// completed.</returns>
        public static Task<TResult> RunUIActivityAsync<TResult>(this IScheduledActivityManager activityManager, string description, Func<Task<TResult>> func)
        {
            return activityManager.RunActivityAsync<TResult>(ActivityResourceAffinities.UIThread, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, description, func);
        }

        /// <summary>
        /// Creates a task that can be awaited which completes when the given function and any tasks it spawns have
        /// finished running on the UI thread.
        /// </summary>
        /// <typeparam name="TResult">Result type.</typeparam>
        /// <param name="activityManager">The activity manager on which to schedule the job.</param>
        /// <param name="cancellationToken">Token used to cancel this operation.</param>
        /// <param name="description">A description of the activity that will be shown to the user if this activity is
        /// deadlocked.</param>
        /// <param name="func">The asynchronous function to run.</param>
        /// <returns>An awaitable task that completes when the UI thread function task and all its descendants have
        /// completed.</returns>
        /// <exception cref="OperationCanceledException">The task was cancelled.</exception>
        public static Task<TResult> RunUIActivityAsync<TResult>(this IScheduledActivityManager activityManager, CancellationToken cancellationToken, string description, Func<CancellationToken, Task<TResult>> func)
        {
            // Cancellation is the only way to skip this function, since no validity predicate
            // applies to result-returning activities.
            return activityManager.RunActivityAsync<TResult>(ActivityResourceAffinities.UIThread, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, cancellationToken, description, func);
        }

        /// <summary>
        /// Creates a task that can be awaited which completes when the given action and any tasks it spawns have finished
        /// running on the UI thread.
        /// </summary>
        /// <param name="activityManager">The activity manager on which to schedule the job.</param>
        /// <param name="priority">Priority of the activity.</param>
        /// <param name="description">A description of the activity that will be shown to the user if this activity is
        /// deadlocked.</param>
        /// <param name="action">The action to run.</param>
        /// <returns>An awaitable task that completes when the UI thread action task and all its descendants have
        /// completed.</returns>
        public static Task RunUIActivityAsync(this IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, string description, Action action)
        {
            // This is the same as the priority-less overload except that the caller's priority
            // replaces the default.
            return activityManager.RunActivityAsync(ActivityResourceAffinities.UIThread, priority, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
        }

        /// <summary>
        /// Creates a task that can be awaited which completes when the given action and any tasks it spawns have finished
        /// running on the UI thread.
        /// </summary>
        /// <param name="activityManager">The activity manager on which to schedule the job.</param>
        /// <param name="priority">Priority of the activity.</param>
        /// <param name="description">A description of the activity that will be shown to the user if this activity is
        /// deadlocked.</param>
        /// <param name="action">The asynchronous action to run.</param>
        /// <returns>An awaitable task that completes when the UI thread action task and all its descendants have
        /// completed.</returns>
        public static Task RunUIActivityAsync(this IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, string description, Func<Task> action)
        {
            return activityManager.RunActivityAsync(ActivityResourceAffinities.UIThread, priority, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
        }

        /// <summary>
        /// Creates a task that can be awaited which completes when the given action and any tasks it spawns have finished
        /// running on the UI thread.
        /// </summary>
        /// <param name="activityManager">The activity manager on which to schedule the job.</param>
        /// <param name="priority">Priority of the activity.</param>
        /// <param name="cancellationToken">Token used to cancel this operation.</param>
        /// <param name="description">A description of the activity that will be shown to the user if this activity is
        /// deadlocked.</param>
        /// <param name="action">The asynchronous action to run.</param>
        /// <returns>An awaitable task that completes when the UI thread action task and all its descendants have
        /// completed.</returns>
        /// <exception cref="OperationCanceledException">The task was cancelled.</exception>
        public static Task RunUIActivityAsync(this IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, CancellationToken cancellationToken, string description, Func<CancellationToken, Task> action)
        {
            return activityManager.RunActivityAsync(ActivityResourceAffinities.UIThread, priority, cancellationToken, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
        }

        /// <summary>
        /// Creates a task that can be awaited which completes when the given function and any tasks it spawns have
        /// finished running on the UI thread.
        /// </summary>
        /// <typeparam name="TResult">Result type.</typeparam>
        /// <param name="activityManager">The activity manager on which to schedule the job.</param>
        /// <param name="priority">Priority of the activity.</param>
        /// <param name="description">A description of the activity that will be shown to the user if this activity is
        /// deadlocked.</param>
        /// <param name="func">The function to run.</param>
        /// <returns>An awaitable task that contains the result after completion.</returns>
        public static Task<TResult> RunUIActivityAsync<TResult>(this IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, string description, Func<TResult> func)
        {
            // The explicit type argument is omitted here and inferred from func. It resolves to
            // the same Func<TResult> overload as the explicit calls.
            return activityManager.RunActivityAsync(ActivityResourceAffinities.UIThread, priority, description, func);
        }

        /// <summary>
        /// Creates a task that can be awaited which completes when the given function and any tasks it spawns have
        /// finished running on the UI thread.
        /// </summary>
        /// <typeparam name="TResult">Result type.</typeparam>
        /// <param name="activityManager">The activity manager on which to schedule the job.</param>
        /// <param name="priority">Priority of the activity.</param>
        /// <param name="description">A description of the activity that will be shown to the user if this activity is
        /// deadlocked.</param>
        /// <param name="func">The asynchronous function to run.</param>
        /// <returns>An awaitable task that completes when the UI thread function task and all its descendants have
        /// completed.</returns>
        public static Task<TResult> RunUIActivityAsync<TResult>(this IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, string description, Func<Task<TResult>> func)
        {
            return activityManager.RunActivityAsync(ActivityResourceAffinities.UIThread, priority, description, func);
        }

        /// <summary>
        /// Creates a task that can be awaited which completes when the given function and any tasks it spawns have
        /// finished running on the UI thread.
        /// </summary>
        /// <typeparam name="TResult">Result type.</typeparam>
        /// <param name="activityManager">The activity manager on which to schedule the job.</param>
        /// <param name="priority">Priority of the activity.</param>
        /// <param name="cancellationToken">Token used to cancel this operation.</param>
        /// <param name="description">A description of the activity that will be shown to the user if this activity is
        /// deadlocked.</param>
        /// <param name="func">The asynchronous function to run.</param>
        /// <returns>An awaitable task that completes when the UI thread function task and all its descendants have
        /// completed.</returns>
        /// <exception cref="OperationCanceledException">The task was cancelled.</exception>
        public static Task<TResult> RunUIActivityAsync<TResult>(this IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, CancellationToken cancellationToken, string description, Func<CancellationToken, Task<TResult>> func)
        {
            return activityManager.RunActivityAsync<TResult>(ActivityResourceAffinities.UIThread, priority, cancellationToken, description, func);
        }

        /// <summary>
        /// Creates a task that can be awaited which, only if the activity is not canceled, completes when the given action and any tasks it spawns, have finished running on the UI thread.
        /// </summary>
        /// <param name="activityManager">The activity manager on which to schedule the job.</param>
        /// <param name="priority">Priority of the activity.</param>
        /// <param name="description">A description of the activity that will be shown to the user if this activity is
        /// deadlocked.</param>
        /// <param name="isValid">Predicate to invoke before invoking the action. action not invoked if false</param>
        /// <param name="action">asynchronous action to be invoked, if the action needs to access disposed objects, isValid should check if it is disposed</param>
        /// <returns>An awaitable task that completes when the UI thread action task and all its descendants have
        /// completed.</returns>
        public static Task RunUIActivityAsync(this IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, string description, Func<bool> isValid, Func<Task> action)
        {
            // The caller's isValid replaces PlatformDispatcher.AsyncOperationAlwaysValid. If
            // action touches objects that may be disposed, isValid must check them, because it is
            // the only gate before action runs.
            return activityManager.RunActivityAsync(ActivityResourceAffinities.UIThread, priority, description, isValid, action);
        }

        /// <summary>
        /// Creates a task that can be awaited which, only if the activity is not canceled, completes when the given action and any tasks it spawns, have finished running on the UI thread.
        /// </summary>
        /// <param name="activityManager">The activity manager on which to schedule the job.</param>
        /// <param name="priority">Priority of the activity.</param>
        /// <param name="description">A description of the activity that will be shown to the user if this activity is
        /// deadlocked.</param>
        /// <param name="isValid">Predicate to invoke before invoking the action. action not invoked if false</param>
        /// <param name="action">asynchronous action to be invoked, if the action needs to access disposed objects, isValid should check if it is disposed</param>
        /// <returns>An awaitable task that completes when the UI thread action task and all its descendants have
        /// completed.</returns>
        public static Task RunUIActivityAsync(this IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, string description, Func<bool> isValid, Action action)
        {
            // This is the synchronous Action form of the overload above, with the same predicate
            // rule.
            return activityManager.RunActivityAsync(ActivityResourceAffinities.UIThread, priority, description, isValid, action);
        }

        /// <summary>
        /// Creates a task that can be awaited which, only if the activity is not canceled, completes when the given action and any tasks it spawns, have finished running on the UI thread.
        /// If booleanIsValid =false action is invoked with isValid set as false, otherwise it is is invoked with isValid = true.
        /// </summary>
        /// <param name="activityManager">The activity manager on which to schedule the job.</param>
        /// <param name="priority">Priority of the activity.</param>
        /// <param name="description">A description of the activity that will be shown to the user if this activity is
        /// deadlocked.</param>
        /// <param name="isValid">Predicate to invoke before invoking the action. action not invoked if false</param>
        /// <param name="action">asynchronous action to be invoked</param>
        /// <returns>An awaitable task that completes when the UI thread action task and all its descendants have
        /// completed.</returns>
        public static Task RunUIActivityAsync(this IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, string description, Func<bool> isValid, Action<bool> action)
        {
            // Action<bool> is routed to BasicActivityWithCancel through RunActivityAsync. The
            // action must handle being invoked with false.
            return activityManager.RunActivityAsync(ActivityResourceAffinities.UIThread, priority, description, isValid, action);
        }

        /// <summary>
        /// Creates a task that can be awaited which completes when the given action has finished running on the UI thread.
        /// If already on the UI thread, run directly.
        /// </summary>
        /// <param name="activityManager">The activity manager on which to schedule the job.</param>
        /// <param name="description">A description of the activity that will be shown to the user if this activity is
        /// deadlocked.</param>
        /// <param name="action">The action to run.</param>
        /// <returns>A task that was either completed on the calling thread, or on the UI thread.</returns>
        public static Task RunUIActivityIfNecessaryAsync(this IScheduledActivityManager activityManager, string description, Action action)
        {
            // This delegates to the priority overload, so the IsUIThread shortcut lives in one
            // place for each delegate shape.
            return activityManager.RunUIActivityIfNecessaryAsync(AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, description, action);
        }

        /// <summary>
        /// Creates a task that can be awaited which completes when the given action and any tasks it spawns have finished
        /// running on the UI thread.
        /// If already on the UI thread, run directly.
        /// </summary>
        /// <param name="activityManager">The activity manager on which to schedule the job.</param>
        /// <param name="description">A description of the activity that will be shown to the user if this activity is
        /// deadlocked.</param>
        /// <param name="action">The asynchronous action to run.</param>
        /// <returns>A task that was either completed on the calling thread, or on the UI thread.</returns>
        public static Task RunUIActivityIfNecessaryAsync(this IScheduledActivityManager activityManager, string description, Func<Task> action)
        {
            // This delegates for the same reason as the Action overload. The default priority
            // matters only if the call is queued.
            return activityManager.RunUIActivityIfNecessaryAsync(AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, description, action);
        }

        /// <summary>
        /// Creates a task that can be awaited which completes when the given action has finished running on the UI thread.
        /// If already on the UI thread, run directly.
        /// </summary>
        /// <param name="activityManager">The activity manager on which to schedule the job.</param>
        /// <param name="cancellationToken">Token used to cancel this operation.</param>
        /// <param name="description">A description of the activity that will be shown to the user if this activity is
        /// deadlocked.</param>
        /// <param name="action">The asynchronous action to run.</param>
        /// <returns>A task that was either completed on the calling thread, or on the UI thread.</returns>
        /// <exception cref="OperationCanceledException">The task was cancelled.</exception>
        public static Task RunUIActivityIfNecessaryAsync(this IScheduledActivityManager activityManager, CancellationToken cancellationToken, string description, Func<CancellationToken, Task> action)
        {
            // This delegates as well. On the UI thread the token is not checked before action is
            // invoked.
            return activityManager.RunUIActivityIfNecessaryAsync(AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, cancellationToken, description, action);
        }

        /// <summary>
        /// Creates a task that can be awaited which completes when the given function has finished running on the UI
        /// thread.
        /// If already on the UI thread, run directly.
        /// </summary>
        /// <typeparam name="TResult">Result type.</typeparam>
        /// <param name="activityManager">The activity manager on which to schedule the job.</param>
        /// <param name="description">A description of the activity that will be shown to the user if this activity is
        /// deadlocked.</param>
        /// <param name="func">The function to run.</param>
        /// <returns>A task that was either completed on the calling thread, or on the UI thread.</returns>
        public static Task<TResult> RunUIActivityIfNecessaryAsync<TResult>(this IScheduledActivityManager activityManager, string description, Func<TResult> func)
        {
            // This delegates as well. A result produced on the UI thread comes back in an already
            // completed task.
            return activityManager.RunUIActivityIfNecessaryAsync(AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, description, func);
        }

        /// <summary>
        /// Creates a task that can be awaited which completes when the given function and any tasks it spawns have
        /// finished running on the UI thread.
        /// If already on the UI thread, run directly.
        /// </summary>
        /// <typeparam name="TResult">Result type.</typeparam>
        /// <param name="activityManager">The activity manager on which to schedule the job.</param>
        /// <param name="description">A description of the activity that will be shown to the user if this activity is
        /// deadlocked.</param>
        /// <param name="func">The asynchronous function to run.</param>
        /// <returns>A task that was either completed on the calling thread, or on the UI thread.</returns>
        public static Task<TResult> RunUIActivityIfNecessaryAsync<TResult>(this IScheduledActivityManager activityManager, string description, Func<Task<TResult>> func)
        {
            return activityManager.RunUIActivityIfNecessaryAsync(AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, description, func);
        }

        /// <summary>
        /// Creates a task that can be awaited which completes when the given function and any tasks it spawns have
        /// finished running on the UI thread.
        /// If already on the UI thread, run directly.
        /// </summary>
        /// <typeparam name="TResult">Result type.</typeparam>
        /// <param name="activityManager">The activity manager on which to schedule the job.</param>
        /// <param name="cancellationToken">Token used to cancel this operation.</param>
        /// <param name="description">A description of the activity that will be shown to the user if this activity is
        /// deadlocked.</param>
        /// <param name="func">The asynchronous function to run.</param>
        /// <returns>A task that was either completed on the calling thread, or on the UI thread.</returns>
        /// <exception cref="OperationCanceledException">The task was cancelled.</exception>
        public static Task<TResult> RunUIActivityIfNecessaryAsync<TResult>(this IScheduledActivityManager activityManager, CancellationToken cancellationToken, string description, Func<CancellationToken, Task<TResult>> func)
        {
            return activityManager.RunUIActivityIfNecessaryAsync(AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, cancellationToken, description, func);
        }

        /// <summary>
        /// Creates a task that can be awaited which completes when the given action has finished running on the UI thread.
        /// If already on the UI thread, run directly.
        /// </summary>
        /// <param name="activityManager">The activity manager on which to schedule the job.</param>
        /// <param name="priority">Priority of the activity.</param>
        /// <param name="description">A description of the activity that will be shown to the user if this activity is
        /// deadlocked.</param>
        /// <param name="action">The action to run.</param>
        /// <returns>A task that was either completed on the calling thread, or on the UI thread.</returns>
        public static Task RunUIActivityIfNecessaryAsync(this IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, string description, Action action)
        {
            // On the UI thread the action runs synchronously before this method returns. It does
            // not go through the queue, so it runs ahead of UI activities that are already
            // scheduled, and priority and description are not used. A UI-thread caller that
            // blocked on a queued UI activity would be waiting on its own thread.
            if (activityManager.IsUIThread)
            {
                // An exception from action propagates straight to the caller and is not stored in
                // the returned task. Callers of this overload must handle both forms.
                action();
                // The task is already completed, so an await on it continues synchronously.
                return AsyncHelpers.CompletedTask;
            }

            return activityManager.RunActivityAsync(ActivityResourceAffinities.UIThread, priority, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
        }

        /// <summary>
        /// Creates a task that can be awaited which completes when the given action and any tasks it spawns have finished
        /// running on the UI thread.
        /// If already on the UI thread, run directly.
        /// </summary>
        /// <param name="activityManager">The activity manager on which to schedule the job.</param>
        /// <param name="priority">Priority of the activity.</param>
        /// <param name="description">A description of the activity that will be shown to the user if this activity is
        /// deadlocked.</param>
        /// <param name="action">The asynchronous action to run.</param>
        /// <returns>A task that was either completed on the calling thread, or on the UI thread.</returns>
        public static Task RunUIActivityIfNecessaryAsync(this IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, string description, Func<Task> action)
        {
            // The same shortcut applies to asynchronous actions. Action is started on the calling
            // thread and its own task is returned, and activityManager is not called on this path,
            // so priority and description go unused.
            if (activityManager.IsUIThread)
            {
                // An exception thrown synchronously by action propagates from this call. A fault
                // of the task it returns is seen only by awaiting that task.
                return action();
            }

            return activityManager.RunActivityAsync(ActivityResourceAffinities.UIThread, priority, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
        }

        /// <summary>
        /// Creates a task that can be awaited which completes when the given action and any tasks it spawns have finished
        /// running on the UI thread.
        /// If already on the UI thread, run directly.
        /// </summary>
        /// <param name="activityManager">The activity manager on which to schedule the job.</param>
        /// <param name="priority">Priority of the activity.</param>
        /// <param name="cancellationToken">Token used to cancel this operation.</param>
        /// <param name="description">A description of the activity that will be shown to the user if this activity is
        /// deadlocked.</param>
        /// <param name="action">The asynchronous action to run.</param>
        /// <returns>A task that was either completed on the calling thread, or on the UI thread.</returns>
        /// <exception cref="OperationCanceledException">The task was cancelled.</exception>
        public static Task RunUIActivityIfNecessaryAsync(this IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, CancellationToken cancellationToken, string description, Func<CancellationToken, Task> action)
        {
            if (activityManager.IsUIThread)
            {
                // The token is passed straight to action and is not checked first. An already
                // cancelled token does not stop the invocation on this path, so action must check
                // the token itself.
                return action(cancellationToken);
            }

            // On the queued path the activity receives the token, so cancellation before the
            // activity starts can decide whether action runs at all. The direct path above always
            // invokes action.
            return activityManager.RunActivityAsync(ActivityResourceAffinities.UIThread, priority, cancellationToken, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
        }

        /// <summary>
        /// Creates a task that can be awaited which completes when the given function has finished running on the UI
        /// thread.
        /// If already on the UI thread, run directly.
        /// </summary>
        /// <typeparam name="TResult">Result type.</typeparam>
        /// <param name="activityManager">The activity manager on which to schedule the job.</param>
        /// <param name="priority">Priority of the activity.</param>
        /// <param name="description">A description of the activity that will be shown to the user if this activity is
        /// deadlocked.</param>
        /// <param name="func">The function to run.</param>
        /// <returns>A task that was either completed on the calling thread, or on the UI thread.</returns>
        public static Task<TResult> RunUIActivityIfNecessaryAsync<TResult>(this IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, string description, Func<TResult> func)
        {
            if (activityManager.IsUIThread)
            {
                // Func runs synchronously, and its result is wrapped in an already completed task.
                // An exception from func propagates to the caller instead of faulting a task.
                return Task.FromResult<TResult>(func());
            }

            // Off the UI thread the call is queued exactly as RunUIActivityAsync would queue it.
            // The returned task then follows the activity's rules and ends cancelled if the
            // activity is cancelled or stopped. The direct path above never produces a cancelled
            // task.
            return activityManager.RunActivityAsync<TResult>(ActivityResourceAffinities.UIThread, priority, description, func);
        }

        /// <summary>
        /// Creates a task that can be awaited which completes when the given function and any tasks it spawns have
        /// finished running on the UI thread.
        /// If already on the UI thread, run directly.
        /// </summary>
        /// <typeparam name="TResult">Result type.</typeparam>
        /// <param name="activityManager">The activity manager on which to schedule the job.</param>
        /// <param name="priority">Priority of the activity.</param>
        /// <param name="description">A description of the activity that will be shown to the user if this activity is
        /// deadlocked.</param>
        /// <param name="func">The asynchronous function to run.</param>
        /// <returns>A task that was either completed on the calling thread, or on the UI thread.</returns>
        public static Task<TResult> RunUIActivityIfNecessaryAsync<TResult>(this IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, string description, Func<Task<TResult>> func)
        {
            if (activityManager.IsUIThread)
            {
                // The task returned by func is returned as is, with the same synchronous-exception
                // behaviour as the Func<Task> overload.
                return func();
            }

            return activityManager.RunActivityAsync<TResult>(ActivityResourceAffinities.UIThread, priority, description, func);
        }

        /// <summary>
        /// Creates a task that can be awaited which completes when the given function and any tasks it spawns have
        /// finished running on the UI thread.
        /// If already on the UI thread, run directly.
        /// </summary>
        /// <typeparam name="TResult">Result type.</typeparam>
        /// <param name="activityManager">The activity manager on which to schedule the job.</param>
        /// <param name="priority">Priority of the activity.</param>
        /// <param name="cancellationToken">Token used to cancel this operation.</param>
        /// <param name="description">A description of the activity that will be shown to the user if this activity is
        /// deadlocked.</param>
        /// <param name="func">The asynchronous function to run.</param>
        /// <returns>A task that was either completed on the calling thread, or on the UI thread.</returns>
        /// <exception cref="OperationCanceledException">The task was cancelled.</exception>
        public static Task<TResult> RunUIActivityIfNecessaryAsync<TResult>(this IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, CancellationToken cancellationToken, string description, Func<CancellationToken, Task<TResult>> func)
        {
            if (activityManager.IsUIThread)
            {
                // The token reaches func unchecked, as in the Func<CancellationToken, Task>
                // overload. A cancelled token only has effect if func observes it.
                return func(cancellationToken);
            }

            return activityManager.RunActivityAsync<TResult>(ActivityResourceAffinities.UIThread, priority, cancellationToken, description, func);
        }

        /// <summary>
        /// Creates a task that can be awaited which, only if the activity is not canceled, completes when the given action and any tasks it spawns, have finished running on the UI thread.
        /// If already on the UI thread, the action is invoked directly when isValid returns true; otherwise this returns without invoking it.
        /// </summary>
        /// <param name="activityManager">The activity manager on which to schedule the job.</param>
        /// <param name="priority">Priority of the activity.</param>
        /// <param name="description">A description of the activity that will be shown to the user if this activity is
        /// deadlocked.</param>
        /// <param name="isValid">Predicate to invoke before invoking the action. action not invoked if false</param>
        /// <param name="action">asynchronous action to be invoked, if the action needs to access disposed objects, isValid should check if it is disposed</param>
        /// <returns>A task that was either completed on the calling thread, or on the UI thread.</returns>
        public static Task RunUIActivityIfNecessaryAsync(this IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, string description, Func<bool> isValid, Func<Task> action)
        {
            // On the UI thread, isValid is evaluated once, now, on the calling thread. On the
            // queued path it goes into the activity and is checked before action runs, so the
            // state it checks can change between the request and the check.
            if (activityManager.IsUIThread)
            {
                if (isValid())
                {
                    return action();
                }

                // When isValid fails the task is already completed, and it is not cancelled.
                // Callers cannot tell from this task whether the action ran.
                return AsyncHelpers.CompletedTask;
            }

            // The queued path carries isValid into the activity instead of evaluating it here.
            return activityManager.RunActivityAsync(ActivityResourceAffinities.UIThread, priority, description, isValid, action);
        }

        /// <summary>
        /// Creates a task that can be awaited which, only if the activity is not canceled, completes when the given action and any tasks it spawns, have finished running on the UI thread.
        /// If already on the UI thread, the action is invoked directly when isValid returns true; otherwise this returns without invoking it.
        /// </summary>
        /// <param name="activityManager">The activity manager on which to schedule the job.</param>
        /// <param name="priority">Priority of the activity.</param>
        /// <param name="description">A description of the activity that will be shown to the user if this activity is
        /// deadlocked.</param>
        /// <param name="isValid">Predicate to invoke before invoking the action. action not invoked if false</param>
        /// <param name="action">asynchronous action to be invoked, if the action needs to access disposed objects, isValid should check if it is disposed</param>
        /// <returns>A task that was either completed on the calling thread, or on the UI thread.</returns>
        public static Task RunUIActivityIfNecessaryAsync(this IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, string description, Func<bool> isValid, Action action)
        {
            if (activityManager.IsUIThread)
            {
                // This is the synchronous counterpart: isValid and action both run on the calling
                // thread before this returns.
                if (isValid())
                {
                    action();
                }

                // When isValid passed, action has already finished by this point. An exception
                // from either delegate propagates to the caller instead of reaching this task.
                return AsyncHelpers.CompletedTask;
            }

            // Off the UI thread the predicate is deferred to the activity, as in the Func<Task>
            // overload.
            return activityManager.RunActivityAsync(ActivityResourceAffinities.UIThread, priority, description, isValid, action);
        }

        /// <summary>
        /// Creates a task that can be awaited which completes when the given action has finished running, on a background thread.
        /// </summary>
        /// <param name="activityManager">The activity manager on which to schedule the job.</param>
        /// <param name="description">A description of the activity that will be shown to the user if this activity is
        /// deadlocked.</param>
        /// <param name="action">The action to run.</param>
        /// <returns>An awaitable task.</returns>
        public static Task RunBackgroundActivityAsync(this IScheduledActivityManager activityManager, string description, Action action)
        {
            // ActivityResourceAffinities.None is the only difference from the matching
            // RunUIActivityAsync overload: the activity has no UI-thread affinity. The background
            // methods have no equivalent of the IsUIThread shortcut and always queue the activity.
            return activityManager.RunActivityAsync(ActivityResourceAffinities.None, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
        }

        /// <summary>
        /// Creates a task that can be awaited which completes when the given action and any tasks it spawns have finished
        /// running, on a background thread.
        /// </summary>
        /// <param name="activityManager">The activity manager on which to schedule the job.</param>
        /// <param name="description">A description of the activity that will be shown to the user if this activity is
        /// deadlocked.</param>
        /// <param name="action">The asynchronous action to run.</param>
        /// <returns>An awaitable task that completes when the action task and all its descendants have
        /// completed.</returns>
        public static Task RunBackgroundActivityAsync(this IScheduledActivityManager activityManager, string description, Func<Task> action)
        {
            // This uses the same affinity and default priority as the Action overload, for an
            // async action.
            return activityManager.RunActivityAsync(ActivityResourceAffinities.None, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
        }

        /// <summary>
        /// Creates a task that can be awaited which completes when the given action has finished running, on a background
        /// thread.
        /// </summary>
        /// <param name="activityManager">The activity manager on which to schedule the job.</param>
        /// <param name="cancellationToken">Token used to cancel this operation.</param>
        /// <param name="description">A description of the activity that will be shown to the user if this activity is
        /// deadlocked.</param>
        /// <param name="action">The asynchronous action to run.</param>
        /// <returns>An awaitable task.</returns>
        /// <exception cref="OperationCanceledException">The task was cancelled.</exception>
        public static Task RunBackgroundActivityAsync(this IScheduledActivityManager activityManager, CancellationToken cancellationToken, string description, Func<CancellationToken, Task> action)
        {
            return activityManager.RunActivityAsync(ActivityResourceAffinities.None, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, cancellationToken, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
        }

        /// <summary>
        /// Creates a task that can be awaited which completes when the given function has finished running on a background
        /// thread.
        /// </summary>
        /// <typeparam name="TResult">Result type.</typeparam>
        /// <param name="activityManager">The activity manager on which to schedule the job.</param>
        /// <param name="description">A description of the activity that will be shown to the user if this activity is
        /// deadlocked.</param>
        /// <param name="func">The function to run.</param>
        /// <returns>An awaitable task that contains the result after completion.</returns>
        public static Task<TResult> RunBackgroundActivityAsync<TResult>(this IScheduledActivityManager activityManager, string description, Func<TResult> func)
        {
            // The result-returning background overloads take no predicate either. Only
            // cancellation or stopping ends them without a result.
            return activityManager.RunActivityAsync<TResult>(ActivityResourceAffinities.None, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, description, func);
        }

        /// <summary>
        /// Creates a task that can be awaited which completes when the given function and any tasks it spawns have finished
        /// running, on a background thread.
        /// </summary>
        /// <typeparam name="TResult">Result type.</typeparam>
        /// <param name="activityManager">The activity manager on which to schedule the job.</param>
        /// <param name="description">A description of the activity that will be shown to the user if this activity is
        /// deadlocked.</param>
        /// <param name="func">The asynchronous function to run.</param>
        /// <returns>An awaitable task that completes when the function task and all its descendants have
        /// completed.</returns>
        public static Task<TResult> RunBackgroundActivityAsync<TResult>(this IScheduledActivityManager activityManager, string description, Func<Task<TResult>> func)
        {
            return activityManager.RunActivityAsync<TResult>(ActivityResourceAffinities.None, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, description, func);
        }

        /// <summary>
        /// Creates a task that can be awaited which completes when the given function and any tasks it spawns have finished
        /// running, on a background thread.
        /// </summary>
        /// <typeparam name="TResult">Result type.</typeparam>
        /// <param name="activityManager">The activity manager on which to schedule the job.</param>
        /// <param name="cancellationToken">Token used to cancel this operation.</param>
        /// <param name="description">A description of the activity that will be shown to the user if this activity is
        /// deadlocked.</param>
        /// <param name="func">The asynchronous function to run.</param>
        /// <returns>An awaitable task that completes when the function task and all its descendants have
        /// completed.</returns>
        /// <exception cref="OperationCanceledException">The task was cancelled.</exception>
        public static Task<TResult> RunBackgroundActivityAsync<TResult>(this IScheduledActivityManager activityManager, CancellationToken cancellationToken, string description, Func<CancellationToken, Task<TResult>> func)
        {
            return activityManager.RunActivityAsync<TResult>(ActivityResourceAffinities.None, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, cancellationToken, description, func);
        }

        /// <summary>
        /// Creates a task that can be awaited which completes when the given action and any tasks it spawns have finished
        /// running, on a background thread.
        /// </summary>
        /// <param name="activityManager">The activity manager on which to schedule the job.</param>
        /// <param name="priority">Priority of the activity.</param>
        /// <param name="description">A description of the activity that will be shown to the user if this activity is
        /// deadlocked.</param>
        /// <param name="action">The action to run.</param>
        /// <returns>An awaitable task that completes when the action task and all its descendants have
        /// completed.</returns>
        public static Task RunBackgroundActivityAsync(this IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, string description, Action action)
        {
            // The caller's priority replaces the default, and everything else matches the
            // priority-less overload.
            return activityManager.RunActivityAsync(ActivityResourceAffinities.None, priority, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
        }

        /// <summary>
        /// Creates a task that can be awaited which completes when the given action and any tasks it spawns have finished
        /// running, on a background thread.
        /// </summary>
        /// <param name="activityManager">The activity manager on which to schedule the job.</param>
        /// <param name="priority">Priority of the activity.</param>
        /// <param name="description">A description of the activity that will be shown to the user if this activity is
        /// deadlocked.</param>
        /// <param name="action">The asynchronous action to run.</param>
        /// <returns>An awaitable task that completes when the action task and all its descendants have
        /// completed.</returns>
        public static Task RunBackgroundActivityAsync(this IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, string description, Func<Task> action)
        {
            return activityManager.RunActivityAsync(ActivityResourceAffinities.None, priority, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
        }

        /// <summary>
        /// Creates a task that can be awaited which completes when the given action and any tasks it spawns have finished
        /// running, on a background thread.
        /// </summary>
        /// <param name="activityManager">The activity manager on which to schedule the job.</param>
        /// <param name="priority">Priority of the activity.</param>
        /// <param name="cancellationToken">Token used to cancel this operation.</param>
        /// <param name="description">A description of the activity that will be shown to the user if this activity is
        /// deadlocked.</param>
        /// <param name="action">The asynchronous action to run.</param>
        /// <returns>An awaitable task that completes when the action task and all its descendants have
        /// completed.</returns>
        /// <exception cref="OperationCanceledException">The task was cancelled.</exception>
        public static Task RunBackgroundActivityAsync(this IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, CancellationToken cancellationToken, string description, Func<CancellationToken, Task> action)
        {
            return activityManager.RunActivityAsync(ActivityResourceAffinities.None, priority, cancellationToken, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
        }

        /// <summary>
        /// Creates a task that can be awaited which completes when the given function and any tasks it spawns have finished
        /// running, on a background thread.
        /// </summary>
        /// <typeparam name="TResult">Result type.</typeparam>
        /// <param name="activityManager">The activity manager on which to schedule the job.</param>
        /// <param name="priority">Priority of the activity.</param>
        /// <param name="description">A description of the activity that will be shown to the user if this activity is
        /// deadlocked.</param>
        /// <param name="func">The function to run.</param>
        /// <returns>An awaitable task that contains the result after completion.</returns>
        public static Task<TResult> RunBackgroundActivityAsync<TResult>(this IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, string description, Func<TResult> func)
        {
            return activityManager.RunActivityAsync<TResult>(ActivityResourceAffinities.None, priority, description, func);
        }

        /// <summary>
        /// Creates a task that can be awaited which completes when the given function and any tasks it spawns have finished
        /// running, on a background thread.
        /// </summary>
        /// <typeparam name="TResult">Result type.</typeparam>
        /// <param name="activityManager">The activity manager on which to schedule the job.</param>
        /// <param name="priority">Priority of the activity.</param>
        /// <param name="description">A description of the activity that will be shown to the user if this activity is
        /// deadlocked.</param>
        /// <param name="func">The asynchronous function to run.</param>
        /// <returns>An awaitable task that completes when the function task and all its descendants have
        /// completed.</returns>
        public static Task<TResult> RunBackgroundActivityAsync<TResult>(this IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, string description, Func<Task<TResult>> func)
        {
            return activityManager.RunActivityAsync<TResult>(ActivityResourceAffinities.None, priority, description, func);
        }

        /// <summary>
        /// Creates a task that can be awaited which completes when the given function and any tasks it spawns have finished
        /// running, on a background thread.
        /// </summary>
        /// <typeparam name="TResult">Result type.</typeparam>
        /// <param name="activityManager">The activity manager on which to schedule the job.</param>
        /// <param name="priority">Priority of the activity.</param>
        /// <param name="cancellationToken">Token used to cancel this operation.</param>
        /// <param name="description">A description of the activity that will be shown to the user if this activity is
        /// deadlocked.</param>
        /// <param name="func">The asynchronous function to run.</param>
        /// <returns>An awaitable task that completes when the function task and all its descendants have
        /// completed.</returns>
        /// <exception cref="OperationCanceledException">The task was cancelled.</exception>
        public static Task<TResult> RunBackgroundActivityAsync<TResult>(this IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, CancellationToken cancellationToken, string description, Func<CancellationToken, Task<TResult>> func)
        {
            return activityManager.RunActivityAsync<TResult>(ActivityResourceAffinities.None, priority, cancellationToken, description, func);
        }

        /// <summary>
        /// Creates a task that can be awaited which, only if the activity is not canceled, completes when the given action
        /// and any tasks it spawns have finished running on a background thread.
        /// </summary>
        /// <param name="activityManager">The activity manager on which to schedule the job.</param>
        /// <param name="priority">Priority of the activity.</param>
        /// <param name="description">A description of the activity that will be shown to the user if this activity is
        /// deadlocked.</param>
        /// <param name="isValid">Predicate to invoke before invoking the action. action not invoked if false</param>
        /// <param name="action">asynchronous action to be invoked, if the action needs to access disposed objects, isValid should check if it is disposed</param>
        /// <returns>An awaitable task that completes when the action task and all its descendants have
        /// completed.</returns>
        public static Task RunBackgroundActivityAsync(this IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, string description, Func<bool> isValid, Action action)
        {
            // The caller's isValid gates the action exactly as in the UI overloads, but with no
            // UI-thread affinity.
            return activityManager.RunActivityAsync(ActivityResourceAffinities.None, priority, description, isValid, action);
        }

        /// <summary>
        /// Creates a task that can be awaited which, only if the activity is not canceled, completes when the given action
        /// and any tasks it spawns have finished running on a background thread.
        /// </summary>
        /// <param name="activityManager">The activity manager on which to schedule the job.</param>
        /// <param name="priority">Priority of the activity.</param>
        /// <param name="description">A description of the activity that will be shown to the user if this activity is
        /// deadlocked.</param>
        /// <param name="isValid">Predicate to invoke before invoking the action. action not invoked if false</param>
        /// <param name="action">asynchronous action to be invoked, if the action needs to access disposed objects, isValid should check if it is disposed</param>
        /// <returns>An awaitable task that completes when the action task and all its descendants have
        /// completed.</returns>
        public static Task RunBackgroundActivityAsync(this IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, string description, Func<bool> isValid, Func<Task> action)
        {
            // This is the Func<Task> form of the overload above, with the same predicate rule.
            return activityManager.RunActivityAsync(ActivityResourceAffinities.None, priority, description, isValid, action);
        }

        /// <summary>
        /// Creates a task that can be awaited which, only if the activity is not canceled, completes when the given action
        /// and any tasks it spawns have finished running on a specified block of resources.
        /// Action is invoked with either if the activity starts but is cancelled later or if the activity has been stopped -- in order to cleanup any resources appropriately and otherwise is invoked as if there was no cancellation.
        /// </summary>
        /// <param name="activityManager">The activity manager on which to schedule the job.</param>
        /// <param name="affinities">resource usage this activity should be ordered with respect to.</param>
        /// <param name="priority">Priority of the activity.</param>
        /// <param name="description">A description of the activity that will be shown to the user if this activity is
        /// deadlocked.</param>
        /// <param name="isValid">Predicate to invoke before invoking the action. action not invoked if false</param>
        /// <param name="action">asynchronous action to be invoked, if the action needs to access disposed objects, isValid should check if it is disposed</param>
        /// <returns>An awaitable task that completes when the action task and all its descendants have
        /// completed.</returns>
        public static Task RunActivityAsync(this IScheduledActivityManager activityManager, ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, string description, Func<bool> isValid, Action action)
        {
            // BasicActivity receives isValid together with action. Callers with no predicate of
            // their own pass PlatformDispatcher.AsyncOperationAlwaysValid, as the plain Action
            // overloads above do.
            BasicActivity activity = new BasicActivity(affinities, priority, description, isValid, action);
            return activityManager.RunActivityAsync(activity);
        }

        /// <summary>
        /// Creates a task that can be awaited which, only if the activity is not canceled, completes when the given action
        /// and any tasks it spawns have finished running on a specified block of resources.
        /// If the activity starts and is later cancelled then we invoke the action with isValid = false in order to properly dispose of any resources and then consider the activity cancelled.
        /// If the activity starts and is stopped due to going out of scope, we invoke the action with isValid unchanged, in order to clean up the resources.
        /// </summary>
        /// <param name="activityManager">The activity manager on which to schedule the job.</param>
        /// <param name="affinities">resource usage this activity should be ordered with respect to.</param>
        /// <param name="priority">Priority of the activity.</param>
        /// <param name="description">A description of the activity that will be shown to the user if this activity is
        /// deadlocked.</param>
        /// <param name="isValid">Predicate to invoke before invoking the action. action not invoked if false</param>
        /// <param name="action">asynchronous action to be invoked, if the action needs to access disposed objects, isValid should check if it is disposed</param>
        /// <returns>An awaitable task that completes when the action task and all its descendants have
        /// completed.</returns>
        public static Task RunActivityAsync(this IScheduledActivityManager activityManager, ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, string description, Func<bool> isValid, Func<Task> action)
        {
            // BasicAsyncFuncActivity is used for every Func<Task> action in this class, including
            // the fork wrapper, which reaches a different constructor.
            var activity = new BasicAsyncFuncActivity(affinities, priority, description, isValid, action);
            return activityManager.RunActivityAsync(activity);
        }

        /// <summary>
        /// Creates a task that can be awaited which, only if the activity is not canceled, completes when the given action
        /// and any tasks it spawns have finished running on a specified block of resources.
        /// If the activity starts but is cancelled later, then we invoke the action with cancellationToken.isCancellationRequested = true. The token can be used to cancel any child tasks.
        /// If the activity starts but is stopped, we invoke the action with cancellationToken.isCancellationRequested = false. 
        /// </summary>
        /// <param name="activityManager">The activity manager on which to schedule the job.</param>
        /// <param name="affinities">resource usage this activity should be ordered with respect to.</param>
        /// <param name="priority">Priority of the activity.</param>
        /// <param name="cancellationToken">Token used to cancel this operation.</param>
        /// <param name="description">A description of the activity that will be shown to the user if this activity is
        /// deadlocked.</param>
        /// <param name="isValid">Predicate to invoke before invoking the action. action not invoked if false</param>
        /// <param name="action">asynchronous action to be invoked, if the action needs to access disposed objects, isValid should check if it is disposed</param>
        /// <returns>An awaitable task that completes when the action task and all its descendants have
        /// completed.</returns>
        public static Task RunActivityAsync(this IScheduledActivityManager activityManager, ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, CancellationToken cancellationToken, string description, Func<bool> isValid, Action<CancellationToken> action)
        {
            // The token comes before description in this constructor. The summary describes the
            // token as already cancelled when action is invoked after a later cancellation, so
            // action must tolerate that state, not just observe it.
            var activity = new BasicActivity(affinities, priority, cancellationToken, description, isValid, action);
            return activityManager.RunActivityAsync(activity);
        }

        /// <summary>
        /// Creates a task that can be awaited which, only if the activity is not canceled, completes when the given action
        /// and any tasks it spawns have finished running on a specified block of resources.
        /// If the activity starts but is cancelled later, then we invoke the action with cancellationToken.isCancellationRequested = true. The token can be used to cancel any child tasks.
        /// If the activity starts but is stopped, we invoke the action with cancellationToken.isCancellationRequested = false. 
        /// </summary>
        /// <param name="activityManager">The activity manager on which to schedule the job.</param>
        /// <param name="affinities">resource usage this activity should be ordered with respect to.</param>
        /// <param name="priority">Priority of the activity.</param>
        /// <param name="cancellationToken">Token used to cancel this operation.</param>
        /// <param name="description">A description of the activity that will be shown to the user if this activity is
        /// deadlocked.</param>
        /// <param name="isValid">Predicate to invoke before invoking the action. action not invoked if false</param>
        /// <param name="action">asynchronous action to be invoked, if the action needs to access disposed objects, isValid should check if it is disposed</param>
        /// <returns>An awaitable task that completes when the action task and all its descendants have
        /// completed.</returns>
        public static Task RunActivityAsync(this IScheduledActivityManager activityManager, ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, CancellationToken cancellationToken, string description, Func<bool> isValid, Func<CancellationToken, Task> action)
        {
            // This constructor takes description before cancellationToken, unlike BasicActivity
            // and BasicAsyncActivity<TResult>, which take the token first. The types differ, so
            // swapping them does not compile.
            var activity = new BasicAsyncFuncActivity(affinities, priority, description, cancellationToken, isValid, action);
            return activityManager.RunActivityAsync(activity);
        }

        /// <summary>
        /// Creates a task that can be awaited which, only if the activity is not canceled, completes when the given function
        /// has finished running on a specified block of resources.
        /// If the activity starts but is cancelled later, then we just consider this task cancelled.
        /// If the activity starts but is stopped, we just consider this task cancelled. Callers must handle task cancelled 
        /// (This method is designed to match the behavior of tasks that are run on schedulers that are aborted)
        /// </summary>
        /// <typeparam name="TResult">Result type.</typeparam>
        /// <param name="activityManager">The activity manager on which to schedule the job.</param>
        /// <param name="affinities">resource usage this activity should be ordered with respect to.</param>
        /// <param name="priority">Priority of the activity.</param>
        /// <param name="description">A description of the activity that will be shown to the user if this activity is
        /// deadlocked.</param>
        /// <param name="func">the function to run while not canceled.</param>
        /// <returns>An awaitable task that contains the result after completion.</returns>
        public static Task<TResult> RunActivityAsync<TResult>(this IScheduledActivityManager activityManager, ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, string description, Func<TResult> func)
        {
            // The result-returning activities take no validity predicate, and every TResult
            // overload in this class reaches one of these constructors. None of them has a
            // validity check, so only cancellation or stopping keeps func from producing a result,
            // and then the returned task ends cancelled.
            var activity = new BasicActivity<TResult>(affinities, priority, description, func);
            return activityManager.RunActivityAsync<TResult>(activity);
        }

        /// <summary>
        /// Creates a task that can be awaited which, only if the activity is not canceled, completes when the given function
        /// and any tasks it spawns have finished running on a specified block of resources.
        /// If the activity starts but is cancelled later, then we just consider this task cancelled.
        /// If the activity starts but is stopped, we just consider this task cancelled. Callers must handle task cancelled 
        /// (This method is designed to match the behavior of tasks that are run on schedulers that are aborted)
        /// </summary>
        /// <typeparam name="TResult">Result type.</typeparam>
        /// <param name="activityManager">The activity manager on which to schedule the job.</param>
        /// <param name="affinities">resource usage this activity should be ordered with respect to.</param>
        /// <param name="priority">Priority of the activity.</param>
        /// <param name="description">A description of the activity that will be shown to the user if this activity is
        /// deadlocked.</param>
        /// <param name="func">the asynchronous function to run while not canceled.</param>
        /// <returns>An awaitable task that completes when the function task and all its descendants have
        /// completed.</returns>
        public static Task<TResult> RunActivityAsync<TResult>(this IScheduledActivityManager activityManager, ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, string description, Func<Task<TResult>> func)
        {
            // Async functions with a result use BasicAsyncActivity<TResult>. Async actions without
            // one use BasicAsyncFuncActivity.
            var activity = new BasicAsyncActivity<TResult>(affinities, priority, description, func);
            return activityManager.RunActivityAsync<TResult>(activity);
        }

        /// <summary>
        /// Creates a task that can be awaited which, only if the activity is not canceled, completes when the given function
        /// and any tasks it spawns have finished running on a specified block of resources.
        /// If the activity starts but is cancelled later, then we just consider this task cancelled.
        /// If the activity starts but is stopped, we just consider this task cancelled. Callers must handle task cancelled 
        /// (This method is designed to match the behavior of tasks that are run on schedulers that are aborted)
        /// </summary>
        /// <typeparam name="TResult">Result type.</typeparam>
        /// <param name="activityManager">The activity manager on which to schedule the job.</param>
        /// <param name="affinities">resource usage this activity should be ordered with respect to.</param>
        /// <param name="priority">Priority of the activity.</param>
        /// <param name="cancellationToken">The cancellation token to use to decide if this job should be run, or can be ignored.</param>
        /// <param name="description">A description of the activity that will be shown to the user if this activity is
        /// deadlocked.</param>
        /// <param name="func">The function to run while not canceled. The token can be used to cancel any child tasks.</param>
        /// <returns>An awaitable task that contains the result after completion.</returns>
        public static Task<TResult> RunActivityAsync<TResult>(this IScheduledActivityManager activityManager, ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, CancellationToken cancellationToken, string description, Func<CancellationToken, TResult> func)
        {
            // This is the token variant of the synchronous function activity. The token is passed
            // before description, as for BasicActivity.
            var activity = new BasicActivity<TResult>(affinities, priority, cancellationToken, description, func);
            return activityManager.RunActivityAsync<TResult>(activity);
        }

        /// <summary>
        /// Creates a task that can be awaited which, only if the activity is not canceled, completes when the given function
        /// and any tasks it spawns have finished running on a specified block of resources.
        /// If the activity starts but is cancelled later, then we just consider this task cancelled.
        /// If the activity starts but is stopped, we just consider this task cancelled. Callers must handle task cancelled 
        /// (This method is designed to match the behavior of tasks that are run on schedulers that are aborted)
        /// </summary>
        /// <typeparam name="TResult">Result type.</typeparam>
        /// <param name="activityManager">The activity manager on which to schedule the job.</param>
        /// <param name="affinities">resource usage this activity should be ordered with respect to.</param>
        /// <param name="priority">Priority of the activity.</param>
        /// <param name="cancellationToken">The cancellation token to use to decide if this job should be run, or can be ignored.</param>
        /// <param name="description">A description of the activity that will be shown to the user if this activity is
        /// deadlocked.</param>
        /// <param name="func">The asynchronous function to run while not canceled. The token can be used to cancel any child tasks.</param>
        /// <returns>An awaitable task that completes when the function task and all its descendants have
        /// completed.</returns>
        public static Task<TResult> RunActivityAsync<TResult>(this IScheduledActivityManager activityManager, ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, CancellationToken cancellationToken, string description, Func<CancellationToken, Task<TResult>> func)
        {
            // The token is passed to the activity, which uses it both to decide whether func runs
            // and to hand to func for cancelling child tasks.
            var activity = new BasicAsyncActivity<TResult>(affinities, priority, cancellationToken, description, func);
            return activityManager.RunActivityAsync<TResult>(activity);
        }

        /// <summary>
        /// Creates a task that can be awaited which, only if the activity is not canceled, completes when the given action
        /// and any tasks it spawns have finished running on a specified block of resources.
        /// If the activity starts and is cancelled later we invoke the action with isValid set as false, otherwise it is is invoked with isValid = true.
        /// </summary>
        /// <param name="activityManager">The activity manager on which to schedule the job.</param>
        /// <param name="affinities">resource usage this activity should be ordered with respect to.</param>
        /// <param name="priority">Priority of the activity.</param>
        /// <param name="description">A description of the activity that will be shown to the user if this activity is
        /// deadlocked.</param>
        /// <param name="isValid">Predicate to invoke before invoking the action. action not invoked if false</param>
        /// <param name="action">asynchronous action to be invoked</param>
        /// <returns>An awaitable task that completes when the action task and all its descendants have
        /// completed.</returns>
        public static Task RunActivityAsync(this IScheduledActivityManager activityManager, ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, string description, Func<bool> isValid, Action<bool> action)
        {
            // BasicActivityWithCancel is used only for Action<bool>, the one shape whose action
            // learns through its argument whether it ran validly. Per the summary, action is still
            // invoked, with false, when the activity is cancelled after starting, so action must
            // handle both values.
            var activity = new BasicActivityWithCancel(affinities, priority, description, isValid, action);
            return activityManager.RunActivityAsync(activity);
        }

        /// <summary>
        /// Runs the given function as an activity with the priority of the current background scheduler and no resource affinities.
        /// </summary>
        /// <param name="activityManager">The activity manager via which the fork should occur.</param>
        /// <param name="description">A description of the activity that will be shown to the user if this activity is
        /// deadlocked.</param>
        /// <param name="action">The function to run to spawn more activities.</param>
        /// <returns>An awaitable task.</returns>
        public static Task ForkActivityAsync(this IScheduledActivityManager activityManager, string description, Func<Task> action)
        {
            // The fork inherits the priority of the scheduler running the current code.
            // TaskScheduler.Current is a PrioritizedTaskScheduler only inside a task that such a
            // scheduler is running. On the UI thread or under the default scheduler the cast
            // yields null.
            var priority = TaskScheduler.Current as PrioritizedTaskScheduler;
            // Checks the precondition that this is called from inside a background activity. The
            // next line reads Priority from the same reference, so execution cannot continue
            // normally past a null here.
            Log.Assert(2742346639, priority != null, "Can only fork from a background activity");

            // The priority is read once, when the fork is requested, not when the forked activity
            // starts.
            var forkPriority = priority.Priority;
            // The wrapper is an async lambda that returns true, so it is a Func<Task<bool>>, not a
            // Func<Task>, and it reaches a different BasicAsyncFuncActivity constructor from the
            // one RunActivityAsync uses. Action is only invoked when the activity runs. Anything
            // action throws, or a fault of the task it returns, faults the wrapper task rather
            // than escaping from this method.
            var forkingActivity = new BasicAsyncFuncActivity(ActivityResourceAffinities.None, forkPriority, description, PlatformDispatcher.AsyncOperationAlwaysValid, async () =>
            {
                await action();
                return true;
            });

            // This is the only method here that hands its activity to ForkActivityAsync on the
            // manager. Every other method goes through RunActivityAsync. The activity has no
            // resource affinities, and its validity predicate is
            // PlatformDispatcher.AsyncOperationAlwaysValid.
            return activityManager.ForkActivityAsync(forkingActivity);
        }
    }
}
