/*
 * Defines one overload of a windowed bandpass filter node that works on a single double analog
 * waveform. Create constructs the node and runs Init, which adds ten terminals in a fixed order
 * and then lays out the call. When saved data is parsed, each parsed terminal replaces the default
 * terminal that has the same identifier. BuildDfirNode wraps this source node in a compiler node.
 * The static GetTerminalAliases map links each terminal identifier to a display name declared as a
 * constant below.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Waveform (Single Channel) Node for NI FIR Windowed Bandpass Filter.
    /// This node was built from ExportOverloadInformationAttribute to avoid an overly proxied node
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:FIR Windowed Bandpass Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class FIRWindowedBandpassFilterSingleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        internal const string ElementName = "FIRWindowedBandpassFilterSingleChannel";
        /// <summary>
        /// Shared by all instances and built on first read by GetTerminalAliases; it stays null
        /// until then.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        internal static readonly string FunctionIdentifier = "NI:Analysis:Filtering:FIR Windowed Bandpass Filter (Waveform).gvi".NotLocalized();
        /// <summary>
        /// Display names used as the values of the alias map; changing one changes what
        /// GetTerminalAliases returns for its identifier.
        /// </summary>
        public const string SignalTerminalName = "signal";
        public const string LowCutoffFrequencyTerminalName = "low cutoff frequency";
        public const string HighCutoffFrequencyTerminalName = "high cutoff frequency";
        public const string NumberOfTapsTerminalName = "number of taps";
        public const string ErrorInTerminalName = "error in";
        public const string ResetTerminalName = "reset";
        public const string WindowTypeTerminalName = "window type";
        public const string WindowParameterTerminalName = "window parameter";
        public const string FilteredSignalTerminalName = "filtered signal";
        public const string ErrorOutTerminalName = "error out";

        public FIRWindowedBandpassFilterSingleChannelNode()
        {
            // Target uses the '::'-separated form of the same function path that
            // FunctionIdentifier holds with single colons.
            Target = QualifiedName.Parse("NI::Analysis::Filtering::FIR Windowed Bandpass Filter (Waveform).gvi".NotLocalized());
        }

        /// <summary>
        /// Gets the XML element name for this element
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                // Uses the same ElementName constant and namespace string as the
                // XmlParserFactoryMethod attribute on Create, so writing and reading use one
                // element name.
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        /// <summary>
        /// Creates a new element of a particular type.
        /// </summary>
        /// <param name="elementCreateInfo">Instructions for constructing a new element.</param>
        /// <returns>An element of a particular type.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static FIRWindowedBandpassFilterSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            FIRWindowedBandpassFilterSingleChannelNode element = new FIRWindowedBandpassFilterSingleChannelNode();
            // Init must run before the element is returned, because it adds the default terminals
            // that parsed terminals later replace by identifier.
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Initializes this element.
        /// </summary>
        /// <param name="elementCreateInfo">The create info.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base initialization runs before any terminal is added below.
            base.Init(elementCreateInfo);


            // 0.   Signal                   Input               StaticTypeTerminals.DoubleAnalogWaveformType
            var terminalSignal = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "L0", new SMPoint(0f, 5));
            // Only the signal input is Required; every other terminal, including both outputs, is
            // Optional.
            terminalSignal.Usage = TerminalUsage.Required;
            // Left-side inputs L0 to L4 sit at x 0 and step down by 10 from y 5, so L0 is at y 5
            // and L4 is at y 45.
            AddComponent(terminalSignal);
            // 1.   Low Cutoff Frequency     Input               Double
            var terminalLowCutoffFrequency = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0f, 15));
            terminalLowCutoffFrequency.Usage = TerminalUsage.Optional;
            AddComponent(terminalLowCutoffFrequency);
            // 2.   High Cutoff Frequency    Input               Double
            var terminalHighCutoffFrequency = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint(0f, 25));
            terminalHighCutoffFrequency.Usage = TerminalUsage.Optional;
            AddComponent(terminalHighCutoffFrequency);
            // 3.   Number of taps              Input               I32
            var terminalNumberOfTaps = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0f, 35));
            terminalNumberOfTaps.Usage = TerminalUsage.Optional;
            AddComponent(terminalNumberOfTaps);
            // 4.   Error in                 Input               Error
            var terminalErrorIn = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0f, 45));
            terminalErrorIn.Usage = TerminalUsage.Optional;
            AddComponent(terminalErrorIn);
            // 5.   Reset                  Input               Boolean
            var terminalReset = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15f, 0));
            terminalReset.Usage = TerminalUsage.Optional;
            // Top-edge inputs T0 to T2 sit at y 0, with x at 15, 25 and 35.
            AddComponent(terminalReset);
            // 6.   Window type              Input               Enum TypedefsForAnalysisNodes.WindowType
            var terminalWindowType = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.WindowType, "T1", new SMPoint(25f, 0));
            terminalWindowType.Usage = TerminalUsage.Optional;
            AddComponent(terminalWindowType);
            // 7.   Window parameter       Input                Double
            var terminalWindowParameter = new NodeTerminal(Direction.Input, PFTypes.Double, "T2", new SMPoint(35f, 0));
            terminalWindowParameter.Usage = TerminalUsage.Optional;
            AddComponent(terminalWindowParameter);

            // 8.   Filtered signal          Output              StaticTypeTerminals.DoubleAnalogWaveformType
            var terminalOutput = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "R0", new SMPoint(50, 5));
            terminalOutput.Usage = TerminalUsage.Optional;
            // Outputs sit on the right edge at x 50; R0 at y 5 and R4 at y 45 line up with L0 and
            // L4 on the left.
            AddComponent(terminalOutput);
            // 9.   Error out                Output              Error
            var terminalErrorOut = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
            terminalErrorOut.Usage = TerminalUsage.Optional;
            AddComponent(terminalErrorOut);

            // Layout runs once, after all ten terminals have been added, so it sees the full set
            // of terminals.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }
        
        /// <summary>
        /// <see cref="Element.AddParsedComponent"/> has more information.
        /// </summary>
        /// <param name="component">Parsed MoC for this element.</param>
        protected override void AddParsedComponent(Element component)
        {
            // Only terminals are matched; any other parsed component goes straight to the base
            // method.
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Matching is by TerminalIdentifier. For example, a parsed terminal with
                // identifier L3 causes the default L3 from Init to be removed first, so the parsed
                // one takes its place instead of sitting beside it.
                var existingComponent = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (existingComponent != null)
                {
                    // Remove existing component before adding it from the parsed information.
                    RemoveComponent(existingComponent);
                }
            }
            base.AddParsedComponent(component);
        }

        public Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The compiler node receives this source node and the terminal info passed in here.
            return new Restricted.LabVIEW.Analysis.Compilation.FIRWindowedBandpassFilterSingleChannelNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Returns a mapping between a <see cref="CT.SourceModel.Node"/> terminal source path and the appropriate LabVIEW terminal name for this node.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Filled on the first read; later reads return the same dictionary instance.
                if (_terminalAliases == null)
                {
                   _terminalAliases = new Dictionary<string, string>();
                    // The keys are the ten identifiers that Init assigns, one entry each; for
                    // example, L3 maps to "number of taps" and R4 maps to "error out".
                    _terminalAliases["L0"] = SignalTerminalName;
                   _terminalAliases["L1"] = LowCutoffFrequencyTerminalName;
                   _terminalAliases["L2"] = HighCutoffFrequencyTerminalName;
                   _terminalAliases["L3"] = NumberOfTapsTerminalName;
                   _terminalAliases["L4"] = ErrorInTerminalName;
                   _terminalAliases["T0"] = ResetTerminalName;
                   _terminalAliases["T1"] = WindowTypeTerminalName;
                   _terminalAliases["T2"] = WindowParameterTerminalName;
                   _terminalAliases["R0"] = FilteredSignalTerminalName;
                   _terminalAliases["R4"] = ErrorOutTerminalName;
                   
                }   
                return _terminalAliases;
            }
        }
    }
}
