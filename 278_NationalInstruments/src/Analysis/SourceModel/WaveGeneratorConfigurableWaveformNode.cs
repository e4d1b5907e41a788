/*
 * Defines a diagram node for a function generator that outputs a double analog waveform: Init
 * gives it fourteen optional terminals with types and positions and then lays it out. Compared
 * with the scalar double node, R0 carries a waveform and there are two extra inputs, B1 (Int32
 * samples) and B2 (Timestamp t0). Create constructs the node and runs Init, and AddParsedComponent
 * lets a parsed terminal replace the default with the same identifier. BuildDfirNode hands the
 * node to its compile-side counterpart, and GetTerminalAliases returns a shared map from each
 * identifier to a readable name.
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
    /// The terminal identifiers L0 to L4, T0 to T2, R0, R2, R4 and B0 to B2 are the keys that
    /// GetTerminalAliases translates.
    /// </summary>
    [ExportOverloadInformation("")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class WaveGeneratorConfigurableWaveformNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Shared by XmlElementName and the factory attribute on Create, so a written node is read
        /// back under the same element name.
        /// </summary>
        internal const string ElementName = "WaveGeneratorConfigurableWaveform";
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Generation:Basic Function Generator.gvi");
        /// <summary>
        /// Null until GetTerminalAliases first runs; after that it is one dictionary shared by
        /// every instance.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        public const string AmplitudeTerminalName = "amplitude";
        public const string FrequencyTerminalName = "frequency";
        public const string PhaseInTerminalName = "phase in";
        public const string SquareWaveDutyCycleTerminalName = "square wave duty cycle";
        public const string ResetPhaseTerminalName = "reset phase";
        public const string OffsetTerminalName = "offset";
        public const string SignalTerminalName = "signal";
        public const string PhaseOutTerminalName = "phase out";
        public const string SampleRateTerminalName = "sample rate";
        /// <summary>
        /// Readable name for the Int32 input B1, one of the two inputs that the scalar node lacks.
        /// </summary>
        public const string SamplesTerminalName = "samples";
        public const string ErrorInTerminalName = "error in";
        public const string SignalTypeTerminalName = "signal type";
        public const string ErrorOutTerminalName = "error out";
        /// <summary>
        /// Readable name for the Timestamp input B2.
        /// </summary>
        public const string T0TerminalName = "t0";

        public WaveGeneratorConfigurableWaveformNode()
        {
            // Set in the constructor, so the target is in place before Create runs Init.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Generation::Basic Function Generator.gvi"));
        }

        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        /// <summary>
        /// Runs Init on the new node, so the returned node already has all fourteen default
        /// terminals.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static WaveGeneratorConfigurableWaveformNode Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new WaveGeneratorConfigurableWaveformNode();
            node.Init(elementCreateInfo);
            return node;
        }

        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // The base node is initialized before any terminal is added to it.
            base.Init(elementCreateInfo);

            // Positions follow a grid: inputs at x = 0 sit at y = 5 to 45 in steps of 10, inputs
            // at y = 0 sit at x = 15, 25 and 35, outputs sit at x = 50, and B0, B1 and B2 sit at y
            // = 50 with x = 15, 25 and 35.
            var l0 = new NodeTerminal
                     (
                        Direction.Input, 
                        (PFTypes.Double),
                        "L0", 
                        new SMPoint((float)0	,(float)5	)
                    );
            // Every terminal is Optional, so any subset of them can be left unwired.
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
        
            // Unlike the scalar node, the signal output carries a double analog waveform; R2, the
            // phase output, stays a plain double.
            var r0 = new NodeTerminal
                     (
                        Direction.Output, 
                        (PFTypes.DoubleAnalogWaveform),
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
        
            // B1 is the only integer input and is aliased to samples.
            var b1 = new NodeTerminal
                     (
                        Direction.Input, 
                        (PFTypes.Int32),
                        "B1", 
                        new SMPoint((float)25	,(float)50	)
                    );
            b1.Usage = TerminalUsage.Optional;
            AddComponent( b1);
        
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
        
            // B2 is added after R4, so it is the last terminal in the component order even though
            // it sits on the same row as B0 and B1.
            var b2 = new NodeTerminal
                     (
                        Direction.Input, 
                        (PFTypes.Timestamp),
                        "B2", 
                        new SMPoint((float)35	,(float)50	)
                    );
            b2.Usage = TerminalUsage.Optional;
            AddComponent( b2);
        
            // Layout runs once all fourteen terminals exist, so it works from the complete set;
            // the reason value marks this as initialization.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }
        
        /// <summary>
        /// Init has already created a default terminal for each identifier; removing the match
        /// first keeps a parsed terminal from sitting beside its default.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Init adds each identifier once, so at most one default matches and
                // FirstOrDefault removes only that one; a parsed terminal whose identifier is not
                // already present is simply added.
                var matchedList = Terminals.Where(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                var terminal = matchedList.FirstOrDefault();
                if (terminal != null)
                {
                    RemoveComponent(terminal);
                }
            }
            // All components, not only terminals, are passed on to the base implementation.
            base.AddParsedComponent(component);
        }
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The second constructor argument is passed as null; the compile-side node receives
            // this source node and the terminal info.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.WaveGeneratorConfigurableWaveformNode(this, null, terminalInfo);
        }
        public static IDictionary<string, string> GetTerminalAliases
        {
            get{
                // Built on first read; later reads return the cached dictionary.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();

                    // Holds fourteen entries, one per terminal made in Init. For example, "B1"
                    // gives "samples" and "B2" gives "t0", while an identifier that is absent,
                    // such as "R1", makes the dictionary indexer throw KeyNotFoundException.
                    _terminalAliases["L0"] = AmplitudeTerminalName;
                    _terminalAliases["L1"] = FrequencyTerminalName;
                    _terminalAliases["L2"] = PhaseInTerminalName;
                    _terminalAliases["L3"] = SquareWaveDutyCycleTerminalName;
                    _terminalAliases["T0"] = ResetPhaseTerminalName;
                    _terminalAliases["T1"] = OffsetTerminalName;
                    _terminalAliases["R0"] = SignalTerminalName;
                    _terminalAliases["R2"] = PhaseOutTerminalName;
                    _terminalAliases["B0"] = SampleRateTerminalName;
                    _terminalAliases["B1"] = SamplesTerminalName;
                    _terminalAliases["L4"] = ErrorInTerminalName;
                    _terminalAliases["T2"] = SignalTypeTerminalName;
                    _terminalAliases["R4"] = ErrorOutTerminalName;
                    _terminalAliases["B2"] = T0TerminalName;
                }
                return _terminalAliases;
            }
        }
    }
}
