/*
 * Holds the single 2746 topology option, pairing "2746/Quad 4x1 Mux" with the localized
 * Topology_Quad4x1Multiplexer text.
 */
namespace NationalInstruments.Switch.SystemDesign.SystemModel
{
    internal static class PXI2746Topology
    {
        public static readonly TopologyOption Quad4x1Multiplexer = new TopologyOption("2746/Quad 4x1 Mux",
            NationalInstruments.Restricted.Switch.SystemDesign.Resources.LocalizedStrings.Topology_Quad4x1Multiplexer);
    }
}
