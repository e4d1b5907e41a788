/*
 * Holds one 2571 topology option, pairing the unlocalized string "2571/66-SPDT" with localized
 * text.
 */
namespace NationalInstruments.Switch.SystemDesign.SystemModel
{
    internal static class PXI2571Topology
    {
        public static readonly TopologyOption X66SPDT = new TopologyOption("2571/66-SPDT",
            NationalInstruments.Restricted.Switch.SystemDesign.Resources.LocalizedStrings.Topology_66SPDT);
    }
}
