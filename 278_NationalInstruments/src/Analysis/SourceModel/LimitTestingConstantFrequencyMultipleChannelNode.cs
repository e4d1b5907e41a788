/*
 * Defines a diagram node whose eleven terminals take an array of spectra, two scalar double
 * limits, a configuration input and error in, and produce pass/fail, results, output values,
 * failures, clearance and error out. The parse factory Create runs the constructor, which sets
 * Target, and then Init, which adds the default terminals and lays them out. AddParsedComponent
 * lets a parsed terminal replace a default one that has the same identifier. BuildDfirNode hands
 * this node to the compilation class of the same name. The static alias map links each terminal
 * identifier to a display name.
 */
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
    /// Interface for the Constant Limit Testing NChan (Frequency).gvi palette item.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Constant Limit Testing Frequency")]
    [System.ComponentModel.Composition.PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class LimitTestingConstantFrequencyMultipleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        #region Fields

        /// <summary>
        /// Element name.
        /// </summary>
        internal const string ElementName = "LimitTestingConstantFrequencyMultipleChannel";

        /// <summary>
        /// Holds the same path as the string the constructor parses into Target, written with
        /// single colons instead of double colons.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Measurement:Constant Limit Testing NChan (Frequency).gvi");

        /// <summary>
        /// Terminal aliases for persistence.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of <see cref="LimitTestingConstantFrequencyMultipleChannelNode"/> class.
        /// </summary>
        public LimitTestingConstantFrequencyMultipleChannelNode()
        {
            // Set in the constructor, so every instance, including those made by Create, carries
            // Target before Init adds any terminals.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Measurement::Constant Limit Testing NChan (Frequency).gvi"));
        }

        #endregion
        #region Properties

        /// <summary>
        /// Gets the XML element name for this node.
        /// </summary>
        public override XName XmlElementName
        {
            // Uses the same element name and namespace as the XmlParserFactoryMethod attribute on
            // Create, so the element this node writes is the one that factory is registered for.
            get { return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        #endregion

        #region XML Persistence

        /// <summary>
        /// Creates an instance of <see cref="LimitTestingConstantFrequencyMultipleChannelNode"/> from a parse.
        /// </summary>
        /// <param name="elementCreateInfo">The information used to create this element.</param>
        /// <returns>An instance of <see cref="LimitTestingConstantFrequencyMultipleChannelNode"/>.</returns>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static LimitTestingConstantFrequencyMultipleChannelNode Create(
            IElementCreateInfo elementCreateInfo)
        {
            // Construction and Init happen in this order, so the terminals are added after Target
            // is set.
            var limitTestingConstantFrequencyMultipleChannelNode = new LimitTestingConstantFrequencyMultipleChannelNode();
            // Without this call the parsed node would have no terminals or layout, because the
            // constructor only sets Target.
            limitTestingConstantFrequencyMultipleChannelNode.Init(elementCreateInfo);
            return limitTestingConstantFrequencyMultipleChannelNode;
        }

        #endregion

        /// <summary>
        /// Calls base.Init first, then adds eleven terminals, then lays them out once all are
        /// present. Each terminal identifier names its edge and slot: L and R terminals sit at x 0
        /// and x 50, and their digit is (y - 5) / 10. For example, L4 is at y 45 because (45 - 5) /
        /// 10 = 4. T and B terminals sit at y 0 and y 50, and their digit is (x - 15) / 10, so B2
        /// is at x 35.
        /// </summary>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);        

            // L0 is the only Required terminal, and it takes an array of spectra. Both limit
            // inputs that follow are single doubles rather than arrays.
            var signal = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ArrayOfSpectrum , "L0", new SMPoint(0, 5))
            {
                Usage               = TerminalUsage.Required,
            };  
            AddComponent(signal);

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

            var testPassed = new NodeTerminal(Direction.Output , PFTypes.Boolean , "R0" , new SMPoint(50 , 5))
            {
                Usage               = TerminalUsage.Optional,
            };  
            AddComponent(testPassed);            

            // R1, R2, T2 and B2 all use array typedefs, in the same way that L0 takes an array
            // input.
            var testResults = new NodeTerminal(Direction.Output , TypedefsForAnalysisNodes.ArrayOfClusterOfBooleanArray , "R1" , new SMPoint(50 , 15))
            {
                Usage               = TerminalUsage.Optional,
            };  
            AddComponent(testResults);

            var measurements = new NodeTerminal(Direction.Output , TypedefsForAnalysisNodes.ArrayOfLimitTestingOutputValues , "R2" , new SMPoint(50 , 25))
            {
                Usage               = TerminalUsage.Optional,
            };  
            AddComponent(measurements);

            var failures = new NodeTerminal(Direction.Output , TypedefsForAnalysisNodes.ArrayOfLimitTestingFailures , "T2" , new SMPoint(35 , 0))
            {
                Usage               = TerminalUsage.Optional,
            };  
            AddComponent(failures);

            // The configuration input sits on the bottom edge at x 15. It is the only input that
            // is not on the left edge.
            var config = new NodeTerminal(Direction.Input , TypedefsForAnalysisNodes.LimitTestingConfiguration , "B0" , new SMPoint(15 , 50))
            {
                Usage               = TerminalUsage.Optional,
            };  
            AddComponent(config);

            var clearance = new NodeTerminal(Direction.Output , TypedefsForAnalysisNodes.ArrayOfLimitTestingClearance , "B2" , new SMPoint(35 , 50))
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

            // Runs after the last AddComponent, so the layout covers the complete set of
            // terminals.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// Lets terminals read from a saved file replace the defaults that Init added. Without the
        /// removal, one identifier would appear twice on the node.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // If we already have all of the terminals, do not re-add them when we are re-saving in a different product level
                var existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                // FirstOrDefault returns null when no existing terminal has this identifier, so a
                // parsed terminal with a new identifier is added without removing anything.
                if (existingTerminal != null)
                {
                    RemoveComponent(existingTerminal);
                }
            }

            // Every component reaches the base class, whether or not it is a terminal. Terminals
            // get here after any match has been removed.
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
            // Passes this source node and terminalInfo to the compilation class of the same name.
            // The second constructor argument is null, and helper is not passed on.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.LimitTestingConstantFrequencyMultipleChannelNode(this, null, terminalInfo);
        }       

        #endregion

        /// <summary>
        /// Gets the terminal aliases.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            // The map is built on the first read and stored in a static field, so every instance
            // and later read share one dictionary.
            get
            {
                // The map is filled only while the field is null. Later reads skip this block and
                // return the dictionary that was already built.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();

                    // Each key is a terminal identifier from Init, and each value is its display
                    // name. For example, "T2" maps to "failures". The eleven keys match the eleven
                    // terminals.
                    _terminalAliases["L0"] = "spectrum";
                    _terminalAliases["L1"] = "upper limit";
                    _terminalAliases["L2"] = "lower limit";
                    _terminalAliases["R0"] = "test passed?";
                    _terminalAliases["R1"] = "test results";
                    _terminalAliases["R2"] = "output values";
                    _terminalAliases["T2"] = "failures";
                    _terminalAliases["B0"] = "limit test configuration";
                    _terminalAliases["B2"] = "clearance";
                    _terminalAliases["R4"] = "error out";
                    _terminalAliases["L4"] = "error in";
                }

                return _terminalAliases;
            }
        }
    }
}
