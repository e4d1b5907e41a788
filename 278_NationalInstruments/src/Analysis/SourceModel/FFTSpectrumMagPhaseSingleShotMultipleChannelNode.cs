/*
 * Models an edit-time diagram node for a single-shot magnitude-phase FFT spectrum whose signal is
 * a one-dimensional array of double analog waveforms, and hands it to the compiler. Create
 * constructs the node and calls Init, which adds eight terminals before laying out the call
 * signature. AddParsedComponent lets terminals read from XML replace the defaults that share their
 * identifier. BuildDfirNode produces the matching compilation node, and GetTerminalAliases lazily
 * builds one static map from terminal identifiers to display names.
 */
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
    /// Edit Time model for FFT Spectrum (Mag-Phase) (Single Shot) (Wfms DBL).
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:FFT Spectrum Mag-Phase Single-Shot")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class FFTSpectrumMagPhaseSingleShotMultipleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Used by both XmlElementName and the parser attribute on Create, so saving and parsing
        /// this node go through one element name.
        /// </summary>
        internal const string ElementName = "FFTSpectrumMagPhaseSingleShotMultipleChannel";
        /// <summary>
        /// Single-colon form of the function path; the constructor separately parses a double-colon
        /// form into Target, so both need the same edit if the path changes.
        /// </summary>
        internal static readonly string FunctionIdentifier = "NI:Analysis:Measurement:FFT Spectrum (Mag-Phase) (Single Shot) (Wfms DBL).gvi".NotLocalized();

        /// <inheritdoc/>
        public FFTSpectrumMagPhaseSingleShotMultipleChannelNode()
        {
            // Setting Target in the constructor means it is already in place when Create calls
            // Init and the signature is laid out.
            Target = QualifiedName.Parse("NI::Analysis::Measurement::FFT Spectrum (Mag-Phase) (Single Shot) (Wfms DBL).gvi".NotLocalized());
        }

        /// <inheritdoc/>
        public override XName XmlElementName { get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); } }

        /// <summary>
        /// Factory method for parsing the node.
        /// </summary>
        /// <param name="elementCreateInfo">The element's create info.</param>
        /// <returns>The instance of <see cref="FFTSpectrumMagPhaseSingleShotMultipleChannelNode"/></returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static FFTSpectrumMagPhaseSingleShotMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            FFTSpectrumMagPhaseSingleShotMultipleChannelNode node = new FFTSpectrumMagPhaseSingleShotMultipleChannelNode();
            // Init adds the default terminals; without this call there would be nothing for parsed
            // terminals to replace.
            node.Init(elementCreateInfo);
            return node;
        }

        /// <inheritdoc/>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);

            // L0 is the single Required terminal and takes a one-dimensional array of double
            // analog waveforms, one per channel; all other terminals are Optional.
            NodeTerminal terminal0 = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveformArray1D, "L0", new SMPoint(0, Constants.Five));
            terminal0.Usage = TerminalUsage.Required;
            AddComponent(terminal0);

            // Inputs on the left edge keep an x of 0 and move down through Five, Twenty + Five and
            // Forty + Five, while T1 and T2 sit on the top edge at a y of 0.
            NodeTerminal terminal2 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.MeasurementView, "L2", new SMPoint(0, Constants.Twenty + Constants.Five));
            terminal2.Usage = TerminalUsage.Optional;
            AddComponent(terminal2);

            NodeTerminal terminal4 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, Constants.Forty + Constants.Five));
            terminal4.Usage = TerminalUsage.Optional;
            AddComponent(terminal4);

            NodeTerminal terminal6 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.WindowType, "T1", new SMPoint(Constants.Twenty + Constants.Five, 0));
            terminal6.Usage = TerminalUsage.Optional;
            AddComponent(terminal6);

            NodeTerminal terminalT3 = new NodeTerminal(Direction.Input, PFTypes.Double, "T2", new SMPoint(Constants.Thirty + Constants.Five, 0));
            terminalT3.Usage = TerminalUsage.Optional;
            AddComponent(terminalT3);

            // Outputs line up on the right edge at an x of Forty + Ten; magnitude and phase come
            // out as arrays of spectra, and unlike the two-dimensional overload there is no
            // bottom-edge "dt" input after them.
            NodeTerminal terminal8 = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ArrayOfMagnitudeSpectrum, "R0", new SMPoint(Constants.Forty + Constants.Ten, Constants.Five));
            terminal8.Usage = TerminalUsage.Optional;
            AddComponent(terminal8);

            NodeTerminal terminal10 = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ArrayOfPhaseSpectrum, "R1", new SMPoint(Constants.Forty + Constants.Ten, Constants.Fifteen));
            terminal10.Usage = TerminalUsage.Optional;
            AddComponent(terminal10);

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
            // Only NodeTerminals go through the replacement; any other component is passed to the
            // base class unchanged.
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // The parsed terminal is matched to a default by TerminalIdentifier, so a parsed
                // "R1" displaces the "R1" created in Init; at most one terminal is removed.
                Terminal currentTerminalToReplace = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);

                // No match means the parsed identifier is not among the defaults, so the terminal
                // is added without removing anything.
                if (currentTerminalToReplace != null)
                {
                    RemoveComponent(currentTerminalToReplace);
                }
            }

            // Because removal happens first, the base add never leaves two terminals with the same
            // identifier on the node.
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
            // Builds the compilation node of the same class name from this model and terminalInfo,
            // passing null as its second argument.
            return new global::NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.FFTSpectrumMagPhaseSingleShotMultipleChannelNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Shared by all instances of this class and left null until the first read of
        /// GetTerminalAliases.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        /// <inheritdoc/>
        public static new IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Built only on the first access, then cached; each later call returns that same
                // dictionary object.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Eight entries, one per terminal created in Init, mapping each identifier to
                    // the name shown for that terminal.
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L2"] = "view";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["T1"] = "window type";
                    _terminalAliases["T2"] = "window parameter";
                    _terminalAliases["R0"] = "magnitude";
                    _terminalAliases["R1"] = "phase";
                    _terminalAliases["R4"] = "error out";
                }

                return _terminalAliases;
            }
        }
    }
}
