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
    /// SourceModel component for calling Chebyshev Bandstop Filter 
    /// (Waveform).gvi Identifier = NI:Analysis:Filtering:Chebyshev Bandstop Filter (Waveform).gvi
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Chebyshev Bandstop Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class ChebyshevBandstopFilterSingleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Must stay equal to the name in the XmlParserFactoryMethod attribute on Create and to the
        /// name XmlElementName returns, or saved programs will not load.
        /// </summary>
        internal const string ElementName = "ChebyshevBandstopFilterSingleChannel";

        /// <summary>
        /// Static cache shared by every instance and filled on the first read of
        /// GetTerminalAliases.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        /// <summary>Terminal name for Signal.</summary>
        public const string SignalTerminalName = "signal";
        /// <summary>Terminal name for Low Cutoff Frequency.</summary>
        public const string LowCutoffFrequencyTerminalName = "low cutoff frequency";
        /// <summary>Terminal name for High Cutoff Frequency.</summary>
        public const string HighCutoffFrequencyTerminalName = "high cutoff frequency";
        /// <summary>Terminal name for Order.</summary>
        public const string OrderTerminalName = "order";
        /// <summary>Terminal name for Reset.</summary>
        public const string ResetTerminalName = "reset";
        /// <summary>Terminal name for Filtered Signal.</summary>
        public const string FilteredSignalTerminalName = "filtered signal";
        /// <summary>Terminal name for Passband Ripple.</summary>
        public const string PassbandRippleTerminalName = "passband ripple";
        /// <summary>Terminal name for Error In.</summary>
        public const string ErrorInTerminalName = "error in";
        /// <summary>Terminal name for Error Out.</summary>
        public const string ErrorOutTerminalName = "error out";

        /// <summary>
        /// Initializes a new instance of the <see cref="ChebyshevBandstopFilterSingleChannelNode"/> class.
        /// </summary>
        public ChebyshevBandstopFilterSingleChannelNode()
        {
            // Only the call target is set here. Terminals come from Init, which Create calls, and
            // this path uses "::" separators where FunctionIdentifier uses ":".
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Chebyshev Bandstop Filter (Waveform).gvi"));
        }

        /// <summary>
        /// Gets the XML element name that was used to create this element.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                // The name and namespace must match the XmlParserFactoryMethod attribute so a
                // saved node is parsed back into this class.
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
                // The table is built once and then reused by all instances.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Keys are the terminal identifiers from Init. A key with no matching
                    // terminal, or a terminal with no key, leaves that connector unlabeled.
                    _terminalAliases.Add("L0", SignalTerminalName);
                    _terminalAliases.Add("L1", LowCutoffFrequencyTerminalName);
                    _terminalAliases.Add("L2", HighCutoffFrequencyTerminalName);
                    _terminalAliases.Add("L3", OrderTerminalName);
                    _terminalAliases.Add("T0", ResetTerminalName);
                    _terminalAliases.Add("R0", FilteredSignalTerminalName);
                    // This waveform variant declares no B0 terminal, so the table goes from R0
                    // straight to B1.
                    _terminalAliases.Add("B1", PassbandRippleTerminalName);
                    _terminalAliases.Add("L4", ErrorInTerminalName);
                    _terminalAliases.Add("R4", ErrorOutTerminalName);
                }

                return _terminalAliases;
            }
        } // TerminalAliases
        
        /// <summary>
        /// Colon-separated form of the identifier, unlike the "::" form parsed into Target.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Chebyshev Bandstop Filter (Waveform).gvi");

        /// <summary>
        /// Load path: a fresh instance gets the default terminals from Init, and AddParsedComponent
        /// then replaces them with the saved ones.
        /// </summary>
        [XmlParserFactoryMethod("ChebyshevBandstopFilterSingleChannel", "http://www.ni.com/LabVIEW.VI")]
        public static ChebyshevBandstopFilterSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            ChebyshevBandstopFilterSingleChannelNode element = new ChebyshevBandstopFilterSingleChannelNode();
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
            // The base initialization runs before any terminal is added.
            base.Init(elementCreateInfo);

            // Geometry used below: inputs on the left at x = 0 stepping 10 down from y = 5, reset
            // on top at x = 15, B1 on the bottom at (25, 50), and outputs on the right at x = 50.
            // Position (15, 50) is left free because this variant has no B0.
            NodeTerminal terminal0 = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "L0", new SMPoint(0, 5));
            // Only the signal is marked Optional; the rest, outputs included, are marked Param.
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
            NodeTerminal terminal4 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0));
            terminal4.Usage = TerminalUsage.Optional;
            AddComponent(terminal4);
            // The output uses the same single-waveform type as the L0 input.
            NodeTerminal terminal5 = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "R0", new SMPoint(50, 5));
            terminal5.Usage = TerminalUsage.Optional;
            AddComponent(terminal5);
            NodeTerminal terminalB1 = new NodeTerminal(Direction.Input, PFTypes.Double, "B1", new SMPoint(25, 50));
            terminalB1.Usage = TerminalUsage.Optional;
            AddComponent(terminalB1);
            NodeTerminal terminalL4 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
            terminalL4.Usage = TerminalUsage.Optional;
            AddComponent(terminalL4);
            NodeTerminal terminalR4 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
            terminalR4.Usage = TerminalUsage.Optional;
            AddComponent(terminalR4);

            // Layout runs after every terminal has been added, so it sees the full set.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// Default terminals already exist from Init, so a parsed terminal with the same identifier
        /// replaces the default one instead of duplicating it.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Matching is by identifier alone, so type and position come from the saved
                // terminal.
                Terminal currentTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (currentTerminal != null)
                {
                    // With no default match, nothing is removed and the parsed terminal is simply
                    // added.
                    RemoveComponent(currentTerminal);
                }
            }

            // Components that are not terminals go to the base handling unchanged.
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
            // Fully qualified because the compiler-side node shares this class's short name.
            return new global::NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ChebyshevBandstopFilterSingleChannelNode(this, null, terminalInfo);
        }
    }
}
