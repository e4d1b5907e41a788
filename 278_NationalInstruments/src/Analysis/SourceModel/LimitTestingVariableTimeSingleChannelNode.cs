using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Interface for the Limit Testing (Time).gvi palette item.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Variable Limit Testing Time")]
    [System.ComponentModel.Composition.PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class LimitTestingVariableTimeSingleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        #region Fields

        /// <summary>
        /// Element name.
        /// </summary>
        internal const string ElementName = "LimitTestingVariableTimeSingleChannel";

        /// <summary>
        /// Single-colon form of the Target path set in the constructor. Keep the two strings in
        /// step.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Measurement:Limit Testing (Time).gvi");

        /// <summary>
        /// Terminal aliases for persistence.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// The name of the signal terminal.
        /// </summary>
        public const string SignalTerminalName = "signal";

        /// <summary>
        /// The name of the upper limit terminal.
        /// </summary>
        public const string UpperLimitTerminalName = "upper limit";

        /// <summary>
        /// The name of the lower limit terminal.
        /// </summary>
        public const string LowerLimitTerminalName = "lower limit";

        /// <summary>
        /// The name of the pass/fail terminal.
        /// </summary>
        public const string TestPassedTerminalName = "test passed?";

        /// <summary>
        /// The name of the results terminal.
        /// </summary>
        public const string TestResultsTerminalName = "test results";

        /// <summary>
        /// The name of the measurements terminal.
        /// </summary>
        public const string OutputValuesTerminalName = "output values";

        /// <summary>
        /// The name of the output t0 terminal.
        /// </summary>
        public const string OutputT0TerminalName = "output t0";

        /// <summary>
        /// The name of the failures terminal.
        /// </summary>
        public const string FailuresTerminalName = "failures";

        /// <summary>
        /// The name of the limit test config terminal.
        /// </summary>
        public const string LimitTestConfigurationTerminalName = "limit test configuration";

        /// <summary>
        /// The name of the clearance terminal.
        /// </summary>
        public const string ClearanceTerminalName = "clearance";

        /// <summary>
        /// The name of the error out terminal.
        /// </summary>
        public const string ErrorOutTerminalName = "error out";

        /// <summary>
        /// The name of the error in terminal.
        /// </summary>
        public const string ErrorInTerminalName = "error in";

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of <see cref="LimitTestingVariableTimeSingleChannelNode"/> class.
        /// </summary>
        public LimitTestingVariableTimeSingleChannelNode()
        {
            // Names the time-domain function called by the compiled node from BuildDfirNode.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Measurement::Limit Testing (Time).gvi"));
        }

        #endregion
        #region Properties

        /// <summary>
        /// Gets the XML element name for this node.
        /// </summary>
        public override XName XmlElementName
        {
            // Must match the XmlParserFactoryMethod attribute on Create.
            get { return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        #endregion

        #region XML Persistence

        /// <summary>
        /// Creates an instance of <see cref="LimitTestingVariableTimeSingleChannelNode"/> from a parse.
        /// </summary>
        /// <param name="elementCreateInfo">The information used to create this element.</param>
        /// <returns>An instance of <see cref="LimitTestingVariableTimeSingleChannelNode"/>.</returns>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static LimitTestingVariableTimeSingleChannelNode Create(
            IElementCreateInfo elementCreateInfo)
        {
            // Init creates the default terminals before parsing replaces them with the saved ones.
            var limitTestingVariableTimeSingleChannelNode = new LimitTestingVariableTimeSingleChannelNode();
            limitTestingVariableTimeSingleChannelNode.Init(elementCreateInfo);
            return limitTestingVariableTimeSingleChannelNode;
        }

        #endregion

        /// <summary>
        /// Unlike the frequency nodes, the input is a waveform and the limits use the
        /// LimitTestingLimit type rather than double. The node adds a twelfth terminal, "T0", on
        /// the top edge.
        /// </summary>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);        

            // Analog waveform input. It is the ExecutionControl terminal.
            var signal = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform , "L0", new SMPoint(0, 5))
            {
                Usage               = TerminalUsage.Required,
            };  
            AddComponent(signal);

            // Upper and lower limits share the LimitTestingLimit type.
            var upperLimit = new NodeTerminal(Direction.Input , TypedefsForAnalysisNodes.LimitTestingLimit , "L1", new SMPoint(0 , 15))
            {
                Usage               = TerminalUsage.Optional,
            };  
            AddComponent(upperLimit);

            var lowerLimit = new NodeTerminal(Direction.Input , TypedefsForAnalysisNodes.LimitTestingLimit , "L2", new SMPoint(0 , 25))
            {
                Usage               = TerminalUsage.Optional,
            };  
            AddComponent(lowerLimit);

            var testPassed = new NodeTerminal(Direction.Output , PFTypes.Boolean , "R0" , new SMPoint(50 , 5))
            {
                Usage               = TerminalUsage.Optional,
            };  
            AddComponent(testPassed);            

            var testResults = new NodeTerminal(Direction.Output , PFTypes.BooleanArray1D , "R1" , new SMPoint(50 , 15))
            {
                Usage               = TerminalUsage.Optional,
            };  
            AddComponent(testResults);

            // The values output is an array of waveforms, not the LimitTestingOutputValues type
            // used by the frequency nodes.
            var measurements = new NodeTerminal(Direction.Output , PFTypes.DoubleAnalogWaveformArray1D , "R2" , new SMPoint(50 , 25))
            {
                Usage               = TerminalUsage.Optional,
            };  
            AddComponent(measurements);

            // "T0" is an output of type UInt32 at x 15 on the top edge, beside failures at x 35.
            // Its alias in GetTerminalAliases is "output t0".
            var dt0 = new NodeTerminal(Direction.Output , PFTypes.UInt32 , "T0" , new SMPoint(15 , 0))
            {
                Usage               = TerminalUsage.Optional,
            };  
            AddComponent(dt0);

            var failures = new NodeTerminal(Direction.Output , TypedefsForAnalysisNodes.LimitTestingFailures , "T2" , new SMPoint(35 , 0))
            {
                Usage               = TerminalUsage.Optional,
            };  
            AddComponent(failures);

            var config = new NodeTerminal(Direction.Input , TypedefsForAnalysisNodes.LimitTestingConfiguration , "B0" , new SMPoint(15 , 50))
            {
                Usage               = TerminalUsage.Optional,
            };  
            AddComponent(config);

            var clearance = new NodeTerminal(Direction.Output , TypedefsForAnalysisNodes.LimitTestingClearance , "B2" , new SMPoint(35 , 50))
            {
                Usage               = TerminalUsage.Optional,
            };  
            AddComponent(clearance);            

            var errorOut = new NodeTerminal(Direction.Output , PFTypes.Error , "R4" , new SMPoint(50 , 45))
            {
                Usage               = TerminalUsage.Optional,
            };  
            AddComponent(errorOut);

            var errorIn = new NodeTerminal(Direction.Input , PFTypes.Error , "L4" , new SMPoint(0 , 45))
            {
                Usage               = TerminalUsage.Optional,
            };  
            AddComponent(errorIn);

            // Layout runs after all twelve terminals exist.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// A parsed terminal takes the place of the one Init made with the same identifier, so a
        /// reload does not duplicate terminals. Other components pass straight through.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // If we already have all of the terminals, do not re-add them when we are re-saving in a different product level
                var existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (existingTerminal != null)
                {
                    RemoveComponent(existingTerminal);
                }
            }

            base.AddParsedComponent(component);
        }

        #region IDfirBuilderNodeProvider

        /// <summary>
        /// Builds a Dfir node based on the data in this source model node.
        /// </summary>
        /// <param name="terminalInfo">The terminal information for the plugin node.</param>
        /// <param name="helper">The plugin node compilation helper.</param>
        /// <returns>A Dfir PluginNode.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The helper argument is not used.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.LimitTestingVariableTimeSingleChannelNode(this, null, terminalInfo);
        }       

        #endregion

        /// <summary>
        /// Gets the terminal aliases.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            // Built lazily once and shared by all callers. It has twelve entries, including "T0",
            // which the frequency nodes do not have.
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
                    // "T0" maps to OutputT0TerminalName.
                    _terminalAliases["T0"] = OutputT0TerminalName;
                    _terminalAliases["T2"] = FailuresTerminalName;
                    _terminalAliases["B0"] = LimitTestConfigurationTerminalName;
                    _terminalAliases["B2"] = ClearanceTerminalName;
                    _terminalAliases["R4"] = ErrorOutTerminalName;
                    _terminalAliases["L4"] = ErrorInTerminalName;
                }

                return _terminalAliases;
            }
        }
    }
}
