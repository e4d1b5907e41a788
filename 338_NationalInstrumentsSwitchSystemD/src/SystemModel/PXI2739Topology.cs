/*
 * Holds the single 2739 topology option, pairing "2739/2-Wire 16x16 Matrix" with the localized
 * Topology_TwoWire16x16Matrix text.
 */
namespace NationalInstruments.Switch.SystemDesign.SystemModel
{
    internal static class PXI2739Topology
    {
        public static readonly TopologyOption TwoWire16x16Matrix = new TopologyOption("2739/2-Wire 16x16 Matrix",
            NationalInstruments.Restricted.Switch.SystemDesign.Resources.LocalizedStrings.Topology_TwoWire16x16Matrix);
    }
}
