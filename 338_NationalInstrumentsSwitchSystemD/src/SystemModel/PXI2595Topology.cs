/*
 * Holds the single 2595 option, sharing the Topology_4x1Multiplexer localized text with the 2594
 * option through the imported resources namespace.
 */
using NationalInstruments.Restricted.Switch.SystemDesign.Resources;

namespace NationalInstruments.Switch.SystemDesign.SystemModel
{
    internal static class PXI2595Topology
    {
        public static readonly TopologyOption Single4x1Multiplexer = new TopologyOption(
            "2595/4x1 Mux",
            LocalizedStrings.Topology_4x1Multiplexer);
    }
}
