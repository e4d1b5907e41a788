/*
 * Models an edit-time diagram node for a single-shot magnitude-phase FFT spectrum whose signal is
 * a two-dimensional array of complex doubles, and hands it to the compiler. Create constructs the
 * node and calls Init, which adds nine terminals and then lays out the call signature. When saved
 * terminals are parsed from XML, AddParsedComponent drops the default terminal with the same
 * identifier so each identifier appears once. BuildDfirNode turns the model into a compilation
 * node of the same class name. GetTerminalAliases maps each terminal identifier to its display
 * name through a lazily built dictionary shared by all instances.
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
    /// Edit Time model for FFT Spectrum (Mag-Phase) (Single Shot) (2D CDB).
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:FFT Spectrum Mag-Phase Single-Shot")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class FFTSpectrumMagPhaseSingleShot2DCDBArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// The same name feeds both XmlElementName and the XmlParserFactoryMethod attribute on
        /// Create, so the element written for this node and the element that routes parsing to
        /// Create stay one and the same.
        /// </summary>
        internal const string ElementName = "FFTSpectrumMagPhaseSingleShot2DCDBArray";
        /// <summary>
        /// This identifier uses single colons, while the constructor parses a double-colon path for
        /// Target; the two strings are kept separately and must be edited together if the function
        /// moves.
        /// </summary>
        internal static readonly string FunctionIdentifier = "NI:Analysis:Measurement:FFT Spectrum (Mag-Phase) (Single Shot) (2D CDB).gvi".NotLocalized();

        /// <inheritdoc/>
        public FFTSpectrumMagPhaseSingleShot2DCDBArrayNode()
        {
            // Target is set in the constructor, before Init runs, so a node made by Create already
            // has its target function when terminals are added and the signature is laid out.
            Target = QualifiedName.Parse("NI::Analysis::Measurement::FFT Spectrum (Mag-Phase) (Single Shot) (2D CDB).gvi".NotLocalized());
        }

        /// <inheritdoc/>
        public override XName XmlElementName { get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); } }

        /// <summary>
        /// Factory method for parsing the node.
        /// </summary>
        /// <param name="elementCreateInfo">The element's create info.</param>
        /// <returns></returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static FFTSpectrumMagPhaseSingleShot2DCDBArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            FFTSpectrumMagPhaseSingleShot2DCDBArrayNode node = new FFTSpectrumMagPhaseSingleShot2DCDBArrayNode();
            // Init has to run here; it adds the default terminals that parsed terminals later
            // replace in AddParsedComponent.
            node.Init(elementCreateInfo);
            return node;
        }

        /// <inheritdoc/>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);

            // The signal input L0 is the only Required terminal; every other terminal in this node
            // is Optional. Its two-dimensional complex double array type is what sets this
            // overload apart from the waveform overloads that share the same overload information.
            NodeTerminal terminal0 = new NodeTerminal(Direction.Input, PFTypes.ComplexDouble.MakeArray(2), "L0", new SMPoint(0, Constants.Five));
            terminal0.Usage = TerminalUsage.Required;
            AddComponent(terminal0);

            // Left-edge inputs share an x of 0 and step down in y (Five, then Twenty + Five, then
            // Forty + Five); the top-edge inputs T1 and T2 use a y of 0 instead.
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

            // Outputs sit on the right edge at an x of Forty + Ten; R0 and R1 carry arrays of
            // magnitude and phase spectra rather than single spectra.
            NodeTerminal terminal8 = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ArrayOfMagnitudeSpectrum, "R0", new SMPoint(Constants.Forty + Constants.Ten, Constants.Five));
            terminal8.Usage = TerminalUsage.Optional;
            AddComponent(terminal8);

            NodeTerminal terminal10 = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ArrayOfPhaseSpectrum, "R1", new SMPoint(Constants.Forty + Constants.Ten, Constants.Fifteen));
            terminal10.Usage = TerminalUsage.Optional;
            AddComponent(terminal10);

            NodeTerminal terminal14 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(Constants.Forty + Constants.Ten, Constants.Forty + Constants.Five));
            terminal14.Usage = TerminalUsage.Optional;
            AddComponent(terminal14);

            // B0, aliased "dt", is a Double on the bottom edge at a y of Five * Ten; the
            // multiple-channel waveform overload has no such terminal.
            NodeTerminal terminal16 = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(Constants.Fifteen, Constants.Five * Constants.Ten));
            terminal16.Usage = TerminalUsage.Optional;
            AddComponent(terminal16);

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
            // Components that are not NodeTerminals skip the replacement and go straight to the
            // base class.
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Matching is by TerminalIdentifier, so a parsed "L2" finds the "L2" terminal that
                // Init created; only the first match is removed.
                Terminal currentTerminalToReplace = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);

                // A parsed terminal whose identifier Init never created finds no match, so nothing
                // is removed and it is simply added alongside the defaults.
                if (currentTerminalToReplace != null)
                {
                    RemoveComponent(currentTerminalToReplace);
                }
            }

            // Removal comes before the base add, so the node never holds two terminals with the
            // same identifier.
            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Builds DFIR node.
        /// </summary>
        /// <param name="terminalInfo"></param>
        /// <param name="helper"></param>
        /// <returns></returns>
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Passes this source model and terminalInfo to the compilation node of the same class
            // name, with null as the middle argument.
            return new global::NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.FFTSpectrumMagPhaseSingleShot2DCDBArrayNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Static, so one dictionary serves every instance of this class; it stays null until
        /// GetTerminalAliases is first read.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        /// <inheritdoc/>
        public static new IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The dictionary is built once, on first access; later reads return that same
                // dictionary object.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Keys are the nine identifiers given to the terminals in Init, and values are
                    // the names shown for them.
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L2"] = "view";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["T1"] = "window type";
                    _terminalAliases["T2"] = "window parameter";
                    _terminalAliases["R0"] = "magnitude";
                    _terminalAliases["R1"] = "phase";
                    _terminalAliases["R4"] = "error out";
                    _terminalAliases["B0"] = "dt";
                }

                return _terminalAliases;
            }
        }
    }
}
