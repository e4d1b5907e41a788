/*
 * Models a diagram node for the FFT magnitude-phase single-shot function whose signal input is a
 * 2D double array. Create constructs the node, which sets its call target, then calls Init to add
 * nine typed terminals and lay out the call. When a saved node is read back, AddParsedComponent
 * replaces each default terminal with the parsed one that has the same identifier, so no
 * identifier is left twice. BuildDfirNode hands the node to the compilation class of the same
 * name, and GetTerminalAliases lazily builds a shared map from terminal identifiers to readable
 * labels.
 */
namespace NationalInstruments.Analysis.SourceModel
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq;
    using System.Xml.Linq;
    using NationalInstruments;
    using NationalInstruments.Compiler;
    using NationalInstruments.Core;
    using NationalInstruments.DataTypes;
    using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;
    using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;

    /// <summary>
    /// The 1D DBL and 1D CDB classes below carry the same overload key, so the three register as
    /// overloads of one function that differ in the signal terminal type and the spectrum output
    /// types.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:FFT Spectrum Mag-Phase Single-Shot")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class FFTSpectrumMagPhaseSingleShot2DDBLArrayNode : NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Must stay equal to the name in the XmlParserFactoryMethod attribute on Create, because
        /// XmlElementName writes this name and the parser uses the attribute's name to find Create;
        /// changing one without the other breaks the round trip from saving to parsing.
        /// </summary>
        internal const string ElementName = "FFTSpectrumMagPhaseSingleShot2DDBLArray";
        /// <summary>
        /// Names the same function as Target in the constructor, but as a plain string with single
        /// colons rather than a parsed QualifiedName.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Measurement:FFT Spectrum (Mag-Phase) (Single Shot) (2D DBL).gvi");
        /// <summary>
        /// Filled by GetTerminalAliases on first read; being static, one map is shared by every
        /// instance of this class.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        public FFTSpectrumMagPhaseSingleShot2DDBLArrayNode()
        {
            // Runs on every construction, including the one inside Create, so parsed nodes and
            // newly placed nodes target the same function.
            this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Measurement::FFT Spectrum (Mag-Phase) (Single Shot) (2D DBL).gvi"));
        }

        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        [XmlParserFactoryMethod("FFTSpectrumMagPhaseSingleShot2DDBLArray", "http://www.ni.com/LabVIEW.VI")]
        public static FFTSpectrumMagPhaseSingleShot2DDBLArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Init must follow construction, since the constructor only sets Target and leaves the
            // node with no terminals.
            FFTSpectrumMagPhaseSingleShot2DDBLArrayNode node = new FFTSpectrumMagPhaseSingleShot2DDBLArrayNode();
            node.Init(elementCreateInfo);
            return node;
        }

        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // The base setup runs before any terminal is attached.
            base.Init(elementCreateInfo);

            // L0 is the only terminal with Normal usage; the other eight are Optional. Inputs sit
            // at x=0 (y 5, 25, 45), T1 and T2 along y=0, outputs at x=50 and B0 at y=50.
            NodeTerminal l0Terminal = new NodeTerminal(Direction.Input, PFTypes.DoubleArray2D, "L0", new SMPoint(0f, 5f));
            l0Terminal.Usage = TerminalUsage.Normal;
            this.AddComponent(l0Terminal);

            NodeTerminal l2Terminal = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.MeasurementView, "L2", new SMPoint(0f, 25f));
            l2Terminal.Usage = TerminalUsage.Optional;
            this.AddComponent(l2Terminal);

            NodeTerminal l4Terminal = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0f, 45f));
            l4Terminal.Usage = TerminalUsage.Optional;
            this.AddComponent(l4Terminal);

            NodeTerminal t1Terminal = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.WindowType, "T1", new SMPoint(25f, 0f));
            t1Terminal.Usage = TerminalUsage.Optional;
            this.AddComponent(t1Terminal);

            NodeTerminal t2Terminal = new NodeTerminal(Direction.Input, PFTypes.Double, "T2", new SMPoint(35f, 0f));
            t2Terminal.Usage = TerminalUsage.Optional;
            this.AddComponent(t2Terminal);

            // Unlike the 1D variants, the two spectrum outputs use the array-of-spectrum types to
            // pair with the 2D input.
            NodeTerminal r0Terminal = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ArrayOfMagnitudeSpectrum, "R0", new SMPoint(50f, 5f));
            r0Terminal.Usage = TerminalUsage.Optional;
            this.AddComponent(r0Terminal);

            NodeTerminal r1Terminal = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ArrayOfPhaseSpectrum, "R1", new SMPoint(50f, 15f));
            r1Terminal.Usage = TerminalUsage.Optional;
            this.AddComponent(r1Terminal);

            NodeTerminal r4Terminal = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50f, 45f));
            r4Terminal.Usage = TerminalUsage.Optional;
            this.AddComponent(r4Terminal);

            NodeTerminal b0Terminal = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15f, 50f));
            b0Terminal.Usage = TerminalUsage.Optional;
            this.AddComponent(b0Terminal);

            // Lays out once, after all nine terminals exist, with Initialization as the reason.
            this.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        protected override void AddParsedComponent(Element component)
        {
            // Components that are not terminals skip the duplicate check and go straight to the
            // base.
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Example: Init already added L2, so a parsed L2 finds it here, the default is
                // removed, and the base then adds the parsed one, leaving a single L2. A parsed
                // identifier with no default match is just added.
                Terminal existingTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (existingTerminal != null)
                {
                    this.RemoveComponent(existingTerminal);
                }
            }

            base.AddParsedComponent(component);
        }

        #region Compilation
        public NationalInstruments.Dfir.Node BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Passes this source node and the terminal info to the compilation-side class of the
            // same name, with null as the second argument.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.FFTSpectrumMagPhaseSingleShot2DDBLArrayNode(this, null, terminalInfo);
        }

        #endregion Compilation

        #region Terminal Aliases

        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Built only on the first read; later reads return the same dictionary object, so
                // a change one caller makes to it is seen by every later caller.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Keys are the identifiers given to the NodeTerminal constructors in Init; a
                    // terminal added there without an entry here gets no alias.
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

        #endregion
    }
}
