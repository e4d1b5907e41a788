/*
 * Decides whether two DfirRoot graphs are equivalent without relying on node identities.
 * DfirRootsAreEquivalent compares root properties and dependencies, pairs data items one to one,
 * then hands the root to StructuresEquivalent. That method pairs the diagrams of two structures
 * (by selector ranges for case structures, by position otherwise), sorts each diagram's non-wire
 * nodes by type, and lets Permuter propose node-to-node mappings until
 * DiagramsAreStructurallyEquivalent accepts one. That check compares order and data connections
 * through the mapping and recurses into nested structures with a pairing of their border nodes,
 * which seeds the next level's mappings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Has no fields; every comparison is driven by the dictionaries passed between methods, so one
    /// instance can be reused for many comparisons.
    /// </summary>
    public class CompareGraphs
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public CompareGraphs()
        {
        }

        /// <summary>
        /// Do two DfirRoot objects contain equivalent nodes, custom data types, and other shared resources
        /// </summary>
        /// <param name="dfirRoot1"></param>
        /// <param name="dfirRoot2"></param>
        /// <returns></returns>
        public bool DfirRootsAreEquivalent(DfirRoot dfirRoot1, DfirRoot dfirRoot2)
        {
            // Cheap root-level checks run first: data item counts, Reentrancy and RuntimeType, and
            // dependencies compared as unordered collections.
            if (dfirRoot1.DataItems.Count != dfirRoot2.DataItems.Count)
            {
                return false;
            }

            if (dfirRoot1.Reentrancy != dfirRoot2.Reentrancy)
            {
                return false;
            }

            if (dfirRoot1.RuntimeType != dfirRoot2.RuntimeType)
            {
                return false;
            }

            if (!dfirRoot1.Dependencies.UnorderedEquals(dfirRoot2.Dependencies))
            {
                return false;
            }

            // Copies are taken because matched items are removed from both lists as the pairing
            // proceeds.
            List<DataItem> root1DataItems = dfirRoot1.DataItems.ToList();
            List<DataItem> root2DataItems = dfirRoot2.DataItems.ToList();

            // Greedy one-to-one pairing: the first remaining item of the first root is paired with
            // the first functionally equivalent remaining item of the second, and both are
            // removed. Example: [A, B] against [B2, A2] pairs A with A2, then B with B2. An item
            // with no partner ends the comparison with false; since the counts were equal, both
            // lists empty together. Pairings already made are not revisited.
            while (root1DataItems.Count != 0)
            {
                bool found = false;
                for (int j = 0; j < root2DataItems.Count; j++)
                {
                    if (root1DataItems[0].IsFunctionallyEquivalentTo(root2DataItems[j]))
                    {
                        root1DataItems.RemoveAt(0);
                        root2DataItems.RemoveAt(j);
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    return false;
                }
            }
            // The root itself is compared as a structure, starting with an empty border-node map.
            return this.StructuresEquivalent(dfirRoot1, dfirRoot2, new Dictionary<Node, Node>());
        }

        /// <summary>
        /// Formats a node as its type's short name, a colon and its unique id.
        /// </summary>
        private static string NodeDebugString(Node node)
        {
            return node.GetType().Name + ":" + node.UniqueId.ToString();
        }

        /// <summary>
        /// borderNodeMap pairs the border nodes of the two structures; it is handed to Permuter so
        /// each diagram's node mapping starts from that pairing, which lets connections to border
        /// nodes be checked inside the diagrams.
        /// </summary>
        private bool StructuresEquivalent(Structure firstStructure, Structure secondStructure, Dictionary<Node, Node> borderNodeMap)
        {
            if (!ShallowCompareStructure(firstStructure, secondStructure))
            {
                return false;
            }

            // Maps each diagram index of the first structure to the index of its partner diagram
            // in the second.
            Dictionary<int, int> testToModelDiagramMap = new Dictionary<int, int>();

            CaseStructure caseStructure1 = firstStructure as CaseStructure;
            CaseStructure caseStructure2 = secondStructure as CaseStructure;

            // Case diagrams may appear in a different order, so they are paired by the set of
            // selector ranges that select them. Example: if the first structure sends 0 to diagram
            // 0 and 1 to 5 to diagram 1, while the second sends 1 to 5 to diagram 0 and 0 to
            // diagram 1, the map becomes 0 to 1 and 1 to 0.
            if (caseStructure1 != null && caseStructure2 != null)
            {
                // These two structures are case structures, we need to set up some funny data structures here for comparison,
                // the first step is the pair the diagrams in the case structure to ensure their selectors are likewise equivalent
                if (caseStructure1.Selector.Ranges.Count != caseStructure2.Selector.Ranges.Count)
                {
                    return false;
                }
                // Range lists are built per diagram index for both structures, one list for each
                // diagram of the first structure.
                int diagramCount = firstStructure.Diagrams.Count;
                List<List<DataRange>> diagram1ranges = new List<List<DataRange>>(),
                                      diagram2Ranges = new List<List<DataRange>>();

                for (int i = 0; i < diagramCount; i++)
                {
                    List<DataRange> list1 = new List<DataRange>();
                    diagram1ranges.Add(list1);

                    List<DataRange> list2 = new List<DataRange>();
                    diagram2Ranges.Add(list2);
                }

                // Both selectors have the same range count, so one loop fills the lists of both; a
                // range's position in the selector does not matter, only which diagram it selects.
                for (int i = 0; i < caseStructure1.Selector.Ranges.Count; i++)
                {
                    int index = caseStructure1.Selector.Ranges[i].DiagramIndex;
                    diagram1ranges[index].Add(caseStructure1.Selector.Ranges[i].Range);

                    int index2 = caseStructure2.Selector.Ranges[i].DiagramIndex;
                    diagram2Ranges[index2].Add(caseStructure2.Selector.Ranges[i].Range);
                }

                for (int i = 0; i < diagramCount; i++)
                {
                    // A null entry marks a diagram that is already paired. A diagram with no
                    // ranges has an empty list and pairs with the first unpaired empty list of the
                    // other structure.
                    if (diagram1ranges[i] != null)
                    {
                        bool found = false;
                        for (int j = 0; j < diagramCount; j++)
                        {
                            if (diagram2Ranges[j] != null)
                            {
                                // This could be done more efficiently, but how often will cases statments that get produced have a large number of ranges. Whatever though!  Caveat Emptor!
                                if (ListSetEquals(diagram1ranges[i], diagram2Ranges[j]))
                                {
                                    found = true;
                                    // Pairing is first-fit: the first unpaired diagram of the
                                    // second structure with an equal range set is taken.
                                    testToModelDiagramMap.Add(i, j);
                                    diagram1ranges[i] = null; // So we don't compare against these again, should be a null not just an empty list because we're in a tight loop.
                                    diagram2Ranges[j] = null;
                                    break;
                                }
                            }
                        }
                        if (!found)
                        {
                            return false;
                        }
                    }
                }

                // Check default diagram
                int val;
                // The default diagrams must correspond: if the first default is already paired,
                // its partner must be the second default; if not, the second default must still be
                // free, and the two defaults are then paired.
                if (testToModelDiagramMap.TryGetValue(caseStructure1.Selector.DefaultDiagramIndex, out val))
                {
                    if (val != caseStructure2.Selector.DefaultDiagramIndex) return false;
                }
                else
                {
                    if (testToModelDiagramMap.ContainsValue(caseStructure2.Selector.DefaultDiagramIndex))
                    {
                        return false;
                    }
                    else
                    {
                        testToModelDiagramMap.Add(caseStructure1.Selector.DefaultDiagramIndex, caseStructure2.Selector.DefaultDiagramIndex);
                    }

                }
            }
            else
            {
                // Other structures pair their diagrams by position.
                for (int i = 0; i < firstStructure.Diagrams.Count; i++)
                {
                    testToModelDiagramMap.Add(i, i);
                }
            }

            //  Compare diagrams
            foreach (Diagram firstDiagram in firstStructure.Diagrams)
            {
                int val = testToModelDiagramMap[firstDiagram.Index];
                Diagram secondDiagram = secondStructure.Diagrams[val];

                // Sorting by type name lets the shallow list comparison confirm that both diagrams
                // hold the same node types in the same numbers before any permutation is tried.
                List<Node> firstNodes = GetSortedNonWireNodeList(firstDiagram);
                List<Node> secondNodes = GetSortedNonWireNodeList(secondDiagram);

                if (!ShallowCompareNodeLists(firstNodes, secondNodes))
                {
                    return false;
                }

                Dictionary<Node, Node> permutationResult;
                bool found = false;
                // Each candidate mapping from the permuter is tried until one makes the two
                // diagrams match; the structures are unequal as soon as one diagram pair has no
                // accepted mapping.
                Permuter perm = new Permuter(firstNodes, secondNodes, borderNodeMap);
                while (perm.GetPermutation(out permutationResult))
                {
                    if (DiagramsAreStructurallyEquivalent(firstDiagram, secondDiagram, permutationResult))
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Given two diagrams and a one to one map of the nodes in each of the diagrams check that it is structurally equivalent,
        /// general rule with recursion continues until the bottom of everything until it exits the dataflow nodes.
        /// </summary>
        /// <param name="diagramOne">First Diagram</param>
        /// <param name="diagramTwo">Second Diagram</param>
        /// <param name="nodePermutationMap">Mapping of diagram one nodes to diagram two nodes</param>
        /// <returns></returns>
        private bool DiagramsAreStructurallyEquivalent(Diagram diagramOne, Diagram diagramTwo, Dictionary<Node, Node> nodePermutationMap)
        {
            // Wires are never mapped; their connections are checked through the nodes at their
            // ends.
            foreach (Node node in diagramOne.Nodes)
            {
                if (node is Wire)
                {
                    continue;
                }
                // The partner under the current candidate mapping; the map must hold an entry for
                // every non-wire node of diagramOne.
                Node randomPairedNode = nodePermutationMap[node];

                // Order connections are compared for every node, structures included, before the
                // type-specific checks.
                if (!OrderedConnectionsEquivalent(node, randomPairedNode, nodePermutationMap))
                {
                    return false;
                }

                // For a nested structure, each pairing of its border nodes is tried: a pairing
                // must make the outer connections match under the current node map and also make
                // the structure's own diagrams match when used as their seed.
                if (node is Structure)
                {
                    if (!(randomPairedNode is Structure))
                    {
                        return false;
                    }

                    Structure firstStructure = (Structure)node;
                    Structure secondStructure = (Structure)randomPairedNode;

                    List<Node> firstBorderNodes = new List<Node>();
                    List<Node> secondBorderNodes = new List<Node>();

                    firstBorderNodes.AddRange(firstStructure.BorderNodes);
                    secondBorderNodes.AddRange(secondStructure.BorderNodes);

                    // Sorted by type name so the shallow list comparison can reject differing
                    // border node types early.
                    firstBorderNodes.Sort(BasicNodeTypeComparison);
                    secondBorderNodes.Sort(BasicNodeTypeComparison);

                    if (!ShallowCompareNodeLists(firstBorderNodes, secondBorderNodes))
                    {
                        return false;
                    }

                    bool found = false;
                    // An empty seed is used because border nodes one level down have no pairing
                    // yet.
                    Permuter perm = new Permuter(firstBorderNodes, secondBorderNodes, new Dictionary<Node, Node>());
                    Dictionary<Node, Node> permutationResult;
                    while (perm.GetPermutation(out permutationResult))
                    {
                        if (BorderNodeOuterConnectivityEquivalent(permutationResult, nodePermutationMap) && StructuresEquivalent(firstStructure, secondStructure, permutationResult))
                        {
                            found = true;
                            break;
                        }
                    }
                    if (found)
                    {
                        continue;
                    }
                    return false;
                }
                else
                {
                    // Other nodes need functional equivalence, equal order-connection counts and
                    // matching data connections.
                    if (!ShallowCompareNodes(node, randomPairedNode))
                    {
                        return false;
                    }
                    if (!DataConnectionEquivalent(node, randomPairedNode, nodePermutationMap))
                    {
                        return false;
                    }
                }
            }

            BorderNode borderNode;
            // After all nodes, the inner side of each border node of the enclosing structure is
            // checked on this diagram pair; the map holds those border nodes because it was seeded
            // with their pairing.
            foreach (BorderNode firstBorderNode in diagramOne.ParentStructure.BorderNodes)
            {
                borderNode = (BorderNode)nodePermutationMap[firstBorderNode];
                if (!BorderNodeInnerConnectivityEquivalent(firstBorderNode, borderNode, diagramOne, diagramTwo, nodePermutationMap))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Binary operations whose two inputs can be swapped without changing the result;
        /// DataConnectionEquivalent accepts swapped inputs for these.
        /// </summary>
        private static bool IsCommutative(Node node)
        {
            return (node is AddPrimitive ||
                node is MultiplyPrimitive ||
                node is AndPrimitive ||
                node is NotAndPrimitive ||
                node is OrPrimitive ||
                node is NotOrPrimitive ||
                node is ExclusiveOrPrimitive ||
                node is NotExclusiveOrPrimitive);
        }

        /// <summary>
        /// Given two nodes, are their data connections equivalent. Note we don't want to check that the actual identities of the nodes are the same
        /// so we instead use the one to one map in nodePermutationMap to ensure that we are attached to the same pairs of nodes as defined by the map
        /// </summary>
        /// <param name="nodeA"></param>
        /// <param name="nodeB"></param>
        /// <param name="nodePermutationMap"></param>
        /// <returns></returns>
        private static bool DataConnectionEquivalent(Node nodeA, Node nodeB, Dictionary<Node, Node> nodePermutationMap)
        {
            // Terminal counts must agree before any terminals are compared by position.
            if (nodeA.Terminals.Count != nodeB.Terminals.Count)
            {
                return false;
            }

            // For commutative nodes the first two inputs are compared straight and, if either pair
            // fails, crosswise. Example: Add(x, y) against Add(y2, x2) fails the straight check
            // but passes crosswise. Outputs are always compared by position.
            if (IsCommutative(nodeA))
            {
                List<Terminal> firstInputTerminals = nodeA.InputTerminals.ToList();
                List<Terminal> firstOutputTerminals = nodeA.OutputTerminals.ToList();

                List<Terminal> secondInputTerminals = nodeB.InputTerminals.ToList();
                List<Terminal> secondOutputTerminals = nodeB.OutputTerminals.ToList();

                // Check inputs first
                if (!ConnectionIsEquivalent(firstInputTerminals[0], secondInputTerminals[0], nodePermutationMap) ||
                    !ConnectionIsEquivalent(firstInputTerminals[1], secondInputTerminals[1], nodePermutationMap))
                {
                    if (!ConnectionIsEquivalent(firstInputTerminals[0], secondInputTerminals[1], nodePermutationMap) ||
                        !ConnectionIsEquivalent(firstInputTerminals[1], secondInputTerminals[0], nodePermutationMap))
                    {
                        return false;
                    }
                }

                // Check outputs now
                int numberOfOutputs = firstOutputTerminals.Count;
                for (int i = 0; i < numberOfOutputs; i++)
                {
                    if (!ConnectionIsEquivalent(firstOutputTerminals[i], secondOutputTerminals[i], nodePermutationMap))
                    {
                        return false;
                    }
                }
                return true;
            }

            // Other nodes compare every terminal by position, inputs and outputs alike.
            int count = nodeA.Terminals.Count;
            for (int i = 0; i < count; i++)
            {
                if (!ConnectionIsEquivalent(nodeA.Terminals[i], nodeB.Terminals[i], nodePermutationMap))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Two unconnected terminals match, while exactly one connected terminal does not.
        /// </summary>
        private static bool ConnectionIsEquivalent(Terminal terminal1, Terminal terminal2, Dictionary<Node, Node> nodePermutationMap)
        {
            if (!terminal1.IsConnected || !terminal2.IsConnected)
            {
                return !terminal1.IsConnected && !terminal2.IsConnected;
            }

            // A connected terminal is expected to be wired, so its partner terminal belongs to a
            // Wire; the cast throws if it does not.
            Wire wire1 = (Wire)terminal1.ConnectedTerminal.ParentNode;
            Wire wire2 = (Wire)terminal2.ConnectedTerminal.ParentNode;

            // Each side becomes the set of nodes its wire touches, with the first side translated
            // through the map, so the sets match when the wires join corresponding nodes in any
            // terminal order. Every node reached from the first wire must be a key in the map.
            HashSet<Node> set1 = new HashSet<Node>();
            HashSet<Node> set2 = new HashSet<Node>();

            foreach (Terminal terminal in wire1.Terminals)
            {
                Node parentNode = GetParentNode(terminal);
                set1.Add(nodePermutationMap[parentNode]);
            }

            foreach (Terminal terminal in wire2.Terminals)
            {
                Node parentNode = GetParentNode(terminal);
                set2.Add(parentNode);
            }

            return set2.SetEquals(set1);
        }

        /// <summary>
        /// Resolves what a wire terminal is attached to. A border node seen from the diagram
        /// holding its structure stands for the whole structure, as the node maps pair structures
        /// there; seen from inside the structure, the border node itself is returned. An
        /// unconnected terminal gives null.
        /// </summary>
        private static Node GetParentNode(Terminal terminal)
        {
            if (!terminal.IsConnected)
            {
                return null;
            }
            Node node = terminal.ConnectedTerminal.ParentNode;
            if (node is BorderNode borderNode)
            {
                Structure parentStructure = borderNode.ParentStructure;
                if (parentStructure.ParentDiagram == terminal.ParentNode.ParentDiagram)
                {
                    return parentStructure;
                }
                else
                {
                    return borderNode;
                }
            }
            return node;
        }

        /// <summary>
        /// Given two border nodes check that their inner data connections are identical after going through the permute map.
        /// In this case permute map is always one for one, we just want to know about swaps
        /// </summary>
        /// <param name="borderNodeA"></param>
        /// <param name="borderNodeB"></param>
        /// <returns></returns>
        private static bool BorderNodeInnerConnectivityEquivalent(BorderNode borderNodeA, BorderNode borderNodeB, Diagram diagramOne, Diagram diagramTwo, Dictionary<Node, Node> nodePermutationMap)
        {
            // Both the total terminal counts and the numbers of inner terminals per diagram must
            // agree.
            if (borderNodeA.Terminals.Count != borderNodeB.Terminals.Count)
            {
                return false;
            }

            if (borderNodeA.InnerTerminalsPerDiagramCount != borderNodeB.InnerTerminalsPerDiagramCount)
            {
                return false;
            }

            // Inner terminals are compared by position on the paired diagrams, each looked up by
            // its own diagram's index, because the pairing may have reordered case diagrams.
            for (int i = 0; i < borderNodeA.InnerTerminalsPerDiagramCount; i++)
            {
                if (!ConnectionIsEquivalent(
                    borderNodeA.GetInnerTerminal(diagramOne.Index, i),
                    borderNodeB.GetInnerTerminal(diagramTwo.Index, i),
                    nodePermutationMap))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Checks a candidate border-node pairing from outside: each first border node must be
        /// functionally equivalent to its partner, and its outer terminals must, by position,
        /// connect to corresponding nodes under the enclosing diagram's map. Keys that are not
        /// border nodes are skipped.
        /// </summary>
        private static bool BorderNodeOuterConnectivityEquivalent(Dictionary<Node, Node> borderNodeMap, Dictionary<Node, Node> nodePermutationMap)
        {
            BorderNode borderNode;
            foreach (BorderNode firstBorderNode in borderNodeMap.Keys.OfType<BorderNode>())
            {
                borderNode = (BorderNode)borderNodeMap[firstBorderNode];
                if (!firstBorderNode.IsFunctionallyEquivalentTo(borderNode))
                {
                    return false;
                }

                for (int i = 0; i < firstBorderNode.OuterTerminalsCount; i++)
                {
                    if (!ConnectionIsEquivalent(firstBorderNode.GetOuterTerminal(i), borderNode.GetOuterTerminal(i), nodePermutationMap))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Order connections are compared as sets: the first node's downstream and upstream nodes
        /// are translated through the map and must equal the second node's, whatever order they are
        /// listed in. Every order-connected node of nodeA must be a key in the map.
        /// </summary>
        private static bool OrderedConnectionsEquivalent(Node nodeA, Node nodeB, Dictionary<Node, Node> nodePermutationMap)
        {
            HashSet<Node> firstSet = new HashSet<Node>();
            HashSet<Node> secondSet = new HashSet<Node>();
            HashSet<Node> firstSetInput = new HashSet<Node>();
            HashSet<Node> secondSetInput = new HashSet<Node>();

            foreach (Node node in nodeA.OrderDownstreamNodes)
            {
                firstSet.Add(nodePermutationMap[node]);
            }

            foreach (Node node in nodeA.OrderUpstreamNodes)
            {
                firstSetInput.Add(nodePermutationMap[node]);
            }

            foreach (Node node in nodeB.OrderDownstreamNodes)
            {
                secondSet.Add(node);
            }

            foreach (Node node in nodeB.OrderUpstreamNodes)
            {
                secondSetInput.Add(node);
            }

            if (!firstSet.SetEquals(secondSet))
            {
                return false;
            }

            if (!firstSetInput.SetEquals(secondSetInput))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Expects both lists sorted by BasicNodeTypeComparison; equal types position by position
        /// then mean equal numbers of each node type.
        /// </summary>
        private static bool ShallowCompareNodeLists(List<Node> nodeListA, List<Node> nodeListB)
        {
            if (nodeListA.Count != nodeListB.Count)
            {
                return false;
            }

            int count = nodeListA.Count;
            for (int i = 0; i < count; i++)
            {
                if (nodeListA[i].GetType() != nodeListB[i].GetType())
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Given two nodes, do a shallow comparison to see if their connectivity is somewhat equivalent.  Does not check that the
        /// dataconnections are identical, just the type of nodes connected.
        /// </summary>
        /// <param name="node1"></param>
        /// <param name="node2"></param>
        /// <returns></returns>
        public static bool ShallowCompareNodes(Node node1, Node node2)
        {
            // A cheap filter usable before any mapping exists: it checks functional equivalence
            // and the counts of order connections, not what they connect to.
            if (!node1.IsFunctionallyEquivalentTo(node2))
            {
                return false;
            }

            if (node2.OrderDownstreamNodes.Count != node1.OrderDownstreamNodes.Count)
            {
                return false;
            }

            if (node1.OrderUpstreamNodes.Count != node2.OrderUpstreamNodes.Count)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gets the non-wire nodes of a diagram sorted by type name.
        /// </summary>
        /// <returns></returns>
        private static List<Node> GetSortedNonWireNodeList(Diagram diagram)
        {
            // Wires are left out because they are compared only through the nodes they join.
            List<Node> nonWireNodeList = diagram.Nodes.Where(node => !(node is Wire)).ToList();
            nonWireNodeList.Sort(BasicNodeTypeComparison);
            return nonWireNodeList;
        }

        /// <summary>
        /// shallow comparison.
        /// </summary>
        /// <returns></returns>
        public static bool ShallowCompareStructure(Structure one, Structure two)
        {
            // The same checks as ShallowCompareNodes, applied to structures before their diagrams
            // are paired.
            if (!one.IsFunctionallyEquivalentTo(two))
            {
                return false;
            }

            if (one.OrderUpstreamNodes.Count != two.OrderUpstreamNodes.Count)
            {
                return false;
            }

            if (one.OrderDownstreamNodes.Count != two.OrderDownstreamNodes.Count)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Function for sort on two nodes based on their type name
        /// </summary>
        /// 
        /// <param name="first"></param>
        /// <param name="second"></param>
        /// <returns></returns>
        public static int BasicNodeTypeComparison(Node first, Node second)
        {
            // Type.ToString gives the full type name, so types with the same short name in
            // different namespaces sort apart; ordinal comparison keeps the order independent of
            // culture.
            return string.Compare(first.GetType().ToString(), second.GetType().ToString(), StringComparison.Ordinal);
        }

        /// <summary>
        /// Equality of data ranges
        /// </summary>
        /// <param name="one"></param>
        /// <param name="two"></param>
        /// <returns></returns>
        internal bool CompareRanges(DataRange one, DataRange two)
        {
            // The data types must be equal before the ranges themselves are compared.
            if (!one.DataType.Equals(two.DataType))
            {
                return false;
            }
            return one.Equals(two);
        }

        /// <summary>
        /// Multiset equality: each range of the first list must pair with a distinct equal range of
        /// the second. Example: [1, 1, 2] against [1, 2, 1] pairs the first 1, then the second 1,
        /// then 2, ending with both lists empty and true; [1, 1] against [1, 2] fails at the second
        /// 1.
        /// </summary>
        private static bool ListSetEquals(List<DataRange> ranges1, List<DataRange> ranges2)
        {
            if (ranges1.Count != ranges2.Count)
            {
                return false;
            }
            // Copies keep the caller's lists intact, since matched ranges are removed.
            ranges1 = new List<DataRange>(ranges1);
            ranges2 = new List<DataRange>(ranges2);
            while (ranges1.Count != 0)
            {
                bool found = false;
                for (int i = 0; i < ranges2.Count; i++)
                {
                    if (ranges1[0].Equals(ranges2[i]))
                    {
                        found = true;
                        ranges1.RemoveAt(0);
                        ranges2.RemoveAt(i);
                        break;
                    }
                }
                if (!found)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
