/*
 * Holds the single 2590 option; its localized text resource, Topology_OneWire4x1Multiplexer, is
 * the same one the 2591 option uses.
 */
namespace NationalInstruments.Switch.SystemDesign.SystemModel
{
    internal static class PXI2590Topology
    {
        public static readonly TopologyOption OneWire4x1Multiplexer = new TopologyOption("2590/4x1 Mux",
            NationalInstruments.Restricted.Switch.SystemDesign.Resources.LocalizedStrings.Topology_OneWire4x1Multiplexer);
    }
}
