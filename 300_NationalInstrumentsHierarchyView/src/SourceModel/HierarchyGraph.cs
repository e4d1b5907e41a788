using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Diagnostics;

namespace NationalInstruments.HierarchyViewer.SourceModel
{
    /// <summary>
    /// Represents an entiry hierarchy (dependency) graph. This graph can be used to generate a source model that represents a graphical visualization
    /// of the dependency graph.
    /// </summary>
    public class HierarchyGraph : IHierarchyGraphElement
    {
        /// <summary>
        /// Retrieve the <see cref="HierarchyGraphNode"/> that corresponds to the specified dependency name if it already exists in the graph, 
        /// otherwise create a node, add it to the graph and return it.
        /// </summary>
        /// <param name="dependencyName"><see cref="QualifiedName"/> of the dependency</param>
        /// <returns></returns>
        public HierarchyGraphNode GetOrCreateNode(QualifiedName dependencyName)
        {
            lock (_graphLock)
            {
                // An existing node is returned unchanged, error included. A new node gets an empty
                // error message.
                return GetNode(dependencyName) ?? CreateNode(dependencyName, string.Empty);
            }
        }

        /// <summary>
        /// Retrieve the <see cref="HierarchyGraphNode"/> that corresponds to the specified dependency name if it already exists in the graph, 
        /// otherwise create a node with the specified error message, add it to the graph and return it.
        /// </summary>
        /// <param name="dependencyName"><see cref="QualifiedName"/> of the dependency</param>
        /// <param name="errorMessage">Error message that explains why the node was created</param>
        /// <returns></returns>
        public HierarchyGraphNode GetOrCreateNode(QualifiedName dependencyName, string errorMessage)
        {
            lock (_graphLock)
            {
                var graphNode = GetNode(dependencyName);
                if (graphNode != null)
                {
                    // Unlike the overload without a message, this one replaces the error on an
                    // existing node, even with an empty or null message.
                    graphNode.ErrorMessage = errorMessage;
                    return graphNode;
                }
                return CreateNode(dependencyName, errorMessage);
            }
        }

        /// <summary>
        /// Retrieve the <see cref="HierarchyGraphNode"/> that corresponds to the dependency specified by the specified envoy if it already exists in 
        /// the graph, otherwise create a node, add it to the graph and return it.
        /// </summary>
        /// <param name="envoy"></param>
        /// <param name="iconModel"></param>
        /// <returns></returns>
        public HierarchyGraphNode GetOrCreateNode(Envoy envoy, Icon iconModel)
        {
            lock (_graphLock)
            {
                // The icon is set only on a newly created node. An existing node keeps the icon it
                // already has.
                if (GetOrCreateNode(envoy, out var node))
                {
                    node.IconModel = iconModel;
                }
                return node;
            }
        }

        /// <summary>
        /// Retrieve the <see cref="HierarchyGraphNode"/> that corresponds to the dependency specified by the specified envoy if it already exists in 
        /// the graph, otherwise create a node, add it to the graph and return it.
        /// </summary>
        /// <param name="envoy"></param>
        /// <param name="hierarchyGraphNode"></param>
        /// <returns>true if hierarchyGraphNode was created; false otherwise</returns>
        public bool GetOrCreateNode(Envoy envoy, out HierarchyGraphNode hierarchyGraphNode)
        {
            lock (_graphLock)
            {
                // Nodes are keyed by the absolute qualified name, while the display name is built
                // from the relative dependency name.
                var dependencyName = envoy.MakeAbsoluteQualifiedName();
                hierarchyGraphNode = GetNode(dependencyName);
                if (hierarchyGraphNode != null)
                {
                    return false;
                }
                hierarchyGraphNode = CreateNode(envoy, null);
                return true;
            }
        }

