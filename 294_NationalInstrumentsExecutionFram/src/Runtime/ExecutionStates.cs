using System;

namespace NationalInstruments.ExecutionFramework
{
	/// <summary>
	/// The brief state of an executable: idle, reserved to run as a callee, running, or running but stopped
	/// (paused by a request, or broken at a breakpoint).
	/// </summary>
	public enum BriefExecutionState
	{
		/// <summary>
		/// Not reserved and not running.
		/// </summary>
		Idle,

		/// <summary>
		/// Reserved to run (as part of a running hierarchy), but not running.
		/// </summary>
		Reserved,

		/// <summary>
		/// Running.
		/// </summary>
		Running,

		/// <summary>
		/// Running, but paused.
		/// </summary>
		Paused,

		/// <summary>
		/// Running, but stopped at a breakpoint.
		/// </summary>
		Broken,
	}

	/// <summary>
	/// The execution state of an executable as the editor shows it.
	/// </summary>
	public interface ISimpleExecutionState
	{
		/// <summary>
		/// Gets the brief state.
		/// </summary>
		BriefExecutionState BriefState { get; }

		/// <summary>
		/// Gets whether the executable runs as the top level of its hierarchy (rather than as a callee).
		/// </summary>
		bool IsTopLevel { get; }
	}

	/// <summary>
	/// The execution state of an executable with the details that debugging shows.
	/// </summary>
	public interface IDetailedExecutionState : ISimpleExecutionState
	{
	}

	/// <summary>
	/// An execution state made of a brief state and whether the executable runs as the top level.
	/// </summary>
	public sealed class DefaultExecutionState : IDetailedExecutionState, IEquatable<DefaultExecutionState>
	{
		/// <summary>Neither reserved nor running.</summary>
		public static readonly DefaultExecutionState Idle = new DefaultExecutionState(BriefExecutionState.Idle, false);

		/// <summary>Reserved to run, not running.</summary>
		public static readonly DefaultExecutionState Reserved = new DefaultExecutionState(BriefExecutionState.Reserved, false);

		/// <summary>Running as a callee.</summary>
		public static readonly DefaultExecutionState Running = new DefaultExecutionState(BriefExecutionState.Running, false);

		/// <summary>Running as the top level.</summary>
		public static readonly DefaultExecutionState RunningTopLevel = new DefaultExecutionState(BriefExecutionState.Running, true);

		/// <summary>Running, but paused.</summary>
		public static readonly DefaultExecutionState RunningButPaused = new DefaultExecutionState(BriefExecutionState.Paused, false);

		/// <summary>
		/// Creates a state.
		/// </summary>
		/// <param name="briefState">The brief state.</param>
		/// <param name="isTopLevel">Whether the executable runs as the top level; only a running state keeps it.</param>
		public DefaultExecutionState(BriefExecutionState briefState, bool isTopLevel)
		{
			BriefState = briefState;
			IsTopLevel = isTopLevel && briefState != BriefExecutionState.Idle && briefState != BriefExecutionState.Reserved;
		}

		/// <inheritdoc />
		public BriefExecutionState BriefState { get; }

		/// <inheritdoc />
		public bool IsTopLevel { get; }

		/// <inheritdoc />
		public bool Equals(DefaultExecutionState other)
		{
			return other is not null && other.BriefState == BriefState && other.IsTopLevel == IsTopLevel;
		}

		/// <inheritdoc />
		public override bool Equals(object obj)
		{
			return Equals(obj as DefaultExecutionState);
		}

		/// <inheritdoc />
		public override int GetHashCode()
		{
			return ((int)BriefState * 2) + (IsTopLevel ? 1 : 0);
		}

		/// <inheritdoc />
		public override string ToString()
		{
			return IsTopLevel ? BriefState + " (top level)" : BriefState.ToString();
		}
	}

	/// <summary>
	/// Questions about a simple execution state.
	/// </summary>
	public static class SimpleExecutionStateExtensions
	{
		/// <summary>Neither reserved nor running.</summary>
		public static bool IsIdle(this ISimpleExecutionState state) => state.BriefState == BriefExecutionState.Idle;

		/// <summary>Reserved, running or stopped while running: anything but idle.</summary>
		public static bool IsReserved(this ISimpleExecutionState state) => state.BriefState != BriefExecutionState.Idle;

		/// <summary>Reserved to run, but not running.</summary>
		public static bool IsReservedButNotRunning(this ISimpleExecutionState state) => state.BriefState == BriefExecutionState.Reserved;

