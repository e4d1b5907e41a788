/*
 * Holds the single 2591 option; only the "2591/" prefix separates it from the 2590 option sharing
 * its localized text.
 */
namespace NationalInstruments.Switch.SystemDesign.SystemModel
{
    internal static class PXI2591Topology
    {
        public static readonly TopologyOption OneWire4x1Multiplexer = new TopologyOption("2591/4x1 Mux",
            NationalInstruments.Restricted.Switch.SystemDesign.Resources.LocalizedStrings.Topology_OneWire4x1Multiplexer);
    }
}
