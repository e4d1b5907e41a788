using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A diagram of a structure (a root's block diagram, a loop's body, a case of a case structure): it holds the
    /// nodes and wires placed on it.
    /// </summary>
    public sealed class Diagram : Node
    {
        private readonly List<Node> _nodeList = new List<Node>();

        /// <summary>
        /// Creates the diagram at <paramref name="index"/> of <paramref name="parentStructure"/>; the structure lists it.
        /// </summary>
        /// <param name="parentStructure">The structure.</param>
        /// <param name="index">The diagram's index in the structure.</param>
        internal Diagram(Structure parentStructure, int index)
            : base(parentStructure)
        {
            Index = index;
        }

        private Diagram(Structure newParentStructure, Diagram diagramToCopy, NodeCopyInfo copyInfo)
            : base(newParentStructure, diagramToCopy, copyInfo)
        {
            Index = diagramToCopy.Index;
        }

        /// <summary>Gets the diagram's index in its structure.</summary>
        public int Index { get; private set; }

        /// <summary>Gets the nodes on this diagram (wires included), in the order they were placed.</summary>
        public EnumerableView<Node> Nodes => new EnumerableView<Node>(_nodeList);

        /// <summary>
        /// Gets every node on this diagram and, within each structure on it, the structure's border nodes, diagrams
        /// and their nodes, depth first.
        /// </summary>
        /// <returns>The nodes.</returns>
        public IEnumerable<Node> GetAllNodes()
        {
            foreach (var node in _nodeList.ToList())
            {
                yield return node;
                if (node is Structure structure)
                {
                    foreach (var borderNode in structure.BorderNodes)
                    {
                        yield return borderNode;
                    }
                    foreach (var diagram in structure.Diagrams)
                    {
                        yield return diagram;
                        foreach (var inner in diagram.GetAllNodes())
                        {
                            yield return inner;
                        }
                    }
                }
            }
        }

        /// <summary>Gets the index of <paramref name="node"/> among this diagram's nodes, or -1.</summary>
        /// <param name="node">The node.</param>
        /// <returns>The index.</returns>
        public int GetNodeIndex(Node node) => _nodeList.IndexOf(node);

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitDiagram(this);
        }

        /// <inheritdoc />
        public override Task AcceptVisitorAsync(INodeVisitor visitor)
        {
            return visitor.VisitDiagramAsync(this);
        }

        /// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new Diagram((Structure)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Copies the nodes of <paramref name="sourceDiagram"/> onto this diagram and connects the copies as the
        /// originals are connected; the diagram's own border terminals must be mapped already.
        /// </summary>
        /// <param name="sourceDiagram">The diagram copied.</param>
        /// <param name="copyInfo">The mapping of old to new elements.</param>
        public void CopyContents(Diagram sourceDiagram, NodeCopyInfo copyInfo)
        {
            var copied = new List<Node>();
            foreach (var node in sourceDiagram._nodeList)
            {
                if (!copyInfo.IsMapped(node))
                {
                    node.CopyNodeInto(this, copyInfo);
                    copied.Add(node);
                }
            }
            ConnectCopies(copied, copyInfo);
        }

        /// <summary>
        /// Copies <paramref name="node"/> (a structure with its contents) onto this diagram, unconnected.
        /// </summary>
        /// <param name="node">The node to copy.</param>
        /// <returns>The mapping of the node and its contents to their copies.</returns>
        public NodeCopyInfo CopyNode(Node node)
        {
            var copyInfo = new NodeCopyInfo();
            node.CopyNodeInto(this, copyInfo);
            return copyInfo;
        }

        /// <summary>Removes <paramref name="nodes"/> from this diagram, disconnecting each of them.</summary>
        /// <param name="nodes">Nodes on this diagram.</param>
        public void DisconnectAndRemoveNodes(ISet<Node> nodes)
        {
            foreach (var node in nodes)
            {
                node.DisconnectFromParentGraph();
            }
            _nodeList.RemoveAll(nodes.Contains);
        }

        /// <summary>Gets how deep the diagram is nested: 0 for the root's block diagram, one more for each structure around it.</summary>
        public int Depth => ParentStructure?.ParentDiagram == null ? 0 : ParentStructure.ParentDiagram.Depth + 1;

        /// <summary>
        /// Copies every node of <paramref name="sourceDiagram"/> onto this diagram, connected as the originals are.
        /// </summary>
        /// <param name="sourceDiagram">The diagram copied (of this root or another).</param>
        /// <returns>The mapping of the originals to their copies.</returns>
        public NodeCopyInfo CopyNodesFromDiagram(Diagram sourceDiagram)
        {
            var copyInfo = new NodeCopyInfo();
            CopyContents(sourceDiagram, copyInfo);
            return copyInfo;
        }

        /// <summary>Exchanges the places of two nodes in this diagram's node list.</summary>
        /// <param name="first">A node on this diagram.</param>
        /// <param name="second">Another node on this diagram.</param>
        public void SwapNodeIndexes(Node first, Node second)
        {
            int firstIndex = _nodeList.IndexOf(first);
            int secondIndex = _nodeList.IndexOf(second);
            Verifier.Verify(first, firstIndex >= 0 && secondIndex >= 0, ExceptionGenerator.Argument, "Both nodes must be on the diagram.");
            _nodeList[firstIndex] = second;
            _nodeList[secondIndex] = first;
        }

        /// <summary>
        /// Gives every element under this diagram that has no source model identifiers those of its nearest parent that
        /// has them: each node those of the diagram, its terminals those of the node, a structure's border nodes (and
        /// their terminals) and diagrams those of the structure, recursively.
        /// </summary>
        public void PatchAllSourceModelIdsToNearestParent()
        {
            foreach (var node in _nodeList)
            {
                node.SetSourceModelIdsIfUnset(this);
                PatchTerminals(node);
                if (node is Structure structure)
                {
                    foreach (var borderNode in structure.BorderNodes)
                    {
                        borderNode.SetSourceModelIdsIfUnset(structure);
                        PatchTerminals(borderNode);
                    }
                    foreach (var diagram in structure.Diagrams)
                    {
                        diagram.SetSourceModelIdsIfUnset(structure);
                        diagram.PatchAllSourceModelIdsToNearestParent();
                    }
                }
            }
        }

        private static void PatchTerminals(Node node)
        {
            foreach (var terminal in node.Terminals)
            {
                terminal.SetSourceModelIdsIfUnset(node);
            }
        }

        /// <summary>
        /// Puts the diagram's nodes in the order of <paramref name="reorderedNodes"/>, which must hold the same nodes.
        /// </summary>
        /// <param name="reorderedNodes">The diagram's nodes in their new order.</param>
        public void ReorderNodes(IList<Node> reorderedNodes)
        {
            Verifier.VerifyArgumentIsNotNull(reorderedNodes, nameof(reorderedNodes));
            Verifier.Verify(reorderedNodes, reorderedNodes.Count == _nodeList.Count && new HashSet<Node>(reorderedNodes).SetEquals(_nodeList),
                ExceptionGenerator.Argument, nameof(reorderedNodes));
            _nodeList.Clear();
            _nodeList.AddRange(reorderedNodes);
        }

        /// <summary>Moves <paramref name="node"/> onto this diagram, cutting its wires and order connections to the nodes it leaves.</summary>
        /// <param name="node">A node on another diagram.</param>
        public void DisconnectAndMove(Node node)
        {
            DisconnectAndMove(node, out _, out _);
        }

        /// <summary>Moves <paramref name="node"/> onto this diagram; see <see cref="DisconnectAndMove(NodeGroup, Dictionary{Terminal, Terminal}, HashSet{OrderConnection})"/>.</summary>
        /// <param name="node">A node on another diagram.</param>
        /// <param name="terminalConnectionMap">The connections cut: each terminal of the node with the terminal it was connected to.</param>
        /// <param name="orderConnectionMap">The order connections cut.</param>
        public void DisconnectAndMove(Node node, out Dictionary<Terminal, Terminal> terminalConnectionMap, out HashSet<OrderConnection> orderConnectionMap)
        {
            var nodeGroup = new NodeGroup();
            nodeGroup.AddNode(node);
            terminalConnectionMap = new Dictionary<Terminal, Terminal>();
            orderConnectionMap = new HashSet<OrderConnection>();
            DisconnectAndMove(nodeGroup, terminalConnectionMap, orderConnectionMap);
        }

        /// <summary>
        /// Moves the nodes of <paramref name="nodeGroup"/> (nodes of one other diagram) onto this diagram. Each
        /// connection on the group's perimeter is cut and recorded in <paramref name="terminalConnectionMap"/> as the
        /// group's terminal with the outside terminal it was connected to, so the caller can connect the pair again
        /// across the new boundary; each order connection on the perimeter is removed and recorded in
        /// <paramref name="orderConnectionMap"/>. Connections inside the group stay. Both maps are cleared first.
        /// </summary>
        /// <param name="nodeGroup">The nodes to move.</param>
        /// <param name="terminalConnectionMap">Filled with the connections cut.</param>
        /// <param name="orderConnectionMap">Filled with the order connections cut.</param>
        public void DisconnectAndMove(NodeGroup nodeGroup, Dictionary<Terminal, Terminal> terminalConnectionMap, HashSet<OrderConnection> orderConnectionMap)
        {
            Verifier.VerifyArgumentIsNotNull(terminalConnectionMap, nameof(terminalConnectionMap));
            Verifier.VerifyArgumentIsNotNull(orderConnectionMap, nameof(orderConnectionMap));
            terminalConnectionMap.Clear();
            orderConnectionMap.Clear();
            if (!nodeGroup.Nodes.Any())
            {
                return;
            }
            foreach (var perimeterTerminal in nodeGroup.PerimeterTerminals)
            {
                if (perimeterTerminal.IsConnected)
                {
                    terminalConnectionMap.Add(perimeterTerminal, perimeterTerminal.ConnectedTerminal);
                    perimeterTerminal.Disconnect();
                }
            }
            foreach (var orderConnection in nodeGroup.PerimeterOrderConnections)
            {
                orderConnectionMap.Add(new OrderConnection(orderConnection.UpstreamNode, orderConnection.DownstreamNode));
                RemoveOrderConnection(orderConnection.UpstreamNode, orderConnection.DownstreamNode);
            }
            foreach (var node in nodeGroup.Nodes.ToList())
            {
                node.ReparentNodeInto(this);
            }
        }

        /// <summary>Moves <paramref name="nodes"/> onto this diagram; see <see cref="DisconnectAndMove(NodeGroup, Dictionary{Terminal, Terminal}, HashSet{OrderConnection})"/>.</summary>
        /// <param name="nodes">Nodes of one other diagram.</param>
        /// <param name="terminalConnectionMap">Filled with the connections cut.</param>
        /// <param name="orderConnectionMap">Filled with the order connections cut.</param>
        public void DisconnectAndMove(IEnumerable<Node> nodes, Dictionary<Terminal, Terminal> terminalConnectionMap, HashSet<OrderConnection> orderConnectionMap)
        {
            var nodeGroup = new NodeGroup();
            nodeGroup.AddNodeList(nodes);
            DisconnectAndMove(nodeGroup, terminalConnectionMap, orderConnectionMap);
        }

        internal void RemoveNode(Node node)
        {
            Verifier.Verify(node, _nodeList.Remove(node), ExceptionGenerator.Argument, "Node that was asked to remove is not on the diagram");
        }

        /// <summary>Gives the diagram its new index after a diagram before it was removed.</summary>
        /// <param name="index">The new index.</param>
        internal void UpdateIndex(int index)
        {
            Index = index;
        }

        internal void AddNode(Node node)
        {
            _nodeList.Add(node);
        }

        /// <inheritdoc />
        internal override void RemoveChildNode(Node nodeToRemove)
        {
            Verifier.Verify(nodeToRemove, _nodeList.Remove(nodeToRemove), ExceptionGenerator.Argument, "Node that was asked to remove is not on the diagram");
        }

        /// <inheritdoc />
        protected internal override void RecursivelyDisconnectReferencesOutsideParent()
        {
            foreach (var node in _nodeList)
            {
                node.RecursivelyDisconnectReferencesOutsideParent();
            }
            base.RecursivelyDisconnectReferencesOutsideParent();
        }

        /// <inheritdoc />
        internal override void ParentChangedUpdateDfirRoot(DfirRoot newDfirRoot)
        {
            base.ParentChangedUpdateDfirRoot(newDfirRoot);
            foreach (var node in _nodeList)
            {
                node.ParentChangedUpdateDfirRoot(newDfirRoot);
            }
        }

        /// <inheritdoc />
        public override bool IsFunctionallyEquivalentTo(Node compareAgainst)
        {
            var other = compareAgainst as Diagram;
            return other != null && other.Index == Index && other._nodeList.Count == _nodeList.Count;
        }

        private static void ConnectCopies(IEnumerable<Node> originals, NodeCopyInfo copyInfo)
        {
            foreach (var original in originals)
            {
                foreach (var terminal in original.Terminals)
                {
                    var connected = terminal.ConnectedTerminal;
                    if (connected != null
                        && copyInfo.TryGetMappingFor(terminal, out var newTerminal)
                        && copyInfo.TryGetMappingFor(connected, out var newConnected)
                        && newTerminal.ConnectedTerminal == null)
                    {
                        newTerminal.ConnectToInternal(newConnected);
                    }
                }
            }
        }
    }
}
