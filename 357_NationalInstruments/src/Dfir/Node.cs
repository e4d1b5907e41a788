using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A node of the DFIR graph: it sits on a diagram (or, as a border node, on a structure, or, as a diagram, in a
    /// structure), owns its terminals, and may be ordered after or before other nodes without a wire.
    /// </summary>
    public abstract class Node : DfirElement
    {
        private readonly List<Terminal> _terminals = new List<Terminal>();
        private List<Node> _orderUpstreamNodes;
        private List<Node> _orderDownstreamNodes;
        private List<DfirDependency> _dependencies;
        private DfirRoot _dfirRoot;

        /// <summary>
        /// Creates a node in <paramref name="parentNode"/>: a diagram lists it among its nodes; a node with no parent is
        /// a root.
        /// </summary>
        /// <param name="parentNode">The diagram, or for border nodes and diagrams the structure, that holds the node.</param>
        protected Node(Node parentNode)
        {
            ParentNode = parentNode;
            _dfirRoot = parentNode == null ? this as DfirRoot : parentNode.DfirRoot;
            UniqueId = _dfirRoot?.GetNextUniqueId() ?? 0;
            (parentNode as Diagram)?.AddNode(this);
        }

        /// <summary>
        /// Creates a node in <paramref name="parentNode"/> that depends on <paramref name="dependencies"/>.
        /// </summary>
        /// <param name="parentNode">The diagram that holds the node.</param>
        /// <param name="dependencies">What the node depends on.</param>
        protected Node(Node parentNode, IEnumerable<DfirDependency> dependencies)
            : this(parentNode)
        {
            if (dependencies != null)
            {
                _dependencies = new List<DfirDependency>(dependencies);
                DfirRoot?.AddDependencies(this, _dependencies);
            }
        }

        /// <summary>
        /// Creates a copy of <paramref name="nodeToCopy"/> in <paramref name="newParentNode"/>: its terminals (not
        /// connected), source ids, dependencies and, when asked, attributes; the copy is mapped in <paramref name="copyInfo"/>.
        /// </summary>
        /// <param name="newParentNode">The parent of the copy.</param>
        /// <param name="nodeToCopy">The node copied.</param>
        /// <param name="copyInfo">The mapping of old to new elements.</param>
        protected Node(Node newParentNode, Node nodeToCopy, NodeCopyInfo copyInfo)
            : this(newParentNode, nodeToCopy._dependencies)
        {
            copyInfo.AddOldToNewMapping(nodeToCopy, this);
            SetSourceModelIds(nodeToCopy);
            UseFullSourceModelId = nodeToCopy.UseFullSourceModelId;
            foreach (var terminal in nodeToCopy.OwnedTerminals)
            {
                var newTerminal = new Terminal(this, terminal);
                newTerminal.SetSourceModelIds(terminal);
                _terminals.Add(newTerminal);
                copyInfo.AddOldToNewMapping(terminal, newTerminal);
            }
        }

        /// <summary>Gets the node that holds this one (a diagram; a structure for border nodes and diagrams).</summary>
        public Node ParentNode { get; private set; }

        /// <summary>
        /// Gets or sets whether execution stops at this node (its hard breakpoint; the native target's serializer writes it).
        /// </summary>
        public bool HardBreakpoint { get; set; }

        /// <summary>
        /// Gets the diagram this node is on: a border node's is the diagram of its structure; a diagram has none.
        /// </summary>
        public Diagram ParentDiagram
        {
            get
            {
                if (ParentNode is Diagram diagram)
                {
                    return diagram;
                }
                return this is Diagram ? null : (ParentNode as Structure)?.ParentDiagram;
            }
        }

        /// <summary>
        /// Gets the structure that holds this node: a diagram's or a border node's structure, or the structure of the
        /// diagram a node is on.
        /// </summary>
        public Structure ParentStructure => ParentNode as Structure ?? ParentDiagram?.ParentStructure;

        /// <inheritdoc />
        public override DfirRoot DfirRoot => _dfirRoot;

        /// <summary>Gets the identifier of the node within its root.</summary>
        public int UniqueId { get; internal set; }

        /// <summary>Gets the terminals of the node in index order.</summary>
        public EnumerableView<Terminal> Terminals => new EnumerableView<Terminal>(_terminals);

        /// <summary>Gets the input terminals of the node in index order.</summary>
        public EnumerableView<Terminal> InputTerminals => new EnumerableView<Terminal>(_terminals.Where(t => t.IsInput).ToList());

        /// <summary>Gets the output terminals of the node in index order.</summary>
        public EnumerableView<Terminal> OutputTerminals => new EnumerableView<Terminal>(_terminals.Where(t => t.IsOutput).ToList());

        /// <summary>Gets the connected input terminals of the node.</summary>
        public EnumerableView<Terminal> ConnectedInputs => new EnumerableView<Terminal>(_terminals.Where(t => t.IsConnectedInput).ToList());

        /// <summary>Gets the connected output terminals of the node.</summary>
        public EnumerableView<Terminal> ConnectedOutputs => new EnumerableView<Terminal>(_terminals.Where(t => t.IsConnectedOutput).ToList());

        /// <summary>Gets the nodes this node is ordered after without a wire.</summary>
        public EnumerableView<Node> OrderUpstreamNodes => new EnumerableView<Node>(_orderUpstreamNodes);

        /// <summary>Gets the nodes ordered after this node without a wire.</summary>
        public EnumerableView<Node> OrderDownstreamNodes => new EnumerableView<Node>(_orderDownstreamNodes);

        /// <summary>Gets what the node depends on.</summary>
        public virtual IEnumerable<DfirDependency> Dependencies => _dependencies ?? Enumerable.Empty<DfirDependency>();

        /// <summary>Gets the nodes that belong with this one and go where it goes (none by default).</summary>
        protected virtual IEnumerable<Node> AssociatedNodes => Enumerable.Empty<Node>();

        #region Runtime behavior

        /// <summary>Gets whether the node may give up its thread while it runs.</summary>
        public virtual bool IsYielding => false;

        /// <summary>Gets whether running the node changes state outside its outputs.</summary>
        public virtual bool CausesRuntimeSideEffects => false;

        /// <summary>Gets whether running the node changes state that stays the same for a root's whole run.</summary>
        public virtual bool CausesDfirRootInvariantSideEffects => false;

        /// <summary>Gets whether the node reads state that running other nodes can change.</summary>
        public virtual bool ReliesOnRuntimeState => false;

        /// <summary>Gets whether the node reads state that stays the same for a root's whole run.</summary>
        public virtual bool ReliesOnDfirRootInvariantState => false;

        /// <summary>Gets the node's runtime behavior as flags.</summary>
        public virtual RuntimeBehaviorFlags RuntimeBehavior
        {
            get
            {
                var flags = RuntimeBehaviorFlags.Default;
                if (IsYielding)
                {
                    flags |= RuntimeBehaviorFlags.IsYielding;
                }
                if (CausesRuntimeSideEffects)
                {
                    flags |= RuntimeBehaviorFlags.CausesRuntimeSideEffects;
                }
                if (CausesDfirRootInvariantSideEffects)
                {
                    flags |= RuntimeBehaviorFlags.CausesDfirRootInvariantSideEffects;
                }
                if (ReliesOnRuntimeState)
                {
                    flags |= RuntimeBehaviorFlags.ReliesOnRuntimeState;
                }
                if (ReliesOnDfirRootInvariantState)
                {
                    flags |= RuntimeBehaviorFlags.ReliesOnDfirRootInvariantState;
                }
                return flags;
            }
        }

        #endregion

        #region Visiting and copying

        /// <summary>
        /// Calls the visitor's method for this kind of node; a kind the visitor doesn't name (a transform's helper node)
        /// goes to its <see cref="INodeVisitor.VisitNode"/>.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public virtual void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitNode(this);
        }

        /// <summary>Calls the visitor's asynchronous method for this kind of node (the synchronous one by default).</summary>
        /// <param name="visitor">The visitor.</param>
        /// <returns>The visit.</returns>
        public virtual Task AcceptVisitorAsync(INodeVisitor visitor)
        {
            AcceptVisitor(visitor);
            return Task.CompletedTask;
        }

        /// <summary>Copies this node into <paramref name="newParentNode"/>.</summary>
        /// <param name="newParentNode">The parent of the copy.</param>
        /// <param name="copyInfo">The mapping of old to new elements.</param>
        /// <returns>The copy.</returns>
        protected internal abstract Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo);

        /// <summary>
        /// Gets whether <paramref name="compareAgainst"/> does what this node does: the same kind of node with
        /// terminals of the same directions and types.
        /// </summary>
        /// <param name="compareAgainst">The node compared.</param>
        /// <returns>True when they are equivalent.</returns>
        public virtual bool IsFunctionallyEquivalentTo(Node compareAgainst)
        {
            if (compareAgainst == null || compareAgainst.GetType() != GetType() || compareAgainst._terminals.Count != _terminals.Count)
            {
                return false;
            }
            for (int i = 0; i < _terminals.Count; i++)
            {
                if (!_terminals[i].IsFunctionallyEquivalentTo(compareAgainst._terminals[i]))
                {
                    return false;
                }
            }
            return true;
        }

        #endregion

        #region Terminals

        /// <summary>Adds a terminal of <paramref name="direction"/> and no type at the end.</summary>
        /// <param name="direction">The direction.</param>
        /// <returns>The terminal.</returns>
        public Terminal CreateTerminal(Direction direction)
        {
            return CreateTerminalAtIndex(direction, SolvaNia.Void, _terminals.Count, null);
        }

        /// <summary>Adds a terminal of <paramref name="direction"/> and <paramref name="dataType"/> at the end.</summary>
        /// <param name="direction">The direction.</param>
        /// <param name="dataType">The data type.</param>
        /// <returns>The terminal.</returns>
        public Terminal CreateTerminal(Direction direction, ValriTor dataType)
        {
            return CreateTerminalAtIndex(direction, dataType, _terminals.Count, null);
        }

        /// <summary>Gives the node and each of its terminals the source-model ids of <paramref name="copyFrom"/>.</summary>
        /// <param name="copyFrom">The element (node, terminal, wire) whose ids are copied.</param>
        public void SetSourceModelIdsForNodeAndTerminals(DfirElement copyFrom)
        {
            SetSourceModelIdsForNodeAndTerminals(copyFrom.SourceModelIds);
        }

        /// <summary>Gives the node and each of its terminals the source-model ids <paramref name="sourceModelIds"/>.</summary>
        /// <param name="sourceModelIds">The ids.</param>
        public void SetSourceModelIdsForNodeAndTerminals(SourceModelIdCollection sourceModelIds)
        {
            SetSourceModelIds(sourceModelIds);
            foreach (var terminal in _terminals)
            {
                terminal.SetSourceModelIds(sourceModelIds);
            }
        }

        /// <summary>Gets the terminal with the identifier <paramref name="identifier"/>, or null when the node has none.</summary>
        /// <param name="identifier">The terminal's name.</param>
        /// <returns>The first terminal with that identifier.</returns>
        public Terminal GetTerminal(string identifier)
        {
            return _terminals.FirstOrDefault(terminal => terminal.Identifier == identifier);
        }

        /// <summary>
        /// Gets the terminal named <paramref name="name"/> (see <see cref="Terminal.Name"/>), or null when the node has none;
        /// nodes that keep their own table of names override it.
        /// </summary>
        /// <param name="name">The terminal's name.</param>
        /// <returns>The first terminal of that name.</returns>
        public virtual Terminal GetTerminalByName(string name)
        {
            return _terminals.FirstOrDefault(terminal => terminal.Name == name);
        }

        /// <summary>
        /// Gets the name of the terminal at <paramref name="index"/>: its identifier, unless the node names its terminals
        /// itself.
        /// </summary>
        /// <param name="index">The terminal's index.</param>
        /// <returns>The name.</returns>
        protected internal virtual string GetTerminalNameByIndex(int index)
        {
            return _terminals[index].Identifier;
        }

        /// <summary>Adds a named terminal of <paramref name="direction"/> and no type at the end.</summary>
        /// <param name="direction">The direction.</param>
        /// <param name="identifier">The terminal's name.</param>
        /// <returns>The terminal.</returns>
        public Terminal CreateTerminal(Direction direction, string identifier)
        {
            return CreateTerminalAtIndex(direction, SolvaNia.Void, _terminals.Count, identifier);
        }

        /// <summary>Adds a named terminal at the end.</summary>
        /// <param name="direction">The direction.</param>
        /// <param name="dataType">The data type.</param>
        /// <param name="identifier">The terminal's name.</param>
        /// <returns>The terminal.</returns>
        public Terminal CreateTerminal(Direction direction, ValriTor dataType, string identifier)
        {
            return CreateTerminalAtIndex(direction, dataType, _terminals.Count, identifier);
        }

        /// <summary>Inserts a terminal at <paramref name="index"/>; the terminals after it move up one index.</summary>
        /// <param name="direction">The direction.</param>
        /// <param name="dataType">The data type.</param>
        /// <param name="index">The index.</param>
        /// <returns>The terminal.</returns>
        public Terminal CreateTerminalAtIndex(Direction direction, ValriTor dataType, int index)
        {
            return CreateTerminalAtIndex(direction, dataType, index, null);
        }

        /// <summary>Inserts a named terminal at <paramref name="index"/>; the terminals after it move up one index.</summary>
        /// <param name="direction">The direction.</param>
        /// <param name="dataType">The data type.</param>
        /// <param name="index">The index.</param>
        /// <param name="identifier">The terminal's name.</param>
        /// <returns>The terminal.</returns>
        public Terminal CreateTerminalAtIndex(Direction direction, ValriTor dataType, int index, string identifier)
        {
            Verifier.Verify(index, index >= 0 && index <= _terminals.Count, ExceptionGenerator.ArgumentOutOfRange, nameof(index));
            var terminal = new Terminal(this, index, direction, dataType, identifier);
            _terminals.Insert(index, terminal);
            UpdateTerminalIndexes(index + 1);
            (this as BorderNode)?.TryAssociateBorderNodeTerminals(terminal);
            return terminal;
        }

        /// <summary>
        /// Moves <paramref name="terminal"/>, keeping its connection, to <paramref name="index"/>; the terminals between
        /// its old and new place shift by one.
        /// </summary>
        /// <param name="terminal">One of the node's terminals.</param>
        /// <param name="index">Its new index.</param>
        protected internal void MoveTerminalToIndex(Terminal terminal, int index)
        {
            Verifier.VerifyArgumentIsNotNull(terminal, nameof(terminal));
            int oldIndex = _terminals.IndexOf(terminal);
            Verifier.Verify(terminal, oldIndex >= 0, ExceptionGenerator.Argument, nameof(terminal));
            Verifier.Verify(index, index >= 0 && index < _terminals.Count, ExceptionGenerator.ArgumentOutOfRange, nameof(index));
            if (oldIndex == index)
            {
                return;
            }
            _terminals.RemoveAt(oldIndex);
            _terminals.Insert(index, terminal);
            UpdateTerminalIndexes(System.Math.Min(oldIndex, index));
        }

        /// <summary>Removes the terminal at <paramref name="index"/>; the terminals after it move down one index.</summary>
        /// <param name="index">The index.</param>
        protected internal void RemoveTerminalAtIndex(int index)
        {
            var terminal = _terminals[index];
            terminal.Disconnect();
            RemoveBorderNodeTerminalAssociation(terminal);
            _terminals.RemoveAt(index);
            UpdateTerminalIndexes(index);
        }

        /// <summary>Removes <paramref name="terminals"/> from the node.</summary>
        /// <param name="terminals">The terminals to remove.</param>
        protected internal void RemoveTerminals(IEnumerable<Terminal> terminals)
        {
            var toRemove = new HashSet<Terminal>(terminals);
            foreach (var terminal in toRemove)
            {
                terminal.Disconnect();
                RemoveBorderNodeTerminalAssociation(terminal);
            }
            _terminals.RemoveAll(toRemove.Contains);
            UpdateTerminalIndexes(0);
        }

        /// <summary>Puts the terminals in the order of <paramref name="reorderedTerminals"/>, which holds each of them once.</summary>
        /// <param name="reorderedTerminals">The terminals in their new order.</param>
        protected void ReorderTerminals(IList<Terminal> reorderedTerminals)
        {
            Verifier.Verify(reorderedTerminals, reorderedTerminals.Count == _terminals.Count && reorderedTerminals.All(_terminals.Contains), ExceptionGenerator.ArgumentMessage, nameof(reorderedTerminals), "The terminals must be this node's terminals.");
            _terminals.Clear();
            _terminals.AddRange(reorderedTerminals);
            UpdateTerminalIndexes(0);
        }

        /// <summary>Gives every terminal of the node <paramref name="dataType"/>.</summary>
        /// <param name="dataType">The data type.</param>
        public void SetAllDataTypes(ValriTor dataType)
        {
            foreach (var terminal in _terminals)
            {
                terminal.DataType = dataType;
            }
        }

        private void UpdateTerminalIndexes(int start)
        {
            for (int i = start; i < _terminals.Count; i++)
            {
                // A terminal a border node associated with this structure or diagram keeps its index on the border node.
                if (ReferenceEquals(_terminals[i].ParentNode, this))
                {
                    _terminals[i].Index = i;
                }
            }
        }

        /// <summary>
        /// Gets the terminals this node owns: its <see cref="Terminals"/> without the border nodes' terminals
        /// associated with it (a structure lists the outer terminals of its border nodes, a diagram their inner ones).
        /// </summary>
        public IEnumerable<Terminal> OwnedTerminals => _terminals.Where(terminal => ReferenceEquals(terminal.ParentNode, this));

        /// <summary>Lists a terminal of a border node among the terminals of this structure or diagram.</summary>
        /// <param name="terminal">A terminal of a border node of this structure (or of this diagram's structure).</param>
        internal void AssociateTerminal(Terminal terminal)
        {
            Verifier.Verify(terminal, terminal.ParentNode is BorderNode, ExceptionGenerator.Argument, nameof(terminal));
            Verifier.Verify(this, this is Diagram || this is Structure, ExceptionGenerator.Argument, "this");
            _terminals.Add(terminal);
        }

        /// <summary>Takes a border node's terminal off the terminals of this structure or diagram.</summary>
        /// <param name="borderNodeTerminal">A terminal <see cref="AssociateTerminal"/> listed.</param>
        internal void DisassociateTerminal(Terminal borderNodeTerminal)
        {
            Verifier.Verify(this, this is Structure || this is Diagram, ExceptionGenerator.Argument, "this");
            Verifier.Verify(borderNodeTerminal, borderNodeTerminal.ParentNode is BorderNode, ExceptionGenerator.Argument, nameof(borderNodeTerminal));
            Verifier.Verify(borderNodeTerminal, _terminals.Remove(borderNodeTerminal), ExceptionGenerator.Argument, "A non-existent terminal was asked to be disassociated");
        }

        // A border node's terminal that goes leaves the structure or diagram that lists it.
        private void RemoveBorderNodeTerminalAssociation(Terminal terminal)
        {
            var structure = (this as BorderNode)?.ParentStructure;
            if (structure == null)
            {
                return;
            }
            if (!structure._terminals.Remove(terminal))
            {
                foreach (var diagram in structure.Diagrams)
                {
                    if (diagram._terminals.Remove(terminal))
                    {
                        break;
                    }
                }
            }
        }

        #endregion

        #region Order connections

        /// <summary>Orders <paramref name="sink"/> after <paramref name="source"/> without a wire.</summary>
        /// <param name="source">The node that runs first.</param>
        /// <param name="sink">The node that runs after it.</param>
        public static void CreateOrderConnection(Node source, Node sink)
        {
            Verifier.VerifyArgumentIsNotNull(source, nameof(source));
            Verifier.VerifyArgumentIsNotNull(sink, nameof(sink));
            var downstream = source._orderDownstreamNodes ?? (source._orderDownstreamNodes = new List<Node>());
            if (!downstream.Contains(sink))
            {
                downstream.Add(sink);
                (sink._orderUpstreamNodes ?? (sink._orderUpstreamNodes = new List<Node>())).Add(source);
            }
        }

        /// <summary>Removes the order of <paramref name="sink"/> after <paramref name="source"/>.</summary>
        /// <param name="source">The node that ran first.</param>
        /// <param name="sink">The node that ran after it.</param>
        public static void RemoveOrderConnection(Node source, Node sink)
        {
            source._orderDownstreamNodes?.Remove(sink);
            sink._orderUpstreamNodes?.Remove(source);
        }

        #endregion

        #region Attributes

        /// <summary>Gets the node's value of an attribute.</summary>
        public T GetAttribute<T>(AttributeToken<T> token) where T : new()
        {
            return token.GetAttribute(this);
        }

        /// <summary>Gets the node's value of a sparse attribute.</summary>
        public T GetAttribute<T>(SparseAttributeToken<T> token) where T : new()
        {
            return token.GetAttribute(this);
        }

        /// <summary>Gets whether the node has storage for the attribute.</summary>
        public bool HasAttributeStorage(BaseAttributeTokenCore token)
        {
            return token.HasAttributeStorage(this);
        }

        /// <summary>Sets the node's value of an attribute.</summary>
        public void SetAttribute<T>(AttributeToken<T> token, T value) where T : new()
        {
            token.SetAttribute(this, value);
        }

        /// <summary>Sets the node's value of a sparse attribute.</summary>
        public void SetAttribute<T>(SparseAttributeToken<T> token, T value) where T : new()
        {
            token.SetAttribute(this, value);
        }

        /// <summary>Clears the node's value of an attribute.</summary>
        public void ClearAttribute<T>(AttributeToken<T> token) where T : new()
        {
            token.ClearAttribute(this);
        }

        /// <summary>Clears the node's value of a sparse attribute.</summary>
        public void ClearAttribute<T>(SparseAttributeToken<T> token) where T : new()
        {
            token.ClearAttribute(this);
        }

        #endregion

        #region Removing and reparenting

        /// <summary>
        /// Gets whether the node is still on its graph: its parent (a diagram, or the structure of a diagram or border
        /// node) still holds it, up to the graph's root. A node removed from its graph, or from a graph no longer
        /// reachable, is not.
        /// </summary>
        /// <returns>Whether the node is on its graph.</returns>
        public bool IsOnGraph()
        {
            var parent = ParentNode;
            if (parent == null)
            {
                return this is DfirRoot;
            }
            bool heldByParent;
            if (parent is Diagram diagram)
            {
                heldByParent = diagram.Nodes.Contains(this);
            }
            else if (parent is Structure structure)
            {
                heldByParent = (this is Diagram childDiagram && structure.Diagrams.Contains(childDiagram))
                    || (this is BorderNode borderNode && structure.BorderNodes.Contains(borderNode));
            }
            else
            {
                heldByParent = true;
            }
            return heldByParent && parent.IsOnGraph();
        }

        /// <summary>Removes the node from its parent after disconnecting it from everything outside itself.</summary>
        public void RemoveFromGraph()
        {
            // A node its diagram no longer holds was removed already (the inliner removes the wires it recorded, some of
            // which its rewiring has taken off): removing it again does nothing.
            if (ParentNode is Diagram diagram && !diagram.Nodes.Contains(this))
            {
                return;
            }
            DisconnectFromParentGraph();
            if (ParentNode != null)
            {
                DisconnectAdditionalReferencesFromParent();
                ParentNode.RemoveChildNode(this);
            }
        }

        /// <summary>
        /// Lets a node that its parent also lists somewhere besides its children (a structure's border nodes, a loop's
        /// shift registers, an in-place structure's read posers) leave those lists as it is removed (none by default).
        /// </summary>
        protected virtual void DisconnectAdditionalReferencesFromParent()
        {
        }

        /// <summary>
        /// Disconnects the node from everything outside itself (wires, order connections, the root's dependency
        /// sources), leaving it in its parent's list.
        /// </summary>
        public void DisconnectFromParentGraph()
        {
            RecursivelyDisconnectReferencesOutsideParent();
            DfirRoot?.UpdateOrRemoveDependencies(this);
        }

        /// <summary>Disconnects the node's terminals and order connections; structures and diagrams do so for their contents too.</summary>
        protected internal virtual void RecursivelyDisconnectReferencesOutsideParent()
        {
            foreach (var terminal in _terminals)
            {
                terminal.Disconnect();
            }
            foreach (var upstream in OrderUpstreamNodes.ToList())
            {
                RemoveOrderConnection(upstream, this);
            }
            foreach (var downstream in OrderDownstreamNodes.ToList())
            {
                RemoveOrderConnection(this, downstream);
            }
        }

        /// <summary>Removes <paramref name="nodeToRemove"/> from this node's children (a node other than a diagram or structure has none).</summary>
        /// <param name="nodeToRemove">The child to remove.</param>
        internal virtual void RemoveChildNode(Node nodeToRemove)
        {
            throw ExceptionGenerator.Argument("A " + GetType().Name + " has no child nodes.");
        }

        /// <summary>
        /// Removes the node from its diagram together with the wires connected to it: a wire that no longer has a
        /// source goes, otherwise only the branch to this node.
        /// </summary>
        public void RemoveFromGraphWithUnwire()
        {
            foreach (var terminal in _terminals.ToList())
            {
                var wire = terminal.GetWireIfConnected();
                if (wire == null || ReferenceEquals(wire, this))
                {
                    continue;
                }
                var wireTerminal = terminal.ConnectedTerminal;
                terminal.Disconnect();
                if (wireTerminal.IsInput || !wire.Terminals.Any(t => t.IsConnected && t.IsOutput))
                {
                    foreach (var other in wire.Terminals.ToList())
                    {
                        other.Disconnect();
                    }
                    wire.RemoveFromGraph();
                }
                else
                {
                    wire.RemoveOutput(wireTerminal);
                }
            }
            RemoveFromGraph();
        }

        /// <summary>Moves the node into <paramref name="newParent"/>.</summary>
        /// <param name="newParent">The new parent.</param>
        public virtual void ReparentNodeInto(Node newParent)
        {
            ReparentNodeInto(newParent, new ReparentInfo());
        }

        /// <summary>Moves the node into <paramref name="newParent"/>, in another root too.</summary>
        /// <param name="newParent">The new parent.</param>
        /// <param name="reparentInfo">The data items mapped between the roots.</param>
        public virtual void ReparentNodeInto(Node newParent, ReparentInfo reparentInfo)
        {
            Verifier.VerifyArgumentIsNotNull(newParent, nameof(newParent));
            (ParentNode as Diagram)?.RemoveNode(this);
            ParentNode = newParent;
            (newParent as Diagram)?.AddNode(this);
            if (!ReferenceEquals(newParent.DfirRoot, _dfirRoot))
            {
                ParentChangedUpdateDfirRoot(newParent.DfirRoot);
            }
            // Associated nodes name each other (a feedback node's input and output): each one not moved yet follows.
            foreach (var associated in AssociatedNodes.Where(node => !ReferenceEquals(node.ParentNode, newParent)).ToList())
            {
                associated.ReparentNodeInto(newParent, reparentInfo);
            }
        }

        /// <summary>Moves the node and its terminals to <paramref name="newDfirRoot"/>, which gives them new ids.</summary>
        /// <param name="newDfirRoot">The new root.</param>
        internal virtual void ParentChangedUpdateDfirRoot(DfirRoot newDfirRoot)
        {
            var oldRoot = _dfirRoot;
            _dfirRoot = newDfirRoot;
            UniqueId = newDfirRoot?.GetNextUniqueId() ?? -1;
            foreach (var terminal in _terminals)
            {
                terminal.ParentChangedUpdateDfirRoot(newDfirRoot);
            }
            if (_dependencies != null && newDfirRoot != null && !ReferenceEquals(oldRoot, newDfirRoot))
            {
                newDfirRoot.AddDependencies(this, _dependencies);
            }
        }

        #endregion

        /// <summary>Tells the root's listeners that a property of this node changed.</summary>
        /// <param name="propertyChanged">The property's name.</param>
        protected internal void NotifyPropertyChange(string propertyChanged)
        {
            var root = DfirRoot;
            if (root != null && root.EnableNotificationOnChange)
            {
                root.NotifyDfirRootPropertyChange(this, propertyChanged);
            }
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return GetType().Name + " " + UniqueId;
        }
    }
}
