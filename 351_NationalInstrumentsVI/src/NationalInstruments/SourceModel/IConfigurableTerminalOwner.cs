using System.Collections.Generic;
using NationalInstruments.DataTypes;

namespace NationalInstruments.SourceModel
{
    // Written new: a node with configurable terminals (the members the VI model's configurable nodes implement).
    public interface IConfigurableTerminalOwner
    {
        /// <summary>Gets the fixed-point parameters the node's terminals are configured with.</summary>
        IFixedPointParameters ConfiguredFixedPointParameters { get; }

        /// <summary>Gets whether each terminal is configured on its own rather than all together.</summary>
        bool ConfigureTerminalsIndependently { get; }

        /// <summary>Gets whether the terminals are configured last to first.</summary>
        bool ConfigureTerminalsInReverseOrder { get; }

        /// <summary>Gets what a terminal of the node may configure.</summary>
        /// <param name="terminal">The terminal.</param>
        /// <returns>Its capabilities.</returns>
        ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal);

        /// <summary>Gets whether the type of a terminal may not be configured now.</summary>
        /// <param name="terminal">The terminal.</param>
        /// <returns>Whether it may not.</returns>
        bool IsTypeConfigurationDisabled(IConfigurableTerminal terminal);

        /// <summary>Gets the input terminals whose types a terminal's type derives from.</summary>
        /// <param name="terminal">The terminal.</param>
        /// <returns>The inputs.</returns>
        IEnumerable<Terminal> RelatedInputTerminals(IConfigurableTerminal terminal);
    }
}
