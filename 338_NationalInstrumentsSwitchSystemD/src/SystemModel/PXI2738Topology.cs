/*
 * Holds the single 2738 topology option, pairing "2738/2-Wire 8x32 Matrix" with the localized
 * Topology_TwoWire8x32Matrix text.
 */
namespace NationalInstruments.Switch.SystemDesign.SystemModel
{
    internal static class PXI2738Topology
    {
        public static readonly TopologyOption TwoWire8x32Matrix = new TopologyOption("2738/2-Wire 8x32 Matrix",
            NationalInstruments.Restricted.Switch.SystemDesign.Resources.LocalizedStrings.Topology_TwoWire8x32Matrix);
    }
}
