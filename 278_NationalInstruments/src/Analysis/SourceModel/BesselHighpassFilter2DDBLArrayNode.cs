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
    public sealed class BesselHighpassFilter2DDBLArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// The element name.
        /// </summary>
        internal const string ElementName = "BesselHighpassFilter2DDBLArray";

        /// <summary>
        /// Built once on first read of GetTerminalAliases and shared by all instances. The fill is
        /// not locked, so concurrent first readers may each build a dictionary.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// Initializes a new instance of the <see cref="BesselHighpassFilter2DDBLArrayNode"/> class.
        /// </summary>
        public BesselHighpassFilter2DDBLArrayNode()
        {
            // The Target path uses "::" while FunctionIdentifier uses ":" for the same file, so
            // both strings must change together.
            this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Bessel Highpass Filter NChan (DBL).gvi"));
        }

        /// <summary>
        /// Gets the XML element name.
        /// </summary>
        /// <value>The XML element name.</value>
        public override XName XmlElementName
        {
            // Must match the name in the XmlParserFactoryMethod attribute, or saved elements of
            // this kind will not load into this class.
            get { return XName.Get(BesselHighpassFilter2DDBLArrayNode.ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// Parses the instruction element
        /// </summary>
        /// <param name="elementCreateInfo">Create information.</param>
        /// <returns>Instruction element.</returns>
        [XmlParserFactoryMethod(BesselHighpassFilter2DDBLArrayNode.ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static BesselHighpassFilter2DDBLArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            // This is the parser's entry point. Init runs immediately so the default terminals
            // exist before parsed children are merged in.
            var element = new BesselHighpassFilter2DDBLArrayNode();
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
            // The signal input and the filtered signal output both use a two-dimensional double
            // array. The signal input is required.
            NodeTerminal L0 = new NodeTerminal(Direction.Input, PFTypes.DoubleArray2D, "L0", new SMPoint(0, 5));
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
            NodeTerminal R0 = new NodeTerminal(Direction.Output, PFTypes.DoubleArray2D, "R0", new SMPoint(50, 5));
            R0.Usage = TerminalUsage.Optional;
            AddComponent(R0);
            NodeTerminal B0 = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15, 50));
            B0.Usage = TerminalUsage.Optional;
            AddComponent(B0);
            // The error terminals are added after the others here, unlike the complex-value node.
            // Matching is by identifier, not by the order they are added.
            NodeTerminal L4 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
            L4.Usage = TerminalUsage.Optional;
            AddComponent(L4);
            NodeTerminal R4 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
            R4.Usage = TerminalUsage.Optional;
            AddComponent(R4);
            // Called only after all terminals have been added, so the layout covers every
            // terminal.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// Called when new elements are added by the parser for this expression node during the last parse.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            // A parsed terminal replaces any default from Init that has the same identifier, so no
            // identifier appears twice.
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                var existingTerminal = Terminals.FirstOrDefault(t => (t.TerminalIdentifier == parsedTerminal.TerminalIdentifier));
                if (existingTerminal != null)
                {
                    RemoveComponent(existingTerminal);
                }
            }

            // Other components, and terminals with unseen identifiers, are added unchanged.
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
            // The helper argument is ignored. The compiler's two-dimensional array node does the
            // work.
            return new Restricted.LabVIEW.Analysis.Compilation.BesselHighpassFilter2DDBLArrayNode(this, null, terminalInfo);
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
                    // Maps terminal identifiers to readable names. The keys must match the
                    // identifiers given in Init.
                    _terminalAliases = new Dictionary<string, string>();
                        _terminalAliases["L0"] = "signal";
                        _terminalAliases["L1"] = "cutoff frequency";
                        _terminalAliases["L3"] = "order";
                        _terminalAliases["T0"] = "reset";
                        _terminalAliases["R0"] = "filtered signal";
                        _terminalAliases["B0"] = "sampling frequency";
                        _terminalAliases["L4"] = "error in";
                        _terminalAliases["R4"] = "error out";
                }

                return _terminalAliases;
            }
        }

        /// <summary>
        /// The function identifier for this file 
        /// </summary>
        internal static readonly string FunctionIdentifier =
            LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Bessel Highpass Filter NChan (DBL).gvi");
    }
}
