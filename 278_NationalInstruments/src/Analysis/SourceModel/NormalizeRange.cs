using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Represents a Normalize Range (Wfm).vi in the source model.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Normalize Range")]
    public sealed class NormalizeRangeSingleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// The XML element name used to identify a <see cref="NormalizeRangeSingleChannelNode"/> in source model save format.
        /// </summary>
        internal const string ElementName = "NormalizeRangeSingleChannel";

        /// <summary>
        /// Initializes a new instance of the <see cref="NormalizeRangeSingleChannelNode"/> class.
        /// </summary>
        public NormalizeRangeSingleChannelNode()
            :base()
        {
            // The constructor sets the target, so Create and any later Init run against a node
            // that already points at this function.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Conditioning::Normalize Range (Wfm).gvi"));
        }

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get
            {
                // This name must equal the string in the XmlParserFactoryMethod attribute on
                // Create, or a saved node is written under one name and looked up under another on
                // load.
                return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }

        /// <summary>
        /// Factory method that creates a instance of <see cref="NormalizeRangeSingleChannelNode"/> during load from source model save format.
        /// </summary>
        /// <param name="elementCreateInfo"> The information about the element.</param>
        /// <returns> A new instance of the <see cref="NormalizeRangeSingleChannelNode"/> class.</returns>
        [XmlParserFactoryMethod("NormalizeRangeSingleChannel", NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static NormalizeRangeSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Init is called separately so that base setup runs before the terminals are added.
            var retVal = new NormalizeRangeSingleChannelNode();
            retVal.Init(elementCreateInfo);
            return retVal;
        }

        /// <inheritdoc/>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base initialization must come first; the terminals below are added on top of
            // whatever it sets up.
            base.Init(elementCreateInfo);

            // Add the terminals in the correct order
            NodeTerminal leftTunnel = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, LocalizationHelpers.NotLocalized("L0"), new SMPoint(0, 5));
            // Only the signal input is a plain tunnel; every other terminal on this node is a
            // tunnel owner.
            leftTunnel.Usage = TerminalUsage.Required;
            this.AddComponent(leftTunnel);

            // Outputs sit on the right edge at x = 50, inputs on the left edge at x = 0, and the
            // range inputs on the bottom edge at y = 50.
            NodeTerminal rightTunnel = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, LocalizationHelpers.NotLocalized("R0"), new SMPoint(50, 5));
            rightTunnel.Usage = TerminalUsage.Optional;
            this.AddComponent(rightTunnel);

            // Scale is a single double because one waveform gets one scale and one offset.
            NodeTerminal rightTunnel1 = new NodeTerminal(Direction.Output, PFTypes.Double, LocalizationHelpers.NotLocalized("R1"), new SMPoint(50, 15));
            rightTunnel1.Usage = TerminalUsage.Optional;
            this.AddComponent(rightTunnel1);

            NodeTerminal rightTunnel2 = new NodeTerminal(Direction.Output, PFTypes.Double, LocalizationHelpers.NotLocalized("R2"), new SMPoint(50, 25));
            rightTunnel2.Usage = TerminalUsage.Optional;
            this.AddComponent(rightTunnel2);

            // The scaled low and scaled high inputs are plain doubles that give the target range
            // for the output.
            NodeTerminal bottomTunnel = new NodeTerminal(Direction.Input, PFTypes.Double, LocalizationHelpers.NotLocalized("B0"), new SMPoint(15, 50));
            bottomTunnel.Usage = TerminalUsage.Optional;
            this.AddComponent(bottomTunnel);

            NodeTerminal bottomTunnel1 = new NodeTerminal(Direction.Input, PFTypes.Double, LocalizationHelpers.NotLocalized("B1"), new SMPoint(25, 50));
            bottomTunnel1.Usage = TerminalUsage.Optional;
            this.AddComponent(bottomTunnel1);

            // Add the tunnels for the error terms
            NodeTerminal leftTunnel1 = new NodeTerminal(Direction.Input, PFTypes.Error, LocalizationHelpers.NotLocalized("L4"), new SMPoint(0, 45));
            // The error pair sits at y = 45, below the data terminals on both edges, so it stays
            // clear of them.
            leftTunnel1.Usage = TerminalUsage.Optional;
            this.AddComponent(leftTunnel1);

            NodeTerminal rightTunnel4 = new NodeTerminal(Direction.Output, PFTypes.Error, LocalizationHelpers.NotLocalized("R4"), new SMPoint(50, 45));
            rightTunnel4.Usage = TerminalUsage.Optional;
            this.AddComponent(rightTunnel4);

            // Layout runs only after every terminal has been added, so it places the full set of
            // eight.
            this.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <inheritdoc/>
        protected override void AddParsedComponent(Element component)
        {
            // When adding the parsed terminal, I want to remove any component that is already there with the same name
            var parsedTerminal = component as NodeTerminal;
            // Init has already created a default terminal for each identifier. A terminal read
            // from the save file replaces the one with the same identifier, so the node keeps one
            // terminal per identifier. Components that are not terminals are passed to the base
            // method unchanged.
            if (parsedTerminal != null)
            {
                var existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (existingTerminal != null)
                {
                    // The existing terminal is removed before the base add. Doing it the other way
                    // round would briefly hold two terminals with the same identifier.
                    RemoveComponent(existingTerminal);
                }
            }
            
            base.AddParsedComponent(component);
        }
        
        /// <inheritdoc/>
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The helper argument is not used. The compiled node gets this source node and the
            // terminal info, with null for the second argument.
            return new Restricted.LabVIEW.Analysis.Compilation.NormalizeRangeSingleChannelNode(this, null, terminalInfo);
        }

        /// <summary>
        /// This is filled on first read of GetTerminalAliases, and the same dictionary is returned
        /// after that.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// Gets a collection of key-value pairs for mappings between terminal identifiers and any aliases to use in conjuction with this method call.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                if (_terminalAliases == null)
                {
                    // The keys must match the terminal identifiers created in Init, or a terminal
                    // gets no alias.
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = SignalTerminalName;
                    _terminalAliases["R0"] = ScaledSignalTerminalName;
                    _terminalAliases["R1"] = ScaleTerminalName;
                    _terminalAliases["R2"] = OffsetTerminalName;
                    _terminalAliases["B0"] = ScaledLowTerminalName;
                    _terminalAliases["B1"] = ScaledHighTerminalName;
                    _terminalAliases["L4"] = ErrorInTerminalName;
                    _terminalAliases["R4"] = ErrorOutTerminalName;
                }

                return _terminalAliases;
            }
        }

        /// <summary>
        /// Identifier of the Normalize Range (Wfm).gvi function.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Conditioning:Normalize Range (Wfm).gvi");

        /// <summary>
        /// The name of the Signal terminal.
        /// </summary>
        public const string SignalTerminalName = "signal";

        /// <summary>
        /// The name of the Scaled Signal terminal.
        /// </summary>
        public const string ScaledSignalTerminalName = "scaled signal";

        /// <summary>
        /// The name of the Scale terminal.
        /// </summary>
        public const string ScaleTerminalName = "scale";

        /// <summary>
        /// The name of the Offset terminal.
        /// </summary>
        public const string OffsetTerminalName = "offset";

        /// <summary>
        /// The name of the Scaled Low terminal.
        /// </summary>
        public const string ScaledLowTerminalName = "scaled low";
        
        /// <summary>
        /// The name of the Scaled High terminal.
        /// </summary>
        public const string ScaledHighTerminalName = "scaled high";

        /// <summary>
        /// The name of the Error terminal.
        /// </summary>
        public const string ErrorInTerminalName = "error in";

        /// <summary>
        /// The name of the Error terminal.
        /// </summary>
        public const string ErrorOutTerminalName = "error out";
    }

    /// <summary>
    /// Represents a Normalize Range (Wfms).vi in the source model.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Normalize Range")]
    public sealed class NormalizeRangeMultipleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// The XML element name used to identify a <see cref="NormalizeRangeMultipleChannelNode"/> in source model save format.
        /// </summary>
        internal const string ElementName = "NormalizeRangeMultipleChannel";

        /// <summary>
        /// Initializes a new instance of the <see cref="NormalizeRangeMultipleChannelNode"/> class.
        /// </summary>
        public NormalizeRangeMultipleChannelNode()
            :base()
        {
            // The constructor sets the target, so Create and any later Init run against a node
            // that already points at this function.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Conditioning::Normalize Range (Wfms).gvi"));
        }

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get
            {
                // This name must equal the string in the XmlParserFactoryMethod attribute on
                // Create for save and load to match.
                return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }

        /// <summary>
        /// Factory method that creates a instance of <see cref="NormalizeRangeMultipleChannelNode"/> during load from source model save format.
        /// </summary>
        /// <param name="elementCreateInfo"> The information about the element.</param>
        /// <returns> A new instance of the <see cref="NormalizeRangeMultipleChannelNode"/> class.</returns>
        [XmlParserFactoryMethod("NormalizeRangeMultipleChannel", NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static NormalizeRangeMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            var retVal = new NormalizeRangeMultipleChannelNode();
            // Init is called separately so that base setup runs before the terminals are added.
            retVal.Init(elementCreateInfo);
            return retVal;
        }

        /// <inheritdoc/>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base initialization must come first; the terminals below are added on top of it.
            base.Init(elementCreateInfo);

            // Add the terminals in the correct order
            NodeTerminal leftTunnel = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveformArray1D, LocalizationHelpers.NotLocalized("L0"), new SMPoint(0, 5));
            leftTunnel.Usage = TerminalUsage.Required;
            this.AddComponent(leftTunnel);

            NodeTerminal rightTunnel = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveformArray1D, LocalizationHelpers.NotLocalized("R0"), new SMPoint(50, 5));
            rightTunnel.Usage = TerminalUsage.Optional;
            this.AddComponent(rightTunnel);

            // Scale and offset are arrays of doubles here, while scaled low and scaled high stay
            // single doubles. One range is therefore given for every waveform in the input array.
            NodeTerminal rightTunnel1 = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, LocalizationHelpers.NotLocalized("R1"), new SMPoint(50, 15));
            rightTunnel1.Usage = TerminalUsage.Optional;
            this.AddComponent(rightTunnel1);

            NodeTerminal rightTunnel2 = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, LocalizationHelpers.NotLocalized("R2"), new SMPoint(50, 25));
            rightTunnel2.Usage = TerminalUsage.Optional;
            this.AddComponent(rightTunnel2);

            NodeTerminal bottomTunnel = new NodeTerminal(Direction.Input, PFTypes.Double, LocalizationHelpers.NotLocalized("B0"), new SMPoint(15, 50));
            bottomTunnel.Usage = TerminalUsage.Optional;
            this.AddComponent(bottomTunnel);

            NodeTerminal bottomTunnel1 = new NodeTerminal(Direction.Input, PFTypes.Double, LocalizationHelpers.NotLocalized("B1"), new SMPoint(25, 50));
            bottomTunnel1.Usage = TerminalUsage.Optional;
            this.AddComponent(bottomTunnel1);

            // Add the tunnels for the error terms
            NodeTerminal leftTunnel1 = new NodeTerminal(Direction.Input, PFTypes.Error, LocalizationHelpers.NotLocalized("L4"), new SMPoint(0, 45));
            // The error pair sits at y = 45, below the data terminals on both edges.
            leftTunnel1.Usage = TerminalUsage.Optional;
            this.AddComponent(leftTunnel1);

            NodeTerminal rightTunnel4 = new NodeTerminal(Direction.Output, PFTypes.Error, LocalizationHelpers.NotLocalized("R4"), new SMPoint(50, 45));
            rightTunnel4.Usage = TerminalUsage.Optional;
            this.AddComponent(rightTunnel4);

            // Layout runs only after all eight terminals exist.
            this.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <inheritdoc/>
        protected override void AddParsedComponent(Element component)
        {
            // When adding the parsed terminal, I want to remove any component that is already there with the same name
            var parsedTerminal = component as NodeTerminal;
            // A terminal read from the save file replaces the default terminal with the same
            // identifier that Init created, so no identifier appears twice.
            if (parsedTerminal != null)
            {
                var existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (existingTerminal != null)
                {
                    // The existing terminal is removed before the base add, so the node never
                    // holds two terminals with the same identifier.
                    RemoveComponent(existingTerminal);
                }
            }
            
            base.AddParsedComponent(component);
        }
        
        /// <inheritdoc/>
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The helper argument is not used, and null is passed as the second argument.
            return new Restricted.LabVIEW.Analysis.Compilation.NormalizeRangeMultipleChannelNode(this, null, terminalInfo);
        }

        /// <summary>
        /// This is filled on first read of GetTerminalAliases, and the same dictionary is returned
        /// after that.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// Gets a collection of key-value pairs for mappings between terminal identifiers and any aliases to use in conjuction with this method call.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // These are the same alias strings as the single-waveform node's constants,
                    // written as literals. The keys must match the identifiers created in Init.
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["R0"] = "scaled signal";
                    _terminalAliases["R1"] = "scale";
                    _terminalAliases["R2"] = "offset";
                    _terminalAliases["B0"] = "scaled low";
                    _terminalAliases["B1"] = "scaled high";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["R4"] = "error out";
                }

                return _terminalAliases;
            }
        }

        /// <summary>
        /// Identifier of the Normalize Range (Wfms).gvi function.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Conditioning:Normalize Range (Wfms).gvi");
    }
    
    
    /// <summary>
    /// Represents a Normalize Range (1D DBL).vi in the source model.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Normalize Range")]
    public sealed class NormalizeRange1DDBLNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// The XML element name used to identify a <see cref="NormalizeRange1DDBLNode"/> in source model save format.
        /// </summary>
        internal const string ElementName = "NormalizeRange1DDBL";

        /// <summary>
        /// Initializes a new instance of the <see cref="NormalizeRange1DDBLNode"/> class.
        /// </summary>
        public NormalizeRange1DDBLNode()
            :base()
        {
            // The constructor sets the target, so Create and any later Init run against a node
            // that already points at this function.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Conditioning::Normalize Range (1D DBL).gvi"));
        }

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get
            {
                // This name must equal the string in the XmlParserFactoryMethod attribute on
                // Create for save and load to match.
                return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }

        /// <summary>
        /// Factory method that creates a instance of <see cref="NormalizeRange1DDBLNode"/> during load from source model save format.
        /// </summary>
        /// <param name="elementCreateInfo"> The information about the element.</param>
        /// <returns> A new instance of the <see cref="NormalizeRange1DDBLNode"/> class.</returns>
        [XmlParserFactoryMethod("NormalizeRange1DDBL", NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static NormalizeRange1DDBLNode Create(IElementCreateInfo elementCreateInfo)
        {
            var retVal = new NormalizeRange1DDBLNode();
            // Init is called separately so that base setup runs before the terminals are added.
            retVal.Init(elementCreateInfo);
            return retVal;
        }

        /// <inheritdoc/>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base initialization must come first; the terminals below are added on top of it.
            base.Init(elementCreateInfo);

            // Add the terminals in the correct order
            NodeTerminal leftTunnel = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, LocalizationHelpers.NotLocalized("L0"), new SMPoint(0, 5));
            leftTunnel.Usage = TerminalUsage.Required;
            this.AddComponent(leftTunnel);

            NodeTerminal rightTunnel = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, LocalizationHelpers.NotLocalized("R0"), new SMPoint(50, 5));
            rightTunnel.Usage = TerminalUsage.Optional;
            this.AddComponent(rightTunnel);

            // Scale and offset are single doubles because the whole array is rescaled with one
            // pair of values.
            NodeTerminal rightTunnel1 = new NodeTerminal(Direction.Output, PFTypes.Double, LocalizationHelpers.NotLocalized("R1"), new SMPoint(50, 15));
            rightTunnel1.Usage = TerminalUsage.Optional;
            this.AddComponent(rightTunnel1);

            NodeTerminal rightTunnel2 = new NodeTerminal(Direction.Output, PFTypes.Double, LocalizationHelpers.NotLocalized("R2"), new SMPoint(50, 25));
            rightTunnel2.Usage = TerminalUsage.Optional;
            this.AddComponent(rightTunnel2);

            NodeTerminal bottomTunnel = new NodeTerminal(Direction.Input, PFTypes.Double, LocalizationHelpers.NotLocalized("B0"), new SMPoint(15, 50));
            bottomTunnel.Usage = TerminalUsage.Optional;
            this.AddComponent(bottomTunnel);

            NodeTerminal bottomTunnel1 = new NodeTerminal(Direction.Input, PFTypes.Double, LocalizationHelpers.NotLocalized("B1"), new SMPoint(25, 50));
            bottomTunnel1.Usage = TerminalUsage.Optional;
            this.AddComponent(bottomTunnel1);

            // Add the tunnels for the error terms
            NodeTerminal leftTunnel1 = new NodeTerminal(Direction.Input, PFTypes.Error, LocalizationHelpers.NotLocalized("L4"), new SMPoint(0, 45));
            // The error pair sits at y = 45, below the data terminals on both edges.
            leftTunnel1.Usage = TerminalUsage.Optional;
            this.AddComponent(leftTunnel1);

            NodeTerminal rightTunnel4 = new NodeTerminal(Direction.Output, PFTypes.Error, LocalizationHelpers.NotLocalized("R4"), new SMPoint(50, 45));
            rightTunnel4.Usage = TerminalUsage.Optional;
            this.AddComponent(rightTunnel4);

            // Layout runs only after all eight terminals exist.
            this.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <inheritdoc/>
        protected override void AddParsedComponent(Element component)
        {
            // When adding the parsed terminal, I want to remove any component that is already there with the same name
            var parsedTerminal = component as NodeTerminal;
            // A terminal read from the save file replaces the default terminal with the same
            // identifier that Init created, so no identifier appears twice.
            if (parsedTerminal != null)
            {
                var existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (existingTerminal != null)
                {
                    // The existing terminal is removed before the base add, so the node never
                    // holds two terminals with the same identifier.
                    RemoveComponent(existingTerminal);
                }
            }
            
            base.AddParsedComponent(component);
        }
        
        /// <inheritdoc/>
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The helper argument is not used, and null is passed as the second argument.
            return new Restricted.LabVIEW.Analysis.Compilation.NormalizeRange1DDBLNode(this, null, terminalInfo);
        }

        /// <summary>
        /// This is filled on first read of GetTerminalAliases, and the same dictionary is returned
        /// after that.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// Gets a collection of key-value pairs for mappings between terminal identifiers and any aliases to use in conjuction with this method call.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // The keys must match the terminal identifiers created in Init, or a terminal
                    // gets no alias.
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["R0"] = "scaled signal";
                    _terminalAliases["R1"] = "scale";
                    _terminalAliases["R2"] = "offset";
                    _terminalAliases["B0"] = "scaled low";
                    _terminalAliases["B1"] = "scaled high";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["R4"] = "error out";
                }

                return _terminalAliases;
            }
        }

        /// <summary>
        /// Identifier of the Normalize Range (1D DBL).gvi function.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Conditioning:Normalize Range (1D DBL).gvi");
    }
}
