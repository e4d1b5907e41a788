/*
 * Describes a diagram node that generates a sawtooth waveform as a scalar double, and passes it to
 * a compilation-side node of the same name. Create constructs the node and runs Init, which adds
 * ten optional terminals and then lays them out. During XML loading, AddParsedComponent replaces
 * each Init-made terminal with the parsed terminal that has the same identifier.
 * GetTerminalAliases lazily builds one shared map from identifiers to readable names.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using System.ComponentModel.Composition;
using System.Collections.Generic;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Exported as an overload part with product-level metadata; BuildDfirNode below implements
    /// IDfirBuilderNodeProvider.
    /// </summary>
    [ExportOverloadInformation("")]
    [PartMetadata("ExportIdentifier", @"ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class WaveGeneratorSawtoothDBLNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Uses single colons, while the Target literal in the constructor uses double colons; both
        /// name the same generator.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Generation:Sawtooth Wave (Scalar DBL).gvi");
        
        /// <summary>
        /// Used by both XmlElementName and the factory attribute, so the element name written and
        /// the one parsed cannot drift apart.
        /// </summary>
        internal const string ElementName = "WaveGeneratorSawtoothDBL";

        /// <summary>
        /// Null until GetTerminalAliases is first read, then shared by all instances.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        
        public const string AmplitudeTerminalName = "amplitude";
        public const string FrequencyTerminalName = "frequency";
        public const string PhaseInTerminalName = "phase in";
        public const string ResetPhaseTerminalName = "reset phase";
        /// <summary>
        /// This node has an offset input in place of the arbitrary nodes' interpolation and wave
        /// table inputs.
        /// </summary>
        public const string OffsetTerminalName = "offset";
        public const string SawtoothWaveTerminalName = "sawtooth wave";
        public const string PhaseOutTerminalName = "phase out";
        public const string SampleRateTerminalName = "sample rate";
        public const string ErrorInTerminalName = "error in";
        public const string ErrorOutTerminalName = "error out";
        
        public WaveGeneratorSawtoothDBLNode()
        {
            // Set at construction, before Init runs.
            this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Generation::Sawtooth Wave (Scalar DBL).gvi"));
        }

        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static WaveGeneratorSawtoothDBLNode Create(IElementCreateInfo elementCreateInfo)
        {
            WaveGeneratorSawtoothDBLNode element = new WaveGeneratorSawtoothDBLNode();
            element.Init(elementCreateInfo);
            return element;
        }

        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base initialisation comes before the terminals are added.
            base.Init(elementCreateInfo);

            // Left-edge positions follow y = 5 + 10 × index at x = 0; L3 is never created, so y 35
            // stays empty. All terminals are Optional.
            var amplitudeTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L0", new SMPoint(0, 5))
            {
                Usage = TerminalUsage.Optional
            };
            this.AddComponent(amplitudeTerminal);

            var frequencyTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0, 15))
            {
                Usage = TerminalUsage.Optional
            };
            this.AddComponent(frequencyTerminal);

            var phaseInTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint(0, 25))
            {
                Usage = TerminalUsage.Optional
            };
            this.AddComponent(phaseInTerminal);

            var resetPhaseTerminal = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0))
            {
                Usage = TerminalUsage.Optional
            };
            this.AddComponent(resetPhaseTerminal);

            // Offset takes the T1 slot at (25, 0), which the arbitrary nodes use for the wave
            // table.
            var offsetTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "T1", new SMPoint(25, 0))
            {
                Usage = TerminalUsage.Optional
            };
            this.AddComponent(offsetTerminal);

            // The output is a scalar Double on the right edge, level with L0.
            var sawtoothWaveTerminal = new NodeTerminal(Direction.Output, PFTypes.Double, "R0", new SMPoint(50, 5))
            {
                Usage = TerminalUsage.Optional
            };
            this.AddComponent(sawtoothWaveTerminal);

            var phaseOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Double, "R2", new SMPoint(50, 25))
            {
                Usage = TerminalUsage.Optional
            };
            this.AddComponent(phaseOutTerminal);

            var sampleRateTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15, 50))
            {
                Usage = TerminalUsage.Optional
            };
            this.AddComponent(sampleRateTerminal);

            // The error terminals are added after sample rate, but their L4 and R4 identifiers and
            // their y 45 positions still place them on the bottom row of the side edges.
            // Identifiers, not the order of adding, decide where a parsed terminal matches.
            var errorInTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45))
            {
                Usage = TerminalUsage.Optional
            };
            this.AddComponent(errorInTerminal);

            var errorOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45))
            {
                Usage = TerminalUsage.Optional
            };
            this.AddComponent(errorOutTerminal);

            // Runs after all ten terminals exist.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// A parsed terminal removes any existing terminal with the same TerminalIdentifier before
        /// the base adds it; for example, a parsed "T1" replaces the offset terminal from Init.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                var terminalToRemove = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (terminalToRemove != null)
                {
                    this.RemoveComponent(terminalToRemove);
                }
            }

            base.AddParsedComponent(component);
        }

        public Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The compilation node gets this source node, null, and the terminal info; the helper
            // is not passed on.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.WaveGeneratorSawtoothDBLNode(this, null, terminalInfo);
        }
        
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Fills ten entries on first access, listed in the same order that Init adds the
                // terminals.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = AmplitudeTerminalName;
                    _terminalAliases["L1"] = FrequencyTerminalName;
                    _terminalAliases["L2"] = PhaseInTerminalName;
                    _terminalAliases["T0"] = ResetPhaseTerminalName;
                    _terminalAliases["T1"] = OffsetTerminalName;
                    _terminalAliases["R0"] = SawtoothWaveTerminalName;
                    _terminalAliases["R2"] = PhaseOutTerminalName;
                    _terminalAliases["B0"] = SampleRateTerminalName;
                    _terminalAliases["L4"] = ErrorInTerminalName;
                    _terminalAliases["R4"] = ErrorOutTerminalName;
                }
                return _terminalAliases;
            }
        }
    }
}
