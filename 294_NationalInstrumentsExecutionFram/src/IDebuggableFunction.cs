namespace NationalInstruments.ExecutionFramework
{
	/// <summary>
	/// A function on a target that can be debugged (breakpoints, pausing, stepping).
	/// </summary>
	public interface IDebuggableFunction
	{
		/// <summary>Gets the executable the function debugs (the execution services find a debuggable by it).</summary>
		ITopLevelExecutable Executable { get; }

		/// <summary>Gets whether the function keeps the values that flowed through its wires (probes show them afterwards).</summary>
		bool RetainWireValuesEnabled { get; }

		/// <summary>Gets the identifiers of the nodes where paused execution waits, or null when it is not paused.</summary>
		string PendingNodes { get; }

		/// <summary>Sets a breakpoint that always stops at a location.</summary>
		/// <param name="locationIdentifier">The identifier of the location (a breakpoint's identifier).</param>
		/// <returns>The runtime's answer, or null when it has none.</returns>
		System.Threading.Tasks.Task<string> SetUnconditionalBreakpointAsync(string locationIdentifier);

		/// <summary>Sets a breakpoint that stops at a location when its conditions hold.</summary>
		/// <param name="locationIdentifier">The identifier of the location.</param>
		/// <param name="conditionProperties">The conditions.</param>
		/// <returns>The runtime's answer, or null when it has none.</returns>
		System.Threading.Tasks.Task<string> SetConditionalBreakpointAsync(string locationIdentifier, System.Collections.Generic.IEnumerable<SerializableBreakpointConditionProperty> conditionProperties);

		/// <summary>Clears the breakpoint at a location.</summary>
		/// <param name="locationIdentifier">The identifier of the location.</param>
		/// <returns>The runtime's answer, or null when it has none.</returns>
		System.Threading.Tasks.Task<string> ClearBreakpointAsync(string locationIdentifier);

		/// <summary>Starts keeping the values that pass a probed point.</summary>
		/// <param name="node">The identifier of the probe.</param>
		/// <returns>The runtime's answer, or null.</returns>
		string AddProbe(string node);

		/// <summary>Stops keeping the values of a probed point.</summary>
		/// <param name="node">The identifier of the probe.</param>
		/// <returns>The runtime's answer, or null.</returns>
		string RemoveProbe(string node);

		/// <summary>Gets the last value a probe saw.</summary>
		/// <param name="probeId">The identifier of the probe.</param>
		/// <param name="probeData">The value, its type and when it was seen.</param>
		/// <returns>Whether the probe has seen a value.</returns>
		bool GetLatestProbeValue(string probeId, out ProbeData probeData);

		/// <summary>Forgets the values a probe saw.</summary>
		/// <param name="probeId">The identifier of the probe.</param>
		void ClearProbeValues(string probeId);

		/// <summary>Raised when execution stops at a breakpoint.</summary>
		event System.EventHandler<BreakpointHitEventArgs> BreakpointHit;

		/// <summary>Raised while execution is highlighted, when a node has run and execution pauses after it.</summary>
		event System.EventHandler<ExecutionPausedForHighlightExecutionEventArgs> ExecutionPausedForHighlightExecution;

		/// <summary>Raised on each change of the detailed execution state (running, paused, stopped).</summary>
		event System.EventHandler<CurrentStateChangedEventArgs<IDetailedExecutionState>> CurrentDetailedExecutionStateChanged;

		/// <summary>Raised when probes have new data.</summary>
		event System.EventHandler<ProbeHitEventArgs> ProbeDataAvailable;

		/// <summary>Resumes execution that is paused (at a breakpoint or a pause).</summary>
		void Resume();

		/// <summary>Starts highlighting execution (execution pauses after each node).</summary>
		/// <returns>The task of the change.</returns>
		System.Threading.Tasks.Task EnableHighlightExecutionAsync();

		/// <summary>Stops highlighting execution.</summary>
		/// <returns>The task of the change.</returns>
		System.Threading.Tasks.Task DisableHighlightExecutionAsync();

		/// <summary>Starts keeping the values that flow through the wires.</summary>
		/// <returns>The task of the change.</returns>
		System.Threading.Tasks.Task EnableRetainWireValuesAsync();

		/// <summary>Stops keeping the values that flow through the wires.</summary>
		/// <returns>The task of the change.</returns>
		System.Threading.Tasks.Task DisableRetainWireValuesAsync();
	}
}
