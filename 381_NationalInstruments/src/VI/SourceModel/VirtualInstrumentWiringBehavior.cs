using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// The export contract name is the key other parts of the composition use to import this
    /// behavior, so renaming it detaches the behavior from its consumers.
    /// </summary>
    [Export("VirtualInstrumentManhattanWiringBehavior", typeof(IWiringBehavior))]
    public class VirtualInstrumentWiringBehavior : ManhattanWiringBehavior
    {
        public VirtualInstrumentWiringBehavior()
        {
            this.SupportedRoutingAlgorithms.Add("VirtualInstrumentManhattanRoutingAlgorithm");
        }

        /// <summary>
        /// Sets the tunnel's directions from one wired terminal, then its indexing and data types.
        /// Before the type is read, it may first configure one unconfigured tunnel at the far end
        /// of a two-terminal void wire, recursing once per tunnel in such a chain.
        /// </summary>
        private void ConfigureTunnel(BorderNode tunnel, BorderNodeTerminal wiredTerminalDeterminingDirection, Direction itsDirection, ref bool? indexingForcedForAll)
        {
            // TryGetConnectedWireTerminal() is already checked in UpdateTunnelType()
            WireTerminal connectedWireTerminal = wiredTerminalDeterminingDirection.ConnectedWireTerminal;
            Wire connectedWire = connectedWireTerminal.Wire;
            var connectedWireType = GetWireDataType(connectedWire);
            // Directions must be set before ShouldTunnelBeIndexing runs, because that method reads
            // the wired terminal's direction and returns false while it is still Unknown.
            SetTunnelDirectionsFromWiredTerminalDirection(tunnel, wiredTerminalDeterminingDirection, itsDirection);

            // Special case for tunnels that aren't wired to anything (or only a constant) inside a loop and which have a tunnel ahead of them.
            if (connectedWireType.IsVoid() && connectedWire.Terminals.HasExactly(2))
            {
                var otherWireTerminal = connectedWire.WireTerminals.First(wt => wt != connectedWireTerminal);
                // If the item is wired to a tunnel, and is wired to the other end of the wire, and that tunnel is not configured yet, configure that tunnel first.
                // This prevents the tunnel from being incorrectly configured as indexing, and more importantly, the wire.DataType throwing an exception.
                Tunnel potentiallyWiredTunnelAhead = otherWireTerminal.ConnectedTerminal.Owner as Tunnel;
                // An Unknown direction on the far wire terminal means the tunnel ahead has not
                // been configured yet; if it had been, its type would already be set and no
                // recursion would be needed.
                if (potentiallyWiredTunnelAhead != null && otherWireTerminal.Direction == Direction.Unknown)
                {
                    // First throws if the tunnel ahead has no connected opposite terminal, so the
                    // caller relies on that tunnel being wired on its other side.
                    BorderNodeTerminal tunnelAheadWiredTerminal = potentiallyWiredTunnelAhead.GetOppositePrimaryTerminals(otherWireTerminal.ConnectedTerminal as BorderNodeTerminal)
                        .First(t => t.ConnectedTerminal != null);
                    ConfigureTunnel(potentiallyWiredTunnelAhead, tunnelAheadWiredTerminal, itsDirection, ref indexingForcedForAll);
                    // Check the datatype, since now we are configured properly.
                    connectedWireType = otherWireTerminal.DataType;
                }
            }
            // indexingForcedForAll is passed by reference so that a non-indexable sink found here
            // is carried over to every later tunnel in the same pass.
            var isIndexingTunnel = this.ShouldTunnelBeIndexing(tunnel, wiredTerminalDeterminingDirection, connectedWireType, ref indexingForcedForAll);
            SetTunnelDataTypes(tunnel, isIndexingTunnel, connectedWireType, wiredTerminalDeterminingDirection);
        }

        /// <summary>
        /// Clears all tunnels, configures them once, and, if any tunnel fixed indexingForcedForAll,
        /// resets all of them and configures them again under that one setting.
        /// </summary>
        public override void ConfigureTunnels(IEnumerable<BorderNode> tunnels)
        {
            foreach (var tunnel in tunnels)
            {
                // Every tunnel is cleared first because the per-tunnel ConfigureTunnel returns
                // early for any tunnel whose first terminal already has a direction.
                UnConfigureTunnel(tunnel);
            }

            //First, we don't know if we should force indexing on all tunnels, so we pass the tunnels once gathering info
            bool? indexingForcedForAll = null;
            foreach (var tunnel in tunnels)
            {
                // If it's unwired, we don't do anything, it'll default to the proper thing
                ConfigureTunnel(tunnel, ref indexingForcedForAll);
            }

            // if we have a non-null value, we have an indexing tunnel, and need to invalidate the ones we already set to avoid issues
            // updating the graph that can't be fixed with other events.
            if (indexingForcedForAll != null)
            {
                foreach (var tunnel in tunnels)
                {
                    // Types are reset to void before the second pass so that GetWireDataType does
                    // not pick up a stale array type from the first pass.
                    SetTunnelDataTypes(tunnel, PFTypes.Void);
                    UnConfigureTunnel(tunnel);
                }
                foreach (var tunnel in tunnels)
                {
                    ConfigureTunnel(tunnel, ref indexingForcedForAll);
                }
            }
        }

        /// <summary>
        /// Only the first terminal's direction is checked, so all of a tunnel's terminals are
        /// assumed to be configured or cleared together.
        /// </summary>
        private static void UnConfigureTunnel(BorderNode tunnel)
        {
            if (tunnel.Terminals.ElementAt(0).Direction != Direction.Unknown)
            {
                // unconfigure the tunnel
                foreach (Terminal terminal in tunnel.Terminals)
                {
                    terminal.Direction = Direction.Unknown;
                }
                var loopTunnel = tunnel as LoopTunnel;
                if(loopTunnel != null)
                {
                    loopTunnel.AutoIndex = false;
                }
            }
        }

        /// <summary>
        /// Prefers a connected terminal whose wire leads to an Output source, and only falls back
        /// to the first one leading to an Input. A tunnel with neither is left unconfigured and
        /// keeps its default.
        /// </summary>
        private void ConfigureTunnel(BorderNode tunnel, ref bool? indexingForcedForAll)
        {
            if (tunnel.Terminals.ElementAt(0).Direction != Direction.Unknown)
            {
                return; // this tunnel is already configured, we don't need to reconfigure it.
            }

            BorderNodeTerminal potentialInputLogical = null;

            foreach (BorderNodeTerminal subDiagramTerminal in tunnel.BorderNodeTerminals
                .Where(t => t.Connected))
            {
                // A fresh visited list is used for each terminal, so one terminal's walk does not
                // hide tunnels from the next.
                Terminal ultimateWiredSource = FindUltimateWiredSource(subDiagramTerminal, new List<Tunnel>());
                if (ultimateWiredSource != null)
                {
                    if (ultimateWiredSource.Direction == Direction.Output) // found an output source, add that as input and finish configuring
                    {
                        ConfigureTunnel(tunnel, subDiagramTerminal, Direction.Output, ref indexingForcedForAll);
                        return;
                    }

                    // found a logical input. We don't add this as the direction yet, since we could still see an output source.
                    if (potentialInputLogical is null && ultimateWiredSource.Direction == Direction.Input)
                    {
                        potentialInputLogical = subDiagramTerminal;
                    }
                }
            }
            if (potentialInputLogical != null)
            {
                ConfigureTunnel(tunnel, potentialInputLogical, Direction.Input, ref indexingForcedForAll);
            }
        }

        public override void ConfigureWires(IEnumerable<Wire> wires)
        {
        }

        /// <summary>
        /// Gets the data type of the wire. Unlike the wire data type property, which only 
        /// checks the first terminal for its DataType property, and tunneling which have their
        /// own data type property, this method returns the first non void and non unset DataType
        /// it can find on the wire.
        /// </summary>
        private static ValriTor GetWireDataType(Wire wire)
        {
            // wire.DataType looks only at the first terminal, so it can be void even when another
            // terminal has a real type.
            ValriTor type = wire.DataType;
            if (type.IsVoid())
            {
                var firstNonVoidTerminalType = wire.WireTerminals.FirstOrDefault(t => !t.DataType.IsVoid() &&
                    !t.DataType.IsUnset() && t.Direction != Direction.Unknown);
                if (firstNonVoidTerminalType != null)
                {
                    type = firstNonVoidTerminalType.DataType;
                }
            }
            return type;
        }

        /// <summary>
        /// The outer terminal and the inner terminals get different types; on an indexing tunnel
        /// one side is an array of one more dimension.
        /// </summary>
        private static void SetTunnelDataTypes(BorderNode tunnel, ValriTor innerTerminalType, ValriTor outerTerminalType)
        {
            tunnel.PrimaryOuterTerminal.DataType = outerTerminalType;
            foreach (var innerTerminal in tunnel.PrimaryInnerTerminals)
            {
                innerTerminal.DataType = innerTerminalType;
            }
        }

        private static void SetTunnelDataTypes(BorderNode tunnel, ValriTor type)
        {
            foreach (var terminal in tunnel.Terminals)
            {
                terminal.DataType = type;
            }
        }

        /// <summary>
        /// In most cases, this just returns the wired terminal's connected terminal. However, if the wiredterminal is
        /// a sub-diagram terminal of another tunnel, it checks to see if something is wired to the opposite terminal to 
        /// determine a terminal to put on the wired terminal.
        /// </summary>
        private static WireTerminal FindUltimateWiredSource(BorderNodeTerminal wiredterminal, List<Tunnel> visitedTunnels)
        {
            // Recording the tunnel before recursing stops the walk from circling back through
            // tunnels that wire to each other.
            visitedTunnels.Add(wiredterminal.BorderNode as Tunnel);
            Wire connectedWire = wiredterminal.ConnectedWireTerminal.Wire;
            // It's not a reference type, so it's not null, and it can't be a terminal, we covered that case.
            int wireCount = connectedWire.WireTerminals.Count();
            // A wire with a single terminal has no other end to give a direction, so the source is
            // left unknown.
            if (wireCount == 1)
            {
                return null;
            }

            // Middle Case: we're wired normally, just return the other terminal.
            if (wireCount == 2)
            {
                // Find the other wire terminal
                WireTerminal otherWireTerminal = connectedWire.WireTerminals.ElementAt(0);
                // if the element is wired to the proper wirt terminal, we know the other one exists
                if (otherWireTerminal == wiredterminal.ConnectedWireTerminal)
                {
                    otherWireTerminal = connectedWire.WireTerminals.ElementAt(1);
                }
                // A far end that already has a direction is taken as the answer; Unknown means it
                // may be another tunnel that has to be passed through.
                if (otherWireTerminal.Direction == Direction.Output || otherWireTerminal.Direction == Direction.Input)
                {
                    return otherWireTerminal;
                }
                else
                {
                    // special case: The opposite terminal is a subdiagram terminal. We may need to go through this.
                    var opposite = otherWireTerminal.ConnectedTerminal as BorderNodeTerminal;
                    if (opposite != null)
                    {
                        // check if it connected to something. if not, we don't know the direction yet.
                        var potentialNull = opposite.BorderNode.GetOppositePrimaryTerminals(opposite).FirstOrDefault(t => t.Connected);
                        // Only the first connected opposite terminal is followed, and a tunnel
                        // that was already visited ends the walk with null.
                        if (potentialNull != null && !visitedTunnels.Contains(potentialNull.BorderNode as Tunnel))
                        {
                            return FindUltimateWiredSource(potentialNull, visitedTunnels);
                        }
                        else
                        {
                            return null;
                        }

                    }
                    return null;
                }
            }

            // General Case: 3 or more:
            // First, we look for one direction that is not unknown. if we find an Output Direction, we return that.
            // Second, if we find an input, we keep looking. If we exhaust the wire, then we return the input we found.
            WireTerminal outputTerminal = null;
            WireTerminal inputTerminal = null;
            // The whole wire is scanned; the last Output or Input seen wins, and any Output takes
            // priority over every Input.
            foreach (WireTerminal wiredTerminal in connectedWire.WireTerminals)
            {
                if (wiredTerminal.Direction == Direction.Output)
                {
                    outputTerminal = wiredTerminal;
                }
                else if (wiredTerminal.Direction == Direction.Input)
                {
                    inputTerminal = wiredTerminal;
                }
            }
            if (outputTerminal != null) return outputTerminal;
            if (inputTerminal != null) return inputTerminal;
            return null;
        }


        private static void SetTunnelDirectionsFromWiredTerminalDirection(BorderNode tunnel,
            BorderNodeTerminal wiredTerminal, Direction wiredTerminalDirection)
        {
            wiredTerminal.Direction = wiredTerminalDirection;
            var wiredTerminalRole = wiredTerminal.Role;

            //Update whatever the wired terminal is for role
            if (wiredTerminalRole == BorderNodeTerminalRole.Logical) // logical
            {
                // The outer terminal always takes the opposite of a logical terminal's direction,
                // so data that flows in on one side flows out on the other.
                tunnel.PrimaryOuterTerminal.Direction = Terminal.GetOppositeDirection(wiredTerminalDirection);
            }
            if (wiredTerminalRole == BorderNodeTerminalRole.Logical ||
                wiredTerminalRole == BorderNodeTerminalRole.SubDiagram)
            {
                // Inner terminals copy a logical terminal's direction but take the reverse of a
                // subdiagram terminal's direction.
                Direction otherRoleDirection = wiredTerminalRole == BorderNodeTerminalRole.Logical ? wiredTerminalDirection : Terminal.GetOppositeDirection(wiredTerminalDirection);
                foreach (var innerTerminal in tunnel.PrimaryInnerTerminals)
                {
                    innerTerminal.Direction = otherRoleDirection;
                }
            }
            if (wiredTerminalRole == BorderNodeTerminalRole.AlternateConnector)
            {
                Direction otherRoleDirection = Terminal.GetOppositeDirection(wiredTerminalDirection);
                foreach (BorderNodeTerminal terminal in tunnel.GetOppositePrimaryTerminals(wiredTerminal))
                {
                    terminal.Direction = otherRoleDirection;
                }
            }
        }

        /// <summary>
        /// Returns whether the tunnel should auto-index. Tunnels that are not loop tunnels never
        /// index, and a structure that is not IsIndexingAndAccumulatingStructure never does either.
        /// </summary>
        private bool ShouldTunnelBeIndexing(BorderNode tunnel, BorderNodeTerminal wiredTerminal, ValriTor connectedWireDataType, ref bool? indexingForcedForAll)
        {
            Direction wiredTerminalDirection = wiredTerminal.Direction;
            LoopTunnel loopTunnel = tunnel as LoopTunnel;
            bool structureIndexingAndAccumulating = tunnel.Structure.IsIndexingAndAccumulatingStructure;

            if (wiredTerminalDirection == Direction.Unknown || loopTunnel == null)
            {
                return false; // we didn't connect to the logical, this shouldn't happen, or we're not in a loop structure.
            }

            if (indexingForcedForAll != null)
            {
                // Once a value has been forced, it decides the result outright, and the wire type
                // is not looked at.
                loopTunnel.AutoIndex = indexingForcedForAll.Value && structureIndexingAndAccumulating;
                return loopTunnel.AutoIndex; 
            }

            BorderNodeTerminal primaryOuter = tunnel.PrimaryOuterTerminal;
            bool isWiredToPrimaryOuter = wiredTerminal == primaryOuter;
            //The first check is if the wired terminal is an input, and we are checking for all output indexables.
            //The second is if the wired terminal is the primary outter, and it's an output. ie we attempt to read the tunnel
            //in the diagram. We only have to check the primary outter for the other side indexables.
            bool shouldCheckForInputSinkIndexables =
                (!isWiredToPrimaryOuter && wiredTerminalDirection == Direction.Output) ||
                (isWiredToPrimaryOuter && wiredTerminalDirection == Direction.Input);

            //If there isn't any indexable sinks, and shouldCheckForInputSinkIndexable is false, we might need to cancel all of this.
            if (shouldCheckForInputSinkIndexables && !HasAnyIndexableSinks(primaryOuter, ref indexingForcedForAll))
            {
                return false;
            }

            //This last check takes care of the case that there is an input indexable, which means we should index (and
            //therefore accumulate) if that source originated from the primary outter and is not a constant
            bool shouldCheckForOutterSourceIndexable = !shouldCheckForInputSinkIndexables && isWiredToPrimaryOuter;

            // A tunnel fed from outside indexes only when the incoming wire is already an array;
            // every other accepted case indexes whatever the type.
            return (shouldCheckForOutterSourceIndexable ? IsIndexableType(connectedWireDataType) : true) && structureIndexingAndAccumulating;
        }

        private bool HasAnyIndexableSinks(BorderNodeTerminal primaryOuter,
            ref bool? indexingForcedForAll)
        {
            // A primary outer terminal with no wire counts as indexable, so a tunnel connected to
            // nothing does not block indexing.
            bool hasAnyIndexableSinks = true;
            // This should only happen in unit tests, if there's a tunnel not connected to anything.
            // In a normal diagram, for lexical, all output tunnels that are not constants must at
            // least have one output table.
            if (primaryOuter != null && primaryOuter.ConnectedWireTerminal != null &&
                primaryOuter.ConnectedWireTerminal.Wire != null)
            {
                foreach (WireTerminal sinkCandidate in primaryOuter.ConnectedWireTerminal.Wire.WireTerminals)
                {
                    var connectedTerminal = sinkCandidate.ConnectedTerminal;
                    if (connectedTerminal != null && connectedTerminal != primaryOuter)
                    {
                        // We can't just check if the terminal is indexable, we have to check for 
                        // logical terminals as well (which have a datatype of void)
                        var connectedTunnel = connectedTerminal as BorderNodeTerminal;
                        hasAnyIndexableSinks = IsIndexableType(connectedTerminal.DataType) ||
                            (connectedTunnel != null && (connectedTunnel.Role ==
                                BorderNodeTerminalRole.Logical || (connectedTunnel.Role ==
                                    BorderNodeTerminalRole.SubDiagram && primaryOuter.BorderNode.Structure
                                    .IsIndexingAndAccumulatingStructure)));
                        if (hasAnyIndexableSinks)
                        {
                            break;
                        }
                        // if it's not indexable and unwired, then we failed to index.
                        else if (!IsIndexableType(connectedTerminal.DataType) && connectedTunnel == null
                            && connectedTerminal.Direction == Direction.Output)
                        {
                            // A non-tunnel, non-array sink that drives Output turns indexing off
                            // for every tunnel in this ConfigureTunnels call, not only for this
                            // one.
                            indexingForcedForAll = false;
                            return false;
                        }
                    }
                }
            }
            return hasAnyIndexableSinks;
                
        }

        private bool IsIndexableType(ValriTor typeToIndex)
        {
            // Anyone can make arrays of void, so there doesn't seem to be any issue where we check for a void
            // primitive. We would need to use map backed, or specially create an operation that would use more
            // codegen.
            return typeToIndex.IsArray();
        }

        private void SetTunnelDataTypes(BorderNode tunnel, bool isIndexingTunnel, ValriTor connectedWireDataType,
            BorderNodeTerminal wiredTerminal)
        {
            if (!isIndexingTunnel)
            {
                SetTunnelDataTypes(tunnel, connectedWireDataType);
            }
            else
            {
                ((LoopTunnel)tunnel).AutoIndex = true;

                ValriTor outterTerminalType = connectedWireDataType;
                ValriTor indexedTerminalType = connectedWireDataType;
                if (wiredTerminal == tunnel.PrimaryOuterTerminal)
                {
                    // A scalar arriving from outside is promoted to a 1D array so that indexing it
                    // still gives the scalar type; for example, int becomes int[] outside and int
                    // inside.
                    if (!connectedWireDataType.IsArray())
                    {
                        // For the moment, we'll presume that this type
                        // was not a structure, and since we've checked
                        // that all sinks on the output have been indexable.
                        connectedWireDataType = connectedWireDataType.MakeArray();
                        indexedTerminalType = connectedWireDataType;
                    }
                    outterTerminalType = IndexDataType(connectedWireDataType);
                }
                else if (connectedWireDataType.IsArray())
                {
                    // An array built up from inside gains one dimension; for example, a 2D double
                    // array wired inside gives a 3D array outside.
                    indexedTerminalType = PFTypes.GetElementTypeUsingEphemeral(connectedWireDataType).MakeArray(connectedWireDataType.GetRank() + 1);
                }
                else
                {
                    indexedTerminalType = connectedWireDataType.MakeArray();
                }
                SetTunnelDataTypes(tunnel, outterTerminalType, indexedTerminalType);
            }
        }

        private ValriTor IndexDataType(ValriTor typeToIndex)
        {
            // Drops one dimension; for example, a 3D double array becomes a 2D array and a 1D
            // array becomes the element type at rank 0.
            return PFTypes.GetElementTypeUsingEphemeral(typeToIndex).MakeArray(typeToIndex.GetRank() - 1);
        }
    }
}
