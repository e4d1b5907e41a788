using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.LabVIEW.DFIR;
namespace NationalInstruments.LabVIEW.SemanticAnalysis
{
    /// <summary>
    /// This class takes a DFIR tree and makes sure that the directions are all defined in the tree.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class DirectionVerifyingVisitor : NodeVisitor
    {
        #region Constructor
        internal DirectionVerifyingVisitor(SemanticAnalyzer semanticAnalyzer)
        {
            CallingSemanticAnalyzer = semanticAnalyzer;
            // One UInt32 attribute slot does two jobs. On wire nodes it holds the wire's
            // Direction, and on wire and tunnel terminals it holds an adaptable flag (1 or 0). The
            // attribute is created on the VI, so it exists only for the life of this verifier.
            TempDirectionInfoToken = semanticAnalyzer.VI.CreateAttributeToken<UInt32>();
        }
        #endregion

        #region Get/Set Helper Methods
        /// <summary>
        /// Holds a temporary direction value for the nodes and terminals in the diagram.
        /// </summary>
        internal AttributeToken<UInt32> TempDirectionInfoToken { get; private set; }

        /// <summary>
        /// The Semantic Analyzer that created this object.
        /// </summary>
        internal SemanticAnalyzer CallingSemanticAnalyzer { get; private set; }

        /// <summary>
        /// Nonzero means the initialize pass marked the terminal as belonging to a wire or tunnel.
        /// Terminals of ordinary nodes are never marked, so their direction is fixed and can only
        /// be pushed back onto, never overwritten.
        /// </summary>
        private bool GetAdaptableTerminalDirection(Terminal terminal)
        {
            return (terminal.GetAttribute<UInt32>(TempDirectionInfoToken) != 0);
        }

        /// <summary>
        /// Only meaningful for wires, which are the only nodes given a value through
        /// SetNodeDirection. The stored number is cast straight back to Direction.
        /// </summary>
        private Direction GetNodeDirection(Node node)
        {
            return (Direction)node.GetAttribute<UInt32>(TempDirectionInfoToken);
        }

        private void SetAdaptableTerminalDirection(Terminal terminal, bool adaptable)
        {
            //If adaptable is true, set the direction to 1, else set it to 0
            if (adaptable)
            {
                terminal.SetAttribute<UInt32>(TempDirectionInfoToken, 1);
            }
            else
            {
                terminal.SetAttribute<UInt32>(TempDirectionInfoToken, 0);
            }
        }

        /// <summary>
        /// Stores the enum's numeric value so GetNodeDirection can cast it back unchanged.
        /// </summary>
        private void SetNodeDirection(Node node, Direction direction)
        {
            node.SetAttribute<UInt32>(TempDirectionInfoToken, (UInt32)direction);
        }
        #endregion

        /// <summary>
        /// This is used to sort the terminals in a wire object.
        /// </summary>
        /// <param name="wireTerminals"></param>
        /// <param name="index1"></param>
        /// <param name="index2"></param>
        private static void SwapTerminals(List<Terminal> wireTerminals, int index1, int index2)
        {
            Terminal aux = wireTerminals[index1];
            wireTerminals[index1] = wireTerminals[index2];
            wireTerminals[index2] = aux;
        }

        /// <summary>
        /// This method verifies all of the direction info for the DFIR tree.
        /// </summary>
        public void VerifyDirection()
        {
            VirtualInstrument vi = CallingSemanticAnalyzer.VI;

            // The three passes must run in this order. Propagation depends on the adaptable flags
            // and Adaptable directions set by initialization. The check pass reads only what
            // propagation left behind.
            try
            {
                InitializeDirectionVisitor initializeDirection = new InitializeDirectionVisitor(this);
                vi.AcceptVisitor(initializeDirection);

                PropagateDirectionVisitor propagateDirection = new PropagateDirectionVisitor(this);
                vi.AcceptVisitor(propagateDirection);

                CheckDirectionVisitor checkDirection = new CheckDirectionVisitor(this);
                vi.AcceptVisitor(checkDirection);

            }
            catch (ArgumentException)
            {
                // An ArgumentException from any pass becomes one VI-level message instead of
                // per-node messages, and the remaining passes are skipped.
                NodeSemanticUserMessagesHelper.GetSemanticUserMessages(vi, CallingSemanticAnalyzer).AddMessage(VirtualInstrumentSpecificUserMessages.UnknownDirectionProblem);
            }
        }


        protected override void VisitVirtualInstrument(VirtualInstrument virtualInstrument)
        {
            VerifyDirection();
        }

        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "VerifyDirection", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "VisitVirtualInstrument", Justification = "TODO")]
        protected override void VisitNode(Node node)
        {
            // This visitor is only an entry point. Node-level work is done by the nested visitors,
            // which each walk the whole VI.
            throw new InvalidOperationException("You should never call this method.  Call VisitVirtualInstrument(vi) or VerifyDirection()");
        }

        #region The Visitors
        /// <summary>
        /// This visitor goes through the tree and sets up the direction attribute as much as possible.
        /// </summary>
        private class InitializeDirectionVisitor : NodeVisitor
        {
            public InitializeDirectionVisitor(DirectionVerifyingVisitor directionVerifier)
            {
                DirectionVerifier = directionVerifier;
            }

            public DirectionVerifyingVisitor DirectionVerifier { get; private set; }


            public static void VisitAdaptableTerminal(Terminal terminal)
            {
                //Properly set the direction on adaptable terminals.
                terminal.Direction = Direction.Unknown;
            }

            /// <summary>
            /// Nodes are visited before the base diagram walk.
            /// </summary>
            protected override void VisitDiagram(Diagram diagram)
            {
                foreach (Node node in diagram.Nodes)
                {
                    node.AcceptVisitor(this);
                }

                base.VisitDiagram(diagram);
            }

            /// <summary>
            /// Clears only direction-category messages, so running the verifier again does not pile
            /// up stale direction messages.
            /// </summary>
            protected override void VisitNode(Node node)
            {
                //reset direction messages
                NodeSemanticUserMessagesHelper.GetSemanticUserMessages(node, DirectionVerifier.CallingSemanticAnalyzer)
                    .ClearMessages(SemanticUserMessageCategory.Direction);
            }

            protected override void VisitStructure(Structure structure)
            {
                foreach (BorderNode node in structure.BorderNodes)
                {
                    node.AcceptVisitor(this);
                }
                foreach (Diagram diagram in structure.Diagrams)
                {
                    diagram.AcceptVisitor(this);
                }

                base.VisitStructure(structure);
            }

            /// <summary>
            /// Every tunnel and its terminals start open and flagged adaptable, which lets
            /// propagation overwrite them later.
            /// </summary>
            protected override void VisitTunnel(Tunnel tunnel)
            {
                //Initialize the tunnel's direction.
                tunnel.SetDirection(Direction.Unknown);
                //Adapt all of the terminals on the tunnel.
                foreach (Terminal terminal in tunnel.Terminals)
                {
                    DirectionVerifier.SetAdaptableTerminalDirection(terminal, true);
                    //Initialize the direction of the tunnel's terminals.
                    VisitAdaptableTerminal(terminal);
                }

                base.VisitTunnel(tunnel);
            }

            /// <summary>
            /// Every wire starts Adaptable so the first incoming direction can claim it.
            /// </summary>
            protected override void VisitWire(Wire wire)
            {
                //Initialize the wire's direction
                DirectionVerifier.SetNodeDirection(wire, Direction.Unknown);
                //Adapt all of the wire's terminals.
                foreach (Terminal terminal in wire.Terminals)
                {
                    DirectionVerifier.SetAdaptableTerminalDirection(terminal, true);
                    //Initialize the direction of the wire's terminals.
                    VisitAdaptableTerminal(terminal);
                }

                base.VisitWire(wire);
            }
        }
        private class PropagateDirectionVisitor : NodeVisitor
        {
            public PropagateDirectionVisitor(DirectionVerifyingVisitor directionVerifier)
            {
                DirectionVerifier = directionVerifier;
            }

            public DirectionVerifyingVisitor DirectionVerifier { get; set; }


            /// <summary>
            /// Sets a wire or tunnel terminal from the far side of a connection. It overwrites only
            /// when the terminal is still Adaptable, or when it is a flagged terminal whose
            /// direction differs and is not already Conflict. Because it writes only on a change,
            /// repeated calls cannot recurse forever.
            /// </summary>
            public void PropagateDirectionFromConnection(Terminal inputTerminal, Direction directionToBe)
            {
                //propagate the direction info from a connection to a terminal.
                if (inputTerminal.Direction == Direction.Unknown || (DirectionVerifier.GetAdaptableTerminalDirection(inputTerminal) && 
                    inputTerminal.Direction != directionToBe && inputTerminal.Direction != Direction.Conflict))
                {
                    inputTerminal.Direction = directionToBe;

                    if (inputTerminal.ParentNode is Wire)
                    {
                        PropagateDirectionFromWire((Wire)inputTerminal.ParentNode, inputTerminal);
                    }
                    else if (inputTerminal.ParentNode is Tunnel)
                    {
                        PropagateDirectionFromTunnel((Tunnel)inputTerminal.ParentNode, inputTerminal);
                    }
                    else
                    {
                        // Only wires and tunnels carry adaptable terminals, so any other owner
                        // reaching this point gets an unexpected-direction message.
                        NodeSemanticUserMessagesHelper.GetSemanticUserMessages(inputTerminal.ParentNode, DirectionVerifier.CallingSemanticAnalyzer)
                            .AddMessage(CommonNodeUserMessages.UnexpectedDirectionProblem);
                    }
                }
                else if (DirectionVerifier.GetAdaptableTerminalDirection(inputTerminal) || inputTerminal.Direction == directionToBe || 
                    !Terminal.IsInput(inputTerminal) || !DirectionVerifier.GetAdaptableTerminalDirection(inputTerminal.ConnectedTerminal))
                {
                    //Ignore the message.
                    //The message informs that the direction of an adaptable terminal has entered propagation on both sides and a propagation that was already elaborated
                    //was surrounded by propagations that wanted to give a direction to that adaptable terminal. 
                }
                else
                {
                    inputTerminal.ConnectedTerminal.Direction = Terminal.InvertDirection(inputTerminal.Direction);
                }
            }

            /// <summary>
            /// Direction coming from a wire or tunnel into one of its own terminals. Conflict
            /// always overwrites, but any other value only fills an Adaptable terminal. The new
            /// value is then pushed across the terminal's connection.
            /// </summary>
            public void PropagateDirectionFromOwner(Terminal terminal, Direction directionToBe)
            {
                //propagate direction info within a DFIR terminal
                if (terminal.Direction == Direction.Unknown || directionToBe == Direction.Conflict)
                {
                    terminal.Direction = directionToBe;
                    PropagateDirectionToConnection(terminal);
                }

            }

            /// <summary>
            /// Outer terminal 0 defines the tunnel's direction. Inner terminals must carry the
            /// inverse, so a Source on the outside pairs with Sink on the inside.
            /// </summary>
            public void PropagateDirectionFromTunnel(Tunnel tunnel, Terminal callingTerminal)
            {
                //if the call comes from a outside terminal
                bool isOutput = callingTerminal == tunnel.GetOuterTerminal(0);
                Direction callingTerminalDirection = callingTerminal.Direction; //Direction that has the calling terminal

                Direction tunnelDirection = tunnel.Direction; //Direction that has the tunnel

                // Already consistent with the tunnel, so stop here. This return is what ends the
                // mutual recursion between tunnel and connection propagation.
                if ((isOutput && tunnelDirection == callingTerminalDirection) || (!isOutput && tunnelDirection == Terminal.InvertDirection(callingTerminalDirection)))
                {
                    return;
                }
                else
                {
                    // The first direction to arrive decides an Adaptable tunnel. Any later,
                    // different direction turns it into Conflict.
                    if (tunnelDirection == Direction.Unknown)//case: It accepts the direction if it is not adaptable
                    {
                        tunnelDirection = isOutput ? callingTerminalDirection : Terminal.InvertDirection(callingTerminalDirection);
                        tunnel.SetDirection(tunnelDirection);
                    }
                    else
                    {
                        //case: the tunnel direction becomes Conflict
                        tunnel.SetDirection(Direction.Conflict);
                        tunnelDirection = Direction.Conflict;
                        // The calling terminal gets the conflict sent back across its own
                        // connection so the wire that caused it is marked too.
                        PropagateDirectionToConnection(callingTerminal);       //Echo the conflict
                    }


                    //case: a terminal on tunnel was set to Conflict
                    if (tunnelDirection == Direction.Conflict)
                    {
                        //Get the sibling tunnel that has the same owner diagram of tunnel but has opposite border location.
                        SiblingTunnel shouldBeConflictTunnel = tunnel as SiblingTunnel;
                        if (shouldBeConflictTunnel != null)
                        {
                            // A sibling tunnel on the opposite border shares the data path, so it
                            // is forced to Conflict as well.
                            MarkSiblingTunnelAsConflict(shouldBeConflictTunnel.Sibling);
                        }
                    }


                    //If the call comes from the inside terminal, Propagate the direction on the outside too.
                    if (!isOutput)
                    {
                        // When called from inside, the outside is updated first. If that update
                        // already changed the tunnel's direction (for example to Conflict), the
                        // deeper calls have handled the spread, so this one stops.
                        PropagateDirectionToConnection(tunnel.GetOuterTerminal(0));

                        if (tunnel.Direction != tunnelDirection)
                        {
                            return;
                        }
                    }

                    //Propagate the direction info in the other diagram inside the structure node
                    bool hasToBreak = false;
                    // Pushes the tunnel's direction into the terminals it owns in every
                    // subdiagram. It stops as soon as a nested call changes the tunnel's
                    // direction, so work based on an outdated direction is not finished.
                    foreach (Diagram diagram in tunnel.ParentStructure.Diagrams)
                    {
                        foreach (Terminal terminal in diagram.Terminals)
                        {
                            if (terminal.ParentNode == tunnel)
                            {
                                if (terminal != callingTerminal)
                                {
                                    PropagateDirectionToConnection(terminal);
                                }

                                if (tunnel.Direction != tunnelDirection)
                                {
                                    hasToBreak = true;
                                    break;
                                }
                            }
                        }
                        if (hasToBreak)
                        {
                            break;
                        }
                    }

                }

            }

            /// <summary>
            /// This method is used when there is a change in a tunnel node that can create a conflict in the sibling tunnel node.
            /// </summary>
            /// <param name="shouldBeConflictTunnel"></param>
            [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
            private void MarkSiblingTunnelAsConflict(SiblingTunnel shouldBeConflictTunnel)
            {
                // Unlike other paths, this writes Conflict straight onto the connected terminals
                // and does not propagate further from them.
                shouldBeConflictTunnel.SetDirection(Direction.Conflict);
                foreach (Terminal terminal in shouldBeConflictTunnel.Terminals)
                {
                    //Propagate the direction changes outside the terminals
                    if(terminal.IsConnected)
                    {
                        terminal.ConnectedTerminal.Direction = Direction.Conflict;

                    }
                }
            }

            /// <summary>
            /// The wire's stored direction records the direction of the first terminal that reached
            /// it. Example: a node output Source sets the wire terminal to Sink, so the wire
            /// becomes Sink and every other terminal is offered Source.
            /// </summary>
            public void PropagateDirectionFromWire(Wire wire, Terminal callingTerminal)
            {
                //If it receives a source, propagates to all the outer terminals.
                //If it receives a sink, propagate.
                //Propagate direction
                Direction callingDirection = callingTerminal.Direction;
                Direction wireDirection = DirectionVerifier.GetNodeDirection(wire);

                // A conflicting wire absorbs further propagation, which keeps conflicts from
                // looping through it.
                if (wireDirection == Direction.Conflict)
                {
                    //stop the calculation of direction.
                    return;
                }
                else if (wireDirection == Direction.Unknown)
                {
                    DirectionVerifier.SetNodeDirection(wire, callingDirection);
                }
                else 
                {
                    //The wire has a direction
                    if (callingDirection == Direction.Conflict)
                    {
                        //Stop the propagation of a conflicting direction
                        return;
                    }

                    //Propagate the conflict to the terminals that are connected to tunnels.
                    foreach (Terminal terminal in wire.Terminals)
                    {
                        if (Terminal.IsInput(terminal) || terminal.Direction == Direction.NoDirection)
                        {
                            if (terminal.IsConnected && (terminal.ConnectedTerminal.ParentNode is Tunnel))
                            {
                                PropagateDirectionFromOwner(terminal, Direction.Conflict);
                            }
                        }
                    }

                    return;
                }

                //Case valid direction
                //Propagate the direction in the inverse side.
                foreach (Terminal terminal in wire.Terminals)
                {
                    if (terminal != callingTerminal)
                    {
                        PropagateDirectionFromOwner(terminal, Terminal.InvertDirection(callingDirection));
                    }
                }
            }

            /// <summary>
            /// Only Source, Conflict and InvalidDirectionSource are pushed across a connection.
            /// Sinks never drive their neighbour.
            /// </summary>
            public void PropagateDirectionToConnection(Terminal outputTerminal)
            {
                //if the direction info is source, conflict or invalid source, propagate direction info outside the terminal.
                if (outputTerminal.IsConnected &&
                    (outputTerminal.Direction == Direction.Conflict ||
                    outputTerminal.Direction == Direction.Output ||
                    outputTerminal.Direction == Direction.NoDirection))
                {
                    PropagateDirectionFromConnection(outputTerminal.ConnectedTerminal,
                    Terminal.InvertDirection(outputTerminal.Direction));
                }
            }
            protected override void VisitDiagram(Diagram diagram)
            {
                foreach (Node node in diagram.Nodes)
                {
                    node.AcceptVisitor(this);
                }
            }

            /// <summary>
            /// Every node's terminals are pushed outward once. This seeds the propagation from the
            /// fixed directions of ordinary nodes.
            /// </summary>
            protected override void VisitNode(Node node)
            {
                foreach (Terminal terminal in node.Terminals)
                {
                    PropagateDirectionToConnection(terminal);
                }
            }

            protected override void VisitStructure(Structure structure)
            {
                foreach (BorderNode node in structure.BorderNodes)
                {
                    node.AcceptVisitor(this);
                }
                foreach (Diagram diagram in structure.Diagrams)
                {
                    diagram.AcceptVisitor(this);
                }
            }


            /// <summary>
            /// Tunnels and wires are empty here. They are reached only through propagation from
            /// their connections, never on their own.
            /// </summary>
            protected override void VisitTunnel(Tunnel tunnel)
            {
            }

            /// <summary>
            /// See VisitTunnel. Visiting a wire directly would have no fixed direction to start
            /// from.
            /// </summary>
            protected override void VisitWire(Wire wire)
            {
            }
        }

        private class CheckDirectionVisitor : NodeVisitor
        {
            public CheckDirectionVisitor(DirectionVerifyingVisitor directionVerifier)
            {
                DirectionVerifier = directionVerifier;
            }

            public DirectionVerifyingVisitor DirectionVerifier { get; private set; }

            protected override void VisitDiagram(Diagram diagram)
            {
                foreach (Node node in diagram.Nodes)
                {
                    node.AcceptVisitor(this);
                }
            }

            /// <summary>
            /// Node: General rule: if a node is still Adaptable or Conflict, it was not possible to figure out one of its directions.
            /// But the cases of tunnels and wires are another.  
            /// 
            /// </summary>
            /// <param name="node"></param>
            protected override void VisitNode(Node node)
            {
                // One Adaptable or Conflict terminal is enough to report the node, and only one
                // message is added however many terminals are affected.
                bool hasNoDirections = false;

                foreach (Terminal terminal in node.Terminals)
                {
                    hasNoDirections = hasNoDirections || (terminal.Direction == Direction.Unknown || terminal.Direction == Direction.Conflict);
                }

                if (hasNoDirections)
                {
                    //if one of the terminals still has non-specified direction, add a semantic user message.
                    NodeSemanticUserMessagesHelper.GetSemanticUserMessages(node, DirectionVerifier.CallingSemanticAnalyzer)
                        .AddMessage(CommonNodeUserMessages.UnexpectedDirectionProblem);
                }
            }

            /// <summary>
            /// We can expect that tunnels can have conflicting terminals to make sure the wires will have enough information to propagate.
            /// </summary>
            /// <param name="structure"></param>
            protected override void VisitStructure(Structure structure)
            {
                foreach (BorderNode node in structure.BorderNodes)
                {
                    node.AcceptVisitor(this);
                }
                foreach (Diagram diagram in structure.Diagrams)
                {
                    diagram.AcceptVisitor(this);
                }
            }

            /// <summary>
            /// CheckDirection:Search for tunnels with mixed sources.
            /// </summary>
            /// <param name="tunnel"></param>
            protected override void VisitTunnel(Tunnel tunnel)
            {
                SemanticUserMessageCollection semanticMessages = NodeSemanticUserMessagesHelper.GetSemanticUserMessages(tunnel, DirectionVerifier.CallingSemanticAnalyzer);

                // No direction ever reached the tunnel.
                if (tunnel.Direction == Direction.Unknown)
                {
                    //"Tunnel has no source."
                    semanticMessages.AddMessage(TunnelSpecificUserMessages.NoSource);
                }
                else if (tunnel.Direction == Direction.Conflict || tunnel.Direction != tunnel.GetOuterTerminal(0).Direction)
                {
                    //"Tunnel has mixed or conflicting sources."
                    semanticMessages.AddMessage(TunnelSpecificUserMessages.TooManySources);
                }
                else
                {
                    //Check pairs of opposing direction in the structure. If it exists, the structure has such a bad direction.
                    Direction oppositeDirection = Terminal.InvertDirection(tunnel.Direction);
                    // All inner terminals must be the inverse of the tunnel's direction. The first
                    // one that is not yields a single message.
                    bool errorFound = false;

                    foreach (Diagram diagram in tunnel.ParentStructure.Diagrams)
                    {
                        foreach (Terminal terminal in diagram.Terminals)
                        {
                            if (terminal.ParentNode == tunnel && terminal.Direction != oppositeDirection)
                            {
                                errorFound = true;
                                break;
                            }
                        }

                        if (errorFound)
                        {
                            //"Tunnel has mixed or conflicting sources."
                            semanticMessages.AddMessage(TunnelSpecificUserMessages.TooManySources);
                            break;
                        }
                    }
                }
            }

            protected override void VisitWire(Wire wire)
            {

                //Flags to set messages
                bool hasLooseEnds = false;
                int numberOfAdaptableWireTerminals = 0;
                int numberOfConflictingWireTerminals = 0;
                int numberOfWireTerminalSources = 0;
                int numberOfWireTerminalSinks = 0;
                int numberOfInvalidSources = 0;

                //count the number of sources, sinks, and conflicts
                foreach (Terminal terminal in wire.Terminals)
                {
                    // A terminal with no connection counts as an open end.
                    if (terminal.ConnectedTerminal == null)
                    {
                        hasLooseEnds = true;
                    }

                    switch (terminal.Direction)
                    {
                        case Direction.Conflict:
                            numberOfConflictingWireTerminals++;
                            break;
                        case Direction.NoDirection:
                            numberOfInvalidSources++;
                            break;
                        case Direction.Input:
                            numberOfWireTerminalSinks++;
                            break;
                        case Direction.Output:
                            numberOfWireTerminalSources++;
                            break;
                        case Direction.Unknown:
                        // Unknown directions are counted as Adaptable.
                        default:
                            numberOfAdaptableWireTerminals++;
                            break;
                    }
                }
                #region Set Semantic Messages
                SemanticUserMessageCollection semanticMessages = NodeSemanticUserMessagesHelper.GetSemanticUserMessages(wire, DirectionVerifier.CallingSemanticAnalyzer);
                
                // A wire can get two LooseEnds messages, one for an unconnected terminal and one
                // for having fewer than two terminals.
                if (hasLooseEnds)
                {
                    semanticMessages.AddMessage(WireSpecificUserMessages.LooseEnds); //"Wire has open end."
                }
                //Vi.plugins.test/Wires/2-Valid/MixedDirections.vi Requires a wire with less than 2 terminals to have a mess of direction info.
                if (wire.Terminals.Count < 2)
                {
                    semanticMessages.AddMessage(WireSpecificUserMessages.LooseEnds); //"Wire has open end."
                }
                else if (numberOfAdaptableWireTerminals > 0 && numberOfConflictingWireTerminals == 0)
                {
                    semanticMessages.AddMessage(WireSpecificUserMessages.NoSource); //"Wire has no source."
                }
                else if (numberOfInvalidSources > 0)
                {
                    semanticMessages.AddMessage(WireSpecificUserMessages.NoSource); //"Wire has no source."
                }
                else if (numberOfConflictingWireTerminals > 0)
                {
                    semanticMessages.AddMessage(WireSpecificUserMessages.DirectionConflictError); //"Wire type is incompatible with terminal."
                }
                else if (numberOfWireTerminalSinks == 0)
                {
                    semanticMessages.AddMessage(WireSpecificUserMessages.NoSource); //"Wire has no source."
                }
                else if (numberOfWireTerminalSinks > 1)
                {
                    semanticMessages.AddMessage(WireSpecificUserMessages.TooManySources); //"Wire has too many sources."
                }

                
                #endregion

                #region Reorder Terminals
                // Moves terminals of one chosen direction to the front of the wire. The priority
                // is Sink, then InvalidDirectionSource, then Conflict. A wire with none of these
                // is left unchanged.
                int terminalIndex = 0;
                Direction terminalDirection = Direction.Unknown;

                //move all terminals of the chosen direction to the top of the wire
                if (numberOfWireTerminalSinks > 0)
                {
                    terminalDirection = Direction.Input;
                }
                else if (numberOfInvalidSources > 0)
                {
                    terminalDirection = Direction.NoDirection;
                }
                else if (numberOfConflictingWireTerminals > 0)
                {
                    terminalDirection = Direction.Conflict;
                }

                if (terminalDirection != Direction.Unknown)
                {
                    // The swaps are done on a copy while the original order is read. Example:
                    // Source, Sink, Source, Sink becomes Sink, Sink, Source, Source after swaps
                    // (0,1) and (1,3). The chosen terminals keep their relative order.
                    List<Terminal> wireTerminals = new List<Terminal>(wire.Terminals);

                    int outputTerminalCount = 0;

                    for (int i = 0; i < wire.Terminals.Count; ++i)
                    {
                        if (wire.Terminals[i].Direction == terminalDirection)
                        {
                            if (i != (outputTerminalCount++))
                            {
                                DirectionVerifyingVisitor.SwapTerminals(wireTerminals, outputTerminalCount - 1, i);
                            }
                        }
                    }

                    wire.ReorderTerminals(wireTerminals);
                }
                #endregion
            }
        }
        #endregion
    }
}
