/*
 * Shows and hides the dependency nodes below a hierarchy node on the diagram. Reachability follows
 * output wires only through nodes whose IsShowingDependencies is true, and input nodes are found
 * through the wires on input terminals. HideDependencies removes only those nodes that are
 * reachable solely through the hidden node, and keeps nodes that are also fed from outside that
 * subgraph. ShowImmediateDependencies and ShowAllInputDependencies create or reuse a diagram node
 * for each graph dependency and wire it in. After each change, HasHiddenInputDependencies is
 * recomputed by comparing graph input dependencies with input terminals.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.HierarchyViewer.SourceModel
{
    /// <summary>
    /// Class providing extension methods for HierarchyNode.
    /// </summary>
    public static class HierarchyNodeExtensions
    {
        /// <summary>
        /// Method to hide the node dependencies.
        /// </summary>
        /// <param name="hierarchyNode">Hierarchy node.</param>
        public static void HideDependencies(this HierarchyNode hierarchyNode)
        {
            var subGraphNodes = new HashSet<HierarchyNode>();
            // The collected set includes the node itself and is computed before any wire is
            // removed, because reachability follows the wires.
            hierarchyNode.AddVisitableSubGraphNodes(subGraphNodes);
            var dependenciesToHide = hierarchyNode.ComputeDependenciesToHide(subGraphNodes);

            // All outgoing connections share one wire, so removing it detaches the node from every
            // child at once.
            hierarchyNode.RemoveOutputWire();
            foreach (var nodeToRemove in dependenciesToHide)
            {
                nodeToRemove.RemoveNodeAndConnectedWires();
            }

            // Surviving nodes lost an input wire, so their hidden-input flag must be recomputed.
            foreach (var dependency in subGraphNodes.Except(dependenciesToHide))
            {
                SetHidingInputDependenciesState(dependency);
            }

            hierarchyNode.IsShowingDependencies = false;
        }

        internal static void RemoveOutputWire(this HierarchyNode hierarchyNode)
        {
            var wire = hierarchyNode.OutputTerminal?.ConnectedWire;
            if (wire != null)
            {
                hierarchyNode.HierarchyDiagram.RemoveWire(wire);
            }
        }

        internal static void RemoveNodeAndConnectedWires(this HierarchyNode node)
        {
            var diagram = node.HierarchyDiagram;
            // Copied to a list first because removing wires may change the connections being
            // enumerated.
            foreach (var wire in node.GetConnectedWires().ToList())
            {
                diagram.RemoveWire(wire);
            }
            diagram.RemoveNode(node);
        }

        /// <summary>
        /// This function computes which dependencies to hide. It only returns dependencies which are not reachable 
        /// by any other input dependency of the visible subgraph.
        /// </summary>
        public static IEnumerable<HierarchyNode> ComputeDependenciesToHide(this HierarchyNode node, IEnumerable<HierarchyNode> selfAndDescendants)
        {
            // The candidate set starts as every descendant except the node itself; anything also
            // reachable from elsewhere is removed from it.
            var othersAndNode = EnumerableHelper.ToHashSet(selfAndDescendants.Except(node.ToEnumerable()));
            foreach (var dependency in selfAndDescendants)
            {
                // Skips nodes already dropped, together with their subtree, by an earlier
                // iteration.
                if (!othersAndNode.Contains(dependency))
                {
                    continue;
                }

                // Example: with N→A→B and an outside caller X→A, the candidates are {A, B}. A has
                // parent X outside the set, so A and B are both removed, and only N's output wire
                // is hidden.
                if (GetInputNodes(dependency).Any(parent => !selfAndDescendants.Contains(parent)))
                {
                    RemoveVisitableSubGraphNodes(dependency, othersAndNode);
                }
            }
            return othersAndNode;
        }

        public static void ShowImmediateDependencies(this HierarchyNode node)
        {
            foreach (var dependency in node.OutputDependencies)
            {
                // Must be checked before GetOrCreate, which would make the node exist.
                bool doesSourceModelNodeExistOnDiagram = DoesSourceModelNodeExistOnDiagram(node.HierarchyDiagram, dependency);
                var newNode = node.HierarchyDiagram.GetOrCreateSourceModelNode(dependency);
                if (!doesSourceModelNodeExistOnDiagram)
                {
                    // A new leaf has nothing below it, so it counts as showing; a new non-leaf
                    // starts collapsed.
                    newNode.IsShowingDependencies = newNode.IsLeafNode;
                }
                node.HierarchyDiagram.WireBetweenNodes(node, newNode);
                // The wire just added gave the node another input terminal.
                SetHidingInputDependenciesState(newNode);
            }
            node.IsShowingDependencies = true;
        }

        public static void ShowAllInputDependencies(this HierarchyNode node)
        {
            foreach (var dependency in node.InputDependencies)
            {
                var doesSourceModelNodeExistOnDiagram = DoesSourceModelNodeExistOnDiagram(node.HierarchyDiagram, dependency);
                var sourceModelNode = node.HierarchyDiagram.GetOrCreateSourceModelNode(dependency);
                // Expands callers that are new or collapsed, so the wire to this node gets drawn.
                if (!doesSourceModelNodeExistOnDiagram || !sourceModelNode.IsShowingDependencies)
                {
                    SetHidingInputDependenciesState(sourceModelNode);
                    sourceModelNode.ShowImmediateDependencies();
                }
                // Walks further up through callers for as long as they still have unwired callers.
                if (sourceModelNode.HasHiddenInputDependencies)
                {
                    sourceModelNode.ShowAllInputDependencies();
                }
            }
        }

        private static void SetHidingInputDependenciesState(HierarchyNode node)
        {
            // Example: three graph callers but only two wired input terminals makes this true; it
            // relies on one input terminal per incoming wire.
            node.HasHiddenInputDependencies = (node.InputDependencies.Count() > node.InputTerminals.Count());
        }

        private static IEnumerable<HierarchyNode> GetVisibleOutputNodes(this HierarchyNode node)
        {
            // A collapsed node contributes no children to reachability, which stops the walks in
            // AddVisitableSubGraphNodes and RemoveVisitableSubGraphNodes at it.
            if (!node.IsShowingDependencies)
            {
                return Enumerable.Empty<HierarchyNode>();
            }
            return node.GetOutputNodes();
        }

        private static IEnumerable<HierarchyNode> GetOutputNodes(this HierarchyNode node)
        {
            var wire = node.OutputTerminal?.ConnectedWire;
            if (wire != null)
            {
                var connectedWireables = wire.ConnectedWireables.OfType<HierarchyNode>();
                // The wire's connected wireables include the source node itself, which is excluded
                // here.
                return connectedWireables.Except(node.ToEnumerable());
            }
            return Enumerable.Empty<HierarchyNode>();
        }

        private static IEnumerable<HierarchyNode> GetInputNodes(this HierarchyNode node)
        {
            var inputNodes = new List<HierarchyNode>();

            var wires = node.InputTerminals.OfType<WireableTerminal>().Select(terminal => terminal.ConnectedWire).Where(wire => wire != null);
            foreach (var wire in wires)
            {
                var hierarchyNode = (HierarchyNode)wire.SourceTerminal.ConnectedWireableTerminal.Owner;
                inputNodes.Add(hierarchyNode);
            }
            return inputNodes;
        }

        internal static void AddVisitableSubGraphNodes(this HierarchyNode node, HashSet<HierarchyNode> subGraphNodes)
        {
            // The set acts as the visited list, so nodes reached by several paths, or by a cycle,
            // are walked only once.
            if (!subGraphNodes.Contains(node))
            {
                subGraphNodes.Add(node);
                foreach (var dependency in node.GetVisibleOutputNodes())
                {
                    AddVisitableSubGraphNodes(dependency, subGraphNodes);
                }
            }
        }

        private static void RemoveVisitableSubGraphNodes(HierarchyNode node, HashSet<HierarchyNode> subGraphNodes)
        {
            // Removal stops at nodes already absent, so shared subtrees are processed only once.
            if (subGraphNodes.Contains(node))
            {
                subGraphNodes.Remove(node);
                foreach (var dependency in node.GetVisibleOutputNodes())
                {
                    RemoveVisitableSubGraphNodes(dependency, subGraphNodes);
                }
            }
        }

        private static bool DoesSourceModelNodeExistOnDiagram(HierarchyDiagram diagram, HierarchyGraphNode graphNode)
        {
            // A node counts as present only if the lookup returns one and that node is attached to
            // a diagram.
            return diagram.GetSourceModelNode(graphNode)?.Diagram != null;
        }
    }
}
