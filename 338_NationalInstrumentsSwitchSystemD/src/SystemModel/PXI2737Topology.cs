/*
 * Holds the single 2737 topology option, pairing "2737/2-Wire 4x64 Matrix" with the localized
 * Topology_TwoWire4x64Matrix text.
 */
namespace NationalInstruments.Switch.SystemDesign.SystemModel
{
    internal static class PXI2737Topology
    {
        public static readonly TopologyOption TwoWire4x64Matrix = new TopologyOption("2737/2-Wire 4x64 Matrix",
            NationalInstruments.Restricted.Switch.SystemDesign.Resources.LocalizedStrings.Topology_TwoWire4x64Matrix);
    }
}
