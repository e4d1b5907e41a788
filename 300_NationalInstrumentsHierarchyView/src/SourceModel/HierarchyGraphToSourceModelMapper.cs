using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.HierarchyViewer.SourceModel
{
    /// <summary>
    /// Maps a HierarchyGraph to the corresponding source model of a HierarchyDiagram. This mapper may be used to initially create the source model
    /// (e.g. initially create a HierarchyDiagram from a HierarchyGraph) or update an existing hierarchy diagram. The algorithm of the map is the same in both cases.
    /// </summary>
    public class HierarchyGraphToSourceModelMapper : IHierarchyGraphVisitor
    {
        /// <summary>
        /// Gets the root <see cref="HierarchyDiagram"/> at the top of the hierarchy graph tree.
        /// </summary>
        public HierarchyDiagram RootHierarchyDiagram { get; }

        /// <summary>
        /// Creates a new instance of  <see cref="HierarchyGraphToSourceModelMapper"/> given an existing <see cref="HierarchyDiagram"/>.
        /// </summary>
        /// <param name="diagram"></param>
        public HierarchyGraphToSourceModelMapper(HierarchyDiagram diagram)
        {
            RootHierarchyDiagram = diagram;
        }

        /// <summary>
        /// Maps the <see cref="HierarchyGraph"/> to a <see cref="HierarchyDiagram"/> and begins the visitor pattern for Hierarchy graph.
        /// </summary>
        /// <param name="graph">Graph to map</param>
        public void DoMapping(HierarchyGraph graph)
        {
            graph.AcceptVisitor(this);
        }

        /// <summary>
        /// Implementation of the visitor pattern that kicks everything rolling for the Hierarchy Graph.
        /// </summary>
        /// <param name="graph">The Hierarchy Graph</param>
        public void Visit(HierarchyGraph graph)
        {
            // An empty graph adds nothing to the diagram.
            if (!graph.Nodes.Any())
            {
                return;
            }

            // All nodes are mapped before any edge, because edge mapping looks up the source-model
            // nodes that node mapping creates.
            foreach (var node in graph.Nodes)
            {
                node.AcceptVisitor(this);
            }

            foreach (var edge in graph.Edges)
            {
                edge.AcceptVisitor(this);
            }
        }

        /// <summary>
        /// Implementation of the visitor pattern that visits a node.
        /// </summary>
        /// <param name="node">The Hierarchy Node</param>
        public virtual void Visit(HierarchyGraphNode node)
        {
            RootHierarchyDiagram.GetOrCreateSourceModelNode(node);
        }

        /// <summary>
        /// Implementation of the visitor pattern that visits an edge.
        /// </summary>
        /// <param name="edge">The Hierarchy Edge</param>
        public virtual void Visit(HierarchyGraphEdge edge)
        {
            var sourceNode = RootHierarchyDiagram.GetSourceModelNode(edge.Source);
            var destinationNode = RootHierarchyDiagram.GetSourceModelNode(edge.Destination);

            // An edge is skipped when either end has no mapped node. This can happen when an
            // override of Visit(HierarchyGraphNode) does not create one.
            if (sourceNode != null && destinationNode != null)
            {
                RootHierarchyDiagram.WireBetweenNodes(sourceNode, destinationNode);
            }
        }
    }
}
