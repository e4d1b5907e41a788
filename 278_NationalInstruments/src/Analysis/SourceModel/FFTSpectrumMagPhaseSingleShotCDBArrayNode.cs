/*
 * Models a diagram node for the FFT magnitude-phase single-shot function whose signal input is a
 * 1D complex double array. The constructor sets the call target, and Create follows it with Init,
 * which attaches nine typed terminals and then lays out the call. On load, AddParsedComponent
 * drops any default terminal whose identifier matches a parsed terminal before adding the parsed
 * one, keeping identifiers unique. BuildDfirNode returns the matching compilation node, and
 * GetTerminalAliases builds and caches a map from terminal identifiers to readable labels.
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
    /// Shares its overload key with the 2D DBL and 1D DBL classes; here the signal terminal takes
    /// complex values.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:FFT Spectrum Mag-Phase Single-Shot")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class FFTSpectrumMagPhaseSingleShotCDBArrayNode : NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Has to match the literal in the XmlParserFactoryMethod attribute on Create, since
        /// XmlElementName writes this name and parsing selects Create by the attribute's name.
        /// </summary>
        internal const string ElementName = "FFTSpectrumMagPhaseSingleShotCDBArray";
        /// <summary>
        /// Same function as the Target path, written with single colons and kept as a string
        /// instead of a QualifiedName.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Measurement:FFT Spectrum (Mag-Phase) (Single Shot) (1D CDB).gvi");
        /// <summary>
        /// Lazily set by GetTerminalAliases and shared by all instances of this class, because it
        /// is static.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        public FFTSpectrumMagPhaseSingleShotCDBArrayNode()
        {
            // Every construction, including the one in Create, sets this target, so loaded and new
            // nodes call the same function.
            this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Measurement::FFT Spectrum (Mag-Phase) (Single Shot) (1D CDB).gvi"));
        }

        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        [XmlParserFactoryMethod("FFTSpectrumMagPhaseSingleShotCDBArray", "http://www.ni.com/LabVIEW.VI")]
        public static FFTSpectrumMagPhaseSingleShotCDBArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Construction alone gives a node with a target but no terminals; Init supplies them.
            FFTSpectrumMagPhaseSingleShotCDBArrayNode node = new FFTSpectrumMagPhaseSingleShotCDBArrayNode();
            node.Init(elementCreateInfo);
            return node;
        }

        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base initialization comes first, and the terminals are added after it.
            base.Init(elementCreateInfo);

            // The complex 1D input is the only Normal-usage terminal; all eight others are
            // Optional. Inputs are at x=0, T1 and T2 at y=0, outputs at x=50, and B0 at y=50.
            NodeTerminal l0Terminal = new NodeTerminal(Direction.Input, PFTypes.ComplexDoubleArray1D, "L0", new SMPoint(0f, 5f));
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

            // With a 1D input, the outputs use the single-spectrum types rather than the
            // array-of-spectrum types.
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

            // A single layout pass, run after the ninth terminal is added, so it covers every
            // terminal.
            this.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        protected override void AddParsedComponent(Element component)
        {
            // A null cast result means the component is not a terminal, and it is handed to the
            // base unchanged.
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Example: a parsed R1 matches the R1 that Init added, so that default is removed
                // and only the parsed R1 remains once the base adds it. Only the first match is
                // removed, and an unmatched identifier is simply added.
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
            // Wraps this node and the terminal info in the compilation class of the same name,
            // passing null as the second argument.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.FFTSpectrumMagPhaseSingleShotCDBArrayNode(this, null, terminalInfo);
        }

        #endregion Compilation

        #region Terminal Aliases

        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The map is filled once; after that every read returns the same mutable
                // dictionary, so edits made by one caller persist for all.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Each key matches an identifier passed to a NodeTerminal constructor in Init;
                    // a new terminal needs an entry here to get an alias.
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
