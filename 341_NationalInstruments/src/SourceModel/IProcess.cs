using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// An entity within a system that has data bank of enumerable ports used to communicate with its sibling processes (if any),
	/// 
	/// which can be further decomposed into child processes, internal channels, and a private data bank.
	/// </summary>
	[StableApi]
	public interface IProcess : ISystemModelContent, IQueryService
	{
		/// <summary>
		/// Gets the ports associated with this process.
		/// </summary>
		IEnumerable<IPort> Ports { get; }

		/// <summary>
		/// Gets the process factory that is used to instantiate children.
		/// </summary>
		IProcessFactory ProcessFactory { get; }

		/// <summary>
		/// Gets an enumeration of child processes.
		/// </summary>
		IEnumerable<IProcess> Subprocesses { get; }

		/// <summary>
		/// Gets an enumeration of channels.
		/// </summary>
		IEnumerable<IChannel> Channels { get; }

		/// <summary>
		/// Gets an enumeration of processes containing both this process and all processes that are descendants of this process.
		/// </summary>
		IEnumerable<IProcess> SelfAndDescendantProcesses { get; }

		/// <summary>
		/// Gets an enumeration containing all processes that are ancestors of this process.
		/// </summary>
		IEnumerable<IProcess> AncestorProcesses { get; }

		/// <summary>
		/// Gets an enumeration of processes containing both this process and all processes that are ancestors of this process.
		/// </summary>
		IEnumerable<IProcess> SelfAndAncestorProcesses { get; }

		/// <summary>
		/// All of the dependencies in this process.
		/// </summary>
		IEnumerable<IQualifiedDependency> AllDependencies { get; }
	}
}
