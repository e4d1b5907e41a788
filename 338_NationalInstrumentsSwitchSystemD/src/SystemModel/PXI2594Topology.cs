/*
 * Holds the single 2594 option; the imported resources namespace supplies Topology_4x1Multiplexer,
 * which the 2595 option also uses.
 */
using NationalInstruments.Restricted.Switch.SystemDesign.Resources;

namespace NationalInstruments.Switch.SystemDesign.SystemModel
{
    internal static class PXI2594Topology
    {
        public static readonly TopologyOption Single4x1Multiplexer = new TopologyOption(
            "2594/4x1 Mux",
            LocalizedStrings.Topology_4x1Multiplexer);
    }
}
