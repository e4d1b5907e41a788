/*
 * Supplies the two 2569 topology options as static readonly fields, each created once and pairing
 * a "2569/"-prefixed unlocalized string with its own localized resource text.
 */
namespace NationalInstruments.Switch.SystemDesign.SystemModel
{
    internal static class PXI2569Topology
    {
        public static readonly TopologyOption X100SPST = new TopologyOption("2569/100-SPST",
            NationalInstruments.Restricted.Switch.SystemDesign.Resources.LocalizedStrings.Topology_100SPST);
        public static readonly TopologyOption X50DPST = new TopologyOption("2569/50-DPST",
            NationalInstruments.Restricted.Switch.SystemDesign.Resources.LocalizedStrings.Topology_50DPST);
    }
}
