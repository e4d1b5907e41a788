using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// Represents a node in DFIR.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("{ToString()} ID= {UniqueId}")]
    public abstract class Node
    {
        private List<Node> _orderDownstreamNodes;
        private List<Node> _orderUpstreamNodes;
        private List<Terminal> _terminals;

        /// <summary>
        ///  Initializes a new instance of the <see cref="Node"/> class.
        /// A node that is given a parent diagram is added to that diagram; a node
        /// without a parent node is the VI itself.
        /// </summary>
        /// <param name="parentNode">Parent node of this node.</param>
        protected Node(Node parentNode)
        {
            // ParentNode is set before anything else so that ParentDiagram and VI lookups done by
            // AddNode or by later steps see this node's parent.
            ParentNode = parentNode;
            _orderDownstreamNodes = new List<Node>();
            _orderUpstreamNodes = new List<Node>();
            _terminals = new List<Terminal>();
            // -1 means no clump has been assigned yet; any code that reads ClumpId has to treat -1
            // as unassigned.
            ClumpId = -1;

            // Only a node with no parent is treated as the VI, so a null parent here always needs
            // the concrete type to be VirtualInstrument, otherwise the cast throws.
            if (parentNode == null)
            {
                VI = (VirtualInstrument)this;
                UniqueId = 0;
            }
            else
            {
                VI = parentNode.VI;
                // Ids come from the owning VI, so they are unique within one VI only; the VI
                // itself keeps 0.
                this.UniqueId = this.VI.GetNextUniqueId();
                Diagram parentDiagram = parentNode as Diagram;
                if (parentDiagram != null)
                {
                    // A parent that is not a Diagram, such as a structure, does not list the node;
                    // only diagrams keep a node list.
                    parentDiagram.AddNode(this);
                }
            }
        }

        /// <summary>
        /// Copy constructor: the old-to-new mapping in copyInfo decides which order connections and
        /// wires are rebuilt, so nodes copied earlier get linked and nodes copied later link back
        /// to this one when their own turn comes.
        /// </summary>
        protected Node(Node newParentNode, Node nodeToCopy, NodeCopyInfo copyInfo)
        {
            Verifier.VerifyArgumentIsNotNull(newParentNode, "parentNode");

            ParentNode = newParentNode;
            ClumpId = -1;
            SourceNodeId = nodeToCopy.SourceNodeId;
            VI = newParentNode.VI;
            UniqueId = VI.GetNextUniqueId();

            Diagram newParentDiagram = newParentNode as Diagram;

            if (newParentDiagram != null)
            {
                newParentDiagram.AddNode(this);
            }

            // The mapping is registered before the connections are rebuilt, so a node that is
            // copied later can find this copy through copyInfo.
            copyInfo.AddOldToNewMapping(nodeToCopy, this);

            // Only order connections to nodes that are already copied are recreated here; the
            // others are rebuilt from the other side when that node is copied, which keeps one
            // connection from being created twice.
            _orderUpstreamNodes = new List<Node>(nodeToCopy.OrderUpstreamNodes.Count);
            foreach (Node oldOrderUpstreamNode in nodeToCopy.OrderUpstreamNodes)
            {
                if (copyInfo.TryGetMappingFor(oldOrderUpstreamNode, out Node newOrderUpstreamNode))
                {
                    CreateOrderConnection(newOrderUpstreamNode, this);
                }
            }

            _orderDownstreamNodes = new List<Node>(nodeToCopy.OrderDownstreamNodes.Count);
            foreach (Node oldOrderDownstreamNode in nodeToCopy.OrderDownstreamNodes)
            {
                if (copyInfo.TryGetMappingFor(oldOrderDownstreamNode, out Node newOrderDownstreamNode))
                {
                    CreateOrderConnection(this, newOrderDownstreamNode);
                }
            }

            // Terminals whose ParentNode is not nodeToCopy, such as border node terminals
            // associated with a structure or diagram, are skipped; the border nodes copy those
            // themselves.
            _terminals = new List<Terminal>(nodeToCopy.Terminals.Count);
            foreach (Terminal oldTerminal in nodeToCopy.Terminals)
            {
                if (oldTerminal.ParentNode == nodeToCopy)
                {
                    Terminal copiedTerminal = new Terminal(this, oldTerminal.Index, oldTerminal.Direction, oldTerminal.DataType);
                    copiedTerminal.SourceTerminalId = oldTerminal.SourceTerminalId;

                    // The insert uses the old index and not Add, so the copy keeps the original
                    // terminal order. This assumes the terminals owned by the node come in
                    // ascending index order.
                    _terminals.Insert(oldTerminal.Index, copiedTerminal);
                    if (oldTerminal.IsConnected)
                    {
                        Terminal oldConnectedTerminal = oldTerminal.ConnectedTerminal;
                        // A wire is reconnected only when the far terminal was copied earlier; if
                        // it was copied later, that terminal connects back to this one once it is
                        // mapped.
                        if (copyInfo.TryGetMappingFor(oldConnectedTerminal, out Terminal newConnectedTerminal))
                        {
                            copiedTerminal.ConnectTo(newConnectedTerminal);
                        }
                    }

                    // The mapping is added after the connect attempt, so a terminal that is copied
                    // later can find and wire to this copy.
                    copyInfo.AddOldToNewMapping(oldTerminal, copiedTerminal);
                }
            }
        }

        /// <summary>
        /// ClumpId represents the clump to which this node belongs; it is -1 until assigned.
        /// </summary>
        public int ClumpId { get; set; }

        /// <summary>
        /// Parent Diagram of this node.
        /// </summary>
        public Diagram ParentDiagram => (Diagram)ParentNode;

        /// <summary>
        /// A read-only collection containing all the nodes that are downstream to this node.
        /// </summary>
        public ReadOnlyCollection<Node> OrderDownstreamNodes => _orderDownstreamNodes.AsReadOnly();

        /// <summary>
        /// A read-only collection containing all the nodes that are upstream to this node.
        /// </summary>
        public ReadOnlyCollection<Node> OrderUpstreamNodes => _orderUpstreamNodes.AsReadOnly();

        /// <summary>
        /// Parent of this node. It is null for the VI itself and after the node has been destroyed.
        /// </summary>
        public Node ParentNode { get; private set; }

        /// <summary>
        /// Identifier of the source node this node was created from; it is null
        /// if the node is constructed in the session.
        /// </summary>
        public string SourceNodeId { get; set; }

        /// <summary>
        /// Read-only collection containing all the terminals owned by this node.
        /// </summary>
        public ReadOnlyCollection<Terminal> Terminals => _terminals.AsReadOnly();

        /// <summary>
        /// A Unique Id that is unique to each Node in a DFIR.VI.
        /// It is 0 for the VI itself.
        /// </summary>
        public int UniqueId { get; internal set; }

        /// <summary>
        /// The DFIR.VI that owns this node
        /// </summary>
        public VirtualInstrument VI { get; private set; }

        #region Properties that subclasses must implement

        /// <summary>
        /// A Boolean that is true if the node depends on the state of the runtime.
        /// </summary>
        public abstract bool ReliesOnRuntimeState { get; }

        /// <summary>
        /// A Boolean that is true if this node's execution can be yielded before processing of
        /// all available data is complete.
        /// </summary>
        public abstract bool IsYielding { get; }

        /// <summary>
        /// A Boolean that is true if this node causes side effects on the runtime state.
        /// </summary>
        public abstract bool CausesRuntimeSideEffects { get; }

        /// <summary>
        /// A Boolean that is true if this node causes side effects on the state of the VI that owns it.
        /// </summary>
        public abstract bool CausesVIInvariantSideEffects { get; }

        /// <summary>
        /// A Boolean that is true if this node depends on the state of the VI that owns this node.
        /// </summary>
        public abstract bool ReliesOnVIInvariantState { get; }

        #endregion Properties that subclasses must implement

        #region Methods

        /// <summary>
        /// Accepts a visitor for this node.
        /// </summary>
        /// <param name="visitor">The visitor to accept</param>
        public abstract void AcceptVisitor(INodeVisitor visitor);

        /// <summary>
        /// Used to order one node to wait for execution of another node.
        /// </summary>
        /// <remarks>It requires both the nodes to be Node and not Diagram or BorderNode, on the same diagram.</remarks>
        /// <param name="source">Source node of the order connection</param>
        /// <param name="sink">Sink node of the order connection</param>
        public static void CreateOrderConnection(Node source, Node sink)
        {
            // Order connections are kept on both ends, in source downstream and sink upstream
            // lists, and the two lists must always be changed together.
            Verifier.VerifyValueIsNotNull(source, "source");
            Verifier.VerifyValueIsNotNull(sink, "sink");
            Verifier.Verify(source, !(source is Diagram) && !(source is BorderNode), ExceptionGenerator.Argument, "source");
            Verifier.Verify(sink, !(sink is Diagram) && !(sink is BorderNode), ExceptionGenerator.Argument, "sink");
            Verifier.Verify(sink, sink != source, ExceptionGenerator.ArgumentMessage, "sink", "sink and source should not be same for creating order connection");
            Verifier.Verify(sink, sink.ParentDiagram == source.ParentDiagram, ExceptionGenerator.InvalidOperation, "order connections should be for nodes on the same diagram");
            // A duplicate request does nothing, so a pair is never listed twice.
            if (!source._orderDownstreamNodes.Contains(sink))
            {
                source._orderDownstreamNodes.Add(sink);
                sink._orderUpstreamNodes.Add(source);
            }
        }

        /// <summary>
        /// Destroys the current order connection between source and sink nodes
        /// </summary>
        /// <param name="source">Source node of the order connection</param>
        /// <param name="sink">Sink node of the order connection</param>
        public static void DestroyOrderConnection(Node source, Node sink)
        {
            Verifier.VerifyValueIsNotNull(source, "source");
            Verifier.VerifyValueIsNotNull(sink, "sink");
            Verifier.Verify(source, !(source is Diagram) && !(source is BorderNode), ExceptionGenerator.Argument, "source");
            Verifier.Verify(sink, !(sink is Diagram) && !(sink is BorderNode), ExceptionGenerator.Argument, "sink");

            // Remove on a pair that is not connected does nothing, so destroying a missing
            // connection is allowed.
            source._orderDownstreamNodes.Remove(sink);
            sink._orderUpstreamNodes.Remove(source);
        }

        /// <summary>
        /// Check to see if a terminal is concretely on a node
        /// </summary>
        /// <param name="terminal">the terminal being checked</param>
        /// <param name="node">the node to check</param>
        /// <returns>true if terminal is owned by the node</returns>
        public static bool IsTerminalOn(Terminal terminal, Node node)
        {
            // This is a reference check on the owning list, so border node terminals associated
            // with a structure or diagram count as on it too.
            return node.Terminals.Contains(terminal);
        }

        /// <summary>
        /// Used by the BorderNode to add terminals to the structure node
        /// </summary>
        /// <param name="terminal">Terminal to be added</param>
        internal void AssociateTerminal(Terminal terminal)
        {
            // Associated terminals stay owned by their BorderNode and only appear in this node's
            // list, which is why copying and index renumbering skip them.
            Verifier.Verify(terminal, terminal.ParentNode is BorderNode, ExceptionGenerator.Argument, "terminal");
            Verifier.Verify(this, this is Diagram || this is Structure, ExceptionGenerator.Argument, "this");
            _terminals.Add(terminal);
        }

        /// <summary>
        /// Used by the BorderNode to add terminals to the structure node or diagram at the given index.
        /// </summary>
        /// <param name="terminal">Terminal to be added</param>
        /// <param name="index">The index at which the terminal is inserted.</param>
        internal void AssociateTerminal(Terminal terminal, int index)
        {
            Verifier.Verify(terminal, terminal.ParentNode is BorderNode, ExceptionGenerator.Argument, "terminal");
            Verifier.Verify(this, this is Diagram || this is Structure, ExceptionGenerator.Argument, "this");
            // Inserting past the end is allowed by the check, but List.Insert still throws when
            // index is greater than Count.
            Verifier.Verify(this, index >= _terminals.Count || _terminals[index] == null, ExceptionGenerator.InvalidOperation, "A terminal already exists at the given index");
            _terminals.Insert(index, terminal);
        }

        /// <summary>
        /// Used by derived classes to add additional terminals to the Nodes
        /// </summary>
        /// <param name="direction">Direction of the terminal to be created</param>
        /// <returns>returns the terminal created</returns>
        protected Terminal CreateTerminal(Direction direction)
        {
            return CreateTerminal(direction, BuiltinDataType.Void);
        }

        /// <summary>
        /// Used by derived classes to add additional terminals to the Nodes
        /// </summary>
        /// <param name="direction">Direction of the terminal to be created</param>
        /// <param name="type">Data type that the terminal should hold</param>
        /// <returns>returns the terminal created</returns>
        protected Terminal CreateTerminal(Direction direction, IDataType type)
        {
            // The new terminal's Index equals its list position because it is appended at Count.
            Terminal newTerminal = new Terminal(this, _terminals.Count, direction, type);
            _terminals.Add(newTerminal);
            return newTerminal;
        }

        /// <summary>
        /// Used by derived classes to add additional terminals to the Nodes.
        /// Terminal is created at the index that is provided, shifting the existing terminals one place ahead from that index
        /// </summary>
        /// <param name="direction">Direction of the terminal to be created</param>
        /// <param name="type">Data type that the terminal should hold</param>
        /// <param name="terminalIndex">Index at which the terminal should be created</param>
        /// <returns>returns the terminal created</returns>
        protected Terminal CreateTerminalAtIndex(Direction direction, IDataType type, int terminalIndex)
        {
            Verifier.VerifyArgumentIsNotNull(type, "type");
            Verifier.Verify(terminalIndex, terminalIndex >= 0 && terminalIndex <= _terminals.Count, ExceptionGenerator.ArgumentOutOfRange, "terminalIndex");

            Terminal newTerminal = new Terminal(this, terminalIndex, direction, type);
            _terminals.Insert(terminalIndex, newTerminal);
            // Every terminal after the insert point moves up by one, so the stored Index of each
            // one owned by this node is renumbered to keep Index equal to list position; for
            // example, inserting at 2 into 5 terminals renumbers positions 3 to 5.
            for (int i = terminalIndex + 1; i < _terminals.Count; i++)
            {
                if (_terminals[i].ParentNode == this)
                {
                    _terminals[i].Index = i;
                }
            }
            return newTerminal;
        }

        /// <summary>
        /// Disconnect all the terminals on this node, automatically deleting tunnel like structures and any unwired borders as it does. Destroy this node.
        /// </summary>
        public void UnwireAndDestroy()
        {
            bool cascadingDisconnectOfParentStructureOccurred = false;
            bool isTunnel = this is Tunnel;

            // A snapshot is taken because a cascading disconnect can change this node's terminal
            // list while it is being iterated.
            List<Terminal> terminalsSnapshot = Terminals.ToList();
            foreach (Terminal terminal in terminalsSnapshot)
            {
                cascadingDisconnectOfParentStructureOccurred |= terminal.CascadingDisconnect();
            }

            // A tunnel whose disconnect cascaded into its parent structure is not destroyed here,
            // because that cascade has already torn it down; destroying it a second time would act
            // on a removed node.
            if (!isTunnel || !cascadingDisconnectOfParentStructureOccurred)
            {
                Destroy();
            }
        }

        /// <summary>
        /// Destroys the node: removes its order connections, destroys its terminals and
        /// removes it from its parent diagram.
        /// </summary>
        public virtual void Destroy()
        {
            // The loops walk backwards because each DestroyOrderConnection removes from the list
            // being walked.
            for (var i = this.OrderDownstreamNodes.Count - 1; i >= 0; i--)
            {
                Node.DestroyOrderConnection(this, this.OrderDownstreamNodes[i]);
            }

            for (var i = this.OrderUpstreamNodes.Count - 1; i >= 0; i--)
            {
                Node.DestroyOrderConnection(this.OrderUpstreamNodes[i], this);
            }

            // The loop walks backwards because destroying a terminal may remove it from
            // _terminals.
            for (int i = _terminals.Count - 1; i >= 0; i--)
            {
                _terminals[i].Destroy();
            }

            if (ParentNode is Diagram)
            {
                this.ParentDiagram.RemoveNode(this);
            }

            // A null ParentNode marks the node as destroyed; ParentDiagram on it then returns
            // null.
            this.ParentNode = null;
        }

        /// <summary>
        /// Used internally to remove border node terminals.
        /// </summary>
        /// <param name="borderNodeTerminal">Terminal to be deleted</param>
        internal void DisassociateTerminal(Terminal borderNodeTerminal)
        {
            Verifier.Verify(this, this is Structure || this is Diagram, ExceptionGenerator.Argument, "this");
            Verifier.Verify(borderNodeTerminal, borderNodeTerminal.ParentNode is BorderNode, ExceptionGenerator.Argument, "borderNodeTerminal");
            bool terminalFound = _terminals.Remove(borderNodeTerminal);
            // Removing a terminal that is not present is an error and not a silent no-op.
            Verifier.Verify(borderNodeTerminal, terminalFound, ExceptionGenerator.Argument, "A non-existent terminal was asked to be Disassociated");
        }

        /// <summary>
        /// Gets the value of the attribute identified by the token for this node.
        /// </summary>
        /// <typeparam name="T">type of the attribute being retrieved.</typeparam>
        /// <param name="token">uniquely identifies the attribute that needs to be retrieved</param>
        /// <returns>returns the attribute value corresponding to the token provided</returns>
        public T GetAttribute<T>(AttributeToken<T> token) where T : new()
        {
            return VI.GetAttribute<T>(token, this);
        }

        /// <summary>
        /// Gets the value of the sparse attribute identified by the token for this node.
        /// </summary>
        /// <typeparam name="T">type of the attribute being retrieved.</typeparam>
        /// <param name="token">uniquely identifies the sparse attribute that needs to be retrieved</param>
        /// <returns>returns the attribute value corresponding to the token provided</returns>
        public T GetAttribute<T>(SparseAttributeToken<T> token) where T : new()
        {
            return VI.GetAttribute<T>(token, this);
        }

        /// <summary>
        /// Check to see if the attribute at the token exists in the Node
        /// </summary>
        /// <typeparam name="T">uniquely identifies the type of attribute in the Node</typeparam>
        /// <param name="token">uniquely identifies the instance of attribute in the Node</param>
        /// <returns>true if the attribute with the token exists in the Node</returns>
        public bool HasAttribute<T>(AttributeToken<T> token) where T : new()
        {
            return VI.HasAttribute(token, this);
        }

        /// <summary>
        /// Same as above but for sparse attributes
        /// </summary>
        /// <typeparam name="T">uniquely identifies the type of sparse attribute in the Node</typeparam>
        /// <param name="token">uniquely identifies the instance of sparse attribute in the Node</param>
        /// <returns>true if the attribute with the token exists in the Node</returns>
        public bool HasAttribute<T>(SparseAttributeToken<T> token) where T : new()
        {
            return VI.HasAttribute(token, this);
        }

        /// <summary>
        /// Used internally to reparent the nodes to the new diagram
        /// </summary>
        /// <param name="newParentDiagram">Diagram to re-parent the node to</param>
        internal void ReparentTo(Diagram newParentDiagram)
        {
            // The node is removed from the old diagram before being added to the new one, so it is
            // never listed in both. Order connections are kept as they are, even though
            // CreateOrderConnection needs both ends to be on the same diagram.
            this.ParentDiagram.RemoveNode(this);
            this.ParentNode = newParentDiagram;
            newParentDiagram.AddNode(this);
        }

        /// <summary>
        /// Used by derived classes to remove the terminals of the Node
        /// </summary>
        /// <param name="index">Index of the terminal that has to be removed</param>
        protected internal void RemoveTerminalAtIndex(int index)
        {
            Verifier.Verify(index, index >= 0 && index < _terminals.Count, ExceptionGenerator.ArgumentOutOfRange, "index");
            // Wired terminals have to be disconnected first; this method never breaks wires.
            Verifier.Verify(index, !_terminals[index].IsConnected, ExceptionGenerator.ArgumentMessage, "index", "Cannot remove a terminal that is currently wired.");

            _terminals.RemoveAt(index);
            for (var i = index; i < _terminals.Count; i++)
            {
                Terminal t = _terminals[i];

                // Associated border node terminals keep their own Index, since their position in
                // this list is not theirs to track.
                if (t.ParentNode == this)
                {
                    t.Index = i;
                }
            }
        }

        /// <summary>
        /// Reordering of terminals is done according to the order provided.
        /// </summary>
        /// <param name="reorderedTerminals">Terminals in the ordered indexing</param>
        protected void ReorderTerminals(IList<Terminal> reorderedTerminals)
        {
            Verifier.VerifyArgumentIsNotNull(reorderedTerminals, "reorderedTerminals");
            // The new order must hold exactly the same terminal references, only reordered, so no
            // terminal is gained or lost.
            Verifier.Verify(reorderedTerminals, EnumerableHelper.UnorderedReferenceEquals(_terminals, reorderedTerminals), ExceptionGenerator.Argument, "reorderedTerminals");
            // A copy is made so that later changes to the caller's list do not change this node's
            // terminals.
            _terminals = reorderedTerminals.ToList();

            for (var i = 0; i < _terminals.Count; i++)
            {
                _terminals[i].Index = i;
            }
        }

        /// <summary>
        /// Sets the value of the attribute identified by the token for this node.
        /// </summary>
        /// <typeparam name="T">type of the attribute being set.</typeparam>
        /// <param name="token">uniquely identifies the attribute that needs to be set</param>
        /// <param name="value">the value of attribute that needs to be set</param>
        public void SetAttribute<T>(AttributeToken<T> token, T value) where T : new()
        {
            VI.SetAttribute(token, this, value);
        }

        /// <summary>
        /// Sets the value of the sparse attribute identified by the token for this node.
        /// </summary>
        /// <typeparam name="T">type of the attribute being set.</typeparam>
        /// <param name="token">uniquely identifies the sparse attribute that needs to be set</param>
        /// <param name="value">the value of the sparse attribute that needs to be set</param>
        public void SetAttribute<T>(SparseAttributeToken<T> token, T value) where T : new()
        {
            VI.SetAttribute(token, this, value);
        }

        /// <summary>
        /// Propagates the given value on all the terminals
        /// </summary>
        /// <param name="dataType">datatype for the terminals to be set to</param>
        protected void SetAllDataTypes(IDataType dataType)
        {
            Verifier.VerifyArgumentIsNotNull(dataType, "dataType");
            foreach (Terminal t in Terminals)
            {
                t.DataType = dataType;
            }
        }

        /// <summary>
        /// Used by derived classes to set the number of terminals on the Node. Surplus terminals are removed from the end.
        /// </summary>
        /// <param name="numberOfTerminals">number of terminals that the Node should have</param>
        protected void SetNumberOfTerminals(int numberOfTerminals)
        {
            Verifier.Verify(numberOfTerminals, numberOfTerminals >= 0, ExceptionGenerator.Argument, "numberOfTerminals");

            int currentTerminalCount = _terminals.Count;
            // Only one of these two loops runs: the first one grows the list and the second one
            // shrinks it from the end.
            for (int i = currentTerminalCount; i < numberOfTerminals; i++)
            {
                CreateTerminal(Direction.Unknown);
            }

            for (int i = numberOfTerminals; i < currentTerminalCount; i++)
            {
                // Removing from the end leaves the remaining indices unchanged. Each removed
                // terminal must be unwired, or RemoveTerminalAtIndex throws.
                RemoveTerminalAtIndex(_terminals.Count - 1);
            }
        }

        /// <summary>
        /// Creates a copy of the node and inserts the new copy into the parent node provided by the caller.
        /// </summary>
        /// <param name="newParentNode">Parent of the new node created</param>
        /// <param name="copyInfo">Contains the dictionaries which map from old to new nodes</param>
        /// <returns>
        /// The new node just created
        /// </returns>
        protected internal abstract Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo);
        #endregion Methods
    }
}
