using NationalInstruments.Core;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Extension methods for feedback nodes.
    /// </summary>
    public static class FeedbackNodeExtensions
    {
        /// <summary>
        /// Determine if a node is a feedback node.
        /// </summary>
        /// <param name="node">The node to operate on.</param>
        /// <returns>True if it is a feedback node.</returns>
        public static bool IsFeedbackNode(this Node node)
        {
            // The three node types always work together as one group. Any code that treats
            // feedback specially must account for all three, so the test has to cover each of
            // them.
            return node is FeedbackInitializerNode || node is FeedbackInputNode || node is FeedbackOutputNode;
        }
    }
}
