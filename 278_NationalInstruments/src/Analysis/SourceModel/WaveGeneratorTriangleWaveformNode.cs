/*
 * Defines a diagram node for the triangle generator whose main output is an analog waveform of
 * doubles, with inputs for amplitude, phase, offset, sample settings, a start timestamp and error
 * flow. Create constructs the node, whose constructor sets Target, and then runs Init, which adds
 * twelve optional terminals at fixed positions before laying them out. On load, AddParsedComponent
 * removes the default terminal that shares an identifier with the parsed one, so the saved
 * terminal replaces it. BuildDfirNode turns the node into the compilation-side class of the same
 * name. GetTerminalAliases builds, once, a static map from terminal identifiers to readable names.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Automation;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.Restricted.Analysis.SourceModel;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Sealed, so Init's terminal set is final for this node type.
    /// </summary>
    [ExportOverloadInformation("")]
    public sealed class WaveGeneratorTriangleWaveformNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// The same name and namespace appear in XmlElementName and in Create's parser attribute,
        /// which ties the saved element to this factory.
        /// </summary>
        internal const string ElementName = "WaveGeneratorTriangleWaveform";
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Generation:Triangle Waveform.gvi");
        /// <summary>
        /// One cache for all instances, left null until the alias getter first fills it.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        
        public const string AmplitudeTerminalName = "amplitude";
        public const string FrequencyTerminalName = "frequency";
        public const string PhaseInTerminalName = "phase in";
        public const string ResetPhaseTerminalName = "reset phase";
        public const string OffsetTerminalName = "offset";
        public const string TriangleWaveTerminalName = "triangle wave";
        public const string PhaseOutTerminalName = "phase out";
        public const string SampleRateTerminalName = "sample rate";
        public const string SamplesTerminalName = "samples";
        public const string ErrorInTerminalName = "error in";
        public const string ErrorOutTerminalName = "error out";
        public const string T0TerminalName = "t0";
        public WaveGeneratorTriangleWaveformNode() :
        base()
        {
            // Assigned before Create calls Init, so Target is set on every node Create returns.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Generation::Triangle Waveform.gvi"));
        }
        
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }
        
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static WaveGeneratorTriangleWaveformNode Create(IElementCreateInfo elementCreateInfo)
        {
            WaveGeneratorTriangleWaveformNode node = new WaveGeneratorTriangleWaveformNode();
            // Terminals are added here, not in the constructor, so Create must run Init before the
            // node is used.
            node.Init(elementCreateInfo);
            return node;
        }
        
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            // Left inputs are placed at x 0 with y of 5 plus 10 times the digit: L0 at 5, L1 at
            // 15, L2 at 25.
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Double, "L0", new SMPoint(0, 5))
            {
                Usage = TerminalUsage.Optional,
            });
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0, 15))
            {
                Usage = TerminalUsage.Optional,
            });
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint(0, 25))
            {
                Usage = TerminalUsage.Optional,
            });
            // Top inputs share y 0, and x is 15 plus 10 times the digit: T0 at 15, T1 at 25.
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0))
            {
                Usage = TerminalUsage.Optional,
            });
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Double, "T1", new SMPoint(25, 0))
            {
                Usage = TerminalUsage.Optional,
            });
            // Right-edge outputs use x 50; R0 carries the waveform and sits level with L0 at y 5.
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "R0", new SMPoint(50, 5))
            {
                Usage = TerminalUsage.Optional,
            });
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.Double, "R2", new SMPoint(50, 25))
            {
                Usage = TerminalUsage.Optional,
            });
            // Bottom inputs share y 50 and line up under the top inputs: B0 at x 15, B1 at x 25.
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15, 50))
            {
                Usage = TerminalUsage.Optional,
            });
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Int32, "B1", new SMPoint(25, 50))
            {
                Usage = TerminalUsage.Optional,
            });
            // Though added late, L4 follows the left-edge rule, giving y 45.
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45))
            {
                Usage = TerminalUsage.Optional,
            });
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45))
            {
                Usage = TerminalUsage.Optional,
            });
            // Third bottom slot: 15 plus 20 gives x 35; this is the Timestamp input.
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Timestamp, "B2", new SMPoint(35, 50))
            {
                Usage = TerminalUsage.Optional,
            });
            
            // Runs after all twelve terminals are added.
            LayoutMethodCall();
        }
        /// <summary>
        /// A parsed terminal takes the place of the default that Init made with the same
        /// identifier, so the node keeps one terminal per identifier.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Null means the parsed terminal is new to this node and nothing needs removing.
                var terminal =
                    Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (terminal != null)
                {
                    RemoveComponent(terminal);
                }
            }
            // All components reach the base, including non-terminals and terminals that matched
            // nothing.
            base.AddParsedComponent(component);
        }
        
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Creates a new compilation node per call from this node and terminalInfo.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.WaveGeneratorTriangleWaveformNode(this, null, terminalInfo);
        }
        /// <summary>
        /// Gets multiple aliases for specific terminal identifiers
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Only the first read builds the map; afterwards the same dictionary object is
                // returned.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Identifiers from Init map to the public name constants; for example, "R0"
                    // gives "triangle wave", and "L4" gives "error in".
                    _terminalAliases["L0"] = AmplitudeTerminalName;
                    _terminalAliases["L1"] = FrequencyTerminalName;
                    _terminalAliases["L2"] = PhaseInTerminalName;
                    _terminalAliases["T0"] = ResetPhaseTerminalName;
                    _terminalAliases["T1"] = OffsetTerminalName;
                    _terminalAliases["R0"] = TriangleWaveTerminalName;
                    _terminalAliases["R2"] = PhaseOutTerminalName;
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
