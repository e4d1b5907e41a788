using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.AutoLayout;
using NationalInstruments.AutoLayout.Algorithms.StagedLayout;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Defines functionalities to help with auto layout of SystemDiagram diagrams.
    /// </summary>
    static class SystemDiagramAutoLayoutUtilities
    {
        /// <summary>
        /// Prepares context for system diagram diagram.
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        /// <param name="selectedItems">(Optional) List of items to consider for Selective Layout.</param>
        /// <returns>A context that can be used to perform auto layout operations on the system diagram.</returns>
        public static SourceModelDiagramAutoLayoutContext PrepareContext(Diagram diagram, IEnumerable<Content> selectedItems)
        {
            SourceModelDiagramAutoLayoutContext context = null;
            // An empty selection is treated the same as a null one, so the whole diagram is laid
            // out.
            if (selectedItems != null && selectedItems.Any())
            {
                context = SourceModelDiagramAutoLayoutContext.CreateAutoLayoutContextForSelectiveLayout(diagram.Host, "StagedLayouter", diagram, selectedItems);
            }
            else
            {
                context = SourceModelDiagramAutoLayoutContext.Create(diagram.Host, "StagedLayouter", diagram);
            }

            // Stage options must be set before clusters are assigned; both write into the same
            // context that DoLayout later reads.
            SetLayouterOptionsForSytemDiagramCleanup(context);
            // Cluster assignment always walks every node of the diagram, even when only a
            // selection is laid out.
            SetOptionsWithConnectedClusters(diagram.Nodes, context);
            return context;
        }

        /// <summary>
        /// Arranges the dropped system diagram content on the root diagram.
        /// </summary>
        /// <param name="rootDiagram">The diagram the content was dropped on.</param>
        /// <param name="dropppedSystemDiagramContent">The dropped content.</param>
        public static void ArrangeDroppedContent(Diagram rootDiagram, IEnumerable<Wireable> dropppedSystemDiagramContent)
        {
            var context = SourceModelDiagramAutoLayoutContext.Create(rootDiagram.Host, "StagedLayouter", rootDiagram);
            SetLayouterOptionsForSytemDiagramCleanup(context);

            // Optimization: we do not need to layout any dropped constants or other wireables that do not have node types
            var dropppedSystemDiagramNodes = dropppedSystemDiagramContent.OfType<Node>().Distinct();
            SetOptionsWithConnectedClusters(dropppedSystemDiagramNodes, context);

            // Only the dropped nodes are mapped in and out, so nodes already on the diagram keep
            // their positions.
            SystemDiagramToAutoLayoutMapperVisitor.DoMapping(context, dropppedSystemDiagramNodes);
            // Wires are tidied only after a successful layout; on any other result the nodes are
            // left as they were and no wire is touched.
            if (context.DoLayout() == LayoutAlgorithmResult.Successful)
            {
                AutoLayoutToSystemDiagramMapperVisitor.DoMapping(context, dropppedSystemDiagramNodes);

                // Only wires whose node ends all fall in one cluster are cleaned up, so wires
                // reaching nodes outside that cluster keep their routing.
                var cleanupWires = FindIntraClusterWiresConnectedToNodes(dropppedSystemDiagramNodes, context.NodeIdToClusterIdMap);
                foreach (var wire in cleanupWires)
                {
                    wire.GetWiringBehavior().CleanUpWire(wire);
                }
            }
        }

        private static void SetLayouterOptionsForSytemDiagramCleanup(SourceModelDiagramAutoLayoutContext context)
        {
            // The cast assumes the "StagedLayouter" context always carries StagedLayouterOptions;
            // any other options type gives null and the next line throws.
            var options = context.RootAlgorithmContext.LayouterOptions as StagedLayouterOptions;
            options.NormalizeLayoutHeight = true;
            // Clearing first makes these three stages the full pipeline, in this order, whatever
            // defaults the context began with.
            options.AlgorithmsStages.Clear();
            options.AlgorithmsStages.Add(AlgorithmStage.None);
            options.AlgorithmsStages.Add(AlgorithmStage.Vertical);
            options.AlgorithmsStages.Add(AlgorithmStage.FacadeSquishing);
        }

        private static void SetOptionsWithConnectedClusters(IEnumerable<Node> nodes, SourceModelDiagramAutoLayoutContext context)
        {
            // Find all connected clusters
            // BFS through all nodes
            HashSet<Wireable> visitedWireables = new HashSet<Wireable>();
            // Starting at -1 makes the first cluster "0", then "1", "2" and so on, one per
            // connected group.
            int clusterId = -1;
            foreach (var node in nodes)
            {
                // A node already reached from an earlier start belongs to that cluster, so it must
                // not open a new one.
                if (visitedWireables.Contains(node))
                {
                    continue;
                }

                // Starting a new BFS, use this as the cluster ID
                var q = new Queue<Wireable>();
                q.Enqueue(node);
                var currentClusterId = (++clusterId).ToString(CultureInfo.InvariantCulture);
                while (q.Any())
                {
                    var wireable = q.Dequeue();
                    // A wireable can be queued more than once, once per wire leading to it, so the
                    // visited check is repeated on dequeue.
                    if (visitedWireables.Contains(wireable))
                    {
                        continue;
                    }

                    visitedWireables.Add(wireable);
                    // The cast assumes every reachable wireable is a Node; a non-node endpoint
                    // gives null here and throws. Bounds use the parsable identifier while the
                    // cluster uses IdToString, so both key forms must stay as they are.
                    context.SetTargetBounds(wireable.Identifier.ToParsableString(), (wireable as Node).Bounds);
                    context.SetClusterId(wireable.Identifier.IdToString(), currentClusterId);

                    var connectedWireables = GetConnectedWireables(wireable);
                    // The walk follows wires past the given nodes, so a cluster can take in nodes
                    // outside the input set, for example undropped nodes wired to dropped ones.
                    q.EnqueueRange(connectedWireables);
                }
            }
        }

        /// <summary>
        /// Gets all wireables on the endpoints of the wires connected to the given wireable.
        /// </summary>
        private static List<Wireable> GetConnectedWireables(Wireable wireable)
        {
            var connectedWireables = new List<Wireable>();
            foreach (var terminal in wireable.WireableTerminals)
            {
                var wireTerminals = terminal.GetConnectedWireableTerminals();
                connectedWireables.AddRange(wireTerminals.Select(c => c.Wireable).ToList());
            }

            return connectedWireables;
        }

        /// <summary>
        /// Finds all wires connected to dropped system diagram nodes whose connected nodes
        /// all belong to the cluster of the dropped node.
        /// </summary>
        private static List<Wire> FindIntraClusterWiresConnectedToNodes(IEnumerable<Node> dropppedSystemDiagramNodes, IReadOnlyDictionary<string, string> nodeIdToClusterIdMap)
        {
            // A HashSet keeps a wire shared by two dropped nodes from being cleaned up twice.
            var cleanupWires = new HashSet<Wire>();

            foreach (var node in dropppedSystemDiagramNodes)
            {
                var clusterId = GetClusterId(node, nodeIdToClusterIdMap);
                foreach (var wire in node.AdjacentWires)
                {
                    if (cleanupWires.Contains(wire) || !IsPartOfCluster(wire, clusterId, nodeIdToClusterIdMap))
                    {
                        continue;
                    }

                    cleanupWires.Add(wire);
                }
            }

            return cleanupWires.ToList();
        }

        private static string GetClusterId(Node node, IReadOnlyDictionary<string, string> nodeIdToClusterIdMap)
        {
            if (nodeIdToClusterIdMap.TryGetValue(node.Identifier.IdToString(), out var clusterId))
            {
                return clusterId;
            }

            // An empty string marks a node with no cluster; IsPartOfCluster then rejects every
            // wire of it.
            return string.Empty;
        }

        private static bool IsPartOfCluster(Wire wire, string clusterId, IReadOnlyDictionary<string, string> nodeIdToClusterIdMap)
        {
            if (string.IsNullOrEmpty(clusterId))
            {
                return false;
            }

            // Only Node endpoints are compared, so a wire that also reaches non-node wireables can
            // still count as inside the cluster.
            foreach (var c in wire.ConnectedWireables.OfType<Node>())
            {
                // If any connection is outside the cluster, the wire is not part of it
                if (clusterId != GetClusterId(c, nodeIdToClusterIdMap))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
