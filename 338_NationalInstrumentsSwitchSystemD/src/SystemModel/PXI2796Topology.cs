/*
 * Holds the single 2796 topology option; its Topology_Dual6x1Multiplexer text is also used by the
 * 2596 option.
 */
namespace NationalInstruments.Switch.SystemDesign.SystemModel
{
    internal static class PXI2796Topology
    {
        public static readonly TopologyOption Dual6x1Multiplexer = new TopologyOption("2796/Dual 6x1 Mux",
            NationalInstruments.Restricted.Switch.SystemDesign.Resources.LocalizedStrings.Topology_Dual6x1Multiplexer);
    }
}
