#if !DISABLED_BY_AUTO_COMMENT || (DISABLED_BY_AUTO_COMMENT_ANALYSIS_SOURCEMODEL)
using System;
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
    /// Represents TimeLimitTest.vi [Measurement:Test.llb] as a source model node.
    /// </summary>
    /// <remarks>
    /// This class is not meant to be sub-classed by user code.
    /// No guarantees are made with regards to its suitability for sub-classing.
    /// </remarks>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Constant Limit Testing Time")]
    public sealed class LimitTestingConstantTimeSingleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        internal const string ElementName = "LimitTestingConstantTimeSingleChannel";
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Measurement:Constant Limit Testing (Time).gvi");

        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// Constructor
        /// </summary>
        public LimitTestingConstantTimeSingleChannelNode()
        {
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Measurement::Constant Limit Testing (Time).gvi"));
        }

        /// <summary>
        /// Name of XML element
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// Factory method that creates a properly-initialized <see cref="LimitTestingConstantTimeSingleChannelNode"/> instance.
        /// </summary>
        /// <param name="elementCreateInfo"></param>
        /// <returns>The new instance</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static LimitTestingConstantTimeSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            LimitTestingConstantTimeSingleChannelNode timeLimitTestNode = new LimitTestingConstantTimeSingleChannelNode();
            timeLimitTestNode.Init(elementCreateInfo);
            return timeLimitTestNode;
        }

        /// <inheritdoc cref="BaseAnalysisElement.Init(IElementCreateInfo)"/>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);

            NodeTerminal signal_Terminal = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "L0", new SMPoint { X = 0, Y = 5 });
            signal_Terminal.Usage = TerminalUsage.Required;
            AddComponent(signal_Terminal);
            NodeTerminal upperLimit_Terminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint { X = 0, Y = 15 });
            upperLimit_Terminal.Usage = TerminalUsage.Optional;
            AddComponent(upperLimit_Terminal);
            NodeTerminal lowerLimit_Terminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint { X = 0, Y = 25 });
            lowerLimit_Terminal.Usage = TerminalUsage.Optional;
            AddComponent(lowerLimit_Terminal);
            NodeTerminal testPassed_Terminal = new NodeTerminal(Direction.Output, PFTypes.Boolean, "R0", new SMPoint { X = 50, Y = 5 });
            testPassed_Terminal.Usage = TerminalUsage.Optional;
            AddComponent(testPassed_Terminal);
            NodeTerminal testResults_Terminal = new NodeTerminal(Direction.Output, PFTypes.BooleanArray1D, "R1", new SMPoint { X = 50, Y = 15 });
            testResults_Terminal.Usage = TerminalUsage.Optional;
            AddComponent(testResults_Terminal);

            NodeTerminal outputValues_Terminal = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveformArray1D, "R2", new SMPoint { X = 50, Y = 25 });
            outputValues_Terminal.Usage = TerminalUsage.Optional;
            AddComponent(outputValues_Terminal);

            NodeTerminal limitTestingFailures_Terminal = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.LimitTestingFailures, "T2", new SMPoint { X = 35, Y = 0 });
            limitTestingFailures_Terminal.Usage = TerminalUsage.Optional;
            AddComponent(limitTestingFailures_Terminal);
            NodeTerminal limitTestingConfiguration_Terminal = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.LimitTestingConfiguration, "B0", new SMPoint { X = 15, Y = 50 });
            limitTestingConfiguration_Terminal.Usage = TerminalUsage.Optional;
            AddComponent(limitTestingConfiguration_Terminal);
            NodeTerminal limitTestingClearance_Terminal = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.LimitTestingClearance, "B2", new SMPoint { X = 35, Y = 50 });
            limitTestingClearance_Terminal.Usage = TerminalUsage.Optional;
            AddComponent(limitTestingClearance_Terminal);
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
            NodeTerminal parsedTerminal = component as NodeTerminal;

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
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.LimitTestingConstantTimeSingleChannelNode(this, null, terminalInfo);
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
                    _terminalAliases["L0"] = SignalTerminalName;
                    _terminalAliases["L1"] = UpperLimitTerminalName;
                    _terminalAliases["L2"] = LowerLimitTerminalName;
                    _terminalAliases["R0"] = TestPassedTerminalName;
                    _terminalAliases["R1"] = TestResultsTerminalName;
                    _terminalAliases["R2"] = OutputValuesTerminalName;
                    _terminalAliases["T2"] = FailuresTerminalName;
                    _terminalAliases["B0"] = LimitTestConfigurationTerminalName;
                    _terminalAliases["B2"] = ClearanceTerminalName;
                    _terminalAliases["R4"] = ErrorOutTerminalName;
                    _terminalAliases["L4"] = ErrorInTerminalName;
                }

                return _terminalAliases;
            }
        }

        /// <summary>
        /// Returns terminal name for signal input.
        /// </summary>
        public const string SignalTerminalName = "signal";

        /// <summary>
        /// Returns terminal name for upper limit input.
        /// </summary>
        public const string UpperLimitTerminalName = "upper limit";

        /// <summary>
        /// Returns terminal name for lower limit input.
        /// </summary>
        public const string LowerLimitTerminalName = "lower limit";

        /// <summary>
        /// Returns terminal name for test passed? output.
        /// </summary>
        public const string TestPassedTerminalName = "test passed?";

        /// <summary>
        /// Returns terminal name for test results output.
        /// </summary>
        public const string TestResultsTerminalName = "test results";

        /// <summary>
        /// Returns terminal name for output values output.
        /// </summary>
        public const string OutputValuesTerminalName = "output values";

        /// <summary>
        /// Returns terminal name for failures output.
        /// </summary>
        public const string FailuresTerminalName = "failures";

        /// <summary>
        /// Returns terminal name for limit test configuration input.
        /// </summary>
        public const string LimitTestConfigurationTerminalName = "limit test configuration";

        /// <summary>
        /// Returns terminal name for clearance output.
        /// </summary>
        public const string ClearanceTerminalName = "clearance";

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