        /// <summary>
        /// Deletes the specified <see cref="HierarchyGraphNode"/> and all the edges of that node from the graph. 
        /// </summary>
        /// <param name="node">Node to delete</param>
        public void DeleteNode(HierarchyGraphNode node)
        {
            lock (_graphLock)
            {
                // A node that is not in this graph, or was already deleted, is ignored.
                if (_nodes.Contains(node))
                {
                    // Both edge lists are copied first, because DeleteEdge calls Destroy, which
                    // removes the edge from these same node lists during the loop. A self-loop
                    // appears in both copies. Its second delete does nothing, because the edge is
                    // no longer in _edges.
                    var edgesToDelete = node.InEdges.ToList();
                    edgesToDelete.AddRange(node.OutEdges);
                    foreach (var edge in edgesToDelete)
                    {
                        DeleteEdge(edge);
                    }
                    // Dropping the name entry lets a later GetOrCreateNode create a fresh node
                    // under the same name.
                    _dependencyNameToNodeMap.Remove(node.AssociatedDependencyName);
                    _nodes.Remove(node);
                }
            }
        }

        /// <summary>
        /// Creates a "drives" relationship in the <see cref="HierarchyGraph"/> between the two nodes.
        /// </summary>
        /// <param name="source">Node giving the "drives" dependency.</param>
        /// <param name="destination">Node that depends on the provided dependency.</param>
        /// <returns><see cref="HierarchyGraphEdge"/> that was created</returns>
        public HierarchyGraphEdge CreateEdge(HierarchyGraphNode source, HierarchyGraphNode destination)
        {
            lock (_graphLock)
            {
                // Edges are not deduplicated. Two calls for the same pair give two parallel edges,
                // and each is listed once more in OutputNodes and InputNodes.
                var edge = new HierarchyGraphEdge(source, destination, this);
                _edges.Add(edge);
                return edge;
            }
        }

        /// <summary>
        /// Deletes an edge from the <see cref="HierarchyGraph"/>.
        /// </summary>
        /// <param name="edge"><see cref="HierarchyGraphEdge"/> to delete</param>
        public void DeleteEdge(HierarchyGraphEdge edge)
        {
            lock (_graphLock)
            {
                // An edge that is not in this graph is ignored, so deleting the same edge twice
                // does nothing.
                if (_edges.Contains(edge))
                {
                    edge.Destroy();
                    _edges.Remove(edge);
                }
            }
        }

        /// <summary>
        /// Accepts a visitor visiting the <see cref="HierarchyGraph"/>.
        /// </summary>
        /// <param name="visitor">Visitor</param>
        public void AcceptVisitor(IHierarchyGraphVisitor visitor)
        {
            // The whole visit runs under the graph lock, so other threads block until the
            // traversal ends. The lock is a reentrant monitor, so a visitor calling back into this
            // graph on the same thread does not deadlock.
            lock (_graphLock)
            {
                visitor.Visit(this);
            }
        }

        /// <summary>
        /// Retrieve a <see cref="HierarchyGraphNode"/> that associated with the dependency with provided <see cref="QualifiedName"/>.
        /// </summary>
        /// <param name="dependencyName"><see cref="QualifiedName"/> of the dependency</param>
        /// <returns></returns>
        private HierarchyGraphNode GetNode(QualifiedName dependencyName)
        {
            // Returns null when no node has this name.
            _dependencyNameToNodeMap.TryGetValue(dependencyName, out var node);
            return node;
        }

        /// <summary>
        /// Creates a dependency graph node and adds it to the graph
        /// </summary>
        private HierarchyGraphNode CreateNode(QualifiedName name, string error)
        {
            // Nodes made from a name alone show the full name as their user-visible name.
            var node = new HierarchyGraphNode(name, name.ToUserVisibleString(), error, null, this);
            // Dictionary.Add throws on a duplicate name. Callers look the name up first while
            // holding the lock, so a name is never added twice.
            _dependencyNameToNodeMap.Add(name, node);
            _nodes.Add(node);
            return node;
        }

