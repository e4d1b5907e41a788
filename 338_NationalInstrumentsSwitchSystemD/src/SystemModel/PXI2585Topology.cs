/*
 * Holds the single 2585 topology option, pairing "2585/1-Wire 10x1 Mux" with its localized
 * resource text.
 */
namespace NationalInstruments.Switch.SystemDesign.SystemModel
{
    internal static class PXI2585Topology
    {
        public static readonly TopologyOption OneWire10x1Multiplexer = new TopologyOption("2585/1-Wire 10x1 Mux",
            NationalInstruments.Restricted.Switch.SystemDesign.Resources.LocalizedStrings.Topology_OneWire10x1Multiplexer);
    }
}
