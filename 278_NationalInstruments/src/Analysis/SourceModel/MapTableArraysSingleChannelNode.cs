/*
 * Defines an analysis node whose signal input and output are single double analog waveforms, with
 * two 1D double array inputs and an error input and output. Create builds the node and calls Init,
 * which runs base initialization, adds six terminals and lays out the call. AddParsedComponent
 * replaces an existing terminal with one parsed from XML when their identifiers match.
 * GetTerminalAliases maps identifiers to display names, and the same names are also exposed as
 * public constants.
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
    /// Represents the MapTableArraysSingleChannelNode in the FunctionalAPI
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Map Table Arrays")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class MapTableArraysSingleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// XmlElementName and the parser factory attribute on Create both use this name, so
        /// changing it changes the element name this type is registered under.
        /// </summary>
        internal const string ElementName = "MapTableArraysSingleChannel";

        /// <summary>
        /// Creates a new MapTableArraysSingleChannelNode.
        /// </summary>
        public MapTableArraysSingleChannelNode()
        {
            // FunctionIdentifier repeats this path with ":" instead of "::" separators, so editing
            // one without the other makes them name different paths.
            base.Target = QualifiedName.Parse(@"NI::Analysis::Conditioning::Map Table Arrays Wfm.gvi".NotLocalized());
        }
        /// <summary>
        /// The name of the element
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                // Returns ElementName in the VI source-model parsable namespace, the same pair the
                // factory attribute on Create is keyed on.
                return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }

        /// <summary>
        /// Loads a MapTableArraysSingleChannelNode from XML
        /// </summary>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static MapTableArraysSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            var ret = new MapTableArraysSingleChannelNode();
            // Init runs before the node is returned, so its terminals are already added and laid
            // out.
            ret.Init(elementCreateInfo);
            return ret;
        }

        /// <summary>
        /// Initializes the new MapTableArraysSingleChannelNode from XML
        /// </summary>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base initialization from elementCreateInfo comes before any AddComponent call.
            base.Init(elementCreateInfo);

            // L0 and R0 carry one DoubleAnalogWaveform each, while L1 and L2 are 1D double arrays.
            // Inputs are at x = 0 and outputs at x = 50, with y = 5 plus 0, 10 or 20 for the data
            // rows. Only the three data inputs are Required.
            NodeTerminal nodeTerminalL0 = new NodeTerminal(
                Direction.Input,
                DataTypes.PFTypes.DoubleAnalogWaveform, "L0", new SMPoint(0.0f, 5U + 0U)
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

            // R0 is Optional and shares row y = 5 with L0, as R4 shares y = 45 with L4.
            NodeTerminal nodeTerminalR0 = new NodeTerminal(
                Direction.Output,
                DataTypes.PFTypes.DoubleAnalogWaveform, "R0", new SMPoint(0U + 50U, 5U + 0U)
            ) { Usage = TerminalUsage.Optional };
            base.AddComponent(nodeTerminalR0);

            // Offset 40 instead of 30 places the error pair at y = 45, so no terminal sits at y =
            // 35.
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

            // Layout runs once, after every terminal has been added, with Initialization as the
            // reason.
            base.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <inheritdoc/>
        protected override void AddParsedComponent(Element component)
        {
            // Only NodeTerminal components take part in the replacement check, and other
            // components go straight to the base method.
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // When a terminal with the parsed terminal's TerminalIdentifier already exists,
                // for example "L2" added by Init, that first match is removed before the parsed
                // one is added. This keeps one terminal per identifier. Without a match, the
                // parsed terminal is added alongside the others.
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
            // The compilation node is built from this node and terminalInfo, with null as its
            // second argument.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.MapTableArraysSingleChannelNode(this, null, terminalInfo);
        }

        /// <summary>
        /// MapTableArraysSingleChannelNode Terminal Aliases
        /// </summary>
		public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The dictionary is built on first read and kept in the static field, so every
                // node of this type shares the one instance. Changes made through any reference
                // are seen everywhere.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // These display names equal the public constants declared below, for example
                    // SignalTerminalName is "signal" and ErrorOutTerminalName is "error out". A
                    // value changed in one place and not the other makes the two disagree.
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

        /// <summary>
        /// Stays null until GetTerminalAliases is first read.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// Left terminal identifier
        /// </summary>
        public const string SignalTerminalName = "signal";
        /// <summary>
        /// Left terminal identifier
        /// </summary>
        public const string PreScaledValuesTerminalName = "pre-scaled values";
        /// <summary>
        /// Left terminal identifier
        /// </summary>
        public const string ScaleValuesTerminalName = "scale values";
        /// <summary>
        /// Right terminal identifier
        /// </summary>
        public const string ScaledSignalTerminalName = "scaled signal";
        /// <summary>
        /// Left terminal identifier
        /// </summary>
        public const string ErrorInTerminalName = "error in";
        /// <summary>
        /// Right terminal identifier
        /// </summary>
        public const string ErrorOutTerminalName = "error out";

        /// <summary>
        /// Function Identifier
        /// </summary>
        internal static readonly string FunctionIdentifier = @"NI:Analysis:Conditioning:Map Table Arrays Wfm.gvi".NotLocalized();
    }

}
