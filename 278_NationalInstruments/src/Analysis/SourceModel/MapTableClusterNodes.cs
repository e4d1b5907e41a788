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
#pragma warning disable CS0618 // Type or member is obsolete
    /// <summary>
    /// Represents a node that maps signal based on Simple Cluster.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Map Table Cluster")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class MapTableClusterSingleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        #region Constants

        /// <summary>
        /// Represents MapTableClusterSingleChannel element name.
        /// </summary>
        internal const string ElementName = @"MapTableClusterSingleChannel";

        /// <summary>
        /// Filled lazily on first read of GetTerminalAliases and shared by all instances of this
        /// class only; each node class keeps its own map.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// Represents the function identifier for Map Table Cluster Wfm.gvi
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Conditioning:Map Table Cluster Wfm.gvi");
        /// <summary>
        /// Represents the terminal name of the signal input.
        /// </summary>
        public const string SignalTerminalName = "signal";
        /// <summary>
        /// Represents the terminal name of the array of points input.
        /// </summary>
        public const string ArrayOfPointsTerminalName = "array of points";
        /// <summary>
        /// Represents the terminal name of the waveform output.
        /// </summary>
        public const string ScaledSignalTerminalName = "scaled signal";
        /// <summary>
        /// Represents the terminal name of the error in input.
        /// </summary>
        public const string ErrorInTerminalName = "error in";
        /// <summary>
        /// Represents the terminal name of the error out output.
        /// </summary>
        public const string ErrorOutTerminalName = "error out";

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="MapTableClusterSingleChannelNode"/> class.
        /// </summary>
        public MapTableClusterSingleChannelNode()
        {
            // The target path uses "::" separators, while FunctionIdentifier uses ":".
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized(@"NI::Analysis::Conditioning::Map Table Cluster Wfm.gvi"));
        }

        /// <summary>
        /// Gets the XML element used when serializing a source model element.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// Creates the MapTableClusterSingleChannelNode node. An XmlParserFactoryMethod is used by the SourceModel persistence subsystem to create nodes of this type.
        /// An XmlParserFactoryMethodAttribute applied to this static method is used by SourceModel APIs to determine this node is loadable.
        /// </summary>
        /// <param name="elementCreateInfo">The element creation info.</param>
        /// <returns>A new instance of the MapTableClusterSingleChannelNode class.</returns>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static MapTableClusterSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new MapTableClusterSingleChannelNode();
            // Init adds the five default terminals, so the node is complete before any saved
            // terminals replace them.
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MapTableClusterSingleChannelNode"/>.
        /// </summary>
        /// <param name="elementCreateInfo">The element creation info.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);

            //Left-center data terminal.
            var terminal = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, @"L0", new SMPoint(0.0f, 5.0f))
            {
                Usage = TerminalUsage.Required
            };
            // Identifiers skip L3 and use L4/R4 for errors, matching the other map table nodes, so
            // the alias maps share keys across classes.
            AddComponent(terminal);

            //Left-center data terminal.
            terminal = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ArrayOfPoints, @"L1", new SMPoint(0.0f, 15.0f))
            {
                Usage = TerminalUsage.Required
            };
            AddComponent(terminal);

            //Right-center data terminal.
            terminal = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, @"R0", new SMPoint(50.0f, 5.0f))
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

            // Runs after every terminal is added so the layout includes all five.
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
                // Matches on TerminalIdentifier only; a saved terminal replaces the default with
                // that identifier regardless of its type or position.
                var terminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (terminal != null)
                {
                    // Without this removal the node would end up with two terminals sharing an
                    // identifier after loading.
                    RemoveComponent(terminal);
                }
            }

            // Non-terminal components and terminals with no default counterpart are added
            // unchanged.
            base.AddParsedComponent(component);
        }

        #region Dfir

        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Null is passed as the second argument and the helper is not used; the compiler node
            // gets only this node and the terminal info.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.MapTableClusterSingleChannelNode(this, null, terminalInfo);
        }

        #endregion
        /// <summary>
        /// Hides the base member with "new", so callers get this map only through this type. The
        /// unlocked null check can build the map twice on first concurrent access, with equal
        /// contents.
        /// </summary>
        public static new IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();

                    // Values come from the public name constants, so renaming a terminal there
                    // changes the alias here too.
                    _terminalAliases[@"L0"] = SignalTerminalName;
                    _terminalAliases[@"L1"] = ArrayOfPointsTerminalName;
                    _terminalAliases[@"R0"] = ScaledSignalTerminalName;
                    _terminalAliases[@"L4"] = ErrorInTerminalName;
                    _terminalAliases[@"R4"] = ErrorOutTerminalName;
                }

                return _terminalAliases;
            }
        }
    }
