namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The input and output terminals of a node to connect on insert: the wire feeds the input, the output feeds the
    /// rest of the wire. Either may be null.
    /// </summary>
    public class InputOutputTerminalPair
    {
        /// <summary>The pair of no terminals.</summary>
        public static readonly InputOutputTerminalPair Empty = new InputOutputTerminalPair(null, null);

        /// <summary>Initializes a new instance of the <see cref="InputOutputTerminalPair"/> class.</summary>
        /// <param name="inputTerminal">The input terminal, or null.</param>
        /// <param name="outputTerminal">The output terminal, or null.</param>
        public InputOutputTerminalPair(Terminal inputTerminal, Terminal outputTerminal)
        {
            InputTerminal = (WireableTerminal)inputTerminal;
            OutputTerminal = (WireableTerminal)outputTerminal;
        }

        /// <summary>Gets the input terminal.</summary>
        public WireableTerminal InputTerminal { get; }

        /// <summary>Gets the output terminal.</summary>
        public WireableTerminal OutputTerminal { get; }
    }
}
