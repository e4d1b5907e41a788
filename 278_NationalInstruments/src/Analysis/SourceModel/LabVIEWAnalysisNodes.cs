using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using System.Xml.Linq;

using NationalInstruments;
using NationalInstruments.Compiler;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted.Analysis.SourceModel;

using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
    #region ToneMeasurementsMultipleToneSingleChannelCDBNode
    /// <summary>
    /// Represents a multiple tone measurements node for a single complex channel.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Multiple Tone Measurements")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class ToneMeasurementsMultipleToneSingleChannelCDBNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        internal const string ElementName = "ToneMeasurementsMultipleToneSingleChannelCDB";
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized(@"NI:Analysis:Measurement:Multiple Tone Measurements 1 Chan (CDB).gvi");

        // Cache of terminal aliases, built on first use
        private static IDictionary<string, string> _terminalAliases;

        // Left side vi.lib\addons\Analysis\FunctionsAndSubVIs\Measure\Signal Measurement\Advanced Measurements.llb\Multiple Tone Measurements 1 Chan (CDB).gvi terminals
        public const string SignalTerminalName = @"signal";
        public const string ThresholdTerminalName = @"threshold";
        public const string MaxNumberOfTonesTerminalName = @"max number of tones";
        public const string SortingTerminalName = @"sorting";

        // Top side vi.lib\addons\Analysis\FunctionsAndSubVIs\Measure\Signal Measurement\Advanced Measurements.llb\Multiple Tone Measurements 1 Chan (CDB).gvi terminals
        public const string ExportModeTerminalName = @"export mode";

        // Top of lower right side vi.lib\addons\Analysis\FunctionsAndSubVIs\Measure\Signal Measurement\Advanced Measurements.llb\Multiple Tone Measurements 1 Chan (CDB).gvi terminals
        public const string ExportedSpectrumTerminalName = @"exported spectrum";

        // Right side vi.lib\addons\Analysis\FunctionsAndSubVIs\Measure\Signal Measurement\Advanced Measurements.llb\Multiple Tone Measurements 1 Chan (CDB).gvi terminals
        public const string AmplitudeTerminalName = @"amplitude";
        public const string FrequencyTerminalName = @"frequency";
        public const string PhaseTerminalName = @"phase";

        // Left/right side vi.lib\addons\Analysis\FunctionsAndSubVIs\Measure\Signal Measurement\Advanced Measurements.llb\Multiple Tone Measurements 1 Chan (CDB).gvi terminals
        public const string ErrorInTerminalName = @"error in";

        // Bottom of lower right side vi.lib\addons\Analysis\FunctionsAndSubVIs\Measure\Signal Measurement\Advanced Measurements.llb\Multiple Tone Measurements 1 Chan (CDB).gvi terminals
        public const string ExportedSignalTerminalName = @"exported signal";

        // Right side vi.lib\addons\Analysis\FunctionsAndSubVIs\Measure\Signal Measurement\Advanced Measurements.llb\Multiple Tone Measurements 1 Chan (CDB).gvi terminals
        public const string ErrorOutTerminalName = @"error out";

        /// <summary>
        /// Create a new instance of the ToneMeasurementsMultipleToneSingleChannelCDB class.
        /// </summary>
        public ToneMeasurementsMultipleToneSingleChannelCDBNode()
        {
            // The Target uses "::" separators, while FunctionIdentifier uses ":"; the two strings
            // are kept in separate forms.
            this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized(@"NI::Analysis::Measurement::Multiple Tone Measurements 1 Chan (CDB).gvi"));
        }

        /// <summary>
        /// Xml Element name of the ToneMeasurementsMultipleToneSingleChannelCDB.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                // The element name and namespace here must stay equal to those in the
                // XmlParserFactoryMethod attribute on Create, so that a saved element is parsed
                // back into this class.
                return XName.Get(ElementName, @"http://www.ni.com/LabVIEW.VI");
            }
        }

        /// <summary>
        /// Creator method for the ToneMeasurementsMultipleToneSingleChannelCDB. This method is
        /// referenced by the metadata on the class definition.
        /// </summary>
        /// <param name="elementCreateInfo">An object containing extra information needed by the element's initialization process.</param>
        /// <returns>Instance of the ToneMeasurementsMultipleToneSingleChannelCDB class.</returns>
        [XmlParserFactoryMethodAttribute(ElementName, @"http://www.ni.com/LabVIEW.VI")]
        public static ToneMeasurementsMultipleToneSingleChannelCDBNode Create(IElementCreateInfo elementCreateInfo)
        {
            var newElement = new ToneMeasurementsMultipleToneSingleChannelCDBNode();
            // Init runs outside the constructor, so a node made only with the constructor has no
            // terminals until Init is called.
            newElement.Init(elementCreateInfo);
            return newElement;
        }

        /// <summary>
        /// Initialize the Element with specified new-create / sub-create time information. This information contains everything needed
        /// to construct a node in the "new" state.
        /// </summary>
        /// <param name="elementCreateInfo">An object containing extra information needed by the element's initialization process.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // The base initialization runs before any terminal is added, so the terminals below
            // are added on top of whatever base state it sets up.
            base.Init(elementCreateInfo);

            // All the inputs and outputs of a new-created unknown VI need to be added manually.
            // Left side vi.lib\addons\Analysis\FunctionsAndSubVIs\Measure\Signal Measurement\Advanced Measurements.llb\Multiple Tone Measurements 1 Chan (CDB).gvi terminals
            var signal = new NodeTerminal(Direction.Input, SolvaNia.ComplexDoubleAnalogWaveform, @"L0", new SMPoint(0, 5)) {Usage = TerminalUsage.Required};
            AddComponent(signal);
            var threshold = new NodeTerminal(Direction.Input, PFTypes.Double, @"L1", new SMPoint(0, 15)) {Usage = TerminalUsage.Optional};
            AddComponent(threshold);
            var maxNumberOfTones = new NodeTerminal(Direction.Input, PFTypes.Int32, @"L2", new SMPoint(0, 25)) {Usage = TerminalUsage.Optional};
            AddComponent(maxNumberOfTones);
            var sorting = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ToneSorting, @"L3", new SMPoint(0, 35)) {Usage = TerminalUsage.Optional};
            AddComponent(sorting);

            // Top side vi.lib\addons\Analysis\FunctionsAndSubVIs\Measure\Signal Measurement\Advanced Measurements.llb\Multiple Tone Measurements 1 Chan (CDB).gvi terminals
            var exportMode = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ExportMode, @"T0", new SMPoint(15, 0)) {Usage = TerminalUsage.Optional};
            AddComponent(exportMode);

            // Top of lower right side vi.lib\addons\Analysis\FunctionsAndSubVIs\Measure\Signal Measurement\Advanced Measurements.llb\Multiple Tone Measurements 1 Chan (CDB).gvi terminals
            var exportedSpectrum = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.Spectrum, @"T1", new SMPoint(25, 0)) {Usage = TerminalUsage.Optional};
            AddComponent(exportedSpectrum);

            // Right side vi.lib\addons\Analysis\FunctionsAndSubVIs\Measure\Signal Measurement\Advanced Measurements.llb\Multiple Tone Measurements 1 Chan (CDB).gvi terminals
            var amplitude = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, @"R0", new SMPoint(50, 5)) {Usage = TerminalUsage.Optional};
            AddComponent(amplitude);
            var frequency = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, @"R1", new SMPoint(50, 15)) {Usage = TerminalUsage.Optional};
            AddComponent(frequency);
            var phase = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, @"R2", new SMPoint(50, 25)) {Usage = TerminalUsage.Optional};
            AddComponent(phase);

            // Left/right side vi.lib\addons\Analysis\FunctionsAndSubVIs\Measure\Signal Measurement\Advanced Measurements.llb\Multiple Tone Measurements 1 Chan (CDB).gvi terminals
            var errorInTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, @"L4", new SMPoint(0, 45)) {Usage = TerminalUsage.Optional};
            AddComponent(errorInTerminal);

            // Bottom of lower right side vi.lib\addons\Analysis\FunctionsAndSubVIs\Measure\Signal Measurement\Advanced Measurements.llb\Multiple Tone Measurements 1 Chan (CDB).gvi terminals
            var exportedSignal = new NodeTerminal(Direction.Output, SolvaNia.ComplexDoubleAnalogWaveform, @"T2", new SMPoint(35, 0)) {Usage = TerminalUsage.Optional};
            AddComponent(exportedSignal);

            // Right side vi.lib\addons\Analysis\FunctionsAndSubVIs\Measure\Signal Measurement\Advanced Measurements.llb\Multiple Tone Measurements 1 Chan (CDB).gvi terminals
            var errorOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, @"R4", new SMPoint(50, 45)) {Usage = TerminalUsage.Optional};
            AddComponent(errorOutTerminal);

            // Lays out the method call only after all twelve terminals exist, so the layout sees
            // the full set.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// Adds the component to ToneMeasurementsMultipleToneSingleChannelCDB from parse.
        /// </summary>
        /// <param name="component">Component to add.</param>
        protected override void AddParsedComponent(Element component)
        {
            var parsedTerminal = component as NodeTerminal;

            // Check if the parsed component added is a NodeTerminal. The NodeTerminal added to the 
            // element from Parse gets its position from the top Left corner of the labview node. The SourceModel 
            // will now have both the terminal(from Parse) and the terminal added from Init if the visible property 
            // is set. To get around this we need to delete the existing Terminal and add the Node Terminal from Parse.
            if (parsedTerminal != null)
            {
                // Matches on TerminalIdentifier (for example "L2"), so the parsed terminal
                // replaces the Init-created one that carries the same identifier. If no terminal
                // matches, nothing is removed and the parsed component is simply added.
                var terminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (terminal != null)
                {
                    // Removing first keeps one terminal per identifier; without this the node
                    // would hold two terminals with the same identifier, one at the Init position
                    // and one at the parsed position.
                    RemoveComponent(terminal);
                }
            }

            // Non-terminal components skip the removal above and go straight to the base class.
            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Builds dfir method call node representing this node.
        /// </summary>
        /// <param name="terminalInfo">Terminal information about the method call node.</param>
        /// <param name="helper">Helper for building the dfir node.</param>
        /// <returns>Dfir node.</returns>
        public Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Passes null as the second constructor argument and forwards this node's terminal
            // info unchanged; the helper parameter is not used here.
            return new Restricted.LabVIEW.Analysis.Compilation.ToneMeasurementsMultipleToneSingleChannelCDBNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Returns terminal aliases. Refer <see cref="ITerminalAliasApplication"/>.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The dictionary is built lazily on the first read and shared by every instance,
                // because the field is static. The null check and the fill are not synchronized,
                // so two threads reading first at the same time can each build a dictionary; both
                // hold the same entries.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // The keys must stay equal to the identifiers passed to the NodeTerminal
                    // constructors in Init. A key that matches no terminal gets no alias, and a
                    // terminal that has no key gets no alias either.
                    _terminalAliases[@"L0"] = SignalTerminalName;
                    _terminalAliases[@"L1"] = ThresholdTerminalName;
                    _terminalAliases[@"L2"] = MaxNumberOfTonesTerminalName;
                    _terminalAliases[@"L3"] = SortingTerminalName;
                    _terminalAliases[@"T0"] = ExportModeTerminalName;
                    _terminalAliases[@"T1"] = ExportedSpectrumTerminalName;
                    _terminalAliases[@"R0"] = AmplitudeTerminalName;
                    _terminalAliases[@"R1"] = FrequencyTerminalName;
                    _terminalAliases[@"R2"] = PhaseTerminalName;
                    _terminalAliases[@"L4"] = ErrorInTerminalName;
                    _terminalAliases[@"T2"] = ExportedSignalTerminalName;
                    _terminalAliases[@"R4"] = ErrorOutTerminalName;
                }
                return _terminalAliases;
            }
        }
    }
    #endregion

    #region ToneMeasurementsMultipleToneMultipleChannelCDBNode
    /// <summary>
    /// Represents a multiple tone measurements node for multiple complex channels.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Multiple Tone Measurements")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class ToneMeasurementsMultipleToneMultipleChannelCDBNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        internal const string ElementName = "ToneMeasurementsMultipleToneMultipleChannelCDB";
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized(@"NI:Analysis:Measurement:Multiple Tone Measurements N Chan (CDB).gvi");

        // Cache of terminal aliases, built on first use
        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// Create a new instance of the ToneMeasurementsMultipleToneMultipleChannelCDB class.
        /// </summary>
        public ToneMeasurementsMultipleToneMultipleChannelCDBNode()
        {
            // The target is the N-channel function and differs from the single-channel target only
            // in the channel part of the name.
            this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized(@"NI::Analysis::Measurement::Multiple Tone Measurements N Chan (CDB).gvi"));
        }

        /// <summary>
        /// Xml Element name of the ToneMeasurementsMultipleToneMultipleChannelCDB.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                // Must stay equal to the attribute on Create for the element to parse back into
                // this class.
                return XName.Get(ElementName, @"http://www.ni.com/LabVIEW.VI");
            }
        }

        /// <summary>
        /// Creator method for the ToneMeasurementsMultipleToneMultipleChannelCDB. This method is
        /// referenced by the metadata on the class definition.
        /// </summary>
        /// <param name="elementCreateInfo">An object containing extra information needed by the element's initialization process.</param>
        /// <returns>Instance of the ToneMeasurementsMultipleToneMultipleChannelCDB class.</returns>
        [XmlParserFactoryMethodAttribute(ElementName, @"http://www.ni.com/LabVIEW.VI")]
        public static ToneMeasurementsMultipleToneMultipleChannelCDBNode Create(IElementCreateInfo elementCreateInfo)
        {
            var newElement = new ToneMeasurementsMultipleToneMultipleChannelCDBNode();
            newElement.Init(elementCreateInfo);
            return newElement;
        }

        /// <summary>
        /// Initialize the Element with specified new-create / sub-create time information. This information contains everything needed
        /// to construct a node in the "new" state.
        /// </summary>
        /// <param name="elementCreateInfo">An object containing extra information needed by the element's initialization process.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);

            // All the inputs and outputs of a new-created unknown VI need to be added manually.
            var signal = new NodeTerminal(Direction.Input, SolvaNia.ComplexDoubleAnalogWaveformArray1D, @"L0", new SMPoint(0, 5)) {Usage = TerminalUsage.Required};
            AddComponent(signal);
            var threshold = new NodeTerminal(Direction.Input, PFTypes.Double, @"L1", new SMPoint(0, 15)) {Usage = TerminalUsage.Optional};
            AddComponent(threshold);
            var maxNumberOfTones = new NodeTerminal(Direction.Input, PFTypes.Int32, @"L2", new SMPoint(0, 25)) {Usage = TerminalUsage.Optional};
            AddComponent(maxNumberOfTones);
            var sorting = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ToneSorting, @"L3", new SMPoint(0, 35)) {Usage = TerminalUsage.Optional};
            AddComponent(sorting);
            var exportMode = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ExportMode, @"T0", new SMPoint(15, 0)) {Usage = TerminalUsage.Optional};
            AddComponent(exportMode);
            var exportedSpectrum = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ArrayOfSpectrum, @"T1", new SMPoint(25, 0)) {Usage = TerminalUsage.Optional};
            AddComponent(exportedSpectrum);
            var amplitude = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ArrayOfClusterOfAmplitude, @"R0", new SMPoint(50, 5)) {Usage = TerminalUsage.Optional};
            AddComponent(amplitude);
            var frequency = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ArrayOfClusterOfFrequency, @"R1", new SMPoint(50, 15)) {Usage = TerminalUsage.Optional};
            AddComponent(frequency);
            var phase = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ArrayOfClusterOfPhase, @"R2", new SMPoint(50, 25)) {Usage = TerminalUsage.Optional};
            AddComponent(phase);
            var errorInTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, @"L4", new SMPoint(0, 45)) {Usage = TerminalUsage.Optional};
            AddComponent(errorInTerminal);
            // The exported signal is an array, one entry per input channel type, matching the
            // signal input type.
            var exportedSignal = new NodeTerminal(Direction.Output, SolvaNia.ComplexDoubleAnalogWaveformArray1D, @"T2", new SMPoint(35, 0)) {Usage = TerminalUsage.Optional};
            AddComponent(exportedSignal);
            var errorOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, @"R4", new SMPoint(50, 45)) {Usage = TerminalUsage.Optional};
            AddComponent(errorOutTerminal);

            // Runs after every terminal has been added, as in the single-channel node.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// Adds the component to ToneMeasurementsMultipleToneMultipleChannelCDB from parse.
        /// </summary>
        /// <param name="component">Component to add.</param>
        protected override void AddParsedComponent(Element component)
        {
            var parsedTerminal = component as NodeTerminal;

            // Check if the parsed component added is a NodeTerminal. The NodeTerminal added to the 
            // element from Parse gets its position from the top Left corner of the labview node. The SourceModel 
            // will now have both the terminal(from Parse) and the terminal added from Init if the visible property 
            // is set. To get around this we need to delete the existing Terminal and add the Node Terminal from Parse.
            if (parsedTerminal != null)
            {
                // Same replacement rule as the single-channel node: the terminal built in Init
                // with this identifier gives way to the parsed one.
                var terminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (terminal != null)
                {
                    // Without this removal the parsed terminal would sit beside the Init-created
                    // one with the same identifier.
                    RemoveComponent(terminal);
                }
            }

            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Builds dfir method call node representing this node.
        /// </summary>
        /// <param name="terminalInfo">Terminal information about the method call node.</param>
        /// <param name="helper">Helper for building the dfir node.</param>
        /// <returns>Dfir node.</returns>
        public Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Builds the multi-channel compiler node, with the same null second argument and the
            // helper parameter left unused.
            return new Restricted.LabVIEW.Analysis.Compilation.ToneMeasurementsMultipleToneMultipleChannelCDBNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Returns terminal aliases. Refer <see cref="ITerminalAliasApplication"/>.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Lazily built and shared across instances, with the same unsynchronized first
                // read as the single-channel node.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // This node declares no name constants, so the names are written here as
                    // literals; they read the same as the single-channel constants and must be
                    // edited in both places to keep the two overloads matching.
                    _terminalAliases[@"L0"] = @"signal";
                    _terminalAliases[@"L1"] = @"threshold";
                    _terminalAliases[@"L2"] = @"max number of tones";
                    _terminalAliases[@"L3"] = @"sorting";
                    _terminalAliases[@"T0"] = @"export mode";
                    _terminalAliases[@"T1"] = @"exported spectrum";
                    _terminalAliases[@"R0"] = @"amplitude";
                    _terminalAliases[@"R1"] = @"frequency";
                    _terminalAliases[@"R2"] = @"phase";
                    _terminalAliases[@"L4"] = @"error in";
                    _terminalAliases[@"T2"] = @"exported signal";
                    _terminalAliases[@"R4"] = @"error out";
                }
                return _terminalAliases;
            }
        }
    }
    #endregion
}
