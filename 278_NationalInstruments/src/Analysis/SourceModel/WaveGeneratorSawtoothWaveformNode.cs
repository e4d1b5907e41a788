/*
 * Defines a diagram node for the sawtooth generator whose main output is an analog waveform of
 * doubles, with a timestamp input added to the inputs of the array form. Create constructs the
 * node, whose constructor sets Target, and then runs Init, which registers twelve optional
 * terminals at fixed coordinates and lays them out. While a saved diagram is parsed,
 * AddParsedComponent drops any default terminal whose identifier matches the incoming one, so the
 * parsed terminal takes its place. BuildDfirNode passes the node to the compilation-side class of
 * the same name. GetTerminalAliases lazily builds one static map from identifiers to display
 * names.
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
    /// Sealed, so the terminal layout built in Init cannot be overridden further down.
    /// </summary>
    [ExportOverloadInformation("")]
    public sealed class WaveGeneratorSawtoothWaveformNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Used both by XmlElementName and by the parser attribute on Create, with the same
        /// namespace, so saving and loading agree on the element.
        /// </summary>
        internal const string ElementName = "WaveGeneratorSawtoothWaveform";
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Generation:Sawtooth Waveform.gvi");
        /// <summary>
        /// Static cache shared across instances, null until GetTerminalAliases first runs.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        
        public const string AmplitudeTerminalName = "amplitude";
        public const string FrequencyTerminalName = "frequency";
        public const string PhaseInTerminalName = "phase in";
        public const string ResetPhaseTerminalName = "reset phase";
        public const string OffsetTerminalName = "offset";
        public const string SawtoothWaveTerminalName = "sawtooth wave";
        public const string PhaseOutTerminalName = "phase out";
        public const string SampleRateTerminalName = "sample rate";
        public const string SamplesTerminalName = "samples";
        public const string ErrorInTerminalName = "error in";
        public const string ErrorOutTerminalName = "error out";
        public const string T0TerminalName = "t0";
        public WaveGeneratorSawtoothWaveformNode() :
        base()
        {
            // The qualified name uses double-colon separators, unlike the single-colon
            // FunctionIdentifier above.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Generation::Sawtooth Waveform.gvi"));
        }
        
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }
        
        /// <summary>
        /// Registers Create as the factory the parser calls for this element name and namespace.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static WaveGeneratorSawtoothWaveformNode Create(IElementCreateInfo elementCreateInfo)
        {
            WaveGeneratorSawtoothWaveformNode node = new WaveGeneratorSawtoothWaveformNode();
            // The constructor only assigns Target, so every terminal on a node from Create comes
            // from this Init call.
            node.Init(elementCreateInfo);
            return node;
        }
        
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            // Inputs L0 to L2 lie on the left edge at x 0, y stepping by 10 from 5: 5, 15 and 25.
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
            // Top-edge inputs sit at y 0 with x equal to 15 plus 10 times the digit, so T0 is at
            // 15 and T1 at 25.
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0))
            {
                Usage = TerminalUsage.Optional,
            });
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Double, "T1", new SMPoint(25, 0))
            {
                Usage = TerminalUsage.Optional,
            });
            // R0 is on the right edge at x 50, level with L0, and carries the waveform rather than
            // a plain array.
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "R0", new SMPoint(50, 5))
            {
                Usage = TerminalUsage.Optional,
            });
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.Double, "R2", new SMPoint(50, 25))
            {
                Usage = TerminalUsage.Optional,
            });
            // Bottom-edge inputs at y 50 reuse the top-edge x rule: B0 at 15 and B1 at 25.
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15, 50))
            {
                Usage = TerminalUsage.Optional,
            });
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Int32, "B1", new SMPoint(25, 50))
            {
                Usage = TerminalUsage.Optional,
            });
            // Added after the bottom terminals, but its position follows the left-edge rule: digit
            // 4 gives y 5 plus 40, which is 45.
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45))
            {
                Usage = TerminalUsage.Optional,
            });
            // R4 mirrors L4 on the right edge at y 45.
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45))
            {
                Usage = TerminalUsage.Optional,
            });
            // B2 extends the bottom row: 15 plus 10 times 2 gives x 35, and it is the only
            // Timestamp terminal.
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Timestamp, "B2", new SMPoint(35, 50))
            {
                Usage = TerminalUsage.Optional,
            });
            
            // Runs once after all twelve terminals are present.
            LayoutMethodCall();
        }
        /// <summary>
        /// Without the removal step, loading a saved node would leave two terminals with one
        /// identifier: the default from Init and the parsed copy.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Returns null when no terminal shares the identifier, which skips the removal.
                var terminal =
                    Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (terminal != null)
                {
                    RemoveComponent(terminal);
                }
            }
            // Every component, terminal or not, is still handed to the base implementation.
            base.AddParsedComponent(component);
        }
        
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Each call yields a fresh compilation node built from this node and terminalInfo.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.WaveGeneratorSawtoothWaveformNode(this, null, terminalInfo);
        }
        /// <summary>
        /// Gets multiple aliases for specific terminal identifiers
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Filled once; every later read returns the cached dictionary without rebuilding
                // it.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Each key is an identifier from Init and each value a public name constant;
                    // for example, "R0" maps to "sawtooth wave", and "B2" maps to "t0".
                    _terminalAliases["L0"] = AmplitudeTerminalName;
                    _terminalAliases["L1"] = FrequencyTerminalName;
                    _terminalAliases["L2"] = PhaseInTerminalName;
                    _terminalAliases["T0"] = ResetPhaseTerminalName;
                    _terminalAliases["T1"] = OffsetTerminalName;
                    _terminalAliases["R0"] = SawtoothWaveTerminalName;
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
