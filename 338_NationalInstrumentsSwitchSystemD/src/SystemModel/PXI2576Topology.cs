/*
 * Defines the six 2576 topology options as static readonly fields, each created once when the
 * class is first used and shared by every reader. Five are two-wire multiplexer layouts and one is
 * independent; every option pairs an unlocalized string beginning with "2576/" with text from the
 * localized resources.
 */
namespace NationalInstruments.Switch.SystemDesign.SystemModel
{
    internal static class PXI2576Topology
    {
        public static readonly TopologyOption TwoWire64x1Multiplexer = new TopologyOption("2576/2-Wire 64x1 Mux",
            NationalInstruments.Restricted.Switch.SystemDesign.Resources.LocalizedStrings.Topology_TwoWire64x1Multiplexer);
        public static readonly TopologyOption TwoWireDual32x1Multiplexer = new TopologyOption("2576/2-Wire Dual 32x1 Mux",
            NationalInstruments.Restricted.Switch.SystemDesign.Resources.LocalizedStrings.Topology_TwoWireDual32x1Multiplexer);
        public static readonly TopologyOption TwoWireOctal8x1Multiplexer = new TopologyOption("2576/2-Wire Octal 8x1 Mux",
            NationalInstruments.Restricted.Switch.SystemDesign.Resources.LocalizedStrings.Topology_TwoWireOctal8x1Multiplexer);
        public static readonly TopologyOption TwoWireQuad16x1Multiplexer = new TopologyOption("2576/2-Wire Quad 16x1 Mux",
            NationalInstruments.Restricted.Switch.SystemDesign.Resources.LocalizedStrings.Topology_TwoWireQuad16x1Multiplexer);
        public static readonly TopologyOption TwoWireSixteen4x1Multiplexer = new TopologyOption("2576/2-Wire Sixteen 4x1 Mux",
            NationalInstruments.Restricted.Switch.SystemDesign.Resources.LocalizedStrings.Topology_TwoWireSixteen4x1Multiplexer);
        /// <summary>
        /// Uses the shared Topology_Independent text, so in a display list it can match other
        /// modules' Independent options; only the "2576/" prefix in its unlocalized string keeps it
        /// distinct.
        /// </summary>
        public static readonly TopologyOption Independent = new TopologyOption("2576/Independent",
            NationalInstruments.Restricted.Switch.SystemDesign.Resources.LocalizedStrings.Topology_Independent);
    }
}
