/*
 * Three node classes describe the FIR windowed filter primitives on a diagram: one takes a single
 * analog waveform, one an array of waveforms, and one a DBL array with an extra sampling frequency
 * input. Each follows the same path: the XML parser factory Create constructs the node, the
 * constructor sets Target, and Init adds the terminal set and lays it out. While a saved file is
 * parsed, AddParsedComponent swaps each default terminal for the parsed terminal with the same
 * identifier. At compile time BuildDfirNode hands the node and its terminal info to a compilation
 * class of the same simple name, and GetTerminalAliases maps terminal identifiers to display names
 * through a static dictionary built on first read.
 */
#region


using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Restricted.Analysis;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.VI.Design;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;
using Direction = NationalInstruments.SourceModel.Direction;
#endregion

namespace NationalInstruments.Analysis.SourceModel
{

    /// <summary>
    /// DfirBuilder plugin for the FIR Windowed Lowpass Filter (Waveform).gvi primitive.
    /// </summary>
    [ExportOverloadInformationAttribute("NI:Analysis:Signal Processing:FIR Windowed Lowpass Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class FIRWindowedLowpassFilterSingleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// The same constant feeds both XmlElementName and the XmlParserFactoryMethod attribute on
        /// Create. Renaming it changes the element name written on save and the name the parser
        /// matches to Create, so files saved under the old name would no longer reach this factory.
        /// </summary>
        internal const string ElementName = "FIRWindowedLowpassFilterSingleChannel";
        /// <summary>
        /// This is the single-colon form of the function name, while the constructor parses a
        /// double-colon path into Target. Keep the two in step if the primitive is renamed.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:FIR Windowed Lowpass Filter (Waveform).gvi");
        /// <summary>
        /// Stays null until GetTerminalAliases is first read. After that, one dictionary is shared
        /// by every instance of this class. Each of the three classes has its own separate static
        /// field.
        /// </summary>
        static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// Signal Terminal Name
        /// </summary>
        public const string SignalTerminalName = "signal";
        /// <summary>
        /// Cutoff Frequency Terminal Name
        /// </summary>
        public const string CutoffFrequencyTerminalName = "cutoff frequency";
        /// <summary>
        /// Number of taps Terminal Name
        /// </summary>
        public const string NumberOfTapsTerminalName = "number of taps";
        /// <summary>
        /// Error in Terminal Name
        /// </summary>
        public const string ErrorInTerminalName = "error in";
        /// <summary>
        /// Reset Terminal Name
        /// </summary>
        public const string ResetTerminalName = "reset";
        /// <summary>
        /// Window type Terminal Name
        /// </summary>
        public const string WindowTypeTerminalName = "window type";
        /// <summary>
        /// Window parameter Terminal Name
        /// </summary>
        public const string WindowParameterTerminalName = "window parameter";
        /// <summary>
        /// Filtered signal Terminal Name
        /// </summary>
        public const string FilteredSignalTerminalName = "filtered signal";
        /// <summary>
        /// Error out Terminal Name
        /// </summary>
        public const string ErrorOutTerminalName = "error out";

        /// <summary>
        /// Instantiates the FIR Windowed Lowpass Filter primitive
        /// </summary>
        public FIRWindowedLowpassFilterSingleChannelNode()
        {
            // Target is assigned in the constructor, so it is already set when Create goes on to
            // call Init.
            this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized(@"NI::Analysis::Filtering::FIR Windowed Lowpass Filter (Waveform).gvi"));
        }

        /// <summary>
        /// Returns the XmlElementName to be used when serializing nodes of this type.
        /// </summary>
        public override XName XmlElementName
        {
            // A new XName is built on each read from ElementName and the same namespace the
            // factory attribute uses. That keeps saving and parsing symmetric.
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// Creates the FIR Windowed Lowpass Filter primitive
        /// </summary>
        /// <param name="elementCreateInfo">The element creation information.</param>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static FIRWindowedLowpassFilterSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new FIRWindowedLowpassFilterSingleChannelNode();
            // Init must run here so the default terminals exist before the parser starts feeding
            // components to AddParsedComponent, which relies on finding them by identifier.
            node.Init(elementCreateInfo);
            return node;
        }

        /// <summary>Initializes the element.</summary>
        /// <param name="elementCreateInfo">The element creation information.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // The base element is initialised before any terminal is added. The terminals'
            // positions follow their identifiers: L ids sit at x 0, T ids at y 0, and R ids at x
            // 50. The ids skip L2, so the left column uses y 5, 15, 35 and 45 with a gap at 25.
            base.Init(elementCreateInfo);
            // The input signal is the only Required terminal here; every other input and output is
            // Optional.
            var sourceAnalogWaveform = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "L0", new SMPoint(0.0f, 5.0f));
            sourceAnalogWaveform.Usage = TerminalUsage.Required;
            AddComponent(sourceAnalogWaveform);
            // Despite the variable name, this terminal carries a Double. GetTerminalAliases maps
            // L1 to "cutoff frequency".
            var inputI32 = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0.0f, 15.0f));
            inputI32.Usage = TerminalUsage.Optional;
            AddComponent(inputI32);
            // An Int32 terminal at L3, which the alias table maps to "number of taps".
            var inputI32L = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0.0f, 35.0f));
            inputI32L.Usage = TerminalUsage.Optional;
            AddComponent(inputI32L);
            // The error input at L4 lines up at y 45 with the error output R4 on the right edge.
            var inputErrorCluster = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0.0f, 45.0f));
            inputErrorCluster.Usage = TerminalUsage.Optional;
            AddComponent(inputErrorCluster);
            // T0 takes a Boolean and is aliased to "reset". Like the other top-edge terminals, it
            // is spaced 10 units apart along y 0 (x 15, 25 and 35).
            var inputBoolean = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15.0f, 0.0f));
            inputBoolean.Usage = TerminalUsage.Optional;
            AddComponent(inputBoolean);
            // The window type comes from TypedefsForAnalysisNodes rather than PFTypes, so its data
            // type is the analysis typedef and not a plain numeric.
            var windowType = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.WindowType, "T1", new SMPoint(25.0f, 0.0f));
            windowType.Usage = TerminalUsage.Optional;
            AddComponent(windowType);
            var inputDbl = new NodeTerminal(Direction.Input, PFTypes.Double, "T2", new SMPoint(35.0f, 0.0f));
            inputDbl.Usage = TerminalUsage.Optional;
            AddComponent(inputDbl);
            // The filtered output at R0 has the same waveform type as the input and the same y of
            // 5 as L0.
            var sink = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "R0", new SMPoint(50.0f, 5.0f));
            sink.Usage = TerminalUsage.Optional;
            AddComponent(sink);
            var outputErrorCluster = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50.0f, 45.0f));
            outputErrorCluster.Usage = TerminalUsage.Optional;
            AddComponent(outputErrorCluster);
            // Runs once, after every terminal has been added, with the Initialization reason.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        ///<inheritdoc/>
        protected override void AddParsedComponent(Element component)
        {
            // Init has already created a default terminal for every identifier. Without the
            // removal below, parsing a saved L1 would leave two L1 terminals on the node.
            // Components that are not NodeTerminal skip this step and go straight to the base
            // class.
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // The match uses TerminalIdentifier only, so the parsed terminal wins even if its
                // type or position differs from the default. A parsed identifier with no default
                // match is simply added alongside the rest.
                var existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (existingTerminal != null)
                {
                    // The default is removed before the base call adds the parsed one. For
                    // example, parsing L1 drops to 8 terminals and returns to 9, not 10.
                    RemoveComponent(existingTerminal);
                }
            }
            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Builds DFIR node for BuildDfirNode.
        /// </summary>
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Uses the fully qualified name because the compilation-side class has the same simple
            // name as this one. It passes this node, null as the second argument, and the terminal
            // info unchanged.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.FIRWindowedLowpassFilterSingleChannelNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Gets the terminal aliases.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Built on first access with nine entries, whose keys are exactly the identifiers
                // Init creates. The values reuse the public name constants declared above.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = SignalTerminalName;
                    _terminalAliases["L1"] = CutoffFrequencyTerminalName;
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

    /// <summary>
    /// DfirBuilder plugin for the FIR Windowed Lowpass Filter NChan (Waveform).gvi primitive.
    /// </summary>
    [ExportOverloadInformationAttribute("NI:Analysis:Signal Processing:FIR Windowed Lowpass Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class FIRWindowedLowpassFilterMultipleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Paired with XmlElementName and the factory attribute below, just as in the
        /// single-channel class, so it must stay unique among the three classes.
        /// </summary>
        internal const string ElementName = "FIRWindowedLowpassFilterMultipleChannel";
        /// <summary>
        /// The NChan function name, again in single-colon form beside the double-colon Target set
        /// in the constructor.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:FIR Windowed Lowpass Filter NChan (Waveform).gvi");
        /// <summary>
        /// This class's own alias cache, separate from the single-channel one even though the
        /// entries are identical.
        /// </summary>
        static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// Instantiates the FIR Windowed Lowpass Filter NChan primitive
        /// </summary>
        public FIRWindowedLowpassFilterMultipleChannelNode()
        {
            // Points Target at the NChan primitive. The export attribute on this class carries the
            // same overload name as the single-channel class.
            this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized(@"NI::Analysis::Filtering::FIR Windowed Lowpass Filter NChan (Waveform).gvi"));
        }

        /// <summary>
        /// Returns the XmlElementName to be used when serializing nodes of this type.
        /// </summary>
        public override XName XmlElementName
        {
            // Same namespace as the other two classes; only the local element name differs.
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// Creates the FIR Windowed Lowpass Filter NChan primitive
        /// </summary>
        /// <param name="elementCreateInfo">The element creation information.</param>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static FIRWindowedLowpassFilterMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new FIRWindowedLowpassFilterMultipleChannelNode();
            // As in the single-channel Create, Init must finish before parsing so that parsed
            // terminals can replace the defaults.
            node.Init(elementCreateInfo);
            return node;
        }

        /// <summary>Initializes the element.</summary>
        /// <param name="elementCreateInfo">The element creation information.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            // The required signal input is a one-dimensional array of analog waveforms. This is
            // the only type difference from the single-channel node on the input side.
            var sourceAnalogWaveformArray = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveformArray1D, "L0", new SMPoint(0.0f, 5.0f));
            sourceAnalogWaveformArray.Usage = TerminalUsage.Required;
            AddComponent(sourceAnalogWaveformArray);
            // The scalar inputs (cutoff, taps, error, reset, window type and parameter) keep the
            // single-channel types, identifiers and positions, so each setting applies to the
            // whole array.
            var inputI32 = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0.0f, 15.0f));
            inputI32.Usage = TerminalUsage.Optional;
            AddComponent(inputI32);
            var inputI32L = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0.0f, 35.0f));
            inputI32L.Usage = TerminalUsage.Optional;
            AddComponent(inputI32L);
            var inputErrorCluster = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0.0f, 45.0f));
            inputErrorCluster.Usage = TerminalUsage.Optional;
            AddComponent(inputErrorCluster);
            var inputBoolean = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15.0f, 0.0f));
            inputBoolean.Usage = TerminalUsage.Optional;
            AddComponent(inputBoolean);
            var windowType = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.WindowType, "T1", new SMPoint(25.0f, 0.0f));
            windowType.Usage = TerminalUsage.Optional;
            AddComponent(windowType);
            var inputDbl = new NodeTerminal(Direction.Input, PFTypes.Double, "T2", new SMPoint(35.0f, 0.0f));
            inputDbl.Usage = TerminalUsage.Optional;
            AddComponent(inputDbl);
            // The output is also a waveform array. Input and output therefore have matching array
            // types at L0 and R0.
            var sink = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveformArray1D, "R0", new SMPoint(50.0f, 5.0f));
            sink.Usage = TerminalUsage.Optional;
            AddComponent(sink);
            var outputErrorCluster = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50.0f, 45.0f));
            outputErrorCluster.Usage = TerminalUsage.Optional;
            AddComponent(outputErrorCluster);
            // Lays out the nine terminals once, after they have all been added.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        ///<inheritdoc/>
        protected override void AddParsedComponent(Element component)
        {
            // Same replacement rule as the single-channel node: a parsed terminal displaces the
            // Init default with the same identifier, so each identifier ends up with a single
            // terminal.
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                var existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (existingTerminal != null)
                {
                    // Removing first keeps the terminal count at nine after a full parse of a
                    // saved node.
                    RemoveComponent(existingTerminal);
                }
            }
            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Builds DFIR node for BuildDfirNode.
        /// </summary>
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Hands off to the NChan compilation class, again passing null as the second argument.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.FIRWindowedLowpassFilterMultipleChannelNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Gets the terminal aliases.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The values here are string literals with the same text as the single-channel
                // class's public constants. Changing a constant there does not change these names.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L1"] = "cutoff frequency";
                    _terminalAliases["L3"] = "number of taps";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["T0"] = "reset";
                    _terminalAliases["T1"] = "window type";
                    _terminalAliases["T2"] = "window parameter";
                    _terminalAliases["R0"] = "filtered signal";
                    _terminalAliases["R4"] = "error out";
                }
                return _terminalAliases;
            }
        }
    }

    /// <summary>
    /// DfirBuilder plugin for the FIR Windowed Highpass Filter (DBL).gvi primitive.
    /// </summary>
    [ExportOverloadInformationAttribute("NI:Analysis:Signal Processing:FIR Windowed Highpass Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class FIRWindowedHighpassFilterDBLArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        internal const string ElementName = "FIRWindowedHighpassFilterDBLArray";
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:FIR Windowed Highpass Filter (DBL).gvi");
        static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// Instantiates the FIR Windowed Highpass Filter (DBL) primitive
        /// </summary>
        public FIRWindowedHighpassFilterDBLArrayNode()
        {
            // Target names the highpass DBL primitive. The export attribute on this class carries
            // the highpass overload name rather than the lowpass one.
            this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized(@"NI::Analysis::Filtering::FIR Windowed Highpass Filter (DBL).gvi"));
        }

        /// <summary>
        /// Returns the XmlElementName to be used when serializing nodes of this type.
        /// </summary>
        public override XName XmlElementName
        {
            // Combines this class's element name with the shared namespace.
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// Creates the FIR Windowed Highpass Filter (DBL) primitive
        /// </summary>
        /// <param name="elementCreateInfo">The element creation information.</param>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static FIRWindowedHighpassFilterDBLArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Built and initialised the same way as the lowpass classes.
            var node = new FIRWindowedHighpassFilterDBLArrayNode();
            node.Init(elementCreateInfo);
            return node;
        }

        /// <summary>Initializes the element.</summary>
        /// <param name="elementCreateInfo">The element creation information.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // The layout matches the lowpass nodes, with plain DBL arrays in place of waveforms
            // and one more terminal at the bottom edge.
            base.Init(elementCreateInfo);
            // The required signal is a one-dimensional Double array. A plain array carries no
            // timing, which is where the B0 input added at the end comes in.
            var sourceArrayOfDbl = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "L0", new SMPoint(0.0f, 5.0f));
            sourceArrayOfDbl.Usage = TerminalUsage.Required;
            AddComponent(sourceArrayOfDbl);
            // The cutoff frequency at L1 is a Double, as in the lowpass nodes.
            var inputI32 = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0.0f, 15.0f));
            inputI32.Usage = TerminalUsage.Optional;
            AddComponent(inputI32);
            var inputI32L = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0.0f, 35.0f));
            inputI32L.Usage = TerminalUsage.Optional;
            AddComponent(inputI32L);
            var inputErrorCluster = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0.0f, 45.0f));
            inputErrorCluster.Usage = TerminalUsage.Optional;
            AddComponent(inputErrorCluster);
            // The reset Boolean at T0 keeps its top-edge position. The parsed-terminal replacement
            // matches on identifiers, so existing identifiers should not be reused for new
            // meanings.
            var inputBoolean = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15.0f, 0.0f));
            inputBoolean.Usage = TerminalUsage.Optional;
            AddComponent(inputBoolean);
            var windowType = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.WindowType, "T1", new SMPoint(25.0f, 0.0f));
            windowType.Usage = TerminalUsage.Optional;
            AddComponent(windowType);
            var inputDbl = new NodeTerminal(Direction.Input, PFTypes.Double, "T2", new SMPoint(35.0f, 0.0f));
            inputDbl.Usage = TerminalUsage.Optional;
            AddComponent(inputDbl);
            // The filtered output is a DBL array at R0, matching the input type.
            var filteredSignalArrayOfDbl = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R0", new SMPoint(50.0f, 5.0f));
            filteredSignalArrayOfDbl.Usage = TerminalUsage.Optional;
            AddComponent(filteredSignalArrayOfDbl);
            var outputErrorCluster = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50.0f, 45.0f));
            outputErrorCluster.Usage = TerminalUsage.Optional;
            AddComponent(outputErrorCluster);
            // B0 is the only bottom-edge terminal, at x 15 and y 50, and is added after the
            // outputs. The alias table names it "sampling frequency". This brings the node to ten
            // terminals.
            var inputDbl2 = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15.0f, 50.0f));
            inputDbl2.Usage = TerminalUsage.Optional;
            AddComponent(inputDbl2);
            // Called once after all ten terminals, including B0, are in place.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        ///<inheritdoc/>
        protected override void AddParsedComponent(Element component)
        {
            // Applies the same rule to all ten identifiers, so a saved B0 also replaces the
            // default B0.
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                var existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (existingTerminal != null)
                {
                    // The default is removed before the base call adds the parsed terminal, so the
                    // count returns to ten.
                    RemoveComponent(existingTerminal);
                }
            }
            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Builds DFIR node for BuildDfirNode.
        /// </summary>
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Delegates to the highpass compilation class of the same simple name, passing null as
            // the second argument.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.FIRWindowedHighpassFilterDBLArrayNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Gets the terminal aliases.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Holds ten entries: the same nine as the lowpass nodes plus B0. Each key
                // corresponds to a terminal identifier created in Init.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L1"] = "cutoff frequency";
                    _terminalAliases["L3"] = "number of taps";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["T0"] = "reset";
                    _terminalAliases["T1"] = "window type";
                    _terminalAliases["T2"] = "window parameter";
                    _terminalAliases["R0"] = "filtered signal";
                    _terminalAliases["R4"] = "error out";
                    // The only alias not shared with the lowpass classes. It names the extra
                    // Double input that the array-based node takes at the bottom edge.
                    _terminalAliases["B0"] = "sampling frequency";
                }
                return _terminalAliases;
            }
        }
    }
}
