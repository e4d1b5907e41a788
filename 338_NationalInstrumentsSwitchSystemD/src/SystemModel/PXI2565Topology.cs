/*
 * Holds one topology option for the 2565, built from the unlocalized string "2565/16-SPST" and
 * localized text.
 */
namespace NationalInstruments.Switch.SystemDesign.SystemModel
{
    internal static class PXI2565Topology
    {
        public static readonly TopologyOption X16SPST = new TopologyOption("2565/16-SPST",
            NationalInstruments.Restricted.Switch.SystemDesign.Resources.LocalizedStrings.Topology_16SPST);
    }
}
