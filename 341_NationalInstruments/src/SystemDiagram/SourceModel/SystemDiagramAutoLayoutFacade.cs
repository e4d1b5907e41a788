using System;
using System.Collections.Generic;
using System.Globalization;
using Foundation;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Linq;
using NationalInstruments.AutoLayout.Algorithms.StagedLayout;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Auto Layout Facade for SystemDiagram Models
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IDiagramAutoLayoutFacade))]
    [BindsToModelDefinitionType("NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition")]
    [Weight(0.9)]
    internal sealed class DesignSystemDiagramAutoLayoutFacadeFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService() => new SystemDiagramAutoLayoutFacade();
    }

    /// <summary>
    /// Auto Layout Facade for System Management diagrams.
    /// </summary>
    /// <remarks>
    /// This applies to the system documents where the root of the underlying DDT is a System Management document.
    /// This can include deploy, or live system management diagrams.
    /// </remarks>
    [ExportEnvoyServiceFactory(typeof(IDiagramAutoLayoutFacade))]
    [BindsToModelDefinitionType("SystemManagementDefinition")]
    [Weight(0.9)]
    internal sealed class LiveSystemDiagramAutoLayoutFacadeFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            var context = new SystemDiagramAutoLayoutFacade();
            // We need tree layout for live system diagrams.
            context.SystemDiagramToAutoLayoutMapperVisitor.IsStackedTreeLayout = true;
            return context;
        }
    }

    /// <summary>
    /// and SourceModel-based AutoLayout facade for SystemDiagrams.
    /// </summary>
    internal sealed class SystemDiagramAutoLayoutFacade : SourceModelAutoLayoutFacade
    {
        public SystemDiagramToAutoLayoutMapperVisitor SystemDiagramToAutoLayoutMapperVisitor { get; } =
            new SystemDiagramToAutoLayoutMapperVisitor();

        /// <inheritdoc />
        protected override AutoLayoutToSourceModelMapperVisitor AutoLayoutToModelMapper =>
            new AutoLayoutToSystemDiagramMapperVisitor();

        /// <inheritdoc />
        protected override SourceModelToAutoLayoutMapperVisitor ModelToAutoLayoutMapper =>
            SystemDiagramToAutoLayoutMapperVisitor;

        /// <inheritdoc />
        public override bool CanLayOut(IEnumerable<Element> selectedItems) => !selectedItems.HasExactly(1);

        /// <inheritdoc />
        public override SourceModelDiagramAutoLayoutContext CreateDefaultAutoLayoutContext(Diagram diagram,
            IEnumerable<Content> selectedItems)
        {
            return SystemDiagramAutoLayoutUtilities.PrepareContext(diagram, selectedItems);
        }
    }

    /// <summary>
    /// Utility methods shared by the auto layout facade and clean up library for System diagrams.
    /// </summary>
    internal static class SystemDiagramAutoLayoutUtilities
    {
        /// <summary>
        /// Creates an autolayout context populated with a graph to be layed out.
        /// </summary>
        /// <remarks>
        /// This method will determine if this is a full or a selective auto layout request, based on the provided selectedItems.
        /// </remarks>
        /// <param name="diagram">The diagram.</param>
        /// <param name="selectedItems">The selected items.</param>
        /// <returns>An autolayout context populated and ready to be layed out.</returns>
        public static SourceModelDiagramAutoLayoutContext PrepareContext(
            Diagram diagram,
            IEnumerable<Content> selectedItems)
        {
            // A null or empty selection falls back to laying out the whole diagram; any other
            // selection requests a selective layout.
            var context = selectedItems != null && selectedItems.Any()
                ? SourceModelDiagramAutoLayoutContext.CreateAutoLayoutContextForSelectiveLayout(
                    diagram.Host,
                    "StagedLayouter", diagram, selectedItems)
                : SourceModelDiagramAutoLayoutContext.Create(diagram.Host, "StagedLayouter",
                    diagram);

            var mapperVisitor = SystemDiagramToAutoLayoutMapperVisitor.GetMapperForDiagram(diagram);

            // Options must be set after the context holds its graph, because the tree comparer
            // reads the context's node mapping.
            SetLayoutOptionsForSystemDiagramCleanup(context, mapperVisitor);

            // Every node of the diagram is grouped into clusters here, not just the selected ones.
            SetOptionsWithConnectedClusters(diagram.Nodes, context);
            return context;
        }

        /// <summary>
        /// Arranges dropped System diagram content
        /// </summary>
        /// <param name="rootDiagram">The root diagram where the dropped content is located. Note that the layout will operate on the whole diagram.</param>
        /// <param name="droppedSystemDiagramContent">The dropped content.</param>
        public static void ArrangeDroppedContent(Diagram rootDiagram, IReadOnlyCollection<Wireable> droppedSystemDiagramContent)
        {
            // The layout works on the whole root diagram, but only the dropped nodes and their
            // connected networks get target bounds and cluster ids.
            var metadata = SourceModelDiagramAutoLayoutContext.Create(rootDiagram.Host, "StagedLayouter", rootDiagram);
            var mapperVisitor = SystemDiagramToAutoLayoutMapperVisitor.GetMapperForDiagram(rootDiagram);
            SetLayoutOptionsForSystemDiagramCleanup(metadata, mapperVisitor);

            // Distinct keeps a node listed twice from being mapped or clustered twice.
            var droppedSystemDiagramNodes = droppedSystemDiagramContent.OfType<Node>().Distinct().ToList();

            SetOptionsWithConnectedClusters(droppedSystemDiagramNodes, metadata);
            mapperVisitor.DoMapping(metadata, droppedSystemDiagramNodes);

            // Nodes and wires are written back to the diagram only when the layout completes;
            // otherwise the diagram stays as it was.
            if (metadata.DoLayout() == AutoLayout.LayoutAlgorithmResult.Completed)
            {
                AutoLayoutToSystemDiagramMapperVisitor.DoMapping(metadata, droppedSystemDiagramNodes);

                // Wires are cleaned from the right-most left end leftward, then top to bottom, so
                // the order is stable between runs; a wire with no terminals would make Min throw.
                foreach (var wire in FindIntraClusterWiresConnectedToNodes(droppedSystemDiagramNodes, metadata).OrderByDescending(w => w.WireTerminals.Min(t => t.Hotspot.X)).ThenBy(w => w.WireTerminals.Max(t => t.Hotspot.Y)))
                {
                    wire.GetWiringBehavior().CleanUpWire(wire);
                }
            }
        }

        /// <summary>
        /// Updates the layout options to be compatible with the System diagram's clean up.
        /// </summary>
        /// <param name="context">The context whose options need to changes.</param>
        /// <param name="mapperVisitor">The mapper visitor which performed the mapping from the System diagram to the layout's options (<paramref name="context"/>)'s graph.</param>
        /// <remarks>
        /// This method should only be called AFTER the layout graph has been stored in <paramref name="context"/>.<p></p>
        ///
        /// System Diagram often have extremely large numbers of nodes closely adjacent. In order to maintain the general
        /// layout desired by a user, we need to lock in the portions of the picture that they desire, without disturbing
        /// too much. Layout algorithms are not like our compiler backend where we can seed or include partial information.
        /// Everything is done en mass. <p></p>
        ///
        /// To achieve the goals of determining the local user-intended structure and maintaining it during the layout, we
        /// will use a very low-margin border node as well as marking nodes "dummy". An important fact to call out here, is
        /// that all nodes in a graph are UNSET, meaning that their algorithmic bounds are not determined, until/unless the
        /// LayoutMetadataVisitor is applied.
        /// </remarks>
        private static void SetLayoutOptionsForSystemDiagramCleanup(
          SourceModelDiagramAutoLayoutContext context,
          SystemDiagramToAutoLayoutMapperVisitor mapperVisitor)
        {
            var layoutOptions = (StagedLayouterOptions)context.RootAlgorithmContext.LayouterOptions;
            if (mapperVisitor.IsStackedTreeLayout)
            {
                var treeOptions = new StackedTreeLayouterOptions();
                treeOptions.NodeComparer = new StackedTreeNodeComparer(context.NodeMapping);
                var treeLayouter = new StackedTreeLayouter(treeOptions);
                // Tree layout replaces all stages with one stacked tree layouter, and the mapper
                // keeps a reference to it.
                layoutOptions.ResetStages(treeLayouter);
                mapperVisitor.StackedTreeLayouter = treeLayouter;
            }
            else
            {
                var hierarchicalLayouter = new AutoLayout.Algorithms.ClusteredHierarchicalLayouter();
                hierarchicalLayouter.AlgorithmOptions.NormalizeLayoutHeight = true;

                // The non-tree path runs the clustered hierarchical layouter first and then the
                // sequential arrange layouter.
                layoutOptions.ResetStages(hierarchicalLayouter,
                    new AutoLayout.Algorithms.SequentialArrangeLayout.SequentialArrangeLayouter());
            }
        }

        private sealed class StackedTreeNodeComparer : StackedTreeLayoutComparer, IComparer<AutoLayout.INode>
        {
            private readonly IReadOnlyDictionary<Content, AutoLayout.TerminalNode> _nodeMapping;
            private readonly Lazy<IReadOnlyDictionary<AutoLayout.INode, ISystemModelContent>> _nodeContent;

            public StackedTreeNodeComparer(IReadOnlyDictionary<Content, AutoLayout.TerminalNode> nodeMapping)
            {
                _nodeMapping = nodeMapping;
                // The reverse lookup is built lazily on first compare, after the node mapping has
                // been filled.
                _nodeContent = new Lazy<IReadOnlyDictionary<AutoLayout.INode, ISystemModelContent>>(GenerateNodeContentMapping);
            }

            /// <inheritdoc />
            public int Compare(AutoLayout.INode x, AutoLayout.INode y)
            {
                // Null nodes pass through as null content; a node missing from the mapping throws
                // a KeyNotFoundException.
                var xContent = x == null ? null : _nodeContent.Value[x];
                var yContent = y == null ? null : _nodeContent.Value[y];

                return base.Compare(xContent, yContent);
            }

            private IReadOnlyDictionary<AutoLayout.INode, ISystemModelContent> GenerateNodeContentMapping()
            {
                // Every key in the node mapping must be an ISystemDocumentContent, or the cast
                // throws while the lookup is built.
                return _nodeMapping.ToDictionary(pair => (AutoLayout.INode)pair.Value,
                    pair => ((MetaDiagram.SourceModel.ISystemDocumentContent)pair.Key).SystemModelContent);
            }
        }

        /// <summary>
        /// Marks the nodes, including their connected network around the dropped content at the root diagram as being in the same cluster.
        /// </summary>
        /// <param name="nodes">Nodes that need to be in a cluster.</param>
        /// <param name="context">The context.</param>
        /// <remarks>
        /// Normally, the auto layout algorithms take all content and relay it. However, when dropping content, we need to make sure
        /// that only the dropped content will be relayed and not the other elements in the diagram. Additionally, we pass the
        /// dropped content and any connected content as new nodes both targets for layout and as obstacles for layout.
        /// </remarks>
        private static void SetOptionsWithConnectedClusters(IEnumerable<Node> nodes, SourceModelDiagramAutoLayoutContext context)
        {
            var visited = new HashSet<Wireable>();
            // Cluster ids count up from "0" in invariant culture, one per connected component
            // found by breadth-first search.
            var clusterId = -1;
            foreach (var node in nodes)
            {
                if (!visited.Contains(node))
                {
                    var todo = new Queue<Wireable>();
                    todo.Enqueue(node);

                    var actualClusterId = (++clusterId).ToString(CultureInfo.InvariantCulture);
                    while (todo.Any())
                    {
                        var wireable = todo.Dequeue();
                        // Add returning false skips wireables reached along a second path, so the
                        // search ends on cycles.
                        if (visited.Add(wireable))
                        {
                            // Every connected wireable is cast to Node, so a wire or other
                            // non-node wireable here throws InvalidCastException.
                            context.SetTargetBounds(wireable.Identifier.ToParsableString(), ((Node)wireable).Bounds);
                            context.SetClusterId(wireable.Identifier.IdToString(), actualClusterId);
                            var connectedWireables = GetConnectedWireables(wireable);
                            todo.EnqueueRange(connectedWireables);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds content connected to the given wireable.
        /// </summary>
        private static IEnumerable<Wireable> GetConnectedWireables(Wireable wireable)
        {
            // Connected wireables may repeat; the visited set in the caller removes the
            // duplicates.
            return wireable.Terminals.SelectMany(AutoLayoutHelpers.GetConnectedWireableTerminals).Select(t => t.Wireable);
        }

        private static IReadOnlyCollection<Wire> FindIntraClusterWiresConnectedToNodes(
            IEnumerable<Node> droppedSystemDiagramNodes, SourceModelDiagramAutoLayoutContext context)
        {
            var clusterWires = new HashSet<Wire>();
            foreach (var node in droppedSystemDiagramNodes)
            {
                var clusterId = context.GetClusterId(node);

                foreach (var wire in node.AdjacentWires)
                {
                    // A wire shared by two dropped nodes is tested only once.
                    if (clusterWires.Contains(wire))
                    {
                        continue;
                    }

                    if (IsPartOfCluster(wire, clusterId, context))
                    {
                        clusterWires.Add(wire);
                    }
                }
            }

            return clusterWires;
        }

        private static string GetClusterId(this SourceModelDiagramAutoLayoutContext context, Node node) => context.GetClusterId(node.Identifier.IdToString());

        private static bool IsPartOfCluster(Wire wire, string clusterId, SourceModelDiagramAutoLayoutContext context)
        {
            // A wire counts only when its node has a cluster id and every node it touches shares
            // that id; for example, a wire to a node in cluster "1" from a node in cluster "0" is
            // left out.
            return !string.IsNullOrEmpty(clusterId)
                && wire.ConnectedWireables.OfType<Node>().All(n => clusterId == context.GetClusterId(n));
        }
    }
}
