using System;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Helper methods to work with sets of terminals.
    /// </summary>
    public static class TerminalHelperMethods
    {
        /// <summary>
        /// Helper method to traverse the wires, nodes, and tunnels to determine what terminal is driving this terminal.
        /// </summary>
        /// <param name="sinkTerminal">Sink terminal.</param>
        /// <returns>The source wire terminal that is driving this terminal.</returns>
        public static WireableTerminal GetUltimateSourceTerminal(this Terminal sinkTerminal)
        {
            return GetUltimateSourceTerminal(sinkTerminal, false);
        }

        /// <summary>
        /// Helper method to traverse the wires, nodes, and tunnels to determine what terminal is driving this terminal.
        /// </summary>
        /// <param name="sinkTerminal">Sink terminal.</param>
        /// <param name="traverseActiveDiagramOnDisableStructure">Whether an input tunnel of a disable structure is followed into its active diagram.</param>
        /// <returns>The source wire terminal that is driving this terminal.</returns>
        public static WireableTerminal GetUltimateSourceTerminal(this Terminal sinkTerminal, bool traverseActiveDiagramOnDisableStructure)
        {
            // Null means nothing is wired to the sink, and that null is returned as is.
            var sourceTerminal = sinkTerminal.GetImmediateSourceTerminal();
            while (sourceTerminal != null)
            {
                // Follow the terminal to its owning node.
                Terminal inSidePair = null;

                // Only tunnels are walked through; any other owner is the real driving terminal.
                Tunnel tunnel = sourceTerminal.Owner as Tunnel;
                if (tunnel == null)
                {
                    // The owner is a regular node, not a tunnel.
                    break;
                }
                else
                {
                    SimpleTunnel simpleTunnel = tunnel as SimpleTunnel;
                    StackedStructureTunnel structureTunnel = tunnel as StackedStructureTunnel;
                    LoopTunnel loopTunnel = tunnel as LoopTunnel;

                    // Only simple or stacked-structure tunnels are followed; an auto-indexing loop
                    // tunnel changes the value's shape, so the walk stops at it.
                    if (simpleTunnel == null && structureTunnel == null || (loopTunnel != null && loopTunnel.AutoIndex))
                    {
                        break;
                    }

                    Log.Assert(0x985F8421,
                        tunnel.Multiplicity == BorderNodeMultiplicity.One || tunnel.Multiplicity == BorderNodeMultiplicity.Many,
                        "GetUltimateSourceTerminal encountered an unknown BorderNode multiplicity kind.");

                    Log.Assert(0x8FFC1893,
                        sourceTerminal is BorderNodeTerminal,
                        "GetUltimateSourceTerminal encountered a tunnel whose terminal is not a BorderNodeTerminal.");

                    var tunnelTerminal = (BorderNodeTerminal)sourceTerminal;

                    // If two different cases (or frames) push the same value, this is a problem because we won't know ahead of time
                    // which way to traverse.
                    if (tunnelTerminal.Role == BorderNodeTerminalRole.Input)
                    {
                        // An input tunnel is followed inward only when exactly one inner terminal
                        // exists; with several inner diagrams, the driver is ambiguous.
                        if (tunnel.InnerTerminals.Count() == 1)
                        {
                            inSidePair = tunnel.InnerTerminals.First();
                        }
                        else if (tunnel.Structure is DisableStructure && traverseActiveDiagramOnDisableStructure)
                        {
                            // Jump directly to the active diagram.
                            inSidePair = ((DisableStructure)tunnel.Structure).GetInnerTerminalOnActiveDiagram(structureTunnel);
                        }
                    }
                    else if (tunnelTerminal.Role == BorderNodeTerminalRole.Output && tunnel.OuterTerminals.Count() == 1)
                    {
                        inSidePair = tunnel.OuterTerminals.First();
                    }
                }

                // Stop at an unresolved or unwired pair, returning the tunnel terminal reached so
                // far.
                if (inSidePair == null || !inSidePair.Connected)
                {
                    break;
                }

                // Follow the wire to the driving terminal.
                sourceTerminal = inSidePair.GetImmediateSourceTerminal();
            }

            return sourceTerminal;
        }
    }
}
