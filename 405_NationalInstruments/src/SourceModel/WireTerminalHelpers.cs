namespace NationalInstruments.SourceModel
{
    // Written new (declared in no part; 309's constant commands and 381's diagram call it in this static form): hands on to
    // WireableTerminal.GetConnectedValueProvider.

    /// <summary>Helpers of the terminals that wires connect to.</summary>
    public static class WireTerminalHelpers
    {
        /// <summary>Gets what gives a terminal its value through a wire: the owner of the terminal wired to the wire's
        /// source (a constant, a node), or null when none does or the terminal takes no wires.</summary>
        /// <param name="terminal">The terminal.</param>
        /// <returns>The owner, or null.</returns>
        public static Element GetConnectedValueProvider(this Terminal terminal)
        {
            return (terminal as WireableTerminal)?.GetConnectedValueProvider();
        }
    }
}
