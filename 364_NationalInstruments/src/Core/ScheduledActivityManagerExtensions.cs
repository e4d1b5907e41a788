using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace NationalInstruments.Core
{
	/// <summary>
	/// Defines extension methods for working with an <see cref="IScheduledActivityManager"/> service provider.
	/// </summary>
	[SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters",
		MessageId = "NationalInstruments.Log.Assert(System.Boolean,NationalInstruments.Tools.TagType,System.String)",
		Justification = "Need to post to Event Viewer, so cannot use resource manager")]
	[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
	public static class ScheduledActivityManagerExtensions
	{
		/// <summary>
		/// Yields the UI thread when long UI work would keep the user waiting: when user input is pending or a UI
		/// activity of a higher priority than UI work waits (<see cref="IScheduledActivityManager.YieldToUserInputAsync"/>
		/// at <see cref="AsyncTaskPriority.UI"/>); else completes at once (a type definition's refactoring yields so
		/// between the property nodes it updates).
		/// </summary>
		public static Task YieldUIThreadIfResponsivenessThresholdsExceededAsync(this IScheduledActivityManager activityManager)
		{
			return activityManager.YieldToUserInputAsync(AsyncTaskPriority.UI);
		}

		#region UIActivity

		/// <summary>
		/// Always goes through the manager, even when the caller is already on the UI thread, so
		/// the action is scheduled as its own activity rather than run inline;
		/// RunUIActivityIfNecessaryAsync is the form that can short-circuit. NoInlining keeps each
		/// wrapper as a separate frame in stack traces.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunUIActivityAsync(this IScheduledActivityManager activityManager, string description, Action action)
		{
			// Passing AsyncOperationAlwaysValid fills the isValid slot, which makes this call
			// resolve to the RunActivityAsync overload that builds a BasicActivity from a plain
			// Action.
			return activityManager.RunActivityAsync(ActivityResourceAffinities.UIThread, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
		}

		/// <summary>
		/// Same routing as the Action form, but the delegate accepts a CancellationToken; no caller
		/// token exists here, so which token the action sees is decided by BasicActivity and the
		/// manager, not by this wrapper.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunUIActivityAsync(this IScheduledActivityManager activityManager, string description, Action<CancellationToken> action)
		{
			return activityManager.RunActivityAsync(ActivityResourceAffinities.UIThread, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
		}

		/// <summary>
		/// Task-returning form, built as a BasicAsyncFuncActivity by the target overload. An async
		/// lambda with no return value binds here rather than to the Action overload, because C#
		/// prefers the Task-returning delegate type for async lambdas, so the returned task is tied
		/// to the activity built from that delegate.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunUIActivityAsync(this IScheduledActivityManager activityManager, string description, Func<Task> action)
		{
			return activityManager.RunActivityAsync(ActivityResourceAffinities.UIThread, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
		}

		/// <summary>
		/// Token-taking async form at default priority without a caller token; because
		/// AsyncOperationAlwaysValid is passed, the call lands on the isValid overload of
		/// RunActivityAsync rather than the one that supplies its own check.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunUIActivityAsync(this IScheduledActivityManager activityManager, string description, Func<CancellationToken, Task> action)
		{
			return activityManager.RunActivityAsync(ActivityResourceAffinities.UIThread, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
		}

		/// <summary>
		/// Identical to the previous overload except that the caller chooses the priority token, so
		/// moving a call between the two changes only the scheduling priority passed to the
		/// activity.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunUIActivityAsync(this IScheduledActivityManager activityManager, 
			AsyncTaskPriorityToken priority, 
			string description, Func<CancellationToken, Task> action)
		{
			return activityManager.RunActivityAsync(ActivityResourceAffinities.UIThread, priority, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
		}

		/// <summary>
		/// Forwards the caller's token to the RunActivityAsync overload that has a
		/// CancellationToken parameter, so the token reaches the BasicAsyncFuncActivity constructor
		/// instead of being dropped as in the token-less forms.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunUIActivityAsync(this IScheduledActivityManager activityManager, 
			CancellationToken cancellationToken,
			string description, Func<CancellationToken, Task> action)
		{
			return activityManager.RunActivityAsync(ActivityResourceAffinities.UIThread, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, cancellationToken, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
		}

		/// <summary>
		/// Result-returning form: the target overload has no isValid parameter, so no validity
		/// check is added at this layer and the activity is built as BasicActivity&lt;TResult&gt;
		/// from the function alone; the function's return value becomes the task's result.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task<TResult> RunUIActivityAsync<TResult>(this IScheduledActivityManager activityManager, string description, Func<TResult> func)
		{
			return activityManager.RunActivityAsync(ActivityResourceAffinities.UIThread, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, description, func);
		}

		/// <summary>
		/// Synchronous result with a token parameter but no caller token; routed to the
		/// BasicActivity&lt;TResult&gt; overload that takes a Func&lt;CancellationToken,
		/// TResult&gt;.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task<TResult> RunUIActivityAsync<TResult>(this IScheduledActivityManager activityManager, string description, Func<CancellationToken, TResult> func)
		{
			return activityManager.RunActivityAsync(ActivityResourceAffinities.UIThread, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, description, func);
		}

		/// <summary>
		/// The function returns its own Task&lt;TResult&gt;; BasicAsyncActivity&lt;TResult&gt;
		/// wraps it, so the caller receives a Task&lt;TResult&gt; carrying the value rather than a
		/// nested task.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task<TResult> RunUIActivityAsync<TResult>(this IScheduledActivityManager activityManager, string description, Func<Task<TResult>> func)
		{
			return activityManager.RunActivityAsync(ActivityResourceAffinities.UIThread, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, description, func);
		}

		/// <summary>
		/// Async result form whose delegate also receives a token; still built as
		/// BasicAsyncActivity&lt;TResult&gt; without any caller token.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task<TResult> RunUIActivityAsync<TResult>(this IScheduledActivityManager activityManager, string description, Func<CancellationToken, Task<TResult>> func)
		{
			return activityManager.RunActivityAsync(ActivityResourceAffinities.UIThread, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, description, func);
		}

		/// <summary>
		/// Caller token plus async result: resolves to the RunActivityAsync overload that passes
		/// the token into BasicAsyncActivity&lt;TResult&gt;, ahead of the description.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task<TResult> RunUIActivityAsync<TResult>(this IScheduledActivityManager activityManager, 
			CancellationToken cancellationToken,
			string description, Func<CancellationToken, Task<TResult>> func)
		{
			return activityManager.RunActivityAsync(ActivityResourceAffinities.UIThread, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, cancellationToken, description, func);
		}

		/// <summary>
		/// Priority-taking Action form; apart from the priority token this matches the first
		/// RunUIActivityAsync overload, including its use of AsyncOperationAlwaysValid.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunUIActivityAsync(this IScheduledActivityManager activityManager, 
			AsyncTaskPriorityToken priority, 
			string description, Action action)
		{
			return activityManager.RunActivityAsync(ActivityResourceAffinities.UIThread, priority, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
		}

		/// <summary>
		/// Priority-taking form for an action that accepts a token; no caller token is available,
		/// so none is forwarded.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunUIActivityAsync(this IScheduledActivityManager activityManager, 
			AsyncTaskPriorityToken priority, 
			string description, Action<CancellationToken> action)
		{
			return activityManager.RunActivityAsync(ActivityResourceAffinities.UIThread, priority, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
		}
		
		/// <summary>
		/// Priority-taking async form; as with the default-priority version, async lambdas bind
		/// here rather than to the Action overload.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunUIActivityAsync(this IScheduledActivityManager activityManager, 
			AsyncTaskPriorityToken priority, 
			string description, Func<Task> action)
		{
			return activityManager.RunActivityAsync(ActivityResourceAffinities.UIThread, priority, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
		}

		/// <summary>
		/// Priority comes before the caller token in this signature; the other UI overloads that
		/// take both follow the same order.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunUIActivityAsync(this IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, 
			CancellationToken cancellationToken,
			string description, Func<CancellationToken, Task> action)
		{
			return activityManager.RunActivityAsync(ActivityResourceAffinities.UIThread, priority, cancellationToken, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
		}
		
		/// <summary>
		/// Priority-taking synchronous result; like every result overload in this class it adds no
		/// validity check before forwarding.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task<TResult> RunUIActivityAsync<TResult>(this IScheduledActivityManager activityManager, 
			AsyncTaskPriorityToken priority, string description, Func<TResult> func)
		{
			return activityManager.RunActivityAsync(ActivityResourceAffinities.UIThread, priority, description, func);
		}

		/// <summary>
		/// Priority-taking synchronous result whose function receives a token; no caller token is
		/// forwarded.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task<TResult> RunUIActivityAsync<TResult>(this IScheduledActivityManager activityManager, 
			AsyncTaskPriorityToken priority, string description, Func<CancellationToken, TResult> func)
		{
			return activityManager.RunActivityAsync(ActivityResourceAffinities.UIThread, priority, description, func);
		}

		/// <summary>
		/// Priority-taking async result, wrapped by BasicAsyncActivity&lt;TResult&gt; in the target
		/// overload.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task<TResult> RunUIActivityAsync<TResult>(this IScheduledActivityManager activityManager, 
			AsyncTaskPriorityToken priority, string description, Func<Task<TResult>> func)
		{
			return activityManager.RunActivityAsync(ActivityResourceAffinities.UIThread, priority, description, func);
		}

		/// <summary>
		/// Priority-taking async result whose function receives a token, without a caller token.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task<TResult> RunUIActivityAsync<TResult>(this IScheduledActivityManager activityManager, 
			AsyncTaskPriorityToken priority, string description, Func<CancellationToken, Task<TResult>> func)
		{
			return activityManager.RunActivityAsync(ActivityResourceAffinities.UIThread, priority, description, func);
		}

		/// <summary>
		/// Priority plus caller token for an async result; both are forwarded to the
		/// BasicAsyncActivity&lt;TResult&gt; constructor.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task<TResult> RunUIActivityAsync<TResult>(this IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, 
			CancellationToken cancellationToken, 
			string description, Func<CancellationToken, Task<TResult>> func)
		{
			return activityManager.RunActivityAsync(ActivityResourceAffinities.UIThread, priority, cancellationToken, description, func);
		}

		/// <summary>
		/// The caller's isValid takes the place of AsyncOperationAlwaysValid and is carried into
		/// the activity unchanged, so the activity, not this wrapper, decides whether to run the
		/// action.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunUIActivityAsync(this IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, 
			string description, 
			Func<bool> isValid, Func<Task> action)
		{
			return activityManager.RunActivityAsync(
				ActivityResourceAffinities.UIThread,
				priority, description, isValid, action);
		}

		/// <summary>
		/// Same as the previous overload for a delegate that receives a token; isValid is forwarded
		/// as given.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunUIActivityAsync(this IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, string description, Func<bool> isValid, Func<CancellationToken, Task> action)
		{
			return activityManager.RunActivityAsync(
				ActivityResourceAffinities.UIThread,
				priority, description, isValid, action);
		}

		/// <summary>
		/// Synchronous Action with a caller-supplied validity check, forwarded to the BasicActivity
		/// overload.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunUIActivityAsync(this IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, string description, Func<bool> isValid, Action action)
		{
			return activityManager.RunActivityAsync(
				ActivityResourceAffinities.UIThread,
				priority, description, isValid, action);
		}

		/// <summary>
		/// Synchronous Action&lt;CancellationToken&gt; with a caller-supplied validity check,
		/// forwarded to the BasicActivity overload.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunUIActivityAsync(this IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, string description, Func<bool> isValid, Action<CancellationToken> action)
		{
			return activityManager.RunActivityAsync(
				ActivityResourceAffinities.UIThread,
				priority, description, isValid, action);
		}

		/// <summary>
		/// Action&lt;bool&gt; selects BasicActivityWithCancel downstream. Only the UI family
		/// exposes this delegate shape, and it has no IfNecessary counterpart, so it is always
		/// scheduled through the manager.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunUIActivityAsync(this IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, string description, Func<bool> isValid, Action<bool> action)
		{
			return activityManager.RunActivityAsync(
				ActivityResourceAffinities.UIThread,
				priority, description, isValid, action);
		}

		/// <summary>
		/// On the UI thread the action runs synchronously and an already completed task is
		/// returned, so no activity is created; an exception from the action then escapes this call
		/// directly instead of being carried by a task. Off the UI thread it schedules exactly as
		/// RunUIActivityAsync(description, action) does.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunUIActivityIfNecessaryAsync(this IScheduledActivityManager activityManager, string description, Action action)
		{
			if (activityManager.IsUIThread)
			{
				action();
				return AsyncHelpers.CompletedTask;
			}
			else
			{
				return activityManager.RunActivityAsync(ActivityResourceAffinities.UIThread, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
			}
		}

		/// <summary>
		/// The inline path hands the caller's own token to the action, so a cancellation requested
		/// before the call is visible to it; the scheduled path passes the same token to the
		/// activity constructor.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunUIActivityIfNecessaryAsync(this IScheduledActivityManager activityManager,
			CancellationToken cancellationToken, string description, Action<CancellationToken> action)
		{
			if (activityManager.IsUIThread)
			{
				action(cancellationToken);
				return AsyncHelpers.CompletedTask;
			}
			else
			{
				return activityManager.RunActivityAsync(ActivityResourceAffinities.UIThread, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, cancellationToken, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
			}
		}

		/// <summary>
		/// With no caller token, the inline path passes CancellationToken.None, so an action run in
		/// place has nothing it can observe for cancellation; the scheduled path leaves the token
		/// to the activity.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunUIActivityIfNecessaryAsync(this IScheduledActivityManager activityManager, string description, Action<CancellationToken> action)
		{
			if (activityManager.IsUIThread)
			{
				action(CancellationToken.None);
				return AsyncHelpers.CompletedTask;
			}
			else
			{
				return activityManager.RunActivityAsync(ActivityResourceAffinities.UIThread, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
			}
		}

		/// <summary>
		/// On the UI thread the action's own task is returned, so the caller awaits the real work
		/// with no wrapper; a non-async delegate that throws before returning a task makes this
		/// call throw.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunUIActivityIfNecessaryAsync(this IScheduledActivityManager activityManager, string description, Func<Task> action)
		{
			if (activityManager.IsUIThread)
			{
				return action();
			}
			else
			{
				return activityManager.RunActivityAsync(ActivityResourceAffinities.UIThread, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
			}
		}

		/// <summary>
		/// Inline path passes CancellationToken.None and returns the action's task as is; off the
		/// UI thread it is scheduled at default priority.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunUIActivityIfNecessaryAsync(this IScheduledActivityManager activityManager, string description, Func<CancellationToken, Task> action)
		{
			if (activityManager.IsUIThread)
			{
				return action(CancellationToken.None);
			}
			else
			{
				return activityManager.RunActivityAsync(ActivityResourceAffinities.UIThread, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
			}
		}

		/// <summary>
		/// Inline path passes the caller's token straight to the action; the scheduled path uses
		/// the token-taking RunActivityAsync overload so both paths see the same token.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunUIActivityIfNecessaryAsync(this IScheduledActivityManager activityManager, 
			CancellationToken cancellationToken,
			string description, Func<CancellationToken, Task> action)
		{
			if (activityManager.IsUIThread)
			{
				return action(cancellationToken);
			}
			else
			{
				return activityManager.RunActivityAsync(ActivityResourceAffinities.UIThread, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, cancellationToken, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
			}
		}

		/// <summary>
		/// Task.FromResult wraps a value already computed, so on the UI thread func has finished
		/// before this returns; for example a func returning 5 yields a completed Task&lt;int&gt;
		/// holding 5, with no activity created.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task<TResult> RunUIActivityIfNecessaryAsync<TResult>(this IScheduledActivityManager activityManager, string description, Func<TResult> func)
		{
			if (activityManager.IsUIThread)
			{
				return Task.FromResult(func());
			}
			else
			{
				return activityManager.RunActivityAsync(ActivityResourceAffinities.UIThread, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, description, func);
			}
		}

		/// <summary>
		/// Inline result computed with CancellationToken.None, since this overload receives no
		/// caller token.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task<TResult> RunUIActivityIfNecessaryAsync<TResult>(this IScheduledActivityManager activityManager, string description, Func<CancellationToken,TResult> func)
		{
			if (activityManager.IsUIThread)
			{
				return Task.FromResult(func(CancellationToken.None));
			}
			else
			{
				return activityManager.RunActivityAsync(ActivityResourceAffinities.UIThread, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, description, func);
			}
		}

		/// <summary>
		/// On the UI thread func's own Task&lt;TResult&gt; is returned directly, skipping
		/// BasicAsyncActivity&lt;TResult&gt; entirely.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task<TResult> RunUIActivityIfNecessaryAsync<TResult>(this IScheduledActivityManager activityManager, string description, Func<Task<TResult>> func)
		{
			if (activityManager.IsUIThread)
			{
				return func();
			}
			else
			{
				return activityManager.RunActivityAsync(ActivityResourceAffinities.UIThread, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, description, func);
			}
		}

		/// <summary>
		/// Inline path calls func with CancellationToken.None and returns its task unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task<TResult> RunUIActivityIfNecessaryAsync<TResult>(this IScheduledActivityManager activityManager, string description, Func<CancellationToken, Task<TResult>> func)
		{
			if (activityManager.IsUIThread)
			{
				return func(CancellationToken.None);
			}
			else
			{
				return activityManager.RunActivityAsync(ActivityResourceAffinities.UIThread, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, description, func);
			}
		}

		/// <summary>
		/// Inline path gives func the caller's token; the scheduled path forwards that token to
		/// BasicAsyncActivity&lt;TResult&gt;.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task<TResult> RunUIActivityIfNecessaryAsync<TResult>(this IScheduledActivityManager activityManager, 
			CancellationToken cancellationToken,
			string description, Func<CancellationToken, Task<TResult>> func)
		{
			if (activityManager.IsUIThread)
			{
				return func(cancellationToken);
			}
			else
			{
				return activityManager.RunActivityAsync(ActivityResourceAffinities.UIThread, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, cancellationToken, description, func);
			}
		}

		/// <summary>
		/// Priority only affects the scheduled path; when the caller is already on the UI thread
		/// the action runs in place whatever priority was requested.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunUIActivityIfNecessaryAsync(this IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, 
			string description, Action action)
		{
			if (activityManager.IsUIThread)
			{
				action();
				return AsyncHelpers.CompletedTask;
			}
			else
			{
				return activityManager.RunActivityAsync(ActivityResourceAffinities.UIThread, priority, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
			}
		}

		/// <summary>
		/// As above, with CancellationToken.None passed to an action run in place.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunUIActivityIfNecessaryAsync(this IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, 
			string description, Action<CancellationToken> action)
		{
			if (activityManager.IsUIThread)
			{
				action(CancellationToken.None);
				return AsyncHelpers.CompletedTask;
			}
			else
			{
				return activityManager.RunActivityAsync(ActivityResourceAffinities.UIThread, priority, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
			}
		}

		/// <summary>
		/// Takes the token before the priority, the reverse of the token-and-priority Func overload
		/// that follows; the two types differ, so swapping the arguments fails to compile rather
		/// than mis-binding.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunUIActivityIfNecessaryAsync(this IScheduledActivityManager activityManager,
			CancellationToken cancellationToken,
			AsyncTaskPriorityToken priority, 
			string description, Action<CancellationToken> action)
		{
			if (activityManager.IsUIThread)
			{
				action(cancellationToken);
				return AsyncHelpers.CompletedTask;
			}
			else
			{
				return activityManager.RunActivityAsync(ActivityResourceAffinities.UIThread, priority, cancellationToken, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
			}
		}

		/// <summary>
		/// Priority-taking async form; on the UI thread the action's task is returned and the
		/// priority is not consulted.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunUIActivityIfNecessaryAsync(this IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, 
			string description, 
			Func<Task> action)
		{
			if (activityManager.IsUIThread)
			{
				return action();
			}
			else
			{
				return activityManager.RunActivityAsync(ActivityResourceAffinities.UIThread,
					priority, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
			}
		}

		/// <summary>
		/// Priority-taking async form whose inline call receives CancellationToken.None.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunUIActivityIfNecessaryAsync(this IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority,
			string description, Func<CancellationToken, Task> action)
		{
			if (activityManager.IsUIThread)
			{
				return action(CancellationToken.None);
			}
			else
			{
				return activityManager.RunActivityAsync(ActivityResourceAffinities.UIThread,
					priority, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
			}
		}

		/// <summary>
		/// Priority then token; inline the token goes straight to the action, scheduled it goes to
		/// the token-taking RunActivityAsync overload.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunUIActivityIfNecessaryAsync(this IScheduledActivityManager activityManager,
			AsyncTaskPriorityToken priority,
			CancellationToken cancellationToken,
			string description, Func<CancellationToken, Task> action)
		{
			if (activityManager.IsUIThread)
			{
				return action(cancellationToken);
			}
			else
			{
				return activityManager.RunActivityAsync(ActivityResourceAffinities.UIThread,
					priority, cancellationToken, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
			}
		}

		/// <summary>
		/// Priority-taking synchronous result; on the UI thread the value is computed immediately
		/// and wrapped with Task.FromResult.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task<TResult> RunUIActivityIfNecessaryAsync<TResult>(this IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, string description, Func<TResult> func)
		{
			if (activityManager.IsUIThread)
			{
				return Task.FromResult(func());
			}
			else
			{
				return activityManager.RunActivityAsync(
					ActivityResourceAffinities.UIThread,
					priority, description, func);
			}
		}

		/// <summary>
		/// As above for a function that takes a token, given CancellationToken.None when run in
		/// place.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task<TResult> RunUIActivityIfNecessaryAsync<TResult>(this IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, string description, Func<CancellationToken,TResult> func)
		{
			if (activityManager.IsUIThread)
			{
				return Task.FromResult(func(CancellationToken.None));
			}
			else
			{
				return activityManager.RunActivityAsync(
					ActivityResourceAffinities.UIThread,
					priority, description, func);
			}
		}

		/// <summary>
		/// Priority-taking async result; the inline path returns func's task directly.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task<TResult> RunUIActivityIfNecessaryAsync<TResult>(this IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, string description, Func<Task<TResult>> func)
		{
			if (activityManager.IsUIThread)
			{
				return func();
			}
			else
			{
				return activityManager.RunActivityAsync(
					ActivityResourceAffinities.UIThread,
					priority, description, func);
			}
		}

		/// <summary>
		/// Priority-taking async result whose inline call receives CancellationToken.None.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task<TResult> RunUIActivityIfNecessaryAsync<TResult>(this IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, string description, Func<CancellationToken, Task<TResult>> func)
		{
			if (activityManager.IsUIThread)
			{
				return func(CancellationToken.None);
			}
			else
			{
				return activityManager.RunActivityAsync(
					ActivityResourceAffinities.UIThread,
					priority, description, func);
			}
		}

		/// <summary>
		/// Priority and caller token; both paths give func the same token.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task<TResult> RunUIActivityIfNecessaryAsync<TResult>(this IScheduledActivityManager activityManager,
			AsyncTaskPriorityToken priority,
			CancellationToken cancellationToken,
			string description, Func<CancellationToken, Task<TResult>> func)
		{
			if (activityManager.IsUIThread)
			{
				return func(cancellationToken);
			}
			else
			{
				return activityManager.RunActivityAsync(
					ActivityResourceAffinities.UIThread,
					priority, cancellationToken, description, func);
			}
		}

		/// <summary>
		/// On the UI thread isValid is evaluated once, before the action; if it returns false a
		/// completed task is returned and the action never runs. Off the UI thread both delegates
		/// go to the activity unchanged, so the check is left to it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunUIActivityIfNecessaryAsync(this IScheduledActivityManager activityManager, 
			AsyncTaskPriorityToken priority, 
			string description, 
			Func<bool> isValid, Func<Task> action)
		{
			if (activityManager.IsUIThread)
			{
				if (isValid())
					return action();
				else
					return AsyncHelpers.CompletedTask;
			}
			else
			{
				return activityManager.RunActivityAsync(
					ActivityResourceAffinities.UIThread,
					priority, description, isValid, action);
			}
		}

		/// <summary>
		/// Same rule as the previous overload, with CancellationToken.None given to the action when
		/// it runs in place.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunUIActivityIfNecessaryAsync(this IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, string description, Func<bool> isValid, Func<CancellationToken, Task> action)
		{
			if (activityManager.IsUIThread)
			{
				if (isValid())
					return action(CancellationToken.None);
				else
					return AsyncHelpers.CompletedTask;
			}
			else
			{
				return activityManager.RunActivityAsync(
					ActivityResourceAffinities.UIThread,
					priority, description, isValid, action);
			}
		}

		/// <summary>
		/// When isValid is false nothing runs and the same completed task is returned as when the
		/// action ran, so the caller cannot tell from the task whether the action executed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunUIActivityIfNecessaryAsync(this IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, string description, Func<bool> isValid, Action action)
		{
			if (activityManager.IsUIThread)
			{
				if (isValid())
					action();
				
				return AsyncHelpers.CompletedTask;
			}
			else
			{
				return activityManager.RunActivityAsync(
					ActivityResourceAffinities.UIThread,
					priority, description, isValid, action);
			}
		}

		/// <summary>
		/// As above for an action taking a token; a false isValid skips the call and still returns
		/// a completed task.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunUIActivityIfNecessaryAsync(this IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, string description, Func<bool> isValid, Action<CancellationToken> action)
		{
			if (activityManager.IsUIThread)
			{
				if (isValid())
					action(CancellationToken.None);
				
				return AsyncHelpers.CompletedTask;
			}
			else
			{
				return activityManager.RunActivityAsync(
					ActivityResourceAffinities.UIThread,
					priority, description, isValid, action);
			}
		}

		#endregion

		#region BackgroundActivity

		/// <summary>
		/// Background family: each overload mirrors a RunUIActivityAsync form but passes
		/// ActivityResourceAffinities.None instead of UIThread, and, like its UI twin, always goes
		/// through the manager.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunBackgroundActivityAsync(this IScheduledActivityManager activityManager, string description, Action action)
		{
			return activityManager.RunActivityAsync(ActivityResourceAffinities.None, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
		}

		/// <summary>
		/// Token-taking action at default priority without a caller token, forwarded with
		/// AsyncOperationAlwaysValid.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunBackgroundActivityAsync(this IScheduledActivityManager activityManager, 
			string description, Action<CancellationToken> action)
		{
			return activityManager.RunActivityAsync(ActivityResourceAffinities.None, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
		}

		/// <summary>
		/// Task-returning background action; an async lambda binds here rather than to the Action
		/// overload.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunBackgroundActivityAsync(this IScheduledActivityManager activityManager, string description, Func<Task> action)
		{
			return activityManager.RunActivityAsync(ActivityResourceAffinities.None, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
		}

		/// <summary>
		/// Task-returning background action whose delegate takes a token, with no caller token
		/// supplied.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunBackgroundActivityAsync(this IScheduledActivityManager activityManager, string description, Func<CancellationToken, Task> action)
		{
			return activityManager.RunActivityAsync(ActivityResourceAffinities.None, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
		}

		/// <summary>
		/// Forwards the caller's token to the token-taking RunActivityAsync overload, which builds
		/// BasicAsyncFuncActivity with it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunBackgroundActivityAsync(this IScheduledActivityManager activityManager, 
			CancellationToken cancellationToken,
			string description, 
			Func<CancellationToken, Task> action)
		{
			return activityManager.RunActivityAsync(ActivityResourceAffinities.None, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, cancellationToken, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
		}

		/// <summary>
		/// Background synchronous result at default priority; no validity check is added.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task<TResult> RunBackgroundActivityAsync<TResult>(this IScheduledActivityManager activityManager, string description, Func<TResult> func)
		{
			return activityManager.RunActivityAsync(ActivityResourceAffinities.None, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, description, func);
		}

		/// <summary>
		/// Background synchronous result whose function takes a token, without a caller token.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task<TResult> RunBackgroundActivityAsync<TResult>(this IScheduledActivityManager activityManager, string description, Func<CancellationToken,TResult> func)
		{
			return activityManager.RunActivityAsync(ActivityResourceAffinities.None, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, description, func);
		}

		/// <summary>
		/// Background async result wrapped by BasicAsyncActivity&lt;TResult&gt;.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task<TResult> RunBackgroundActivityAsync<TResult>(this IScheduledActivityManager activityManager, string description, Func<Task<TResult>> func)
		{
			return activityManager.RunActivityAsync(ActivityResourceAffinities.None, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, description, func);
		}

		/// <summary>
		/// Background async result whose function takes a token.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task<TResult> RunBackgroundActivityAsync<TResult>(this IScheduledActivityManager activityManager, string description, Func<CancellationToken, Task<TResult>> func)
		{
			return activityManager.RunActivityAsync(ActivityResourceAffinities.None, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, description, func);
		}

		/// <summary>
		/// Background async result with the caller's token forwarded ahead of the description.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task<TResult> RunBackgroundActivityAsync<TResult>(this IScheduledActivityManager activityManager, 
			CancellationToken cancellationToken,
			string description, 
			Func<CancellationToken, Task<TResult>> func)
		{
			return activityManager.RunActivityAsync(ActivityResourceAffinities.None, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, cancellationToken, description, func);
		}

		/// <summary>
		/// Priority-taking background Action, forwarded with AsyncOperationAlwaysValid.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunBackgroundActivityAsync(this IScheduledActivityManager activityManager, 
			AsyncTaskPriorityToken priority, string description, 
			Action action)
		{
			return activityManager.RunActivityAsync(ActivityResourceAffinities.None, priority, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
		}

		/// <summary>
		/// Priority-taking background action that receives a token; no caller token is forwarded.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunBackgroundActivityAsync(this IScheduledActivityManager activityManager, 
			AsyncTaskPriorityToken priority, 
			string description, 
			Action<CancellationToken> action)
		{
			return activityManager.RunActivityAsync(ActivityResourceAffinities.None, priority, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
		}

		/// <summary>
		/// Priority-taking Task-returning background action.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunBackgroundActivityAsync(this IScheduledActivityManager activityManager, 
			AsyncTaskPriorityToken priority, 
			string description,
			Func<Task> action)
		{
			return activityManager.RunActivityAsync(ActivityResourceAffinities.None, priority, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
		}

		/// <summary>
		/// Priority-taking Task-returning background action whose delegate takes a token.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunBackgroundActivityAsync(this IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, string description, 
			Func<CancellationToken, Task> action)
		{
			return activityManager.RunActivityAsync(ActivityResourceAffinities.None, priority, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
		}

		/// <summary>
		/// Priority plus caller token for a Task-returning action; both go into
		/// BasicAsyncFuncActivity.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunBackgroundActivityAsync(this IScheduledActivityManager activityManager, 
			AsyncTaskPriorityToken priority, 
			CancellationToken cancellationToken,
			string description, 
			Func<CancellationToken, Task> action)
		{
			return activityManager.RunActivityAsync(ActivityResourceAffinities.None, priority, cancellationToken, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
		}

		/// <summary>
		/// Priority-taking background synchronous result.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task<TResult> RunBackgroundActivityAsync<TResult>(this IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, 
			string description, 
			Func<TResult> func)
		{
			return activityManager.RunActivityAsync(ActivityResourceAffinities.None, priority, description, func);
		}

		/// <summary>
		/// Priority-taking background synchronous result whose function takes a token.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task<TResult> RunBackgroundActivityAsync<TResult>(this IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority,
			string description, 
			Func<CancellationToken, TResult> func)
		{
			return activityManager.RunActivityAsync(ActivityResourceAffinities.None, priority, description, func);
		}

		/// <summary>
		/// Priority-taking background async result.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task<TResult> RunBackgroundActivityAsync<TResult>(this IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority,
			string description, 
			Func<Task<TResult>> func)
		{
			return activityManager.RunActivityAsync(ActivityResourceAffinities.None, priority, description, func);
		}

		/// <summary>
		/// Priority-taking background async result whose function takes a token.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task<TResult> RunBackgroundActivityAsync<TResult>(this IScheduledActivityManager activityManager, 
			AsyncTaskPriorityToken priority,
			string description, 
			Func<CancellationToken, Task<TResult>> func)
		{
			return activityManager.RunActivityAsync(ActivityResourceAffinities.None, priority, description, func);
		}

		/// <summary>
		/// Synchronous function with priority and caller token: resolves to the RunActivityAsync
		/// overload that builds BasicActivity&lt;TResult&gt; with the token; the UI family has no
		/// synchronous-result overload that accepts a caller token.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task<TResult> RunBackgroundActivityAsync<TResult>(this IScheduledActivityManager activityManager, 
			AsyncTaskPriorityToken priority, 
			CancellationToken cancellationToken,
			string description, 
			Func<CancellationToken, TResult> func)
		{
			return activityManager.RunActivityAsync(ActivityResourceAffinities.None, priority, cancellationToken, description, func);
		}

		/// <summary>
		/// Priority and caller token for an async result, forwarded to
		/// BasicAsyncActivity&lt;TResult&gt;.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task<TResult> RunBackgroundActivityAsync<TResult>(this IScheduledActivityManager activityManager, 
			AsyncTaskPriorityToken priority,
			CancellationToken cancellationToken,
			string description, 
			Func<CancellationToken, Task<TResult>> func)
		{
			return activityManager.RunActivityAsync(ActivityResourceAffinities.None, priority, cancellationToken, description, func);
		}

		/// <summary>
		/// Background Action with a caller-supplied validity check, carried into BasicActivity
		/// unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunBackgroundActivityAsync(this IScheduledActivityManager activityManager, 
			AsyncTaskPriorityToken priority, string description, 
			Func<bool> isValid, Action action)
		{
			return activityManager.RunActivityAsync(ActivityResourceAffinities.None, priority, description, isValid, action);
		}

		/// <summary>
		/// Background Action&lt;CancellationToken&gt; with a caller-supplied validity check.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunBackgroundActivityAsync(this IScheduledActivityManager activityManager, 
			AsyncTaskPriorityToken priority, 
			string description, 
			Func<bool> isValid, Action<CancellationToken> action)
		{
			return activityManager.RunActivityAsync(ActivityResourceAffinities.None, priority, description, isValid, action);
		}


		/// <summary>
		/// Background Task-returning action with a caller-supplied validity check, built as
		/// BasicAsyncFuncActivity.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunBackgroundActivityAsync(this IScheduledActivityManager activityManager, 
			AsyncTaskPriorityToken priority, 
			string description, 
			Func<bool> isValid, Func<Task> action)
		{
			return activityManager.RunActivityAsync(ActivityResourceAffinities.None, priority, description, isValid, action);
		}


		/// <summary>
		/// Background Task-returning action taking a token, with a caller-supplied validity check.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunBackgroundActivityAsync(this IScheduledActivityManager activityManager, 
			AsyncTaskPriorityToken priority, 
			string description, 
			Func<bool> isValid, Func<CancellationToken,Task> action)
		{
			return activityManager.RunActivityAsync(ActivityResourceAffinities.None, priority, description, isValid, action);
		}

		/// <summary>
		/// Runs in place when the caller is already executing under any PrioritizedTaskScheduler,
		/// whatever its priority; otherwise schedules a background activity at
		/// WorkerNormalOrInheritedPriority. The test reads TaskScheduler.Current, so code on a pool
		/// thread that is not under such a scheduler still schedules.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunBackgroundActivityIfNecessaryAsync(this IScheduledActivityManager activityManager, 
			string description, 
			Action action)
		{
			if (IsOnPrioritizedTaskScheduler())
			{
				action();
				return AsyncHelpers.CompletedTask;
			}
			else
			{
				return activityManager.RunActivityAsync(ActivityResourceAffinities.None, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
			}
		}

		/// <summary>
		/// Same decision as above; an action run in place receives CancellationToken.None.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunBackgroundActivityIfNecessaryAsync(this IScheduledActivityManager activityManager, 
			string description, 
			Action<CancellationToken> action)
		{
			if (IsOnPrioritizedTaskScheduler())
			{
				action(CancellationToken.None);
				return AsyncHelpers.CompletedTask;
			}
			else
			{
				return activityManager.RunActivityAsync(ActivityResourceAffinities.None, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
			}
		}

		/// <summary>
		/// Under a PrioritizedTaskScheduler the action's own task is returned with no activity
		/// around it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunBackgroundActivityIfNecessaryAsync(this IScheduledActivityManager activityManager, 
			string description, 
			Func<Task> action)
		{
			if (IsOnPrioritizedTaskScheduler())
			{
				return action();
			}
			else
			{
				return activityManager.RunActivityAsync(ActivityResourceAffinities.None, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
			}
		}

		/// <summary>
		/// Inline path returns the action's task after calling it with CancellationToken.None.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunBackgroundActivityIfNecessaryAsync(this IScheduledActivityManager activityManager, 
			string description, 
			Func<CancellationToken, Task> action)
		{
			if (IsOnPrioritizedTaskScheduler())
			{
				return action(CancellationToken.None);
			}
			else
			{
				return activityManager.RunActivityAsync(ActivityResourceAffinities.None, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
			}
		}

		/// <summary>
		/// Inline path passes the caller's token; the scheduled path forwards the same token to the
		/// activity.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunBackgroundActivityIfNecessaryAsync(this IScheduledActivityManager activityManager, 
			CancellationToken cancellationToken,
			string description, 
			Func<CancellationToken, Task> action)
		{
			if (IsOnPrioritizedTaskScheduler())
			{
				return action(cancellationToken);
			}
			else
			{
				return activityManager.RunActivityAsync(ActivityResourceAffinities.None, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, cancellationToken, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
			}
		}

		/// <summary>
		/// Under a PrioritizedTaskScheduler the value is computed at once and wrapped with
		/// Task.FromResult, so an exception from func escapes this call directly.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task<TResult> RunBackgroundActivityIfNecessaryAsync<TResult>(this IScheduledActivityManager activityManager, string description, Func<TResult> func)
		{
			if (IsOnPrioritizedTaskScheduler())
			{
				return Task.FromResult(func());
			}
			else
			{
				return activityManager.RunActivityAsync(ActivityResourceAffinities.None, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, description, func);
			}
		}

		/// <summary>
		/// As above with CancellationToken.None given to func.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task<TResult> RunBackgroundActivityIfNecessaryAsync<TResult>(this IScheduledActivityManager activityManager, string description, Func<CancellationToken, TResult> func)
		{
			if (IsOnPrioritizedTaskScheduler())
			{
				return Task.FromResult(func(CancellationToken.None));
			}
			else
			{
				return activityManager.RunActivityAsync(ActivityResourceAffinities.None, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, description, func);
			}
		}

		/// <summary>
		/// Under a PrioritizedTaskScheduler func's task is returned as is.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task<TResult> RunBackgroundActivityIfNecessaryAsync<TResult>(this IScheduledActivityManager activityManager, string description, Func<Task<TResult>> func)
		{
			if (IsOnPrioritizedTaskScheduler())
			{
				return func();
			}
			else
			{
				return activityManager.RunActivityAsync(ActivityResourceAffinities.None, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, description, func);
			}
		}

		/// <summary>
		/// Inline path calls func with CancellationToken.None and returns its task.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task<TResult> RunBackgroundActivityIfNecessaryAsync<TResult>(this IScheduledActivityManager activityManager, string description, Func<CancellationToken, Task<TResult>> func)
		{
			if (IsOnPrioritizedTaskScheduler())
			{
				return func(CancellationToken.None);
			}
			else
			{
				return activityManager.RunActivityAsync(ActivityResourceAffinities.None, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, description, func);
			}
		}

		/// <summary>
		/// Inline path gives func the caller's token; scheduled path forwards it to
		/// BasicAsyncActivity&lt;TResult&gt;.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task<TResult> RunBackgroundActivityIfNecessaryAsync<TResult>(this IScheduledActivityManager activityManager,
			CancellationToken cancellationToken,
			string description, 
			Func<CancellationToken, Task<TResult>> func)
		{
			if (IsOnPrioritizedTaskScheduler())
			{
				return func(cancellationToken);
			}
			else
			{
				return activityManager.RunActivityAsync(ActivityResourceAffinities.None, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, cancellationToken, description, func);
			}
		}

		/// <summary>
		/// Priority-aware variant: runs in place only when the current PrioritizedTaskScheduler's
		/// priority is at least the requested one, so work asked for at a higher priority than the
		/// running scheduler's is handed to the manager at that priority instead.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunBackgroundActivityIfNecessaryAsync(this IScheduledActivityManager activityManager, 
			AsyncTaskPriorityToken priority, string description, Action action)
		{
			if (IsOnPrioritizedTaskScheduler(priority))
			{
				action();
				return AsyncHelpers.CompletedTask;
			}
			else
			{
				return activityManager.RunActivityAsync(ActivityResourceAffinities.None, priority, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
			}
		}

		/// <summary>
		/// Same priority test; an action run in place receives CancellationToken.None.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunBackgroundActivityIfNecessaryAsync(this IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, string description, Action<CancellationToken> action)
		{
			if (IsOnPrioritizedTaskScheduler(priority))
			{
				action(CancellationToken.None);
				return AsyncHelpers.CompletedTask;
			}
			else
			{
				return activityManager.RunActivityAsync(ActivityResourceAffinities.None, priority, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
			}
		}

		/// <summary>
		/// Same priority test; inline returns the action's task directly.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunBackgroundActivityIfNecessaryAsync(this IScheduledActivityManager activityManager, 
			AsyncTaskPriorityToken priority, 
			string description, 
			Func<Task> action)
		{
			if (IsOnPrioritizedTaskScheduler(priority))
			{
				return action();
			}
			else
			{
				return activityManager.RunActivityAsync(ActivityResourceAffinities.None, priority, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
			}
		}

		/// <summary>
		/// Same priority test; inline call receives CancellationToken.None.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunBackgroundActivityIfNecessaryAsync(this IScheduledActivityManager activityManager, 
			AsyncTaskPriorityToken priority, string description, Func<CancellationToken, Task> action)
		{
			if (IsOnPrioritizedTaskScheduler(priority))
			{
				return action(CancellationToken.None);
			}
			else
			{
				return activityManager.RunActivityAsync(ActivityResourceAffinities.None, priority, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
			}
		}

		/// <summary>
		/// Same priority test; both paths give the action the caller's token.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunBackgroundActivityIfNecessaryAsync(this IScheduledActivityManager activityManager, 
			AsyncTaskPriorityToken priority,
			CancellationToken cancellationToken,
			string description, 
			Func<CancellationToken, Task> action)
		{
			if (IsOnPrioritizedTaskScheduler(priority))
			{
				return action(cancellationToken);
			}
			else
			{
				return activityManager.RunActivityAsync(ActivityResourceAffinities.None, priority, cancellationToken, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
			}
		}

		/// <summary>
		/// Same priority test; inline result is wrapped with Task.FromResult.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task<TResult> RunBackgroundActivityIfNecessaryAsync<TResult>(this IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, string description, Func<TResult> func)
		{
			if (IsOnPrioritizedTaskScheduler(priority))
			{
				return Task.FromResult(func());
			}
			else
			{
				return activityManager.RunActivityAsync(ActivityResourceAffinities.None, priority, description, func);
			}
		}

		/// <summary>
		/// Same priority test; inline result computed with CancellationToken.None.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task<TResult> RunBackgroundActivityIfNecessaryAsync<TResult>(this IScheduledActivityManager activityManager, 
			AsyncTaskPriorityToken priority, string description, Func<CancellationToken,TResult> func)
		{
			if (IsOnPrioritizedTaskScheduler(priority))
			{
				return Task.FromResult(func(CancellationToken.None));
			}
			else
			{
				return activityManager.RunActivityAsync(ActivityResourceAffinities.None, priority, description, func);
			}
		}

		/// <summary>
		/// Same priority test; inline returns func's task unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task<TResult> RunBackgroundActivityIfNecessaryAsync<TResult>(this IScheduledActivityManager activityManager, 
			AsyncTaskPriorityToken priority, string description, Func<Task<TResult>> func)
		{
			if (IsOnPrioritizedTaskScheduler(priority))
			{
				return func();
			}
			else
			{
				return activityManager.RunActivityAsync(ActivityResourceAffinities.None, priority, description, func);
			}
		}

		/// <summary>
		/// Same priority test; inline call of func receives CancellationToken.None.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task<TResult> RunBackgroundActivityIfNecessaryAsync<TResult>(this IScheduledActivityManager activityManager, 
			AsyncTaskPriorityToken priority,
			string description,
			Func<CancellationToken, Task<TResult>> func)
		{
			if (IsOnPrioritizedTaskScheduler(priority))
			{
				return func(CancellationToken.None);
			}
			else
			{
				return activityManager.RunActivityAsync(ActivityResourceAffinities.None, priority, description, func);
			}
		}

		/// <summary>
		/// Same priority test; the caller's token reaches func on either path.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task<TResult> RunBackgroundActivityIfNecessaryAsync<TResult>(this IScheduledActivityManager activityManager, 
			AsyncTaskPriorityToken priority,
			CancellationToken cancellationToken,
			string description, 
			Func<CancellationToken, Task<TResult>> func)
		{
			if (IsOnPrioritizedTaskScheduler(priority))
			{
				return func(cancellationToken);
			}
			else
			{
				return activityManager.RunActivityAsync(ActivityResourceAffinities.None, priority, cancellationToken, description, func);
			}
		}

		/// <summary>
		/// When run in place, isValid is checked once before the action and a false result skips
		/// it; either way the returned task is already complete.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunBackgroundActivityIfNecessaryAsync(this IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, string description, Func<bool> isValid, Action action)
		{
			if (IsOnPrioritizedTaskScheduler(priority))
			{
				if (isValid())
					action();
				
				return AsyncHelpers.CompletedTask;
			}
			else
			{
				return activityManager.RunActivityAsync(ActivityResourceAffinities.None, priority, description, isValid, action);
			}
		}

		/// <summary>
		/// As above for an action taking a token, called with CancellationToken.None when isValid
		/// passes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunBackgroundActivityIfNecessaryAsync(this IScheduledActivityManager activityManager, AsyncTaskPriorityToken priority, string description, Func<bool> isValid, Action<CancellationToken> action)
		{
			if (IsOnPrioritizedTaskScheduler(priority))
			{
				if (isValid())
					action(CancellationToken.None);
				
				return AsyncHelpers.CompletedTask;
			}
			else
			{
				return activityManager.RunActivityAsync(ActivityResourceAffinities.None, priority, description, isValid, action);
			}
		}

		/// <summary>
		/// In place, a true isValid returns the action's task and a false one returns a completed
		/// task; scheduled, both delegates go to the activity.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunBackgroundActivityIfNecessaryAsync(this IScheduledActivityManager activityManager, 
			AsyncTaskPriorityToken priority, 
			string description, 
			Func<bool> isValid, Func<Task> action)
		{
			if (IsOnPrioritizedTaskScheduler(priority))
			{
				if (isValid())
					return action();
				else
					return AsyncHelpers.CompletedTask;
			}
			else
			{
				return activityManager.RunActivityAsync(ActivityResourceAffinities.None, priority, description, isValid, action);
			}
		}

		/// <summary>
		/// As above with CancellationToken.None passed to an action run in place.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Task RunBackgroundActivityIfNecessaryAsync(this IScheduledActivityManager activityManager,
			AsyncTaskPriorityToken priority, string description, Func<bool> isValid, Func<CancellationToken, Task> action)
		{
			if (IsOnPrioritizedTaskScheduler(priority))
			{
				if (isValid())
					return action(CancellationToken.None);
				else
					return AsyncHelpers.CompletedTask;
			}
			else
			{
				return activityManager.RunActivityAsync(ActivityResourceAffinities.None, priority, description, isValid, action);
			}
		}

		#endregion

		#region RunActivity

		/// <summary>
		/// Runs the <see cref="ScheduledActivity"/>. The function returns a <see cref="Task"/>.
		/// </summary>
		/// <param name="activityManager"></param>
		/// <param name="affinities">The <see cref="ActivityResourceAffinities"/> pass these through to the ScheduledActivity created.</param>
		/// <param name="priority">The <see cref="AsyncTaskPriorityToken"/> for this activity.</param>
		/// <param name="description">The description of the <see cref="ScheduledActivity"/>.</param>
		/// <param name="isValid">A Func that is checked each time this activity is about to run.</param>
		/// <param name="action">The action to run.</param>
		public static Task RunActivityAsync(this IScheduledActivityManager activityManager, ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, string description, Func<bool> isValid, Action action)
		{
			// Packs every argument into one BasicActivity; the manager's own
			// RunActivityAsync(activity) decides when and where it runs and supplies the task
			// returned here.
			var activity = new BasicActivity(affinities, priority, description, isValid, action);
			return activityManager.RunActivityAsync(activity);
		}

		/// <summary>
		/// Runs the <see cref="ScheduledActivity"/>. The function returns a <see cref="Task"/>.
		/// </summary>
		/// <param name="activityManager"></param>
		/// <param name="affinities">The <see cref="ActivityResourceAffinities"/> pass these through to the ScheduledActivity created.</param>
		/// <param name="priority">The <see cref="AsyncTaskPriorityToken"/> for this activity.</param>
		/// <param name="description">The description of the <see cref="ScheduledActivity"/>.</param>
		/// <param name="isValid">A Func that is checked each time this activity is about to run.</param>
		/// <param name="action">The action to run.</param>
		public static Task RunActivityAsync(this IScheduledActivityManager activityManager, ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, string description, Func<bool> isValid, Action<CancellationToken> action)
		{
			// Action<CancellationToken> uses the same BasicActivity class as the plain Action
			// form, through a different constructor.
			var activity = new BasicActivity(affinities, priority, description, isValid, action);
			return activityManager.RunActivityAsync(activity);
		}

		/// <summary>
		/// Runs the <see cref="ScheduledActivity"/>. The function returns a <see cref="Task"/>.
		/// </summary>
		/// <param name="activityManager"></param>
		/// <param name="affinities">The <see cref="ActivityResourceAffinities"/> pass these through to the ScheduledActivity created.</param>
		/// <param name="priority">The <see cref="AsyncTaskPriorityToken"/> for this activity.</param>
		/// <param name="description">The description of the <see cref="ScheduledActivity"/>.</param>
		/// <param name="isValid">A Func that is checked each time this activity is about to run.</param>
		/// <param name="action">The Func to run.</param>
		public static Task RunActivityAsync(this IScheduledActivityManager activityManager, ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, string description, Func<bool> isValid, Func<Task> action)
		{
			// Task-returning delegates use BasicAsyncFuncActivity instead of BasicActivity.
			var activity = new BasicAsyncFuncActivity(affinities, priority, description, isValid, action);
			return activityManager.RunActivityAsync(activity);
		}

		/// <summary>
		/// Runs the <see cref="ScheduledActivity"/>. The function returns a <see cref="Task"/>.
		/// </summary>
		/// <param name="activityManager"></param>
		/// <param name="affinities">The <see cref="ActivityResourceAffinities"/> pass these through to the ScheduledActivity created.</param>
		/// <param name="priority">The <see cref="AsyncTaskPriorityToken"/> for this activity.</param>
		/// <param name="description">The description of the <see cref="ScheduledActivity"/>.</param>
		/// <param name="action">The Func that will be called unconditionally.</param>
		public static Task RunActivityAsync(this IScheduledActivityManager activityManager, ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, string description, Func<CancellationToken, Task> action)
		{
			// Supplies AsyncOperationAlwaysValid as the check because this overload takes no
			// isValid.
			var activity = new BasicAsyncFuncActivity(affinities, priority, description, PlatformDispatcher.AsyncOperationAlwaysValid, action);
			return activityManager.RunActivityAsync(activity);
		}

		/// <summary>
		/// Runs the <see cref="ScheduledActivity"/>. The function returns a <see cref="Task"/>.
		/// </summary>
		/// <param name="activityManager"></param>
		/// <param name="affinities">The <see cref="ActivityResourceAffinities"/> pass these through to the ScheduledActivity created.</param>
		/// <param name="priority">The <see cref="AsyncTaskPriorityToken"/> for this activity.</param>
		/// <param name="description">The description of the <see cref="ScheduledActivity"/>.</param>
		/// <param name="action">The Func that will be called unconditionally.</param>
		public static Task RunActivityAsync(this IScheduledActivityManager activityManager, ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, string description, Func<Task> action)
		{
			// Supplies a lambda returning true as the check, since this overload takes no isValid.
			var activity = new BasicAsyncFuncActivity(affinities, priority, description, () => true, action);
			return activityManager.RunActivityAsync(activity);
		}

		/// <summary>
		/// Runs the <see cref="ScheduledActivity"/>. The function returns a <see cref="Task"/>.
		/// </summary>
		/// <param name="activityManager"></param>
		/// <param name="affinities">The <see cref="ActivityResourceAffinities"/> pass these through to the ScheduledActivity created.</param>
		/// <param name="priority">The <see cref="AsyncTaskPriorityToken"/> for this activity.</param>
		/// <param name="description">The description of the <see cref="ScheduledActivity"/>.</param>
		/// <param name="isValid">A Func that is checked each time this activity is about to run.</param>
		/// <param name="action">The Func to run.</param>
		public static Task RunActivityAsync(this IScheduledActivityManager activityManager, ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, string description, Func<bool> isValid, Func<CancellationToken, Task> action)
		{
			var activity = new BasicAsyncFuncActivity(affinities, priority, description, isValid, action);
			return activityManager.RunActivityAsync(activity);
		}

		/// <summary>
		/// Runs the <see cref="ScheduledActivity"/>. The function returns a <see cref="Task"/>.
		/// </summary>
		/// <param name="activityManager"></param>
		/// <param name="affinities">The <see cref="ActivityResourceAffinities"/> pass these through to the ScheduledActivity created.</param>
		/// <param name="priority">The <see cref="AsyncTaskPriorityToken"/> for this activity.</param>
		/// <param name="cancellationToken"></param>
		/// <param name="description">The description of the <see cref="ScheduledActivity"/>.</param>
		/// <param name="isValid">A Func that is checked each time this activity is about to run.</param>
		/// <param name="action">The action to run.</param>
		public static Task RunActivityAsync(this IScheduledActivityManager activityManager, ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, CancellationToken cancellationToken, string description, Func<bool> isValid, Action<CancellationToken> action)
		{
			// BasicActivity takes the token before the description, while BasicAsyncFuncActivity
			// below takes it after the description; keep each constructor's own order when editing
			// these calls.
			var activity = new BasicActivity(affinities, priority, cancellationToken, description, isValid, action);
			return activityManager.RunActivityAsync(activity);
		}

		/// <summary>
		/// Runs the <see cref="ScheduledActivity"/>. The function returns a <see cref="Task"/>.
		/// </summary>
		/// <param name="activityManager"></param>
		/// <param name="affinities">The <see cref="ActivityResourceAffinities"/> pass these through to the ScheduledActivity created.</param>
		/// <param name="priority">The <see cref="AsyncTaskPriorityToken"/> for this activity.</param>
		/// <param name="cancellationToken"></param>
		/// <param name="description">The description of the <see cref="ScheduledActivity"/>.</param>
		/// <param name="isValid">A Func that is checked each time this activity is about to run.</param>
		/// <param name="action">The Func to run.</param>
		public static Task RunActivityAsync(this IScheduledActivityManager activityManager, ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, CancellationToken cancellationToken, string description, Func<bool> isValid, Func<CancellationToken, Task> action)
		{
			// Token follows the description here, matching BasicAsyncFuncActivity's parameter
			// order.
			var activity = new BasicAsyncFuncActivity(affinities, priority, description, cancellationToken, isValid, action);
			return activityManager.RunActivityAsync(activity);
		}

		/// <summary>
		/// Runs the <see cref="ScheduledActivity"/>. The function returns a <see cref="Task"/>.
		/// </summary>
		/// <param name="activityManager"></param>
		/// <param name="affinities">The <see cref="ActivityResourceAffinities"/> pass these through to the ScheduledActivity created.</param>
		/// <param name="priority">The <see cref="AsyncTaskPriorityToken"/> for this activity.</param>
		/// <param name="description">The description of the <see cref="ScheduledActivity"/>.</param>
		/// <param name="func">The function that will be called unconditionally.</param>
		public static Task<TResult> RunActivityAsync<TResult>(this IScheduledActivityManager activityManager, ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, string description, Func<TResult> func)
		{
			// Result-returning activities receive no validity check; BasicActivity<TResult> is
			// built from the function alone.
			var activity = new BasicActivity<TResult>(affinities, priority, description, func);
			return activityManager.RunActivityAsync(activity);
		}

		/// <summary>
		/// Runs the <see cref="ScheduledActivity"/>. The function returns a <see cref="Task"/>.
		/// </summary>
		/// <param name="activityManager"></param>
		/// <param name="affinities">The <see cref="ActivityResourceAffinities"/> pass these through to the ScheduledActivity created.</param>
		/// <param name="priority">The <see cref="AsyncTaskPriorityToken"/> for this activity.</param>
		/// <param name="description">The description of the <see cref="ScheduledActivity"/>.</param>
		/// <param name="func">The Func that will be called unconditionally.</param>
		public static Task<TResult> RunActivityAsync<TResult>(this IScheduledActivityManager activityManager, ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, string description,
			Func<CancellationToken,TResult> func)
		{
			// Same class as the previous overload, through the constructor for a token-taking
			// function.
			var activity = new BasicActivity<TResult>(affinities, priority, description, func);
			return activityManager.RunActivityAsync(activity);
		}

		/// <summary>
		/// Runs the <see cref="ScheduledActivity"/>. The function returns a <see cref="Task"/>.
		/// </summary>
		/// <param name="activityManager"></param>
		/// <param name="affinities">The <see cref="ActivityResourceAffinities"/> pass these through to the ScheduledActivity created.</param>
		/// <param name="priority">The <see cref="AsyncTaskPriorityToken"/> for this activity.</param>
		/// <param name="description">The description of the <see cref="ScheduledActivity"/>.</param>
		/// <param name="func">The Func that will be called unconditionally.</param>
		public static Task<TResult> RunActivityAsync<TResult>(this IScheduledActivityManager activityManager, ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, string description, Func<Task<TResult>> func)
		{
			// Task<TResult>-returning functions use BasicAsyncActivity<TResult> so the returned
			// task carries TResult directly.
			var activity = new BasicAsyncActivity<TResult>(affinities, priority, description, func);
			return activityManager.RunActivityAsync(activity);
		}

		/// <summary>
		/// Runs the <see cref="ScheduledActivity"/>. The function returns a <see cref="Task"/>.
		/// </summary>
		/// <param name="activityManager"></param>
		/// <param name="affinities">The <see cref="ActivityResourceAffinities"/> pass these through to the ScheduledActivity created.</param>
		/// <param name="priority">The <see cref="AsyncTaskPriorityToken"/> for this activity.</param>
		/// <param name="description">The description of the <see cref="ScheduledActivity"/>.</param>
		/// <param name="func">The Func that will be called unconditionally.</param>
		public static Task<TResult> RunActivityAsync<TResult>(this IScheduledActivityManager activityManager, ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, string description,
			Func<CancellationToken, Task<TResult>> func)
		{
			// Same class as the previous overload for a function that takes a token.
			var activity = new BasicAsyncActivity<TResult>(affinities, priority, description, func);
			return activityManager.RunActivityAsync(activity);
		}

		/// <summary>
		/// Runs the <see cref="ScheduledActivity"/>. The function returns a <see cref="Task"/>.
		/// </summary>
		/// <param name="activityManager"></param>
		/// <param name="affinities">The <see cref="ActivityResourceAffinities"/> pass these through to the ScheduledActivity created.</param>
		/// <param name="priority">The <see cref="AsyncTaskPriorityToken"/> for this activity.</param>
		/// <param name="cancellationToken"></param>
		/// <param name="description">The description of the <see cref="ScheduledActivity"/>.</param>
		/// <param name="func">The Func that will be called unconditionally.</param>
		public static Task<TResult> RunActivityAsync<TResult>(this IScheduledActivityManager activityManager, ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, 
			CancellationToken cancellationToken,
			string description,
			Func<CancellationToken,TResult> func)
		{
			// Token precedes the description, as in the other BasicActivity constructors that take
			// one.
			var activity = new BasicActivity<TResult>(affinities, priority, cancellationToken, description, func);
			return activityManager.RunActivityAsync(activity);
		}

		/// <summary>
		/// Runs the <see cref="ScheduledActivity"/>. The function returns a <see cref="Task"/>.
		/// </summary>
		/// <param name="activityManager"></param>
		/// <param name="affinities">The <see cref="ActivityResourceAffinities"/> pass these through to the ScheduledActivity created.</param>
		/// <param name="priority">The <see cref="AsyncTaskPriorityToken"/> for this activity.</param>
		/// <param name="cancellationToken"></param>
		/// <param name="description">The description of the <see cref="ScheduledActivity"/>.</param>
		/// <param name="func">The Func that will be called unconditionally.</param>
		public static Task<TResult> RunActivityAsync<TResult>(this IScheduledActivityManager activityManager, ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority,
			CancellationToken cancellationToken,
			string description,
			Func<CancellationToken,Task<TResult>> func)
		{
			// Token precedes the description for BasicAsyncActivity<TResult> as well.
			var activity = new BasicAsyncActivity<TResult>(affinities, priority, cancellationToken, description, func);
			return activityManager.RunActivityAsync(activity);
		}

		/// <summary>
		/// Runs the <see cref="ScheduledActivity"/>. The function returns a <see cref="Task"/>.
		/// </summary>
		/// <param name="activityManager"></param>
		/// <param name="affinities">The <see cref="ActivityResourceAffinities"/> pass these through to the ScheduledActivity created.</param>
		/// <param name="priority">The <see cref="AsyncTaskPriorityToken"/> for this activity.</param>
		/// <param name="description">The description of the <see cref="ScheduledActivity"/>.</param>
		/// <param name="isValid">A Func that is checked each time this activity is about to run.</param>
		/// <param name="action">The action will be called with isValid().</param>
		public static Task RunActivityAsync(this IScheduledActivityManager activityManager,
			ActivityResourceAffinities affinities,
			AsyncTaskPriorityToken priority,
			string description, Func<bool> isValid, Action<bool> action)
		{
			// Action<bool> selects BasicActivityWithCancel, the only activity class in this class
			// that is given a delegate taking a bool.
			var activity = new BasicActivityWithCancel(affinities, priority, description, isValid, action);
			return activityManager.RunActivityAsync(activity);
		}

		#endregion

		#region ForkActivity

		/// <summary>
		/// Runs the <see cref="ScheduledActivity"/>. The function returns a <see cref="Task"/>.
		/// </summary>
		/// <param name="activityManager"></param>
		/// <param name="description">The description of this activity.</param>
		/// <param name="action">The action.</param>
		public static Task ForkActivityAsync(this IScheduledActivityManager activityManager, string description, Func<Task> action)
		{
			// The running scheduler is the only source of the parent's priority, so this must be
			// called from code executing under a PrioritizedTaskScheduler; the variable holds that
			// scheduler, not an activity.
			var activity = TaskScheduler.Current as PrioritizedTaskScheduler;
			// Checks the precondition before the scheduler's Priority is read on the next line.
			Log.Assert(2742346639, activity != null, "Can only fork from a background activity");
			// The fork takes the exact priority of the running scheduler rather than
			// WorkerNormalOrInheritedPriority.
			var priority = activity.Priority;
			// Wraps action in an async lambda that awaits it and then returns true, and uses
			// affinity None as the background family does, with AsyncOperationAlwaysValid as the
			// check.
			var forkedActivity = new BasicAsyncFuncActivity(
				ActivityResourceAffinities.None, priority,
				description, PlatformDispatcher.AsyncOperationAlwaysValid, async () => { await action(); return true; });

			// Hands the activity to the manager's ForkActivityAsync rather than RunActivityAsync;
			// the returned task is whatever that method produces.
			return activityManager.ForkActivityAsync(forkedActivity);
		}

		#endregion

		#region Common

		/// <summary>
		/// Used by the background IfNecessary overloads that take no priority; passing false for
		/// matchPriority makes any PrioritizedTaskScheduler count, so the LowestPriority argument
		/// never enters a comparison.
		/// </summary>
		static bool IsOnPrioritizedTaskScheduler()
		{
			return IsOnPrioritizedTaskScheduler(AsyncTaskPriorityToken.LowestPriority, false);
		}

		/// <summary>
		/// Used by the priority-taking background IfNecessary overloads; turns on matching so the
		/// running scheduler's priority must be at least the requested one.
		/// </summary>
		static bool IsOnPrioritizedTaskScheduler(AsyncTaskPriorityToken priority)
		{
			return IsOnPrioritizedTaskScheduler(priority, true);
		}

		/// <summary>
		/// Decides whether work may run in place under TaskScheduler.Current. Example: the current
		/// scheduler runs at priority P and the request is Q; MaxPriority(P, Q) is P when P is not
		/// below Q, giving true, while a higher Q makes MaxPriority return Q, the comparison fails
		/// and the caller schedules instead.
		/// </summary>
		static bool IsOnPrioritizedTaskScheduler(AsyncTaskPriorityToken priority, bool matchPriority)
		{
			PrioritizedTaskScheduler taskScheduler = TaskScheduler.Current as PrioritizedTaskScheduler;
			// Falls back to LowestPriority when no PrioritizedTaskScheduler is current, though in
			// that case the early return answers before any comparison.
			AsyncTaskPriorityToken currentPriority = taskScheduler?.Priority ?? AsyncTaskPriorityToken.LowestPriority;
			bool isOnPrioritizedTaskScheduler = taskScheduler != null;

			// With matching off or no prioritized scheduler, the answer is simply whether one is
			// current.
			if (!matchPriority || !isOnPrioritizedTaskScheduler) return isOnPrioritizedTaskScheduler;
			// Compares the Priority values of the two tokens, so a request at the same priority as
			// the current scheduler counts as a match and runs in place.
			return AsyncTaskPriorityHelpers.MaxPriority(currentPriority, priority).Priority == currentPriority.Priority;
		}

		#endregion
	}
}
