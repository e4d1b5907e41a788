/*
 * Holds the single 2597 option, built from "2597/6x1 Terminated Mux" and the
 * Topology_6x1TerminatedMultiplexer text that the 2797 option shares.
 */
using NationalInstruments.Restricted.Switch.SystemDesign.Resources;

namespace NationalInstruments.Switch.SystemDesign.SystemModel
{
    internal static class PXI2597Topology
    {
        public static readonly TopologyOption Single6x1TerminatedMultiplexer = new TopologyOption(
            "2597/6x1 Terminated Mux",
            LocalizedStrings.Topology_6x1TerminatedMultiplexer);
    }
}
