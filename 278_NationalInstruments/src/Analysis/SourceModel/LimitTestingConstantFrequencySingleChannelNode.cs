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
    /// Interface for the Constant Limit Testing (Frequency).gvi palette item.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Constant Limit Testing Frequency")]
    [System.ComponentModel.Composition.PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class LimitTestingConstantFrequencySingleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        #region Fields

        /// <summary>
        /// Element name.
        /// </summary>
        internal const string ElementName = "LimitTestingConstantFrequencySingleChannel";

        /// <summary>
        /// This dotted identifier uses single colons, while the constructor's Target uses double
        /// colons. They are separate literals, so a rename must change both.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Measurement:Constant Limit Testing (Frequency).gvi");

        /// <summary>
        /// Terminal aliases for persistence.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// The name of the spectrum terminal.
        /// </summary>
        public const string SpectrumTerminalName   = "spectrum";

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
        /// The name of the configuration cluster terminal.
        /// </summary>
        public const string LimitTestConfigurationTerminalName = "limit test configuration";

        /// <summary>
        /// The name of the error in terminal.
        /// </summary>
        public const string ErrorInTerminalName = "error in";

        /// <summary>
        /// The name of the failures terminal.
        /// </summary>
        public const string FailuresTerminalName = "failures";

        /// <summary>
        /// The name of the error out terminal.
        /// </summary>
        public const string ErrorOutTerminalName = "error out";

        /// <summary>
        /// The name of the clearance terminal.
        /// </summary>
        public const string ClearanceTerminalName = "clearance";

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of <see cref="LimitTestingConstantFrequencySingleChannelNode"/> class.
        /// </summary>
        public LimitTestingConstantFrequencySingleChannelNode()
        {
            // Target names the function this node calls. It must stay in step with
            // FunctionIdentifier and with the compiled node built in BuildDfirNode.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Measurement::Constant Limit Testing (Frequency).gvi"));
        }

        #endregion
        #region Properties

        /// <summary>
        /// Gets the XML element name for this node.
        /// </summary>
        public override XName XmlElementName
        {
            // Element name and namespace must match the XmlParserFactoryMethod attribute on
            // Create, or saved nodes cannot be loaded again.
            get { return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        #endregion

        #region XML Persistence

        /// <summary>
        /// Creates an instance of <see cref="LimitTestingConstantFrequencySingleChannelNode"/> from a parse.
        /// </summary>
        /// <param name="elementCreateInfo">The information used to create this element.</param>
        /// <returns>An instance of <see cref="LimitTestingConstantFrequencySingleChannelNode"/>.</returns>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static LimitTestingConstantFrequencySingleChannelNode Create(
            IElementCreateInfo elementCreateInfo)
        {
            // Loading goes through the same Init as a new node, so every default terminal exists
            // before the parser adds the saved components.
            var limitTestingConstantFrequencySingleChannelNode = new LimitTestingConstantFrequencySingleChannelNode();
            limitTestingConstantFrequencySingleChannelNode.Init(elementCreateInfo);
            return limitTestingConstantFrequencySingleChannelNode;
        }

        #endregion

        /// <summary>
        /// Creates the eleven terminals with their fixed identifiers and positions. The identifiers
        /// are the keys in GetTerminalAliases and in saved files, so renaming one breaks that
        /// mapping. Positions are on a 0 to 50 grid: x 0 is the left edge, x 50 the right edge, y 0
        /// the top and y 50 the bottom.
        /// </summary>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base initialization runs first so the node is set up before terminals are attached
            // to it.
            base.Init(elementCreateInfo);        

            // The spectrum input is the only terminal marked Optional. All other terminals
            // use Default usage.
            var signal = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.Spectrum , "L0", new SMPoint(0 , 5))
            {
                Usage               = TerminalUsage.Required,
            };  
            AddComponent(signal);

            // Both limits are plain doubles here, so each limit is one constant value.
            var upperLimit = new NodeTerminal(Direction.Input , PFTypes.Double , "L1", new SMPoint(0 , 15))
            {
                Usage               = TerminalUsage.Optional,
            };  
            AddComponent(upperLimit);

            var lowerLimit = new NodeTerminal(Direction.Input , PFTypes.Double , "L2", new SMPoint(0 , 25))
            {
                Usage               = TerminalUsage.Optional,
            };  
            AddComponent(lowerLimit);

            // Outputs sit on the right edge at x 50 and mirror the left inputs at y 5, 15, 25 and
            // 45.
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

            var measurements = new NodeTerminal(Direction.Output , TypedefsForAnalysisNodes.LimitTestingOutputValues , "R2" , new SMPoint(50 , 25))
            {
                Usage               = TerminalUsage.Optional,
            };  
            AddComponent(measurements);

            // The configuration input sits on the bottom edge as "B0", at x 15. Clearance is also
            // on the bottom edge, at x 35.
            var config = new NodeTerminal(Direction.Input , TypedefsForAnalysisNodes.LimitTestingConfiguration , "B0" , new SMPoint(15 , 50))
            {
                Usage               = TerminalUsage.Optional,
            };  
            AddComponent(config);

            // Error in and error out share y 45 on opposite edges, and take the identifiers L4 and
            // R4.
            var errorIn = new NodeTerminal(Direction.Input , PFTypes.Error , "L4" , new SMPoint(0 , 45))
            {
                Usage               = TerminalUsage.Optional,
            };  
            AddComponent(errorIn);

            // Failures is the only terminal on the top edge, at x 35.
            var failures = new NodeTerminal(Direction.Output , TypedefsForAnalysisNodes.LimitTestingFailures , "T2" , new SMPoint(35 , 0))
            {
                Usage               = TerminalUsage.Optional,
            };  
            AddComponent(failures);

            var errorOut = new NodeTerminal(Direction.Output , PFTypes.Error , "R4" , new SMPoint(50 , 45))
            {
                Usage               = TerminalUsage.Optional,
            };  
            AddComponent(errorOut);

            var clearance = new NodeTerminal(Direction.Output , TypedefsForAnalysisNodes.LimitTestingClearance , "B2" , new SMPoint(35 , 50))
            {
                Usage               = TerminalUsage.Optional,
            };  
            AddComponent(clearance);

            // Layout runs only after every terminal has been added, so it sees the full terminal
            // set.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// A parsed terminal replaces the terminal Init already made with the same identifier.
        /// Without this, loading would leave two terminals per identifier. Components that are not
        /// terminals, and terminals with a new identifier, are added as they are.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // If we already have all of the terminals, do not re-add them when we are re-saving in a different product level
                var existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                // Only the first match is removed. Init never creates two terminals with the same
                // identifier.
                if (existingTerminal != null)
                {
                    RemoveComponent(existingTerminal);
                }
            }

            // The parsed component is always added, whether or not a terminal was removed.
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
            // The helper argument is not used. The compiled node receives this source node and the
            // terminal information.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.LimitTestingConstantFrequencySingleChannelNode(this, null, terminalInfo);
        }       

        #endregion

        /// <summary>
        /// Gets the terminal aliases.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            // The map is built once on first access and then shared by every caller. Keys are
            // terminal identifiers and values are the display names from the constants above.
            get
            {
                // A null check makes construction lazy. Later calls return the same dictionary
                // instance, so a change made through one caller is seen by all of them.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();

                    // The key set must match the identifiers created in Init. A terminal with no
                    // entry has no alias.
                    _terminalAliases["L0"] = SpectrumTerminalName;
                    _terminalAliases["L1"] = UpperLimitTerminalName;
                    _terminalAliases["L2"] = LowerLimitTerminalName;
                    _terminalAliases["R0"] = TestPassedTerminalName;
                    _terminalAliases["R1"] = TestResultsTerminalName;
                    _terminalAliases["R2"] = OutputValuesTerminalName;
                    _terminalAliases["B0"] = LimitTestConfigurationTerminalName;
                    _terminalAliases["L4"] = ErrorInTerminalName;
                    _terminalAliases["T2"] = FailuresTerminalName;
                    _terminalAliases["R4"] = ErrorOutTerminalName;
                    _terminalAliases["B2"] = ClearanceTerminalName;
                }

                return _terminalAliases;
            }
        }
    }
}
