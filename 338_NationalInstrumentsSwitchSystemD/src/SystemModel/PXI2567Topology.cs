/*
 * Exposes one topology option, "2567/Independent", whose localized text is the
 * Topology_Independent resource that several other modules' options also use.
 */
namespace NationalInstruments.Switch.SystemDesign.SystemModel
{
    internal static class PXI2567Topology
    {
        public static readonly TopologyOption Independent = new TopologyOption("2567/Independent",
            NationalInstruments.Restricted.Switch.SystemDesign.Resources.LocalizedStrings.Topology_Independent);
    }
}