		/// <summary>Running, paused or broken.</summary>
		public static bool IsRunning(this ISimpleExecutionState state) => state.BriefState == BriefExecutionState.Running || state.IsRunningButPaused();

		/// <summary>Running and neither paused nor broken.</summary>
		public static bool IsRunningAndNotPaused(this ISimpleExecutionState state) => state.BriefState == BriefExecutionState.Running;

		/// <summary>Running, but paused or broken.</summary>
		public static bool IsRunningButPaused(this ISimpleExecutionState state) => state.BriefState == BriefExecutionState.Paused || state.BriefState == BriefExecutionState.Broken;

		/// <summary>Running as the top level of its hierarchy.</summary>
		public static bool IsRunningTopLevel(this ISimpleExecutionState state) => state.IsRunning() && state.IsTopLevel;
	}

	/// <summary>
	/// Tells whether two states show the same to a viewer of simple states.
	/// </summary>
	public static class EasySimpleExecutionStateEquality
	{
		/// <summary>
		/// Whether the two states report the same simple state (the same brief state and top level).
		/// </summary>
		public static bool ReportsSameExecutionState(ISimpleExecutionState first, ISimpleExecutionState second)
		{
			if (ReferenceEquals(first, second))
			{
				return true;
			}
			if (first is null || second is null)
			{
				return false;
			}
			return first.BriefState == second.BriefState && first.IsTopLevel == second.IsTopLevel;
		}
	}

	/// <summary>
	/// Why an execution state changed.
	/// </summary>
	public enum ExecutionStateChangeReason
	{
		/// <summary>No reason given.</summary>
		NotSpecified = 0,

		/// <summary>Execution was asked for (run, abort, reserve).</summary>
		ExecutionRequest,

		/// <summary>Execution paused.</summary>
		Paused,

		/// <summary>Execution reached a breakpoint.</summary>
		BreakpointReached,

		/// <summary>The executable broke execution.</summary>
		ExecutableBreak,

		/// <summary>The state was read when the executable was loaded.</summary>
		LoadEvent,
	}

	/// <summary>
	/// An executable's state changed.
	/// </summary>
	/// <typeparam name="T">The kind of state.</typeparam>
	public class CurrentStateChangedEventArgs<T> : EventArgs where T : ISimpleExecutionState
	{
		/// <summary>
		/// Creates the arguments.
		/// </summary>
		public CurrentStateChangedEventArgs(IExecutionTarget executionTarget, IExecutable executable, T oldExecutionState, T newExecutionState)
		{
			ExecutionTarget = executionTarget;
			Executable = executable;
			OldExecutionState = oldExecutionState;
			NewExecutionState = newExecutionState;
		}

		/// <summary>Gets the target the executable runs on.</summary>
		public IExecutionTarget ExecutionTarget { get; }

		/// <summary>Gets the executable.</summary>
		public IExecutable Executable { get; }

		/// <summary>Gets the state before the change.</summary>
		public T OldExecutionState { get; }

		/// <summary>Gets the state after the change.</summary>
		public T NewExecutionState { get; }

		/// <summary>
		/// Creates the arguments replayed to a subscriber that joins late: the current state as a change with no effect
		/// (old and new state both the state after this change), as the derived arguments' overrides do.
		/// </summary>
		/// <returns>The arguments for the new subscriber.</returns>
		public virtual CurrentStateChangedEventArgs<T> CreateForNewSubscriber()
		{
			return new CurrentStateChangedEventArgs<T>(ExecutionTarget, Executable, NewExecutionState, NewExecutionState);
		}
	}

	/// <summary>
	/// An executable's detailed state changed, with the reason.
	/// </summary>
	public class DetailedExecutionStateChangedEventArgs : CurrentStateChangedEventArgs<IDetailedExecutionState>
	{
		/// <summary>
		/// Creates the arguments.
		/// </summary>
		public DetailedExecutionStateChangedEventArgs(IExecutionTarget executionTarget, IExecutable executable, IDetailedExecutionState oldExecutionState, IDetailedExecutionState newExecutionState, ExecutionStateChangeReason reason)
			: base(executionTarget, executable, oldExecutionState, newExecutionState)
		{
			Reason = reason;
		}

		/// <summary>Gets why the state changed.</summary>
		public ExecutionStateChangeReason Reason { get; }
	}
}
