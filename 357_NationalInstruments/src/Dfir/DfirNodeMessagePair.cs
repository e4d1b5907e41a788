namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A message of a DFIR graph with the node it was reported on, as the graph's message list gives them.
    /// </summary>
    public sealed class DfirNodeMessagePair
    {
        /// <summary>
        /// Pairs <paramref name="message"/> with <paramref name="node"/>.
        /// </summary>
        /// <param name="node">The node the message was reported on (for a terminal's message, the terminal's node).</param>
        /// <param name="message">The message.</param>
        public DfirNodeMessagePair(Node node, DfirMessage message)
        {
            Node = node;
            Message = message;
        }

        /// <summary>Gets the node the message was reported on.</summary>
        public Node Node { get; }

        /// <summary>Gets the message.</summary>
        public DfirMessage Message { get; }

        /// <inheritdoc />
        public override string ToString()
        {
            return Node + ": " + Message;
        }
    }
}
