/*
 * Defines an editor node for a Bessel highpass filter over a one-dimensional array of double
 * analog waveforms; the node can be saved as an XML element and turned into a compiler node. The
 * XML factory Create builds the node and calls Init, which adds seven default terminals with a
 * single cutoff input and no sampling-frequency terminal, then lays out the call. When a saved
 * terminal is parsed, AddParsedComponent removes the default terminal with the same identifier so
 * the saved one takes its place. BuildDfirNode passes the node and its terminal info to the
 * compile-side class of the same name, and GetTerminalAliases maps each identifier to a readable
 * name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using NationalInstruments.Core;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.Analysis.SourceModel;
using System.ComponentModel.Composition;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Bessel Highpass Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class BesselHighpassFilterMultipleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// XmlElementName and the parser attribute on Create both pair this local name with the
        /// same namespace, so a saved node of this element is read back through Create.
        /// </summary>
        internal const string ElementName = "BesselHighpassFilterMultipleChannel";

        public override System.Xml.Linq.XName  XmlElementName
        {
            get
            {
                return System.Xml.Linq.XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }

        /// <summary>
        /// Only Target is set here; terminals are added in Init, so a node built with new alone has
        /// no terminals until Init runs.
        /// </summary>
        public BesselHighpassFilterMultipleChannelNode()
            :base()
        {
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Bessel Highpass Filter NChan (Waveform).gvi"));
        }

        /// <summary>
        /// Parser entry point for ElementName: it constructs the node and runs Init before
        /// returning, so a parsed node starts with the full default terminal set.
        /// </summary>
        [NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static BesselHighpassFilterMultipleChannelNode Create(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
        {
            var node = new BesselHighpassFilterMultipleChannelNode();
            node.Init(elementCreateInfo);
            return node;
        }

        protected override void Init(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
        {
            // The base Init runs before any terminal is added, so the terminals below are added to
            // a node the base has already initialised.
            base.Init(elementCreateInfo);
            // Only the signal input is Required; every other terminal is Optional.
            var __sl0_terminal = new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveformArray1D, LocalizationHelpers.NotLocalized("L0"), new NationalInstruments.Core.SMPoint((float)0.0, (float)5));
            __sl0_terminal.Usage = TerminalUsage.Required;
            this.AddComponent(__sl0_terminal);
            // L1 is the single cutoff frequency at y 15; there is no second cutoff input as in the
            // bandpass nodes.
            var __sl1_terminal = new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, PFTypes.Double, LocalizationHelpers.NotLocalized("L1"), new NationalInstruments.Core.SMPoint((float)0.0, (float)15));
            __sl1_terminal.Usage = TerminalUsage.Optional;
            this.AddComponent(__sl1_terminal);
            // This terminal is held in __sl2_terminal, but its identifier is L3 at y 35, the
            // identifier and position the bandpass nodes give the order input. No L2 terminal
            // exists, and row y 25 stays empty.
            var __sl2_terminal = new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, PFTypes.Int32, LocalizationHelpers.NotLocalized("L3"), new NationalInstruments.Core.SMPoint((float)0.0, (float)35));
            __sl2_terminal.Usage = TerminalUsage.Optional;
            this.AddComponent(__sl2_terminal);
            // T0 sits on the top edge at (15, 0); unlike the bandpass nodes, there is no
            // bottom-edge B0 terminal.
            var __tp0_terminal = new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, PFTypes.Boolean, LocalizationHelpers.NotLocalized("T0"), new NationalInstruments.Core.SMPoint((float)15, (float)0.0));
            __tp0_terminal.Usage = TerminalUsage.Optional;
            this.AddComponent(__tp0_terminal);
            // R0 shares row y 5 and the waveform array type with L0, so the filtered waveforms
            // leave opposite the signal input.
            var __sl0_terminal1 = new NationalInstruments.SourceModel.NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveformArray1D, LocalizationHelpers.NotLocalized("R0"), new NationalInstruments.Core.SMPoint((float)50, (float)5));
            __sl0_terminal1.Usage = TerminalUsage.Optional;
            this.AddComponent(__sl0_terminal1);
            var __sl4_terminal = new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, PFTypes.Error, LocalizationHelpers.NotLocalized("L4"), new NationalInstruments.Core.SMPoint((float)0.0, (float)45));
            __sl4_terminal.Usage = TerminalUsage.Optional;
            this.AddComponent(__sl4_terminal);
            var __sl4_terminal1 = new NationalInstruments.SourceModel.NodeTerminal(Direction.Output, PFTypes.Error, LocalizationHelpers.NotLocalized("R4"), new NationalInstruments.Core.SMPoint((float)50, (float)45));
            __sl4_terminal1.Usage = TerminalUsage.Optional;
            this.AddComponent(__sl4_terminal1);

            // Called after all seven terminals are added, so the layout covers every one of them.
            this.LayoutMethodCall(NationalInstruments.SourceModel.MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// A parsed terminal replaces a default one instead of duplicating it. For example, a saved
        /// L0 removes the Required L0 default added by Init, and whatever Usage the parsed terminal
        /// carries is what remains. A terminal with no matching default, or a component that is not
        /// a terminal, goes straight to the base.
        /// </summary>
        protected override void AddParsedComponent(NationalInstruments.SourceModel.Element component)
        {
            if (component is NationalInstruments.SourceModel.NodeTerminal terminal)
            {
                var defaultTerminal = Terminals.FirstOrDefault(testTerminal => testTerminal.TerminalIdentifier == terminal.TerminalIdentifier);
                if (defaultTerminal != null)
                {
                    RemoveComponent(defaultTerminal);
                }
            }
            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Uses single-colon separators, while Target is parsed from the double-colon form of the
        /// same path.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Bessel Highpass Filter NChan (Waveform).gvi");

        public Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The helper argument is not used, and null is passed as the second constructor
            // argument; the compiler node receives this source node and terminalInfo.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.BesselHighpassFilterMultipleChannelNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Static, so one cache is shared by every instance; it is null until GetTerminalAliases is
        /// first read.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Filled on first access and then returned as the same instance afterwards. It has
                // seven keys matching Init and no L2 or B0 entries; for example, L1 maps to cutoff
                // frequency and L3 to order.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L1"] = "cutoff frequency";
                    _terminalAliases["L3"] = "order";
                    _terminalAliases["T0"] = "reset";
                    _terminalAliases["R0"] = "filtered signal";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["R4"] = "error out";
                }
                return _terminalAliases;
            }
        }
    }
}
