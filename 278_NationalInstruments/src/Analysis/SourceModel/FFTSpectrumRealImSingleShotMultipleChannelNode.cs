/*
 * Defines a diagram node for a single-shot FFT spectrum split into real and imaginary parts, whose
 * signal input is a one-dimensional array of double analog waveforms. The constructor sets Target
 * to the called function, and Create builds the node and runs Init. Init adds seven terminals: the
 * required signal, optional window settings, error in and out, and real and imaginary array
 * outputs. After the terminals it requests a method-call layout. Terminals parsed from XML replace
 * same-identifier defaults through AddParsedComponent, BuildDfirNode passes the node to its
 * compilation counterpart, and GetTerminalAliases lazily builds a static identifier-to-name map.
 */
namespace NationalInstruments.Analysis.SourceModel
{
	#region Using Directives

	using System.Collections.Generic;
	using System.Linq;
	using NationalInstruments.Compiler;
	using NationalInstruments.Core;
	using NationalInstruments.Dfir;
	using NationalInstruments.Dfir.Plugin;
	using NationalInstruments.DataTypes;
	using NationalInstruments.Restricted.Analysis.SourceModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;
    using System.Xml.Linq;
    using Direction = NationalInstruments.SourceModel.Direction;
    using Terminal = NationalInstruments.SourceModel.Terminal;
    using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
    using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
    using LVAnalysisCompilation = Restricted.LabVIEW.Analysis.Compilation;
    #endregion