        /// <summary>
        /// Creates a dependency graph node and adds it to the graph
        /// </summary>
        private HierarchyGraphNode CreateNode(Envoy envoy, Icon iconModel)
        {
            var dependencyName = envoy.MakeAbsoluteQualifiedName();
            var dependencyDisplayName = envoy.MakeRelativeDependencyName().ToUserVisibleString();
            var node = new HierarchyGraphNode(dependencyName, dependencyDisplayName, iconModel, this);
            _dependencyNameToNodeMap.Add(dependencyName, node);
            _nodes.Add(node);
            return node;
        }

        /// <summary>
        /// All the nodes currently in the graph
        /// </summary>
        public IReadOnlyList<HierarchyGraphNode> Nodes => _nodes;

        /// <summary>
        /// All the edges currently in the graph
        /// </summary>
        public IReadOnlyList<HierarchyGraphEdge> Edges => _edges;

        /// <summary>
        /// Nodes and Edges hand out these lists directly, so readers see later changes. Every
        /// change to them is made while holding _graphLock.
        /// </summary>
        private readonly Dictionary<QualifiedName, HierarchyGraphNode> _dependencyNameToNodeMap = new Dictionary<QualifiedName, HierarchyGraphNode>();
        private readonly List<HierarchyGraphNode> _nodes = new List<HierarchyGraphNode>();
        private readonly List<HierarchyGraphEdge> _edges = new List<HierarchyGraphEdge>();
        private readonly object _graphLock = new object();
    }

    /// <summary>
    /// Represent an edge in a <see cref="HierarchyGraph"/>.
    /// </summary>
    [DebuggerDisplay("{Source.UserVisibleName} -> {Destination.UserVisibleName}")]
    public class HierarchyGraphEdge : IHierarchyGraphElement 
    {
        /// <summary>
        /// Reference to the graph that this edge belongs to
        /// </summary>
        public HierarchyGraph ParentGraph { get; private set; }

        /// <summary>
        /// Source node of this edge
        /// </summary>
        public HierarchyGraphNode Source { get; private set; }

        /// <summary>
        /// Destination node of this edge
        /// </summary>
        public HierarchyGraphNode Destination { get; private set; }

        /// <summary>
        /// Construct a dependency graph edge.
        /// </summary>
        /// <param name="source">Edge origin</param>
        /// <param name="destination">Edge destination</param>
        /// <param name="parentGraph">Dependency graph that this edge belongs to</param>
        public HierarchyGraphEdge(HierarchyGraphNode source, HierarchyGraphNode destination, HierarchyGraph parentGraph)
        {
            ParentGraph = parentGraph;
            Source = source;
            Destination = destination;
            // Building an edge registers it with both of its nodes. Destroy undoes exactly this.
            Source.AddOutEdge(this);
            Destination.AddInEdge(this);
        }

        /// <summary>
        /// Removes itself from both source and destination's list of edges.
        /// </summary>
        public void Destroy()
        {
            // List.Remove drops only the first matching entry from each node.
            Source.RemoveOutEdge(this);
            Destination.RemoveInEdge(this);
        }

        /// <summary>
        /// Accepts a visitor visiting the <see cref="HierarchyGraphEdge"/>
        /// </summary>
        /// <param name="visitor">Visitor</param>
        public void AcceptVisitor(IHierarchyGraphVisitor visitor)
        {
            visitor.Visit(this);
        }
    }

    /// <summary>
    /// Represents a node in a <see cref="HierarchyGraph"/> for a single dependency.
    /// </summary>
    [DebuggerDisplay("Dependency: {UserVisibleName}")]
    public class HierarchyGraphNode : IHierarchyGraphElement
    {
        /// <summary>
        /// Reference to the dependency graph of which this node is a part
        /// </summary>
        public HierarchyGraph ParentGraph { get; }

        /// <summary>
        /// Edges going into this node
        /// </summary>
        public IReadOnlyList<HierarchyGraphEdge> InEdges => _inEdges;

        private readonly List<HierarchyGraphEdge> _inEdges = new List<HierarchyGraphEdge>();

