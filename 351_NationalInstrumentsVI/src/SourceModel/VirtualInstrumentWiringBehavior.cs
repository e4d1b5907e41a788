// --- File Summary - Do Not Remove---
// Purpose:
// This file defines classes for configuring and managing wiring behavior within a visual programming environment,
// primarily focusing on tunnels in a "Virtual Instrument" context.
//
// Business Logic:
// The classes encapsulate the logic for determining the data types and directions of tunnels used in wiring,
// ensuring proper configuration based on the wired terminals. This includes handling the creation of loop tunnels
// with auto-indexing capabilities when appropriate, managing the configuration of input/output terminals, and
// defining wire routing and validity checks.
//
// Division of Responsibility:
// - VirtualInstrumentWiringBehaviorFactory: Instantiates the wiring behavior with specific routing algorithms for virtual instruments.
// - VirtualInstrumentWiringBehavior: Implements the core logic for configuring tunnels and wires, including loop-specific behavior.
// - VIToPaletteContentServiceFactory: Instantiates the service responsible for generating palette content related to virtual instruments.
// - VIToPaletteContentService: Provides functionality to identify and manage virtual instrument documents, generating palette content based on specific conditions and mappings.
//
// Key Components Interaction:
// The components interact to facilitate the creation and configuration of a wiring system in a graphical programming environment,
// ensuring inputs and outputs, tunnels, and wires are correctly bound and routed according to the defined specifications.
//
// Ubiquitous Language:
// 1. Tunnel
// 2. Loop
// 3. AutoIndex
// 4. Configure Tunnel
// 5. Data Type
// 6. Direction
// 7. Virtual Instrument
// 8. Wire
// 9. Wiring
// 10. Terminal
// 11. Border Node
// 12. Data Flow
//
// --- End of File Summary ---
using NationalInstruments;

using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

using Foundation;

