/*
 * Defines a diagram node for the sawtooth generator whose main output is a one-dimensional array
 * of doubles. The static Create factory constructs the node, whose constructor sets Target, and
 * then calls Init, which adds eleven optional terminals at fixed points and lays them out. When a
 * saved node is read back, AddParsedComponent swaps each default terminal for the parsed one that
 * carries the same identifier. BuildDfirNode hands the node to the compilation-side class of the
 * same name. GetTerminalAliases maps the short terminal identifiers to readable names through a
 * static dictionary that is built on first use.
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
    /// Sealed, so no subclass can override Init and change the terminal set fixed there.
    /// </summary>
    [ExportOverloadInformation("")]
    public sealed class WaveGeneratorSawtoothArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// The local XML element name is paired with the same namespace in XmlElementName and in
        /// the parser attribute on Create, so a node written under this name is read back through
        /// Create.
        /// </summary>
        internal const string ElementName = "WaveGeneratorSawtoothArray";
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Generation:Sawtooth Wave.gvi");
        /// <summary>
        /// Shared by every instance; it stays null until the first read of GetTerminalAliases fills
        /// it.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        
        public const string AmplitudeTerminalName = "amplitude";
        public const string FrequencyTerminalName = "frequency";
        public const string PhaseInTerminalName = "phase in";
        public const string ErrorInTerminalName = "error in";
        public const string ResetPhaseTerminalName = "reset phase";
        public const string OffsetTerminalName = "offset";
        public const string SawtoothWaveTerminalName = "sawtooth wave";
        public const string PhaseOutTerminalName = "phase out";
        public const string ErrorOutTerminalName = "error out";
        public const string SampleRateTerminalName = "sample rate";
        public const string SamplesTerminalName = "samples";
        public WaveGeneratorSawtoothArrayNode() :
        base()
        {
            // Set in the constructor, so Target is already in place when Create goes on to call
            // Init.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Generation::Sawtooth Wave.gvi"));
        }
        
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }
        
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static WaveGeneratorSawtoothArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            WaveGeneratorSawtoothArrayNode node = new WaveGeneratorSawtoothArrayNode();
            // The constructor here only sets Target, so the terminals come from this Init call.
            node.Init(elementCreateInfo);
            return node;
        }
        
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            // Left-side inputs sit at x 0, with y equal to 5 plus 10 times the identifier's digit,
            // so L0 is at 5, L1 at 15 and L2 at 25.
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
            // The same rule puts L4 at y 45; no L3 is added, so y 35 on this side stays free.
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45))
            {
                Usage = TerminalUsage.Optional,
            });
            // Top-edge inputs sit at y 0, with x equal to 15 plus 10 times the digit: T0 at 15 and
            // T1 at 25.
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0))
            {
                Usage = TerminalUsage.Optional,
            });
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Double, "T1", new SMPoint(25, 0))
            {
                Usage = TerminalUsage.Optional,
            });
            // Outputs sit on the right at x 50 and use the left side's y rule, so R0, R2 and R4
            // line up with L0, L2 and L4; R0 carries the array of doubles.
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R0", new SMPoint(50, 5))
            {
                Usage = TerminalUsage.Optional,
            });
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.Double, "R2", new SMPoint(50, 25))
            {
                Usage = TerminalUsage.Optional,
            });
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45))
            {
                Usage = TerminalUsage.Optional,
            });
            // Bottom-edge inputs at y 50 follow the top-edge x rule, so B0 sits under T0 and B1
            // under T1; B1 is the only Int32 terminal.
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15, 50))
            {
                Usage = TerminalUsage.Optional,
            });
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Int32, "B1", new SMPoint(25, 50))
            {
                Usage = TerminalUsage.Optional,
            });
            
            // Called once, after all eleven terminals exist, so it works on the complete set.
            LayoutMethodCall();
        }
        /// <summary>
        /// A parsed terminal replaces the default terminal that Init created with the same
        /// identifier instead of sitting beside it; for example, a parsed L1 removes the default L1
        /// before the base adds the parsed one.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // FirstOrDefault yields null when no existing terminal has this identifier, and
                // then nothing is removed.
                var terminal =
                    Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (terminal != null)
                {
                    RemoveComponent(terminal);
                }
            }
            // Runs for every component, so non-terminal elements and terminals with new
            // identifiers are added unchanged.
            base.AddParsedComponent(component);
        }
        
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // A new compilation node is created on each call from this source node and
            // terminalInfo.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.WaveGeneratorSawtoothArrayNode(this, null, terminalInfo);
        }
        /// <summary>
        /// Gets multiple aliases for specific terminal identifiers
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The first read fills the dictionary, and later reads return that same instance,
                // so a change made through the returned dictionary is seen by every caller.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Keys are the identifiers given to the terminals in Init, and values are the
                    // public name constants; for example, looking up "B1" gives "samples".
                    // Assigning through the indexer means a repeated key would overwrite its entry
                    // rather than throw.
                    _terminalAliases["L0"] = AmplitudeTerminalName;
                    _terminalAliases["L1"] = FrequencyTerminalName;
                    _terminalAliases["L2"] = PhaseInTerminalName;
                    _terminalAliases["L4"] = ErrorInTerminalName;
                    _terminalAliases["T0"] = ResetPhaseTerminalName;
                    _terminalAliases["T1"] = OffsetTerminalName;
                    _terminalAliases["R0"] = SawtoothWaveTerminalName;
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
