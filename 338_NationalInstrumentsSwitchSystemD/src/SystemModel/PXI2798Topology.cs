/*
 * Holds the single 2798 option, sharing the Topology_DualTransfer localized text with the 2598
 * option.
 */
namespace NationalInstruments.Switch.SystemDesign.SystemModel
{
    internal static class PXI2798Topology
    {
        public static readonly TopologyOption DualTransfer = new TopologyOption("2798/Dual Transfer",
            NationalInstruments.Restricted.Switch.SystemDesign.Resources.LocalizedStrings.Topology_DualTransfer);
    }
}
