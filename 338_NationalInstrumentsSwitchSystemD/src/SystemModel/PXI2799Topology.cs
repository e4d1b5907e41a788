/*
 * Holds the single 2799 option, sharing the Topology_2SPDT localized text with the 2599 option.
 */
using NationalInstruments.Restricted.Switch.SystemDesign.Resources;

namespace NationalInstruments.Switch.SystemDesign.SystemModel
{
    internal static class PXI2799Topology
    {
        public static readonly TopologyOption X2SPDT = new TopologyOption(
            "2799/2-SPDT",
            LocalizedStrings.Topology_2SPDT);
    }
}
