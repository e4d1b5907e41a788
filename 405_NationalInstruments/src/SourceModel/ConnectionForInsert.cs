namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A connection to make when a node is inserted on a wire: the segment to split and the node's terminals that take
    /// its two halves.
    /// </summary>
    public class ConnectionForInsert
    {
        /// <summary>Initializes a new instance of the <see cref="ConnectionForInsert"/> class.</summary>
        /// <param name="wireSegment">The segment the node is inserted on.</param>
        /// <param name="terminals">The node's terminals to connect.</param>
        public ConnectionForInsert(WireSegment wireSegment, InputOutputTerminalPair terminals)
        {
            WireSegment = wireSegment;
            InputTerminal = terminals?.InputTerminal;
            OutputTerminal = terminals?.OutputTerminal;
        }

        /// <summary>Gets the segment the node is inserted on.</summary>
        public WireSegment WireSegment { get; }

        /// <summary>Gets the terminal the upstream half of the wire connects to, or null.</summary>
        public WireableTerminal InputTerminal { get; }

        /// <summary>Gets the terminal the downstream half of the wire connects from, or null.</summary>
        public WireableTerminal OutputTerminal { get; }
    }
}
