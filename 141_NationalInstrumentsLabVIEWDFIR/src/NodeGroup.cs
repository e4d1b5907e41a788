using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// A group of <see cref="Node"/>s. This class provides methods for adding and removing <see cref="Node"/>s and for querying the perimeter of the group.
    /// </summary>
    public class NodeGroup
    {
        /// <summary>
        /// _nodeList keeps insertion order for Nodes, while _nodeSet gives constant-time
        /// membership; every add and remove must update both or Contains and Nodes disagree.
        /// </summary>
        private List<Node> _nodeList;
        private HashSet<Node> _nodeSet;
        /// <summary>
        /// Holds only order connections with exactly one end inside the group; a link whose two
        /// ends are both members is dropped from this set.
        /// </summary>
        private HashSet<OrderConnection> _orderConnectionSet;
        /// <summary>
        /// Holds terminals of member nodes that are unconnected or wired to a terminal outside the
        /// group; a wire between two members contributes neither end.
        /// </summary>
        private HashSet<Terminal> _terminalSet;

        /// <summary>
        /// Initializes a new instance of the <see cref="NodeGroup"/> class.
        /// </summary>
        public NodeGroup()
        {
            _nodeList = new List<Node>();
            _nodeSet = new HashSet<Node>();
            _terminalSet = new HashSet<Terminal>();
            _orderConnectionSet = new HashSet<OrderConnection>();
        }

        /// <summary>
        /// Copy constructor used to clone a NodeGroup instance
        /// </summary>
        /// <param name="source">NodeGroup instance to clone</param>
        public NodeGroup(NodeGroup source)
        {
            Verifier.VerifyArgumentIsNotNull(source, "source");
            // Copies the collections but not the nodes, terminals or connections, so the clone
            // shares those objects with the source.
            _nodeList = new List<Node>(source._nodeList);
            _nodeSet = new HashSet<Node>(source._nodeSet);
            _terminalSet = new HashSet<Terminal>(source._terminalSet);
            _orderConnectionSet = new HashSet<OrderConnection>(source._orderConnectionSet);
        }

        /// <summary>
        /// Gets the nodes.
        /// </summary>
        /// <value>
        /// The nodes.
        /// </value>
        public ReadOnlyCollection<Node>Nodes
        {
            get { return _nodeList.AsReadOnly(); }
        }

        /// <summary>
        /// Gets the perimeter order connections.
        /// </summary>
        /// <value>
        /// The perimeter order connections.
        /// </value>
        public HashSet<OrderConnection> PerimeterOrderConnections
        {
            get
            {
                // Returns a new set each call so callers cannot alter the perimeter; the cost is
                // one copy per access.
                return new HashSet<OrderConnection>(_orderConnectionSet);
            }
        }

        /// <summary>
        /// Gets the perimeter terminals.
        /// </summary>
        /// <value>
        /// The perimeter terminals.
        /// </value>
        public HashSet<Terminal> PerimeterTerminals
        {
            get
            {
                // Returns a new set each call for the same reason as PerimeterOrderConnections.
                return new HashSet<Terminal>(_terminalSet);
            }
        }

        /// <summary>
        /// Adds the node.
        /// </summary>
        /// <param name="node">The node.</param>
        public void AddNode(Node node)
        {
            AddNode(node, true);
        }

        /// <summary>
        /// Adds the node.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="append">if set to <c>true</c>, append.</param>
        public void AddNode(Node node, bool append)
        {
            Verifier.VerifyArgumentIsNotNull(node, "node");
            // The helper runs first so its duplicate and border-node checks throw before the list
            // changes.
            AddNodeHelper(node);
            if (append)
            {
                _nodeList.Add(node);
            }
            else
            {
                // Prepending is an O(n) shift of the whole list.
                _nodeList.Insert(0, node);
            }
        }

        /// <summary>
        /// Adds the node after.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="nodeToInsertAfter">The node to insert after.</param>
        /// <exception cref="ArgumentException">If <paramref name="nodeToInsertAfter"/> is not contained in the <see cref="NodeGroup"/>.</exception>
        public void AddNodeAfter(Node node, Node nodeToInsertAfter)
        {
            Verifier.VerifyArgumentIsNotNull(node, "node");
            Verifier.VerifyArgumentIsNotNull(nodeToInsertAfter, "nodeToInsertAfter");
            Verifier.Verify(nodeToInsertAfter, _nodeSet.Contains(nodeToInsertAfter), ExceptionGenerator.Argument, "nodeToInsertAfter");

            // Taken before AddNodeHelper runs; IndexOf is a linear scan, and the Verify above
            // guarantees a hit, so the index is at least 1.
            int index = _nodeList.IndexOf(nodeToInsertAfter) + 1;
            AddNodeHelper(node);
            _nodeList.Insert(index, node);
        }

        /// <summary>
        /// Updates the perimeter by one node at a time, so the result depends only on which nodes
        /// are members, not on the order they were added.
        /// </summary>
        private void AddNodeHelper(Node node)
        {
            // Border nodes are refused as members; the same check runs for every add path.
            Verifier.Verify(node, !(node is BorderNode), ExceptionGenerator.Argument, "node");
            Verifier.Verify(node, !_nodeSet.Contains(node), ExceptionGenerator.Argument, "node");

            // Added to the set before the loops below, so a self order link (node to itself) is
            // treated as internal and removed rather than added.
            _nodeSet.Add(node);

            foreach (Terminal terminal in node.Terminals)
            {
                if (terminal.IsConnected)
                {
                    Terminal connectedTerminal = terminal.ConnectedTerminal;
                    // If the other end is already on the perimeter, this wire now joins two
                    // members, so that end leaves the perimeter and this end is never added.
                    if (_terminalSet.Contains(connectedTerminal))
                    {
                        _terminalSet.Remove(connectedTerminal);
                    }
                    else
                    {
                        _terminalSet.Add(terminal);
                    }
                }
                else
                {
                    _terminalSet.Add(terminal);
                }
            }
            foreach (Node upNode in node.OrderUpstreamNodes)
            {
                if (_nodeSet.Contains(upNode))
                {
                    // The link was on the perimeter while only upNode was a member; with both ends
                    // inside it is removed. Removal works because OrderConnection compares by its
                    // two node references, not by instance.
                    _orderConnectionSet.Remove(new OrderConnection(upNode, node));
                }
                else
                {
                    _orderConnectionSet.Add(new OrderConnection(upNode, node));
                }
            }
            foreach (Node downNode in node.OrderDownstreamNodes)
            {
                if (_nodeSet.Contains(downNode))
                {
                    _orderConnectionSet.Remove(new OrderConnection(node, downNode));
                }
                else
                {
                    _orderConnectionSet.Add(new OrderConnection(node, downNode));
                }
            }
        }

        /// <summary>
        /// Adds the node list.
        /// </summary>
        /// <param name="nodeList">The node list.</param>
        public void AddNodeList(IList<Node> nodeList)
        {
            AddNodeList(nodeList, true);
        }

        /// <summary>
        /// Adds the node list.
        /// </summary>
        /// <param name="nodeList">The node list.</param>
        /// <param name="append">if set to <c>true</c>, append.</param>
        public void AddNodeList(IList<Node> nodeList, bool append)
        {
            // Each node is checked by AddNodeHelper before it goes in the list, so a border node
            // or duplicate throws without leaving the group half updated.
            Verifier.VerifyArgumentIsNotNull(nodeList, "nodeList");
            foreach (Node node in nodeList)
            {
                AddNodeHelper(node);
                if (append)
                {
                    _nodeList.Add(node);
                }
                else
                {
                    // Each node goes in at index 0. Example: list [A, B] with new nodes [X, Y]
                    // gives [Y, X, A, B].
                    _nodeList.Insert(0, node);
                }
            }
        }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        public void Clear()
        {
            _nodeList.Clear();
            _nodeSet.Clear();
            _orderConnectionSet.Clear();
            _terminalSet.Clear();
        }

        /// <summary>
        /// Determines whether the specified node contains node.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <returns>
        ///   <c>true</c> if the specified node contains node; otherwise, <c>false</c>.
        /// </returns>
        public bool Contains(Node node)
        {
            Verifier.VerifyArgumentIsNotNull(node, "node");
            return _nodeSet.Contains(node);
        }

        /// <summary>
        /// Perimeters the contains.
        /// </summary>
        /// <param name="upstreamNode">The upstream node.</param>
        /// <param name="downstreamNode">The downstream node.</param>
        /// <returns></returns>
        public bool PerimeterContains(Node upstreamNode, Node downstreamNode)
        {
            Verifier.VerifyArgumentIsNotNull(upstreamNode, "upstreamNode");
            Verifier.VerifyArgumentIsNotNull(downstreamNode, "downstreamNode");

            return PerimeterContains(new OrderConnection(upstreamNode, downstreamNode));
        }

        /// <summary>
        /// Perimeters the contains.
        /// </summary>
        /// <param name="orderConnection">The order connection.</param>
        /// <returns></returns>
        public bool PerimeterContains(OrderConnection orderConnection)
        {
            Verifier.VerifyArgumentIsNotNull(orderConnection, "orderConnection");
            return _orderConnectionSet.Contains(orderConnection);
        }

        /// <summary>
        /// Perimeters the contains.
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        /// <returns></returns>
        public bool PerimeterContains(Terminal terminal)
        {
            Verifier.VerifyArgumentIsNotNull(terminal, "terminal");
            return _terminalSet.Contains(terminal);
        }

        /// <summary>
        /// Recalculates the perimeter.
        /// </summary>
        public void RecalculatePerimeter()
        {
            // Rebuilds both perimeter sets from scratch using current membership, for when wiring
            // or order links changed after nodes were added.
            _orderConnectionSet.Clear();
            _terminalSet.Clear();

            foreach (Node node in _nodeList)
            {
                foreach (Terminal terminal in node.Terminals)
                {
                    // Short-circuit matters: ConnectedTerminal is read only when the terminal is
                    // connected.
                    if (!terminal.IsConnected || !_nodeSet.Contains(terminal.ConnectedTerminal.ParentNode))
                    {
                        _terminalSet.Add(terminal);
                    }
                }
                foreach (Node upstreamNode in node.OrderUpstreamNodes)
                {
                    if (!_nodeSet.Contains(upstreamNode))
                    {
                        _orderConnectionSet.Add(new OrderConnection(upstreamNode, node));
                    }
                }
                foreach (Node downstreamNode in node.OrderDownstreamNodes)
                {
                    if (!_nodeSet.Contains(downstreamNode))
                    {
                        _orderConnectionSet.Add(new OrderConnection(node, downstreamNode));
                    }
                }
            }
        }

        /// <summary>
        /// Removes the node.
        /// </summary>
        /// <param name="node">The node.</param>
        public void RemoveNode(Node node)
        {
            Verifier.VerifyArgumentIsNotNull(node, "node");
            Verifier.Verify(node, _nodeSet.Contains(node), ExceptionGenerator.Argument, "node");

            // Reverses AddNodeHelper. A terminal of this node on the perimeter simply leaves it; a
            // terminal not on it was wired to a member, so that member's end now becomes
            // perimeter.
            foreach (Terminal terminal in node.Terminals)
            {
                if (!_terminalSet.Contains(terminal))
                {
                    if (terminal.IsConnected)
                    {
                        _terminalSet.Add(terminal.ConnectedTerminal);
                    }
                }
                else
                {
                    _terminalSet.Remove(terminal);
                }
            }

            // The node leaves _nodeSet before the order checks, so it does not count as a member
            // there and a self-loop is removed rather than added as a perimeter link.
            _nodeSet.Remove(node);

            foreach (Node upstreamNode in node.OrderUpstreamNodes)
            {
                // The link was internal and now crosses the boundary, so it is added back; a link
                // that was already on the perimeter leaves with the node.
                if (_nodeSet.Contains(upstreamNode))
                {
                    _orderConnectionSet.Add(new OrderConnection(upstreamNode, node));
                }
                else
                {
                    _orderConnectionSet.Remove(new OrderConnection(upstreamNode, node));
                }
            }

            foreach (Node downstreamNode in node.OrderDownstreamNodes)
            {
                if (_nodeSet.Contains(downstreamNode))
                {
                    _orderConnectionSet.Add(new OrderConnection(node, downstreamNode));
                }
                else
                {
                    _orderConnectionSet.Remove(new OrderConnection(node, downstreamNode));
                }
            }
            _nodeList.Remove(node);
        }
    }
}
