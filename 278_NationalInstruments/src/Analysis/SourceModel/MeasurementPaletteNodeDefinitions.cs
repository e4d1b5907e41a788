/*
 * Defines three palette nodes for measurement functions: a single-channel and a multichannel
 * transition measurement node, and a peak amplitude node for a 1D double array. Each node's
 * constructor sets the built-in VI it targets. Its XML factory method then runs Init, which adds a
 * fixed set of terminals and lays them out. When a saved node is parsed, AddParsedComponent swaps
 * each default terminal for the parsed one with the same identifier. BuildDfirNode hands the node
 * and its terminal info to a matching compilation node, and a lazily built static map turns
 * terminal identifiers such as L0 or R4 into readable terminal names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DataTypes;
using NationalInstruments.VI.SourceModel;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// A node class for the Transition Measurements: 1 chan VI.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Transition Measurements")]
    public sealed class TransitionMeasurementsSingleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Used both by XmlElementName and by the factory attribute on Create, which keeps the
        /// element name written for this node in step with the one the parser maps back to Create.
        /// </summary>
        internal const string ElementName = @"TransitionMeasurementsSingleChannel";

        /// <summary>
        /// Creates the node and sets the built in VI it targets.
        /// </summary>
        public TransitionMeasurementsSingleChannelNode()
        {
            // Target names the built-in VI with double-colon separators. Setting it here gives
            // both direct construction and Create the same target.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Measurement::Transition Measurements 1 chan.gvi"));
        }

        /// <summary>
        /// XML element name.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                // Pairs ElementName with the parsable VI namespace, the same pair given to
                // XmlParserFactoryMethod on Create.
                return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }

        /// <summary>
        /// Creator method that can be called to create a new instance of the node type by
        /// specifying paramters defined in <see cref="IElementCreateInfo"/> interface.
        /// </summary>
        /// <param name="elementCreateInfo">Parameters for creating a new instance.</param>
        /// <returns>New instance of <see cref="TransitionMeasurementsSingleChannelNode"/></returns>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static TransitionMeasurementsSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Going through the default constructor first means Target is already set before Init
            // adds terminals.
            TransitionMeasurementsSingleChannelNode transitionMeasurementsSingleChannelNode = new TransitionMeasurementsSingleChannelNode();
            // Init is protected, so this factory is how parsing code gets a node that already has
            // its base initialization and every default terminal.
            transitionMeasurementsSingleChannelNode.Init(elementCreateInfo);
            return transitionMeasurementsSingleChannelNode;
        }

        /// <summary>
        /// Initializes the node on create
        /// </summary>
        /// <param name="elementCreateInfo">Source model element create info</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base initialization runs before any terminal is added. The coordinates follow a
            // grid: left terminals sit at x 0 and right ones at x 50, with slot n at y = 5 + 10n,
            // so L3 lands at (0, 35). Top terminals sit at y 0 and bottom ones at y 50, with slot
            // n at x = 15 + 10n, so T1 lands at (25, 0).
            base.Init(elementCreateInfo);

            // input terminals
            var signal = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "L0", new SMPoint(0, 5));
            // The waveform signal is the only required terminal; every other terminal on this node
            // is optional.
            signal.Usage = TerminalUsage.Required;
            AddComponent(signal);

            // Polarity takes its type from an analysis typedef rather than a primitive type.
            var polarity = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.TransitionPolarity, "L1", new SMPoint(0, 15));
            polarity.Usage = TerminalUsage.Optional;
            AddComponent(polarity);

            // Edge number is a 32-bit integer in left slot 2: y = 5 + 10 * 2 = 25.
            var edgeNumber = new NodeTerminal(Direction.Input, PFTypes.Int32, "L2", new SMPoint(0, 25));
            edgeNumber.Usage = TerminalUsage.Optional;
            AddComponent(edgeNumber);

            // Left slot 3: y = 5 + 10 * 3 = 35.
            var referenceLevelsSettings = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ReferenceLevelsSettings, "L3", new SMPoint(0, 35));
            referenceLevelsSettings.Usage = TerminalUsage.Optional;
            AddComponent(referenceLevelsSettings);

            // output terminals
            var slope = new NodeTerminal(Direction.Output, PFTypes.Double, "T1", new SMPoint(25, 0));
            // Slope is top slot 1 at x 25. Top slot 0 is not used, and T2 follows at x 35.
            slope.Usage = TerminalUsage.Optional;
            AddComponent(slope);

            // The four pre- and post-transition outputs fill right slots 0 to 3 at y 5, 15, 25 and
            // 35.
            var preTransitionUndershoot = new NodeTerminal(Direction.Output, PFTypes.Double, "R0", new SMPoint(50, 5));
            preTransitionUndershoot.Usage = TerminalUsage.Optional;
            AddComponent(preTransitionUndershoot);

            var preTransitionOvershoot = new NodeTerminal(Direction.Output, PFTypes.Double, "R1", new SMPoint(50, 15));
            preTransitionOvershoot.Usage = TerminalUsage.Optional;
            AddComponent(preTransitionOvershoot);

            var postTransitionUndershoot = new NodeTerminal(Direction.Output, PFTypes.Double, "R2", new SMPoint(50, 25));
            postTransitionUndershoot.Usage = TerminalUsage.Optional;
            AddComponent(postTransitionUndershoot);

            var postTransitionOvershoot = new NodeTerminal(Direction.Output, PFTypes.Double, "R3", new SMPoint(50, 35));
            postTransitionOvershoot.Usage = TerminalUsage.Optional;
            AddComponent(postTransitionOvershoot);

            // Although it is listed with the outputs, state levels settings is an input, placed on
            // the bottom edge at (25, 50) as B1.
            var stateLevelsSettings = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.StateLevelsSettings, "B1", new SMPoint(25, 50));
            stateLevelsSettings.Usage = TerminalUsage.Optional;
            AddComponent(stateLevelsSettings);

            // error terminals
            var errorIn = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
            // Error in takes left slot 4 at y 45, the same slot the error input uses on the other
            // nodes in this file.
            errorIn.Usage = TerminalUsage.Optional;
            AddComponent(errorIn);

            // Transition duration is a second top-edge output, T2 at (35, 0), next to slope.
            var transitionDuration = new NodeTerminal(Direction.Output, PFTypes.Double, "T2", new SMPoint(35, 0));
            transitionDuration.Usage = TerminalUsage.Optional;
            AddComponent(transitionDuration);

            // Error out mirrors error in on the right edge at (50, 45).
            var errorOut = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
            errorOut.Usage = TerminalUsage.Optional;
            AddComponent(errorOut);

            // Measurement info is the bottom-edge output B2 at (35, 50), beside the B1 input.
            var measurementInfo = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.AmplitudeMeasurementInfo, "B2", new SMPoint(35, 50));
            measurementInfo.Usage = TerminalUsage.Optional;
            AddComponent(measurementInfo);

            // Lays out the node once all fourteen terminals have been added, passing
            // Initialization as the reason for the signature change.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }
        /// <summary>
        /// Overrides the base implementation so that a parsed terminal replaces the existing terminal with the same identifier.
        /// </summary>
        /// <param name="component">The component parsed from the XML. Can be an array of components.</param>
        protected override void AddParsedComponent(Element component)
        {
            // Only terminals are matched; any other parsed element goes straight to the base
            // implementation.
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Init has already created a terminal for each identifier. Without this lookup, a
                // parsed terminal such as L2 would sit next to the default L2; matching on
                // TerminalIdentifier finds that default.
                Terminal foundTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (foundTerminal != null)
                {
                    // Removing the match before adding keeps one terminal per identifier. When
                    // nothing matches, for example an identifier Init never creates, the parsed
                    // terminal is simply added.
                    RemoveComponent(foundTerminal);
                }
            }
            // Reached for every component, whether or not a terminal was replaced.
            base.AddParsedComponent(component);
        }
        /// <inheritdoc/>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Builds the compiler-side node of the same name from this source node and the
            // terminal info.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.TransitionMeasurementsSingleChannelNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Built in VI identifier
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Measurement:Transition Measurements 1 chan.gvi");

        /// <summary>
        /// Cache for GetTerminalAliases, shared by all instances of this class and filled on first
        /// read.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        /// <summary>
        /// Map of DFIR tunnel and terminal aliases that are equal to the LabVIEW terminal identifiers
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The map is built only on the first access. Later reads return the same
                // dictionary instance, so a change one caller makes to it is seen by every later
                // caller.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Keys are the identifiers given to the terminals in Init, and values are the
                    // readable names declared as constants below. The 14 entries match the 14
                    // terminals, from L0 signal to B2 measurement info.
                    _terminalAliases[@"L0"] = SignalTerminalName;
                    _terminalAliases[@"L1"] = PolarityTerminalName;
                    _terminalAliases[@"L2"] = EdgeNumberTerminalName;
                    _terminalAliases[@"L3"] = ReferenceLevelsSettingsTerminalName;
                    _terminalAliases[@"T1"] = SlopeTerminalName;
                    _terminalAliases[@"R0"] = PreTransitionUndershootTerminalName;
                    _terminalAliases[@"R1"] = PreTransitionOvershootTerminalName;
                    _terminalAliases[@"R2"] = PostTransitionUndershootTerminalName;
                    _terminalAliases[@"R3"] = PostTransitionOvershootTerminalName;
                    _terminalAliases[@"B1"] = StateLevelsSettingsTerminalName;
                    _terminalAliases[@"L4"] = ErrorInTerminalName;
                    _terminalAliases[@"T2"] = TransitionDurationTerminalName;
                    _terminalAliases[@"R4"] = ErrorOutTerminalName;
                    _terminalAliases[@"B2"] = MeasurementInfoTerminalName;
                }
                return _terminalAliases;
            }
        }
        /// <value><see cref="SignalTerminalName "/></value>
        public const string SignalTerminalName = @"signal";
        /// <value><see cref="PolarityTerminalName "/></value>
        public const string PolarityTerminalName = @"polarity";
        /// <value><see cref="EdgeNumberTerminalName "/></value>
        public const string EdgeNumberTerminalName = @"edge number";
        /// <value><see cref="ReferenceLevelsSettingsTerminalName "/></value>
        public const string ReferenceLevelsSettingsTerminalName = @"reference levels settings";
        /// <value><see cref="SlopeTerminalName "/></value>
        public const string SlopeTerminalName = @"slope";
        /// <value><see cref="PreTransitionUndershootTerminalName "/></value>
        public const string PreTransitionUndershootTerminalName = @"pre-transition: undershoot";
        /// <value><see cref="PreTransitionOvershootTerminalName "/></value>
        public const string PreTransitionOvershootTerminalName = @"pre-transition: overshoot";
        /// <value><see cref="PostTransitionUndershootTerminalName "/></value>
        public const string PostTransitionUndershootTerminalName = @"post-transition: undershoot";
        /// <value><see cref="PostTransitionOvershootTerminalName "/></value>
        public const string PostTransitionOvershootTerminalName = @"post-transition: overshoot";
        /// <value><see cref="StateLevelsSettingsTerminalName "/></value>
        public const string StateLevelsSettingsTerminalName = @"state levels settings";
        /// <value><see cref="ErrorInTerminalName "/></value>
        public const string ErrorInTerminalName = @"error in";
        /// <value><see cref="TransitionDurationTerminalName "/></value>
        public const string TransitionDurationTerminalName = @"transition duration";
        /// <value><see cref="ErrorOutTerminalName "/></value>
        public const string ErrorOutTerminalName = @"error out";
        /// <value><see cref="MeasurementInfoTerminalName "/></value>
        public const string MeasurementInfoTerminalName = @"measurement info";
    }

    /// <summary>
    /// A node class for the Transition Measurements: N chan VI.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Transition Measurements")]
    public sealed class TransitionMeasurementsMultipleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Differs from the single-channel element name, so each saved node parses back through its
        /// own Create factory.
        /// </summary>
        internal const string ElementName = @"TransitionMeasurementsMultipleChannel";

        /// <summary>
        /// Creates the node and sets the built in VI it targets.
        /// </summary>
        public TransitionMeasurementsMultipleChannelNode()
        {
            // Targets the N chan built-in VI instead of the 1 chan one.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Measurement::Transition Measurements N chan.gvi"));
        }

        /// <summary>
        /// XML element name.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                // Same namespace as the other nodes; only the element name tells this node apart.
                return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }

        /// <summary>
        /// Creator method that can be called to create a new instance of the node type by
        /// specifying paramters defined in <see cref="IElementCreateInfo"/> interface.
        /// </summary>
        /// <param name="elementCreateInfo">Parameters for creating a new instance.</param>
        /// <returns>New instance of <see cref="TransitionMeasurementsMultipleChannelNode"/></returns>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static TransitionMeasurementsMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            TransitionMeasurementsMultipleChannelNode transitionMeasurementsMultipleChannelNode = new TransitionMeasurementsMultipleChannelNode();
            // Runs base initialization and adds the multichannel terminal set on the node just
            // constructed.
            transitionMeasurementsMultipleChannelNode.Init(elementCreateInfo);
            return transitionMeasurementsMultipleChannelNode;
        }

        /// <summary>
        /// Initializes the node on create
        /// </summary>
        /// <param name="elementCreateInfo">Source model element create info</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Terminal identifiers and positions repeat the single-channel node exactly, and only
            // the data types change to array forms. A terminal at L0 or R2 therefore carries the
            // same measurement on both nodes.
            base.Init(elementCreateInfo);

            // input terminals
            var signal = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveformArray1D, "L0", new SMPoint(0, 5));
            // The signal is a 1D array of analog waveforms and is the only required terminal.
            signal.Usage = TerminalUsage.Required;
            AddComponent(signal);

            var polarity = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.TransitionPolarity, "L1", new SMPoint(0, 15));
            polarity.Usage = TerminalUsage.Optional;
            AddComponent(polarity);

            var edgeNumber = new NodeTerminal(Direction.Input, PFTypes.Int32, "L2", new SMPoint(0, 25));
            edgeNumber.Usage = TerminalUsage.Optional;
            AddComponent(edgeNumber);

            var referenceLevelsSettings = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ReferenceLevelsSettings, "L3", new SMPoint(0, 35));
            referenceLevelsSettings.Usage = TerminalUsage.Optional;
            AddComponent(referenceLevelsSettings);

            // output terminals
            var slope = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "T1", new SMPoint(25, 0));
            // Each scalar double output of the single-channel node becomes a 1D double array here,
            // as slope does at T1.
            slope.Usage = TerminalUsage.Optional;
            AddComponent(slope);

            var preTransitionUndershoot = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R0", new SMPoint(50, 5));
            preTransitionUndershoot.Usage = TerminalUsage.Optional;
            AddComponent(preTransitionUndershoot);

            var preTransitionOvershoot = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R1", new SMPoint(50, 15));
            preTransitionOvershoot.Usage = TerminalUsage.Optional;
            AddComponent(preTransitionOvershoot);

            var postTransitionUndershoot = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R2", new SMPoint(50, 25));
            postTransitionUndershoot.Usage = TerminalUsage.Optional;
            AddComponent(postTransitionUndershoot);

            var postTransitionOvershoot = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R3", new SMPoint(50, 35));
            postTransitionOvershoot.Usage = TerminalUsage.Optional;
            AddComponent(postTransitionOvershoot);

            var stateLevelsSettings = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.StateLevelsSettings, "B1", new SMPoint(25, 50));
            // Stays a single settings value rather than an array, on the bottom edge at (25, 50)
            // as in the single-channel node.
            stateLevelsSettings.Usage = TerminalUsage.Optional;
            AddComponent(stateLevelsSettings);

            // error terminals
            var errorIn = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
            errorIn.Usage = TerminalUsage.Optional;
            AddComponent(errorIn);

            var transitionDuration = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "T2", new SMPoint(35, 0));
            // Transition durations come out as a 1D double array at T2, (35, 0).
            transitionDuration.Usage = TerminalUsage.Optional;
            AddComponent(transitionDuration);

            var errorOut = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
            errorOut.Usage = TerminalUsage.Optional;
            AddComponent(errorOut);

            var measurementInfo = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ArrayOfAmplitudeMeasurementInfo, "B2", new SMPoint(35, 50));
            // Uses the array typedef of amplitude measurement info rather than the single-value
            // typedef used by the single-channel node.
            measurementInfo.Usage = TerminalUsage.Optional;
            AddComponent(measurementInfo);

            // Lays out all fourteen terminals, with Initialization as the reason.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }
        /// <summary>
        /// Overrides the base implementation so that a parsed terminal replaces the existing terminal with the same identifier.
        /// </summary>
        /// <param name="component">The component parsed from the XML. Can be an array of components.</param>
        protected override void AddParsedComponent(Element component)
        {
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Same replacement rule as the single-channel node: the parsed terminal displaces
                // the default that Init created under that identifier.
                Terminal foundTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (foundTerminal != null)
                {
                    RemoveComponent(foundTerminal);
                }
            }
            base.AddParsedComponent(component);
        }
        /// <inheritdoc/>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Hands off to the multichannel compilation node, passing this node and the terminal
            // info.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.TransitionMeasurementsMultipleChannelNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Built in VI identifier
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Measurement:Transition Measurements N chan.gvi");

        /// <summary>
        /// This cache is separate from the single-channel node's, since each class declares its own
        /// static field.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        /// <summary>
        /// Map of DFIR tunnel and terminal aliases that are equal to the LabVIEW terminal identifiers
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Filled once on first access and reused after that.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Values are literal strings with the same text as the single-channel
                    // constants, so both maps give the same identifiers the same names. Editing
                    // one map does not update the other.
                    _terminalAliases[@"L0"] = @"signal";
                    _terminalAliases[@"L1"] = @"polarity";
                    _terminalAliases[@"L2"] = @"edge number";
                    _terminalAliases[@"L3"] = @"reference levels settings";
                    _terminalAliases[@"T1"] = @"slope";
                    _terminalAliases[@"R0"] = @"pre-transition: undershoot";
                    _terminalAliases[@"R1"] = @"pre-transition: overshoot";
                    _terminalAliases[@"R2"] = @"post-transition: undershoot";
                    _terminalAliases[@"R3"] = @"post-transition: overshoot";
                    _terminalAliases[@"B1"] = @"state levels settings";
                    _terminalAliases[@"L4"] = @"error in";
                    _terminalAliases[@"T2"] = @"transition duration";
                    _terminalAliases[@"R4"] = @"error out";
                    _terminalAliases[@"B2"] = @"measurement info";
                }
                return _terminalAliases;
            }
        }
    }

    /// <summary>
    /// A node class for the Peak Amplitude (1D DBL) VI.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Amplitude Measurements Peak Amplitude")]
    public sealed class AmplitudeMeasurementsPeakAmplitudeDBLNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Name under which this node is saved and by which its factory is found.
        /// </summary>
        internal const string ElementName = @"AmplitudeMeasurementsPeakAmplitudeDBL";

        /// <summary>
        /// Creates the node and sets the built in VI it targets.
        /// </summary>
        public AmplitudeMeasurementsPeakAmplitudeDBLNode()
        {
            // Targets the 1D DBL peak amplitude VI.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Measurement::Peak Amplitude (1D DBL).gvi"));
        }

        /// <summary>
        /// XML element name.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }

        /// <summary>
        /// Creator method that can be called to create a new instance of the node type by
        /// specifying paramters defined in <see cref="IElementCreateInfo"/> interface.
        /// </summary>
        /// <param name="elementCreateInfo">Parameters for creating a new instance.</param>
        /// <returns>New instance of <see cref="AmplitudeMeasurementsPeakAmplitudeDBLNode"/></returns>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static AmplitudeMeasurementsPeakAmplitudeDBLNode Create(IElementCreateInfo elementCreateInfo)
        {
            AmplitudeMeasurementsPeakAmplitudeDBLNode amplitudeMeasurementsPeakAmplitudeDBLNode = new AmplitudeMeasurementsPeakAmplitudeDBLNode();
            // Adds the six default terminals and lays them out.
            amplitudeMeasurementsPeakAmplitudeDBLNode.Init(elementCreateInfo);
            return amplitudeMeasurementsPeakAmplitudeDBLNode;
        }

        /// <summary>
        /// Initializes the node on create
        /// </summary>
        /// <param name="elementCreateInfo">Source model element create info</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Adds six terminals: the input signal, three outputs and the error pair.
            base.Init(elementCreateInfo);

            // input terminals
            var signal = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "L0", new SMPoint(0, 5));
            // A plain 1D double array rather than a waveform; it is the only required terminal.
            signal.Usage = TerminalUsage.Required;
            AddComponent(signal);

            // output terminals
            var maximumPeak = new NodeTerminal(Direction.Output, PFTypes.Double, "R0", new SMPoint(50, 5));
            // Right slots 0 to 2, at y 5, 15 and 25, carry the maximum peak, minimum peak and
            // peak-to-peak values.
            maximumPeak.Usage = TerminalUsage.Optional;
            AddComponent(maximumPeak);

            var minimumPeak = new NodeTerminal(Direction.Output, PFTypes.Double, "R1", new SMPoint(50, 15));
            minimumPeak.Usage = TerminalUsage.Optional;
            AddComponent(minimumPeak);

            var peakToPeak = new NodeTerminal(Direction.Output, PFTypes.Double, "R2", new SMPoint(50, 25));
            peakToPeak.Usage = TerminalUsage.Optional;
            AddComponent(peakToPeak);

            // error terminals
            var errorIn = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
            // Error in keeps left slot 4 at y 45, as on the transition nodes, which leaves left
            // slots 1 to 3 empty.
            errorIn.Usage = TerminalUsage.Optional;
            AddComponent(errorIn);

            // Error out sits in right slot 4 at (50, 45), so right slot 3 stays empty.
            var errorOut = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
            errorOut.Usage = TerminalUsage.Optional;
            AddComponent(errorOut);

            // Lays out the six terminals, with Initialization as the reason.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }
        /// <summary>
        /// Overrides the base implementation so that a parsed terminal replaces the existing terminal with the same identifier.
        /// </summary>
        /// <param name="component">The component parsed from the XML. Can be an array of components.</param>
        protected override void AddParsedComponent(Element component)
        {
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // A parsed terminal replaces the default with the same identifier, so this node
                // keeps six terminals after loading unless the XML carries new identifiers.
                Terminal foundTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (foundTerminal != null)
                {
                    RemoveComponent(foundTerminal);
                }
            }
            base.AddParsedComponent(component);
        }
        /// <inheritdoc/>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Builds the peak amplitude compilation node from this node and the terminal info.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.AmplitudeMeasurementsPeakAmplitudeDBLNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Built in VI identifier
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Measurement:Peak Amplitude (1D DBL).gvi");

        /// <summary>
        /// Static cache for this class alone, filled on first read.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        /// <summary>
        /// Map of DFIR tunnel and terminal aliases that are equal to the LabVIEW terminal identifiers
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                if (_terminalAliases == null)
                {
                    // Created only when the cache is still null; later calls return the same
                    // dictionary.
                    _terminalAliases = new Dictionary<string, string>();
                    // Six entries, one for each terminal added in Init, keyed by the same
                    // identifiers.
                    _terminalAliases[@"L0"] = @"signal";
                    _terminalAliases[@"R0"] = @"maximum peak";
                    _terminalAliases[@"R1"] = @"minimum peak";
                    _terminalAliases[@"R2"] = @"peak to peak";
                    _terminalAliases[@"L4"] = @"error in";
                    _terminalAliases[@"R4"] = @"error out";
                }
                return _terminalAliases;
            }
        }
    }
}
