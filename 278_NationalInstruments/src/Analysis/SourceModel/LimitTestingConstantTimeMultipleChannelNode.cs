/*
 * Describes a constant-limit-testing node for several time-domain channels to the source model,
 * builds its terminals and maps it to a compilation node. Create runs the constructor, which only
 * sets Target, and then Init, which adds eleven terminals and lays them out once. When terminals
 * are read back from a saved document, AddParsedComponent swaps each one for any terminal already
 * holding the same identifier. BuildDfirNode hands the node to the compiler, and
 * GetTerminalAliases gives a shared table from each terminal identifier to a readable name.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;
using Terminal = NationalInstruments.SourceModel.Terminal;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// The overload string here is written with single colons and differs from both
    /// FunctionIdentifier and Target, so renaming one of them does not rename the others.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Constant Limit Testing Time")]
    public sealed class LimitTestingConstantTimeMultipleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Used both by XmlElementName and by the XmlParserFactoryMethod attribute on Create, so
        /// the element name written out and the one the parser looks for stay the same.
        /// </summary>
        internal const string ElementName = "LimitTestingConstantTimeMultipleChannel";
        internal static readonly string FunctionIdentifier = "NI:Analysis:Measurement:Constant Limit Testing NChan (Time).gvi".NotLocalized();
        /// <summary>
        /// Stays null until GetTerminalAliases is first read, and that same dictionary is then
        /// returned to every caller.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        /// <summary>
        /// Class constructor
        /// </summary>
        public LimitTestingConstantTimeMultipleChannelNode()
        {
            // Target uses the "::" separator that QualifiedName.Parse reads, while
            // FunctionIdentifier uses single colons for the same path.
            Target = QualifiedName.Parse("NI::Analysis::Measurement::Constant Limit Testing NChan (Time).gvi".NotLocalized());
        }

        /// <summary>
        /// Gets the element name used when constructing nodes of this type.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// Instantiates a <see cref="LimitTestingConstantTimeMultipleChannelNode"/>.
        /// </summary>
        /// <param name="elementCreateInfo">The well-formed XML Element for deserialization</param>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static LimitTestingConstantTimeMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            var limitTestingConstantTimeMultipleChannelNode = new LimitTestingConstantTimeMultipleChannelNode();
            limitTestingConstantTimeMultipleChannelNode.Init(elementCreateInfo);
            return limitTestingConstantTimeMultipleChannelNode;
        }

        /// <inheritdoc/>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // The base setup runs before any terminal is added, so the terminals below are added
            // on top of whatever the base has prepared.
            base.Init(elementCreateInfo);

            // Signal is the only required terminal on this node; every other terminal is optional.
            var signalTerminal = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveformArray1D, "L0", new SMPoint(0, 5))
            {
                Usage = TerminalUsage.Required,
            };
            AddComponent(signalTerminal);

            // Inputs sit at x = 0 and outputs at x = 50, spaced ten units apart from y = 5. In
            // this file the first letter of each identifier matches its edge: L is at x = 0, R at
            // x = 50, T at y = 0 and B at y = 50.
            var upperLimitTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0, 15))
            {
                Usage = TerminalUsage.Optional,
            };
            AddComponent(upperLimitTerminal);

            var lowerLimitTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint(0, 25))
            {
                Usage = TerminalUsage.Optional,
            };
            AddComponent(lowerLimitTerminal);

            var resultOutputTerminal = new NodeTerminal(Direction.Output, PFTypes.Boolean, "R0", new SMPoint(50, 5))
            {
                Usage = TerminalUsage.Optional,
            };
            AddComponent(resultOutputTerminal);

            var resultsOutputTerminal = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ArrayOfClusterOfBooleanArray, "R1", new SMPoint(50, 15))
            {
                Usage = TerminalUsage.Optional,
            };
            AddComponent(resultsOutputTerminal);

            // The values output is built from DoubleAnalogWaveform with MakeArray(2), not with the
            // one-dimensional waveform array type used by the signal input.
            var valuesOutputTerminal = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform.MakeArray(2), "R2", new SMPoint(50, 25))
            {
                Usage = TerminalUsage.Optional,
            };
            AddComponent(valuesOutputTerminal);

            // This is the only terminal on the top edge, at (35, 0).
            var failuresOutputTerminal = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ArrayOfLimitTestingFailures, "T2", new SMPoint(35, 0))
            {
                Usage = TerminalUsage.Optional,
            };
            AddComponent(failuresOutputTerminal);

            // This is the only input on the bottom edge. It sits at x = 15, left of the clearance
            // output at x = 35.
            var configInputTerminal = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.LimitTestingConfiguration, "B0", new SMPoint(15, 50))
            {
                Usage = TerminalUsage.Optional,
            };
            AddComponent(configInputTerminal);

            var clearanceOutputTerminal = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ArrayOfLimitTestingClearance, "B2", new SMPoint(35, 50))
            {
                Usage = TerminalUsage.Optional,
            };
            AddComponent(clearanceOutputTerminal);

            // The error pair shares y = 45. Error out is added before error in here, which is the
            // reverse of the order in the pulse measurement nodes.
            var errorOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45))
            {
                Usage = TerminalUsage.Optional,
            };
            AddComponent(errorOutTerminal);

            var errorInTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45))
            {
                Usage = TerminalUsage.Optional,
            };
            AddComponent(errorInTerminal);

            // Layout runs only once, after all eleven terminals exist, so any terminal added after
            // this call is not part of the initial layout.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <inheritdoc/>
        protected override void AddParsedComponent(Element component)
        {
            // Any other kind of component gives null here and goes straight to the base method.
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Terminals are matched only by TerminalIdentifier. FirstOrDefault removes just
                // the first match, so the parsed terminal takes the place of the one Init made
                // instead of sitting beside it.
                Terminal oldTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (oldTerminal != null)
                {
                    RemoveComponent(oldTerminal);
                }
            }
            // This runs for every component, whether or not an existing terminal was removed.
            base.AddParsedComponent(component);
        }

        #region Dfir Builder Node Provider
		/// <inheritdoc/>
        public Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Builds the compilation node of the same class name from the Restricted Compilation
            // namespace. It passes this source node, a null second argument and the terminal info,
            // and the helper is not passed on.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.LimitTestingConstantTimeMultipleChannelNode(this, null, terminalInfo);
        }
        #endregion

        /// <inheritdoc />
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The table is filled only on the first read. Each key is an identifier given in
                // Init, and all eleven terminals have an entry.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = "signal";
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
