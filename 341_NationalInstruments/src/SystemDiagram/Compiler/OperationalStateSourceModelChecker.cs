using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.Compiler
{
	/// <summary>
	/// Reports a process's operational state as an error or a warning on the process itself. Error
	/// takes precedence over warning, and a state that has neither produces no message.
	/// </summary>
	internal sealed class OperationalStateSourceModelChecker : ErrorDetector
	{
		/// <summary>
		/// Gets an enumerable of the known operational states to inspect, ordered by criticality—most error to neutral.
		/// </summary>
		public static IReadOnlyList<OperationalState> KnownStates { get; } = GetKnownStates();

		/// <summary>
		/// CheckCore
		/// </summary>
		/// <param name="process">The process.</param>
		/// <param name="reporter">The reporter.</param>
		protected override void CheckCore(IProcess process, IErrorReporter reporter)
		{
			// A process without an operational state value is skipped rather than treated as
			// unknown.
			if (!process.TryGetValue(DiscoverySymbols.OperationalState, out OperationalState operationalState))
			{
				// don't report any errors if we don't know what operational state it is
				return;
			}

			// The message is looked up before the severity check, so a process-supplied descriptor
			// replaces the generic text but never changes the severity.
			var message = GetOperationalStateMessage(operationalState, process);
			if (operationalState.HasError())
			{
				reporter.SetErrorOnResource(process, message);
			}
			else if (operationalState.HasWarning())
			{
				reporter.SetWarningOnResource(process, message);
			}
		}

		/// <summary>
		/// Get the operational state message for the process. If there is not an operational state message on the process, get the one for the overall operational state.
		/// </summary>
		/// <param name="operationalState">The aggregate operational state.</param>
		/// <param name="process">The process</param>
		/// <returns>The operational state message.</returns>
		private static MessageDescriptor GetOperationalStateMessage(OperationalState operationalState, IProcess process)
		{
			// A message descriptor stored on the process wins over the one derived from the
			// aggregate state.
			if (!process.TryGetValue(DiscoverySymbols.OperationalStateMessageDescriptor, out MessageDescriptor message))
			{
				message = GetOperationalStateMessage(operationalState);
			}

			return message;
		}

		/// <summary>
		/// Get all the possible operational state, in descending order by value.
		/// </summary>
		/// <returns>List of <see cref="OperationalState"/>.</returns>
		private static List<OperationalState> GetKnownStates()
		{
			// The order is by the raw uint value, highest first. GetStateMessageOrDefault returns
			// the first match, so this order decides which message a state with several flags
			// gets.
			return Enum.GetValues(typeof(OperationalState)).Cast<OperationalState>().OrderByDescending(e => (uint)e).ToList();
		}

		/// <summary>
		/// Gets the least severe error message for a state.
		/// </summary>
		/// <param name="state">The state to get the error for.</param>
		/// <returns>The error message.</returns>
		public static MessageDescriptor GetOperationalStateMessage(OperationalState state)
		{
			if (state.HasError())
			{
				// Only error flags are searched here. If none of them has an entry in
				// _operationalStateMessages, the generic unknown-error message is used.
				return GetStateMessageOrDefault(state, KnownStates.Where(OperationalStateExtensions.HasError), SystemDiagramErrorMessage.OperationalStateUnknownError);
			}

			if (state.HasWarning())
			{
				// Reached only when no error flag is set, so a combined error-and-warning state
				// always gets an error message.
				return GetStateMessageOrDefault(state, KnownStates.Where(OperationalStateExtensions.HasWarning), SystemDiagramErrorMessage.OperationalStateUnknownWarning);
			}

			return MessageDescriptor.Empty;
		}

		/// <summary>
		/// Get the message for the state, or the default message provided if there is no message for the state.
		/// </summary>
		/// <param name="operationalState">Operational state to get the message for.</param>
		/// <param name="possibleStates">List of possible states for the operational state.</param>
		/// <param name="defaultMessage">The default message to return if there is no message for the operational state.</param>
		/// <returns>The operational state message.</returns>
		private static MessageDescriptor GetStateMessageOrDefault(OperationalState operationalState, IEnumerable<OperationalState> possibleStates, MessageDescriptor defaultMessage)
		{
			foreach (var state in possibleStates)
			{
				// The first match in possibleStates wins. Every state that can match here must
				// have an entry in _operationalStateMessages, or the indexer throws
				// KeyNotFoundException.
				if (operationalState.HasState(state))
				{
					return _operationalStateMessages[state];
				}
			}
			return defaultMessage;
		}

		/// <summary>
		/// Every error or warning flag in OperationalState needs an entry here. A flag with no
		/// entry makes the lookup in GetStateMessageOrDefault throw.
		/// </summary>
		private static readonly IDictionary<OperationalState, MessageDescriptor> _operationalStateMessages = new Dictionary<OperationalState, MessageDescriptor>() {
			{ OperationalState.NonRecoverableError,             SystemDiagramErrorMessage.OperationalStateNonRecoverableError},
			{ OperationalState.PredictiveFailure,               SystemDiagramErrorMessage.OperationalStatePredictiveFailure},
			{ OperationalState.RecoverableErrorProgrammatic,    SystemDiagramErrorMessage.OperationalStateRecoverableErrorProgrammatic},
			{ OperationalState.RecoverableErrorUserAction,      SystemDiagramErrorMessage.OperationalStateRecoverableErrorUserAction},
			{ OperationalState.Degraded,                        SystemDiagramErrorMessage.OperationalStateDegraded},
			{ OperationalState.ConfigurationWarning,            SystemDiagramErrorMessage.OperationalStateConfigurationWarning}
		};
	}
}
