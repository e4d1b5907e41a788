/*
 * Describes a diagram node that generates an arbitrary waveform as a one-dimensional array of
 * doubles, and hands it to a compilation-side node of the same name. Create constructs the node
 * and runs Init, which adds twelve optional terminals around the node's edges and then lays them
 * out. When the node is read from XML, AddParsedComponent replaces each terminal that Init created
 * with the parsed terminal that has the same identifier. GetTerminalAliases maps each short
 * terminal identifier to a readable name; the map is built once and shared by every instance.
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
    /// Exported as an overload part with product-level metadata; implementing
    /// IDfirBuilderNodeProvider is what requires BuildDfirNode below.
    /// </summary>
    [ExportOverloadInformation("")]
    [PartMetadata("ExportIdentifier", @"ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class WaveGeneratorArbitraryArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Uses single-colon separators, while the constructor parses a double-colon form into
        /// Target; the two are separate literals, so renaming the function means editing both.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Generation:Arbitrary Wave.gvi");
        
        /// <summary>
        /// Used both by XmlElementName and by the factory attribute on Create, so the name written
        /// and the name parsed stay equal.
        /// </summary>
        internal const string ElementName = "WaveGeneratorArbitraryArray";

        /// <summary>
        /// Static and null until GetTerminalAliases is first read; after that every instance shares
        /// the same dictionary.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        
        /// <summary>
        /// These names are the values in the alias dictionary, keyed by the identifiers that Init
        /// gives each terminal.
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
        public const string SamplesTerminalName = "samples";
        
        public WaveGeneratorArbitraryArrayNode()
        {
            // Set in the constructor, so instances made through Create already have a Target
            // before Init runs.
            this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Generation::Arbitrary Wave.gvi"));
        }

        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        /// <summary>
        /// Init adds the default terminals before any parsed components arrive, which is why
        /// AddParsedComponent has to replace terminals rather than simply add them.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static WaveGeneratorArbitraryArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            WaveGeneratorArbitraryArrayNode element = new WaveGeneratorArbitraryArrayNode();
            element.Init(elementCreateInfo);
            return element;
        }

        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // The base initialisation runs first so the node is set up before terminals are
            // attached to it.
            base.Init(elementCreateInfo);

            // Left-edge terminals sit at x = 0 with y = 5 + 10 × index, so L0 is at y 5 and L3 at
            // y 35. Every terminal is Optional, so none of them has to be wired.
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

            // Interpolation is an Int32 input, unlike the double-valued inputs around it.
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

            // Top-edge terminals sit at y = 0, with T0 at x 15 and T1 at x 25.
            var resetPhaseTerminal = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0))
            {
                Usage = TerminalUsage.Optional
            };
            this.AddComponent(resetPhaseTerminal);

            var waveTableTerminal = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "T1", new SMPoint(25, 0))
            {
                Usage = TerminalUsage.Optional
            };
            this.AddComponent(waveTableTerminal);

            // The output is a DoubleArray1D, which is where this node differs from the scalar DBL
            // variant. Right-edge terminals sit at x = 50 and reuse the left rows, so R2 is level
            // with L2 at y 25. No R1 or R3 is created.
            var arbitraryWaveTerminal = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R0", new SMPoint(50, 5))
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

            // Bottom-edge terminals sit at y = 50, mirroring the top edge at x 15 and 25.
            var sampleRateTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15, 50))
            {
                Usage = TerminalUsage.Optional
            };
            this.AddComponent(sampleRateTerminal);

            // The samples count (Int32) exists only on this array variant.
            var samplesTerminal = new NodeTerminal(Direction.Input, PFTypes.Int32, "B1", new SMPoint(25, 50))
            {
                Usage = TerminalUsage.Optional
            };
            this.AddComponent(samplesTerminal);

            // Runs only after all twelve terminals are added, so the layout covers the complete
            // set.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// A parsed terminal is matched by TerminalIdentifier; for example, a parsed "L2" removes
        /// the L2 that Init created, and then the base adds the parsed one. Non-terminal
        /// components, and terminals with no match, go straight to the base.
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
            // The helper argument is not forwarded; the compilation node receives this source
            // node, null, and the terminal info.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.WaveGeneratorArbitraryArrayNode(this, null, terminalInfo);
        }
        
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Lazily filled with twelve entries, one per identifier used in Init.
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
                    _terminalAliases["B1"] = SamplesTerminalName;
                }
                return _terminalAliases;
            }
        }
    }
}
