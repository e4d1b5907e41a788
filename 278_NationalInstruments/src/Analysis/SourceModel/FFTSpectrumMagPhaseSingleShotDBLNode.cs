namespace NationalInstruments.Analysis.SourceModel
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq;
    using System.Xml.Linq;
    using NationalInstruments;
    using NationalInstruments.Core;
    using NationalInstruments.DataTypes;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;
    using NationalInstruments.Compiler;
    using NationalInstruments.Dfir;
    using NationalInstruments.Dfir.Plugin;
    using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
    using NationalInstruments.Restricted.Analysis.SourceModel;
    using Direction = NationalInstruments.SourceModel.Direction;
    using Terminal = NationalInstruments.SourceModel.Terminal;
    using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
    using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
    using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;

    /// <summary>
    /// Represents the "FFTSpectrumMagPhaseSingleShotDBL" method.
    /// </summary>
    /// <remarks>
    /// <p><em>SourceModel for the Measurement Function FFT Spectrum (Mag-Phase) (Single Shot) (Scalar DBL).gvi that is callable by other VIs.</em><br/>
    /// <strong>Summary</strong>
    /// <br/>Finds the single-sided spectrum for a real-valued 1D array DBL. </p>
    /// <br/>
    /// <p>The number of unique frequency bins in the spectrum is equal to <i>N</i> / 2 + 1, where
    /// <i>N</i> is the number of waveform samples used to compute the spectrum.</p>
    /// <br/>
    /// <p><b>sample length</b> specifies the number of samples to use in computing the FFT spectrum.</p>
    /// <br/>
    /// <p>If the number of samples in <b>signal</b> does not match <b>sample length</b>, the array is zero-padded 
    /// to the desired length set by <b>sample length</b>. If <i>M</i> &lt; <b>sample length</b>, the input array
    /// <code>X</code> is padded with <b>sample length</b> &minus; <i>M</i> leading zeros.</p>
    /// </remarks>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:FFT Spectrum Mag-Phase Single-Shot")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class FFTSpectrumMagPhaseSingleShotDBLNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// This string uses single colons, while the Target set in the constructor parses a
        /// double-colon form of the same path; keep the two in step.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Measurement:FFT Spectrum (Mag-Phase) (Single Shot) (Scalar DBL).gvi");
        /// <summary>
        /// Saved documents are matched to this class by this element name, so renaming it stops
        /// older documents from loading into this node.
        /// </summary>
        internal const string ElementName = "FFTSpectrumMagPhaseSingleShotDBL";

        /// <summary>
        /// Initializes a new instance of the FFTSpectrumMagPhaseSingleShotDBLNode class.
        /// </summary>
        public FFTSpectrumMagPhaseSingleShotDBLNode()
        {
            // The qualified name selects the scalar DBL single-shot spectrum function this node
            // calls.
            this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Measurement::FFT Spectrum (Mag-Phase) (Single Shot) (Scalar DBL).gvi"));
        }

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// Creates an instance of the FFTSpectrumMagPhaseSingleShotDBLNode class.
        /// This method is used by the VI^2 parser to create a new node when a &lt;FFTSpectrumMagPhaseSingleShotDBL&gt; element is found.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static FFTSpectrumMagPhaseSingleShotDBLNode Create(IElementCreateInfo elementCreateInfo)
        {
            // The parser creates the node through this factory because terminals are only added in
            // Init.
            FFTSpectrumMagPhaseSingleShotDBLNode instance = new FFTSpectrumMagPhaseSingleShotDBLNode();
            instance.Init(elementCreateInfo);
            return instance;
        }

        /// <inheritdoc />
        /// <remarks>
        /// When the node is initialized by a .gvi and by the samples, the information of the terminals
        /// are theoretically unknown. We need to explicitly add the terminals.
        /// </remarks>
        /// <param name="elementCreateInfo">Object which contains information needed to initialize new object.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base initialization runs first so the node is set up before the terminal components
            // are attached.
            base.Init(elementCreateInfo);
            // Terminals are built on every Init; AddParsedComponent later replaces any whose
            // identifier also appears in the saved document.
            this.AddTerminals();
        }

        private void AddTerminals()
        {       
            // The signal input is a scalar Double, not an array, matching the Scalar DBL function;
            // it is the only terminal marked Optional.
            NodeTerminal signalIn = new NodeTerminal(Direction.Input, PFTypes.Double, "L0", new SMPoint(0f, 5f)) { Usage = TerminalUsage.Optional };   
            this.AddComponent(signalIn);
            NodeTerminal sampleLengthIn = new NodeTerminal(Direction.Input, PFTypes.Int32, "L1", new SMPoint(0f, 15f)) { Usage = TerminalUsage.Optional };   
            this.AddComponent(sampleLengthIn);
            NodeTerminal viewIn = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.MeasurementView, "L2", new SMPoint(0f, 25f)) { Usage = TerminalUsage.Optional };   
            this.AddComponent(viewIn);
            NodeTerminal errorIn = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0f, 45f)) { Usage = TerminalUsage.Optional };   
            this.AddComponent(errorIn);
            // Despite the Out suffix in their names, reset here, window type at T1 and dt at B0
            // are all Incoming terminals.
            NodeTerminal resetOut = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15f, 0f)) { Usage = TerminalUsage.Optional };   
            this.AddComponent(resetOut);
            NodeTerminal windowTypeOut = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.WindowType, "T1", new SMPoint(25f, 0f)) { Usage = TerminalUsage.Optional };   
            this.AddComponent(windowTypeOut);
            NodeTerminal magnitudeOut = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.MagnitudeSpectrum, "R0", new SMPoint(50f, 5f)) { Usage = TerminalUsage.Optional };   
            this.AddComponent(magnitudeOut);
            NodeTerminal phaseOut = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.PhaseSpectrum, "R1", new SMPoint(50f, 15f)) { Usage = TerminalUsage.Optional };   
            this.AddComponent(phaseOut);
            // There is no L3 identifier in this node; error in stays at L4 so the error terminals
            // share the row at 45 with the other nodes.
            NodeTerminal errorOut = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50f, 45f)) { Usage = TerminalUsage.Optional };   
            this.AddComponent(errorOut);
            // B0 is placed on the bottom edge at 15,50, below the left and right terminal columns.
            NodeTerminal dtOut = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15f, 50f)) { Usage = TerminalUsage.Optional };   
            this.AddComponent(dtOut);
            
            // Layout runs once, after all terminals exist, so positions are computed from the
            // complete signature.
            this.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }
        
        /// <inheritdoc />
        protected override void AddParsedComponent(Element component)
        {
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // A saved terminal replaces the template terminal with the same identifier, so no
                // identifier appears twice on the node.
                Terminal terminalFromTemplate = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (terminalFromTemplate != null)
                {
                    this.RemoveComponent(terminalFromTemplate);
                }
            }
            base.AddParsedComponent(component);
        }
        
#region Compilation
        /// <inheritdoc/>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The compiler node is given this source node and the terminal info; the helper
            // argument is not used.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.FFTSpectrumMagPhaseSingleShotDBLNode(this, null, terminalInfo);
        }
        
#endregion // Compilation
        
#region TerminalAliases
        /// <summary>
        /// Terminal aliases for function inputs and outputs.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The table is filled lazily; the null check is not synchronized, so concurrent
                // first reads may each build a table.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L1"] = "sample length";
                    _terminalAliases["L2"] = "view";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["T0"] = "reset";
                    _terminalAliases["T1"] = "window type";
                    _terminalAliases["R0"] = "magnitude";
                    _terminalAliases["R1"] = "phase";
                    _terminalAliases["R4"] = "error out";
                    // B0 completes the set of ten identifiers created in AddTerminals; each one
                    // needs an entry here to have a readable name.
                    _terminalAliases["B0"] = "dt";
                }

                return _terminalAliases;
            }
        }
        
        private static IDictionary<string, string> _terminalAliases;
#endregion
    }
}
