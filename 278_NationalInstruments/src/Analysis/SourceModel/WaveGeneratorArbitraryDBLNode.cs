/*
 * Describes a diagram node that generates an arbitrary waveform one scalar double at a time, and
 * hands it to a compilation-side node of the same name. Create constructs the node and runs Init,
 * which adds eleven optional terminals around its edges and then lays them out. When the node is
 * read from XML, AddParsedComponent swaps each terminal made by Init for the parsed terminal with
 * the same identifier. GetTerminalAliases lazily builds one shared map from identifiers to
 * readable terminal names.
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
    public sealed class WaveGeneratorArbitraryDBLNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Uses single colons, while the constructor's Target string uses double colons; both
        /// literals name the same generator, so a rename must change both.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Generation:Arbitrary Wave (Scalar DBL).gvi");
        
        /// <summary>
        /// Shared by XmlElementName and the factory attribute on Create, which keeps the element
        /// name that is written equal to the one that is parsed.
        /// </summary>
        internal const string ElementName = "WaveGeneratorArbitraryDBL";

        /// <summary>
        /// Null until the first read of GetTerminalAliases, then shared by all instances.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        
        /// <summary>
        /// The values stored in the alias dictionary; there is no samples name, because this
        /// variant has no samples terminal.
        /// </summary>
        public const string AmplitudeTerminalName = "amplitude";
        public const string FrequencyTerminalName = "frequency";
        public const string PhaseInTerminalName = "phase in";
        public const string InterpolationTerminalName = "interpolation";
        public const string ErrorInTerminalName = "error in";
        public const string ResetPhaseTerminalName = "reset phase";
        public const string WaveTableTerminalName = "wave table";
        public const string ArbitraryWaveTerminalName = "arbitrary wave";
        public const string PhaseOutTerminalName = "phase out";
        public const string ErrorOutTerminalName = "error out";
        public const string SampleRateTerminalName = "sample rate";
        
        public WaveGeneratorArbitraryDBLNode()
        {
            // Target is set at construction, so it exists before Init adds any terminals.
            this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Generation::Arbitrary Wave (Scalar DBL).gvi"));
        }

        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static WaveGeneratorArbitraryDBLNode Create(IElementCreateInfo elementCreateInfo)
        {
            WaveGeneratorArbitraryDBLNode element = new WaveGeneratorArbitraryDBLNode();
            element.Init(elementCreateInfo);
            return element;
        }

        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Runs the base initialisation before attaching terminals.
            base.Init(elementCreateInfo);

            // Left-edge terminals use x = 0 and y = 5 + 10 × index; for example, L4 (error in)
            // lands at y 45. All terminals are Optional.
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

            // Interpolation is the only Int32 input on this node.
            var interpolationTerminal = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0, 35))
            {
                Usage = TerminalUsage.Optional
            };
            this.AddComponent(interpolationTerminal);

            var errorInTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45))
            {
                Usage = TerminalUsage.Optional
            };
            this.AddComponent(errorInTerminal);

            var resetPhaseTerminal = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0))
            {
                Usage = TerminalUsage.Optional
            };
            this.AddComponent(resetPhaseTerminal);

            // The wave table is still a double array even though the output below is a scalar.
            var waveTableTerminal = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "T1", new SMPoint(25, 0))
            {
                Usage = TerminalUsage.Optional
            };
            this.AddComponent(waveTableTerminal);

            // Unlike the array variant, the output here is a single Double. It sits on the right
            // edge at x = 50, in the same row (y 5) as L0.
            var arbitraryWaveTerminal = new NodeTerminal(Direction.Output, PFTypes.Double, "R0", new SMPoint(50, 5))
            {
                Usage = TerminalUsage.Optional
            };
            this.AddComponent(arbitraryWaveTerminal);

            var phaseOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Double, "R2", new SMPoint(50, 25))
            {
                Usage = TerminalUsage.Optional
            };
            this.AddComponent(phaseOutTerminal);

            var errorOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45))
            {
                Usage = TerminalUsage.Optional
            };
            this.AddComponent(errorOutTerminal);

            // B0 is the only bottom-edge terminal; there is no B1 samples input in this variant.
            var sampleRateTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15, 50))
            {
                Usage = TerminalUsage.Optional
            };
            this.AddComponent(sampleRateTerminal);

            // Runs once all eleven terminals are added.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// When parsing, a terminal whose TerminalIdentifier matches one that Init created replaces
        /// it, so the node never holds two terminals with the same identifier; other components
        /// pass straight to the base.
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
            // The compilation node receives this source node, null, and the terminal info; the
            // helper is not passed on.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.WaveGeneratorArbitraryDBLNode(this, null, terminalInfo);
        }
        
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Built on first access with eleven entries that mirror the identifiers used in
                // Init.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = AmplitudeTerminalName;
                    _terminalAliases["L1"] = FrequencyTerminalName;
                    _terminalAliases["L2"] = PhaseInTerminalName;
                    _terminalAliases["L3"] = InterpolationTerminalName;
                    _terminalAliases["L4"] = ErrorInTerminalName;
                    _terminalAliases["T0"] = ResetPhaseTerminalName;
                    _terminalAliases["T1"] = WaveTableTerminalName;
                    _terminalAliases["R0"] = ArbitraryWaveTerminalName;
                    _terminalAliases["R2"] = PhaseOutTerminalName;
                    _terminalAliases["R4"] = ErrorOutTerminalName;
                    _terminalAliases["B0"] = SampleRateTerminalName;
                }
                return _terminalAliases;
            }
        }
    }
}
