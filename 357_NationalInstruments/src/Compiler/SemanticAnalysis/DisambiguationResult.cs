using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// What an <see cref="INodeOverloadDisambiguator"/> made of a node: nothing, or the node (the original or an
    /// overload that replaced it) semantic analysis goes on with.
    /// </summary>
    public sealed class DisambiguationResult
    {
        /// <summary>The result of a node that was left as it was.</summary>
        public static readonly DisambiguationResult NoDisambiguationPerformed = new DisambiguationResult();

        private DisambiguationResult()
        {
        }

        /// <summary>
        /// Creates the result of a disambiguated node.
        /// </summary>
        /// <param name="resultNode">The node semantic analysis goes on with.</param>
        /// <param name="nodeAlreadyDidSemanticAnalysis">Whether that node was already analyzed (its types need not
        /// be propagated again).</param>
        public DisambiguationResult(Node resultNode, bool nodeAlreadyDidSemanticAnalysis = false)
        {
            ResultNode = resultNode;
            NodeWasDisambiguated = true;
            NodeAlreadyDidSemanticAnalysis = nodeAlreadyDidSemanticAnalysis;
        }

        /// <summary>Gets whether the node was disambiguated.</summary>
        public bool NodeWasDisambiguated { get; }

        /// <summary>Gets the node semantic analysis goes on with; null when nothing was done.</summary>
        public Node ResultNode { get; }

        /// <summary>Gets whether <see cref="ResultNode"/> was already analyzed.</summary>
        public bool NodeAlreadyDidSemanticAnalysis { get; }
    }
}
