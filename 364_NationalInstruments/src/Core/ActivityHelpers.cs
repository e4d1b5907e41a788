using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace NationalInstruments.Core
{
	/// <summary>
	/// Helper methods for ActivityAwaitable
	/// </summary>
	public static class ActivityHelpers
	{
		/// <summary>
		/// Continues on the specified activity manager, with affinities
		/// </summary>
		/// <param name="task">The task to continue on</param>
		/// <param name="activityManager">The activity manager to schedule the continuation on</param>
		/// <param name="affinities">The execution resource affinities for the continuation</param>
		/// <param name="priority">The priority of the continuation</param>
		/// <param name="options">Specifies additional behaviors for scheduling the continuation</param>
		/// <param name="description">The description of the continuation</param>
		/// <returns>An awaitable corresponding to the continuation.</returns>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Microsoft rule does not undestand the ArgumentException() parameter")]
		public static ActivityAwaitable ContinueOn(
			this Task task,
			IScheduledActivityManager activityManager,
			ActivityResourceAffinities affinities,
			AsyncTaskPriorityToken priority,
			ContinuationOptions options,
			[CallerMemberName] string description = "")
		{
			// Only the ForceYield bit is read from the options; any other flags set in the value
			// are ignored by this overload. The mask test keeps the check true when ForceYield is
			// combined with other flags.
			var forceYield = (options & ContinuationOptions.ForceYield) == ContinuationOptions.ForceYield;
			// The task is passed through as given. The parameterless ContinueOnUI, YieldToUI and
			// background helpers pass null here, so CreateAwaitable must accept a null task as
			// "nothing to wait for".
			return ActivityAwaitable.CreateAwaitable(
				task,
				activityManager,
				affinities,
				priority,
				forceYield,
				description);
		}

		/// <summary>
		/// Continues on the specified task, in the given composition host context, with affinities
		/// </summary>
		/// <param name="task">The task to continue on</param>
		/// <param name="host">The host to schedule the continuation on</param>
		/// <param name="affinities">The execution resource affinities for the continuation</param>
		/// <param name="priority">The priority of the continuation</param>
		/// <param name="options">Specifies additional behaviors for scheduling the continuation</param>
		/// <param name="description">The description of the continuation</param>
		/// <returns>An awaitable corresponding to the continuation</returns>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Microsoft rule does not undestand the ArgumentException() parameter")]
		public static ActivityAwaitable ContinueOn(
			this Task task,
			Composition.ICompositionHost host,
			ActivityResourceAffinities affinities,
			AsyncTaskPriorityToken priority,
			ContinuationOptions options,
			[CallerMemberName] string description = "")
		{
			// This matches the activity-manager overload, except the manager is resolved from the
			// host first.
			var forceYield = (options & ContinuationOptions.ForceYield) == ContinuationOptions.ForceYield;
			// The host is dereferenced before CreateAwaitable runs, so a null host throws
			// NullReferenceException here rather than ArgumentException.
			return ActivityAwaitable.CreateAwaitable(
				task,
				host.GetSharedExportedValue<IScheduledActivityManager>(),
				affinities,
				priority,
				forceYield,
				description);
		}

		/// <summary>
		/// Continues on the specified activity manager, using the ActivityResourceAffinities of the input task
		/// </summary>
		/// <param name="task">The task to continue on</param>
		/// <param name="activityManager">The activity manager to schedule the continuation on</param>
		/// <param name="priority">The priority of the continuation</param>
		/// <param name="description">The description of the continuation</param>
		/// <returns>An awaitable corresponding to the continuation</returns>
		public static ActivityAwaitable ContinueOnTaskResultAffinity(
			this Task<ActivityResourceAffinities> task,
			IScheduledActivityManager activityManager,
			AsyncTaskPriorityToken priority,
			[CallerMemberName] string description = "")
		{
			// Here the affinities are not known up front. They come from the task's result, so
			// this uses the late-affinity factory, and force-yield is always false.
			return ActivityAwaitable.CreateLateAffinityAwaitable(
				task,
				activityManager,
				priority,
				false,
				description);
		}

		/// <summary>
		/// Continues on the specified activity manager, with affinities
		/// </summary>
		/// <typeparam name="T">The result type of the task being continued on</typeparam>
		/// <param name="task">The task to continue on</param>
		/// <param name="activityManager">The activity manager to schedule the continuation on</param>
		/// <param name="affinities">The execution resource affinities for the continuation</param>
		/// <param name="priority">The priority of the continuation</param>
		/// <param name="options">Specifies additional behaviors for scheduling the continuation</param>
		/// <param name="description">The description of the continuation</param>
		/// <returns>An awaitable corresponding to the continuation.</returns>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Microsoft rule does not undestand the ArgumentException() parameter")]
		public static ActivityAwaitable<T> ContinueOn<T>(
			this Task<T> task,
			IScheduledActivityManager activityManager,
			ActivityResourceAffinities affinities,
			AsyncTaskPriorityToken priority,
			ContinuationOptions options,
			[CallerMemberName] string description = "")
		{
			// This is the same ForceYield mask test as the non-generic overload. The result type T
			// flows through to the awaitable.
			var forceYield = (options & ContinuationOptions.ForceYield) == ContinuationOptions.ForceYield;
			return ActivityAwaitable<T>.CreateAwaitable(
				task,
				activityManager,
				affinities,
				priority,
				forceYield,
				description);
		}

		/// <summary>
		/// Continues on the specified activity manager, with affinities
		/// </summary>
		/// <typeparam name="T">The result type of the task being continued on</typeparam>
		/// <param name="task">The task to continue on</param>
		/// <param name="host">The host to schedule the continuation on</param>
		/// <param name="affinities">The execution resource affinities for the continuation</param>
		/// <param name="priority">The priority of the continuation</param>
		/// <param name="options">Specifies additional behaviors for scheduling the continuation</param>
		/// <param name="description">The description of the continuation</param>
		/// <returns>An awaitable corresponding to the continuation.</returns>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Microsoft rule does not undestand the ArgumentException() parameter")]
		public static ActivityAwaitable<T> ContinueOn<T>(
			this Task<T> task,
			Composition.ICompositionHost host,
			ActivityResourceAffinities affinities,
			AsyncTaskPriorityToken priority,
			ContinuationOptions options,
			[CallerMemberName] string description = "")
		{
			// The manager is looked up as a shared export from the host on every call; nothing is
			// cached.
			var forceYield = (options & ContinuationOptions.ForceYield) == ContinuationOptions.ForceYield;
			return ActivityAwaitable<T>.CreateAwaitable(
				task,
				host.GetSharedExportedValue<IScheduledActivityManager>(),
				affinities,
				priority,
				forceYield,
				description);
		}

		/// <summary>
		/// Continues on the specified activity manager, using the task result to specify the ActivityResourceAffinities
		/// </summary>
		/// <typeparam name="T">The result type of the task being continued on</typeparam>
		/// <param name="task">The task to continue on</param>
		/// <param name="activityManager">The activity manager to schedule the continuation on</param>
		/// <param name="priority">The priority of the continuation</param>
		/// <param name="description">The description of the continuation</param>
		/// <returns>An awaitable corresponding to the continuation</returns>
		public static ActivityAwaitable<T> ContinueOn<T>(
			this Task<Tuple<ActivityResourceAffinities, T>> task,
			IScheduledActivityManager activityManager,
			AsyncTaskPriorityToken priority,
			[CallerMemberName] string description = "")
		{
			// The first tuple item is used as the affinities and the second as the awaited result.
			// Force-yield is always false for this form.
			return ActivityAwaitable<T>.CreateLateAffinityAwaitable(
				task,
				activityManager,
				priority,
				false,
				description);
		}

		/// <summary>
		/// Continues on the task specified <see cref="TaskScheduler" />. This method is not supported
		/// </summary>
		/// <param name="task">The task to continue on</param>
		/// <param name="scheduler">The schedulerto schedule the continuation on</param>
		/// <param name="description">The description of the continuation</param>
		/// <returns>An awaitable corresponding to the continuation</returns>
		[Obsolete("This method is not supported, please use ContinueOnContinuationContext instead")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		// ReSharper disable once InconsistentNaming
		public static ActivityAwaitable ContinueOnScheduler(
			this Task task,
			TaskScheduler scheduler,
			[CallerMemberName] string description = "")
		{
			// This throws unconditionally so that callers built against this signature fail at run
			// time instead of silently scheduling on an arbitrary TaskScheduler.
			throw new NotSupportedException("You must call ContinueOnContinuationContext instead");
		}
		
		/// <summary>
		/// Continues on the task specified <see cref="TaskScheduler" />. This method is not supported
		/// </summary>
		/// <param name="task">The task to continue on</param>
		/// <param name="scheduler">The schedulerto schedule the continuation on</param>
		/// <param name="description">The description of the continuation</param>
		/// <typeparam name="T">The result type of the task being continued on</typeparam>
		/// <returns>An awaitable corresponding to the continuation.</returns>
		[Obsolete("This method is not supported, please use ContinueOnContinuationContext instead")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		// ReSharper disable once InconsistentNaming
		public static ActivityAwaitable<T> ContinueOnScheduler<T>(
			this Task<T> task,
			TaskScheduler scheduler,
			[CallerMemberName] string description = "")
		{
			// This is the generic counterpart of the unsupported scheduler overload; it always
			// throws.
			throw new NotSupportedException("You must call ContinueOnContinuationContext instead");
		}

		/// <summary>
		/// Continues on the task using the specified <see cref="ContinuationContext" />
		/// </summary>
		/// <param name="task">The task to continue on</param>
		/// <param name="continuationContext">The continuation context to continue on</param>
		/// <param name="description">The description of the continuation</param>
		/// <returns>An awaitable corresponding to the continuation</returns>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Microsoft rule does not undestand the ArgumentException() parameter")]
		public static ActivityAwaitable ContinueOnContext(
			this Task task,
			ContinuationContext continuationContext,
			[CallerMemberName] string description = "")
		{
			// The continuation context alone decides where the continuation runs; no manager,
			// affinity or priority is involved.
			return ActivityAwaitable.CreateContextSpecificAwaitable(
				task,
				continuationContext,
				description);
		}
		
		/// <summary>
		/// Continues on the task using the specified <see cref="ContinuationContext" />
		/// </summary>
		/// <param name="task">The task to continue on</param>
		/// <param name="continuationContext">The continuation context to continue on</param>
		/// <param name="description">The description of the continuation</param>
		/// <returns>An awaitable corresponding to the continuation</returns>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Microsoft rule does not undestand the ArgumentException() parameter")]
		public static ActivityAwaitable<T> ContinueOnContext<T>(
			this Task<T> task,
			ContinuationContext continuationContext,
			[CallerMemberName] string description = "")
		{
			return ActivityAwaitable<T>.CreateContextSpecificAwaitable(
				task,
				continuationContext,
				description);
		}

		/// <summary>
		/// Continues on the UI thread in the given host
		/// </summary>
		/// <param name="task">The task to continue on</param>
		/// <param name="host">The host to schedule the continuation on</param>
		/// <param name="description">The description of the continuation</param>
		/// <returns>An awaitable corresponding to the continuation</returns>
		[SuppressMessage("Microsoft.Naming", "CA2209:LiteralsShouldBeSpelledCorrectly", Justification = "UI is proper spelling")]
		public static ActivityAwaitable ContinueOnUI(
			this Task task,
			Composition.ICompositionHost host,
			[CallerMemberName] string description = "")
		{
			// With no priority given, the continuation inherits the priority of the currently
			// executing delegate (CurrentThreadPriority) rather than a fixed default.
			return ContinueOn(task,
				host.GetSharedExportedValue<IScheduledActivityManager>(),
				ActivityResourceAffinities.UIThread,
				CurrentThreadPriority,
				ContinuationOptions.None,
				description);
		}

		/// <summary>
		/// Continues on the UI thread with the given priority in the given host
		/// </summary>
		/// <param name="task">The task to continue on</param>
		/// <param name="host">The host to schedule the continuation on</param>
		/// <param name="priority">The priority to schedule the continuation with</param>
		/// <param name="description">The description of the continuation</param>
		/// <returns>An awaitable corresponding to the continuation.</returns>
		[SuppressMessage("Microsoft.Naming", "CA2209:LiteralsShouldBeSpelledCorrectly", Justification = "UI is proper spelling")]
		public static ActivityAwaitable ContinueOnUI(
			this Task task,
			Composition.ICompositionHost host,
			AsyncTaskPriorityToken priority,
			[CallerMemberName] string description = "")
		{
			// Without ForceYield, the continuation may run inline if it is already on the UI
			// thread.
			return ContinueOn(task,
				host.GetSharedExportedValue<IScheduledActivityManager>(),
				ActivityResourceAffinities.UIThread,
				priority,
				ContinuationOptions.None,
				description);
		}

		/// <summary>
		/// Continues on the UI thread the specified activity manager
		/// </summary>
		/// <param name="task">The task to continue on</param>
		/// <param name="activityManager">The activity manager to schedule the continuation on</param>
		/// <param name="description">The description of the continuation</param>
		/// <returns>An awaitable corresponding to the continuation.</returns>
		[SuppressMessage("Microsoft.Naming", "CA2209:LiteralsShouldBeSpelledCorrectly", Justification = "UI is proper spelling")]
		public static ActivityAwaitable ContinueOnUI(
			this Task task,
			IScheduledActivityManager activityManager,
			[CallerMemberName] string description = "")
		{
			// This is the same as the host form above, but it takes the manager directly and
			// performs no composition lookup.
			return ContinueOn(task,
				activityManager,
				ActivityResourceAffinities.UIThread,
				CurrentThreadPriority,
				ContinuationOptions.None,
				description);
		}

		/// <summary>
		/// Continues on the UI thread with the given priority on the specified activity manager
		/// </summary>
		/// <param name="task">The task to continue on</param>
		/// <param name="activityManager">The activity manager to schedule the continuation on</param>
		/// <param name="priority">The priority to schedule the continuation with</param>
		/// <param name="description">The description of the continuation</param>
		/// <returns>An awaitable corresponding to the continuation.</returns>
		[SuppressMessage("Microsoft.Naming", "CA2209:LiteralsShouldBeSpelledCorrectly", Justification = "UI is proper spelling")]
		public static ActivityAwaitable ContinueOnUI(
			this Task task,
			IScheduledActivityManager activityManager,
			AsyncTaskPriorityToken priority,
			[CallerMemberName] string description = "")
		{
			// This is the UI affinity with an explicit priority and no forced yield.
			return ContinueOn(task,
				activityManager,
				ActivityResourceAffinities.UIThread,
				priority,
				ContinuationOptions.None,
				description);
		}
		
		/// <summary>
		/// Continues on the UI thread with the result of the task in the given host
		/// </summary>
		/// <typeparam name="T">The result type of the task being continued on</typeparam>
		/// <param name="task">The task to continue on</param>
		/// <param name="host">The host to schedule the continuation on</param>
		/// <param name="description">The description of the continuation</param>
		/// <returns>An awaitable corresponding to the continuation.</returns>
		[SuppressMessage("Microsoft.Naming", "CA2209:LiteralsShouldBeSpelledCorrectly", Justification = "UI is proper spelling")]
		public static ActivityAwaitable<T> ContinueOnUI<T>(
			this Task<T> task,
			Composition.ICompositionHost host,
			[CallerMemberName] string description = "")
		{
			// The generic overload resolves to ContinueOn<T>, so the awaited result of the task is
			// preserved.
			return ContinueOn(task,
				host.GetSharedExportedValue<IScheduledActivityManager>(),
				ActivityResourceAffinities.UIThread,
				CurrentThreadPriority,
				ContinuationOptions.None,
				description);
		}

		/// <summary>
		/// Continues on the UI thread with the given priority in the given host
		/// </summary>
		/// <typeparam name="T">The result type of the task being continued on</typeparam>
		/// <param name="task">The task to continue on</param>
		/// <param name="host">The host to schedule the continuation on</param>
		/// <param name="priority">The priority to schedule the continuation with</param>
		/// <param name="description">The description of the continuation</param>
		/// <returns>An awaitable corresponding to the continuation.</returns>
		[SuppressMessage("Microsoft.Naming", "CA2209:LiteralsShouldBeSpelledCorrectly", Justification = "UI is proper spelling")]
		public static ActivityAwaitable<T> ContinueOnUI<T>(
			this Task<T> task,
			Composition.ICompositionHost host,
			AsyncTaskPriorityToken priority,
			[CallerMemberName] string description = "")
		{
			// This is the generic UI continuation with an explicit priority.
			return ContinueOn(task,
				host.GetSharedExportedValue<IScheduledActivityManager>(),
				ActivityResourceAffinities.UIThread,
				priority,
				ContinuationOptions.None,
				description);
		}

		/// <summary>
		/// Continues on the UI thread with the result of the task on the specified activity manager
		/// </summary>
		/// <typeparam name="T">The result type of the task being continued on</typeparam>
		/// <param name="task">The task to continue on</param>
		/// <param name="activityManager">The activity manager to schedule the continuation on</param>
		/// <param name="description">The description of the continuation</param>
		/// <returns>An awaitable corresponding to the continuation.</returns>
		[SuppressMessage("Microsoft.Naming", "CA2209:LiteralsShouldBeSpelledCorrectly", Justification = "UI is proper spelling")]
		public static ActivityAwaitable<T> ContinueOnUI<T>(
			this Task<T> task,
			IScheduledActivityManager activityManager,
			[CallerMemberName] string description = "")
		{
			// This is the generic UI continuation at the caller's current priority.
			return ContinueOn(task,
				activityManager,
				ActivityResourceAffinities.UIThread,
				CurrentThreadPriority,
				ContinuationOptions.None,
				description);
		}

		/// <summary>
		/// Continues on the UI thread with the given priority on the specified activity manager
		/// </summary>
		/// <typeparam name="T">The result type of the task being continued on</typeparam>
		/// <param name="task">The task to continue on</param>
		/// <param name="activityManager">The activity manager to schedule the continuation on</param>
		/// <param name="priority">The priority to schedule the continuation with</param>
		/// <param name="description">The description of the continuation</param>
		/// <returns>An awaitable corresponding to the continuation.</returns>
		[SuppressMessage("Microsoft.Naming", "CA2209:LiteralsShouldBeSpelledCorrectly", Justification = "UI is proper spelling")]
		public static ActivityAwaitable<T> ContinueOnUI<T>(
			this Task<T> task,
			IScheduledActivityManager activityManager,
			AsyncTaskPriorityToken priority,
			[CallerMemberName] string description = "")
		{
			// This is the generic UI continuation with an explicit priority on a given manager.
			return ContinueOn(task,
				activityManager,
				ActivityResourceAffinities.UIThread,
				priority,
				ContinuationOptions.None,
				description);
		}

		/// <summary>
		/// Continues on the UI thread in the given host
		/// </summary>
		/// <param name="host">The host to schedule the continuation on</param>
		/// <param name="description">The description of the continuation</param>
		/// <returns>An awaitable corresponding to the continuation</returns>
		[SuppressMessage("Microsoft.Naming", "CA2209:LiteralsShouldBeSpelledCorrectly", Justification = "UI is proper spelling")]
		public static ActivityAwaitable ContinueOnUI(
			this Composition.ICompositionHost host,
			[CallerMemberName] string description = "")
		{
			// The task is null, so this only switches onto the UI thread; there is no prior work
			// to await.
			return ContinueOn(null,
				host.GetSharedExportedValue<IScheduledActivityManager>(),
				ActivityResourceAffinities.UIThread,
				CurrentThreadPriority,
				ContinuationOptions.None,
				description);
		}

		/// <summary>
		/// Continues on the UI thread with the given priority in the given host
		/// </summary>
		/// <param name="host">The host to schedule the continuation on</param>
		/// <param name="priority">The priority to schedule the continuation with</param>
		/// <param name="description">The description of the continuation</param>
		/// <returns>An awaitable corresponding to the continuation.</returns>
		[SuppressMessage("Microsoft.Naming", "CA2209:LiteralsShouldBeSpelledCorrectly", Justification = "UI is proper spelling")]
		public static ActivityAwaitable ContinueOnUI(
			this Composition.ICompositionHost host,
			AsyncTaskPriorityToken priority,
			[CallerMemberName] string description = "")
		{
			// The task is null; the call only moves execution to the UI thread at the given
			// priority.
			return ContinueOn(null,
				host.GetSharedExportedValue<IScheduledActivityManager>(),
				ActivityResourceAffinities.UIThread,
				priority,
				ContinuationOptions.None,
				description);
		}

		/// <summary>
		/// Continues on the UI thread with the result of the task on the specified activity manager
		/// </summary>
		/// <param name="activityManager">The activity manager to schedule the continuation on</param>
		/// <param name="description">The description of the continuation</param>
		/// <returns>An awaitable corresponding to the continuation.</returns>
		[SuppressMessage("Microsoft.Naming", "CA2209:LiteralsShouldBeSpelledCorrectly", Justification = "UI is proper spelling")]
		public static ActivityAwaitable ContinueOnUI(
			this IScheduledActivityManager activityManager,
			[CallerMemberName] string description = "")
		{
			// The task is null; the call only switches to the UI thread on this manager.
			return ContinueOn(null,
				activityManager,
				ActivityResourceAffinities.UIThread,
				CurrentThreadPriority,
				ContinuationOptions.None,
				description);
		}

		/// <summary>
		/// Continues on the UI thread with the result of the task on the specified activity manager
		/// </summary>
		/// <param name="activityManager">The activity manager to schedule the continuation on</param>
		/// <param name="priority">The priority to schedule the continuation with</param>
		/// <param name="description">The description of the continuation</param>
		/// <returns>An awaitable corresponding to the continuation.</returns>
		[SuppressMessage("Microsoft.Naming", "CA2209:LiteralsShouldBeSpelledCorrectly", Justification = "UI is proper spelling")]
		public static ActivityAwaitable ContinueOnUI(
			this IScheduledActivityManager activityManager,
			AsyncTaskPriorityToken priority,
			[CallerMemberName] string description = "")
		{
			// The task is null; the call switches to the UI thread at the given priority.
			return ContinueOn(null,
				activityManager,
				ActivityResourceAffinities.UIThread,
				priority,
				ContinuationOptions.None,
				description);
		}

		/// <summary>
		/// Always forces a yield and Continues on the UI thread in the given host
		/// </summary>
		/// <param name="task">The task to continue on</param>
		/// <param name="host">The host to schedule the continuation on</param>
		/// <param name="description">The description of the continuation</param>
		/// <returns>An awaitable corresponding to the continuation</returns>
		[SuppressMessage("Microsoft.Naming", "CA2209:LiteralsShouldBeSpelledCorrectly", Justification = "UI is proper spelling")]
		public static ActivityAwaitable YieldToUI(
			this Task task,
			Composition.ICompositionHost host,
			[CallerMemberName] string description = "")
		{
			// ForceYield makes the continuation be rescheduled even when the caller is already on
			// the UI thread, giving queued work a chance to run first.
			return ContinueOn(task,
				host.GetSharedExportedValue<IScheduledActivityManager>(),
				ActivityResourceAffinities.UIThread,
				CurrentThreadPriority,
				ContinuationOptions.ForceYield,
				description);
		}

		/// <summary>
		/// Always forces a yield and Continues on the UI thread with the given priority in the given host
		/// </summary>
		/// <param name="task">The task to continue on</param>
		/// <param name="host">The host to schedule the continuation on</param>
		/// <param name="priority">The priority to schedule the continuation with</param>
		/// <param name="description">The description of the continuation</param>
		/// <returns>An awaitable corresponding to the continuation.</returns>
		[SuppressMessage("Microsoft.Naming", "CA2209:LiteralsShouldBeSpelledCorrectly", Justification = "UI is proper spelling")]
		public static ActivityAwaitable YieldToUI(
			this Task task,
			Composition.ICompositionHost host,
			AsyncTaskPriorityToken priority,
			[CallerMemberName] string description = "")
		{
			// This forces a yield to the UI thread at an explicit priority.
			return ContinueOn(task,
				host.GetSharedExportedValue<IScheduledActivityManager>(),
				ActivityResourceAffinities.UIThread,
				priority,
				ContinuationOptions.ForceYield,
				description);
		}

		/// <summary>
		/// Always forces a yield and Continues on the UI thread the specified activity manager
		/// </summary>
		/// <param name="task">The task to continue on</param>
		/// <param name="activityManager">The activity manager to schedule the continuation on</param>
		/// <param name="description">The description of the continuation</param>
		/// <returns>An awaitable corresponding to the continuation.</returns>
		[SuppressMessage("Microsoft.Naming", "CA2209:LiteralsShouldBeSpelledCorrectly", Justification = "UI is proper spelling")]
		public static ActivityAwaitable YieldToUI(
			this Task task,
			IScheduledActivityManager activityManager,
			[CallerMemberName] string description = "")
		{
			// This forces a yield to the UI thread, at the current priority, on this manager.
			return ContinueOn(task,
				activityManager,
				ActivityResourceAffinities.UIThread,
				CurrentThreadPriority,
				ContinuationOptions.ForceYield,
				description);
		}

		/// <summary>
		/// Always forces a yield and Continues on the UI thread with the given priority on the specified activity manager
		/// </summary>
		/// <param name="task">The task to continue on</param>
		/// <param name="activityManager">The activity manager to schedule the continuation on</param>
		/// <param name="priority">The priority to schedule the continuation with</param>
		/// <param name="description">The description of the continuation</param>
		/// <returns>An awaitable corresponding to the continuation.</returns>
		[SuppressMessage("Microsoft.Naming", "CA2209:LiteralsShouldBeSpelledCorrectly", Justification = "UI is proper spelling")]
		public static ActivityAwaitable YieldToUI(
			this Task task,
			IScheduledActivityManager activityManager,
			AsyncTaskPriorityToken priority,
			[CallerMemberName] string description = "")
		{
			// This forces a yield to the UI thread at an explicit priority on this manager.
			return ContinueOn(task,
				activityManager,
				ActivityResourceAffinities.UIThread,
				priority,
				ContinuationOptions.ForceYield,
				description);
		}
		
		/// <summary>
		/// Always forces a yield and Continues on the UI thread in the given host
		/// </summary>
		/// <typeparam name="T">The result type of the task being continued on</typeparam>
		/// <param name="task">The task to continue on</param>
		/// <param name="host">The host to schedule the continuation on</param>
		/// <param name="description">The description of the continuation</param>
		/// <returns>An awaitable corresponding to the continuation.</returns>
		[SuppressMessage("Microsoft.Naming", "CA2209:LiteralsShouldBeSpelledCorrectly", Justification = "UI is proper spelling")]
		public static ActivityAwaitable<T> YieldToUI<T>(
			this Task<T> task,
			Composition.ICompositionHost host,
			[CallerMemberName] string description = "")
		{
			// This is the generic forced yield; the task's result is kept.
			return ContinueOn(task,
				host.GetSharedExportedValue<IScheduledActivityManager>(),
				ActivityResourceAffinities.UIThread,
				CurrentThreadPriority,
				ContinuationOptions.ForceYield,
				description);
		}

		/// <summary>
		/// Always forces a yield and Continues on the UI thread on the specified activity manager
		/// </summary>
		/// <typeparam name="T">The result type of the task being continued on</typeparam>
		/// <param name="task">The task to continue on</param>
		/// <param name="activityManager">The activity manager to schedule the continuation on</param>
		/// <param name="description">The description of the continuation</param>
		/// <returns>An awaitable corresponding to the continuation.</returns>
		[SuppressMessage("Microsoft.Naming", "CA2209:LiteralsShouldBeSpelledCorrectly", Justification = "UI is proper spelling")]
		public static ActivityAwaitable<T> YieldToUI<T>(
			this Task<T> task,
			IScheduledActivityManager activityManager,
			[CallerMemberName] string description = "")
		{
			// This is the generic forced yield on a given manager.
			return ContinueOn(task,
				activityManager,
				ActivityResourceAffinities.UIThread,
				CurrentThreadPriority,
				ContinuationOptions.ForceYield,
				description);
		}
		
		/// <summary>
		/// Always forces a yield and Continues on the UI thread in the given host
		/// </summary>
		/// <param name="host">The host to schedule the continuation on</param>
		/// <param name="description">The description of the continuation</param>
		/// <returns>An awaitable corresponding to the continuation</returns>
		[SuppressMessage("Microsoft.Naming", "CA2209:LiteralsShouldBeSpelledCorrectly", Justification = "UI is proper spelling")]
		public static ActivityAwaitable YieldToUI(
			Composition.ICompositionHost host,
			[CallerMemberName] string description = "")
		{
			// The task is null; the call is a pure yield to the UI thread.
			return ContinueOn(null,
				host.GetSharedExportedValue<IScheduledActivityManager>(),
				ActivityResourceAffinities.UIThread,
				CurrentThreadPriority,
				ContinuationOptions.ForceYield,
				description);
		}

		/// <summary>
		/// Always forces a yield and Continues on the UI thread with the given priority in the given host
		/// </summary>
		/// <param name="host">The host to schedule the continuation on</param>
		/// <param name="priority">The priority to schedule the continuation with</param>
		/// <param name="description">The description of the continuation</param>
		/// <returns>An awaitable corresponding to the continuation.</returns>
		[SuppressMessage("Microsoft.Naming", "CA2209:LiteralsShouldBeSpelledCorrectly", Justification = "UI is proper spelling")]
		public static ActivityAwaitable YieldToUI(
			Composition.ICompositionHost host,
			AsyncTaskPriorityToken priority,
			[CallerMemberName] string description = "")
		{
			// The task is null; the call is a pure yield to the UI thread at the given priority.
			return ContinueOn(null,
				host.GetSharedExportedValue<IScheduledActivityManager>(),
				ActivityResourceAffinities.UIThread,
				priority,
				ContinuationOptions.ForceYield,
				description);
		}

		/// <summary>
		/// Always forces a yield and Continues on the UI thread on the specified activity manager
		/// </summary>
		/// <param name="activityManager">The activity manager to schedule the continuation on</param>
		/// <param name="description">The description of the continuation</param>
		/// <returns>An awaitable corresponding to the continuation.</returns>
		[SuppressMessage("Microsoft.Naming", "CA2209:LiteralsShouldBeSpelledCorrectly", Justification = "UI is proper spelling")]
		public static ActivityAwaitable YieldToUI(
			IScheduledActivityManager activityManager,
			[CallerMemberName] string description = "")
		{
			// The task is null; the call is a pure yield to the UI thread on this manager.
			return ContinueOn(null,
				activityManager,
				ActivityResourceAffinities.UIThread,
				CurrentThreadPriority,
				ContinuationOptions.ForceYield,
				description);
		}

		/// <summary>
		/// Always forces a yield and Continues on the UI thread on the specified activity manager
		/// </summary>
		/// <param name="activityManager">The activity manager to schedule the continuation on</param>
		/// <param name="priority">The priority to schedule the continuation with</param>
		/// <param name="description">The description of the continuation</param>
		/// <returns>An awaitable corresponding to the continuation.</returns>
		[SuppressMessage("Microsoft.Naming", "CA2209:LiteralsShouldBeSpelledCorrectly", Justification = "UI is proper spelling")]
		public static ActivityAwaitable YieldToUI(
			IScheduledActivityManager activityManager,
			AsyncTaskPriorityToken priority,
			[CallerMemberName] string description = "")
		{
			// The task is null; the call is a pure yield to the UI thread at the given priority on
			// this manager.
			return ContinueOn(null,
				activityManager,
				ActivityResourceAffinities.UIThread,
				priority,
				ContinuationOptions.ForceYield,
				description);
		}
		
		/// <summary>
		/// Continue on the background at the priority of the current activity.
		/// </summary>
		/// <param name="host">Composition host from which to retrieve the activity manager</param>
		/// <param name="description">Description of the scheduled activity, set automatically by the compiler</param>
		/// <returns>An awaitable object corresponding to this call</returns>
		[SuppressMessage("Microsoft.Naming", "CA2209:LiteralsShouldBeSpelledCorrectly", Justification = "UI is proper spelling")]
		public static ActivityAwaitable ContinueOnBackground(
			this Composition.ICompositionHost host,
			[CallerMemberName] string description = "")
		{
			// With no priority given, the continuation takes the priority of the currently executing
			// delegate, as ContinueOnUI does.
			return ContinueOnBackground(host, CurrentThreadPriority, description);
		}

		/// <summary>
		/// Continue on the background using the specified priority.  This will continue on a background thread
		/// when no activities exist to run in the UI/context of the current thread
		/// </summary>
		/// <param name="host">Compoisition host from which to retreive the activity manager</param>
		/// <param name="priority">The async priority to schedule this at</param>
		/// <param name="description">Description of the scheduled activity, set automatically by the comiler</param>
		/// <returns>An awaitable object corresponding to this call</returns>
		[SuppressMessage("Microsoft.Naming", "CA2209:LiteralsShouldBeSpelledCorrectly", Justification = "UI is proper spelling")]
		public static ActivityAwaitable ContinueOnBackground(
			this Composition.ICompositionHost host,
			AsyncTaskPriorityToken priority,
			[CallerMemberName] string description = "")
		{
			// ActivityResourceAffinities.None places no thread requirement, which lets the manager
			// choose any resource. Without ForceYield, the continuation may stay on the current
			// thread.
			return ContinueOn(
				null,
				host.GetSharedExportedValue<IScheduledActivityManager>(),
				ActivityResourceAffinities.None,
				priority,
				ContinuationOptions.None,
				description);
		}

		/// <summary>
		/// Continue on the background using the specified priority.  This will continue on a background thread
		/// when no activities exist to run in the UI/context of the current thread
		/// </summary>
		/// <param name="activityManager">Activity manager to schedule the work on</param>
		/// <param name="priority">The async priority to schedule this at</param>
		/// <param name="description">Description of the scheduled activity, set automatically by the comiler</param>
		/// <returns>An awaitable object corresponding to this call</returns>
		[SuppressMessage("Microsoft.Naming", "CA2209:LiteralsShouldBeSpelledCorrectly", Justification = "UI is proper spelling")]
		public static ActivityAwaitable ContinueOnBackground(
			this IScheduledActivityManager activityManager,
			AsyncTaskPriorityToken priority,
			[CallerMemberName] string description = "")
		{
			// This has the same meaning as the host form, with the manager passed in directly.
			return ContinueOn(
				null,
				activityManager,
				ActivityResourceAffinities.None,
				priority,
				ContinuationOptions.None,
				description);
		}

		/// <summary>
		/// Always forces a yield and continue on the background using the specified priority.  This will continue
		/// on a background thread when no activities exist to run in the UI/context of the current thread
		/// </summary>
		/// <param name="activityManager">Activity manager to schedule the work on</param>
		/// <param name="priority">The async priority to schedule this at</param>
		/// <param name="description">Description of the scheduled activity, set automatically by the comiler</param>
		/// <returns>An awaitable object corresponding to the continuation</returns>
		[SuppressMessage("Microsoft.Naming", "CA2209:LiteralsShouldBeSpelledCorrectly", Justification = "UI is proper spelling")]
		public static ActivityAwaitable YieldToBackground(
			this IScheduledActivityManager activityManager,
			AsyncTaskPriorityToken priority,
			[CallerMemberName] string description = "")
		{
			// This is an extension on the manager itself, and it always yields with no affinity
			// requirement.
			return ContinueOn(
				null,
				activityManager,
				ActivityResourceAffinities.None,
				priority,
				ContinuationOptions.ForceYield,
				description);
		}
		
		/// <summary>
		/// Gets the async priority associated with the currently executing delegate
		/// </summary>
		public static AsyncTaskPriorityToken CurrentThreadPriority
		{
			// The value is read on each access, so it reflects whichever delegate is running on
			// the calling thread at that moment.
			get { return PrioritizedTaskSchedulerManager.CurrentThreadAsyncPriority; }
		}

		/// <summary>
		/// Continues with the given action on the scheduler that suits the synchronization context at the point of
		/// execution: the UI thread's when called under a dispatcher, else the current task scheduler. This does not
		/// capture the execution context or the synchronization context.
		/// </summary>
		/// <param name="task">The task being awaited</param>
		/// <param name="host">The composition host</param>
		/// <param name="continuationAction">The action to perform upon completion</param>
		public static void NIContinueWith(this Task task, Composition.ICompositionHost host, Action<Task> continuationAction)
		{
			// The continuation is not returned to the caller, so its faults are ignored rather than awaited.
			task.ContinueWith(continuationAction, System.Threading.CancellationToken.None, TaskContinuationOptions.ExecuteSynchronously, DetermineSchedulerForCompletion()).IgnoreAwait();
		}

		private static TaskScheduler DetermineSchedulerForCompletion()
		{
			// Off the UI thread there may be no synchronization context at all, so the ambient scheduler is used.
			return System.Threading.SynchronizationContext.Current is System.Windows.Threading.DispatcherSynchronizationContext
				? TaskScheduler.FromCurrentSynchronizationContext()
				: TaskScheduler.Current;
		}
	}
}
