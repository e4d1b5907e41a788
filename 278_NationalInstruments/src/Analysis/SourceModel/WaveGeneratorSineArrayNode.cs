using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Node for NI::Analysis::Generation::Sine Wave.gvi.
    /// </summary>
    [ExportOverloadInformation("")]
    public sealed class WaveGeneratorSineArrayNode : Restricted.Analysis.SourceModel.BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// The name of WaveGeneratorSineArrayNode.
        /// </summary>
        internal const string ElementName = "WaveGeneratorSineArray";

        /// <summary>
        /// Function Identifier of the node.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Generation:Sine Wave.gvi");

        /// <summary>
        /// Built lazily on first read and shared by all instances; values come from the public name
        /// constants below, so a renamed constant changes the alias as well.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// Terminal name for amplitude.
        /// </summary>
        public const string AmplitudeTerminalName = "amplitude";

        /// <summary>
        /// Terminal name for frequency.
        /// </summary>
        public const string FrequencyTerminalName = "frequency";

        /// <summary>
        /// Terminal name for phase in.
        /// </summary>
        public const string PhaseInTerminalName = "phase in";

        /// <summary>
        /// Terminal name for error in.
        /// </summary>
        public const string ErrorInTerminalName = "error in";

        /// <summary>
        /// Terminal name for reset phase.
        /// </summary>
        public const string ResetPhaseTerminalName = "reset phase";

        /// <summary>
        /// Terminal name for offset.
        /// </summary>
        public const string OffsetTerminalName = "offset";

        /// <summary>
        /// Terminal name for sine wave.
        /// </summary>
        public const string SineWaveTerminalName = "sine wave";

        /// <summary>
        /// Terminal name for phase out.
        /// </summary>
        public const string PhaseOutTerminalName = "phase out";

        /// <summary>
        /// Terminal name for error out.
        /// </summary>
        public const string ErrorOutTerminalName = "error out";

        /// <summary>
        /// Terminal name for sample rate.
        /// </summary>
        public const string SampleRateTerminalName = "sample rate";

        /// <summary>
        /// Terminal name for samples.
        /// </summary>
        public const string SamplesTerminalName = "samples";


        /// <summary>
        /// Default constructor.
        /// </summary>
        public WaveGeneratorSineArrayNode() : base()
        {
            // Target must stay in step with FunctionIdentifier, which spells the same path with
            // single colons.
            Target = QualifiedName.Parse("NI::Analysis::Generation::Sine Wave.gvi");
        }

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// Creates an instance of WaveGeneratorSineArrayNode class.
        /// </summary>
        /// <param name="elementCreateInfo">The element create information</param>
        /// <returns>An instance of <see cref="WaveGeneratorSineArrayNode"/> class</returns>
        [NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static WaveGeneratorSineArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            var retVal = new WaveGeneratorSineArrayNode();
            // Init adds the default terminals first; saved terminals parsed afterwards replace
            // them by identifier.
            retVal.Init(elementCreateInfo);
            return retVal;
        }

        /// <summary>
        /// Initializes this instance of <see cref="WaveGeneratorSineArrayNode" /> class.
        /// </summary>
        /// <param name="elementCreateInfo">The create information.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);

            // Terminal L0 "amplitude"
            var terminal0 = new NodeTerminal(Direction.Input, PFTypes.Double, "L0", new SMPoint(0f, 5f));
            // Amplitude, frequency and samples are the Required inputs; every other terminal is
            // Optional.
            terminal0.Usage = TerminalUsage.Required;
            AddComponent(terminal0);

            // Terminal L1 "frequency"
            var terminal1 = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0f, 15f));
            terminal1.Usage = TerminalUsage.Required;
            AddComponent(terminal1);

            // Terminal L2 "phase in"
            var terminal2 = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint(0f, 25f));
            terminal2.Usage = TerminalUsage.Optional;
            AddComponent(terminal2);

            // Terminal L4 "error in"
            var terminal3 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0f, 45f));
            terminal3.Usage = TerminalUsage.Optional;
            AddComponent(terminal3);

            // Terminal T0 "reset phase"
            var terminal4 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15f, 0f));
            terminal4.Usage = TerminalUsage.Optional;
            AddComponent(terminal4);

            // Terminal T1 "offset"
            var terminal5 = new NodeTerminal(Direction.Input, PFTypes.Double, "T1", new SMPoint(25f, 0f));
            terminal5.Usage = TerminalUsage.Optional;
            AddComponent(terminal5);

            // Terminal R0 "sine wave"
            var terminal6 = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R0", new SMPoint(50f, 5f));
            terminal6.Usage = TerminalUsage.Optional;
            AddComponent(terminal6);

            // Terminal R2 "phase out"
            var terminal7 = new NodeTerminal(Direction.Output, PFTypes.Double, "R2", new SMPoint(50f, 25f));
            terminal7.Usage = TerminalUsage.Optional;
            AddComponent(terminal7);

            // Terminal R4 "error out"
            var terminal8 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50f, 45f));
            terminal8.Usage = TerminalUsage.Optional;
            AddComponent(terminal8);

            // Terminal B0 "sample rate"
            var terminal9 = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15f, 50f));
            terminal9.Usage = TerminalUsage.Optional;
            AddComponent(terminal9);

            // Terminal B1 "samples"
            var terminal10 = new NodeTerminal(Direction.Input, PFTypes.Int32, "B1", new SMPoint(25f, 50f));
            // Samples is Int32, while every other numeric input is Double.
            terminal10.Usage = TerminalUsage.Required;
            AddComponent(terminal10);

            // Called after all eleven terminals are added so the layout sees the full set.
            LayoutMethodCall();
        }

        /// <inheritdoc/>
        protected override void AddParsedComponent(Element component)
        {
            if (component is NodeTerminal parsedTerminal)
            {
                // Matching is by identifier only, so a saved terminal with the same identifier
                // replaces the Init one even if its type differs.
                var existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (existingTerminal != null)
                {
                    // Remove our Init terminal to avoid conflict with parsed terminal
                    RemoveComponent(existingTerminal);
                }
            }
            // Runs for every parsed component after any clashing Init terminal has been removed,
            // leaving at most one terminal per identifier.
            base.AddParsedComponent(component);
        }

        /// <inheritdoc/>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The helper argument is not used, and null is passed as the second argument of the
            // compiler node.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.WaveGeneratorSineArrayNode(this, null, terminalInfo );
        }

        /// <summary>
        /// Gets the terminal aliases.
        /// </summary>
        public static System.Collections.Generic.IDictionary<string, string> GetTerminalAliases
        {
          get
          {
            // The lazy build is not locked, so concurrent first reads may each create a dictionary
            // with the same entries.
            if (_terminalAliases == null)
            {
              _terminalAliases = new System.Collections.Generic.Dictionary<string, string>();
              // There are eleven entries, one per terminal created in Init; a terminal added there
              // needs an entry here too.
              _terminalAliases["L0"] = AmplitudeTerminalName;
              _terminalAliases["L1"] = FrequencyTerminalName;
              _terminalAliases["L2"] = PhaseInTerminalName;
              _terminalAliases["L4"] = ErrorInTerminalName;
              _terminalAliases["T0"] = ResetPhaseTerminalName;
              _terminalAliases["T1"] = OffsetTerminalName;
              _terminalAliases["R0"] = SineWaveTerminalName;
              _terminalAliases["R2"] = PhaseOutTerminalName;
              _terminalAliases["R4"] = ErrorOutTerminalName;
              _terminalAliases["B0"] = SampleRateTerminalName;
              _terminalAliases["B1"] = SamplesTerminalName;
            }
            return _terminalAliases;
          }
        }
    }
}
