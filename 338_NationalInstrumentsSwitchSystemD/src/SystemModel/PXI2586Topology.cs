/*
 * Defines the two 2586 topology options, each created once and pairing an unlocalized
 * "2586/"-prefixed string with its own localized text.
 */
namespace NationalInstruments.Switch.SystemDesign.SystemModel
{
    internal static class PXI2586Topology
    {
        public static readonly TopologyOption X10SPST = new TopologyOption("2586/10-SPST",
            NationalInstruments.Restricted.Switch.SystemDesign.Resources.LocalizedStrings.Topology_10SPST);
        public static readonly TopologyOption X5DPST = new TopologyOption("2586/5-DPST",
            NationalInstruments.Restricted.Switch.SystemDesign.Resources.LocalizedStrings.Topology_5DPST);
    }
}
