/*
 * Defines the two 2568 topology options; each unlocalized string starts with the model number and
 * a slash, followed by the topology name, while the display text comes from localized resources.
 */
namespace NationalInstruments.Switch.SystemDesign.SystemModel
{
    internal static class PXI2568Topology
    {
        public static readonly TopologyOption X31SPST = new TopologyOption("2568/31-SPST",
            NationalInstruments.Restricted.Switch.SystemDesign.Resources.LocalizedStrings.Topology_31SPST);
        public static readonly TopologyOption X15DPST = new TopologyOption("2568/15-DPST",
            NationalInstruments.Restricted.Switch.SystemDesign.Resources.LocalizedStrings.Topology_15DPST);
    }
}
