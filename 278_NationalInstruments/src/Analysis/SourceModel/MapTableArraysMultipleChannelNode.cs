/*
 * Defines an analysis node whose signal input and output are 1D arrays of double analog waveforms,
 * with two 1D double array inputs and an error input and output beside them. Create constructs the
 * node and calls Init, which runs base initialization, adds six terminals and lays out the call.
 * AddParsedComponent lets a terminal parsed from XML replace an existing terminal with the same
 * identifier. BuildDfirNode passes the node and terminal info to a compilation node of the same
 * class name.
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
    /// Represents the MapTableArraysMultipleChannelNode in the FunctionalAPI
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Map Table Arrays")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class MapTableArraysMultipleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// This constant is the element name shared by XmlElementName and the parser factory
        /// attribute on Create, so one change moves both.
        /// </summary>
        internal const string ElementName = "MapTableArraysMultipleChannel";

        /// <summary>
        /// Creates a new MapTableArraysMultipleChannelNode.
        /// </summary>
        public MapTableArraysMultipleChannelNode()
        {
            // The same path appears in FunctionIdentifier with ":" separators, so both strings
            // need editing together.
            base.Target = QualifiedName.Parse(@"NI::Analysis::Conditioning::Map Table Arrays Wfms.gvi".NotLocalized());
        }
        /// <summary>
        /// The name of the element
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                // Combines ElementName with the VI source-model parsable namespace, the same pair
                // registered on Create.
                return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }

        /// <summary>
        /// Loads a MapTableArraysMultipleChannelNode from XML
        /// </summary>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static MapTableArraysMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            var ret = new MapTableArraysMultipleChannelNode();
            // Init is applied before returning, so the caller receives a node that already has its
            // six terminals and layout.
            ret.Init(elementCreateInfo);
            return ret;
        }

        /// <summary>
        /// Initializes the new MapTableArraysMultipleChannelNode from XML
        /// </summary>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);

            // L0 and R0 carry arrays of waveforms, while L1 and L2 stay plain 1D double arrays,
            // one array for each of the two value lists. Inputs are at x = 0 and outputs at x =
            // 50, one row every 10 starting at y = 5.
            NodeTerminal nodeTerminalL0 = new NodeTerminal(
                Direction.Input,
                DataTypes.PFTypes.DoubleAnalogWaveformArray1D, "L0", new SMPoint(0.0f, 5U + 0U)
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

            // The output is Optional and is placed across from L0 at x = 50, y = 5.
            NodeTerminal nodeTerminalR0 = new NodeTerminal(
                Direction.Output,
                DataTypes.PFTypes.DoubleAnalogWaveformArray1D, "R0", new SMPoint(0U + 50U, 5U + 0U)
            ) { Usage = TerminalUsage.Optional };
            base.AddComponent(nodeTerminalR0);

            // With offset 40 the error input lands at y = 45, one row further down than the
            // 10-unit step from L2 at y = 25 would give.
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

            // Layout runs after all terminals are added, with Initialization as the reason.
            base.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <inheritdoc/>
        protected override void AddParsedComponent(Element component)
        {
            // Anything other than a NodeTerminal bypasses the lookup and goes straight to the base
            // method.
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Finding a terminal with the same TerminalIdentifier, for example "R0" from Init,
                // removes that first match before the parsed terminal is added. This keeps each
                // identifier on one terminal. With no match, the parsed terminal is just added.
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
            // This node and terminalInfo are passed on, with null as the second constructor
            // argument.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.MapTableArraysMultipleChannelNode(this, null, terminalInfo);
        }

        /// <summary>
        /// MapTableArraysMultipleChannelNode Terminal Aliases
        /// </summary>
		public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The static field is filled once on first access and then returned as the same
                // instance to every reader.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Identifiers from Init map to display names, so "L1" maps to "pre-scaled
                    // values" and "R4" to "error out".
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
        internal static readonly string FunctionIdentifier = @"NI:Analysis:Conditioning:Map Table Arrays Wfms.gvi".NotLocalized();
    }

}