        /// <summary>
        /// Edges originating from this node
        /// </summary>
        public IReadOnlyList<HierarchyGraphEdge> OutEdges => _outEdges;

        private readonly List<HierarchyGraphEdge> _outEdges = new List<HierarchyGraphEdge>();

        /// <summary>
        /// The qualified name of this node.
        /// </summary>
        public QualifiedName AssociatedDependencyName { get; }
        
        /// <summary>
        /// The name of this node that is presented to users.
        /// </summary>
        public string UserVisibleName { get; }

        /// <summary>
        /// Model for dependency icon
        /// </summary>
        public virtual Icon IconModel { get; set; }

        /// <summary>
        /// Error message that explains why this node was created; will be empty if nothing failed
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Get a collection of all the nodes that depend on this node's dependency.
        /// </summary>
        public IEnumerable<HierarchyGraphNode> OutputNodes
            => OutEdges.Select(edge => edge.Destination);

        /// <summary>
        /// Get a collection of all the nodes whose dependencies depend on this node's dependency.
        /// </summary>
        public IEnumerable<HierarchyGraphNode> InputNodes
            => InEdges.Select(edge => edge.Source);


        /// <summary>
        /// Constructs a node
        /// </summary>
        /// <param name="associatedDependencyName"><see cref="QualifiedName"/> of the dependency of this node</param>
        /// <param name="userVisiblename">Node name as presented to users</param>
        /// <param name="errorMessage">Error message that explains why this node was created</param>
        /// <param name="iconModel">Icon model of the dependency</param>
        /// <param name="parentGraph">Dependency graph of which this node is a part</param>
        public HierarchyGraphNode(QualifiedName associatedDependencyName, string userVisiblename, string errorMessage, Icon iconModel, HierarchyGraph parentGraph)
            : this(associatedDependencyName, userVisiblename, iconModel, parentGraph)
        {
            // The chained constructor runs first, then the error message is set.
            ErrorMessage = errorMessage;
        }

        /// <summary>
        /// Constructs a node
        /// </summary>
        /// <param name="associatedDependencyName"><see cref="QualifiedName"/> of the dependency of this node</param>
        /// <param name="userVisiblename">Node name as presented to users</param>
        /// <param name="iconModel">Icon model of the dependency</param>
        /// <param name="parentGraph">Dependency graph of which this node is a part</param>
        public HierarchyGraphNode(QualifiedName associatedDependencyName, string userVisiblename, Icon iconModel, HierarchyGraph parentGraph)
        {
            AssociatedDependencyName = associatedDependencyName;
            UserVisibleName = userVisiblename;
            IconModel = iconModel;
            ParentGraph = parentGraph;
        }

        /// <summary>
        /// Adds an outgoing edge to this node's collection
        /// </summary>
        /// <param name="edge">edge to be added</param>
        public void AddOutEdge(HierarchyGraphEdge edge)
        {
            _outEdges.Add(edge);
        }

        /// <summary>
        /// Removes an outgoing edge from this node's collection
        /// </summary>
        /// <param name="edge">edge to be removed</param>
        public void RemoveOutEdge(HierarchyGraphEdge edge)
        {
            _outEdges.Remove(edge);
        }

        /// <summary>
        /// Adds an incoming edge to this node's collection
        /// </summary>
        /// <param name="edge">edge to be added</param>
        public void AddInEdge(HierarchyGraphEdge edge)
        {
            _inEdges.Add(edge);
        }

        /// <summary>
        /// Removes an incoming edge from this node's collection
        /// </summary>
        /// <param name="edge">edge to be removed</param>
        public void RemoveInEdge(HierarchyGraphEdge edge)
        {
            _inEdges.Remove(edge);
        }

        /// <summary>
        /// Accepts a visitor visiting the <see cref="HierarchyGraphNode"/>
        /// </summary>
        /// <param name="visitor">Visitor</param>
        public void AcceptVisitor(IHierarchyGraphVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
