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
    public sealed class BesselHighpassFilterCDBNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// The element name.
        /// </summary>
        internal const string ElementName = "BesselHighpassFilterCDB";

        /// <summary>
        /// Built once on first read of GetTerminalAliases and then shared by every instance. The
        /// lazy fill is not locked, so two first readers on different threads may each build a
        /// dictionary, and the last write wins.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// Initializes a new instance of the <see cref="BesselHighpassFilterCDBNode"/> class.
        /// </summary>
        public BesselHighpassFilterCDBNode()
        {
            // Target uses "::" separators, but FunctionIdentifier below uses single colons for the
            // same file. A change to the file name must be made in both strings.
            this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Bessel Highpass Filter (Scalar CDB).gvi"));
        }

        /// <summary>
        /// Gets the XML element name.
        /// </summary>
        /// <value>The XML element name.</value>
        public override XName XmlElementName
        {
            // Must match the name in the XmlParserFactoryMethod attribute on Create. Otherwise
            // saved elements of this kind will not be routed back to this class when loading.
            get { return XName.Get(BesselHighpassFilterCDBNode.ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// Parses the instruction element
        /// </summary>
        /// <param name="elementCreateInfo">Create information.</param>
        /// <returns>Instruction element.</returns>
        [XmlParserFactoryMethod(BesselHighpassFilterCDBNode.ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static BesselHighpassFilterCDBNode Create(IElementCreateInfo elementCreateInfo)
        {
            // The parser enters through this factory, not the constructor. Init must run right
            // after construction so the terminals exist before any parsed children arrive.
            var element = new BesselHighpassFilterCDBNode();
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Initializes the specified element create information.
        /// </summary>
        /// <param name="elementCreateInfo">The element create information.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // The base setup runs first so the node is ready before terminals are added to it.
            base.Init(elementCreateInfo);
            // The signal input is required. The terminal identifiers "L0", "L1"
            // and so on must match the keys in GetTerminalAliases and the identifiers in saved
            // files.
            NodeTerminal L0 = new NodeTerminal(Direction.Input, PFTypes.ComplexDouble, "L0", new SMPoint(0, 5));
            L0.Usage = TerminalUsage.Required;
            AddComponent(L0);
            NodeTerminal L1 = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0, 15));
            L1.Usage = TerminalUsage.Optional;
            AddComponent(L1);
            NodeTerminal L3 = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0, 35));
            L3.Usage = TerminalUsage.Optional;
            AddComponent(L3);
            // The error terminals sit at the same height on both sides (y 45), so error in and
            // error out line up across the node.
            NodeTerminal L4 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
            L4.Usage = TerminalUsage.Optional;
            AddComponent(L4);
            NodeTerminal T0 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0));
            T0.Usage = TerminalUsage.Optional;
            AddComponent(T0);
            NodeTerminal R0 = new NodeTerminal(Direction.Output, PFTypes.ComplexDouble, "R0", new SMPoint(50, 5));
            R0.Usage = TerminalUsage.Optional;
            AddComponent(R0);
            NodeTerminal R4 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
            R4.Usage = TerminalUsage.Optional;
            AddComponent(R4);
            // The sampling frequency input sits on the bottom edge (y 50), and reset sits on the
            // top edge (y 0).
            NodeTerminal B0 = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15, 50));
            B0.Usage = TerminalUsage.Optional;
            AddComponent(B0);
            // Called last, after every terminal has been added, so the layout sees the full
            // terminal set.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// Called when new elements are added by the parser for this expression node during the last parse.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            // Init has already added default terminals. A terminal read from a file with the same
            // identifier replaces its default, which leaves one terminal per identifier rather
            // than a duplicate.
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                var existingTerminal = Terminals.FirstOrDefault(t => (t.TerminalIdentifier == parsedTerminal.TerminalIdentifier));
                if (existingTerminal != null)
                {
                    RemoveComponent(existingTerminal);
                }
            }

            // Non-terminal components, and terminals with a new identifier, are added with nothing
            // removed.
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
            // The helper is not used. Building the node is handed entirely to the compiler's
            // matching node.
            return new Restricted.LabVIEW.Analysis.Compilation.BesselHighpassFilterCDBNode(this, null, terminalInfo);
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
                    // Keys are terminal identifiers and values are the readable names. An
                    // identifier with no entry here has no alias.
                    _terminalAliases = new Dictionary<string, string>();
                        _terminalAliases["L0"] = "signal";
                        _terminalAliases["L1"] = "cutoff frequency";
                        _terminalAliases["L3"] = "order";
                        _terminalAliases["L4"] = "error in";
                        _terminalAliases["T0"] = "reset";
                        _terminalAliases["R0"] = "filtered signal";
                        _terminalAliases["R4"] = "error out";
                        _terminalAliases["B0"] = "sampling frequency";
                }

                return _terminalAliases;
            }
        }

        /// <summary>
        /// The function identifier for this file 
        /// </summary>
        internal static readonly string FunctionIdentifier =
            LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Bessel Highpass Filter (Scalar CDB).gvi");
    }
}
