/*
 * Holds the fixed set of switch topology choices, with one static class per device number. Each
 * choice is a TopologyOption that pairs an identifier string with localized text for display.
 * Identifiers take the form device number, slash, description, such as "2531/1-Wire Dual 8x32
 * Matrix". Because of that prefix, the same layout on two devices gets distinct values while
 * sharing one display string. Catalog items such as NITB2651CatalogItem pass these instances to
 * SwitchTopologyHelper. Every field here is static readonly, so each option is built once, when
 * its class is first initialized.
 */
#pragma warning disable 1591 // For members without XML comments

using NationalInstruments.Restricted.Switch.SystemDesign;
using NationalInstruments.Restricted.Switch.SystemDesign.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Switch.SystemDesign.SystemModel
{
    /// <summary>
    /// An immutable pair. Both properties are get-only and are assigned only in the constructor, so
    /// an option cannot change once it is created and can be shared freely between catalog items.
    /// </summary>
    internal class TopologyOption
    {
        /// <summary>
        /// This is the device-qualified identifier, for example "2530/Independent". Within this
        /// file it is the only member that distinguishes options from different devices that use
        /// the same display text.
        /// </summary>
        public string Value { get; }
        /// <summary>
        /// This is the text meant for display. Many options in this file share the same value here:
        /// for example, Topology_Independent is used by the 2510, 2512, 2514, 2515, 2527 and 2530
        /// classes. It therefore cannot identify an option on its own.
        /// </summary>
        public string UserVisibleName { get; }

        /// <summary>
        /// Stores both arguments exactly as given, with no null or format checks. The
        /// slash-prefixed shape of Value is kept only by the way the fields below are written.
        /// </summary>
        public TopologyOption(string value, string userVisibleName)
        {
            Value = value;
            UserVisibleName = userVisibleName;
        }

        /// <summary>
        /// Chains to the two-argument constructor, so the identifier also becomes the display name:
        /// new TopologyOption("2510/Independent") sets both properties to "2510/Independent". No
        /// field in this file uses this form.
        /// </summary>
        public TopologyOption(string value)
            : this(value, value)
        {
        }
    }

    /// <summary>
    /// Eight options across one-, two- and four-wire layouts. As the wires per channel double, the
    /// single-mux size halves: 48x1, then 24x1, then 12x1. The dual 12x1 and quad 6x1 arrangements
    /// also multiply to 24, like the two-wire 24x1 mux.
    /// </summary>
    internal static class PXI2501Topology
    {
        public static readonly TopologyOption OneWire48x1Multiplexer = new TopologyOption(
            "2501/1-Wire 48x1 Mux",
            LocalizedStrings.Topology_OneWire48x1Multiplexer);

        /// <summary>
        /// The amplified variants appear only in this class. PXI2503Topology has the other six
        /// layouts with the same display keys but no amplified entries.
        /// </summary>
        public static readonly TopologyOption OneWire48x1AmplifiedMultiplexer = new TopologyOption(
            "2501/1-Wire 48x1 Amplified Mux",
            LocalizedStrings.Topology_OneWire48x1AmplifiedMultiplexer);

        public static readonly TopologyOption TwoWire24x1Multiplexer = new TopologyOption(
            "2501/2-Wire 24x1 Mux",
            LocalizedStrings.Topology_TwoWire24x1Multiplexer);

        public static readonly TopologyOption TwoWire24x1AmplifiedMultiplexer = new TopologyOption(
            "2501/2-Wire 24x1 Amplified Mux",
            LocalizedStrings.Topology_TwoWire24x1AmplifiedMultiplexer);

        public static readonly TopologyOption TwoWireDual12x1Multiplexer = new TopologyOption(
            "2501/2-Wire Dual 12x1 Mux",
            LocalizedStrings.Topology_TwoWireDual12x1Multiplexer);

        public static readonly TopologyOption TwoWireQuad6x1Multiplexer = new TopologyOption(
            "2501/2-Wire Quad 6x1 Mux",
            LocalizedStrings.Topology_TwoWireQuad6x1Multiplexer);

        /// <summary>
        /// Although it is a matrix, this option sits among the multiplexer options. Its display
        /// key, Topology_TwoWire4x6Matrix, is shared with PXI2503Topology.TwoWire4x6Matrix.
        /// </summary>
        public static readonly TopologyOption TwoWire4x6Matrix = new TopologyOption(
            "2501/2-Wire 4x6 Matrix",
            LocalizedStrings.Topology_TwoWire4x6Matrix);

        public static readonly TopologyOption FourWire12x1Multiplexer = new TopologyOption(
            "2501/4-Wire 12x1 Mux",
            LocalizedStrings.Topology_FourWire12x1Multiplexer);
    }

    /// <summary>
    /// Same six layouts and display keys as PXI2501Topology minus the two amplified ones. Only the
    /// "2503/" prefix in each Value tells the two sets apart.
    /// </summary>
    internal static class PXI2503Topology
    {
        public static readonly TopologyOption OneWire48x1Multiplexer = new TopologyOption(
            "2503/1-Wire 48x1 Mux",
            LocalizedStrings.Topology_OneWire48x1Multiplexer);

        public static readonly TopologyOption TwoWire24x1Multiplexer = new TopologyOption(
            "2503/2-Wire 24x1 Mux",
            LocalizedStrings.Topology_TwoWire24x1Multiplexer);

        public static readonly TopologyOption TwoWireDual12x1Multiplexer = new TopologyOption(
            "2503/2-Wire Dual 12x1 Mux",
            LocalizedStrings.Topology_TwoWireDual12x1Multiplexer);

        public static readonly TopologyOption TwoWireQuad6x1Multiplexer = new TopologyOption(
            "2503/2-Wire Quad 6x1 Mux",
            LocalizedStrings.Topology_TwoWireQuad6x1Multiplexer);

        public static readonly TopologyOption TwoWire4x6Matrix = new TopologyOption(
            "2503/2-Wire 4x6 Matrix",
            LocalizedStrings.Topology_TwoWire4x6Matrix);

        public static readonly TopologyOption FourWire12x1Multiplexer = new TopologyOption(
            "2503/4-Wire 12x1 Mux",
            LocalizedStrings.Topology_FourWire12x1Multiplexer);
    }

    /// <summary>
    /// Four device classes, 2510, 2512, 2514 and 2515, each offer only an Independent option. All
    /// four use the same localized text and differ only in the number before the slash in Value.
    /// </summary>
    internal static class PXI2510Topology
    {
        public static readonly TopologyOption Independent = new TopologyOption(
            "2510/Independent",
            LocalizedStrings.Topology_Independent);
    }

    internal static class PXI2512Topology
    {
        public static readonly TopologyOption Independent = new TopologyOption(
            "2512/Independent",
            LocalizedStrings.Topology_Independent);
    }

    internal static class PXI2514Topology
    {
        public static readonly TopologyOption Independent = new TopologyOption(
            "2514/Independent",
            LocalizedStrings.Topology_Independent);
    }

    internal static class PXI2515Topology
    {
        public static readonly TopologyOption Independent = new TopologyOption(
            "2515/Independent",
            LocalizedStrings.Topology_Independent);
    }

    /// <summary>
    /// These four single-option classes, 2520 to 2523, name their fields with a leading X because a
    /// C# identifier cannot start with a digit. The Value strings keep the plain form, as in
    /// "2520/80-SPST".
    /// </summary>
    internal static class PXI2520Topology
    {
        public static readonly TopologyOption X80SPST = new TopologyOption(
            "2520/80-SPST",
            LocalizedStrings.Topology_80SPST);
    }

    internal static class PXI2521Topology
    {
        public static readonly TopologyOption X40DPST = new TopologyOption(
            "2521/40-DPST",
            LocalizedStrings.Topology_40DPST);
    }

    internal static class PXI2522Topology
    {
        public static readonly TopologyOption X53SPDT = new TopologyOption(
            "2522/53-SPDT",
            LocalizedStrings.Topology_53SPDT);
    }

    internal static class PXI2523Topology
    {
        public static readonly TopologyOption X26DPDT = new TopologyOption(
            "2523/26-DPDT",
            LocalizedStrings.Topology_26DPDT);
    }

    /// <summary>
    /// Five one-wire multiplexer arrangements that all multiply to 128: 16x8, 8x16, 4x32, 2x64 and
    /// 1x128. The fields are declared from most to fewest muxes.
    /// </summary>
    internal static class PXI2524Topology
    {
        public static readonly TopologyOption OneWireSixteen8x1Multiplexer = new TopologyOption(
            "2524/1-Wire Sixteen 8x1 Mux",
            LocalizedStrings.Topology_OneWireSixteen8x1Multiplexer);

        public static readonly TopologyOption OneWireOctal16x1Multiplexer = new TopologyOption(
            "2524/1-Wire Octal 16x1 Mux",
            LocalizedStrings.Topology_OneWireOctal16x1Multiplexer);

        public static readonly TopologyOption OneWireQuad32x1Multiplexer = new TopologyOption(
            "2524/1-Wire Quad 32x1 Mux",
            LocalizedStrings.Topology_OneWireQuad32x1Multiplexer);

        public static readonly TopologyOption OneWireDual64x1Multiplexer = new TopologyOption(
            "2524/1-Wire Dual 64x1 Mux",
            LocalizedStrings.Topology_OneWireDual64x1Multiplexer);

        public static readonly TopologyOption OneWire128x1Multiplexer = new TopologyOption(
            "2524/1-Wire 128x1 Mux",
            LocalizedStrings.Topology_OneWire128x1Multiplexer);
    }

    /// <summary>
    /// The two-wire counterpart of the PXI2524 ladder, with every arrangement multiplying to 64:
    /// 16x4, 8x8, 4x16, 2x32 and 1x64. It uses the same display keys as the PXI2576 options passed
    /// by NITB2676CatalogItem.
    /// </summary>
    internal static class PXI2525Topology
    {
        public static readonly TopologyOption TwoWireSixteen4x1Multiplexer = new TopologyOption(
            "2525/2-Wire Sixteen 4x1 Mux",
            LocalizedStrings.Topology_TwoWireSixteen4x1Multiplexer);

        public static readonly TopologyOption TwoWireOctal8x1Multiplexer = new TopologyOption(
            "2525/2-Wire Octal 8x1 Mux",
            LocalizedStrings.Topology_TwoWireOctal8x1Multiplexer);

        public static readonly TopologyOption TwoWireQuad16x1Multiplexer = new TopologyOption(
            "2525/2-Wire Quad 16x1 Mux",
            LocalizedStrings.Topology_TwoWireQuad16x1Multiplexer);

        public static readonly TopologyOption TwoWireDual32x1Multiplexer = new TopologyOption(
            "2525/2-Wire Dual 32x1 Mux",
            LocalizedStrings.Topology_TwoWireDual32x1Multiplexer);

        public static readonly TopologyOption TwoWire64x1Multiplexer = new TopologyOption(
            "2525/2-Wire 64x1 Mux",
            LocalizedStrings.Topology_TwoWire64x1Multiplexer);
    }

    /// <summary>
    /// Two options whose sizes halve from one-wire to two-wire, 158 to 79.
    /// </summary>
    internal static class PXI2526Topology
    {
        public static readonly TopologyOption OneWire158x1Multiplexer = new TopologyOption(
            "2526/1-Wire 158x1 Mux",
            LocalizedStrings.Topology_OneWire158x1Multiplexer);

        public static readonly TopologyOption TwoWire79x1Multiplexer = new TopologyOption(
            "2526/2-Wire 79x1 Mux",
            LocalizedStrings.Topology_TwoWire79x1Multiplexer);
    }

    /// <summary>
    /// Six options mixing one-, two- and four-wire multiplexers with an Independent entry. The
    /// sizes halve with each doubling of wires, from 64 to 32 to 16.
    /// </summary>
    internal static class PXI2527Topology
    {
        public static readonly TopologyOption OneWire64x1Multiplexer = new TopologyOption(
            "2527/1-Wire 64x1 Mux",
            LocalizedStrings.Topology_OneWire64x1Multiplexer);

        public static readonly TopologyOption OneWireDual32x1Multiplexer = new TopologyOption(
            "2527/1-Wire Dual 32x1 Mux",
            LocalizedStrings.Topology_OneWireDual32x1Multiplexer);

        public static readonly TopologyOption TwoWire32x1Multiplexer = new TopologyOption(
            "2527/2-Wire 32x1 Mux",
            LocalizedStrings.Topology_TwoWire32x1Multiplexer);

        public static readonly TopologyOption TwoWireDual16x1Multiplexer = new TopologyOption(
            "2527/2-Wire Dual 16x1 Mux",
            LocalizedStrings.Topology_TwoWireDual16x1Multiplexer);

        public static readonly TopologyOption FourWire16x1Multiplexer = new TopologyOption(
            "2527/4-Wire 16x1 Mux",
            LocalizedStrings.Topology_FourWire16x1Multiplexer);

        public static readonly TopologyOption Independent = new TopologyOption(
            "2527/Independent",
            LocalizedStrings.Topology_Independent);
    }

    /// <summary>
    /// The field names include Single or Dual, but the Value strings do not say "Single". Any code
    /// matching on Value must therefore use the text exactly as written, such as "2529/2-Wire 8x16
    /// Matrix". These three options use display keys that carry no wire count.
    /// </summary>
    internal static class PXI2529Topology
    {
        public static readonly TopologyOption TwoWireSingle8x16Matrix = new TopologyOption(
            "2529/2-Wire 8x16 Matrix",
            LocalizedStrings.Topology_8x16Matrix);

        public static readonly TopologyOption TwoWireSingle4x32Matrix = new TopologyOption(
            "2529/2-Wire 4x32 Matrix",
            LocalizedStrings.Topology_4x32Matrix);

        public static readonly TopologyOption TwoWireDual4x16Matrix = new TopologyOption(
            "2529/2-Wire Dual 4x16 Matrix",
            LocalizedStrings.Topology_Dual4x16Matrix);
    }

    /// <summary>
    /// Thirteen options, mixing multiplexers, matrices and an Independent entry, in declaration
    /// order rather than grouped by kind. Nothing here collects them into a list, so that order has
    /// no effect in this file.
    /// </summary>
    internal static class PXI2530Topology
    {
        public static readonly TopologyOption OneWire128x1Multiplexer = new TopologyOption(
            "2530/1-Wire 128x1 Mux",
            LocalizedStrings.Topology_OneWire128x1Multiplexer);

        public static readonly TopologyOption OneWireDual64x1Multiplexer = new TopologyOption(
            "2530/1-Wire Dual 64x1 Mux",
            LocalizedStrings.Topology_OneWireDual64x1Multiplexer);

        public static readonly TopologyOption TwoWire64x1Multiplexer = new TopologyOption(
            "2530/2-Wire 64x1 Mux",
            LocalizedStrings.Topology_TwoWire64x1Multiplexer);

        public static readonly TopologyOption FourWire32x1Multiplexer = new TopologyOption(
            "2530/4-Wire 32x1 Mux",
            LocalizedStrings.Topology_FourWire32x1Multiplexer);

        public static readonly TopologyOption OneWire4x32Matrix = new TopologyOption(
            "2530/1-Wire 4x32 Matrix",
            LocalizedStrings.Topology_OneWire4x32Matrix);

        public static readonly TopologyOption OneWire8x16Matrix = new TopologyOption(
            "2530/1-Wire 8x16 Matrix",
            LocalizedStrings.Topology_OneWire8x16Matrix);

        public static readonly TopologyOption OneWireOctal16x1Multiplexer = new TopologyOption(
            "2530/1-Wire Octal 16x1 Mux",
            LocalizedStrings.Topology_OneWireOctal16x1Multiplexer);

        public static readonly TopologyOption OneWireQuad32x1Multiplexer = new TopologyOption(
            "2530/1-Wire Quad 32x1 Mux",
            LocalizedStrings.Topology_OneWireQuad32x1Multiplexer);

        public static readonly TopologyOption TwoWire4x16Matrix = new TopologyOption(
            "2530/2-Wire 4x16 Matrix",
            LocalizedStrings.Topology_TwoWire4x16Matrix);

        public static readonly TopologyOption TwoWireDual32x1Multiplexer = new TopologyOption(
            "2530/2-Wire Dual 32x1 Mux",
            LocalizedStrings.Topology_TwoWireDual32x1Multiplexer);

        public static readonly TopologyOption TwoWireQuad16x1Multiplexer = new TopologyOption(
            "2530/2-Wire Quad 16x1 Mux",
            LocalizedStrings.Topology_TwoWireQuad16x1Multiplexer);

        public static readonly TopologyOption FourWireDual16x1Multiplexer = new TopologyOption(
            "2530/4-Wire Dual 16x1 Mux",
            LocalizedStrings.Topology_FourWireDual16x1Multiplexer);

        public static readonly TopologyOption Independent = new TopologyOption(
            "2530/Independent",
            LocalizedStrings.Topology_Independent);
    }

    /// <summary>
    /// Five one-wire matrix layouts that all multiply to 512 crosspoints: 4x128, 8x64, 2x4x64,
    /// 2x8x32 and 16x2x16. NITB2651CatalogItem uses OneWireDual8x32Matrix.
    /// </summary>
    internal static class PXI2531Topology
    {
        public static readonly TopologyOption OneWire4x128Matrix = new TopologyOption(
            "2531/1-Wire 4x128 Matrix",
            LocalizedStrings.Topology_OneWire4x128Matrix);

        public static readonly TopologyOption OneWire8x64Matrix = new TopologyOption(
            "2531/1-Wire 8x64 Matrix",
            LocalizedStrings.Topology_OneWire8x64Matrix);

        public static readonly TopologyOption OneWireDual4x64Matrix = new TopologyOption(
            "2531/1-Wire Dual 4x64 Matrix",
            LocalizedStrings.Topology_OneWireDual4x64Matrix);

        public static readonly TopologyOption OneWireDual8x32Matrix = new TopologyOption(
            "2531/1-Wire Dual 8x32 Matrix",
            LocalizedStrings.Topology_OneWireDual8x32Matrix);

        public static readonly TopologyOption OneWireSixteen2x16Matrix = new TopologyOption(
            "2531/1-Wire Sixteen 2x16 Matrix",
            LocalizedStrings.Topology_OneWireSixteen2x16Matrix);
    }

    /// <summary>
    /// Twelve options, eight one-wire and four two-wire. Several reuse the display keys of
    /// PXI2531Topology, so for example both OneWire4x128Matrix fields show the same text. Only the
    /// "2531/" or "2532/" prefix in Value tells them apart.
    /// </summary>
    internal static class PXI2532Topology
    {
        public static readonly TopologyOption OneWire16x32Matrix = new TopologyOption(
            "2532/1-Wire 16x32 Matrix",
            LocalizedStrings.Topology_OneWire16x32Matrix);

        public static readonly TopologyOption OneWire4x128Matrix = new TopologyOption(
            "2532/1-Wire 4x128 Matrix",
            LocalizedStrings.Topology_OneWire4x128Matrix);

        public static readonly TopologyOption OneWire8x64Matrix = new TopologyOption(
            "2532/1-Wire 8x64 Matrix",
            LocalizedStrings.Topology_OneWire8x64Matrix);

        public static readonly TopologyOption OneWireDual16x16Matrix = new TopologyOption(
            "2532/1-Wire Dual 16x16 Matrix",
            LocalizedStrings.Topology_OneWireDual16x16Matrix);

        public static readonly TopologyOption OneWireDual4x64Matrix = new TopologyOption(
            "2532/1-Wire Dual 4x64 Matrix",
            LocalizedStrings.Topology_OneWireDual4x64Matrix);

        public static readonly TopologyOption OneWireDual8x32Matrix = new TopologyOption(
            "2532/1-Wire Dual 8x32 Matrix",
            LocalizedStrings.Topology_OneWireDual8x32Matrix);

        public static readonly TopologyOption OneWireQuad4x32Matrix = new TopologyOption(
            "2532/1-Wire Quad 4x32 Matrix",
            LocalizedStrings.Topology_OneWireQuad4x32Matrix);

        public static readonly TopologyOption OneWireSixteen2x16Matrix = new TopologyOption(
            "2532/1-Wire Sixteen 2x16 Matrix",
            LocalizedStrings.Topology_OneWireSixteen2x16Matrix);

        public static readonly TopologyOption TwoWire16x16Matrix = new TopologyOption(
            "2532/2-Wire 16x16 Matrix",
            LocalizedStrings.Topology_TwoWire16x16Matrix);

        public static readonly TopologyOption TwoWire4x64Matrix = new TopologyOption(
            "2532/2-Wire 4x64 Matrix",
            LocalizedStrings.Topology_TwoWire4x64Matrix);

        public static readonly TopologyOption TwoWire8x32Matrix = new TopologyOption(
            "2532/2-Wire 8x32 Matrix",
            LocalizedStrings.Topology_TwoWire8x32Matrix);

        public static readonly TopologyOption TwoWireDual4x32Matrix = new TopologyOption(
            "2532/2-Wire Dual 4x32 Matrix",
            LocalizedStrings.Topology_TwoWireDual4x32Matrix);
    }

    /// <summary>
    /// Classes 2533 through 2541 each hold one one-wire matrix. Their display keys are not shared
    /// with the other classes in this file.
    /// </summary>
    internal static class PXI2533Topology
    {
        public static readonly TopologyOption OneWire4x64Matrix = new TopologyOption(
            "2533/1-Wire 4x64 Matrix",
            LocalizedStrings.Topology_OneWire4x64Matrix);
    }

    internal static class PXI2534Topology
    {
        public static readonly TopologyOption OneWire8x32Matrix = new TopologyOption(
            "2534/1-Wire 8x32 Matrix",
            LocalizedStrings.Topology_OneWire8x32Matrix);
    }

    internal static class PXI2535Topology
    {
        public static readonly TopologyOption OneWire4x136Matrix = new TopologyOption(
            "2535/1-Wire 4x136 Matrix",
            LocalizedStrings.Topology_OneWire4x136Matrix);
    }

    internal static class PXI2536Topology
    {
        public static readonly TopologyOption OneWire8x68Matrix = new TopologyOption(
            "2536/1-Wire 8x68 Matrix",
            LocalizedStrings.Topology_OneWire8x68Matrix);
    }

    internal static class PXI2540Topology
    {
        public static readonly TopologyOption OneWire8x9Matrix = new TopologyOption(
            "2540/1-Wire 8x9 Matrix",
            LocalizedStrings.Topology_OneWire8x9Matrix);
    }

    internal static class PXI2541Topology
    {
        public static readonly TopologyOption OneWire8x12Matrix = new TopologyOption(
            "2541/1-Wire 8x12 Matrix",
            LocalizedStrings.Topology_OneWire8x12Matrix);
    }

    /// <summary>
    /// From here, each class holds a single terminated or plain mux, or a switch option. PXI2545
    /// and PXI2555 both use Topology_4x1TerminatedMultiplexer for their display text.
    /// </summary>
    internal static class PXI2542Topology
    {
        public static readonly TopologyOption Quad2x1TerminatedMultiplexer = new TopologyOption(
            "2542/Quad 2x1 Terminated Mux",
            LocalizedStrings.Topology_Quad2x1TerminatedMultiplexer);
    }

    internal static class PXI2543Topology
    {
        public static readonly TopologyOption Dual4x1TerminatedMultiplexer = new TopologyOption(
            "2543/Dual 4x1 Terminated Mux",
            LocalizedStrings.Topology_Dual4x1TerminatedMultiplexer);
    }

    internal static class PXI2544Topology
    {
        public static readonly TopologyOption Single8x1TerminatedMultiplexer = new TopologyOption(
            "2544/8x1 Terminated Mux",
            LocalizedStrings.Topology_8x1TerminatedMultiplexer);
    }

    internal static class PXI2545Topology
    {
        public static readonly TopologyOption Single4x1TerminatedMultiplexer = new TopologyOption(
            "2545/4x1 Terminated Mux",
            LocalizedStrings.Topology_4x1TerminatedMultiplexer);
    }

    /// <summary>
    /// The 254x and 255x classes mirror each other. The 2546 and 2556 classes share the Dual4x1
    /// key, 2547 and 2557 the 8x1 key, 2548 and 2558 the 4SPDT key, and 2549 and 2559 the
    /// Terminated2SPDT key.
    /// </summary>
    internal static class PXI2546Topology
    {
        public static readonly TopologyOption Dual4x1Multiplexer = new TopologyOption(
            "2546/Dual 4x1 Mux",
            LocalizedStrings.Topology_Dual4x1Multiplexer);
    }

    internal static class PXI2547Topology
    {
        public static readonly TopologyOption Single8x1Multiplexer = new TopologyOption(
            "2547/8x1 Mux",
            LocalizedStrings.Topology_8x1Multiplexer);
    }

    internal static class PXI2548Topology
    {
        public static readonly TopologyOption X4SPDT = new TopologyOption(
            "2548/4-SPDT",
            LocalizedStrings.Topology_4SPDT);
    }

    internal static class PXI2549Topology
    {
        public static readonly TopologyOption Terminated2SPDT = new TopologyOption(
            "2549/Terminated 2-SPDT",
            LocalizedStrings.Topology_Terminated2SPDT);
    }

    /// <summary>
    /// A plain 4x1 mux. Its terminated counterpart is PXI2555Topology, and the display keys differ
    /// only by the word Terminated.
    /// </summary>
    internal static class PXI2554Topology
    {
        public static readonly TopologyOption Single4x1Multiplexer = new TopologyOption(
            "2554/4x1 Mux",
            LocalizedStrings.Topology_4x1Multiplexer);
    }

    internal static class PXI2555Topology
    {
        public static readonly TopologyOption Single4x1TerminatedMultiplexer = new TopologyOption(
            "2555/4x1 Terminated Mux",
            LocalizedStrings.Topology_4x1TerminatedMultiplexer);
    }

    internal static class PXI2556Topology
    {
        public static readonly TopologyOption Dual4x1Multiplexer = new TopologyOption(
            "2556/Dual 4x1 Mux",
            LocalizedStrings.Topology_Dual4x1Multiplexer);
    }

    internal static class PXI2557Topology
    {
        public static readonly TopologyOption Single8x1Multiplexer = new TopologyOption(
            "2557/8x1 Mux",
            LocalizedStrings.Topology_8x1Multiplexer);
    }

    internal static class PXI2558Topology
    {
        public static readonly TopologyOption X4SPDT = new TopologyOption(
            "2558/4-SPDT",
            LocalizedStrings.Topology_4SPDT);
    }

    internal static class PXI2559Topology
    {
        public static readonly TopologyOption Terminated2SPDT = new TopologyOption(
            "2559/Terminated 2-SPDT",
            LocalizedStrings.Topology_Terminated2SPDT);
    }

    /// <summary>
    /// Two options on one device: 16 single-pole or 8 double-pole positions. The fields carry the X
    /// prefix because their names would otherwise begin with a digit.
    /// </summary>
    internal static class PXI2564Topology
    {
        public static readonly TopologyOption X16SPST = new TopologyOption(
            "2564/16-SPST",
            LocalizedStrings.Topology_16SPST);

        public static readonly TopologyOption X8DPST = new TopologyOption(
            "2564/8-DPST",
            LocalizedStrings.Topology_8DPST);
    }
}
