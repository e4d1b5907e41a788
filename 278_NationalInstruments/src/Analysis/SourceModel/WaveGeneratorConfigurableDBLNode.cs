/*
 * Defines a diagram node for a scalar double function generator: Init gives it a fixed set of
 * twelve optional terminals, each with a data type and a position, and then lays the node out.
 * Create constructs the node and runs Init, and AddParsedComponent lets a parsed terminal replace
 * the default terminal that has the same identifier. BuildDfirNode passes the node and its
 * terminal info to a compile-side node class of the same simple name. GetTerminalAliases maps each
 * short terminal identifier to a readable name, building the map once and sharing it across all
 * instances.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// The terminal identifiers L0 to L4, T0 to T2, R0, R2, R4 and B0 are the keys that
    /// GetTerminalAliases translates into readable names.
    /// </summary>
    [ExportOverloadInformation("")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class WaveGeneratorConfigurableDBLNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Used both by XmlElementName and by the factory attribute on Create, so writing and
        /// reading use the same element name.
        /// </summary>
        internal const string ElementName = "WaveGeneratorConfigurableDBL";
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Generation:Basic Function Generator (Scalar DBL).gvi");
        /// <summary>
        /// Null until GetTerminalAliases is first read; after that it is one dictionary shared by
        /// every instance.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        /// <summary>
        /// These strings are the alias values returned by GetTerminalAliases, not the identifiers
        /// stored on the terminals.
        /// </summary>
        public const string AmplitudeTerminalName = "amplitude";
        public const string FrequencyTerminalName = "frequency";
        public const string PhaseInTerminalName = "phase in";
        public const string SquareWaveDutyCycleTerminalName = "square wave duty cycle";
        public const string ResetPhaseTerminalName = "reset phase";
        public const string OffsetTerminalName = "offset";
        public const string SignalTerminalName = "signal";
        public const string PhaseOutTerminalName = "phase out";
        public const string SampleRateTerminalName = "sample rate";
        public const string ErrorInTerminalName = "error in";
        public const string SignalTypeTerminalName = "signal type";
        public const string ErrorOutTerminalName = "error out";

        public WaveGeneratorConfigurableDBLNode()
        {
            // Set in the constructor, so the target is in place before Create runs Init.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Generation::Basic Function Generator (Scalar DBL).gvi"));
        }

        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        /// <summary>
        /// Registered for the same element name and namespace as XmlElementName; it runs Init, so
        /// the returned node already has its full default terminal set.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static WaveGeneratorConfigurableDBLNode Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new WaveGeneratorConfigurableDBLNode();
            node.Init(elementCreateInfo);
            return node;
        }

        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // The base node is initialized before any terminal is added to it.
            base.Init(elementCreateInfo);

            // Positions follow a grid: inputs at x = 0 sit at y = 5, 15, 25, 35 and 45 (L0 to L4),
            // inputs at y = 0 sit at x = 15, 25 and 35 (T0 to T2), outputs sit at x = 50, and B0
            // sits at y = 50.
            var l0 = new NodeTerminal
                     (
                        Direction.Input, 
                        (PFTypes.Double),
                        "L0", 
                        new SMPoint((float)0	,(float)5	)
                    );
            // Each terminal is marked Optional, so the node is valid with any subset of them
            // wired.
            l0.Usage = TerminalUsage.Optional;
            AddComponent( l0);
        
            var l1 = new NodeTerminal
                     (
                        Direction.Input, 
                        (PFTypes.Double),
                        "L1", 
                        new SMPoint((float)0	,(float)15	)
                    );
            l1.Usage = TerminalUsage.Optional;
            AddComponent( l1);
        
            var l2 = new NodeTerminal
                     (
                        Direction.Input, 
                        (PFTypes.Double),
                        "L2", 
                        new SMPoint((float)0	,(float)25	)
                    );
            l2.Usage = TerminalUsage.Optional;
            AddComponent( l2);
        
            var l3 = new NodeTerminal
                     (
                        Direction.Input, 
                        (PFTypes.Double),
                        "L3", 
                        new SMPoint((float)0	,(float)35	)
                    );
            l3.Usage = TerminalUsage.Optional;
            AddComponent( l3);
        
            // T0 is the only Boolean input, and it is aliased to reset phase.
            var t0 = new NodeTerminal
                     (
                        Direction.Input, 
                        (PFTypes.Boolean),
                        "T0", 
                        new SMPoint((float)15	,(float)0	)
                    );
            t0.Usage = TerminalUsage.Optional;
            AddComponent( t0);
        
            var t1 = new NodeTerminal
                     (
                        Direction.Input, 
                        (PFTypes.Double),
                        "T1", 
                        new SMPoint((float)25	,(float)0	)
                    );
            t1.Usage = TerminalUsage.Optional;
            AddComponent( t1);
        
            var r0 = new NodeTerminal
                     (
                        Direction.Output, 
                        (PFTypes.Double),
                        "R0", 
                        new SMPoint((float)50	,(float)5	)
                    );
            r0.Usage = TerminalUsage.Optional;
            AddComponent( r0);
        
            var r2 = new NodeTerminal
                     (
                        Direction.Output, 
                        (PFTypes.Double),
                        "R2", 
                        new SMPoint((float)50	,(float)25	)
                    );
            r2.Usage = TerminalUsage.Optional;
            AddComponent( r2);
        
            var b0 = new NodeTerminal
                     (
                        Direction.Input, 
                        (PFTypes.Double),
                        "B0", 
                        new SMPoint((float)15	,(float)50	)
                    );
            b0.Usage = TerminalUsage.Optional;
            AddComponent( b0);
        
            var l4 = new NodeTerminal
                     (
                        Direction.Input, 
                        (PFTypes.Error),
                        "L4", 
                        new SMPoint((float)0	,(float)45	)
                    );
            l4.Usage = TerminalUsage.Optional;
            AddComponent( l4);
        
            // The signal type input takes its type from a shared analysis typedef rather than from
            // a PFTypes primitive.
            var t2 = new NodeTerminal
                     (
                        Direction.Input, 
                        (TypedefsForAnalysisNodes.WaveGeneratorSignalType),
                        "T2", 
                        new SMPoint((float)35	,(float)0	)
                    );
            t2.Usage = TerminalUsage.Optional;
            AddComponent( t2);
        
            var r4 = new NodeTerminal
                     (
                        Direction.Output, 
                        (PFTypes.Error),
                        "R4", 
                        new SMPoint((float)50	,(float)45	)
                    );
            r4.Usage = TerminalUsage.Optional;
            AddComponent( r4);
        
            // Layout runs only after all twelve terminals are added, so it works from the complete
            // set; the reason value marks this as initialization.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }
        
        /// <summary>
        /// Init has already added a default terminal for each identifier, so a parsed terminal with
        /// the same identifier would otherwise end up alongside it.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Each identifier is added once in Init, so at most one default matches, and
                // FirstOrDefault removes that one; a parsed terminal with an unmatched identifier
                // is simply added.
                var matchedList = Terminals.Where(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                var terminal = matchedList.FirstOrDefault();
                if (terminal != null)
                {
                    RemoveComponent(terminal);
                }
            }
            // Every component, whether or not it is a terminal, still goes to the base
            // implementation.
            base.AddParsedComponent(component);
        }
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The second constructor argument is passed as null; the compile-side node receives
            // this source node and the terminal info.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.WaveGeneratorConfigurableDBLNode(this, null, terminalInfo);
        }
        public static IDictionary<string, string> GetTerminalAliases
        {
            get{
                // Built on first read; later reads return the cached dictionary.
                if (_terminalAliases == null)
                {
                    var aliases = new Dictionary<string, string>();

                    aliases["L0"] = AmplitudeTerminalName;
                    aliases["L1"] = FrequencyTerminalName;
                    aliases["L2"] = PhaseInTerminalName;
                    aliases["L3"] = SquareWaveDutyCycleTerminalName;
                    aliases["T0"] = ResetPhaseTerminalName;
                    aliases["T1"] = OffsetTerminalName;
                    aliases["R0"] = SignalTerminalName;
                    aliases["R2"] = PhaseOutTerminalName;
                    aliases["B0"] = SampleRateTerminalName;
                    aliases["L4"] = ErrorInTerminalName;
                    aliases["T2"] = SignalTypeTerminalName;
                    aliases["R4"] = ErrorOutTerminalName;
                    // The field is published only after all twelve entries are in, so a reader
                    // that finds it non-null gets the full map; if two threads both build it, the
                    // last write wins and both copies hold the same contents. For example, "R2"
                    // gives "phase out", while an identifier that is absent, such as "R1", makes
                    // the dictionary indexer throw KeyNotFoundException.
                    System.Threading.Volatile.Write(ref _terminalAliases, aliases);
                }
                return _terminalAliases;
            }
        }
    }
}
