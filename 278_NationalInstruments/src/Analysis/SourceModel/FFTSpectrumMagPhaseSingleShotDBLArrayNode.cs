/*
 * Models a diagram node for the FFT magnitude-phase single-shot function whose signal input is a
 * 1D double array. Create builds the node, whose constructor sets the target function, then calls
 * Init to attach nine typed terminals and lay them out. When a saved node is parsed,
 * AddParsedComponent removes the default terminal with the incoming terminal's identifier so each
 * identifier stays single. BuildDfirNode yields the compilation node of the same name, and
 * GetTerminalAliases creates on demand a static map from terminal identifiers to readable labels.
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
    /// One of three classes with this overload key; this one takes a real-valued 1D signal and
    /// returns single spectra.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:FFT Spectrum Mag-Phase Single-Shot")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class FFTSpectrumMagPhaseSingleShotDBLArrayNode : NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Keep in sync with the string in the XmlParserFactoryMethod attribute on Create: saving
        /// writes this name through XmlElementName, and parsing finds Create by the attribute's
        /// name.
        /// </summary>
        internal const string ElementName = "FFTSpectrumMagPhaseSingleShotDBLArray";
        /// <summary>
        /// Holds the same function path as the constructor's Target, with single-colon separators
        /// and left as an unparsed string.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Measurement:FFT Spectrum (Mag-Phase) (Single Shot) (1D DBL).gvi");
        /// <summary>
        /// Static cache behind GetTerminalAliases, created on first read and common to all
        /// instances of this class.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        public FFTSpectrumMagPhaseSingleShotDBLArrayNode()
        {
            // Set on every construction, so nodes built by Create during parsing target the same
            // function as newly placed ones.
            this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Measurement::FFT Spectrum (Mag-Phase) (Single Shot) (1D DBL).gvi"));
        }

        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        [XmlParserFactoryMethod("FFTSpectrumMagPhaseSingleShotDBLArray", "http://www.ni.com/LabVIEW.VI")]
        public static FFTSpectrumMagPhaseSingleShotDBLArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Without the following Init call the node would have its target but none of its
            // terminals.
            FFTSpectrumMagPhaseSingleShotDBLArrayNode node = new FFTSpectrumMagPhaseSingleShotDBLArrayNode();
            node.Init(elementCreateInfo);
            return node;
        }

        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Lets the base initialize before this class attaches its terminals.
            base.Init(elementCreateInfo);

            // Only this real 1D signal input has Normal usage, while the remaining eight terminals
            // are Optional. Left inputs use x=0, T1 and T2 use y=0, outputs use x=50, and B0 uses
            // y=50.
            NodeTerminal l0Terminal = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "L0", new SMPoint(0f, 5f));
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

            // Single-spectrum output types, the same as the complex 1D variant and unlike the 2D
            // one.
            NodeTerminal r0Terminal = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.MagnitudeSpectrum, "R0", new SMPoint(50f, 5f));
            r0Terminal.Usage = TerminalUsage.Optional;
            this.AddComponent(r0Terminal);

            NodeTerminal r1Terminal = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.PhaseSpectrum, "R1", new SMPoint(50f, 15f));
            r1Terminal.Usage = TerminalUsage.Optional;
            this.AddComponent(r1Terminal);

            NodeTerminal r4Terminal = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50f, 45f));
            r4Terminal.Usage = TerminalUsage.Optional;
            this.AddComponent(r4Terminal);

            NodeTerminal b0Terminal = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15f, 50f));
            b0Terminal.Usage = TerminalUsage.Optional;
            this.AddComponent(b0Terminal);

            // Lays out after all nine terminals are attached, so none is left out of the layout.
            this.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        protected override void AddParsedComponent(Element component)
        {
            // Anything that is not a NodeTerminal bypasses the duplicate check.
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Example: parsing T2 finds the T2 that Init placed, removes it, and the base adds
                // the parsed T2, so one T2 remains. Only the first match is removed, and an
                // identifier with no match is simply added.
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
            // Builds the compilation node from this source node and the terminal info, with null
            // passed in the middle.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.FFTSpectrumMagPhaseSingleShotDBLArrayNode(this, null, terminalInfo);
        }

        #endregion Compilation

        #region Terminal Aliases

        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Only the first read fills the map; each later read gets the same dictionary
                // object, so any caller's edits are visible to every other caller.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Keys match the identifiers given to the terminals in Init; add an entry here
                    // for any new terminal that needs an alias.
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
