/*
 * Holds the single 2720 option, "2720/Independent", whose localized text is the shared
 * Topology_Independent resource.
 */
namespace NationalInstruments.Switch.SystemDesign.SystemModel
{
    internal static class PXI2720Topology
    {
        public static readonly TopologyOption Independent = new TopologyOption("2720/Independent",
            NationalInstruments.Restricted.Switch.SystemDesign.Resources.LocalizedStrings.Topology_Independent);
    }
}
