using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// This class encapsulates a set of codes and a method that determine how it fires nodes during its
    /// mock execution.
    /// </summary>
    public class SyntheticExecutor
    {
        private List<Node> _readyNodeList = new List<Node>();
        private Dictionary<Node, int> _fireCountMap = new Dictionary<Node, int>();
        /// <summary>
        /// The default choice is the last ready node, which gives depth-first firing.
        /// </summary>
        private readonly Func<IList<Node>, Node> _nodeSelector = (nodeList => nodeList[nodeList.Count - 1]);

        #region constructors
        /// <summary>
        /// Constructs a SyntheticExecutor that executes in a depth-first manner. That is, it always fires the most recently
        /// readied node.
        /// </summary>
        public SyntheticExecutor()
        {
        }

        /// <summary>
        /// Constructs a SyntheticExecutor that executes with node select code specified in the nodeSelector argument.
        /// </summary>
        /// <param name="nodeSelector">A code that selects which node to fire from a list of ready nodes.</param>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
        public SyntheticExecutor(Func<IList<Node>, Node> nodeSelector)
        {
            Verifier.VerifyArgumentIsNotNull(nodeSelector, "nodeSelector");

            _nodeSelector = nodeSelector;
        }
        #endregion

        /// <summary>
        /// Sets the initial fire node that is essentially where executation begins. Typically this is set to the first node in the execution order.
        /// </summary>
        /// <param name="initialNode">The initial node to fire; typically this is the first node in the execution order.</param>
        /// <exception cref="ArgumentNullException">initialNode parameter was null.</exception>
        [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification = "TODO")]
        public void FireInitialNode(Node initialNode)
        {
            Verifier.VerifyArgumentIsNotNull(initialNode, "initialNode");
            FireNode(initialNode);
        }

        /// <summary>
        /// Fires a node selected by the node select code to simulate execution.
        /// </summary>
        /// <returns>The node that fired; otherwise null.</returns>
        [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification = "TODO")]
        public Node FireNextNode()
        {
            Node nextNodeToFire = null;

            if (_readyNodeList.Count > 0)
            {
                // A selector may return null; in that case nothing fires and null is returned,
                // even though ready nodes remain.
                nextNodeToFire = _nodeSelector(_readyNodeList);
                if (nextNodeToFire != null)
                {
                    // List.Remove takes out the first equal entry, so if a node was added twice,
                    // one copy stays in the list.
                    _readyNodeList.Remove(nextNodeToFire);
                    FireNode(nextNodeToFire);
                }
            }
            return nextNodeToFire;
        }

        private void FireNode(Node node)
        {
            Diagram diagram = node as Diagram;
            if (diagram != null)
            {
                // A diagram that fires readies only the nodes inside it that have no connected
                // inputs and no order predecessors.
                var topLevelUnblockedNodes =
                    diagram.Nodes.Where(n => n.Terminals.Count(Terminal.IsConnectedInput) == 0
                                        &&
                                        n.OrderUpstreamNodes.Count == 0);
                this._readyNodeList.AddRange(topLevelUnblockedNodes);
            }
            else
            {
                // now update list of nodes that are ready to run
                foreach (Terminal terminal in node.Terminals.Where(Terminal.IsConnectedOutput))
                {
                    Terminal connectedTerminal = terminal.ConnectedTerminal;
                    Node downStreamNode = connectedTerminal.ParentNode;

                    BorderNode borderNode = downStreamNode as BorderNode;
                    if (borderNode != null)
                    {
                        // A border node forwards the edge to whichever structure or diagram it is
                        // associated with for that terminal.
                        downStreamNode = borderNode.GetAssociatedStructureOrDiagram(connectedTerminal);
                    }
                    // Note that this means that the diagram's returnID or next constant will contain the output data
                    if (!(downStreamNode is Diagram))
                    {
                        if (this.SetOrDecrementFireCount(downStreamNode))
                        {
                            _readyNodeList.Add(downStreamNode);
                        }
                    }
                }

                // now force ordering
                foreach (Node downstreamNode in node.OrderDownstreamNodes)
                {
                    if (this.SetOrDecrementFireCount(downstreamNode))
                    {
                        _readyNodeList.Add(downstreamNode);
                    }
                }
            }
        }

        private bool SetOrDecrementFireCount(Node node)
        {
            int fireCount;
            // retrieve the node's firecount from our lookup table
            if (!_fireCountMap.TryGetValue(node, out fireCount))
            {
                // if this was our first time for the node to be incremented, create a fire count for it.
                fireCount = node.Terminals.Count(Terminal.IsConnectedInput) + node.OrderUpstreamNodes.Count - 1;
                if (fireCount == 0)
                {
                    // A node with a single dependency is never stored in the map, so a second
                    // arrival would compute the count again rather than decrement it.
                    return true;
                }
                _fireCountMap.Add(node, fireCount);
            }
            else
            {
                // decrement the firecount
                _fireCountMap[node] = fireCount = fireCount - 1;
            }

            return (fireCount == 0);
        }
    }
}
