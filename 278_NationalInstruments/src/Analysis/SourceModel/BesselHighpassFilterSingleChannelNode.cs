namespace NationalInstruments.Analysis.SourceModel
{
    using global::System.Collections.Generic;
    using global::System.ComponentModel.Composition;
    using global::System.Linq;
    using global::System.Xml.Linq;
    using NationalInstruments.Compiler;
    using NationalInstruments.Core;
    using NationalInstruments.DataTypes;
    using NationalInstruments.Dfir;
    using NationalInstruments.Dfir.Plugin;
    using NationalInstruments.Restricted.Analysis.SourceModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;
    using Direction = NationalInstruments.SourceModel.Direction;
    using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
    using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;

    /// <summary>
    /// Provides an element that represents Bessel Highpass Filter.Provide an element that represents Bessel Highpass Filter.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Bessel Highpass Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class BesselHighpassFilterSingleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// The element name.
        /// </summary>
        internal const string ElementName = "BesselHighpassFilterSingleChannel";

        /// <summary>
        /// Built lazily on first read and shared by all instances. Building it is not synchronized
        /// across threads.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// "signal" terminal name.
        /// </summary>
        public const string SignalTerminalName = "signal";

        /// <summary>
        /// "cutoff frequency" terminal name.
        /// </summary>
        public const string CutoffFrequencyTerminalName = "cutoff frequency";

        /// <summary>
        /// "order" terminal name.
        /// </summary>
        public const string OrderTerminalName = "order";

        /// <summary>
        /// "reset" terminal name.
        /// </summary>
        public const string ResetTerminalName = "reset";

        /// <summary>
        /// "filtered signal" terminal name.
        /// </summary>
        public const string FilteredSignalTerminalName = "filtered signal";

        /// <summary>
        /// "error in" terminal name.
        /// </summary>
        public const string ErrorInTerminalName = "error in";

        /// <summary>
        /// "error out" terminal name.
        /// </summary>
        public const string ErrorOutTerminalName = "error out";

        /// <summary>
        /// Initializes a new instance of the <see cref="BesselHighpassFilterSingleChannelNode"/> class.
        /// </summary>
        public BesselHighpassFilterSingleChannelNode()
        {
            // Target uses "::" and FunctionIdentifier uses ":" for the same file, so keep both in
            // step.
            this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Bessel Highpass Filter (Waveform).gvi"));
        }

        /// <summary>
        /// Gets the XML element name.
        /// </summary>
        /// <value>The XML element name.</value>
        public override XName XmlElementName
        {
            // Must match the name in the XmlParserFactoryMethod attribute for loading to reach
            // this class.
            get { return XName.Get(BesselHighpassFilterSingleChannelNode.ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// Parses the instruction element
        /// </summary>
        /// <param name="elementCreateInfo">Create information.</param>
        /// <returns>Instruction element.</returns>
        [XmlParserFactoryMethod(BesselHighpassFilterSingleChannelNode.ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static BesselHighpassFilterSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            // This is the parser's entry point. Init must follow construction so the default
            // terminals exist before parsed children merge in.
            var element = new BesselHighpassFilterSingleChannelNode();
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Initializes the specified element create information.
        /// </summary>
        /// <param name="elementCreateInfo">The element create information.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // The base setup runs before any terminals are added.
            base.Init(elementCreateInfo);
            // The signal input and the filtered signal output both carry a waveform. The
            // signal input is required. Unlike the other two nodes, this one has no sampling
            // frequency terminal.
            NodeTerminal L0 = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "L0", new SMPoint(0, 5));
            L0.Usage = TerminalUsage.Required;
            AddComponent(L0);
            NodeTerminal L1 = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0, 15));
            L1.Usage = TerminalUsage.Optional;
            AddComponent(L1);
            NodeTerminal L3 = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0, 35));
            L3.Usage = TerminalUsage.Optional;
            AddComponent(L3);
            NodeTerminal T0 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0));
            T0.Usage = TerminalUsage.Optional;
            AddComponent(T0);
            NodeTerminal R0 = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "R0", new SMPoint(50, 5));
            R0.Usage = TerminalUsage.Optional;
            AddComponent(R0);
            NodeTerminal L4 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
            L4.Usage = TerminalUsage.Optional;
            AddComponent(L4);
            NodeTerminal R4 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
            R4.Usage = TerminalUsage.Optional;
            AddComponent(R4);
            // Runs after every terminal has been added so the layout sees the full set.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// Called when new elements are added by the parser for this expression node during the last parse.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            // A parsed terminal replaces the default from Init that has the same identifier, which
            // keeps one terminal per identifier.
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                var existingTerminal = Terminals.FirstOrDefault(t => (t.TerminalIdentifier == parsedTerminal.TerminalIdentifier));
                if (existingTerminal != null)
                {
                    RemoveComponent(existingTerminal);
                }
            }

            // Non-terminal components pass through without anything being removed.
            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Create or update DFIR node(s) based on the state of the node
        /// </summary>
        /// <param name="terminalInfo">Node terminal configuration that contains terminal types and indices</param>
        /// <param name="helper">Utility function and information provider for Pfi node generation</param>
        /// <returns>Result of the operation including success or failure cause and optional warning</returns>
        public Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The helper is unused. Building the node is left to the compiler's waveform node.
            return new Restricted.LabVIEW.Analysis.Compilation.BesselHighpassFilterSingleChannelNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Gets the terminal aliasing dictionary.
        /// </summary>
        /// <value>The terminal aliasing dictionary.</value>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                if (_terminalAliases == null)
                {
                    // Keys are terminal identifiers from Init. There is no "B0" entry because this
                    // node has no sampling frequency terminal.
                    _terminalAliases = new Dictionary<string, string>();
                        _terminalAliases["L0"] = BesselHighpassFilterSingleChannelNode.SignalTerminalName;
                        _terminalAliases["L1"] = BesselHighpassFilterSingleChannelNode.CutoffFrequencyTerminalName;
                        _terminalAliases["L3"] = BesselHighpassFilterSingleChannelNode.OrderTerminalName;
                        _terminalAliases["T0"] = BesselHighpassFilterSingleChannelNode.ResetTerminalName;
                        _terminalAliases["R0"] = BesselHighpassFilterSingleChannelNode.FilteredSignalTerminalName;
                        _terminalAliases["L4"] = BesselHighpassFilterSingleChannelNode.ErrorInTerminalName;
                        _terminalAliases["R4"] = BesselHighpassFilterSingleChannelNode.ErrorOutTerminalName;
                }

                return _terminalAliases;
            }
        }

        /// <summary>
        /// The function identifier for this file 
        /// </summary>
        internal static readonly string FunctionIdentifier =
            LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Bessel Highpass Filter (Waveform).gvi");
    }
}
