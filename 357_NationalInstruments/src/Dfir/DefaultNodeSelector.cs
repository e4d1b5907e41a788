using System.Collections.Generic;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Basic node selector that selects the last node in the list.
    /// </summary>
    public class DefaultNodeSelector : INodeSelector
    {
        /// <summary>
        /// Selects the last node in the list. This selector's purpose is to ensure a deterministic diagram walk as long as the diagram doesn't have cycles.
        /// </summary>
        /// <param name="nodeList">List of nodes to select from.</param>
        /// <returns>The index of the node to select from the list.</returns>
        public int Select(IReadOnlyList<Node> nodeList)
        {
            // Empty lists yield -1, which the run queue treats as out of range and turns into a
            // null dequeue.
            return nodeList.Count - 1;
        }
    }
}
