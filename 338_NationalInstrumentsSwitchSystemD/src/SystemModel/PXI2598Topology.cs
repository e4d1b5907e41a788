/*
 * Holds the single 2598 option, sharing the Topology_DualTransfer localized text with the 2798
 * option.
 */
namespace NationalInstruments.Switch.SystemDesign.SystemModel
{
    internal static class PXI2598Topology
    {
        public static readonly TopologyOption DualTransfer = new TopologyOption("2598/Dual Transfer",
            NationalInstruments.Restricted.Switch.SystemDesign.Resources.LocalizedStrings.Topology_DualTransfer);
    }
}
