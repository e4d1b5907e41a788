/*
 * Supplies the two 2570 topology options; the unlocalized strings differ only after the "2570/"
 * prefix, and each option takes its display text from a separate localized resource.
 */
namespace NationalInstruments.Switch.SystemDesign.SystemModel
{
    internal static class PXI2570Topology
    {
        public static readonly TopologyOption X40SPDT = new TopologyOption("2570/40-SPDT",
            NationalInstruments.Restricted.Switch.SystemDesign.Resources.LocalizedStrings.Topology_40SPDT);
        public static readonly TopologyOption X20DPDT = new TopologyOption("2570/20-DPDT",
            NationalInstruments.Restricted.Switch.SystemDesign.Resources.LocalizedStrings.Topology_20DPDT);
    }
}
