using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Analysis.Conversion;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Represents a node that maps 2D array of doubles to specified ranges.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Map Table Arrays")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class MapTableArrays2DDBLNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Represents MapTableArrays2DDBL element name.
        /// </summary>
        internal const string ElementName = "MapTableArrays2DDBL";

        /// <summary>
        /// Filled lazily by GetTerminalAliases on first read and shared by every instance; it holds
        /// the same map once built.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// Represents the function identifier for Map Table Arrays 2D.gvi.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Conditioning:Map Table Arrays 2D.gvi");

        /// <summary>
        /// Initializes a new instance of the <see cref="MapTableArrays2DDBLNode"/> class.
        /// </summary>
        public MapTableArrays2DDBLNode()
        {
            // The target path uses "::" separators, while FunctionIdentifier uses ":"; the two
            // strings are not interchangeable.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized(@"NI::Analysis::Conditioning::Map Table Arrays 2D.gvi"));
        }

        /// <summary>
        /// Gets the XML element used when serializing a source model element.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// Creates the MapTableArrays2DDBLNode node. An XmlParserFactoryMethod is used by the SourceModel persistence subsystem to create nodes of this type.
        /// An XmlParserFactoryMethodAttribute applied to this static method is used by SourceModel APIs to determine this node is loadable.
        /// </summary>
        /// <param name="elementCreateInfo">The element creation info.</param>
        /// <returns>A new instance of the MapTableArrays2DDBLNode class.</returns>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static MapTableArrays2DDBLNode Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new MapTableArrays2DDBLNode();
            // Init adds the default terminals, so a created node already has all six before any
            // parsed terminals are merged in.
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MapTableArrays2DDBLNode"/>.
        /// </summary>
        /// <param name="elementCreateInfo">The element creation info.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);

            //Left-center data terminal.
            var terminal = new NodeTerminal(Direction.Input, PFTypes.DoubleArray2D, @"L0", new SMPoint(0.0f, 5.0f))
            {
                Usage = TerminalUsage.Required
            };
            AddComponent(terminal);

            //Left-center data terminal.
            terminal = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, @"L1", new SMPoint(0.0f, 15.0f))
            {
                Usage = TerminalUsage.Required
            };
            AddComponent(terminal);

            //Left-center data terminal.
            terminal = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, @"L2", new SMPoint(0.0f, 25.0f))
            {
                Usage = TerminalUsage.Required
            };
            AddComponent(terminal);

            //Right-center data terminal.
            terminal = new NodeTerminal(Direction.Output, PFTypes.DoubleArray2D, @"R0", new SMPoint(50.0f, 5.0f))
            {
                Usage = TerminalUsage.Optional
            };
            AddComponent(terminal);

            //Left error terminal.
            terminal = new NodeTerminal(Direction.Input, PFTypes.Error, @"L4", new SMPoint(0.0f, 45.0f))
            {
                Usage = TerminalUsage.Optional
            };
            AddComponent(terminal);

            //Right error terminal.
            terminal = new NodeTerminal(Direction.Output, PFTypes.Error, @"R4", new SMPoint(50.0f, 45.0f))
            {
                Usage = TerminalUsage.Optional
            };
            AddComponent(terminal);

            // Called after all terminals are added so the layout sees the full set; adding a
            // terminal later would need another layout pass.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// Adds a source model element that was parsed into the node.
        /// </summary>
        /// <param name="component">A source model element that was parsed.</param>
        protected override void AddParsedComponent(Element component)
        {
            //Node is being upgraded, remove any terminals that were added in the Init() method before
            //adding the ones that were parsed.
            if (component is NodeTerminal parsedTerminal)
            {
                // Matches on TerminalIdentifier only, so a saved terminal replaces the default
                // with the same identifier even if its type or position differs.
                var terminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (terminal != null)
                {
                    // Without this removal a loaded node would hold two terminals with one
                    // identifier, the default one and the parsed one.
                    RemoveComponent(terminal);
                }
            }

            // The parsed component is added in every case, including non-terminals and terminals
            // whose identifier has no default.
            base.AddParsedComponent(component);
        }

        #region Dfir

        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The helper argument is unused and null is passed as the second argument; only this
            // node and the terminal info reach the compiler node.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.MapTableArrays2DDBLNode(this, null, terminalInfo);
        }

        #endregion
        /// <summary>
        /// Hides the base member with "new", so the result depends on the static type used to reach
        /// it. The null check is not locked, so two threads on first access may each build a map;
        /// both hold the same entries.
        /// </summary>
        public static new IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();

                    // Keys are the terminal identifiers given in Init; renaming an identifier
                    // there needs the matching key changed here.
                    _terminalAliases[@"L0"] = @"signal";
                    _terminalAliases[@"L1"] = @"pre-scaled values";
                    _terminalAliases[@"L2"] = @"scale values";
                    _terminalAliases[@"R0"] = @"scaled signal";
                    _terminalAliases[@"L4"] = @"error in";
                    _terminalAliases[@"R4"] = @"error out";
                }

                return _terminalAliases;
            }
        }
    }
}
