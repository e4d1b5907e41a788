using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Represents a group of nodes in the internal DataFlow graph representation
    /// </summary>
    public class NodeGroup
    {
        /// <summary>
        /// The actual list of nodes.
        /// </summary>
        private List<Node> _nodeList;

        /// <summary>
        /// The HashSet which represents all the nodes in the set.
        /// </summary>
        /// <remarks>
        /// We don't wrap this with an EnumerableView because we don't readily have a
        /// set view available and it wouldn't be all that efficient to implement our own
        /// </remarks>
        private readonly HashSet<Node> _nodeSet;

        /// <summary>
        /// We maintain a perimeter order connection set as we add and remove nodes.
        /// Rather than recalculating the entire perimeter repetitively, we'll
        /// just update the perimeter.
        /// </summary>
        private readonly HashSet<OrderConnection> _orderConnectionSet;

        /// <summary>
        /// We maintain a cache of the perimeter terminal informatino
        /// </summary>
        private readonly HashSet<Terminal> _terminalSet;

        /// <summary>
        /// Constructor
        /// </summary>
        public NodeGroup()
        {
            _nodeSet = new HashSet<Node>();
            _terminalSet = new HashSet<Terminal>();
            _orderConnectionSet = new HashSet<OrderConnection>();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="source">The object being copied</param>
        public NodeGroup(NodeGroup source)
        {
            Verifier.VerifyArgumentIsNotNull(source, nameof(source));

            // A null list stays null in the copy, which keeps the unallocated state that
            // RemoveNode treats as never added to.
            _nodeList = source._nodeList == null
                            ? null
                            : new List<Node>(source._nodeList);

            // These are shallow copies: the new group shares the Node, Terminal and
            // OrderConnection objects with the source.
            _nodeSet = new HashSet<Node>(source._nodeSet);

            _terminalSet = new HashSet<Terminal>(source._terminalSet);
            _orderConnectionSet = new HashSet<OrderConnection>(source._orderConnectionSet);
        }

        /// <summary>
        /// Gets an IEnumerable of nodes in this NodeGroup. Ordering is ordinal-based, with the first node added
        /// to this NodeGroup appearing first.
        /// </summary>
        public NationalInstruments.Core.EnumerableView<Node> Nodes
        {
            // Wraps _nodeList directly, which is null until the first add. The view reflects later
            // changes to the list.
            get { return new NationalInstruments.Core.EnumerableView<Node>(_nodeList); }  
        }

        /// <summary>
        /// Returns the set of order connections that straddle the perimeter of this set of nodes.
        /// </summary>
        public HashSet<OrderConnection> PerimeterOrderConnections
        {
            get
            {
                // We return a copy, otherwise unwitting consumers could manipulate the state
                return new HashSet<OrderConnection>(_orderConnectionSet);
            }
        }

        /// <summary>
        /// Returns the set of terminals that are on the perimeter of this set of nodes.
        /// </summary>
        public HashSet<Terminal> PerimeterTerminals
        {
            get
            {
                // We return a copy, otherwise unwitting consumers could manipulate the state
                return new HashSet<Terminal>(_terminalSet);
            }
        }

        /// <summary>
        /// Gets the list of nodes.
        /// </summary>
        private List<Node> NodeList
        {
            // Allocates lazily. Reading this property makes _nodeList non-null, and that changes
            // the early return in RemoveNode.
            get { return _nodeList ?? (_nodeList = new List<Node>()); }
        }

        /// <summary>
        /// Adds a node to the group.
        /// </summary>
        /// <param name="node">The node being added to the group.</param>
        /// <remarks>It seems very likely that the name of this method will change in future releases.</remarks>  
        public void AddNode(Node node)
        {
            // By default, new nodes are appended
            AddNode(node, true);
        }

        /// <summary>
        /// Adds a node to the group.
        /// </summary>
        /// <param name="node">The node being added to the group.</param>
        /// <param name="append">Whether to append or prepend the node to the list of nodes.</param>
        /// <remarks>It seems very likely that the name of this method will change in future releases.</remarks>  
        public void AddNode(Node node, bool append)
        {
            Verifier.VerifyArgumentIsNotNull(node, nameof(node));

            AddNodeHelper(node);
            
            if (append)
            {
                // AddNodeHelper runs first, so a node it rejects is never put in the list.
                NodeList.Add(node);
            }
            else
            {
                NodeList.Insert(0, node);
            }
        }

        /// <summary>
        /// Adds a node to the group, right after a specified node.
        /// </summary>
        /// <param name="node">The node being added to the group.</param>
        /// <param name="nodeToInsertAfter">The node to add the new node after. Must already be in the node group.</param>
        /// <remarks>It seems very likely that the name of this method will change in future releases.</remarks>  
        public void AddNodeAfter(Node node, Node nodeToInsertAfter)
        {
            Verifier.VerifyArgumentIsNotNull(node, nameof(node));
            Verifier.VerifyArgumentIsNotNull(nodeToInsertAfter, nameof(nodeToInsertAfter));
            Verifier.Verify(nodeToInsertAfter, _nodeSet.Contains(nodeToInsertAfter), ExceptionGenerator.Argument, nameof(nodeToInsertAfter));

            // IndexOf gives the position before the new node goes in. Example: list [A,B,C],
            // inserting after B gives index 2 and the list becomes [A,B,X,C].
            int index = NodeList.IndexOf(nodeToInsertAfter) + 1;

            AddNodeHelper(node);
            NodeList.Insert(index, node);
        }

        private void AddNodeHelper(Node node)
        {
            // Border nodes are refused outright. Duplicates are refused next, so _nodeSet and the
            // list hold each node only once.
            Verifier.Verify(node, !(node is BorderNode), ExceptionGenerator.Argument, nameof(node));

            Verifier.Verify(node, !_nodeSet.Contains(node), ExceptionGenerator.Argument, nameof(node));
            _nodeSet.Add(node);

            // A terminal is on the perimeter when it is unconnected or its partner is outside the
            // group. When the partner is already in the set, the wire is now internal and both
            // ends drop out.
            foreach (Terminal terminal in node.Terminals )
            {
                if (!terminal.IsConnected)
                {
                    _terminalSet.Add(terminal);
                    continue;
                }

                Terminal connectedTerminal = terminal.ConnectedTerminal;
                // Depends on the set holding only perimeter terminals. Removing the partner
                // succeeds only when its node is already in the group.
                if (!_terminalSet.Remove(connectedTerminal))
                {
                    _terminalSet.Add(terminal);
                }
            }

            // An order link to a node already in the group becomes internal and leaves the
            // perimeter. A link to an outside node is added. This assumes OrderConnection compares
            // by its two nodes, since a new instance is built for each lookup.
            foreach(var upstreamNode in node.OrderUpstreamNodes)
            {
                if(_nodeSet.Contains(upstreamNode))
                {
                    _orderConnectionSet.Remove(new OrderConnection(upstreamNode, node));
                }
                else
                {
                    _orderConnectionSet.Add(new OrderConnection(upstreamNode, node));
                }
            }

            // A self-loop is already in _nodeSet by now, so it gets removed here rather than
            // added.
            foreach (var downstreamNode in node.OrderDownstreamNodes)
            {
                if (_nodeSet.Contains(downstreamNode))
                {
                    _orderConnectionSet.Remove(new OrderConnection(node, downstreamNode));
                }
                else
                {
                    _orderConnectionSet.Add(new OrderConnection(node, downstreamNode));
                }
            }
        }

        /// <summary>
        /// Adds a list of nodes to the group.
        /// </summary>
        /// <param name="nodeList">The node list being added to the group.</param>
        /// <remarks>It seems very likely that the name of this method will change in future releases.</remarks>  
        public void AddNodeList(IEnumerable<Node> nodeList)
        {
            // By default, new nodes are appended. However, it likely makes sense that they should
            // keep their order between each other.
            AddNodeList(nodeList, true);
        }

        /// <summary>
        /// Adds a list of nodes to the group.
        /// </summary>
        /// <param name="nodeList">The node list being added to the group.</param>
        /// <param name="append">Whether to append or prepend the node to the list of nodes.</param>
        /// <remarks>It seems very likely that the name of this method will change in future releases.</remarks>  
        public void AddNodeList(IEnumerable<Node> nodeList, bool append)
        {
            Verifier.VerifyArgumentIsNotNull(nodeList, nameof(nodeList));

            foreach (Node node in nodeList)
            {
                // Each node is checked for a duplicate against nodes added before it, and is put in
                // the list only after the check passes.
                AddNodeHelper(node);

                if (append)
                {
                    // preserve order
                    NodeList.Add(node);
                }
                else
                {
                    // each node goes in front, as AddNode(node, false) does
                    NodeList.Insert(0, node);
                }
            }
        }

        /// <summary>
        /// Clears the node list and resets all perimeters. (Should not be common).
        /// </summary>
        public void Clear()
        {
            // The list is emptied but kept allocated, so RemoveNode after Clear verifies instead
            // of returning early.
            _nodeList?.Clear();
            _nodeSet.Clear();
            _orderConnectionSet.Clear();
            _terminalSet.Clear();
        }

        /// <summary>
        /// Determines if a node is in the node list.
        /// </summary>
        /// <param name="node"></param>
        /// <returns>True if the node is in the group, false otherwise</returns>
        public bool Contains(Node node)
        {
            Verifier.VerifyArgumentIsNotNull(node, nameof(node));
            return _nodeSet.Contains(node);
        }

        /// <summary>
        /// Determines if an order connection is on the perimeter of the node group.
        /// </summary>
        /// <param name="upstreamNode">The upstream node of the order connection.</param>
        /// <param name="downstreamNode">The downstream node of the order connection.</param>
        /// <returns>True if the order connection is at the perimeter of this NodeGroup, false otherwise.</returns>
        /// <remarks>It's important to note that NodeGroup must already contain at least one
        /// of the nodes for this call to be valid because the NodeGroup is never looking
        /// at nodes outside of itself. That means an order connection between two nodes outside
        /// the group will not be returned from this call because they aren't known to the group.
        /// </remarks>
        public bool PerimeterContains(Node upstreamNode, Node downstreamNode)
        {
            Verifier.VerifyArgumentIsNotNull(upstreamNode, nameof(upstreamNode));
            Verifier.VerifyArgumentIsNotNull(downstreamNode, nameof(downstreamNode));

            return PerimeterContains(new OrderConnection(upstreamNode, downstreamNode));
        }

        /// <summary>
        /// Determines if an order connection is on the perimeter of the node group.
        /// </summary>
        /// <param name="orderConnection">The order connection in question.</param>
        /// <returns>True if the order connection is at the perimeter of this NodeGroup, false otherwise.</returns>
        /// <remarks>It's important to note that NodeGroup must already contain at least one
        /// of the nodes for this call to be valid because the NodeGroup is never looking
        /// at nodes outside of itself. That means an order connection between two nodes outside
        /// the group will not be returned from this call because they aren't known to the group.
        /// </remarks>
        public bool PerimeterContains(OrderConnection orderConnection)
        {
            Verifier.VerifyArgumentIsNotNull(orderConnection, nameof(orderConnection));
            return _orderConnectionSet.Contains(orderConnection);
        }


        /// <summary>
        /// Determines if a terminal is on the perimeter of the node group.
        /// </summary>
        /// <param name="terminal">The terminal in question.</param>
        /// <returns>True if the terminal is at the perimeter of this NodeGroup, false otherwise.</returns>
        /// <remarks>It's important to note that NodeGroup must already contain at least the parent
        /// node for this call to be valid because the NodeGroup is never looking
        /// at nodes outside of itself. That means a terminal on a node outside the group will not
        /// be returned from this call because they aren't known to the group.
        /// </remarks>
        public bool PerimeterContains(Terminal terminal)
        {
            Verifier.VerifyArgumentIsNotNull(terminal, nameof(terminal));
            return _terminalSet.Contains(terminal);
        }

        /// <summary>
        /// Recalculate the perimeter which is the minimum list of order connections
        /// and connected terminals which need to straddle this node group
        /// </summary> 
        public void RecalculatePerimeter()
        {
            // This rebuilds from scratch and relies on _nodeSet being complete, not on add order,
            // so it gives the same result as the incremental updates.
            _orderConnectionSet.Clear();
            _terminalSet.Clear();

            // _nodeList is null only if no node was ever added, so there is nothing to scan.
            if (_nodeList == null)
            {
                return;
            }

            foreach (Node node in NodeList)
            {
                foreach (Terminal terminal in node.Terminals)
                {
                    // Add a terminal to the set if it is unconnected or if it's connected to a node which is not in the group
                    if (!terminal.IsConnected || !(_nodeSet.Contains(terminal.ConnectedTerminal.ParentNode)))
                    {
                        _terminalSet.Add(terminal);
                    }
                }

                // find order connections where upstream node is not in Node Group
                foreach (Node upstreamNode in node.OrderUpstreamNodes)
                {
                    if (!_nodeSet.Contains(upstreamNode))
                    {
                        _orderConnectionSet.Add(new OrderConnection(upstreamNode, node));
                    }
                }

                // find order connections where downstream node is not in Node Group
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
        /// Removes a node from the group.
        /// </summary>
        /// <param name="node">The node being removed from the group.</param>
        /// <remarks>
        /// If no node has ever been added to the group, no action is performed.
        /// </remarks>
        public void RemoveNode(Node node)
        {
            // Returns before the null check, so a null node passes without error until the first
            // add.
            if (_nodeList == null)
            {
                //this node had not been added yet.
                return;
            }

            Verifier.VerifyArgumentIsNotNull(node, nameof(node));
            Verifier.Verify(node, _nodeSet.Contains(node), ExceptionGenerator.Argument, nameof(node));

            // A terminal that was on the perimeter is removed along with its node. Otherwise it
            // was wired to a group member, and that member's terminal now faces outward.
            foreach (Terminal terminal in node.Terminals)
            {
                if (!_terminalSet.Remove(terminal))
                {
                    if (terminal.IsConnected)
                    {
                        _terminalSet.Add(terminal.ConnectedTerminal);
                    }
                }
            }

            // The node leaves _nodeSet before the order checks, so a self-loop is removed rather
            // than added as a perimeter link.
            _nodeSet.Remove(node);

            // find order connections where upstream node is in Node Group
            foreach (Node upstreamNode in node.OrderUpstreamNodes)
            {
                // This reverses AddNodeHelper. A link to a remaining member now crosses the
                // boundary, while a link to an outside node stops touching the group.
                if (_nodeSet.Contains(upstreamNode))
                {
                    _orderConnectionSet.Add(new OrderConnection(upstreamNode, node));
                }
                else
                {
                    _orderConnectionSet.Remove(new OrderConnection(upstreamNode, node));
                }
            }

            // find order connections where downstream node is in Node Group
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

            NodeList.Remove(node);
        }
    }
}