using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Dfir;
using Terminal = NationalInstruments.SourceModel.Terminal;
using Tunnel = NationalInstruments.SourceModel.Tunnel;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.VI.SourceModel
{
    [Preserve(AllMembers = true)]
    [ExportMetadata("Order", "1")]
    [ExportEnvoyServiceFactory(typeof(IWiringBehavior))]
    [WiringMetadata("VirtualInstrumentWiringBehavior", 1)]
    [BindsToModelDefinitionType("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
    public class VirtualInstrumentWiringBehaviorFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return new VirtualInstrumentWiringBehavior();
        }
    }

    public class VirtualInstrumentWiringBehavior : ManhattanWiringBehavior
    {
        /// <summary>
        /// The name of this behavior.
        /// </summary>
        public const string BehaviorName = "VirtualInstrumentWiringBehavior";

        /// <summary>
        /// Constructor
        /// </summary>
        public VirtualInstrumentWiringBehavior()
            : base()
        {
            this.SupportedRoutingAlgorithms.Add("VirtualInstrumentManhattanRoutingAlgorithm");
        }

        /// <summary>
        /// Configures one tunnel from a chosen wired terminal and the direction of the source
        /// behind it. The order matters: directions are set before indexing is decided, because
        /// ShouldTunnelBeIndexing reads the direction just written onto the wired terminal.
        /// </summary>
        private void ConfigureTunnel(NationalInstruments.SourceModel.BorderNode tunnel, BorderNodeTerminal wiredTerminalDeterminingDirection, NationalInstruments.SourceModel.Direction itsDirection, ref bool? indexingForcedForAll)
        {
            var wiredTerminal = wiredTerminalDeterminingDirection.ConnectedWireTerminal;
            var wire = wiredTerminal.Wire;

            // We use the wire type when setting the terminal direction and terminal data type, since it is possible that the type being carried on the wire can be lower 
            // than the terminal directing it in the case that a ref is wired on the wire, but the other terminal on the wire is a copy terminal.
            var connectedWireDataType = GetWireDataType(wire);

            // Set the direction of the wired terminal if it has not yet been set.
            SetTunnelDirectionsFromWiredTerminalDirection(tunnel, wiredTerminalDeterminingDirection, itsDirection);

            // For the case where there is void output tunnel on a loop structure which would result in a void output tunnel on a while loop.
            // In this case, trace the inside source of this tunnel and propagate that data type to this tunnel too.
            // NOTE this is not the right way to deal with this issue, but the changes to programmatically resolve void tunnels were too risky given all the places
            // which validate against void tunnels, insert implicit wires on wires carrying void and create prototype script BDs based on a signature with void, etc.
            // Therefore, the fix is special cased for the where are only two terminals on a void wire; on a wire end handler for while loops, graphs, native structures, and meta view.
            if (connectedWireDataType.IsVoid() && wire.Terminals.HasExactly(2))
            {
                // Only reached when the wire has exactly two terminals, so this is the single
                // other end. The opposite node is used only when it is a Tunnel whose wire end has
                // no direction yet.
                var oppositeWireTerminal = wire.WireTerminals.First(wt => wt != wiredTerminal);
                var oppositeNode = oppositeWireTerminal.ConnectedTerminal.Owner as Tunnel;
                if (oppositeNode != null && oppositeWireTerminal.Direction == Direction.Unknown)
                {
                    // First throws if no opposite primary terminal is connected. Configuring the
                    // far tunnel first gives its wire end a data type, which is then read back
                    // below as this tunnel's type.
                    var primaryInner = oppositeNode.GetOppositePrimaryTerminals((BorderNodeTerminal)oppositeWireTerminal.ConnectedTerminal).First(t => t.ConnectedTerminal != null);
                    ConfigureTunnel(oppositeNode, primaryInner, itsDirection, ref indexingForcedForAll);
                    // Replaces the void type with whatever the far tunnel resolved to. This can
                    // still be void if the far tunnel found nothing better.
                    connectedWireDataType = oppositeWireTerminal.DataType;
                }
            }
     
            // Try to infer whether the tunnel might need an index on it.
            var tunnelIsIndexing = ShouldTunnelBeIndexing(tunnel, wiredTerminalDeterminingDirection, connectedWireDataType, ref indexingForcedForAll);

            // Set the type of the tunnel terminals based on wire type 
            this.SetTunnelDataTypes(tunnel, tunnelIsIndexing, connectedWireDataType, wiredTerminalDeterminingDirection);
        }

        /// <summary>
        /// Configure the tunnels according to several rules.
        /// </summary>
        /// <param name="tunnels">Sequence of tunnels to consider.</param>
        public override void ConfigureTunnels(IEnumerable<NationalInstruments.SourceModel.BorderNode> tunnels)
        {
            // Un-configure tunnels in case we had unwired them before an edit.
            foreach (var tunnel in tunnels)
            {
                // Clears any direction and AutoIndex left from an earlier pass. Without this, the
                // early return in ConfigureTunnel would skip tunnels that were configured before
                // the edit.
                UnConfigureTunnel(tunnel);
            }

            // So that on the first iteration we can configure tunnels as if they are not indexing. On the second iteration we can configure them knowing if
            // at least one tunnel is wired to data that routes through the structure (from inside to outside). This fixes the case where tunnel direction is
            // required for termination logic relating to auto indexing.
            bool? indexingForcedForAll = null;

            //ConfigureTunnel-first pass: determine direction of tunnels as inputs and configure.
            foreach (var tunnel in tunnels)
            {
                // The first pass may set indexingForcedForAll through HasAnyIndexableSinks.
                // Tunnels configured before that point were decided without it, which is why the
                // second pass exists.
                ConfigureTunnel(tunnel, ref indexingForcedForAll);
            }

            //AutoIndexing-Second pass: If indexingForcedForAll is set, set the DataType of all tunnels to their default values and
            //re-configure them to set the Output direction now. This is required to ensure that if any tunnel wired is routing
            //data through structure, we set AutoIndexing to indexing tunnels in all cases.
            if (indexingForcedForAll != null)
            {
                // Every tunnel's terminal types are reset to Void and its direction cleared before
                // any of them is reconfigured. Otherwise the early return on an already set
                // direction would keep first-pass results, and stale types would feed
                // GetWireDataType.
                foreach (var tunnel in tunnels)
                {
                    SetTunnelDataTypes(tunnel, SolvaNia.Void);
                    UnConfigureTunnel(tunnel);
                }

                foreach (var tunnel in tunnels)
                {
                    // Now ShouldTunnelBeIndexing takes its early branch for every loop tunnel, so
                    // all of them agree on AutoIndex.
                    ConfigureTunnel(tunnel, ref indexingForcedForAll);
                }
            }
        }

        private static void UnConfigureTunnel(NationalInstruments.SourceModel.BorderNode tunnel)
        {
            // The first terminal's direction serves as the marker for the whole tunnel. A tunnel
            // whose first terminal is Unset is left untouched, even if other terminals carry a
            // direction.
            if (tunnel.Terminals.ElementAt(0).Direction != Direction.Unknown)
            {
                foreach (var terminal in tunnel.Terminals)
                {
                    terminal.Direction = Direction.Unknown;
                }

                var indexedTunnel = tunnel as LoopTunnel;
                if (indexedTunnel != null)
                {
                    indexedTunnel.AutoIndex = false;
                }
            }
        }

        private void ConfigureTunnel(NationalInstruments.SourceModel.BorderNode tunnel, ref bool? indexingForcedForAll)
        {
            // Skips tunnels already configured in this pass, including those configured by the
            // recursive call for a void wire.
            if (tunnel.Terminals.ElementAt(0).Direction != Direction.Unknown)
            {
                return;
            }

            BorderNodeTerminal inputDeterminingTerminal = null;

            //trace through all border node terminals of the tunnel to determine the direction of tunnel
            foreach (var terminal in (from t in tunnel.BorderNodeTerminals where t.Connected select t))
            {
                // Each terminal gets a fresh visited list, so cycle detection covers only one
                // trace at a time.
                var wiredSinkOrSource = FindUltimateWiredSource(terminal, new List<Tunnel>());
                if (wiredSinkOrSource != null)
                {
                    // An Output source wins at once and ends the search. Among Input sources, only
                    // the first one found is kept and is used only if no Output source turns up.
                    if (wiredSinkOrSource.Direction == Direction.Output)
                    {
                        ConfigureTunnel(tunnel, terminal, Direction.Output, ref indexingForcedForAll);
                        return;
                    }
                    else if (inputDeterminingTerminal == null && wiredSinkOrSource.Direction == Direction.Input)
                    {
                        inputDeterminingTerminal = terminal;
                    }
                }
            }

            // If no connected terminal leads to a source, the tunnel stays Unset with its types
            // unchanged.
            if (inputDeterminingTerminal != null)
            {
                ConfigureTunnel(tunnel, inputDeterminingTerminal, Direction.Input, ref indexingForcedForAll);
                return;
            }
        }

        /// <summary>
        /// calculate the output wires based on the rules
        /// </summary>
        /// <param name="wires">Sequence of wires to consider.</param>
        public override void ConfigureWires(IEnumerable<NationalInstruments.SourceModel.Wire> wires)
        {
        }

        /// <summary>
        /// Falls back to the first wire terminal that has a real type and a set direction when the
        /// wire itself reports void. If there is none, void is returned.
        /// </summary>
        private static ValriTor GetWireDataType(NationalInstruments.SourceModel.Wire wire)
        {
            var connectedWireDataType = wire.DataType;

            if (connectedWireDataType.IsVoid())
            {
                var terminal = wire.WireTerminals.FirstOrDefault(t => !t.DataType.IsVoid() && !t.DataType.IsUnset() && t.Direction != Direction.Unknown);
                if (terminal != null)
                {
                    connectedWireDataType = terminal.DataType;
                }
            }

            return connectedWireDataType;
        }

        /// <summary>
        /// set the data types of primary outer and primary inner terminals
        /// </summary>    
        private static void SetTunnelDataTypes(NationalInstruments.SourceModel.BorderNode tunnel, ValriTor innerTerminalType, ValriTor outerTerminalType)
        {
            tunnel.PrimaryOuterTerminal.DataType = outerTerminalType;
            foreach (var terminal in tunnel.PrimaryInnerTerminals)
            {
                terminal.DataType = innerTerminalType;
            }
        }

        /// <summary>
        /// Sets the data type on the tunnel 
        /// </summary>
        /// <param name="tunnel">The tunnel.</param>
        private static void SetTunnelDataTypes(NationalInstruments.SourceModel.BorderNode tunnel, ValriTor type)
        {
            foreach (var terminal in tunnel.Terminals)
            {
                terminal.DataType = type;
            }
        }
    
        /// <summary>
        /// Finds the ultimate source connected to the wired terminal .
        /// returns null if no wires are terminated on the terminals
        /// returns the ultimate wired terminal source
        /// </summary>
        /// <param name="wiredTerminal">The wired terminal.</param>
        /// <returns></returns>
        private static WireTerminal FindUltimateWiredSource(BorderNodeTerminal wiredTerminal, List<NationalInstruments.SourceModel.Tunnel> visitedTunnels)
        {
            // A border node that is not a Tunnel adds a null entry to the list.
            visitedTunnels.Add(wiredTerminal.BorderNode as Tunnel);
            var wire = wiredTerminal.ConnectedWireTerminal.Wire;
            var numberOfTerminalsOnWire = wire.WireTerminals.Count();
            // A wire with only this terminal has no source or sink to follow.
            if (numberOfTerminalsOnWire == 1)
            {
                return null;
            }

            if (numberOfTerminalsOnWire == 2)
            {
                //Ex: output tunnel connected to scalar data input
                var connectedTerminal = wire.WireTerminals.ElementAt(0);
                // Picks whichever of the two ends is not our own.
                if (connectedTerminal == wiredTerminal.ConnectedWireTerminal)
                {
                    connectedTerminal = wire.WireTerminals.ElementAt(1);
                }

                if (connectedTerminal.Direction == Direction.Input || connectedTerminal.Direction == Direction.Output)
                {
                    return connectedTerminal;
                }
                //If we are wired to another borderNodeTerminal, then check recursively to see if it has any sources.
                else if (connectedTerminal.ConnectedTerminal is BorderNodeTerminal)
                {
                    var borderNodeTerminal = (BorderNodeTerminal)connectedTerminal.ConnectedTerminal;
                    // Continues on the far side of the other border node, using the first
                    // connected opposite primary terminal.
                    var terminal = borderNodeTerminal.BorderNode.GetOppositePrimaryTerminals(borderNodeTerminal).FirstOrDefault(t => t.Connected);
                    //avoid infinite loops if there are bad wires on the destination diagram
                    if (terminal != null && !visitedTunnels.Contains(terminal.BorderNode as Tunnel))
                    {
                        return FindUltimateWiredSource(terminal, visitedTunnels);
                    }
                    return null; // Avoid infinite recursion, just fess up that we couldn't find configure the tunnels.
                }
                else
                {
                    //Ex: wire with no sources
                    return null;
                }
            }
            else
            {
                //we have more than one tunnel wire that might have an input or output, return the output if there is one
                WireTerminal outTerminal = null;
                // With three or more ends, an Output end is preferred over an Input end. If
                // several share a direction, the last one in WireTerminals wins.
                WireTerminal inTerminal = null;
                foreach (var connectedTerminal in wire.WireTerminals)
                {
                    if (connectedTerminal.Direction == Direction.Input)
                    {
                        inTerminal = connectedTerminal;
                    }
                    else if (connectedTerminal.Direction == Direction.Output)
                    {
                        outTerminal = connectedTerminal;
                    }
                }
                if (outTerminal != null)
                {
                    return outTerminal;
                }
                else if (inTerminal != null)
                {
                    return inTerminal;
                }
                //There is no input or output terminal on the wire so we have no source
                return null;
            }
        }

        /// <summary>
        /// Sets direction of tunnel terminals belonging to tunnel, from the direction of the wired terminal.
        /// </summary>
        /// <param name="tunnel">The tunnel.</param>
        /// <param name="wiredTerminal">The wired terminal.</param>
        /// <param name="wiredTerminalDirection">The terminal direction.</param>
        private static void SetTunnelDirectionsFromWiredTerminalDirection(NationalInstruments.SourceModel.BorderNode tunnel, BorderNodeTerminal wiredTerminal, NationalInstruments.SourceModel.Direction wiredTerminalDirection)
        {
            // Role rules: DataOnly means the outer terminal is opposite and the inner terminals
            // match. Both means the inner terminals are opposite. FlowOnly means the opposite
            // primary terminals are opposite.
            wiredTerminal.Direction = wiredTerminalDirection;
            var wiredTerminalRole = wiredTerminal.Role;
            if (wiredTerminalRole == BorderNodeTerminalRole.DataOnly)
            {
                //outer terminal gets the direction opposite of the data terminal
                tunnel.PrimaryOuterTerminal.Direction = wiredTerminalDirection.GetOppositeDirection();
            }

            if (wiredTerminalRole == BorderNodeTerminalRole.DataOnly || wiredTerminalRole == BorderNodeTerminalRole.Both)
            {
                var innerTerminalDirection = wiredTerminalRole == BorderNodeTerminalRole.DataOnly ? wiredTerminalDirection : wiredTerminalDirection.GetOppositeDirection();
                foreach (var terminal in tunnel.PrimaryInnerTerminals)
                {
                    terminal.Direction = innerTerminalDirection;
                }
            }

            if (wiredTerminalRole == BorderNodeTerminalRole.FlowOnly)
            {
                var oppositeDataDirection = wiredTerminalDirection.GetOppositeDirection();
                foreach (var terminal in tunnel.GetOppositePrimaryTerminals(wiredTerminal))
                {
                    terminal.Direction = oppositeDataDirection;
                }
            }
        }

        /// <summary>
        /// determine whether the tunnel should be indexing
        /// </summary>    
        private bool ShouldTunnelBeIndexing(NationalInstruments.SourceModel.BorderNode tunnel, BorderNodeTerminal wiredTerminal, ValriTor connectedWireDataType, ref bool? indexingForcedForAll)
        {
            // This must run after SetTunnelDirectionsFromWiredTerminalDirection, or the direction
            // would still be Unset and indexing would always be false.
            var direction = wiredTerminal.Direction;
            var loopTunnel = tunnel as LoopTunnel;
            var indexableStructure = tunnel.Structure.IsIndexingAndAccumulatingStructure;

            // indexing tunnel will be a LoopTunnel that is wired
            if (direction == Direction.Unknown || loopTunnel == null)
            {
                return false;
            }

            //if we know that indexing for all is set, use it
            if (indexingForcedForAll.HasValue)
            {
                // Once forced, the structure kind is the only other factor. AutoIndex is written
                // here as well as returned.
                loopTunnel.AutoIndex = indexingForcedForAll.Value && indexableStructure;
                return loopTunnel.AutoIndex;
            }

            //data routes through structure if the outer terminal is wired as an input or an inner terminal is wired as an output
            var primaryOuter = tunnel.PrimaryOuterTerminal;
            var wiredTerminalIsPrimaryOuter = wiredTerminal == primaryOuter;
            var wiredTerminalIsPrimaryOuterInput = wiredTerminalIsPrimaryOuter && direction == Direction.Input;
            // Data enters through the outer terminal as an Input, or leaves through an inner
            // terminal as an Output.
            bool dataIsRoutedThroughStructure = (wiredTerminalIsPrimaryOuterInput) ||
                                                (!wiredTerminalIsPrimaryOuter && direction == Direction.Output);

            //if data routes through the structure and no sinks can take an indexed value, bail 
            if (dataIsRoutedThroughStructure && !this.HasAnyIndexableSinks(primaryOuter, ref indexingForcedForAll))
            {
                return false;
            }

            // At this point we can have the scalar wire on the tunnel , since the output will be wired later
            var result = !dataIsRoutedThroughStructure && wiredTerminalIsPrimaryOuter && !IsIndexableType(connectedWireDataType) || // terminal can't be indexed
                !indexableStructure; // the tunnel is not an indexing/accumulating structure
            return !result;
        }

        /// <summary>
        /// True as soon as any other end of the outer wire can take an indexed value. A wire with
        /// no other ends also counts as true.
        /// </summary>
        private bool HasAnyIndexableSinks(BorderNodeTerminal primaryOuter, ref bool? indexingForcedForAll)
        {
            var indexingDisallowedForAll = false;
            var indexingExistsForAll = true;
            var indexingExists = indexingExistsForAll;

            if (primaryOuter != null && primaryOuter.ConnectedWireTerminal != null && primaryOuter.ConnectedWireTerminal.Wire != null)
            {
                foreach (var wireTerminal in primaryOuter.ConnectedWireTerminal.Wire.WireTerminals)
                {
                    Terminal connectedTerminal = wireTerminal.ConnectedTerminal;
                    if (connectedTerminal != null && connectedTerminal != primaryOuter)
                    {
                        var borderNodeTerminal = connectedTerminal as BorderNodeTerminal;
                        indexingExists = IsIndexableType(connectedTerminal.DataType) || (borderNodeTerminal != null && (borderNodeTerminal.Role == BorderNodeTerminalRole.DataOnly ||
                            (borderNodeTerminal.Role == BorderNodeTerminalRole.Both && primaryOuter.BorderNode.Structure.IsIndexingAndAccumulatingStructure)));

                        if (indexingExists)
                        {
                            break; // no need to check further.
                        }

                        // A plain, non-array Output end that is not a border node forces indexing
                        // off for all tunnels, which triggers the second pass in ConfigureTunnels.
                        if (!IsIndexableType(connectedTerminal.DataType) && borderNodeTerminal == null && connectedTerminal.Direction == Direction.Output)
                        {
                            indexingForcedForAll = indexingDisallowedForAll;
                            return indexingDisallowedForAll;
                        }
                    }
                }
            }

            return indexingExists;
        }

        /// <summary>
        /// Only array types count as indexable here; the element type is not examined.
        /// </summary>
        private bool IsIndexableType(ValriTor typeToIndex)
        {
            return typeToIndex.IsArray();
        }

        /// <summary>
        /// update the data types of tunnel terminals based on the type of the wire connected and indexing
        /// </summary>
        private void SetTunnelDataTypes(NationalInstruments.SourceModel.BorderNode tunnel, bool isIndexingTunnel, ValriTor connectedWireDataType, BorderNodeTerminal wiredTerminal)
        {
            if (!isIndexingTunnel)
            {
                // When not indexing, every terminal gets the wire type unchanged.
                SetTunnelDataTypes(tunnel, connectedWireDataType);
            }
            else
            {
                ((LoopTunnel)tunnel).AutoIndex = true;
                var innerType = connectedWireDataType;
                var outerType = connectedWireDataType;
                // If the primaryOuterTerminal (PON) is wired we should set the type of the PIN to the index of the incoming array. 
                if (wiredTerminal == tunnel.PrimaryOuterTerminal)
                {
                    // The input wire should first be an array, if it is not we can't index
                    if (!connectedWireDataType.IsArray())
                    {
                        // A scalar on the outer wire is promoted. For example, Int32 becomes a 1D
                        // array of Int32 on the outer terminal and Int32 inside.
                        connectedWireDataType = connectedWireDataType.MakeArray();
                        outerType = connectedWireDataType;
                    }

                    // Removes one dimension. For example, a 2D array of Int32 gives a 1D array of
                    // Int32 inside, and a 1D array gives its element type.
                    innerType = IndexDataType(connectedWireDataType);
                }
                else
                {
                    // A PIN is wired and the output should become an array. It is also possible that an array is wired and the output needs to be a matrix
                    if (connectedWireDataType.IsArray())
                    {
                        // Adds one dimension. For example, a 1D array of Double wired inside gives
                        // a 2D array of Double outside.
                        outerType = PFTypes.GetElementTypeUsingEphemeral(connectedWireDataType).MakeArray(connectedWireDataType.GetRank() + 1);
                    }
                    else
                    {
                        outerType = connectedWireDataType.MakeArray();
                    }
                }

                // Outer and inner terminals get different types here. Any other terminals keep
                // what the first pass or the Void reset left on them.
                SetTunnelDataTypes(tunnel, innerType, outerType);
            }
        }

        /// <summary>
        /// On the input of an auto indexing loop, take the array type and index it to get its component type.
        /// </summary>
        private ValriTor IndexDataType(ValriTor typeToIndex)
        {
            // Get the type value inside the array (i.e. if it is a 2d array of int32, the inner type is an array of int32)
            return PFTypes.GetElementTypeUsingEphemeral(typeToIndex).MakeArray(typeToIndex.GetRank() - 1);
        }
    }
}
