using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Collections.ObjectModel;

using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.Internal;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// This class represents a data type terminal (or pin) in the diagram model.
    /// </summary>
    /// <remarks>
    /// Terminals are added to instances of <see cref="Node"/>.
    /// The terminal represents the IR that private data and public data wires can connect to.
    /// </remarks>
    [DebuggerDisplay("Terminal: ID={UniqueId}, Direction={Direction}, DataType={DataType}, IsConnected={IsConnected}, ParentNode={ParentNode}")]
    public sealed class Terminal
    {
        /// <summary>
        /// The index must be zero or greater. The unique id is drawn from the owning VI at
        /// construction, so the parent must already belong to a VI.
        /// </summary>
        internal Terminal(Node parentNode, int index, Direction direction, IDataType dataType)
        {
            Verifier.VerifyArgumentIsNotNull(parentNode, "parentNode");
            Verifier.Verify(index, index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
            Verifier.VerifyArgumentIsNotNull(dataType, "dataType");
            ParentNode = parentNode;
            Index = index;
            Direction = direction;
            DataType = dataType;
            UniqueId = ParentNode.VI.GetNextTerminalUniqueId();
        }

        /// <summary>
        /// Gets the connected terminal.
        /// </summary>
        public Terminal ConnectedTerminal
        {
            get;
            private set;
        }

        /// <summary>
        ///  Gets or sets the data type of this terminal. The property is settable for terminals contained by wires.
        /// </summary>
        public IDataType DataType
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the direction of the terminal.
        /// </summary>
        public Direction Direction
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the 0-based index of the terminal as it is within the <see cref="ParentNode"/>.
        /// </summary>
        /// <remarks>
        /// This property modifies the order of a <see cref="Node"/>'s list of <see cref="Terminal"/>s and should
        /// be used with caution.
        /// </remarks>
        public int Index
        {
            get;
            internal set;
        }

        /// <summary>
        /// Gets a value indicating whether this terminal is connected to other terminals.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                return ConnectedTerminal != null;
            }
        }

        /// <summary>
        /// Gets the <see cref="Diagram"/> of the <see cref="ParentNode"/>; or, if the <see cref="ParentNode"/> is a
        /// border node, then it returns the inner <see cref="Diagram"/> to which the terminal is associated.
        /// </summary>
        public Diagram ParentDiagram
        {
            get
            {
                // For a border node, the terminal's diagram is the diagram or structure the border
                // node associates with this terminal, not the node's own parent.
                BorderNode parentNodeAsBorder = ParentNode as BorderNode;

                if(parentNodeAsBorder != null)
                {
                    Node associatedStructureOrDiagram = parentNodeAsBorder.GetAssociatedStructureOrDiagram(this);
                    Diagram associatedDiagram = associatedStructureOrDiagram as Diagram;

                    if(associatedDiagram != null)
                    {
                        return associatedDiagram;
                    }
                    else
                    {
                        // When the associated item is a structure, the terminal belongs to the
                        // diagram that contains that structure.
                        return associatedStructureOrDiagram.ParentDiagram;
                    }
                }

                return ParentNode.ParentDiagram;
            }
        }

        /// <summary>
        /// Gets the <see cref="Node"/> that contains this terminal.
        /// </summary>
        public Node ParentNode
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets an identifier that refers to the resource ID of a terminal on destination node,
        /// which is typically provided by LabVIEW. This is only meaningful when reading and writing
        /// legacy block diagram files. In all other contexts, this property should not be used.
        /// </summary>
        public int SourceTerminalId
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the unique identifier for this terminal.  An ID will be generated even if the parent containing
        /// node has not been added to the VI.
        /// </summary>
        public int UniqueId
        {
            get;
            private set;
        }

        /// <summary>
        ///  Gets the terminal which is connected to a particular terminal, passing through as many wires as needed.
        /// </summary>
        /// <param name="sinkTerminal">Terminal to list sources of.</param>
        /// <returns>Immediate source or null.</returns>
        /// <remarks>This method traces through wires to find the source.</remarks>
        public static Terminal GetImmediateSourceTerminal(Terminal sinkTerminal)
        {
            // Returns null for an unconnected terminal, and also when a wire on the path has no
            // source terminal.
            Terminal result = null;
            if(sinkTerminal.IsConnected)
            {
                // An input is stepped once to its partner, which is the wire's terminal. Terminals
                // that are not inputs are examined as they are.
                if(IsInput(sinkTerminal))
                {
                    sinkTerminal = sinkTerminal.ConnectedTerminal;
                }

                Wire sourceWire = sinkTerminal.ParentNode as Wire;

                if(sourceWire != null)
                {
                    var wireSource = sourceWire.SourceTerminal;
                    // Recursion follows chains of wires until it reaches a terminal whose node is
                    // not a wire.
                    result = wireSource != null ? GetImmediateSourceTerminal(wireSource) : null;
                }
                else
                {
                    result = sinkTerminal;
                }
            }

            return result;
        }

        /// <summary>
        /// Gets all immediate sink terminals (sinks connected via a single edge in the node graph)
        /// for the given source terminal.
        /// </summary>
        /// <param name="sourceTerminal">The source terminal.</param>
        /// <returns>The sink terminals.</returns>
        public static Collection<Terminal> GetSinkTerminals(Terminal sourceTerminal)
        {
            // Collects every non-wire terminal reached by fanning out through wire branches. An
            // unconnected source gives an empty collection.
            Collection<Terminal> sinkTerminals = new Collection<Terminal>();
            return GetSinkTerminals(sourceTerminal, sinkTerminals);
        }

        [SuppressMessage("Microsoft.Security", "CA2119:SealMethodsThatSatisfyPrivateInterfaces", 
            Justification="Private method doesn't implement any interface.")]
        private static Collection<Terminal> GetSinkTerminals(Terminal sourceTerminal, Collection<Terminal> sinkTerminals)
        {
            if (sourceTerminal.IsConnected)
            {
                if (IsOutput(sourceTerminal))
                {
                    // Move on to the next terminal only if this output is the source for a wire.
                    // That happens when it is an output for a node other than a border node.
                    sourceTerminal = sourceTerminal.ConnectedTerminal;
                }

                Wire sourceWire = sourceTerminal.ParentNode as Wire;
                if (sourceWire != null)
                {
                    // Only connected outputs of the wire are followed, so dangling branches add
                    // nothing.
                    IEnumerable<Terminal> connectedTerminals = sourceWire.Terminals.Where(IsConnectedOutput);

                    foreach (Terminal terminalItem in connectedTerminals)
                    {
                        GetSinkTerminals(terminalItem, sinkTerminals);
                    }
                }
                else
                {
                    sinkTerminals.Add(sourceTerminal);
                }
            }

            return sinkTerminals;
        }

        /// <summary>
        /// Traverses visible or implicit wiring to identify the auto-indexing input that indexes into
        /// the target terminal. This method may traverse through diagram boundaries. This can only happen
        /// if a diagram has not been individually materialized.
        /// </summary>
        /// <param name="sinkTerminal">The terminal to find an ultimate source for.</param>
        /// <returns>The ultimate source terminal.</returns>
        /// <remarks>This implementation only considers indexing tunnels, case selectors, sibling tunnels, and
        /// coercion dots/wires.</remarks>
        public static Terminal GetUltimateSourceTerminal(Terminal sinkTerminal)
        {
            // Keeps crossing structure borders through non-indexing tunnels and case selectors
            // until a terminal on any other node is reached.
            Terminal result = GetImmediateSourceTerminal(sinkTerminal);

            while (result != null)
            {
                if (result.ParentDiagram == null)
                {
                    // The tunnel does not have a parent (orphan), so the algorithm cannot effectively
                    // continue to the next level
                    break;
                }

                Terminal inputTerminalInOuterDiagram = null;

                BorderNode resultBorder = result.ParentNode as BorderNode;
                if (resultBorder != null)
                {
                    Tunnel resultTunnel = resultBorder as Tunnel;
                    // && binds tighter than ||, so case selectors qualify whatever their type,
                    // while tunnels qualify only when not auto-indexed.
                    if (resultTunnel != null && !resultTunnel.IsAutoIndexed ||
                        resultBorder is CaseSelector)
                    {
                        // Current matches for the ultimate source must be one of the following:
                        // 1. inputs in the sense that the user thinks of them, such as tunnels.
                        // 2. inputs according to the user's view but are actually inner nodes, such as constants.
                        // Therefore, we only consider those tunnels that are inputs from the user's point of view.
                        // Note that this list is only partial (in the sense that it does not include right shift register
                        // as a terminal case). Also note that outer source terminals might only be source terminals
                        // inside a border node.
                        if (!resultBorder.IsOuter(result))
                        {
                            // Result is an inner source terminal.  Jump from the inner terminal to it's presumed
                            // single outer counterpart.  If the tunnel is multiply connected, we are not
                            // at all resilient to an error in the face of ambiguity.  The caller should see
                            // a multiply connected inner terminal when it tries to "ultimately drill" down
                            // to the source
                            inputTerminalInOuterDiagram = resultBorder.GetOuterTerminal(0);
                        }
                        else if(resultBorder.ParentStructure.Diagrams.Count == 1)
                        {
                            // Result is an outer source terminal.  When there is only one diagram, unless it is
                            // multiply wired, jump from the outer terminal to the presumed single inner terminal
                            inputTerminalInOuterDiagram = resultBorder.GetInnerTerminal(0, 0);
                        }
                    }
                }

                // A null here means no border was crossed, so the current result is the ultimate
                // source.
                if(inputTerminalInOuterDiagram == null)
                {
                    break;
                }

                result = GetImmediateSourceTerminal(inputTerminalInOuterDiagram);
            }

            return result;
        }

        /// <summary>
        /// Gets the invsere of the terminal direction.
        /// </summary>
        /// <param name="direction">The direction for which to get the opposite.</param>
        /// <returns>The inverted direction.</returns>
        /// <remarks>
        /// Unknown, conflict and no-direction values are not inverted.
        /// </remarks>
        public static Direction InvertDirection(Direction direction)
        {
            switch (direction)
            {
                case Direction.Input:
                    return Direction.Output;

                case Direction.Output:
                    return Direction.Input;

                case Direction.Unknown:
                case Direction.Conflict:
                case Direction.NoDirection:
                    return direction;

                default:
                    // Any value outside the five listed directions throws.
                    throw new ArgumentOutOfRangeException("direction");
            }
        }

        /// <summary>
        /// Checks whether the given terminal is a connected input terminal.
        /// </summary>
        /// <param name="terminal">The terminal to check.</param>
        /// <returns>True if the terminal is a connected input terminal.</returns>
        public static bool IsConnectedInput(Terminal terminal)
        {
            return terminal.IsConnected && IsInput(terminal);
        }

        /// <summary>
        /// Checks whether the given terminal is a connected output terminal.
        /// </summary>
        /// <param name="terminal">The terminal to check.</param>
        /// <returns>True if the terminal is a connected output terminal.</returns>
        public static bool IsConnectedOutput(Terminal terminal)
        {
            return terminal.IsConnected && IsOutput(terminal);
        }

        /// <summary>
        /// Checks whether the given terminal is an input.
        /// </summary>
        /// <param name="terminal">The terminal to check.</param>
        /// <returns>True if the terminal is an input.</returns>
        public static bool IsInput(Terminal terminal)
        {
            return terminal.Direction == Direction.Input;
        }

        /// <summary>
        /// Checks whether the given terminal is an output.
        /// </summary>
        /// <param name="terminal">The terminal to check.</param>
        /// <returns>True if the terminal is an output.</returns>
        public static bool IsOutput(Terminal terminal)
        {
            return terminal.Direction == Direction.Output;
        }

        /// <summary>
        /// Disconnects this terminal and removes the wires and tunnels that are left without a purpose.
        /// </summary>
        internal bool CascadingDisconnect()
        {
            return CascadingDisconnect(null);
        }

        /// <summary>
        /// Disconnects this terminal. When this terminal is a wire's source and the tunnel that
        /// owns it becomes useless, the tunnel is removed and true is returned. stoppingTunnel is
        /// never removed.
        /// </summary>
        internal bool CascadingDisconnect(Tunnel stoppingTunnel)
        {
            bool isSourceTunnelDestructionRequired = false;

            if(IsConnected)
            {
                Terminal sinkTerminal = ConnectedTerminal;

                // The partner is cast to Wire, so this method assumes a connected terminal always
                // connects to a wire terminal. Any other node throws InvalidCastException.
                Wire wire = (Wire)sinkTerminal.ParentNode;

                Disconnect();

                if (IsOutput(sinkTerminal))
                {
                    // Counts the wire's sink branches. The last remaining sink takes the whole
                    // wire with it, while other sinks only lose their own branch.
                    int sinkTerminalWireCount = wire.Terminals.Count(IsOutput);
                    if (sinkTerminalWireCount == 1)
                    {
                        // Wire on that sink will be empty after this. Remove it.
                        wire.Destroy();
                    }
                    else
                    {
                        // Wire has other sinks that we aren't removing. Just remove this terminal.
                        sinkTerminal.Destroy();
                    }

                    var tunnel = this.ParentNode as Tunnel;

                    if (tunnel != null &&
                        tunnel != stoppingTunnel &&
                        !tunnel.IsAutoIndexed &&
                        ((BorderNode.IsInput(tunnel) && (tunnel.ParentStructure.Diagrams.Count == 1)) ||
                        (BorderNode.IsOutput(tunnel) && tunnel.Terminals.Count(IsConnectedInput) == 0)))
                    {
                        // In the following cases, this inner source can be deleted
                        // 1. Input tunnel with only one diagram.
                        // 2. Output tunnel without any connection to input terminal on the other side (implies a single diagram).
                        //    (This is consistent with the expectation that the wire into a multi-diagram structure should
                        //     always be input tunnel)
                        // (We can ignore case selector as this case is handled before we are
                        // called and we only operate on standard tunnels).

                        foreach (Terminal outerTerminal in tunnel.Terminals.Where(IsOutput))
                        {
                            // Cascades outward first, so that wires leaving the tunnel are cleaned
                            // up before the tunnel is destroyed.
                            outerTerminal.CascadingDisconnect();
                        }

                        tunnel.Destroy();
                        isSourceTunnelDestructionRequired = true;
                    }
                }
                else // input == false
                {
                    // The list is materialised first, because each cascading disconnect changes
                    // the wire's terminals during the loop.
                    var unconnectedSinks =
                        wire.Terminals.Where(IsConnectedOutput).ToList();

                    foreach(Terminal unconnectedSink in unconnectedSinks)
                    {
                        unconnectedSink.ConnectedTerminal.CascadingDisconnect();
                    }
                }
            }

            return isSourceTunnelDestructionRequired;
        }

        /// <summary>
        /// Connects this to a specified terminal.
        /// </summary>
        /// <param name="terminal">The terminal to connect this to. This argument is not connected to anything automatically.</param>
        public void ConnectTo(Terminal terminal)
        {
            // Reconnecting to the current partner does nothing. Otherwise both ends drop their old
            // partners first, keeping the link one-to-one and symmetric.
            if (ConnectedTerminal != terminal)
            {
                Disconnect();
                terminal.Disconnect();
                ConnectedTerminal = terminal;
                terminal.ConnectedTerminal = this;
            }
        }

        internal void Destroy()
        {
            // Disconnects first so the partner does not keep a reference to a removed terminal.
            Disconnect();
            ParentNode.RemoveTerminalAtIndex(Index);
        }

        /// <summary>
        /// Disconnects this terminal from the terminal connected to it.
        /// </summary>
        public void Disconnect()
        {
            if(IsConnected)
            {
                // Clears the partner's side first, while ConnectedTerminal still points to it.
                ConnectedTerminal.ConnectedTerminal = null;
                ConnectedTerminal = null;
            }
        }

        /// <summary>
        /// Gets the attribute value associated with the terminal for a given attribute key.
        /// </summary>
        /// <typeparam name="T">The type of attribute value to be retrieved.</typeparam>
        /// <param name="token">The token of the attribute to be retrieved.</param>
        /// <returns>The value of the requested attribute or <see langword="null"/> if the attribute is not present.</returns>
        public T GetAttribute<T>(AttributeToken<T> token) where T : new()
        {
            return ParentNode.VI.GetAttribute(token, this);
        }

        /// <summary>
        /// Gets the attribute value associated with the terminal for a given attribute key.
        /// </summary>
        /// <typeparam name="T">The type of attribute value to be retrieved.</typeparam>
        /// <param name="token">The token of the attribute to be retrieved.</param>
        /// <returns>The value of the requested attribute or <see langword="null"/> if the attribute is not present.</returns>
        public T GetAttribute<T>(SparseAttributeToken<T> token) where T : new()
        {
            return ParentNode.VI.GetAttribute(token, this);
        }

        /// <summary>
        /// Checks if a given attribute exists.
        /// </summary>
        /// <typeparam name="T">The type of attribute value to be retrieved.</typeparam>
        /// <param name="token">The token of the attribute to be retrieved.</param>
        /// <returns><see langword="true"/> if the attribute value exists, <see langword="false"/> otherwise.</returns>
        public bool HasAttribute<T>(AttributeToken<T> token) where T : new()
        {
            return ParentNode.VI.HasAttribute(token, this);
        }

        /// <summary>
        /// Checks if a given attribute exists.
        /// </summary>
        /// <typeparam name="T">The type of attribute value to be retrieved.</typeparam>
        /// <param name="token">The token of the attribute to be retrieved.</param>
        /// <returns><see langword="true"/> if the attribute value exists, <see langword="false"/> otherwise.</returns>
        public bool HasAttribute<T>(SparseAttributeToken<T> token) where T : new()
        {
            return ParentNode.VI.HasAttribute(token, this);
        }

        /// <summary>
        /// Sets the attribute value associated with the terminal for a given attribute key.
        /// </summary>
        /// <typeparam name="T">The type of the attribute value.</typeparam>
        /// <param name="token">The token of the attribute to be modified.</param>
        /// <param name="value">The new value to be set. <i>Cannot</i> be <see langword="null"/>.</param>
        public void SetAttribute<T>(AttributeToken<T> token, T value) where T : new()
        {
            ParentNode.VI.SetAttribute(token, this, value);
        }

        /// <summary>
        /// Sets the attribute value associated with the terminal for a given attribute key.
        /// </summary>
        /// <typeparam name="T">The type of the attribute value.</typeparam>
        /// <param name="token">The token of the attribute to be modified.</param>
        /// <param name="value">The new value to be set. <i>Cannot</i> be <see langword="null"/>.</param>
        public void SetAttribute<T>(SparseAttributeToken<T> token, T value) where T : new()
        {
            ParentNode.VI.SetAttribute(token, this, value);
        }

        /// <summary>
        /// Wires to the given terminal. If this terminal or the other terminal is already wired to something,
        /// the wire will be branched or reorganized to make this wire fit.
        /// New wire might not be fully materialized, if its parent diagram or virtual instrument is not fully materialized.
        /// </summary>
        /// <param name="otherTerminal">The terminal to wire to.</param>
        public void WireTo(Terminal otherTerminal)
        {
            Terminal sourceTerminal = this;
            Terminal sinkTerminal = otherTerminal;

            // After the swap, sourceTerminal is the output end whichever order the caller gave.
            SwapSourceFirst(ref sourceTerminal, ref sinkTerminal);

            // Disconnect from previously auto-indexed FOR loop.
            // When you wire into an existing frame of a flat sequence structure with a range constant (so-called FOR loop),
            // it auto-indexes.
            // Following operation disconnects this connection if it is the case.
            Tunnel sinkTerminalParentTunnel = sinkTerminal.ParentNode as Tunnel;
            // The sink's own tunnel is passed as the stopping tunnel so the cascade never destroys
            // the tunnel being wired into.
            sinkTerminal.CascadingDisconnect(sinkTerminalParentTunnel);

            Diagram commonRootDiagram = GetCommonRootDiagram(sourceTerminal, sinkTerminal);
            // Tunnels out to the common diagram first, so the sink side is then wired from a
            // terminal on that diagram.
            sourceTerminal = sourceTerminal.WireOutOfDiagram(commonRootDiagram);
            sinkTerminal = sourceTerminal.WireIntoDiagram(sinkTerminal);
        }

        /// <summary>
        /// This method does two things:
        /// 1. Validates and fixes backwards wiring.
        /// 2. Makes sure that you don't use this method to wire to a constant that appears after you.
        ///    (As LabVIEW only displays an error after VI has been saved, reopened, and automatically recompiled)
        /// The implementation assumes that source and sink terminal are in the same diagram.
        /// </summary>
        /// <param name="sinkTerminal">The sink terminal to connect to this one.</param>
        /// <returns>The resulting wire.</returns>
        /// <remarks>
        /// This implementation only considers indexing tunnels, case selectors, sibling tunnels, and
        /// coercion dots/wires.
        /// </remarks>
        private Wire WireToInternal(Terminal sinkTerminal)
        {
            Diagram diagram = ParentDiagram;

            // # of block diagrams = 1.
            Wire sourceWire = ParentNode as Wire;
            Wire sinkWire = sinkTerminal.ParentNode as Wire;

            if (sourceWire != null && sinkWire != null)
            {
                // Moves every other branch of the sink wire onto the source wire and then destroys
                // the emptied sink wire. This merges the two wires into one.
                foreach (Terminal terminal in sinkWire.Terminals.Where(t => t != sinkTerminal))
                {
                    // A branch connected to nothing becomes an empty branch on the source wire.
                    if (terminal.ConnectedTerminal == null)
                    {
                        // If connected to nothing, create an add output only branch.
                        sourceWire.CreateBranch();
                    }
                    else if (!IsConnected)
                    {
                        // Add branch to this wire and connect.
                        ConnectTo(terminal.ConnectedTerminal);
                    }
                    else
                    {
                        Terminal branch = sourceWire.CreateBranch();
                        branch.ConnectTo(terminal.ConnectedTerminal);
                    }
                }

                // There's no more terminal connected to this wire.
                sinkWire.UnwireAndDestroy();

                return sourceWire;
            }
            else if (sourceWire != null || sinkWire != null)
            {
                // When exactly one side is a wire, a direct connection joins the other terminal to
                // that wire.
                ConnectTo(sinkTerminal);
                return sourceWire ?? sinkWire;
            }
            else
            {
                // A node output that is already wired gets a new branch, with the sink's type,
                // instead of a second wire.
                if (ConnectedTerminal != null)
                {
                    // This one already has a wire. Add a branch to that.
                    Wire wire = (Wire)ConnectedTerminal.ParentNode;
                    Terminal terminal = wire.CreateBranch();
                    terminal.DataType = sinkTerminal.DataType;
                    terminal.ConnectTo(sinkTerminal);
                    return wire;
                }
                else
                {
                    // # of block diagrams = 1.
                    // Doesn't have a wire already. Create a new one.
                    return Wire.Create(diagram, this, sinkTerminal);
                }
            }
        }

        /// <summary>
        /// Creates tunnels in all structures wrapping the sink terminal until reaching the diagram of this terminal.
        /// </summary>
        /// <param name="sinkTerminal">Sink terminal to terminate</param>
        /// <returns>Newly created outer sink terminal on this' diagram, if sink is inside; incoming sink otherwise.</returns>
        private Terminal WireIntoDiagram(Terminal sinkTerminal)
        {
            Diagram commonDiagram = ParentDiagram;

            // On the same diagram, no tunnel is needed.
            if (commonDiagram == sinkTerminal.ParentDiagram)
            {
                // sinkTerminal is not inside. Just terminate directly.
                WireToInternal(sinkTerminal);
                return sinkTerminal;
            }

            Diagram wrappingDiagram = sinkTerminal.ParentDiagram;

            // Climbs from the sink's diagram to the one whose structure sits directly on this
            // terminal's diagram. This assumes that diagram really encloses the sink.
            while (wrappingDiagram.ParentStructure.ParentDiagram != commonDiagram)
            {
                wrappingDiagram = wrappingDiagram.ParentStructure.ParentDiagram;
            }

            Structure ourStructure = wrappingDiagram.ParentStructure;

            foreach (Tunnel tunnel in ourStructure.Tunnels)
            {
                // Reuses an existing non-indexing input tunnel that this terminal already feeds,
                // so no duplicate tunnels are made.
                if (!tunnel.IsAutoIndexed && BorderNode.IsInput(tunnel))
                {
                    Terminal outerTerminal = tunnel.GetOuterTerminal(0);
                    Terminal ultimateSource = GetImmediateSourceTerminal(outerTerminal);

                    if (ultimateSource == this)
                    {
                        Terminal innerTerminal = tunnel.GetInnerTerminal(wrappingDiagram.Index, 0);

                        // Recurses through the nested structures from the inner terminal of the
                        // matching diagram.
                        innerTerminal.WireIntoDiagram(sinkTerminal);

                        return outerTerminal;
                    }
                }
            }

            // No such input exists. Create a tunnel and connect there.
            Tunnel createdTunnel = ourStructure.CreateTunnel(Direction.Input, TunnelIndexingMode.NonIndexing, DataType, DataType);
            // The inner side is wired before the outer side. Each level recurses on the inner
            // terminal until the sink's diagram is reached.
            Terminal locallyNeededInnerTerminal = createdTunnel.GetInnerTerminal(wrappingDiagram.Index, 0);
            locallyNeededInnerTerminal.WireIntoDiagram(sinkTerminal);
            Terminal outerSink = createdTunnel.GetOuterTerminal(0);
            this.WireToInternal(outerSink);
            return outerSink;
        }

        /// <summary>
        /// Creates tunnels in all structures wrapping this terminal until reaching a diagram.
        /// </summary>
        /// <param name="goalDiagram">Diagram to stop at.</param>
        /// <returns>Newly created inner sink terminal, if this is outside. This otherwise.</returns>
        private Terminal WireOutOfDiagram(Diagram goalDiagram)
        {
            Diagram commonDiagram = ParentDiagram;

            if (commonDiagram == goalDiagram)
            {
                // No wrapping structure. Just terminate directly.
                return this;
            }

            Structure ourStructure = commonDiagram.ParentStructure;

            foreach (Tunnel tunnel in ourStructure.Tunnels)
            {
                // Reuses an existing non-indexing output tunnel that this terminal already drives
                // before creating any new ones.
                if (!tunnel.IsAutoIndexed && BorderNode.IsOutput(tunnel))
                {
                    Terminal innerTerminal = tunnel.GetInnerTerminal(commonDiagram.Index, 0);
                    Terminal ultimateSource = GetImmediateSourceTerminal(innerTerminal);

                    if (ultimateSource == this)
                    {
                        Terminal outerTerminal = tunnel.GetOuterTerminal(0);
                        Terminal outerSink = outerTerminal.WireOutOfDiagram(goalDiagram);
                        return outerSink;
                    }
                }
            }

            Terminal terminalOnOuterDiagram = this;

            // No such output exists. Create tunnels until reaching goalDiagram.
            while (terminalOnOuterDiagram.ParentDiagram != goalDiagram)
            {
                Diagram parentCommonDiagram = terminalOnOuterDiagram.ParentDiagram;
                Structure parentStructure = parentCommonDiagram.ParentStructure;
                Tunnel createdTunnel = parentStructure.CreateTunnel(Direction.Output, TunnelIndexingMode.NonIndexing, terminalOnOuterDiagram.DataType, terminalOnOuterDiagram.DataType);
                Terminal locallyNeededInnerTerminal = createdTunnel.GetInnerTerminal(parentCommonDiagram.Index, 0);
                terminalOnOuterDiagram.WireToInternal(locallyNeededInnerTerminal);
                terminalOnOuterDiagram = createdTunnel.GetOuterTerminal(0);
            }

            return terminalOnOuterDiagram;
        }

        /// <summary>
        /// Gets the function graph diagram that is the deepest wrapping diagram of both terminals.
        /// </summary>
        /// <param name="terminal1">One diagram terminal.</param>
        /// <param name="terminal2">Another diagram terminal.</param>
        /// <returns>The common diagram as described above.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "This method should be an instance method of Terminal because it is strongly related to the class, but it doesn't need access to class members.")]
        private Diagram GetCommonRootDiagram(Terminal terminal1, Terminal terminal2)
        {
            int depth1 = terminal1.ParentDiagram.Depth;
            int depth2 = terminal2.ParentDiagram.Depth;
            // Positive means terminal2 is deeper. The deeper diagram is lifted by the difference,
            // so both start at equal depth. For example, depths 1 and 3 lift diagram2 twice.
            int depthDiff = depth2 - depth1;
            Diagram diagram1 = terminal1.ParentDiagram;
            Diagram diagram2 = terminal2.ParentDiagram;

            // Normalize both diagrams' depths to the minimum depth.
            Diagram deepestDiagram = depthDiff >= 0 ? diagram2 : diagram1;
            for (int index = 0; index < Math.Abs(depthDiff); index++)
            {
                deepestDiagram = deepestDiagram.ParentStructure.ParentDiagram;
            }

            if (depthDiff >= 0)
            {
                diagram2 = deepestDiagram;
            }
            else
            {
                diagram1 = deepestDiagram;
            }

            // Iterate untill found.
            for (int index = 0; index < Math.Min(depth1, depth2) + 1; index++)
            {
                if (diagram1 == diagram2)
                {
                    return diagram1;
                }

                diagram1 = diagram1.ParentStructure.ParentDiagram;
                diagram2 = diagram2.ParentStructure.ParentDiagram;
            }

            return null;
        }

        /// <summary>
        /// Either moves sourceTerminal or sinkTerminal between each other depending on whether the sourceTerminal is really a source terminal.
        /// If sourceTerminal's type direction cannot be verified, sinkTerminal is swapped with sourceTerminal if and only if sinkTerminal is an output terminal. If sourceTerminal's type direction is verified, it won't be swapped.
        /// </summary>
        /// <param name="sourceTerminal">The terminal which would be an input terminal on the addTerminals1 path.</param>
        /// <param name="sinkTerminal">The terminal which would be an output terminal on the addTerminals1 path.</param>
        /// <returns>True if the terminals are swapped.</returns>
        /// <remarks>This method might actually switch the operand of this method, therefore you need to check the arguments afterwards (they are passed by reference).</remarks>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "This method should be an instance method of Terminal because it is strongly related to the class, but it doesn't need access to class members.")]
        private bool SwapSourceFirst(ref Terminal sourceTerminal, ref Terminal sinkTerminal)
        {
            bool swapped = false;

            switch (sourceTerminal.Direction)
            {
            // An input can never be the source, so the pair is always swapped.
            case Direction.Input:
                // If sourceTerminal is definitely an input terminal, then it really is the sink.
                swapped = true;
                break;

            case Direction.Unknown:
            case Direction.Conflict:
            case Direction.NoDirection:
                // With an undetermined direction, the terminals are swapped only when the other
                // terminal is clearly an output.
                if (IsOutput(sinkTerminal))
                {
                    // If the inability to determine sourceTerminal means that it has the same direction type as sinkTerminal,
                    // sinkTerminal must really be output terminal.
                    swapped = true;
                }

                break;

            case Direction.Output:
                break;
            }

            if (swapped)
            {
                Terminal temp = sourceTerminal;
                sourceTerminal = sinkTerminal;
                sinkTerminal = temp;
            }

            return swapped;
        }
    }
}
