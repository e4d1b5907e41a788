/*
 * Defines a diagram node for a continuous FFT magnitude-phase spectrum whose signal input is a
 * two-dimensional complex double array. The constructor points Target at the function the node
 * calls, and Create builds an instance and runs Init. Init adds thirteen terminals in a fixed
 * layout and then requests a method-call layout. When the node is read from XML,
 * AddParsedComponent lets saved terminals replace the defaults Init created. BuildDfirNode hands
 * the node to its compilation-side counterpart, and GetTerminalAliases maps each terminal
 * identifier to a readable name in one static dictionary shared by every instance.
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
    /// The overload string places this node under one function name with its sibling overloads, and
    /// implementing IDfirBuilderNodeProvider is what gives compilation the BuildDfirNode entry
    /// point.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:FFT Spectrum Mag-Phase Continuous")]
    [System.ComponentModel.Composition.PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class FFTSpectrumMagPhaseContinuous2DCDBArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Xml element name.
        /// </summary>
        internal const string ElementName = "FFTSpectrumMagPhaseContinuous2DCDBArray";

        #region XML Element Name
        /// <summary>
        /// Gets the XmlElementName for this SourceModelElement.
        /// </summary>
        public override System.Xml.Linq.XName XmlElementName
        {
            // ElementName and the parsable namespace here are the same two values given to the
            // XmlParserFactoryMethod attribute on Create, so both places must change together.
            get { return System.Xml.Linq.XName.Get(FFTSpectrumMagPhaseContinuous2DCDBArrayNode.ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }
        #endregion // XML element name

        /// <summary>
        /// Function identifier
        /// </summary>
        internal static readonly string FunctionIdentifier = "NI:Analysis:Measurement:FFT Spectrum (Mag-Phase) (2D CDB).gvi".NotLocalized();

        #region Constructors
        /// <summary>
        /// Creates an instance of the API.
        /// </summary>
        public FFTSpectrumMagPhaseContinuous2DCDBArrayNode()
        {
            // Target holds the double-colon qualified form of the path that FunctionIdentifier
            // stores with single colons, so renaming the called function means updating both
            // strings.
            Target = QualifiedName.Parse("NI::Analysis::Measurement::FFT Spectrum (Mag-Phase) (2D CDB).gvi".NotLocalized());
        }
        #endregion

        #region XML Methods
        /// <summary>
        /// Create method for deserialization.
        /// </summary>
        /// <param name="elementCreateInfo">Element create info.</param>
        /// <returns>Created element.</returns>
        [XmlParserFactoryMethod(FFTSpectrumMagPhaseContinuous2DCDBArrayNode.ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static FFTSpectrumMagPhaseContinuous2DCDBArrayNode Create(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
        {
            FFTSpectrumMagPhaseContinuous2DCDBArrayNode fFTSpectrumMagPhaseContinuous2DCDBArrayNode = new FFTSpectrumMagPhaseContinuous2DCDBArrayNode();
            // Init must run before the element is returned, because it creates the default
            // terminals that AddParsedComponent later looks up by identifier and replaces.
            fFTSpectrumMagPhaseContinuous2DCDBArrayNode.Init(elementCreateInfo);
            return fFTSpectrumMagPhaseContinuous2DCDBArrayNode;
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
                PFTypes.ComplexDouble.MakeArray(2),
                "L0",
                new NationalInstruments.Core.SMPoint(0, 5));

            // Only the signal terminal is Required; every other terminal this node creates is
            // Optional.
            signal.Usage = TerminalUsage.Required;

            // Each terminal's identifier letter names its side (L, T, R, B), and its point places
            // it on that side: left at x 0, right at x 50, top at y 0, bottom at y 50, with slots
            // 10 apart, so "L3" sits at (0, 35) and "T1" at (25, 0).
            AddComponent(signal);
            
            // Left side terminal view
            NodeTerminal view = new NodeTerminal(
                Direction.Input,
                TypedefsForAnalysisNodes.MeasurementView,
                "L2",
                new NationalInstruments.Core.SMPoint(0, 25));

            view.Usage = TerminalUsage.Optional;

            AddComponent(view);
            
            // Left side terminal averaging parameters
            NodeTerminal averagingParameters = new NodeTerminal(
                Direction.Input,
                TypedefsForAnalysisNodes.AveragingParameters,
                "L3",
                new NationalInstruments.Core.SMPoint(0, 35));

            averagingParameters.Usage = TerminalUsage.Optional;

            // The averaging inputs and the averaging done and averages completed outputs belong to
            // this continuous variant; the single-shot nodes create none of them.
            AddComponent(averagingParameters);
            
            // Top side terminal restart averaging
            NodeTerminal restartAveraging = new NodeTerminal(
                Direction.Input,
                PFTypes.Boolean,
                "T0",
                new NationalInstruments.Core.SMPoint(15, 0));

            restartAveraging.Usage = TerminalUsage.Optional;

            AddComponent(restartAveraging);
            
            // Top side terminal window type
            NodeTerminal windowType = new NodeTerminal(
                Direction.Input,
                TypedefsForAnalysisNodes.WindowType,
                "T1",
                new NationalInstruments.Core.SMPoint(25, 0));

            windowType.Usage = TerminalUsage.Optional;

            AddComponent(windowType);
            
            // Right side terminal magnitude
            NodeTerminal magnitude = new NodeTerminal(
                Direction.Output,
                TypedefsForAnalysisNodes.ArrayOfMagnitudeSpectrum,
                "R0",
                new NationalInstruments.Core.SMPoint(50, 5));

            magnitude.Usage = TerminalUsage.Optional;

            // Magnitude and phase use array typedefs for their output types rather than
            // single-spectrum ones.
            AddComponent(magnitude);
            
            // Right side terminal phase
            NodeTerminal phase = new NodeTerminal(
                Direction.Output,
                TypedefsForAnalysisNodes.ArrayOfPhaseSpectrum,
                "R1",
                new NationalInstruments.Core.SMPoint(50, 15));

            phase.Usage = TerminalUsage.Optional;

            AddComponent(phase);
            
            // Right side terminal averaging done
            NodeTerminal averagingDone = new NodeTerminal(
                Direction.Output,
                PFTypes.Boolean,
                "R2",
                new NationalInstruments.Core.SMPoint(50, 25));

            averagingDone.Usage = TerminalUsage.Optional;

            AddComponent(averagingDone);
            
            // Right side terminal averages completed
            NodeTerminal averagesCompleted = new NodeTerminal(
                Direction.Output,
                PFTypes.Double,
                "R3",
                new NationalInstruments.Core.SMPoint(50, 35));

            averagesCompleted.Usage = TerminalUsage.Optional;

            AddComponent(averagesCompleted);
            
            // Bottom side terminal dt
            NodeTerminal dt = new NodeTerminal(
                Direction.Input,
                PFTypes.Double,
                "B0",
                new NationalInstruments.Core.SMPoint(15, 50));

            dt.Usage = TerminalUsage.Optional;

            // Terminals are not added in identifier order, because dt (B0) comes before error in
            // (L4) and window parameter (T2), so code that walks the components cannot assume
            // sorted identifiers.
            AddComponent(dt);
            // Left side terminal error in
            NodeTerminal errorIn = new NodeTerminal(
                Direction.Input,
                PFTypes.Error,
                "L4",
                new NationalInstruments.Core.SMPoint(0, 45));

            errorIn.Usage = TerminalUsage.Optional;

            // Error in and error out share the row at y 45 on opposite sides, at (0, 45) and (50,
            // 45).
            AddComponent(errorIn);
            
            // Top side terminal window parameter
            NodeTerminal windowParameter = new NodeTerminal(
                Direction.Input,
                PFTypes.Double,
                "T2",
                new NationalInstruments.Core.SMPoint(35, 0));

            windowParameter.Usage = TerminalUsage.Optional;

            AddComponent(windowParameter);
            
            // Right side terminal error out
            NodeTerminal errorOut = new NodeTerminal(
                Direction.Output,
                PFTypes.Error,
                "R4",
                new NationalInstruments.Core.SMPoint(50, 45));

            errorOut.Usage = TerminalUsage.Optional;

            AddComponent(errorOut);
            // The layout request comes only after all thirteen terminals are added, so it runs
            // against the complete terminal set with the Initialization reason.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// Performs checks when a Component is added by XML deserialization.
        /// </summary>
        /// <param name="component">Component that was added.</param>
        protected override void AddParsedComponent(NationalInstruments.SourceModel.Element component)
        {
            // Components that are not node terminals skip the replacement check and go straight to
            // the base class.
            NationalInstruments.SourceModel.NodeTerminal parsedTerminal = component as NationalInstruments.SourceModel.NodeTerminal;
            if (parsedTerminal != null)
            {
                // The match uses TerminalIdentifier alone, so a parsed "R1" replaces whatever
                // terminal now holds "R1" whatever its type or position, and FirstOrDefault
                // removes at most one match.
                Terminal currentTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (currentTerminal != null)
                {
                    // Removing the existing terminal before the base call keeps identifiers
                    // unique; without it, the saved terminal and the default from Init would both
                    // be present.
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
            // The helper argument is unused, and null is passed as the compilation node's second
            // argument alongside this source node and the terminal info.
            return new LVAnalysisCompilation.FFTSpectrumMagPhaseContinuous2DCDBArrayNode(this, null, terminalInfo);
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
                // The map is built on the first access and cached in the static field, so every
                // instance and every later call gets the same dictionary.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // The keys are exactly the thirteen identifiers Init creates, so a terminal
                    // added there needs an entry here for its readable name to be available.
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L2"] = "view";
                    _terminalAliases["L3"] = "averaging parameters";
                    _terminalAliases["T0"] = "restart averaging";
                    _terminalAliases["T1"] = "window type";
                    _terminalAliases["R0"] = "magnitude";
                    _terminalAliases["R1"] = "phase";
                    _terminalAliases["R2"] = "averaging done";
                    _terminalAliases["R3"] = "averages completed";
                    _terminalAliases["B0"] = "dt";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["T2"] = "window parameter";
                    _terminalAliases["R4"] = "error out";
                }
                return _terminalAliases;
            }
        }

        /// <summary>
        /// Null until GetTerminalAliases first runs; it is then filled once and returned from then
        /// on.
        /// </summary>
        private static System.Collections.Generic.IDictionary<string, string> _terminalAliases;

        #endregion //Aliases
    }
}