#pragma warning restore CS0618

    /// <summary>
    /// Represents a node that maps signal based on Simple Cluster.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Map Table Cluster")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class MapTableClusterMultipleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        #region Constants

        /// <summary>
        /// Represents MapTableClusterMultipleChannel element name.
        /// </summary>
        internal const string ElementName = @"MapTableClusterMultipleChannel";

        /// <summary>
        /// Filled lazily on first read of GetTerminalAliases and shared by all instances of this
        /// class.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// Represents the function identifier for Map Table Cluster Wfms.gvi
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Conditioning:Map Table Cluster Wfms.gvi");

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="MapTableClusterMultipleChannelNode"/> class.
        /// </summary>
        public MapTableClusterMultipleChannelNode()
        {
            // The target path uses "::" separators, while FunctionIdentifier uses ":".
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized(@"NI::Analysis::Conditioning::Map Table Cluster Wfms.gvi"));
        }

        /// <summary>
        /// Gets the XML element used when serializing a source model element.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// Creates the MapTableClusterMultipleChannelNode node. An XmlParserFactoryMethod is used by the SourceModel persistence subsystem to create nodes of this type.
        /// An XmlParserFactoryMethodAttribute applied to this static method is used by SourceModel APIs to determine this node is loadable.
        /// </summary>
        /// <param name="elementCreateInfo">The element creation info.</param>
        /// <returns>A new instance of the MapTableClusterMultipleChannelNode class.</returns>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static MapTableClusterMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new MapTableClusterMultipleChannelNode();
            // Init adds the five default terminals, which saved terminals with the same
            // identifiers later replace.
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MapTableClusterMultipleChannelNode"/>.
        /// </summary>
        /// <param name="elementCreateInfo">The element creation info.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);

            //Left-center data terminal.
            var terminal = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveformArray1D, @"L0", new SMPoint(0.0f, 5.0f))
            {
                Usage = TerminalUsage.Required
            };
            AddComponent(terminal);

            //Left-center data terminal.
            terminal = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ArrayOfPoints, @"L1", new SMPoint(0.0f, 15.0f))
            {
                Usage = TerminalUsage.Required
            };
            AddComponent(terminal);

            //Right-center data terminal.
            terminal = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveformArray1D, @"R0", new SMPoint(50.0f, 5.0f))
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

            // Runs after every terminal is added so the layout includes all five.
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
                // Matches on TerminalIdentifier only; a saved terminal replaces the default with
                // that identifier regardless of its type or position.
                var terminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (terminal != null)
                {
                    // Without this removal the node would end up with two terminals sharing an
                    // identifier after loading.
                    RemoveComponent(terminal);
                }
            }

            // Non-terminal components and terminals with no default counterpart are added
            // unchanged.
            base.AddParsedComponent(component);
        }

        #region Dfir

        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Null is passed as the second argument and the helper is not used.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.MapTableClusterMultipleChannelNode(this, null, terminalInfo);
        }

        #endregion
        /// <summary>
        /// Hides the base member with "new". The unlocked null check can build the map twice on
        /// first concurrent access, with equal contents.
        /// </summary>
        public static new IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();

                    // Literal names here must be kept equal by hand to the constants in
                    // MapTableClusterSingleChannelNode, which are not referenced.
                    _terminalAliases[@"L0"] = @"signal";
                    _terminalAliases[@"L1"] = @"array of points";
                    _terminalAliases[@"R0"] = @"scaled signal";
                    _terminalAliases[@"L4"] = @"error in";
                    _terminalAliases[@"R4"] = @"error out";
                }

                return _terminalAliases;
            }
        }
    }
    /// <summary>
    /// Represents a node that maps signal based on Simple Cluster.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Map Table Cluster")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class MapTableClusterDBLNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        #region Constants

        /// <summary>
        /// Represents MapTableClusterDBL element name.
        /// </summary>
        internal const string ElementName = @"MapTableClusterDBL";

        /// <summary>
        /// Filled lazily on first read of GetTerminalAliases and shared by all instances of this
        /// class.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// Represents the function identifier for Map Table Cluster Scalar.gvi
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Conditioning:Map Table Cluster Scalar.gvi");

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="MapTableClusterDBLNode"/> class.
        /// </summary>
        public MapTableClusterDBLNode()
        {
            // The target path uses "::" separators, while FunctionIdentifier uses ":".
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized(@"NI::Analysis::Conditioning::Map Table Cluster Scalar.gvi"));
        }

        /// <summary>
        /// Gets the XML element used when serializing a source model element.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// Creates the MapTableClusterDBLNode node. An XmlParserFactoryMethod is used by the SourceModel persistence subsystem to create nodes of this type.
        /// An XmlParserFactoryMethodAttribute applied to this static method is used by SourceModel APIs to determine this node is loadable.
        /// </summary>
        /// <param name="elementCreateInfo">The element creation info.</param>
        /// <returns>A new instance of the MapTableClusterDBLNode class.</returns>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static MapTableClusterDBLNode Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new MapTableClusterDBLNode();
            // Init adds the five default terminals, which saved terminals with the same
            // identifiers later replace.
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MapTableClusterDBLNode"/>.
        /// </summary>
        /// <param name="elementCreateInfo">The element creation info.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);

            //Left-center data terminal.
            var terminal = new NodeTerminal(Direction.Input, PFTypes.Double, @"L0", new SMPoint(0.0f, 5.0f))
            {
                Usage = TerminalUsage.Required
            };
            AddComponent(terminal);

            //Left-center data terminal.
            terminal = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ArrayOfPoints, @"L1", new SMPoint(0.0f, 15.0f))
            {
                Usage = TerminalUsage.Required
            };
            AddComponent(terminal);

            //Right-center data terminal.
            terminal = new NodeTerminal(Direction.Output, PFTypes.Double, @"R0", new SMPoint(50.0f, 5.0f))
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

            // Runs after every terminal is added so the layout includes all five.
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
                // Matches on TerminalIdentifier only; a saved terminal replaces the default with
                // that identifier regardless of its type or position.
                var terminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (terminal != null)
                {
                    // Without this removal the node would end up with two terminals sharing an
                    // identifier after loading.
                    RemoveComponent(terminal);
                }
            }

            // Non-terminal components and terminals with no default counterpart are added
            // unchanged.
            base.AddParsedComponent(component);
        }

        #region Dfir

        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Null is passed as the second argument and the helper is not used.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.MapTableClusterDBLNode(this, null, terminalInfo);
        }

        #endregion
        /// <summary>
        /// Hides the base member with "new". The unlocked null check can build the map twice on
        /// first concurrent access, with equal contents.
        /// </summary>
        public static new IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();

                    // Literal names must be kept equal by hand to those of the other map table
                    // nodes, since no shared constants are used here.
                    _terminalAliases[@"L0"] = @"signal";
                    _terminalAliases[@"L1"] = @"array of points";
                    _terminalAliases[@"R0"] = @"scaled signal";
                    _terminalAliases[@"L4"] = @"error in";
                    _terminalAliases[@"R4"] = @"error out";
                }

                return _terminalAliases;
            }
        }
    }
}
