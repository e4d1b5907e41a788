/*
 * Defines the 2566 topology options as shared static readonly instances, each built once from an
 * unlocalized string prefixed with "2566/" and its own localized text.
 */
namespace NationalInstruments.Switch.SystemDesign.SystemModel
{
    internal static class PXI2566Topology
    {
        public static readonly TopologyOption X16SPDT = new TopologyOption("2566/16-SPDT",
            NationalInstruments.Restricted.Switch.SystemDesign.Resources.LocalizedStrings.Topology_16SPDT);
        public static readonly TopologyOption X8DPDT = new TopologyOption("2566/8-DPDT",
            NationalInstruments.Restricted.Switch.SystemDesign.Resources.LocalizedStrings.Topology_8DPDT);
    }
}
