using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Wiring behavior for a Virtual Instrument.
    /// </summary>
    [Export("VirtualInstrumentManhattanWiringBehavior", typeof(IWiringBehavior)), PartCreationPolicy(CreationPolicy.Shared)]
    [BindsToModelDefinitionType("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
    [ExportMetadata("Order", "1")]
    [ExportProjectService("NationalInstruments.SourceModel.Modeling.IWiringBehavior")]
    public class VirtualInstrumentWiringBehavior : ManhattanWiringBehavior
    {
        /// <summary>
        /// Configures the tunnel.
        /// </summary>
        /// <param name="tunnel">The tunnel in question.</param>
        /// <param name="wiredTerminalDeterminingDirection">The wired terminal that determines direction
        /// and possibly datatype.</param>
        /// <param name="itsDirection">The direction.</param>
        private void ConfigureTunnel(
            Tunnel tunnel,
            BorderNodeTerminal wiredTerminalDeterminingDirection,
            Direction itsDirection)
        {
            // We will need the wire to determine how many wireterminals are connected to it.
            // It will dictate how well we can go about setting the datatype of the tunnel.
            Wire wire = wiredTerminalDeterminingDirection.ConnectedWireTerminal.Wire;

            // Check to see if the wire is void, and only has two connections.  Then
            // we must determine what the direction of the other tunnel is by looking
            // at the direction of its terminal and setting our own.  We will be chaining
            // ourselves forward through any item of this type.
            IDataType wireDataType = GetWireDataType(wire);
            // Directions are set before the datatype is traced, so the wired terminal already has
            // a direction when the chain below runs and the walk does not loop back through this
            // tunnel.
            SetTunnelDirectionsFromWiredTerminalDirection(tunnel, wiredTerminalDeterminingDirection, itsDirection);

            // If we are void and only have two connections, we need to chain on down the line and set our datatype.
            if (wireDataType == BuiltinDataType.Void && wire.Terminals.Count == 2)
            {
                // With exactly two terminals on the wire, the one that is not ours is the far end;
                // First is safe because the wire's other terminal is a different object.
                WireTerminal otherWireTerminal = wire.WireTerminals.Where(wt => wt != wiredTerminalDeterminingDirection.ConnectedWireTerminal).First();
                Tunnel otherTunnel = otherWireTerminal.ConnectedTerminal.Parent as Tunnel;
                // Only an unconfigured far tunnel is walked, which stops the recursion at tunnels
                // that already carry a direction.
                if (otherTunnel != null && otherWireTerminal.Direction == Direction.None)
                {
                    // we now need to configure this span all over again, except we only need to walk through tunnels.
                    BorderNodeTerminal tunnelWireTerminal = otherTunnel.GetOppositePrimaryTerminals((BorderNodeTerminal)otherWireTerminal.ConnectedTerminal).Where(t => t.ConnectedTerminal != null).First();
                    // The far tunnel gets the same direction, so a run of tunnels joined by void
                    // wires all takes one direction; after the walk its terminal's type is used
                    // for this tunnel.
                    ConfigureTunnel(otherTunnel, tunnelWireTerminal, itsDirection);

                    // yay, we are finally done.
                    wireDataType = otherWireTerminal.DataType;
                }
            }

            // Must determine is we are an indexing tunnel or not, which relies on iterrating the diagram a certain way.
            bool isIndexingTunnel = ShouldTunnelBeIndexing(tunnel, wiredTerminalDeterminingDirection, wireDataType);

            // set our types...
            SetTunnelDataTypes(tunnel, isIndexingTunnel, wireDataType, wiredTerminalDeterminingDirection);
        }

        /// <summary>
        /// Configures the tunnels.
        /// </summary>
        /// <param name="tunnels">The tunnels.</param>
        public override void ConfigureTunnels(IEnumerable<Tunnel> tunnels)
        {
            // we need to loop through all of the tunnels and either set their bordernodes to zero, and let wires configure us [if we
            // don't have any wires attached.]  We need two passes, because we need to know if we are indxeing or not at the start...
            // first sweep, whack all direction values to zero.
            foreach (Tunnel tunnel in tunnels)
                this.UnConfigureTunnel(tunnel);

            // second sweep, trace those wires.
            foreach (Tunnel tunnel in tunnels)
                this.ConfigureTunnel(tunnel);
            
        }

        /// <summary>
        /// Unconfigures the tunnel.
        /// </summary>
        /// <param name="tunnel">The tunnel.</param>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic",
            Justification = "TODO")]
        private void UnConfigureTunnel(Tunnel tunnel)
        {
            // Only the first terminal is checked; a tunnel whose first terminal is unspecified is
            // treated as already unconfigured and left as is.
            if (tunnel.Terminals[0].Direction != Direction.None)
            {
                foreach (Terminal terminal in tunnel.Terminals)
                    terminal.Direction = Direction.None;

                LoopTunnel loopTunnel = tunnel as LoopTunnel;

                // Auto-indexing is cleared with the directions so the second pass can decide it
                // again from the traced wire type.
                if (loopTunnel != null)
                    loopTunnel.AutoIndex = false;
            }
        }

        /// <summary>
        /// Configures the tunnel.
        /// </summary>
        /// <param name="tunnel">The tunnel.</param>
        private void ConfigureTunnel(Tunnel tunnel)
        {
            // Only configure the tunnel if directions are NOT matched up... that means we are currently unconfigured
            if (tunnel.Terminals[0].Direction != Direction.None)
                return;

            // We need to find the actual direction of the tunnel.  For this, we need to walk over all outer border node terminals.  If there
            // are more then one with a direction, if one is an input, we use it.  If one is output, we stop walking and set all of our values.
            // if we are unknown, we need to remember the terminal for later use.
            BorderNodeTerminal bestFitWireTerminal = null; // best guessed...

            // An Input source wins at once; otherwise the first connected terminal whose source is
            // Output is kept as a fallback, and terminals with no traced source are ignored.
            foreach (BorderNodeTerminal wiredterminal in tunnel.BorderNodeTerminals.Where(t => t.Connected))
            {
                // we need to find out the ACTUAL termnainl we are connect to here.  Me need to find the WIRE, and
                // look at all of the connections.  This is because some non indexing tunnels will immediately feed
                // into or out of other tunnels to, which are not set up to the same direction as us...
                Terminal firstWiredTerm = FindUltimateWiredSource(wiredterminal, new List<Tunnel>());
                // Null means the wire leads nowhere with a known direction, such as a dangling
                // wire or a loop of tunnels.
                if (firstWiredTerm != null)
                {
                    if (firstWiredTerm.Direction == Direction.Input)
                    {
                        // we are the ultimate guy, set up our tunnels and leave...
                        ConfigureTunnel(tunnel, wiredterminal, Direction.Input);
                        return;
                    }
                    else if (bestFitWireTerminal == null && firstWiredTerm.Direction == Direction.Output)
                    {
                        bestFitWireTerminal = wiredterminal;
                    }
                }
            }

            // we can only be here, if our direction needs to be output
            if (bestFitWireTerminal != null)
            {
                // darn maybe the wiring terminal is connected to just one terminal, its probably a tunnel that will connect to us, but we don't know its type...
                // set our tunnels up to be the direction...
                ConfigureTunnel(tunnel, bestFitWireTerminal, Direction.Output);
            }
        }

        /// <summary>
        /// Configures the wires.
        /// </summary>
        /// <param name="wires">The wires.</param>
        public override void ConfigureWires(IEnumerable<Wire> wires)
        {
            // no wires really need to be configured
        }

        /// <summary>
        /// Gets the type of the wire data.
        /// </summary>
        /// <param name="wire">The wire.</param>
        /// <returns>the data type</returns>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic",
            Justification = "TODO")]
        private IDataType GetWireDataType(Wire wire)
        {
            IDataType wireDataType = wire.DataType;
            if (wireDataType == BuiltinDataType.Void)
            {
                // A void wire borrows the type of the first terminal on it that has both a
                // non-void type and a direction; if none qualify the wire stays void.
                Terminal t = wire.WireTerminals.Where(wt => wt.DataType != BuiltinDataType.Void && wt.DataType != null && wt.Direction != Direction.None).FirstOrDefault();
                if (t != null)
                    wireDataType = t.DataType;
            }

            return wireDataType;
        }

        /// <summary>
        /// Sets the tunnel data types.
        /// </summary>
        /// <param name="tunnel">The tunnel.</param>
        /// <param name="innerTerminalType">Type of the inner terminal.</param>
        /// <param name="outerTerminalType">Type of the outer terminal.</param>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic",
            Justification = "TODO")]
        private void SetTunnelDataTypes(Tunnel tunnel,
                                       IDataType innerTerminalType,
                                       IDataType outerTerminalType)
        {
            tunnel.PrimaryOuterTerminal.DataType = outerTerminalType;
            foreach (Terminal t in tunnel.PrimaryInnerTerminals)
            {
                t.DataType = innerTerminalType;
            }
        }

        /// <summary>
        /// Sets the tunnel data types.
        /// </summary>
        /// <param name="tunnel">The tunnel.</param>
        /// <param name="type">The type.</param>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic",
            Justification = "TODO")]
        private void SetTunnelDataTypes(Tunnel tunnel,
                                       IDataType type)
        {
            foreach (Terminal t in tunnel.Terminals)
            {
                t.DataType = type;
            }
        }

        /// <summary>
        /// Finds the ultimate wired source.
        /// </summary>
        /// <param name="wiredterminal">The wiredterminal.</param>
        /// <param name="visitedTunnels">A list of tunnels that have already been visited. </param>
        /// <returns></returns>
        private WireTerminal FindUltimateWiredSource(BorderNodeTerminal wiredterminal, List<Tunnel> visitedTunnels)
        {
            // we want to follow the tunnel and find the wire coming into this thing...  if we are a junction, we are
            // okay, but if we have other walking to do on this tunnel, we need to do that, too...
            visitedTunnels.Add(wiredterminal.BorderNode as Tunnel);
            // Every terminal walked must be wired; ConnectedWireTerminal is used without a null
            // check.
            Wire w = wiredterminal.ConnectedWireTerminal.Wire;
            int wireTerms = w.WireTerminals.Count;
            // A wire with only this terminal has no other end to take a direction from.
            if (wireTerms == 1)
                return null; // we are by ourselves, so we have no source or sinkers...

            // find opposite wire terminal...
            if (wireTerms == 2)
            {
                WireTerminal wt = w.WireTerminals[0];
                if (wt == wiredterminal.ConnectedWireTerminal)
                    wt = w.WireTerminals[1];

                // A directed far end is the source; an unspecified one may be a tunnel, which is
                // walked through to its connected opposite terminal.
                if (wt.Direction == Direction.Input || wt.Direction == Direction.Output)
                {
                    return wt;
                }
                else
                {
                    // handle another tunnel..possibly.
                    BorderNodeTerminal bnt = wt.ConnectedTerminal as BorderNodeTerminal;
                    if (bnt != null)
                    {
                        // another tunnel...
                        BorderNodeTerminal bntOpposite = bnt.BorderNode.GetOppositePrimaryTerminals(bnt).Where(t => t.Connected).FirstOrDefault();
                        // The visited list stops endless recursion when tunnels are wired into a
                        // cycle.
                        if (bntOpposite != null && !visitedTunnels.Contains(bntOpposite.BorderNode as Tunnel))
                            return FindUltimateWiredSource(bntOpposite, visitedTunnels);
                        else
                            return null;
                    }
                    else
                        // nope, not a tunnel, assume good (this may be bad...)
                        return null;
                }
            }

            // With three or more terminals an Input terminal is preferred over an Output; if
            // several share a direction, the last one listed wins.
            WireTerminal wEdge0 = null, wEdge1 = null;
            foreach (WireTerminal wt in w.WireTerminals)
            {
                if (wt.Direction == Direction.Input)
                    wEdge0 = wt;
                else if (wt.Direction == Direction.Output)
                    wEdge1 = wt;
            }

            if (wEdge0 != null)
                return wEdge0;
            else if (wEdge1 != null)
                return wEdge1;
            else
                return null;
        }

        /// <summary>
        /// Sets the tunnel directions from wired terminal direction.
        /// </summary>
        /// <param name="tunnel">The tunnel.</param>
        /// <param name="wiredTerminal">The wired terminal.</param>
        /// <param name="wiredTerminalDirection">The wired terminal direction.</param>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic",
            Justification = "TODO")]
        private void SetTunnelDirectionsFromWiredTerminalDirection(BorderNode tunnel,
                                                                   BorderNodeTerminal wiredTerminal,
                                                                   Direction wiredTerminalDirection)
        {
            // first, set our original direction, so we don't trace back on ourselves...
            wiredTerminal.Direction = wiredTerminalDirection;
            BorderNodeTerminalRole wtRole = wiredTerminal.Role;

            // An outer wired terminal makes the primary outer terminal face the other way, because
            // it is the port the wire meets.
            if (wtRole == BorderNodeTerminalRole.Outer)
            {
                // set our opposite terminal direction...If we are an outer, we always inherit the direction of the wire, since we are a wire port...
                tunnel.PrimaryOuterTerminal.Direction = Terminal.GetOppositeDirection(wiredTerminalDirection);
            }

            if (wtRole == BorderNodeTerminalRole.Outer || wtRole == BorderNodeTerminalRole.Inner)
            {
                // a node port...we are either setting our internal ports all over again to match, or set all of our internals to the
                // opposite of our direction since we are outer.
                Direction otherTermDirection = (wtRole == BorderNodeTerminalRole.Outer) ? wiredTerminalDirection : Terminal.GetOppositeDirection(wiredTerminalDirection);
                foreach (BorderNodeTerminal intTerminal in tunnel.PrimaryInnerTerminals)
                {
                    intTerminal.Direction = otherTermDirection;
                }
            }
            else if (wtRole == BorderNodeTerminalRole.Side)
            {
                // can only be a shift register side...set our other side to the opposite...
                Direction oppositeDir = Terminal.GetOppositeDirection(wiredTerminalDirection);

                // A side terminal, as on a shift register, sets its opposite primary terminals to
                // the reverse direction.
                foreach (BorderNodeTerminal itDir in tunnel.GetOppositePrimaryTerminals(wiredTerminal))
                {
                    itDir.Direction = oppositeDir;
                }
            }
        }

        /// <summary>
        /// Determines whether [is indexing tunnel] has the specified tunnel.
        /// </summary>
        /// <param name="tunnel">The tunnel.</param>
        /// <param name="wiredTerminal">The wired terminal.</param>
        /// <param name="connectedWireDataType">Type of the connected wire.</param>
        /// <returns>
        /// 	<c>true</c> if [is indexing tunnel] [the specified tunnel]; otherwise, <c>false</c>.
        /// </returns>
        private bool ShouldTunnelBeIndexing(Tunnel tunnel, BorderNodeTerminal wiredTerminal, IDataType connectedWireDataType)
        {
            // Indexing applies only to loop tunnels on a ForLoop that have a known direction;
            // every other tunnel gets plain, non-indexing types.
            Direction dir = wiredTerminal.Direction;
            // one of the items isn't a LV wire, or we are unspecified, we need to hold off.
            if (dir == Direction.None || !(tunnel is LoopTunnel) || !(tunnel.Structure is ForLoop))
                return false;

            bool isOuterpoint = (wiredTerminal == tunnel.PrimaryOuterTerminal);

            // for loop just output places array in tunnel, but output tunnel doesn't :)
            bool isNonAutoNativePrimOutput = isOuterpoint && dir == Direction.Output;
            bool isNonAutoNativePrimInput = !isOuterpoint && dir == Direction.Input;

            // Indexing is turned off only for an outer terminal wired as Input with a non-array
            // type; every other directed case on a ForLoop indexes.
            bool autoTunnelMustBeOn = !(isNonAutoNativePrimOutput || isNonAutoNativePrimInput) && isOuterpoint && !IsIndexableType(connectedWireDataType);
            return !autoTunnelMustBeOn;
        }

        /// <summary>
        /// Determines whether [is indexable type] [the specified type to index].
        /// </summary>
        /// <param name="typeToIndex">Type of the type to index.</param>
        /// <returns>
        /// 	<c>true</c> if [is indexable type] [the specified type to index]; otherwise, <c>false</c>.
        /// </returns>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic",
            Justification = "TODO")]
        private bool IsIndexableType(IDataType typeToIndex)
        {
            return typeToIndex.IsArray;
        }

        /// <summary>
        /// Sets the tunnel types.
        /// </summary>
        /// <param name="tunnel">The tunnel.</param>
        /// <param name="isIndexingTunnel">if set to <c>true</c> [ is indexing tunnel].</param>
        /// <param name="connectedWireDataType">Type of the connected wire.</param>
        /// <param name="wiredTerminal">The wired terminal.</param>
        private void SetTunnelDataTypes(Tunnel tunnel,
                                        bool isIndexingTunnel,
                                        IDataType connectedWireDataType,
                                        BorderNodeTerminal wiredTerminal)
        {
            if (!isIndexingTunnel)
            {
                this.SetTunnelDataTypes(tunnel, connectedWireDataType);
                return;
            }

            // This cast is safe because ShouldTunnelBeIndexing returns true only for a LoopTunnel.
            LoopTunnel loopTunnel = (LoopTunnel)tunnel;
            loopTunnel.AutoIndex = true;
            
            IDataType primaryInnerTerminalType = connectedWireDataType;
            
            // this is a little hacky, but we can't directly rely on the supported Array type for the primary outer terminal
            // type, because we put a different type there.  This ensures that we have an array type for auto-indexed tunnels.
            IDataType primaryOuterTerminalType = connectedWireDataType;
            bool isOuterTerminal = (wiredTerminal == tunnel.PrimaryOuterTerminal);

            if (isOuterTerminal)
            {
                // A scalar wired from outside is promoted to a 1-D array so the outer side always
                // holds an array; the inner side then gets the element type.
                if (!connectedWireDataType.IsArray)
                {
                    // make it an array...
                    connectedWireDataType = connectedWireDataType.MakeArrayDataType();
                    primaryOuterTerminalType = connectedWireDataType;
                }

                primaryInnerTerminalType = IndexDataType(connectedWireDataType);
            }
            else
            {
                // index the other side...
                if (connectedWireDataType.IsArray)
                {
                    // An inner array of rank N makes the outer side rank N+1 with the same element
                    // type, for example a 2-D inner array gives a 3-D outer array.
                    primaryOuterTerminalType = connectedWireDataType.GetElementType().MakeArrayDataType(connectedWireDataType.GetArrayRank() + 1); // add a new rank for the new side...
                }
                else
                    primaryOuterTerminalType = connectedWireDataType.MakeArrayDataType();
            }

            this.SetTunnelDataTypes(tunnel, primaryInnerTerminalType, primaryOuterTerminalType);
        }

        /// <summary>
        /// Indexes the data type.
        /// </summary>
        /// <param name="typeToIndex">Type of the type to index.</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic",
            Justification = "TODO")]
        private IDataType IndexDataType(IDataType typeToIndex)
        {
            // Drops one rank: a rank-2 array becomes rank 1, and rank 1 becomes its scalar
            // element, as the helper's name implies.
            return DataTypeHelper.MakeArrayOrScalar(typeToIndex.GetElementType(), typeToIndex.GetArrayRank() - 1);
        }
    }
}
