using System.ComponentModel.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.Analysis.SourceModel;
using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Represents a node on the block diagram that generates gamma noise as a waveform, with error in and error out
    /// </summary>
    [ExportOverloadInformation("")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]

    public sealed class NoiseGeneratorGammaWaveformNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        internal const string ElementName = "NoiseGeneratorGammaWaveform";

        /// <summary>
        /// Resolved function identifier for function GammaNoiseWaveform
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized(@"NI:Analysis:Generation:Gamma Noise Waveform.gvi");

        private static IDictionary<string, string> _terminalAliases;

        #region Overrides of BaseLvDiagramNode
        /// <summary>
        /// Constructor for NoiseGeneratorGammaWaveformNode
        /// </summary>
        public NoiseGeneratorGammaWaveformNode()
        {
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized(@"NI::Analysis::Generation::Gamma Noise Waveform.gvi"));
        }
        /// <summary>
        /// value used to identify a node in a diagram xml
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }

        /// <summary>
        /// Xml node factory method creates an instance of NoiseGeneratorGammaWaveformNode
        /// </summary>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static NoiseGeneratorGammaWaveformNode Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new NoiseGeneratorGammaWaveformNode();
            node.Init(elementCreateInfo);
            return node;
        }
        /// <summary>
        /// Performs initialization based on IElementCreateInfo if we are not loading from a diagram or if
        /// a function signature / VI definition changed while already on the diagram.
        /// </summary>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            var nodeTerminal = new NodeTerminal(Direction.Input, PFTypes.Int32, "L0", new SMPoint(0, 5))
            {
                Usage = TerminalUsage.Required,
            };
            AddComponent(nodeTerminal);
            nodeTerminal = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.RandomStateType, "L2", new SMPoint(0, 25))
            {
                Usage = TerminalUsage.Optional,
            };
            AddComponent(nodeTerminal);
            nodeTerminal = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0, 35))
            {
                Usage = TerminalUsage.Required,
            };
            AddComponent(nodeTerminal);
            var nodeRightTerminal = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0))
            {
                Usage = TerminalUsage.Required,
            };
            AddComponent(nodeRightTerminal);
            var nodeLeftTerminal = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "R0", new SMPoint(50, 5))
            {
                Usage = TerminalUsage.Required,
            };
            AddComponent(nodeLeftTerminal);
            nodeLeftTerminal = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.RandomStateType, "R2", new SMPoint(50, 25))
            {
                Usage = TerminalUsage.Optional,
            };
            AddComponent(nodeLeftTerminal);
            var nodeBottomTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15, 50))
            {
                Usage = TerminalUsage.Required,
            };
            AddComponent(nodeBottomTerminal);
            nodeBottomTerminal = new NodeTerminal(Direction.Input, PFTypes.Int32, "B1", new SMPoint(25, 50))
            {
                Usage = TerminalUsage.Required,
            };
            AddComponent(nodeBottomTerminal);
            nodeTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45))
            {
                Usage = TerminalUsage.Optional,
            };
            AddComponent(nodeTerminal);
            nodeLeftTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45))
            {
                Usage = TerminalUsage.Optional,
            };
            AddComponent(nodeLeftTerminal);
            nodeBottomTerminal = new NodeTerminal(Direction.Input, PFTypes.Timestamp, "B2", new SMPoint(35, 50))
            {
                Usage = TerminalUsage.Optional,
            };
            AddComponent(nodeBottomTerminal);
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// Replaces a default created terminal with the parsed terminal that has the same identifier.
        /// </summary>
        /// <param name="component"></param>
        protected override void AddParsedComponent(Element component)
        {
            var terminal = component as NodeTerminal;
            if (terminal != null)
            {
                var existingTerminal = Terminals.FirstOrDefault((t) => t.TerminalIdentifier == terminal.TerminalIdentifier);
                if (existingTerminal != null)
                {
                    // Remove the default created terminal so the parsed terminal can be added
                    RemoveComponent(existingTerminal);
                }
            }
            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Builds the dfir node for NoiseGeneratorGammaWaveformNode
        /// </summary>
        /// <param name="terminalInfo">Provides the spliceable terminals of this node</param>
        /// <param name="helper">
        /// Provides methods for building typical and generic LabVIEW functions and structures, resolving Target, visiting diagrams, and
        ///  more.
        /// </param>
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.NoiseGeneratorGammaWaveformNode(this, null, terminalInfo);
        }
        /// <summary>
        /// returns aliases to terminal for various references to them
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = OrderTerminalName;
                    _terminalAliases["L2"] = StateInTerminalName;
                    _terminalAliases["L3"] = SeedTerminalName;
                    _terminalAliases["T0"] = ResetTerminalName;
                    _terminalAliases["R0"] = GammaNoiseTerminalName;
                    _terminalAliases["R2"] = StateOutTerminalName;
                    _terminalAliases["B0"] = SampleRateTerminalName;
                    _terminalAliases["B1"] = SamplesTerminalName;
                    _terminalAliases["L4"] = ErrorInTerminalName;
                    _terminalAliases["R4"] = ErrorOutTerminalName;
                    _terminalAliases["B2"] = T0TerminalName;
                }
                return _terminalAliases;
            }
        }
        #endregion
        /// <summary>
        /// The name of the terminal for order
        /// </summary>
        public const string OrderTerminalName = "order";

        /// <summary>
        /// The name of the terminal
        /// </summary>
        public const string StateInTerminalName = "state in";
        /// <summary>
        /// The name of the terminal
        /// </summary>
        public const string SeedTerminalName = "seed";

        /// <summary>
        /// The name of the reset terminal
        /// </summary>
        public const string ResetTerminalName = "reset";

        /// <summary>
        /// The name of the output terminal.
        /// </summary>
        public const string GammaNoiseTerminalName = "gamma noise";

        /// <summary>
        /// The name of the state out terminal
        /// </summary>
        public const string StateOutTerminalName = "state out";

        /// <summary>
        /// The name of the terminal for sample rate
        /// </summary>
        public const string SampleRateTerminalName = "sample rate";

        /// <summary>
        /// The name of the terminal for samples
        /// </summary>
        public const string SamplesTerminalName = "samples";

        /// <summary>
        /// The name of the terminal for error in
        /// </summary>
        public const string ErrorInTerminalName = "error in";

        /// <summary>
        /// The name of the terminal for error out
        /// </summary>
        public const string ErrorOutTerminalName = "error out";

        /// <summary>
        /// The name of the terminal for output initial time
        /// </summary>
        public const string T0TerminalName = "t0";
    }
}
