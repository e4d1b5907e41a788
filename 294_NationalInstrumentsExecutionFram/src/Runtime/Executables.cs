using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;

namespace NationalInstruments.ExecutionFramework
{
	/// <summary>
	/// Something built for a target that the target can run: its names, its target and its execution state.
	/// </summary>
	public interface IExecutable : INotifyPropertyChanged
	{
		/// <summary>Gets the name of the executable in the editor.</summary>
		CompilableDefinitionName CompiledName { get; }

		/// <summary>Gets the name of the executable at runtime.</summary>
		string RuntimeName { get; }

		/// <summary>Gets the target the executable runs on, when that target is an execution target.</summary>
		IExecutionTarget ExecutionTarget { get; }

		/// <summary>Gets the runtime target the executable runs on.</summary>
		IRuntimeExecutionTarget RuntimeExecutionTarget { get; }

		/// <summary>Gets when the executable was created.</summary>
		DateTime CreatedDate { get; }

		/// <summary>Gets whether the executable still matches its source.</summary>
		bool MatchesUnmodifiedSource { get; }

		/// <summary>Gets whether the executable is ready to run.</summary>
		bool IsInitialized { get; }

		/// <summary>Gets the current execution state.</summary>
		ISimpleExecutionState CurrentSimpleExecutionState { get; }

		/// <summary>Raised after the execution state changed.</summary>
		event EventHandler<CurrentStateChangedEventArgs<ISimpleExecutionState>> CurrentSimpleExecutionStateChanged;

		/// <summary>Raised before the execution state changes.</summary>
		event EventHandler<CurrentStateChangedEventArgs<ISimpleExecutionState>> CurrentSimpleExecutionStateChanging;

		/// <summary>Raised when the running executable reports an error.</summary>
		event EventHandler<ErrorReportedEventArgs> ErrorReported;
	}

	/// <summary>
	/// A target that executables run on at runtime.
	/// </summary>
	public interface IRuntimeExecutionTarget
	{
		/// <summary>Gets the composition host of the target.</summary>
		ICompositionHost Host { get; }

		/// <summary>Gets the clones of an executable.</summary>
		IEnumerable<ITopLevelExecutable> GetCloneExecutables(string executableName, string compiledComponentName);

		/// <summary>Finds the executables that match a predicate.</summary>
		IEnumerable<ITopLevelExecutable> FindExecutable(Func<ITopLevelExecutable, bool> predicate);
	}

	/// <summary>
	/// A target that the editor deploys to and runs executables on.
	/// </summary>
	public interface IExecutionTarget : IRuntimeExecutionTarget
	{
		/// <summary>Gets the clone of a stateful (reentrant, state-keeping) function a caller calls at a call site, or null.</summary>
		/// <param name="caller">The executable that calls it.</param>
		/// <param name="callee">The master executable of the function.</param>
		/// <param name="callIdentifier">The call site.</param>
		/// <param name="cloneNumberOut">The clone's number, or null when there is none.</param>
		ITopLevelExecutable GetStatefulFunctionClone(ITopLevelExecutable caller, ITopLevelExecutable callee, string callIdentifier, out int? cloneNumberOut);

		/// <summary>Gets the clone of a stateless (reentrant, sharing no state) function by its number, or null.</summary>
		/// <param name="executable">The master executable of the function.</param>
		/// <param name="cloneNumber">The clone's number.</param>
		ITopLevelExecutable GetStatelessFunctionClone(ITopLevelExecutable executable, int cloneNumber);

		/// <summary>Gets the calls, from the top of the hierarchy down, that lead to an executable (a clone's call path).</summary>
		/// <param name="executable">The executable.</param>
		IEnumerable<CallStackEntry> GetClonePath(ITopLevelExecutable executable);

		/// <summary>Asks the target to create the executables of all clones of a function (a probe or breakpoint on the
		/// function wants each clone); the requests are counted.</summary>
		/// <param name="name">The compiled name of the function.</param>
		Task RegisterRequestForAllCloneExecutablesToBeCreatedAsync(CompilableDefinitionName name);

		/// <summary>Takes back one request of <see cref="RegisterRequestForAllCloneExecutablesToBeCreatedAsync"/>.</summary>
		/// <param name="name">The compiled name of the function.</param>
		void UnregisterRequestForAllCloneExecutablesToBeCreated(CompilableDefinitionName name);

		/// <summary>Registers handlers told when an executable of a compiled name is created (with whether it is a clone)
		/// or invalidated.</summary>
		void RegisterExecutableLifetimeManagementHandlers(CompilableDefinitionName compiledName, Action<IExecutable, bool> executableCreated, Action<IExecutable> executableInvalidated);

		/// <summary>Takes back handlers registered with <see cref="RegisterExecutableLifetimeManagementHandlers"/>.</summary>
		void UnregisterExecutableLifetimeManagementHandlers(CompilableDefinitionName compiledName, Action<IExecutable, bool> executableCreated, Action<IExecutable> executableInvalidated);
	}

	/// <summary>
	/// The executable was stopped: it went idle, or back to reserved after running as the top level.
	/// </summary>
	public class ExecutionStoppedEventArgs : EventArgs
	{
		/// <summary>Creates the arguments.</summary>
		public ExecutionStoppedEventArgs(ITopLevelExecutable executable)
		{
			Executable = executable;
		}

		/// <summary>Gets the executable that stopped.</summary>
		public ITopLevelExecutable Executable { get; }
	}

	/// <summary>
	/// Running an executable failed or was asked for in a state that does not allow it.
	/// </summary>
	public class ExecutionException : Exception
	{
		/// <summary>Creates the exception.</summary>
		public ExecutionException()
		{
		}

		/// <summary>Creates the exception with a message.</summary>
		public ExecutionException(string message)
			: base(message)
		{
		}

		/// <summary>Creates the exception with a message and the exception that caused it.</summary>
		public ExecutionException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}

	/// <summary>
	/// Reads the parts of a runtime name.
	/// </summary>
	public static class RuntimeNameHelper
	{
		/// <summary>
		/// Gets the name of the component that owns a runtime name. A runtime name is written with the owning
		/// component as its first identifier (see <see cref="CompilableDefinitionNameExtensions.EditorNameToRuntimeName(CompilableDefinitionName, QualifiedName)"/>),
		/// so this is that identifier; an empty name has no component.
		/// </summary>
		public static string GetComponentNameFromRuntimeString(string runtimeName)
		{
			if (string.IsNullOrEmpty(runtimeName))
			{
				return CompilableDefinitionName.NoComponent;
			}
			var name = CompilableDefinitionNameExtensions.ParseDfirRootNameFromRuntimeString(runtimeName);
			return name.SourceName.NumberOfIdentifiers > 0 ? name.SourceName.Identifiers.First() : CompilableDefinitionName.NoComponent;
		}
	}
}
