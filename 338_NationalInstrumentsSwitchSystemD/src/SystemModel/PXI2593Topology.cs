/*
 * Defines the five 2593 topology options as static readonly fields, each built once from an
 * unlocalized "2593/"-prefixed string and localized text. Four are multiplexer layouts, two of
 * them terminated, and the last is the independent option.
 */
namespace NationalInstruments.Switch.SystemDesign.SystemModel
{
    internal static class PXI2593Topology
    {
        public static readonly TopologyOption OneWire16x1Multiplexer = new TopologyOption("2593/16x1 Mux",
            NationalInstruments.Restricted.Switch.SystemDesign.Resources.LocalizedStrings.Topology_OneWire16x1Multiplexer);
        public static readonly TopologyOption OneWireDual8x1Multiplexer = new TopologyOption("2593/Dual 8x1 Mux",
            NationalInstruments.Restricted.Switch.SystemDesign.Resources.LocalizedStrings.Topology_OneWireDual8x1Multiplexer);
        /// <summary>
        /// The terminated variants have their own localized resources, separate from the plain 16x1
        /// and dual 8x1 layouts above.
        /// </summary>
        public static readonly TopologyOption OneWire8x1TerminatedMultiplexer = new TopologyOption("2593/8x1 Terminated Mux",
            NationalInstruments.Restricted.Switch.SystemDesign.Resources.LocalizedStrings.Topology_OneWire8x1TerminatedMultiplexer);
        public static readonly TopologyOption OneWireDual4x1TerminatedMultiplexer = new TopologyOption("2593/Dual 4x1 Terminated Mux",
            NationalInstruments.Restricted.Switch.SystemDesign.Resources.LocalizedStrings.Topology_OneWireDual4x1TerminatedMultiplexer);
        /// <summary>
        /// Shares the Topology_Independent text with other modules, so only the unlocalized string
        /// carries the model number.
        /// </summary>
        public static readonly TopologyOption Independent = new TopologyOption("2593/Independent",
            NationalInstruments.Restricted.Switch.SystemDesign.Resources.LocalizedStrings.Topology_Independent);
    }
}
