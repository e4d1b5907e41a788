#if !DISABLED_BY_AUTO_COMMENT || (DISABLED_BY_AUTO_COMMENT_ANALYSIS_SOURCEMODEL)
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI;
using NationalInstruments.VI.SourceModel;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Represents SignalCorrelationCross.vi [Signal Processing:Correlation VIs.llb] as a source model node.
    /// </summary>
    /// <remarks>
    /// This class is not meant to be sub-classed by user code.
    /// No guarantees are made with regards to its suitability for sub-classing.
    /// </remarks>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:SignalCorrelationCross")]
    public sealed class SignalCorrelationCrossSingleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        internal const string ElementName = "SignalCorrelationCrossSingleChannel";
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Operations:1D Cross Correlation (Wfm).gvi");

        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// Constructor
        /// </summary>
        public SignalCorrelationCrossSingleChannelNode()
        {
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Operations::1D Cross Correlation (Wfm).gvi"));
        }

        /// <summary>
        /// Name of XML element
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// Factory method that creates a properly-initialized <see cref="SignalCorrelationCrossSingleChannelNode"/> instance.
        /// </summary>
        /// <param name="elementCreateInfo"></param>
        /// <returns>The new instance</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static SignalCorrelationCrossSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            SignalCorrelationCrossSingleChannelNode signalCorrelationCrossSingleChannelNode = new SignalCorrelationCrossSingleChannelNode();
            signalCorrelationCrossSingleChannelNode.Init(elementCreateInfo);
            return signalCorrelationCrossSingleChannelNode;
        }

        /// <inheritdoc cref="BaseAnalysisElement.Init(IElementCreateInfo)"/>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);

            NodeTerminal x_Terminal = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "L0", new SMPoint { X = 0, Y = 5 });
            x_Terminal.Usage = TerminalUsage.Required;
            AddComponent(x_Terminal);
            NodeTerminal y_Terminal = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "L1", new SMPoint { X = 0, Y = 15 });
            y_Terminal.Usage = TerminalUsage.Required;
            AddComponent(y_Terminal);
            NodeTerminal algorithm_Terminal = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.CorrelationAlgorithm, "L2", new SMPoint { X = 0, Y = 25 });
            algorithm_Terminal.Usage = TerminalUsage.Optional;
            AddComponent(algorithm_Terminal);
            NodeTerminal normalization_Terminal = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.CorrelationNormalization, "L3", new SMPoint { X = 0, Y = 35 });
            normalization_Terminal.Usage = TerminalUsage.Optional;
            AddComponent(normalization_Terminal);
            NodeTerminal Rxy_Terminal = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "R0", new SMPoint { X = 50, Y = 5 });
            Rxy_Terminal.Usage = TerminalUsage.Optional;
            AddComponent(Rxy_Terminal);
            NodeTerminal error_out_Terminal = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint { X = 50, Y = 45 });
            error_out_Terminal.Usage = TerminalUsage.Optional;
            AddComponent(error_out_Terminal);
            NodeTerminal error_in_Terminal = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint { X = 0, Y = 45 });
            error_in_Terminal.Usage = TerminalUsage.Optional;
            AddComponent(error_in_Terminal);

            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <inheritdoc />
        protected override void AddParsedComponent(Element component)
        {
            var parsedTerminal = component as NodeTerminal;

            // Terminals may be loaded from disk.  Since we add them in the Init (to allow the add part to have a different number of terminals) we
            // need to avoid the exception about adding a duplicate terminal.  So we simply remove the terminal from the IPG and add in the terminal from disk.
            if (parsedTerminal != null)
            {
                var matchingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (matchingTerminal != null)
                {
                    RemoveComponent(matchingTerminal);
                }
            }
            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Builds DFIR for this node.
        /// </summary>
        /// <param name="terminalInfo">
        /// Terminal information for the current node.
        /// </param>
        /// <param name="helper">
        /// BuildDfirNodeHelper for the node.
        /// </param>
        /// <returns>The new DFIR node.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.SignalCorrelationCrossSingleChannelNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Gets the Terminal aliases used when running through the DFIR analysis.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = XTerminalName;
                    _terminalAliases["L1"] = YTerminalName;
                    _terminalAliases["L2"] = AlgorithmTerminalName;
                    _terminalAliases["L3"] = NormalizationTerminalName;
                    _terminalAliases["R0"] = RxyTerminalName;
                    _terminalAliases["R4"] = ErrorOutTerminalName;
                    _terminalAliases["L4"] = ErrorInTerminalName;
                }

                return _terminalAliases;
            }
        }

        /// <summary>
        /// Returns terminal name for x input.
        /// </summary>
        public const string XTerminalName = "x";

        /// <summary>
        /// Returns terminal name for y input.
        /// </summary>
        public const string YTerminalName = "y";

        /// <summary>
        /// Returns terminal name for algorithm input.
        /// </summary>
        public const string AlgorithmTerminalName = "algorithm";

        /// <summary>
        /// Returns terminal name for normalization input.
        /// </summary>
        public const string NormalizationTerminalName = "normalization";

        /// <summary>
        /// Returns terminal name for Rxy output.
        /// </summary>
        public const string RxyTerminalName = "Rxy";

        /// <summary>
        /// Returns terminal name for error out output.
        /// </summary>
        public const string ErrorOutTerminalName = "error out";

        /// <summary>
        /// Returns terminal name for error in input.
        /// </summary>
        public const string ErrorInTerminalName = "error in";
    }
}
#endif
