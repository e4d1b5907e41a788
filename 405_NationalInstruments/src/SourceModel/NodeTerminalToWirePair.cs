namespace NationalInstruments.SourceModel
{
    // Written new (no part declares it): a node just created (a constant) and the terminal it is to be wired to, as 309's
    // create-constants command and 351's test panel diagram preview collect them before wiring.

    /// <summary>
    /// A node and the terminal it is to be wired to.
    /// </summary>
    public sealed class NodeTerminalToWirePair
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NodeTerminalToWirePair"/> class.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="terminal">The terminal the node is to be wired to.</param>
        public NodeTerminalToWirePair(Node node, WireableTerminal terminal)
        {
            Node = node;
            Terminal = terminal;
        }

        /// <summary>Gets the node.</summary>
        public Node Node { get; }

        /// <summary>Gets the terminal the node is to be wired to.</summary>
        public WireableTerminal Terminal { get; }
    }
}
