using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Utility functions for interacting with event structures.
    /// </summary>
    public static class EventStructureUtilities
    {
        /// <summary>
        /// Name of the filtering data to be used with the filter declared by the event structure
        /// </summary>
        public const string PropertyFilteringData = "PropertyFilteringDataForEventNode";

        /// <summary>
        /// Works around filter and non-filter events requiring different term requirements on the same wire.
        /// </summary>
        /// <param name="node">The PropertyNode consuming the terminal.</param>
        /// <param name="terminal">The PropertyItemTerminalWrapper wrapping the terminal to test.</param>
        /// <returns>True of the terminal is a required input terminal.</returns>
        public static bool IsPropertyItemTerminalRequiredInputTerminal(
            this IPropertyNode node,
            PropertyItemTerminalWrapper terminal)
        {
            // A write terminal is required unless the node's filter data marks it as driven by the
            // event filter; read terminals are never required.
            if (terminal.Action.HasWrite())
            {
                return node.Instance.FilterProvider.FilterData != PropertyFilteringData;
            }

            return false;
        }
    }
}
