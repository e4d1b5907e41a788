/*
 * Wraps read and write access to one exported-signal output terminal of a scope session as a pair
 * of delegates, so callers can treat every exported event the same way. The factory builds five
 * pairs: start trigger, ready-for-start, reference trigger, ready-for-reference and
 * end-of-acquisition. Each query reads a property of sessionManager.Session.ExportedSignals, and
 * its configure writes that same property. Values travel as strings: reading relies on the
 * terminal type converting to string, while writing casts the string explicitly to the driver's
 * terminal type.
 */
using NationalInstruments.ModularInstruments.TelveRex;

namespace NationalInstruments.InstrumentFramework.TelveRex.Internal
{
    /// <summary>
    /// Both delegates are set once in the constructor and exposed through get-only properties, so
    /// an instance cannot be re-pointed after it is created.
    /// </summary>
    internal class ExportedEventOutputTerminalAction
    {
        internal delegate string QueryExportedEventOutputTerminal(ActiveSessionManager sessionManager);

        internal delegate void ConfigureExportedEventOutputTerminal(ActiveSessionManager sessionManager, string outputTerminal);

        /// <summary>
        /// No null check is made; a null delegate is stored as given and fails only when it is
        /// invoked.
        /// </summary>
        internal ExportedEventOutputTerminalAction(QueryExportedEventOutputTerminal query, ConfigureExportedEventOutputTerminal configure)
        {
            Query = query;
            Configure = configure;
        }

        internal QueryExportedEventOutputTerminal Query { get; }

        internal ConfigureExportedEventOutputTerminal Configure { get; }
    }

    /// <summary>
    /// Each method returns a new instance. The lambdas capture no state, so a pair works with
    /// whichever ActiveSessionManager is passed at call time.
    /// </summary>
    internal static class ExportedEventOutputTerminalActionFactory
    {
        public static ExportedEventOutputTerminalAction CreateStartTriggerOutputTerminalAction()
        {
            ExportedEventOutputTerminalAction.QueryExportedEventOutputTerminal callBack = sessionManager =>
            {
                return sessionManager.Session.ExportedSignals.StartTriggerOutputTerminal;
            };

            ExportedEventOutputTerminalAction.ConfigureExportedEventOutputTerminal configure = (sessionManager, outputTerminal) =>
            {
                // The string is cast to the driver's terminal type before assignment; how an
                // unrecognised name behaves is left to that conversion.
                sessionManager.Session.ExportedSignals.StartTriggerOutputTerminal = (ScopeStartTriggerExportedOutputTerminal) outputTerminal;
            };

            return new ExportedEventOutputTerminalAction(callBack, configure);
        }

        public static ExportedEventOutputTerminalAction CreateReadyForStartEventOutputTerminalAction()
        {
            // Same pattern as the start-trigger pair, bound to the
            // ReadyForStartEventOutputTerminal property.
            ExportedEventOutputTerminalAction.QueryExportedEventOutputTerminal callBack = sessionManager => sessionManager.Session.ExportedSignals.ReadyForStartEventOutputTerminal;

            ExportedEventOutputTerminalAction.ConfigureExportedEventOutputTerminal configure = (sessionManager, outputTerminal) =>
            {
                sessionManager.Session.ExportedSignals.ReadyForStartEventOutputTerminal = (ScopeReadyForStartEventOutputTerminal)outputTerminal;
            };

            return new ExportedEventOutputTerminalAction(callBack, configure);
        }

        public static ExportedEventOutputTerminalAction CreateReferenceTriggerOutputTerminalAction()
        {
            ExportedEventOutputTerminalAction.QueryExportedEventOutputTerminal callBack = sessionManager => sessionManager.Session.ExportedSignals.ReferenceTriggerOutputTerminal;

            ExportedEventOutputTerminalAction.ConfigureExportedEventOutputTerminal configure = (sessionManager, outputTerminal) =>
            {
                sessionManager.Session.ExportedSignals.ReferenceTriggerOutputTerminal = (ScopeReferenceTriggerExportedOutputTerminal)outputTerminal;
            };

            return new ExportedEventOutputTerminalAction(callBack, configure);
        }

        public static ExportedEventOutputTerminalAction CreateReadyForReferenceEventOutputTerminalAction()
        {
            ExportedEventOutputTerminalAction.QueryExportedEventOutputTerminal callBack = sessionManager => sessionManager.Session.ExportedSignals.ReadyForReferenceEventOutputTerminal;

            ExportedEventOutputTerminalAction.ConfigureExportedEventOutputTerminal configure = (sessionManager, outputTerminal) =>
            {
                sessionManager.Session.ExportedSignals.ReadyForReferenceEventOutputTerminal = (ScopeReadyForReferenceEventOutputTerminal)outputTerminal;
            };

            return new ExportedEventOutputTerminalAction(callBack, configure);
        }

        public static ExportedEventOutputTerminalAction CreateEndOfAcquisitionEventOutputTerminalAction()
        {
            // The query and configure lambdas must name the same property; otherwise a value read
            // back would not reflect what was written.
            ExportedEventOutputTerminalAction.QueryExportedEventOutputTerminal callBack = sessionManager => sessionManager.Session.ExportedSignals.EndOfAcquisitionEventOutputTerminal;

            ExportedEventOutputTerminalAction.ConfigureExportedEventOutputTerminal configure = (sessionManager, outputTerminal) => {
                sessionManager.Session.ExportedSignals.EndOfAcquisitionEventOutputTerminal = (ScopeEndOfAcquisitionEventOutputTerminal)outputTerminal;
            };

            return new ExportedEventOutputTerminalAction(callBack, configure);
        }
    }
}
