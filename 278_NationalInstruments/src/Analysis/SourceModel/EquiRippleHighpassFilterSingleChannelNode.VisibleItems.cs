using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;

using NationalInstruments;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

using NationalInstruments.Restricted.Analysis.SourceModel;
using NILVB = NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Both highpass classes export under this same overload name, so the editor offers them as
    /// overloads of one function. They differ only in the signal type: one waveform here, an array
    /// of waveforms in the multiple-channel class.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Equi-Ripple Highpass Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class EquiRippleHighpassFilterSingleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Used both as the saved element name and by the parser factory, so renaming it stops
        /// previously saved diagrams from loading this node.
        /// </summary>
        internal const string ElementName = "EquiRippleHighpassFilterSingleChannel";

        /// <summary>
        /// Built on first read of GetTerminalAliases and kept for the life of the process.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// Names the same .gvi as Target in the constructor, written with single-colon separators
        /// instead of the double colons that QualifiedName.Parse receives.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Equi-Ripple Highpass Filter (Waveform).gvi");

        /// <summary>
        /// This terminal supplies the data the filter operates on. If you specify a single waveform, the function filters the Y data of the waveform. If you specify a waveform array, the function filters the Y data of the first waveform in the array.. 
        /// </summary>
        public const string SignalTerminalName = "signal";

        /// <summary>
        /// This terminal specifies where the passband ends. You specify this value in a normalized frequency unit called cycles per sample. You obtain this value by dividing your cutoff frequency by the sampling frequency of your &lt;b&gt;signal&lt;/b&gt;. For example, if your Nyquist frequency is 5000 cycles per second (Hertz), and your cutoff frequency is 1750 Hertz, then you set:&lt;br/&gt;passband frequency = [1750 / ( 2 * 5000 )] = .175 cycles per sample.&lt;br/&gt;. 
        /// </summary>
        public const string PassbandFrequencyTerminalName = "passband frequency";

        /// <summary>
        /// This terminal specifies where the stopband begins. You specify this value in normalized frequency units called cycles per sample. You obtain this value by dviding your cutoff frequency by the sampling frequency of your &lt;b&gt;signal&lt;/b&gt;. For example, if your Nyquist frequency is 5000 cycles per second (Hertz), and your passband frequency is 1750 Hertz, then you set the value to:&lt;br/&gt;stopband frequency = [1950 / ( 2 * 5000 )] = .195 cycles per sample&lt;br/&gt;. 
        /// </summary>
        public const string StopbandFrequencyTerminalName = "stopband frequency";

        /// <summary>
        /// This terminal specifies the order of the filter, which is equal to the length of the impulse response of the filter. Larger values increase the rolloff of the filter.. 
        /// </summary>
        public const string NumberOfTapsTerminalName = "number of taps";

        /// <summary>
        /// This terminal specifies whether or not to reset the values of the filter &lt;b&gt;coefficients&lt;/b&gt; and the &lt;i&gt;History of X&lt;/i&gt; and &lt;i&gt;History of Y&lt;/i&gt; values. To reset the filter state, set this terminal to TRUE. Resetting the filter sets the filter &lt;b&gt;coefficients&lt;/b&gt;, &lt;i&gt;History of X&lt;/i&gt;, and &lt;i&gt;History of Y&lt;/i&gt; to their default values. The default value of this terminal is FALSE, which &lt;i&gt;does not&lt;/i&gt; reset the filter values.. 
        /// </summary>
        public const string ResetTerminalName = "reset";

        /// <summary>
        /// This terminal returns the data that the filter operates on after filtering it.. 
        /// </summary>
        public const string FilteredSignalTerminalName = "filtered signal";

        /// <summary>
        /// This terminal contains error information. This terminal assumes the default error in (no error) value. If an error occurred before this node runs, this node passes the error in value to &lt;b&gt;error out&lt;/b&gt;. This node runs normally only if no error exists in the &lt;b&gt;error in&lt;/b&gt; cluster. 
        /// 
        /// If an error occurred in this node, output reflects the description and code of this error.. 
        /// </summary>
        public const string ErrorInTerminalName = "error in";

        /// <summary>
        /// This terminal outputs error information to other nodes. It receives a merged error out value from &lt;b&gt;error in&lt;/b&gt; and any errors that this node encounters.. 
        /// 
        /// This terminal passes &lt;b&gt;error in&lt;/b&gt; to &lt;b&gt;error out&lt;/b&gt; if an error occurred before this node runs. This node runs normally only if no error exists in &lt;b&gt;error in&lt;/b&gt;.
        /// 
        /// Use the error cluster from this terminal to handle errors that occur while this node runs. You can attach this terminal to an error handler vi, such as the &lt;b&gt;General Error Handler&lt;/b&gt; (&lt;b&gt;General Error Handler Core&lt;/b&gt;) vi, or an error reporting function, such as the &lt;b&gt;simple error handler&lt;/b&gt; vi. To display dialog boxes with additional information, attach errors from this terminal to the &lt;b&gt;General Error Handler&lt;/b&gt; (&lt;b&gt;General Error Handler Core&lt;/b&gt;)4 vi. If the errors from this terminal do not flow to a vi that handles errors, LabVIEW will handle the errors during execution, which stops execution and displays a dialog box.. 
        /// </summary>
        public const string ErrorOutTerminalName = "error out";

        /// <summary>
        /// Sets only the call target. Terminals are added later by Init, so a node made with this
        /// constructor alone has no terminals.
        /// </summary>
        public EquiRippleHighpassFilterSingleChannelNode()
            : base()
        {
            // The node compiles to a call of this .gvi. The file name must stay in step with
            // FunctionIdentifier.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Equi-Ripple Highpass Filter (Waveform).gvi"));
        }

        /// <summary>
        /// Pairs ElementName with the VI namespace. It must match the XmlParserFactoryMethod
        /// attribute below, or saving and loading disagree.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                 return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        /// <summary>
        /// Registered for the same element name and namespace as XmlElementName, so the loader uses
        /// this method to rebuild the node from saved XML.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static EquiRippleHighpassFilterSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            EquiRippleHighpassFilterSingleChannelNode node = new EquiRippleHighpassFilterSingleChannelNode();
            node.Init(elementCreateInfo);
            return node;
        }

        /// <summary>
        /// Creates the default terminals before any saved ones are parsed. AddParsedComponent then
        /// replaces defaults that share an identifier.
        /// </summary>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);

            // Adding Input Terminals
            NodeTerminal _signal = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "L0", new SMPoint(0f, 5f)){Usage = TerminalUsage.Required,};
            // Signal is the only Required input. Every other terminal is marked Optional.
            AddComponent(_signal);
            NodeTerminal _passbandFrequency = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0f, 15f)){Usage = TerminalUsage.Optional,};
            AddComponent(_passbandFrequency);
            NodeTerminal _stopbandFrequency = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint(0f, 25f)){Usage = TerminalUsage.Optional,};
            AddComponent(_stopbandFrequency);
            NodeTerminal _numberOfTaps = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0f, 35f)){Usage = TerminalUsage.Optional,};
            AddComponent(_numberOfTaps);
            // Reset sits on the top edge at x = 15, which is why its identifier starts with T
            // rather than L.
            NodeTerminal _reset = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15f, 0f)){Usage = TerminalUsage.Optional,};
            AddComponent(_reset);

            // Adding Output Terminals
            NodeTerminal _filteredSignal = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "R0", new SMPoint(50f, 5f)){Usage = TerminalUsage.Optional,};
            // Output terminals sit on the right edge at x = 50, level with their inputs: filtered
            // signal at y = 5 with signal, and error out at y = 45 with error in.
            AddComponent(_filteredSignal);

            // Adding Input/Output Terminals
            NodeTerminal _errorIn = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0f, 45f)){Usage = TerminalUsage.Optional,};
            // Error in is L4 at y = 45, continuing the 10-unit spacing of L0 to L3 (5, 15, 25,
            // 35).
            AddComponent(_errorIn);
            NodeTerminal _errorOut = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50f, 45f)){Usage = TerminalUsage.Optional,};
            AddComponent(_errorOut);

            // Layout method call
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// Saved terminals arrive after Init has already made terminals with the same identifiers.
        /// Removing the matching default first keeps exactly one terminal per identifier, and the
        /// saved one wins. Components that are not terminals, and terminals with no default, pass
        /// through unchanged.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                Terminal prefab = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (prefab != null)
                {
                    RemoveComponent(prefab);
                }
            }
            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Hands the compiler a node bound to this model node and the wired-terminal info. The
        /// second argument is always null here.
        /// </summary>
        public Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            return new NILVB.EquiRippleHighpassFilterSingleChannelNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Maps each terminal identifier from Init to its public terminal name. A terminal added to
        /// Init needs an entry here with the same identifier.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = SignalTerminalName;
                    _terminalAliases["L1"] = PassbandFrequencyTerminalName;
                    _terminalAliases["L2"] = StopbandFrequencyTerminalName;
                    _terminalAliases["L3"] = NumberOfTapsTerminalName;
                    _terminalAliases["T0"] = ResetTerminalName;
                    _terminalAliases["R0"] = FilteredSignalTerminalName;
                    _terminalAliases["L4"] = ErrorInTerminalName;
                    _terminalAliases["R4"] = ErrorOutTerminalName;
                }

                return _terminalAliases;
            }
        }
    }
}
