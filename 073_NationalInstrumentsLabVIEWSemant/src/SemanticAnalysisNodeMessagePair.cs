using NationalInstruments.LabVIEW.DFIR;

namespace NationalInstruments.LabVIEW.SemanticAnalysis
{
    /// <summary>
    /// A pair that holds a single node and a semantic user message.
    /// </summary>
    public class SemanticAnalysisNodeMessagePair
    {
        /// <summary>
        /// Initializes an instance of the <see cref="SemanticAnalysisNodeMessagePair"/> class.
        /// </summary>
        /// <param name="node">The node for this pair.</param>
        /// <param name="message">The message for this pair.</param>
        public SemanticAnalysisNodeMessagePair(Node node, SemanticUserMessage message)
        {
            // Neither argument is checked, so a pair can hold a null node or message; consumers
            // that read Node or Message must allow for that.
            Message = message;
            Node = node;
        }

        /// <summary>
        /// Gets the message.
        /// </summary>
        public SemanticUserMessage Message { get; private set; }

        /// <summary>
        /// Gets the node.
        /// </summary>
        public Node Node { get; private set; }
    }
}
