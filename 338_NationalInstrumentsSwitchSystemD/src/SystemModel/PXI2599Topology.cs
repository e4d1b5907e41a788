/*
 * Holds the single 2599 option, sharing the Topology_2SPDT localized text with the 2799 option.
 */
using NationalInstruments.Restricted.Switch.SystemDesign.Resources;

namespace NationalInstruments.Switch.SystemDesign.SystemModel
{
    internal static class PXI2599Topology
    {
        public static readonly TopologyOption X2SPDT = new TopologyOption(
            "2599/2-SPDT",
            LocalizedStrings.Topology_2SPDT);
    }
}
