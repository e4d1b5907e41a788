using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;
using Direction = NationalInstruments.SourceModel.Direction;
using Terminal = NationalInstruments.SourceModel.Terminal;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// The FFT Spectrum (Mag-Phase) SS SS.gvi node Edit Time model.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:FFT Spectrum Mag-Phase Single-Shot")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class FFTSpectrumMagPhaseSingleShotSingleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// This element name keys both XmlElementName and the parser factory attribute, so changing
        /// it breaks loading of saved diagrams that hold this node.
        /// </summary>
        internal const string ElementName = "FFTSpectrumMagPhaseSingleShotSingleChannel";
        /// <summary>
        /// All three classes share the same overload export name, so this identifier, the target
        /// and the terminal types are what set this single-waveform overload apart from the others.
        /// </summary>
        internal static readonly string FunctionIdentifier = "NI:Analysis:Measurement:FFT Spectrum (Mag-Phase) (Single Shot) (Wfm DBL).gvi".NotLocalized();

        #region Alias Names

        /// <summary>
        /// Alias name for Signal terminal.
        /// </summary>
        public const string SignalTerminalName = "signal";
        /// <summary>
        /// Alias name for View terminal.
        /// </summary>
        public const string ViewTerminalName = "view";
        /// <summary>
        /// Alias name for ErrorIn terminal.
        /// </summary>
        public const string ErrorInTerminalName = "error in";
        /// <summary>
        /// Alias name for WindowType terminal.
        /// </summary>
        public const string WindowTypeTerminalName = "window type";
        /// <summary>
        /// Alias name for WindowParameter terminal.
        /// </summary>
        public const string WindowParameterTerminalName = "window parameter";
        /// <summary>
        /// Alias name for Magnitude terminal.
        /// </summary>
        public const string MagnitudeTerminalName = "magnitude";
        /// <summary>
        /// Alias name for Phase terminal.
        /// </summary>
        public const string PhaseTerminalName = "phase";
        /// <summary>
        /// Alias name for ErrorOut terminal.
        /// </summary>
        public const string ErrorOutTerminalName = "error out";
        #endregion Alias Names

        /// <inheritdoc/>
        public FFTSpectrumMagPhaseSingleShotSingleChannelNode()
        {
            // Parsed from the "::" form of FunctionIdentifier; the two strings must name the same
            // function.
            Target = QualifiedName.Parse("NI::Analysis::Measurement::FFT Spectrum (Mag-Phase) (Single Shot) (Wfm DBL).gvi".NotLocalized());
        }

        /// <inheritdoc/>
        public override XName XmlElementName { get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); } }

        /// <summary>
        /// Factory method for parsing the node.
        /// </summary>
        /// <param name="elementCreateInfo">The element's create info.</param>
        /// <returns>The instance of <see cref="FFTSpectrumMagPhaseSingleShotSingleChannelNode"/></returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static FFTSpectrumMagPhaseSingleShotSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Init is called on the fresh node before the parser adds stored children, so the
            // defaults are in place when AddParsedComponent replaces them.
            FFTSpectrumMagPhaseSingleShotSingleChannelNode node = new FFTSpectrumMagPhaseSingleShotSingleChannelNode();
            node.Init(elementCreateInfo);
            return node;
        }

        /// <inheritdoc/>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            // The single analog waveform is the one required input (ParamNoDefault); every other
            // terminal falls back to its type's default.
            NodeTerminal terminal0 = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "L0", new SMPoint(0, Constants.Five));
            terminal0.Usage = TerminalUsage.Required;
            AddComponent(terminal0);

            NodeTerminal terminal2 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.MeasurementView, "L2", new SMPoint(0, Constants.Twenty + Constants.Five));
            terminal2.Usage = TerminalUsage.Optional;
            AddComponent(terminal2);

            NodeTerminal terminal4 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, Constants.Forty + Constants.Five));
            terminal4.Usage = TerminalUsage.Optional;
            AddComponent(terminal4);

            // Top-edge window inputs: T1 at x 25 and T2 at x 35, both at y 0.
            NodeTerminal terminal6 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.WindowType, "T1", new SMPoint(Constants.Twenty + Constants.Five, 0));
            terminal6.Usage = TerminalUsage.Optional;
            AddComponent(terminal6);

            NodeTerminal terminalT3 = new NodeTerminal(Direction.Input, PFTypes.Double, "T2", new SMPoint(Constants.Thirty + Constants.Five, 0));
            terminalT3.Usage = TerminalUsage.Optional;
            AddComponent(terminalT3);

            // This overload puts out a single magnitude and phase spectrum, while the array and 2D
            // overloads put out arrays of spectra.
            NodeTerminal terminal8 = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.MagnitudeSpectrum, "R0", new SMPoint(Constants.Forty + Constants.Ten, Constants.Five));
            terminal8.Usage = TerminalUsage.Optional;
            AddComponent(terminal8);

            NodeTerminal terminal10 = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.PhaseSpectrum, "R1", new SMPoint(Constants.Forty + Constants.Ten, Constants.Fifteen));
            terminal10.Usage = TerminalUsage.Optional;
            AddComponent(terminal10);

            // Error out is at y 45, level with error in, so the error wire runs straight across
            // the node.
            NodeTerminal terminal14 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(Constants.Forty + Constants.Ten, Constants.Forty + Constants.Five));
            terminal14.Usage = TerminalUsage.Optional;
            AddComponent(terminal14);

            // Layout this method call's signature here. You want this done once the child components have been fully initialized. You need signature layout to be done,
            // as this triggers control creation, which then triggers UI value creation.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// Replaces the empty terminal with its parsed counterpart when an element belonging to this container element has been parsed from the XML.
        /// </summary>
        /// <param name="component"></param>
        protected override void AddParsedComponent(Element component)
        {
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Identifiers such as "L0" are what link a saved terminal to its default
                // counterpart here.
                Terminal currentTerminalToReplace = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);

                // When nothing matches, the parsed terminal is simply added in addition to the
                // defaults.
                if (currentTerminalToReplace != null)
                {
                    // Removal has to come before the base add; otherwise the node briefly holds
                    // two terminals with the same identifier.
                    RemoveComponent(currentTerminalToReplace);
                }
            }

            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Builds DFIR node.
        /// </summary>
        /// <param name="terminalInfo"></param>
        /// <param name="helper"></param>
        /// <returns>A <see cref="Node"/> that is equivalent to the source model and will generate code.</returns>
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The same-named compilation class is fully qualified because it would otherwise clash
            // with this source-model class; the helper is not passed on.
            return new global::NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.FFTSpectrumMagPhaseSingleShotSingleChannelNode(this, null, terminalInfo);
        }

        private static IDictionary<string, string> _terminalAliases;

        /// <inheritdoc/>
        public static new IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Built once per type and then reused; the null check has no lock, so this is not
                // guarded against two threads building it at the same time.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // The keys must match the identifiers given in Init; this overload has no B0,
                    // so it has no dt entry.
                    _terminalAliases["L0"] = SignalTerminalName;
                    _terminalAliases["L2"] = ViewTerminalName;
                    _terminalAliases["L4"] = ErrorInTerminalName;
                    _terminalAliases["T1"] = WindowTypeTerminalName;
                    _terminalAliases["T2"] = WindowParameterTerminalName;
                    _terminalAliases["R0"] = MagnitudeTerminalName;
                    _terminalAliases["R1"] = PhaseTerminalName;
                    _terminalAliases["R4"] = ErrorOutTerminalName;
                }

                return _terminalAliases;
            }
        }
    }
}
