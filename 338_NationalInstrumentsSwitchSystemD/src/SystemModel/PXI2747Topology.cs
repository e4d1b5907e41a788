/*
 * Holds the single 2747 topology option, pairing "2747/Dual 8x1 Mux" with the localized
 * Topology_Dual8x1Multiplexer text.
 */
namespace NationalInstruments.Switch.SystemDesign.SystemModel
{
    internal static class PXI2747Topology
    {
        public static readonly TopologyOption Dual8x1Multiplexer = new TopologyOption("2747/Dual 8x1 Mux",
            NationalInstruments.Restricted.Switch.SystemDesign.Resources.LocalizedStrings.Topology_Dual8x1Multiplexer);
    }
}
