using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using NationalInstruments.Core;

namespace NationalInstruments.AutoLayout
{
    /// <summary>
    /// Represents a graph with use without regard to subgraphs.
    /// </summary>
    public class SimpleGraph : Graph
    {
        readonly Collection<ContainerNode> _containerNodes;
        readonly Dictionary<string, TerminalNode> _idToNodeMap;
        readonly Dictionary<string, TerminalEdge> _idToEdgeMap;

        /// <summary>
        /// Gets or sets the grid size.
        /// </summary>
        public int GridSize { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SimpleGraph"/> class.
        /// </summary>
        public SimpleGraph()
            : this(5)
        {
        }

        /// <summary>
        /// Gets the list of graph annotations.
        /// </summary>
        public IList<GraphAnnotation> Annotations { get; private set; } = new List<GraphAnnotation>();

        /// <summary>
        /// Initializes a new instance of the <see cref="SimpleGraph"/> class.
        /// </summary>
        /// <param name="gridSize">Grid size of the graph.</param>
        public SimpleGraph(int gridSize)
        {
            // Nodes and edges have separate maps, so a node and an edge may share an identifier.
            _idToNodeMap = new Dictionary<string, TerminalNode>();
            _idToEdgeMap = new Dictionary<string, TerminalEdge>();
            _containerNodes = new Collection<ContainerNode>();
            GridSize = gridSize;
        }

        /// <summary>
        /// Gets the node for given identifier.
        /// </summary>
        /// <param name="identifier">The identifier for the node to look for.</param>
        /// <returns>TerminalNode object.</returns>
        public TerminalNode GetNode(string identifier)
        {
            TerminalNode node = null;
            // The top-level map is checked first, then each container's own graph in the order the
            // containers were added. The first match wins. A null identifier makes the dictionary
            // lookup throw ArgumentNullException.
            if (!_idToNodeMap.TryGetValue(identifier, out node))
            {
                foreach (ContainerNode containerNode in _containerNodes)
                {
                    // This recurses, so nodes nested at any depth inside containers are found.
                    node = containerNode.CommonDiagramGraph.GetNode(identifier);
                    if (node != null)
                    {
                        break;
                    }
                }
            }

            return node;
        }

        /// <summary>
        /// Adds a container node using a given identifier to the simple graph.
        /// </summary>
        /// <param name="identifier">Identifier for the container node.</param>
        /// <returns>ContainerNode instance.</returns>
        public ContainerNode AddContainerNode(string identifier)
        {
            return AddContainerNode(identifier, SMRect.Zero);
        }

        ///<inheritdoc />
        public HierarchicalOrderConstraint<TerminalNode> CreateOrderConstraint(int minimumLength, int weight)
        {
            var constraint = new HierarchicalOrderConstraint<TerminalNode>(minimumLength, weight);
            // The constraint starts with no predecessors or successors. Callers fill them in
            // afterwards through the returned object.
            Annotations.Add(constraint);
            return constraint;
        }

        /// <inheritdoc />
        public HierarchicalOrderConstraint<TerminalNode> CreateOrderConstraint(IEnumerable<TerminalNode> predecessors, IEnumerable<TerminalNode> successors, int minimumLength, int weight)
        {
            var constraint = new HierarchicalOrderConstraint<TerminalNode>(minimumLength, weight);
            // Predecessors and successors are added to the constraint before it is stored, so the
            // annotation is complete once it is in the list.
            constraint.Predecessors.AddRange(predecessors);
            constraint.Successors.AddRange(successors);
            Annotations.Add(constraint);
            return constraint;
        }

        /// <inheritdoc />
        public void DeleteConstraint(HierarchicalOrderConstraint<TerminalNode> constraint)
        {
            // A constraint not in the list is ignored, since List.Remove just returns false.
            Annotations.Remove(constraint);
        }

        /// <summary>
        /// Adds a container node using a given identifier to the simple graph.
        /// </summary>
        /// <param name="identifier">Identifier for the Container node.</param>
        /// <param name="bounds">Rectangle bounds.</param>
        /// <returns>ContainerNode instance.</returns>
        public ContainerNode AddContainerNode(string identifier, Rect bounds)
        {
            // An identifier already in use, even by a node nested in a container, returns that
            // node instead of creating a new one. If the existing node is of another kind, the
            // cast below yields null.
            TerminalNode node = GetNode(identifier);

            if (node == null)
            {
                node = new ContainerNode(bounds, identifier, this);

                UpdateNodeCreated(identifier, node);
            }

            return node as ContainerNode;
        }

        /// <summary>
        /// Adds a sequence diagram container node using a given identifier to the simple graph.
        /// </summary>
        /// <param name="identifier">Identifier for the container node.</param>
        /// <param name="bounds">Rectangle bounds.</param>
        /// <param name="isHorizontalSequence"> Is horizontal sequence or not.</param>
        /// <returns>SequenceDiagramContainerNode instance.</returns>
        public SequenceDiagramContainerNode AddSequentialContainerNode(string identifier, Rect bounds, bool isHorizontalSequence)
        {
            TerminalNode node = GetNode(identifier);

            if (node == null)
            {
                node = new SequenceDiagramContainerNode(bounds, identifier, this, isHorizontalSequence);

                UpdateNodeCreated(identifier, node);
            }

            return node as SequenceDiagramContainerNode;
        }

        /// <summary>
        /// Adds a simple cluster node using a given identifier to the simple graph.
        /// </summary>
        /// <param name="identifier">Identifier for the cluster node.</param>
        /// <param name="clusterId">Cluster identifier.</param>
        /// <returns>SimpleClusterNode instance.</returns>
        public SimpleClusterNode AddSimpleClusterNode(string identifier, string clusterId)
        {
            TerminalNode node = GetNode(identifier);

            if (node == null)
            {
                node = new SimpleClusterNode(identifier, clusterId, this);

                UpdateNodeCreated(identifier, node);
            }

            return node as SimpleClusterNode;
        }

        /// <summary>
        /// Adds duplicate node in the graph.
        /// </summary>
        /// <param name="originalNode">Original node.</param>
        /// <returns>An INode.</returns>
        public INode AddDuplicateNode(INode originalNode)
        {
            // Cluster nodes cannot be duplicated, and this throws before anything is added.
            if (originalNode is SimpleClusterNode)
            {
                throw new NotImplementedException();
            }

            // The duplicate's identifier is the original's with "Wrapper" in front, so the same
            // original always maps to the same duplicate. Calling this twice returns the node from
            // the first call instead of a second copy.
            string duplicateIdentifier = "Wrapper" + originalNode.Identifier;
            var bounds = originalNode.Bounds;
            var containerNode = originalNode as ContainerNode;

            // For a container, the duplicate is registered here under the "Wrapper" identifier.
            // The AddNode call at the end then finds that identifier already taken and returns
            // this same container, so no plain node is created alongside it.
            if(containerNode != null)
            {
                var node = originalNode as SequenceDiagramContainerNode;
                // A sequential original keeps its orientation by passing true for Horizontal to
                // the sequential overload.
                var duplicateNode = node != null ? AddSequentialContainerNode(duplicateIdentifier, bounds, node.DiagramOrder == DiagramOrder.Horizontal) : AddContainerNode(duplicateIdentifier, bounds);

                // Inset and DiagramOrder are copied after the node exists, so a duplicate returned
                // from an earlier call gets them copied again.
                duplicateNode.Inset = containerNode.Inset;
                duplicateNode.DiagramOrder = containerNode.DiagramOrder;
            }

            // For a border node this throws after nothing has been added, because border nodes are
            // not containers.
            if (originalNode is TerminalBorderNode)
            {
                throw new NotImplementedException();
            }

            return AddNode(duplicateIdentifier, bounds);
        }

        /// <summary>
        /// Adds a node using a given identifier to the simple graph.
        /// </summary>
        /// <param name="identifier">Identifier for the node.</param>
        /// <returns>TerminalNode instance.</returns>
        public TerminalNode AddNode(string identifier)
        {
            return AddNode(identifier, SMRect.Zero);
        }

        /// <summary>
        /// Adds a node using a given identifier to the graph.
        /// </summary>
        /// <param name="identifier">Identifier of the node.</param>
        /// <param name="bounds">Rectangle bounds.</param>
        /// <returns>TerminalNode instance.</returns>
        public TerminalNode AddNode(string identifier, Rect bounds)
        {
            TerminalNode node = GetNode(identifier);

            if (node == null)
            {
                node = new TerminalNode(bounds, identifier, this);

                UpdateNodeCreated(identifier, node);
            }

            return node;
        }

        /// <summary>
        /// Deletes a given node in the graph.
        /// </summary>
        /// <param name="node">TerminalNode instance.</param>
        public virtual void DeleteNode(TerminalNode node)
        {
            if (node != null)
            {
                // Only top-level nodes are removed. A node held in a container's graph, or one not
                // in this graph, is ignored without error, and NodeDeleted is not raised.
                if (_idToNodeMap.ContainsKey(node.Identifier))
                {
                    _idToNodeMap.Remove(node.Identifier);
                    _containerNodes.Remove(node as ContainerNode);
                    Nodes.Remove(node);

                    NodeDeleted(node);
                }
            }
            else
            {
                // Passing null is an error here, whereas DeleteEdge ignores a null edge.
                throw new InvalidOperationException("Node to be remove cannot be null");
            }
        }

        /// <summary>
        /// Adds an edge between the given terminals in the graph.
        /// </summary>
        /// <param name="identifier">Identifier for the edge.</param>
        /// <param name="sourceTerminal">Source terminal.</param>
        /// <param name="destinationTerminal">Destination terminal.</param>
        /// <returns>TerminalEdge instance.</returns>
        public TerminalEdge AddEdge(string identifier, ITerminal sourceTerminal, ITerminal destinationTerminal)
        {
            return AddEdge(identifier, sourceTerminal, destinationTerminal, null);
        }

        /// <summary>
        /// Adds an edge between the given terminals in the graph.
        /// </summary>
        /// <param name="identifier">Identifier for the edge.</param>
        /// <param name="sourceTerminal">Source terminal.</param>
        /// <param name="destinationTerminal">Destination terminal.</param>
        /// <param name="bendPoints">Bend points list.</param>
        /// <returns>TerminalEdge instance.</returns>
        public TerminalEdge AddEdge(string identifier, ITerminal sourceTerminal, ITerminal destinationTerminal, IList<SMPoint> bendPoints)
        {
            TerminalEdge edge = null;
            // Unlike the node methods, a duplicate edge identifier returns null rather than the
            // existing edge. Edges inside container graphs are not checked.
            if (!_idToEdgeMap.ContainsKey(identifier))
            {
                edge = new TerminalEdge(identifier, this, sourceTerminal, destinationTerminal, bendPoints);
                UpdateEdgeCreated(identifier, edge);
            }

            return edge;
        }

        /// <summary>
        /// Deletes an edge in the graph.
        /// </summary>
        /// <param name="edge">TerminalEdge instance.</param>
        public void DeleteEdge(TerminalEdge edge)
        {
            // A null edge or one not registered here is ignored, and EdgeDeleted is raised only
            // when something was removed.
            if (edge != null && _idToEdgeMap.ContainsKey(edge.Identifier))
            {
                _idToEdgeMap.Remove(edge.Identifier);
                Edges.Remove(edge);

                EdgeDeleted(edge);
            }
        }

        /// <summary>
        /// Gets a edge in the graph using it's identifier.
        /// </summary>
        /// <param name="edgeId">Identifier of the edge to get.</param>
        /// <returns>TerminalEdge instance.</returns>
        public TerminalEdge GetEdge(string edgeId)
        {
            TerminalEdge edge = null;
            // Edges are looked up only in this graph, not in containers. A null identifier throws
            // ArgumentNullException.
            _idToEdgeMap.TryGetValue(edgeId, out edge);
            return edge;
        }

        /// <summary>
        /// Adds a border node with the given parent container node.
        /// </summary>
        /// <param name="parentContainerNode">The parent container node.</param>
        /// <param name="identifier">Identifier for the terminal border node.</param>
        /// <param name="bounds">Represent the bounds of the terminal node.</param>
        /// <param name="isInput">A boolean indicating whether to use the inputs or outputs.</param>
        /// <returns>TerminalBorderNode.</returns>
        public TerminalBorderNode AddBorderNode(ContainerNode parentContainerNode, string identifier, Rect bounds, bool isInput)
        {
            TerminalNode node = GetNode(identifier);

            if (node == null)
            {
                // The border node is registered in this graph's map, so its identifier must be
                // unique across the whole graph and its containers.
                node = new TerminalBorderNode(bounds, identifier, parentContainerNode, isInput);

                UpdateNodeCreated(identifier, node);
            }

            // This fires when the identifier already belongs to a node that is not a border node.
            // The method then returns null.
            Log.Assert(1266052390u, node is TerminalBorderNode, "Duplicate Identifier");
            return node as TerminalBorderNode;
        }

        /// <summary>
        /// Add external sequence border node to sequence diagram container node.
        /// </summary>
        /// <param name="parentContainerNode">The parent container node.</param>
        /// <param name="identifier">Identifier for the terminal border node.</param>
        /// <param name="bounds">Represent the bounds of the terminal node.</param>
        /// <param name="isInput">A boolean indicating whether to use the inputs or outputs.</param>
        /// <param name="owningDiagramIndex">A int value indicating the owning diagram index</param>
        /// <returns>TerminalSequenceBorderNode.</returns>
        public TerminalSequenceBorderNode AddSequenceExternalBorderNode(ContainerNode parentContainerNode, string identifier, Rect bounds, bool isInput, int owningDiagramIndex)
        {
            TerminalNode node = GetNode(identifier);

            if (node == null)
            {
                node = new TerminalSequenceBorderNode(bounds, identifier, parentContainerNode, isInput, owningDiagramIndex);

                UpdateNodeCreated(identifier, node);
            }
            // This fires when the identifier already belongs to a node of another kind. The method
            // then returns null.
            Log.Assert(2989732305u, node is TerminalSequenceBorderNode, "Duplicate Identifier");
            return node as TerminalSequenceBorderNode;
        }

        /// <summary>
        /// Add sequence sibling border node to sequence diagram container node.
        /// </summary>
        /// <param name="parentContainerNode">The parent container node.</param>
        /// <param name="identifier">Identifier for the terminal border node.</param>
        /// <param name="bounds">Represent the bounds of the terminal node.</param>
        /// <param name="isInput">A boolean indicating whether to use the inputs or outputs.</param>
        /// <param name="firstDiagramIndex">A int value indicating the first diagram index</param>
        /// <returns>TerminalSequenceSiblingBorderNode.</returns>
        public TerminalSequenceSiblingBorderNode AddSequenceSiblingBorderNode(ContainerNode parentContainerNode, string identifier, Rect bounds, bool isInput, int firstDiagramIndex)
        {
            TerminalNode node = GetNode(identifier);

            if (node == null)
            {
                node = new TerminalSequenceSiblingBorderNode(bounds, identifier, parentContainerNode, isInput, firstDiagramIndex);

                UpdateNodeCreated(identifier, node);
            }
            // This fires when the identifier already belongs to a node of another kind. The method
            // then returns null.
            Log.Assert(4294153125u, node is TerminalSequenceSiblingBorderNode, "Duplicate Identifier");
            return node as TerminalSequenceSiblingBorderNode;
        }

        /// <summary>
        /// Accept graph to visit graph for AcceptGraph.
        /// </summary>
        /// <param name="visitor">Graph vistor</param>
        protected override void AcceptGraph(IGraphVisitor visitor)
        {
            visitor.Visit(this);
        }

        /// <summary>
        /// Updates the list of nodes for a given identifier.
        /// </summary>
        /// <param name="identifier">Node's identifier.</param>
        /// <param name="node">TerminalNode instance.</param>
        protected void UpdateNodeCreated(string identifier, TerminalNode node)
        {
            // Dictionary.Add throws ArgumentException on a duplicate identifier, which is why
            // every Add method checks GetNode first.
            _idToNodeMap.Add(identifier, node);

            // Containers are kept in their own list so GetNode can search their inner graphs.
            var containerNode = node as ContainerNode;
            if(containerNode != null)
            {
                _containerNodes.Add(containerNode);
            }

            Nodes.Add(node);

            // This runs last, so an override sees the node already in the map, in Nodes and
            // findable through GetNode.
            NodeAdded(node);
        }

        /// <summary>
        /// Updates the list of edges with a given identifier.
        /// </summary>
        /// <param name="identifier">Ege's identifier.</param>
        /// <param name="edge">TerminalEdge instance.</param>
        protected void UpdateEdgeCreated(string identifier, TerminalEdge edge)
        {
            _idToEdgeMap.Add(identifier, edge);
            Edges.Add(edge);

            // As with nodes, this runs only after the edge is in the map and in Edges.
            EdgeAdded(edge);
        }

        /// <summary>
        /// Node added.
        /// </summary>
        /// <param name="node"> Node to add to the graph.</param>
        protected virtual void NodeAdded(INode node)
        {
            // Base implementation is empty . This can be overridden in derived classes.

            // Do Nothing, Derived classes can override this method to get a hook to NodeAdded notification
        }

        /// <summary>
        /// Node deleted.
        /// </summary>
        /// <param name="node">Node deleted from the graph.</param>
        protected virtual void NodeDeleted(INode node)
        {
            // Base implementation is empty . This can be overridden in derived classes.

            // Do Nothing, Derived classes can override this method to get a hook to NodeDeleted notification
        }

        /// <summary>
        /// Edge added.
        /// </summary>
        /// <param name="edge">Edge added to the graph.</param>
        protected virtual void EdgeAdded(IEdge edge)
        {
            // Base implementation is empty . This can be overridden in derived classes.

            // Do Nothing, Derived classes can override this method to get a hook to EdgeAdded notification
        }

        /// <summary>
        /// Edge deleted.
        /// </summary>
        /// <param name="edge">Edge deleted from the graph.</param>
        protected virtual void EdgeDeleted(IEdge edge)
        {
            // Base implementation is empty . This can be overridden in derived classes.

            // Do Nothing, Derived classes can override this method to get a hook to EdgeDeleted notification
        }
    }
}
