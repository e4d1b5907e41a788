/*
 * Defines the three 2575 multiplexer topology options, each pairing an unlocalized
 * "2575/"-prefixed string with its own localized resource text.
 */
namespace NationalInstruments.Switch.SystemDesign.SystemModel
{
    internal static class PXI2575Topology
    {
        public static readonly TopologyOption OneWire196x1Multiplexer = new TopologyOption("2575/1-Wire 196x1 Mux",
            NationalInstruments.Restricted.Switch.SystemDesign.Resources.LocalizedStrings.Topology_OneWire196x1Multiplexer);
        /// <summary>
        /// Both two-wire options share a prefix and differ only in the channel count, 98 versus 95,
        /// so the full string is needed to tell them apart.
        /// </summary>
        public static readonly TopologyOption TwoWire98x1Multiplexer = new TopologyOption("2575/2-Wire 98x1 Mux",
            NationalInstruments.Restricted.Switch.SystemDesign.Resources.LocalizedStrings.Topology_TwoWire98x1Multiplexer);
        public static readonly TopologyOption TwoWire95x1Multiplexer = new TopologyOption("2575/2-Wire 95x1 Mux",
            NationalInstruments.Restricted.Switch.SystemDesign.Resources.LocalizedStrings.Topology_TwoWire95x1Multiplexer);
    }
}
