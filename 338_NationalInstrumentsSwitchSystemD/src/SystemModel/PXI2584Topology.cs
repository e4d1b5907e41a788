/*
 * Defines the four 2584 topology options: three multiplexer layouts mixing one-wire and two-wire
 * forms, plus an independent option, each pairing a "2584/"-prefixed unlocalized string with
 * localized text.
 */
namespace NationalInstruments.Switch.SystemDesign.SystemModel
{
    internal static class PXI2584Topology
    {
        public static readonly TopologyOption OneWire12x1Multiplexer = new TopologyOption("2584/1-Wire 12x1 Mux",
            NationalInstruments.Restricted.Switch.SystemDesign.Resources.LocalizedStrings.Topology_OneWire12x1Multiplexer);
        public static readonly TopologyOption OneWireDual6x1Multiplexer = new TopologyOption("2584/1-Wire Dual 6x1 Mux",
            NationalInstruments.Restricted.Switch.SystemDesign.Resources.LocalizedStrings.Topology_OneWireDual6x1Multiplexer);
        public static readonly TopologyOption TwoWire6x1Multiplexer = new TopologyOption("2584/2-Wire 6x1 Mux",
            NationalInstruments.Restricted.Switch.SystemDesign.Resources.LocalizedStrings.Topology_TwoWire6x1Multiplexer);
        /// <summary>
        /// Reuses the Topology_Independent resource shared across modules, so the localized text
        /// alone cannot identify this as the 2584 option.
        /// </summary>
        public static readonly TopologyOption Independent = new TopologyOption("2584/Independent",
            NationalInstruments.Restricted.Switch.SystemDesign.Resources.LocalizedStrings.Topology_Independent);
    }
}