    /// <summary>
    /// This overload string is also exported by the single-channel variant, which takes one
    /// waveform instead of an array, so the two nodes appear as overloads of one function.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:FFT Spectrum Real-Im Single-Shot")]
    [System.ComponentModel.Composition.PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class FFTSpectrumRealImSingleShotMultipleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Xml element name.
        /// </summary>
        internal const string ElementName = "FFTSpectrumRealImSingleShotMultipleChannel";

        #region XML Element Name
        /// <summary>
        /// Gets the XmlElementName for this SourceModelElement.
        /// </summary>
        public override System.Xml.Linq.XName XmlElementName
        {
            // ElementName and the parsable namespace must stay equal to the values in the
            // XmlParserFactoryMethod attribute on Create.
            get { return System.Xml.Linq.XName.Get(FFTSpectrumRealImSingleShotMultipleChannelNode.ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }
        #endregion // XML element name

        /// <summary>
        /// Function identifier
        /// </summary>
        internal static readonly string FunctionIdentifier = "NI:Analysis:Measurement:FFT Spectrum (Real-Im) (Single Shot) (Wfms DBL).gvi".NotLocalized();

        #region Constructors
        /// <summary>
        /// Creates an instance of the API.
        /// </summary>
        public FFTSpectrumRealImSingleShotMultipleChannelNode()
        {
            // The qualified Target path ends in "(Wfms DBL)" like FunctionIdentifier, but it uses
            // double colons where FunctionIdentifier uses single ones, and both must change
            // together.
            Target = QualifiedName.Parse("NI::Analysis::Measurement::FFT Spectrum (Real-Im) (Single Shot) (Wfms DBL).gvi".NotLocalized());
        }
        #endregion

        #region XML Methods
        /// <summary>
        /// Create method for deserialization.
        /// </summary>
        /// <param name="elementCreateInfo">Element create info.</param>
        /// <returns>Created element.</returns>
        [XmlParserFactoryMethod(FFTSpectrumRealImSingleShotMultipleChannelNode.ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static FFTSpectrumRealImSingleShotMultipleChannelNode Create(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
        {
            FFTSpectrumRealImSingleShotMultipleChannelNode fFTSpectrumRealImSingleShotMultipleChannelNode = new FFTSpectrumRealImSingleShotMultipleChannelNode();
            // Init runs before the node is returned so that its default terminals exist for
            // AddParsedComponent to find and replace.
            fFTSpectrumRealImSingleShotMultipleChannelNode.Init(elementCreateInfo);
            return fFTSpectrumRealImSingleShotMultipleChannelNode;
        }

        /// <summary>
        /// Initializes an instance of the element.
        /// </summary>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Initialize the base class with the element create info.
            base.Init(elementCreateInfo);

            // Create terminals
            
            // Left side terminal signal
            NodeTerminal signal = new NodeTerminal(
                Direction.Input,
                PFTypes.DoubleAnalogWaveformArray1D,
                "L0",
                new NationalInstruments.Core.SMPoint(0, 5));

            // Signal is the only Required terminal here; all six others are Optional.
            signal.Usage = TerminalUsage.Required;

            // Identifiers keep fixed slots rather than running in sequence, so error in is "L4" at
            // (0, 45) although no L1 to L3 exist, and left terminals sit at x 0 with slots 10
            // apart.
            AddComponent(signal);
            // Left side terminal error in
            NodeTerminal errorIn = new NodeTerminal(
                Direction.Input,
                PFTypes.Error,
                "L4",
                new NationalInstruments.Core.SMPoint(0, 45));

            errorIn.Usage = TerminalUsage.Optional;

            AddComponent(errorIn);
            
            // Top side terminal window type
            NodeTerminal windowType = new NodeTerminal(
                Direction.Input,
                TypedefsForAnalysisNodes.WindowType,
                "T1",
                new NationalInstruments.Core.SMPoint(25, 0));

            // Window type is "T1" at (25, 0) and window parameter is "T2" at (35, 0); no "T0"
            // terminal is created in this node.
            windowType.Usage = TerminalUsage.Optional;

            AddComponent(windowType);
            
            // Top side terminal window parameter
            NodeTerminal windowParameter = new NodeTerminal(
                Direction.Input,
                PFTypes.Double,
                "T2",
                new NationalInstruments.Core.SMPoint(35, 0));

            windowParameter.Usage = TerminalUsage.Optional;

            AddComponent(windowParameter);
            
            // Right side terminal real
            NodeTerminal real = new NodeTerminal(
                Direction.Output,
                TypedefsForAnalysisNodes.ArrayOfRealSpectrum,
                "R0",
                new NationalInstruments.Core.SMPoint(50, 5));

            // The real and imaginary outputs use array typedefs, one output each for the array of
            // waveforms on the signal input.
            real.Usage = TerminalUsage.Optional;

            AddComponent(real);
            
            // Right side terminal imaginary
            NodeTerminal imaginary = new NodeTerminal(
                Direction.Output,
                TypedefsForAnalysisNodes.ArrayOfImaginarySpectrum,
                "R1",
                new NationalInstruments.Core.SMPoint(50, 15));

            imaginary.Usage = TerminalUsage.Optional;

            AddComponent(imaginary);
            
            // Right side terminal error out
            NodeTerminal errorOut = new NodeTerminal(
                Direction.Output,
                PFTypes.Error,
                "R4",
                new NationalInstruments.Core.SMPoint(50, 45));

            // Error out is "R4" at (50, 45), level with error in on the opposite side, while real
            // and imaginary take the right-side slots at y 5 and y 15.
            errorOut.Usage = TerminalUsage.Optional;

            AddComponent(errorOut);
            // The layout request comes after all seven terminals are added, so it sees the full
            // set with the Initialization reason.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// Performs checks when a Component is added by XML deserialization.
        /// </summary>
        /// <param name="component">Component that was added.</param>
        protected override void AddParsedComponent(NationalInstruments.SourceModel.Element component)
        {
            // Non-terminal components bypass the identifier check and are passed straight to the
            // base class.
            NationalInstruments.SourceModel.NodeTerminal parsedTerminal = component as NationalInstruments.SourceModel.NodeTerminal;
            if (parsedTerminal != null)
            {
                // Lookup is by TerminalIdentifier only, so a parsed "T2" replaces the current "T2"
                // regardless of its type, and FirstOrDefault removes at most one match.
                Terminal currentTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (currentTerminal != null)
                {
                    // Removing the default before the base call keeps one terminal per identifier;
                    // otherwise the saved terminal and Init's default would coexist.
                    this.RemoveComponent(currentTerminal);
                }
            }
            base.AddParsedComponent(component);
        }
        #endregion // XML Methods

        #region Dfir Building
        /// <summary>
        /// Builds the Dfir Node.
        /// </summary>
        /// <param name="terminalInfo">Plugin node terminal information.</param>
        /// <param name="helper">Helper object that has methods for generating conversion Dfir for a type pair.</param>
        /// <returns>Dfir Node.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The helper parameter is ignored and null is passed as the second constructor
            // argument of the compilation node.
            return new LVAnalysisCompilation.FFTSpectrumRealImSingleShotMultipleChannelNode(this, null, terminalInfo);
        }
        #endregion // Dfir Building

        #region Aliases

        /// <summary>
        /// Provides mapping from terminal identifiers to terminal names to be used in TIP strings.
        /// </summary>
        public static System.Collections.Generic.IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The dictionary is built once on the first access and the cached instance is
                // returned on every later call from any node instance.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // The keys match the seven identifiers Init creates, so adding or renaming a
                    // terminal there needs the matching entry here.
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["T1"] = "window type";
                    _terminalAliases["T2"] = "window parameter";
                    _terminalAliases["R0"] = "real";
                    _terminalAliases["R1"] = "imaginary";
                    _terminalAliases["R4"] = "error out";
                }
                return _terminalAliases;
            }
        }

        /// <summary>
        /// Null until GetTerminalAliases first runs, after which it holds the shared alias map.
        /// </summary>
        private static System.Collections.Generic.IDictionary<string, string> _terminalAliases;

        #endregion //Aliases
    }
}
