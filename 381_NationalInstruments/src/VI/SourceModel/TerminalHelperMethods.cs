using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using System.Linq;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A static helper class that implements common terminal operations.
    /// </summary>
    public static class TerminalHelperMethods
    {
        /// <summary>
        /// Returns the Terminal of the Node that outputs a value that passes unchanged through all tunnels to which it is connected.
        /// Returns null if the Terminal given is unconnected, or the first Terminal found on a Node other than a Tunnel.
        /// </summary>
        /// <param name="sinkTerminal">The terminal to start tracing from</param>
        /// <returns>Terminal</returns>
        public static Terminal GetUltimateSourceTerminal(this Terminal sinkTerminal)
        {
			return GetUltimateSourceTerminal(sinkTerminal, false);
		}

		/// <summary>
		/// Returns the Terminal of the Node that outputs a value that passes unchanged through all tunnels to which it is connected.
		/// Returns null if the Terminal given is unconnected, or the first Terminal found on a Node other than a Tunnel.
		/// </summary>
		/// <param name="sinkTerminal">The terminal to start tracing from</param>
		/// <param name="traverseActiveDiagramOnDisableStructure">Whether to trace through the active diagram of a disable structure.</param>
		/// <returns>Terminal</returns>
		public static Terminal GetUltimateSourceTerminal(this Terminal sinkTerminal, bool traverseActiveDiagramOnDisableStructure)
		{
			// Tracing starts from whatever feeds the sink; a terminal that is not connected yields
			// null straight away.
			Terminal sourceTerminal = sinkTerminal.GetImmediateSourceTerminal();
			while (sourceTerminal != null)
			{
                Terminal innerTerminal = null;
				var sourceTunnel = sourceTerminal.Owner as Tunnel;

				// break if we're not on a tunnel
				if (sourceTunnel == null)
                    break;

                // Performance improvement:  Break out of traversing a tunnel if we can be certain that the value will not change as it goes through the tunnel. 
                var simpleTunnel = sourceTunnel as SimpleTunnel;
                var stackedStructureTunnel = sourceTunnel as StackedStructureTunnel;
                var loopTunnel = sourceTunnel as LoopTunnel;

                // We will not traverse if the source tunnel is 1) neither a simple tunnel nor a stacked structure tunnel
                // or 2) an auto-indexing loop tunnel.
                if (simpleTunnel == null && stackedStructureTunnel == null || (loopTunnel != null && loopTunnel.AutoIndex))
                    break;

                Log.Assert(2556396577, sourceTunnel.Multiplicity == BorderNodeMultiplicity.MaximumOneTerminal
                    || sourceTunnel.Multiplicity == BorderNodeMultiplicity.MaximumOneTerminalPerInnerDiagram, "GetUltimateSourceTerminal encountered an unknown BorderNode multiplicity kind.");
                Log.Assert(2415663251, sourceTerminal is BorderNodeTerminal, "GetUltimateSourceTerminal encountered a tunnel whose terminal is not a BorderNodeTerminal.");

				// we have a tunnel, traverse it to find where the data actually comes from
				var sourceTunnelTerminal = (BorderNodeTerminal)sourceTerminal;

				if (sourceTunnelTerminal.Role == BorderNodeTerminalRole.Outer)
                {
                    // A tunnel with several inner terminals has no single source unless the
                    // disable structure's active diagram is chosen; otherwise innerTerminal stays
                    // null and tracing stops at this tunnel's terminal.
                    if (sourceTunnel.InnerTerminals.Count() == 1)
                        innerTerminal = sourceTunnel.InnerTerminals.First();
                    else if (sourceTunnel.Structure is DisableStructure && traverseActiveDiagramOnDisableStructure)
                        innerTerminal = ((DisableStructure)sourceTunnel.Structure).GetInnerTerminalOnActiveDiagram(stackedStructureTunnel);
                }
				else if (sourceTunnelTerminal.Role == BorderNodeTerminalRole.Inner)
                {
                    // Despite the variable's name, from an inner terminal the step continues to
                    // the single outer terminal.
                    if (sourceTunnel.OuterTerminals.Count() == 1)
                        innerTerminal = sourceTunnel.OuterTerminals.First();
                }

                // An unwired far side ends the trace at the tunnel's own terminal, which is
                // returned as the source.
                if (innerTerminal == null || !innerTerminal.Connected)
                    break;

                sourceTerminal = innerTerminal.GetImmediateSourceTerminal();
			}

			return sourceTerminal;
        }
    }
}
