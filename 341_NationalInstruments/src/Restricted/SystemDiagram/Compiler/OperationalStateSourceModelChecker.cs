/*
 * Maps a process's operational state to an error or warning message and reports it on the process.
 * CheckCore reads the state and prefers a custom message descriptor stored on the process.
 * Otherwise it derives a message from the enum values, sorted by descending numeric value, and the
 * fixed state-to-message table. The public static lookup lets other code get the same message for
 * a state without having a process.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Compiler;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Restricted.SystemDiagram.Compiler
{
    /// <summary>
    /// Detects errors and warnings based on the operational state of a system diagram element.
    /// </summary>
    internal class OperationalStateSourceModelChecker : ErrorDetector
    {
        /// <summary>
        /// Built once from every OperationalState value, highest numeric value first; this order
        /// decides which message wins when a state matches several known states.
        /// </summary>
        public static IReadOnlyList<OperationalState> KnownStates { get; } = GetKnownStates();

        /// <summary>
        /// Every known state that passes HasError or HasWarning needs an entry here, because
        /// GetStateMessageOrDefault indexes the table without checking and would throw on a missing
        /// key.
        /// </summary>
        private static readonly IDictionary<OperationalState, MessageDescriptor> _operationalStateMessages = new Dictionary<OperationalState, MessageDescriptor>
        {
            { OperationalState.NonRecoverableError, SystemDiagramErrorMessage.OperationalStateNonRecoverableError },
            { OperationalState.PredictiveFailure, SystemDiagramErrorMessage.OperationalStatePredictiveFailure },
            { OperationalState.RecoverableErrorProgrammatic, SystemDiagramErrorMessage.OperationalStateRecoverableErrorProgrammatic },
            { OperationalState.RecoverableErrorUserAction, SystemDiagramErrorMessage.OperationalStateRecoverableErrorUserAction },
            { OperationalState.Degraded, SystemDiagramErrorMessage.OperationalStateDegraded },
            { OperationalState.ConfigWarning, SystemDiagramErrorMessage.OperationalStateConfigWarning },
        };

        /// <inheritdoc/>
        protected override void CheckCore(IProcess process, IErrorReporter reporter)
        {
            // A process without an operational state value produces no message.
            if (!process.TryGetValue<OperationalState>(DiscoverySymbols.OperationalState, out var operationalState))
            {
                return;
            }

            var operationalStateMessage = GetOperationalStateMessage(operationalState, process);
            // Errors take precedence over warnings; a state that is neither reports nothing,
            // although its message is still looked up.
            if (operationalState.HasError())
            {
                reporter.SetErrorOnResource(process, operationalStateMessage);
            }
            else if (operationalState.HasWarning())
            {
                reporter.SetWarningOnResource(process, operationalStateMessage);
            }
        }

        private static MessageDescriptor GetOperationalStateMessage(OperationalState operationalState, IProcess process)
        {
            // Allow a custom message to be set on the device or material.
            if (!process.TryGetValue(DiscoverySymbols.OperationalStateMessageDescriptor, out MessageDescriptor stateMessage))
            {
                stateMessage = GetOperationalStateMessage(operationalState);
            }

            return stateMessage;
        }

        private static List<OperationalState> GetKnownStates()
        {
            // The uint cast sorts by the underlying numeric value rather than by name.
            return ((OperationalState[])Enum.GetValues(typeof(OperationalState))).OrderByDescending(e => (uint)e).ToList();
        }

        // This method can be used by other disciplines to see if there's an error or warning message associated with a particular
        // operational state value.
        public static MessageDescriptor GetOperationalStateMessage(OperationalState state)
        {
            if (state.HasError())
            {
                // Searches only the error states and falls back to the unknown-error message if
                // none of them matches.
                return GetStateMessageOrDefault(state, KnownStates.Where(OperationalStateExtensions.HasError), SystemDiagramErrorMessage.OperationalStateUnknownError);
            }
            else if (state.HasWarning())
            {
                return GetStateMessageOrDefault(state, KnownStates.Where(OperationalStateExtensions.HasWarning), SystemDiagramErrorMessage.OperationalStateUnknownWarning);
            }
            else
            {
                return MessageDescriptor.Empty;
            }
        }

        private static MessageDescriptor GetStateMessageOrDefault(OperationalState operationalState, IEnumerable<OperationalState> possibleStates, MessageDescriptor defaultMessage)
        {
            foreach (var possibleState in possibleStates)
            {
                // Because KnownStates is sorted descending, a state that matches two known states
                // gets the message of the one with the larger value.
                if (operationalState.HasState(possibleState))
                {
                    return _operationalStateMessages[possibleState];
                }
            }

            return defaultMessage;
        }
    }
}
