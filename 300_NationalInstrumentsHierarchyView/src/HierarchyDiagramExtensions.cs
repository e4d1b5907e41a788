using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.HierarchyViewer.SourceModel;
using NationalInstruments.Core;

namespace NationalInstruments.HierarchyViewer
{
    /// <summary>
    /// Class providing extension methods for HierarchyDiagram.
    /// </summary>
    public static class HierarchyDiagramExtensions
    {
        /// <summary>
        /// Method to get the set of top most hierarchy nodes in the diagram.
        /// </summary>
        /// <param name="diagram">The hierarchy diagram.</param>
        /// <returns>Returns the list of top most nodes.</returns>
        public static HashSet<HierarchyNode> GetTopLevelNodes(this HierarchyDiagram diagram)
        {
            // The order depends on layout: children are placed lower than their callers, so
            // walking this order reaches a root before anything it leads to.
            var allNodes = diagram.HierarchyNodes.TopologicalSort((node1, node2) => node1.Top > node2.Top); // Children are placed lower
            var topLevelNodes = new HashSet<HierarchyNode>();
            var nodesReached = new HashSet<HierarchyNode>();
            // The Where filter is evaluated lazily, so nodes marked by an earlier root are
            // skipped. Each node left starts a new top-level group and marks everything visibly
            // reachable from it. An empty diagram gives an empty set.
            foreach (var node in allNodes.Where(node => !nodesReached.Contains(node)))
            {
                node.AddVisitableSubGraphNodes(nodesReached);
                topLevelNodes.Add(node);
            }
            return topLevelNodes;
        }
    }
}
