/*
 * Holds the single 2748 topology option, pairing "2748/16x1 Mux" with the localized
 * Topology_16x1Multiplexer text.
 */
namespace NationalInstruments.Switch.SystemDesign.SystemModel
{
    internal static class PXI2748Topology
    {
        public static readonly TopologyOption Single16x1Multiplexer = new TopologyOption("2748/16x1 Mux",
            NationalInstruments.Restricted.Switch.SystemDesign.Resources.LocalizedStrings.Topology_16x1Multiplexer);
    }
}
