using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Core;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;
using Direction = NationalInstruments.SourceModel.Direction;
using Terminal = NationalInstruments.SourceModel.Terminal;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Source model element of the Noise Generator Binomial Waveform node.
    /// </summary>
    /// <remarks>
    /// <para>
    /// <list type="table">
    /// <listheader><term>Version History</term></listheader>
    /// <item><term>20.0</term><description>Introduced</description></item>
    /// </list>
    /// </para>
    /// </remarks>
    [ExportOverloadInformation("NI::Analysis::Generation::Binomial Noise Waveform.gvi")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class NoiseGeneratorBinomialWaveformNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// The element name must match the XmlParserFactoryMethod attribute and XmlElementName,
        /// since saved files are matched to this class by it; renaming it stops existing files from
        /// loading.
        /// </summary>
        internal const string ElementName = "NoiseGeneratorBinomialWaveform";
        /// <summary>
        /// Uses single colons while Target uses double colons; the two strings are kept separate
        /// and are not interchangeable.
        /// </summary>
        internal static readonly string FunctionIdentifier = NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Generation:Binomial Noise Waveform.gvi");
        /// <summary>
        /// Terminal name for input terminal 'trials'
        /// </summary>
        public const string TrialsTerminalName = "trials";

        /// <summary>
        /// Terminal name for input terminal 'trial probability'
        /// </summary>
        public const string TrialProbabilityTerminalName = "trial probability";

        /// <summary>
        /// Terminal name for input terminal 'state in'
        /// </summary>
        public const string StateInTerminalName = "state in";

        /// <summary>
        /// Terminal name for input terminal 'seed'
        /// </summary>
        public const string SeedTerminalName = "seed";

        /// <summary>
        /// Terminal name for input terminal 'reset'
        /// </summary>
        public const string ResetTerminalName = "reset";

        /// <summary>
        /// Terminal name for output terminal 'binomial noise'
        /// </summary>
        public const string BinomialNoiseTerminalName = "binomial noise";

        /// <summary>
        /// Terminal name for output terminal 'state out'
        /// </summary>
        public const string StateOutTerminalName = "state out";

        /// <summary>
        /// Terminal name for input terminal 'sample rate'
        /// </summary>
        public const string SampleRateTerminalName = "sample rate";

        /// <summary>
        /// Terminal name for input terminal 'samples'
        /// </summary>
        public const string SamplesTerminalName = "samples";

        /// <summary>
        /// Terminal name for input terminal 'error in'
        /// </summary>
        public const string ErrorInTerminalName = "error in";

        /// <summary>
        /// Terminal name for output terminal 'error out'
        /// </summary>
        public const string ErrorOutTerminalName = "error out";

        /// <summary>
        /// Terminal name for input terminal 't0'
        /// </summary>
        public const string T0TerminalName = "t0";

        /// <summary>
        /// Built lazily on first read and shared by every instance; there is no locking, so
        /// concurrent first reads may each build a map with the same entries.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// Initializes a new instance of the <see cref="NoiseGeneratorBinomialWaveformNode"/> class.
        /// </summary>
        public NoiseGeneratorBinomialWaveformNode()
        {
            // Binds this element to its overload by qualified name; it must name the same function
            // as the ExportOverloadInformation attribute.
            Target = QualifiedName.Parse(NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI::Analysis::Generation::Binomial Noise Waveform.gvi"));
        }

        /// <summary>
        /// Gets the unique name of the xml element corresponding to the element.
        /// </summary>
        public override XName XmlElementName { get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); } }

        /// <summary>
        /// Method to create a new instance of NoiseGeneratorBinomialWaveformNode
        /// </summary>
        /// <param name="elementCreateInfo">An initial set of values to configure the .NET
        /// object equivalent to the xml element.</param>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static NoiseGeneratorBinomialWaveformNode Create(IElementCreateInfo elementCreateInfo)
        {
            // The parser goes through this factory, so Init runs here; the constructor alone
            // yields a node with no terminals.
            NoiseGeneratorBinomialWaveformNode obj = new NoiseGeneratorBinomialWaveformNode();
            obj.Init(elementCreateInfo);
            return obj;
        }


        /// <summary>
        /// Initializes a new instance of <see cref="NoiseGeneratorBinomialWaveformNode"/>.
        /// </summary>
        /// <param name="elementCreateInfo">An initial set of values to configure the .NET
        /// object equivalent to the xml element.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // The base must initialize first so AddComponent and LayoutMethodCall act on a ready
            // element.
            base.Init(elementCreateInfo);

            // Layout left terminals
            NodeTerminal trials = new NodeTerminal(Direction.Input, PFTypes.Int32, "L0", new SMPoint(0, 5));
            // Identifiers such as "L0" are how saved files and GetTerminalAliases find a terminal,
            // so they must stay stable and unique per node.
            trials.Usage = TerminalUsage.Required;
            AddComponent(trials);
            NodeTerminal trialProbability = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0, 15));
            trialProbability.Usage = TerminalUsage.Required;
            AddComponent(trialProbability);
            NodeTerminal stateIn = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.RandomStateType, "L2", new SMPoint(0, 25));
            stateIn.Usage = TerminalUsage.Recommended;
            AddComponent(stateIn);
            NodeTerminal seed = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0, 35));
            seed.Usage = TerminalUsage.Required;
            AddComponent(seed);

            // Layout top terminals
            NodeTerminal reset = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0));
            reset.Usage = TerminalUsage.Required;
            AddComponent(reset);

            // Layout right terminals
            NodeTerminal binomialNoise = new NodeTerminal(Direction.Output, SolvaNia.UInt32AnalogWaveform, "R0", new SMPoint(50, 5));
            binomialNoise.Usage = TerminalUsage.Required;
            AddComponent(binomialNoise);
            NodeTerminal stateOut = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.RandomStateType, "R2", new SMPoint(50, 25));
            stateOut.Usage = TerminalUsage.Recommended;
            AddComponent(stateOut);

            // Layout bottom terminals
            NodeTerminal sampleRate = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15, 50));
            sampleRate.Usage = TerminalUsage.Required;
            AddComponent(sampleRate);
            NodeTerminal samples = new NodeTerminal(Direction.Input, PFTypes.Int32, "B1", new SMPoint(25, 50));
            samples.Usage = TerminalUsage.Required;
            AddComponent(samples);

            // Layout left terminals
            NodeTerminal errorIn = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
            errorIn.Usage = TerminalUsage.Required;
            AddComponent(errorIn);
            // Layout right terminals
            NodeTerminal errorOut = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
            errorOut.Usage = TerminalUsage.Required;
            AddComponent(errorOut);

            // Layout bottom terminals
            NodeTerminal t0 = new NodeTerminal(Direction.Input, PFTypes.Timestamp, "B2", new SMPoint(35, 50));
            t0.Usage = TerminalUsage.Required;
            AddComponent(t0);


            // Runs after every terminal, including t0, is added so the layout sees the full
            // terminal set.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <inheritdoc/>
        protected override void AddParsedComponent(Element component)
        {
            // this call (a) fixes off-center terminal or (b) ignores a preset terminal + uses the newly obtained terminal info
            NodeTerminal parsedTerminal = component as NodeTerminal;
            // Non-terminal components pass straight to the base unchanged.
            if (parsedTerminal != null)
            {
                // Init already created a terminal with each identifier; without removing it,
                // loading a file would leave duplicate identifiers.
                Terminal parfiTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (parfiTerminal != null)
                {
                    // The saved terminal replaces the default one, so its stored settings win over
                    // those set in Init.
                    RemoveComponent(parfiTerminal);
                }
            }
            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Builds DFIR node for node.
        /// </summary>
        /// <param name="terminalInfo">A struct that parses terminal information.</param>
        /// <param name="helper">Dfir Builder Helper.</param>
        /// <returns>DFIR's noise generator binomial waveform node representation of node definition in SM.</returns>
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The helper argument is not passed on; the compiled node is built from this element
            // and the terminal info alone.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.NoiseGeneratorBinomialWaveformNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Provides a dictionary that maps the terminal identifiers to terminal names
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The check and fill are not atomic, so another thread may see the map while it is
                // still being filled.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = TrialsTerminalName;
                    _terminalAliases["L1"] = TrialProbabilityTerminalName;
                    _terminalAliases["L2"] = StateInTerminalName;
                    _terminalAliases["L3"] = SeedTerminalName;
                    _terminalAliases["T0"] = ResetTerminalName;
                    _terminalAliases["R0"] = BinomialNoiseTerminalName;
                    _terminalAliases["R2"] = StateOutTerminalName;
                    // Each key must match an identifier created in Init; this node maps twelve
                    // terminals, including B0, B1 and B2.
                    _terminalAliases["B0"] = SampleRateTerminalName;
                    _terminalAliases["B1"] = SamplesTerminalName;
                    _terminalAliases["L4"] = ErrorInTerminalName;
                    _terminalAliases["R4"] = ErrorOutTerminalName;
                    _terminalAliases["B2"] = T0TerminalName;
                }
                return _terminalAliases;
            }
        }

    }
}
