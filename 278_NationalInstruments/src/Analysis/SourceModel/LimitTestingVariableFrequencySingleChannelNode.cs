/*
 * Defines the block-diagram node that tests a spectrum against upper and lower limits and reports
 * the pass state, an array of results, failures and clearance. Create builds the node and calls
 * Init, which adds eleven terminals, most typed with analysis typedefs and placed on all four
 * edges, and then lays out the call. Saved terminals parsed later replace defaults with matching
 * identifiers. BuildDfirNode hands the node to the compilation class of the same name, and the
 * static alias map converts identifiers to the display-name constants.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DataTypes;
using NationalInstruments.Compiler;
using System.Collections.Generic;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using Node = NationalInstruments.Dfir.Node;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// <p>Determines if samples of a waveform measured from a UUT signal are within a specified limit. Outputs an array of results that defines which samples pass and which samples fail.</p>
    /// <note>Refer to the<i> Advanced Analysis VI Reference Help</i> for more information about the advanced signal processing VIs.</note>
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Variable Limit Testing Frequency")]
    [System.ComponentModel.Composition.PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class LimitTestingVariableFrequencySingleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
    
        /// <summary>
        /// Local name of the XML element; XmlElementName and the parser factory attribute both use
        /// it, so a saved node is read back through Create.
        /// </summary>
        internal const string ElementName = "LimitTestingVariableFrequencySingleChannel";
        /// <summary>
        /// Colon-form identifier of the limit testing function; the constructor parses the
        /// double-colon form of the same path into Target.
        /// </summary>
        internal static readonly string FunctionIdentifier = "NI:Analysis:Measurement:Limit Testing (Frequency).gvi".NotLocalized();
        /// <summary>
        /// Terminal display names returned by GetTerminalAliases for the matching identifiers.
        /// </summary>
        public const string SpectrumTerminalName = "spectrum";
        public const string UpperLimitTerminalName = "upper limit";
        public const string LowerLimitTerminalName = "lower limit";
        public const string TestPassedTerminalName = "test passed?";
        public const string TestResultsTerminalName = "test results";
        public const string OutputValuesTerminalName = "output values";
        public const string LimitTestConfigurationTerminalName = "limit test configuration";
        public const string ErrorInTerminalName = "error in";
        public const string FailuresTerminalName = "failures";
        public const string ErrorOutTerminalName = "error out";
        public const string ClearanceTerminalName = "clearance";
    				/// <summary>
    				/// Static alias cache shared across instances, built on first read of
    				/// GetTerminalAliases.
    				/// </summary>
    				private static IDictionary<string, string> _terminalAliases;

        /// <summary>Initializes the <see cref="LimitTestingVariableFrequencySingleChannelNode"/> object.</summary>
        public LimitTestingVariableFrequencySingleChannelNode()
        {
    				// Set during construction, so every instance, including those made by Create,
    				// carries this target before Init runs.
    				Target = QualifiedName.Parse("NI::Analysis::Measurement::Limit Testing (Frequency).gvi".NotLocalized());
        }
    
        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// XML parser factory method for <see cref="LimitTestingVariableFrequencySingleChannelNode"/>.
        /// </summary>
        /// <param name="elementCreateInfo" config="unused">XML data used to create the element.</param>
        /// <config additionalArgument="Info">The context information used to create <see cref="LimitTestingVariableFrequencySingleChannelNode"/>.</config>
        /// <returns>Returns the element that is created.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static LimitTestingVariableFrequencySingleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Constructor first, then Init; the returned node holds the eleven default terminals.
            var newInstance = new LimitTestingVariableFrequencySingleChannelNode();
            newInstance.Init(elementCreateInfo);
            return newInstance;
        }
        
        /// <inheritdoc />
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base setup runs before any terminal is added.
            base.Init(elementCreateInfo);

            // The spectrum input is the only Required terminal; the two limits and everything else
            // are Optional.
            var spectrum = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.Spectrum, "L0", new SMPoint(0, 5));
    				spectrum.Usage = TerminalUsage.Required;
    				AddComponent(spectrum);

            // Upper and lower limits share the same typedef and differ only by identifier and row,
            // L1 at y 15 and L2 at y 25.
            var upperLimit = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.LimitTestingLimit, "L1", new SMPoint(0, 15));
    				upperLimit.Usage = TerminalUsage.Optional;
    				AddComponent(upperLimit);

            var lowerLimit = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.LimitTestingLimit, "L2", new SMPoint(0, 25));
    				lowerLimit.Usage = TerminalUsage.Optional;
    				AddComponent(lowerLimit);

            // Outputs at x 50: a single Boolean pass flag at R0, and at R1 a one-dimensional
            // Boolean array holding one result per tested element.
            var testPassed = new NodeTerminal(Direction.Output, PFTypes.Boolean, "R0", new SMPoint(50, 5));
    				testPassed.Usage = TerminalUsage.Optional;
    				AddComponent(testPassed);

            var testResults = new NodeTerminal(Direction.Output, PFTypes.BooleanArray1D, "R1", new SMPoint(50, 15));
    				testResults.Usage = TerminalUsage.Optional;
    				AddComponent(testResults);

            var outputValues = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.LimitTestingOutputValues, "R2", new SMPoint(50, 25));
    				outputValues.Usage = TerminalUsage.Optional;
    				AddComponent(outputValues);

            // B identifiers sit on the bottom edge at y 50, with the configuration input at x 15
            // and the clearance output (B2) at x 35.
            var limitTestConfiguration = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.LimitTestingConfiguration, "B0", new SMPoint(15, 50));
    				limitTestConfiguration.Usage = TerminalUsage.Optional;
    				AddComponent(limitTestConfiguration);

            var errorIn = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
    				errorIn.Usage = TerminalUsage.Optional;
    				AddComponent(errorIn);

            // Failures is the only top-edge terminal, at (35, 0), and is an output.
            var failures = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.LimitTestingFailures, "T2", new SMPoint(35, 0));
    				failures.Usage = TerminalUsage.Optional;
    				AddComponent(failures);

            var errorOut = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
    				errorOut.Usage = TerminalUsage.Optional;
    				AddComponent(errorOut);

            var clearance = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.LimitTestingClearance, "B2", new SMPoint(35, 50));
    				clearance.Usage = TerminalUsage.Optional;
    				AddComponent(clearance);

    				// Invoked once, after every terminal is added, so layout sees all eleven.
    				LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

    				/// <summary>
    				/// Ensures at most one terminal per identifier while saved content loads. A
    				/// default terminal such as B0 from Init is removed when a parsed terminal with
    				/// the same TerminalIdentifier arrives, and the parsed one takes its place.
    				/// Other components, and terminals with no match, are passed to the base
    				/// unchanged.
    				/// </summary>
    				protected override void AddParsedComponent(Element component)
    				{
    					var parsedTerminal = component as NodeTerminal;
    					if (parsedTerminal != null)
    					{
    						var existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
    						if (existingTerminal != null)
    						{
    							RemoveComponent(existingTerminal);
    						}
    					}
    					base.AddParsedComponent(component);
    				}
    
        /// <inheritdoc />
        public Node BuildDfirNode(Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Creates the compilation-side node of the same name from this source node and the
            // plugin terminal information.
            return new Restricted.LabVIEW.Analysis.Compilation.LimitTestingVariableFrequencySingleChannelNode(this, null, terminalInfo);
        }
        	/// <summary>
        	/// Gets the terminal ids to pf names dictionary.
        	/// </summary>
        	public static IDictionary<string, string> GetTerminalAliases
        	{
    			get
                {
        			// Built on the first read and reused for every later read. Each key is an
        			// identifier passed to NodeTerminal in Init, for example "B2" maps to
        			// "clearance" and "T2" maps to "failures".
        			if(_terminalAliases == null)
        			{
            			_terminalAliases = new Dictionary<string, string>();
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
