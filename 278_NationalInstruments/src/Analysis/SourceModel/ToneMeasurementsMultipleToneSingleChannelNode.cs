using System;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary> Provides Source Model support for the Multiple Tone Measurements VI found in the Spectral Measurements palette (Analysis>Signal Processing>Spectral Measurements). </summary> 
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Multiple Tone Measurements")]
    [System.ComponentModel.Composition.PartMetadata(
        "ExportIdentifier",
        "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class ToneMeasurementsMultipleToneSingleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
        {
        /// <summary>
        /// The XML element name written on save; the parser factory and XmlElementName both use it,
        /// so renaming it stops existing files from loading into this node.
        /// </summary>
        internal const String ElementName = "ToneMeasurementsMultipleToneSingleChannel";

        internal static readonly String FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Measurement:Multiple Tone Measurements 1 Chan.gvi");

        /// <summary> Constructor </summary> 
        public ToneMeasurementsMultipleToneSingleChannelNode()
        {
            // Target names the single-channel function this node calls; it must agree with
            // FunctionIdentifier apart from the separator style.
            Target =  QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Measurement::Multiple Tone Measurements 1 Chan.gvi"));
        }

        /// <summary> Get the XML element name. </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary> Creates a new instance using settings from the element create info. </summary>
        /// <remarks> This method will also initialize the new element with the given element create info.</remarks>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static ToneMeasurementsMultipleToneSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Create must run Init, because the parameterless constructor sets only Target and
            // adds no terminals.
            var node = new ToneMeasurementsMultipleToneSingleChannelNode();
            node.Init(elementCreateInfo);
            return node;
        }

        /// <summary> Initializes a new instance. Called by <see cref="Create(IElementCreateInfo)"/>.</summary>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base initialization runs before any terminal is added, so the node exists as a
            // component container when the terminals arrive.
            base.Init(elementCreateInfo);
            // Terminal IDs are persisted and used as keys in GetTerminalAliases, so they must stay
            // stable. Only the signal is Required; every other terminal is Optional.
            NodeTerminal L0 = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "L0", new SMPoint(0, 5));
            L0.Usage = TerminalUsage.Required;
            AddComponent(L0);
            NodeTerminal L1 = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0, 15));
            L1.Usage = TerminalUsage.Optional;
            AddComponent(L1);
            NodeTerminal L2 = new NodeTerminal(Direction.Input, PFTypes.Int32, "L2", new SMPoint(0, 25));
            L2.Usage = TerminalUsage.Optional;
            AddComponent(L2);
            NodeTerminal L3 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ToneSorting, "L3", new SMPoint(0, 35));
            L3.Usage = TerminalUsage.Optional;
            AddComponent(L3);
            // T0, T1 and T2 sit on the top edge (x = 15, 25, 35), inputs L0 to L4 on the left edge
            // (x = 0) and outputs R0 to R4 on the right edge (x = 50), spaced 10 apart from y = 5.
            NodeTerminal T0 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ExportMode, "T0", new SMPoint(15, 0));
            T0.Usage = TerminalUsage.Optional;
            AddComponent(T0);
            // The single-channel node exports one spectrum and returns plain double arrays on R0
            // to R2; the multi-channel node uses array and cluster types on those same IDs.
            NodeTerminal T1 = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.Spectrum, "T1", new SMPoint(25, 0));
            T1.Usage = TerminalUsage.Optional;
            AddComponent(T1);
            NodeTerminal R0 = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R0", new SMPoint(50, 5));
            R0.Usage = TerminalUsage.Optional;
            AddComponent(R0);
            NodeTerminal R1 = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R1", new SMPoint(50, 15));
            R1.Usage = TerminalUsage.Optional;
            AddComponent(R1);
            NodeTerminal R2 = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R2", new SMPoint(50, 25));
            R2.Usage = TerminalUsage.Optional;
            AddComponent(R2);
            // L4 and R4 sit at y = 45, below the other side terminals, so the error terminals line
            // up with each other. No R3 exists, so R4 is used for error out.
            NodeTerminal L4 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
            L4.Usage = TerminalUsage.Optional;
            AddComponent(L4);
            NodeTerminal T2 = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "T2", new SMPoint(35, 0));
            T2.Usage = TerminalUsage.Optional;
            AddComponent(T2);
            NodeTerminal R4 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
            R4.Usage = TerminalUsage.Optional;
            AddComponent(R4);
            // The layout runs once, after all terminals are added, so it sees the full signature.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
            }

        /// <summary>
        /// Overrides <see cref="Connectable.AddParsedComponent(Element)"/>
        /// Removes terminals that have the same terminal ID as the added terminal
        /// before actually adding it.
        /// </summary>
        /// <param name="component">The <see cref="Element"/> added after parse.</param>
        protected override void AddParsedComponent(Element component)
        {
            // Init has already created default terminals before parsing, so a terminal read from
            // the file would otherwise exist twice under the same ID.
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Only the first terminal with a matching ID is removed; components that are not
                // terminals pass straight to the base class.
                var matchingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (matchingTerminal != null)
                    RemoveComponent(matchingTerminal);
            }

            // The parsed terminal replaces the default one, so saved connections and settings win
            // over Init's defaults.
            base.AddParsedComponent(component);
        }

        #region IDfirBuilderNodeProvider

        /// <summary> Create the DFIR representation of the node. </summary>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The compiler-side node has the same simple name and is fully qualified here to avoid
            // a clash; null is passed in its second argument.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ToneMeasurementsMultipleToneSingleChannelNode(this, null, terminalInfo);
        }

        #endregion

        private static System.Collections.Generic.IDictionary<string, string> _terminalAliases;

        /// <summary> Dictionary of terminal aliases. </summary>
        public static System.Collections.Generic.IDictionary<string, string> GetTerminalAliases 
        { 
            get
            { 
                // This builds the dictionary lazily on first access and without locking, so two
                // threads reading it for the first time may each build their own copy. Each copy
                // has the same contents.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new System.Collections.Generic.Dictionary<string, string>();
                    // Keys must match the terminal IDs given in Init; a new terminal needs an
                    // entry here as well.
                    _terminalAliases["L0"] = SignalTerminalName;
                    _terminalAliases["L1"] = ThresholdTerminalName;
                    _terminalAliases["L2"] = MaxNumberOfTonesTerminalName;
                    _terminalAliases["L3"] = SortingTerminalName;
                    _terminalAliases["T0"] = ExportModeTerminalName;
                    _terminalAliases["T1"] = ExportedSpectrumTerminalName;
                    _terminalAliases["R0"] = AmplitudeTerminalName;
                    _terminalAliases["R1"] = FrequencyTerminalName;
                    _terminalAliases["R2"] = PhaseTerminalName;
                    _terminalAliases["L4"] = ErrorInTerminalName;
                    _terminalAliases["T2"] = ExportedSignalTerminalName;
                    _terminalAliases["R4"] = ErrorOutTerminalName;
                } 
                // The same mutable dictionary is shared by every caller, so a change made through
                // it affects all later lookups.
                return _terminalAliases; 
            } 
        }
        /// <summary> Signal terminal name. </summary> 
        public const string SignalTerminalName = "signal";
        /// <summary> Threshold terminal name. </summary> 
        public const string ThresholdTerminalName = "threshold";
        /// <summary> Maximum number of tones terminal name. </summary> 
        public const string MaxNumberOfTonesTerminalName = "max number of tones";
        /// <summary> Sorting terminal name. </summary> 
        public const string SortingTerminalName = "sorting";
        /// <summary> Export mode terminal name. </summary> 
        public const string ExportModeTerminalName = "export mode";
        /// <summary> Exported Spectrum terminal name. </summary> 
        public const string ExportedSpectrumTerminalName = "exported spectrum";
        /// <summary> Amplitude terminal name. </summary> 
        public const string AmplitudeTerminalName = "amplitude";
        /// <summary> Frequency terminal name. </summary> 
        public const string FrequencyTerminalName = "frequency";
        /// <summary> Phase terminal name. </summary> 
        public const string PhaseTerminalName = "phase";
        /// <summary> Error in terminal name. </summary> 
        public const string ErrorInTerminalName = "error in";
        /// <summary> Exported Signal terminal name. </summary> 
        public const string ExportedSignalTerminalName = "exported signal";
        /// <summary> Error out terminal name. </summary> 
        public const string ErrorOutTerminalName = "error out";
    }
}
