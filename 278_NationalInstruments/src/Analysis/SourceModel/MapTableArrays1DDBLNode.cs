/*
 * Defines an analysis node with a 1D double array signal input, two more 1D double array inputs, a
 * 1D double array output, and an error input and output. Create builds the node and calls Init,
 * which runs base initialization, adds the six terminals and lays out the call. AddParsedComponent
 * lets a terminal read from XML replace an existing terminal that has the same identifier.
 * BuildDfirNode passes the node to a compilation node of the same class name.
 */
namespace NationalInstruments.Analysis.SourceModel
{
    using System.Linq;
    using System.Xml.Linq;
    using System.Collections.Generic;
    using NationalInstruments;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;
    using NationalInstruments.Core;
    using NationalInstruments.VI.SourceModel;
    using NationalInstruments.Dfir;
    using NationalInstruments.Dfir.Plugin;
    using NationalInstruments.Restricted.Analysis.SourceModel;
    using NationalInstruments.Compiler;
    using System.ComponentModel.Composition;
    using Direction = NationalInstruments.SourceModel.Direction;
    using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
    using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
    /// <summary>
    /// Represents the MapTableArrays1DDBLNode in the FunctionalAPI
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Map Table Arrays")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class MapTableArrays1DDBLNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Both XmlElementName and the parser factory attribute on Create use this name, so
        /// renaming it changes the element name this type is registered under.
        /// </summary>
        internal const string ElementName = "MapTableArrays1DDBL";

        /// <summary>
        /// Creates a new MapTableArrays1DDBLNode.
        /// </summary>
        public MapTableArrays1DDBLNode()
        {
            // The target path uses "::" separators, and FunctionIdentifier holds the same path
            // with ":" separators, so editing one without the other leaves them naming different
            // paths.
            base.Target = QualifiedName.Parse(@"NI::Analysis::Conditioning::Map Table Arrays 1D.gvi".NotLocalized());
        }
        /// <summary>
        /// The name of the element
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }

        /// <summary>
        /// Loads a MapTableArrays1DDBLNode from XML
        /// </summary>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static MapTableArrays1DDBLNode Create(IElementCreateInfo elementCreateInfo)
        {
            var ret = new MapTableArrays1DDBLNode();
            // Init runs before the instance is returned, so callers get a node whose terminals are
            // already added and laid out.
            ret.Init(elementCreateInfo);
            return ret;
        }

        /// <summary>
        /// Initializes the new MapTableArrays1DDBLNode from XML
        /// </summary>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);

            // Inputs sit at x = 0 and outputs at x = 50, and each row's y is 5 plus an offset, so
            // L0 is at 5, L1 at 15 and L2 at 25. The three data inputs are Required, while the
            // output and both error terminals are Optional.
            NodeTerminal nodeTerminalL0 = new NodeTerminal(
                Direction.Input,
                DataTypes.PFTypes.DoubleArray1D, "L0", new SMPoint(0.0f, 5U + 0U)
            ) { Usage = TerminalUsage.Required };
            base.AddComponent(nodeTerminalL0);

            NodeTerminal nodeTerminalL1 = new NodeTerminal(
                Direction.Input,
                DataTypes.PFTypes.DoubleArray1D, "L1", new SMPoint(0.0f, 5U + 10U)
            ) { Usage = TerminalUsage.Required };
            base.AddComponent(nodeTerminalL1);

            NodeTerminal nodeTerminalL2 = new NodeTerminal(
                Direction.Input,
                DataTypes.PFTypes.DoubleArray1D, "L2", new SMPoint(0.0f, 5U + 20U)
            ) { Usage = TerminalUsage.Required };
            base.AddComponent(nodeTerminalL2);

            NodeTerminal nodeTerminalR0 = new NodeTerminal(
                Direction.Output,
                DataTypes.PFTypes.DoubleArray1D, "R0", new SMPoint(0U + 50U, 5U + 0U)
            ) { Usage = TerminalUsage.Optional };
            base.AddComponent(nodeTerminalR0);

            // Offset 40 rather than 30 puts the error pair at y = 45, which leaves y = 35 without
            // a terminal.
            NodeTerminal nodeTerminalL4 = new NodeTerminal(
                Direction.Input,
                DataTypes.PFTypes.Error, "L4", new SMPoint(0.0f, 5U + 40U)
            ) { Usage = TerminalUsage.Optional };
            base.AddComponent(nodeTerminalL4);

            NodeTerminal nodeTerminalR4 = new NodeTerminal(
                Direction.Output,
                DataTypes.PFTypes.Error, "R4", new SMPoint(0U + 50U, 5U + 40U)
            ) { Usage = TerminalUsage.Optional };
            base.AddComponent(nodeTerminalR4);

            // Layout runs once, after all six terminals exist, with Initialization as the reason.
            base.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <inheritdoc/>
        protected override void AddParsedComponent(Element component)
        {
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // A parsed terminal whose TerminalIdentifier equals an existing one, such as "L1"
                // from Init, replaces it. The first match is removed before the parsed terminal is
                // added, so the identifier is held only once. If nothing matches, the parsed
                // terminal is simply added.
                var layoutTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (layoutTerminal != null)
                {
                    base.RemoveComponent(layoutTerminal);
                }
            }
            base.AddParsedComponent(component);
        }

        /// <inheritdoc/>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Only this node and terminalInfo are handed on, and the second constructor argument
            // is null.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.MapTableArrays1DDBLNode(this, null, terminalInfo);
        }

        /// <summary>
        /// MapTableArrays1DDBLNode Terminal Aliases
        /// </summary>
		public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The dictionary is filled on the first read and kept in the static field, so
                // every later read from any node of this type gets the same instance. A caller
                // that edits it changes it for all nodes of this type.
                if (_terminalAliases == null)
                {
                    // Keys are the terminal identifiers from Init and values are display names, so
                    // "R0" maps to "scaled signal".
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L1"] = "pre-scaled values";
                    _terminalAliases["L2"] = "scale values";
                    _terminalAliases["R0"] = "scaled signal";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["R4"] = "error out";

                }
                return _terminalAliases;
            }
        }

        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// Function Identifier
        /// </summary>
        internal static readonly string FunctionIdentifier = @"NI:Analysis:Conditioning:Map Table Arrays 1D.gvi".NotLocalized();
    }

}
