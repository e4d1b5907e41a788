/*
 * Models a diagram node that calls a Chebyshev bandstop filter over a one-dimensional array of
 * double analog waveforms. The parser calls Create, which constructs the node, with its call
 * target set, and then runs Init to add nine default terminals and lay out the call. Terminals
 * read from a saved file afterwards go through AddParsedComponent and replace the default with the
 * same identifier. BuildDfirNode passes the node on to a compilation-layer class of the same name,
 * and a static table shared by all instances maps terminal identifiers to display names.
 */
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Compiler;
using NationalInstruments.SourceModel.Persistence;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Linq;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// SourceModel component for calling Chebyshev Bandstop Filter NChan 
    /// (Waveform).gvi Identifier = NI:Analysis:Filtering:Chebyshev Bandstop Filter NChan (Waveform).gvi
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Chebyshev Bandstop Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class ChebyshevBandstopFilterMultipleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Shared by XmlElementName and repeated in the parser attribute on Create, so saved
        /// elements with this name become this node.
        /// </summary>
        internal const string ElementName = "ChebyshevBandstopFilterMultipleChannel";

        /// <summary>
        /// Initializes a new instance of the <see cref="ChebyshevBandstopFilterMultipleChannelNode"/> class.
        /// </summary>
        public ChebyshevBandstopFilterMultipleChannelNode()
        {
            // The target string uses double colons, while FunctionIdentifier below uses single
            // colons.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Chebyshev Bandstop Filter NChan (Waveform).gvi"));
        }

        /// <summary>
        /// Gets the XML element name that was used to create this element.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                // The namespace here must match the one in the XmlParserFactoryMethod attribute
                // for saved elements to reach Create.
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        /// <summary>
        /// Gets a TerminalAlias dictionary.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Filled on the first read only; every later read and every instance returns the
                // same cached dictionary.
                if (_terminalAliases == null)
                {
                    // Dictionary.Add throws on a repeated key, so each identifier must appear
                    // once.
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases.Add("L0", "signal");
                    _terminalAliases.Add("L1", "low cutoff frequency");
                    _terminalAliases.Add("L2", "high cutoff frequency");
                    _terminalAliases.Add("L3", "order");
                    _terminalAliases.Add("T0", "reset");
                    _terminalAliases.Add("R0", "filtered signal");
                    // There is no B0 entry because Init creates no B0 terminal; the nine keys
                    // match the nine terminals exactly.
                    _terminalAliases.Add("B1", "passband ripple");
                    _terminalAliases.Add("L4", "error in");
                    _terminalAliases.Add("R4", "error out");
                }

                return _terminalAliases;
            }
        } // TerminalAliases

        [XmlParserFactoryMethod("ChebyshevBandstopFilterMultipleChannel", "http://www.ni.com/LabVIEW.VI")]
        public static ChebyshevBandstopFilterMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            ChebyshevBandstopFilterMultipleChannelNode element = new ChebyshevBandstopFilterMultipleChannelNode();
            // The constructor sets only Target, so this Init call is what adds the terminals and
            // runs the layout.
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Performs the initialization that is common to both the parser-used factory method and the ctor used to
        /// programmatically create an element.
        /// </summary>
        /// <param name="elementCreateInfo">Additional info needed to create the element.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);

            // Signal in and filtered signal out both use the one-dimensional waveform array type.
            // Every one of the nine terminals is set to TerminalUsage.Optional.
            NodeTerminal terminal0 = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveformArray1D, "L0", new SMPoint(0, 5));
            // Only the signal is marked Optional; all others, outputs included, are marked Param.
            terminal0.Usage = TerminalUsage.Optional;
            AddComponent(terminal0);
            NodeTerminal terminal1 = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0, 15));
            terminal1.Usage = TerminalUsage.Optional;
            AddComponent(terminal1);
            NodeTerminal terminal2 = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint(0, 25));
            terminal2.Usage = TerminalUsage.Optional;
            AddComponent(terminal2);
            NodeTerminal terminal3 = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0, 35));
            terminal3.Usage = TerminalUsage.Optional;
            AddComponent(terminal3);
            // The Boolean reset input is the only terminal on the top edge, at (15, 0).
            NodeTerminal terminal4 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0));
            terminal4.Usage = TerminalUsage.Optional;
            AddComponent(terminal4);
            NodeTerminal terminal5 = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveformArray1D, "R0", new SMPoint(50, 5));
            terminal5.Usage = TerminalUsage.Optional;
            AddComponent(terminal5);
            // Passband ripple is the only bottom-edge terminal, at (25, 50).
            NodeTerminal terminalB1 = new NodeTerminal(Direction.Input, PFTypes.Double, "B1", new SMPoint(25, 50));
            terminalB1.Usage = TerminalUsage.Optional;
            AddComponent(terminalB1);
            // Error in and error out share row y 45, one on each side.
            NodeTerminal terminalL4 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
            terminalL4.Usage = TerminalUsage.Optional;
            AddComponent(terminalL4);
            NodeTerminal terminalR4 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
            terminalR4.Usage = TerminalUsage.Optional;
            AddComponent(terminalR4);

            // Called after the last terminal is added, so the layout covers all nine.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        protected override void AddParsedComponent(Element component)
        {
            // A component that is not a terminal falls through to the base class unchanged.
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Looks for the default terminal Init added with the same identifier; a saved
                // "B1", for example, finds the default passband ripple input.
                Terminal currentTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (currentTerminal != null)
                {
                    // Dropping the default keeps one terminal per identifier after loading; with
                    // no match, the parsed terminal is added alongside the rest.
                    RemoveComponent(currentTerminal);
                }
            }

            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Builds the DFIR node for this instance.
        /// </summary>
        /// <param name="terminalInfo">The PluginNodeTerminalInfo for this node.</param>
        /// <param name="helper">An IPluginNodeDfirBuilderHelper to help with building the DFIR node.</param>
        /// <returns>The built DFIR node.</returns>
        public Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // global:: is needed because the compilation-layer class has the same name as this
            // class.
            return new global::NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ChebyshevBandstopFilterMultipleChannelNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Null until the first read of GetTerminalAliases fills it.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// The single-colon form of the identifier, unlike the double-colon Target string set in
        /// the constructor.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Chebyshev Bandstop Filter NChan (Waveform).gvi");        
    }
}
