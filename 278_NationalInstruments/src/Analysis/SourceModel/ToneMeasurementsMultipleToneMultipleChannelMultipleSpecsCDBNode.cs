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
    /// Represents the "ToneMeasurementsMultipleToneMultipleChannelMultipleSpecsCDB" method.
    /// </summary>
    /// <remarks>
    /// <p><em>SourceModel for the Multiple Tone Measurements N Chan - N Specs (CDB).gvi that is callable by other VIs.</em><br/>
    /// <strong>Summary</strong>
    /// <br/>Find most significant tones of spectrum based on threshold. How tones are sorted and limited is based on user input.</p>
    /// <br/>
    /// <p>
    /// This VI extracts the number of tones specified in <b>max number of tones</b> from the <b>signal</b> 
    /// spectrum based on the specified <b>threshold</b>. The most significant (sorted on amplitude or 
    /// real power) extracted tones are output through the <b>signal</b> output. Based on the input criterion, 
    /// the most significant extracted tones can be sorted by location or amplitude. The frequency, amplitude, 
    /// and phase of the extracted tones are output and can be used by other measurement VIs for specific 
    /// measurements such as extracting fundamental parameters from a tone. This VI is optimized for harmonic 
    /// cases where the higher order harmonics are images of lower order harmonics.
    /// </p>
    /// 
    /// <p>
    /// In the <b>signal</b> cluster:<br/>
    /// <strong>dt</strong> is the time interval between samples.<br/>
    /// <strong>Y[ ]</strong> is the array of spectrum in 2-sided real or 1-sided complex, depending on the value of <b>spectrum type</b>.<br/>
    /// <strong>df</strong> is the frequency increment of the spectrum for frequency axis.
    /// </p>
    /// 
    /// <p>
    /// <b>threshold</b> specifies what range of the spectrum to consider in determining the tones. If <b>threshold</b> 
    /// is 0 to 100, the entire spectrum will be used. Otherwise only data with amplitude greater than this threshold is 
    /// considered in the tone extraction. Tone sorting method, specified in <b>sorting</b>, can be sorting by 
    /// location or amplitude. <b>max number of tones</b> specifies the maximum number of tones to extract from the input 
    /// spectrum based on the selected <b>sorting</b> method and the <b>threshold</b>.
    /// </p>
    /// 
    /// <p>
    /// <strong>Sorting Method</strong>
    /// </p>
    /// 
    /// <p>
    /// Location - The sort is done from the beginning of the spectrum to the end. Data appearing closer to the beginning of the spectrum bin is being sorted higher. 
    /// This is optimized for harmonic measurements. By virtue of sorting method based on the location all components in the band will be measured and measurements 
    /// are smooth on harmonic images. Where as, if you wanted to sort using amplitude then the sweep in the measurement value will be more volatile. 
    /// </p>
    /// 
    /// <p>
    /// Amplitude - The sort is based on the amplitude of the signal, and is done from the highest amplitude down. 
    /// </p>
    /// 
    /// <p>
    /// <strong>Exported Signal Option</strong><br/>
    /// If export is set to 'Tones', only the extracted tones are output in <b>exported signal</b>. For harmonic measurements, 
    /// the RF test setup would be a pure fundamental tone fed to the input of the DUT. The pollution in the fundamental band
    /// from a swept source comes from the source itself. High quality sources will produce low pollution in the fundamental band.
    /// With external fundamental filtering in the TX chain and amplifier generated harmonics, we use measurement VIs such as the 
    /// FundementalAmplitudeAndPhase or the FundamentalPower VI to obtain the fundamental information from the DUT. Adding the
    /// fundamental in the spectrum as exported out of this VI, will skew the distortion energy in the spectrum.
    /// The consequence is that measurement VIs such as the 
    /// ToneMeasurements, SNR, SNDR, or NPR VI which consider the fundamentals as a part of the exported signal will report measurement
    /// results that are too optimistic.
    /// </p>
    /// 
    /// <p>
    /// Setting it to 'Significant Features' will output the union of tones and features detected in <b>exported signal</b>. 
    /// Since features are relative to background noise, setting this option will catch lower power features such as audio peaks 
    /// and spurs, while still selecting higher power tones. The measurement results for the tones will be the same with both options.
    /// Specifically, ToneMeasurements, SNR, and SNDR results will match in both cases, but NPR results will be different depending on features.
    /// Therefore, 'Significant Features' is optimized for NPR based measurements.
    /// </p>
    /// <p>
    /// Setting export to 'Processed' will return the spectrum after the noise reduction, and before tone or audio peak extraction.
    /// </p>
    /// </remarks>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Multiple Tone Measurements")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class ToneMeasurementsMultipleToneMultipleChannelMultipleSpecsCDBNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// This string uses single colons, while the Target set in the constructor parses a
        /// double-colon form of the same path; keep the two in step if either is renamed.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Measurement:Multiple Tone Measurements N Chan - N Specs (CDB).gvi");
        /// <summary>
        /// Saved documents are matched to this class by this element name, so renaming it stops
        /// older documents from loading into this node.
        /// </summary>
        internal const string ElementName = "ToneMeasurementsMultipleToneMultipleChannelMultipleSpecsCDB";

        /// <summary>
        /// Initializes a new instance of the ToneMeasurementsMultipleToneMultipleChannelMultipleSpecsCDBNode class.
        /// </summary>
        public ToneMeasurementsMultipleToneMultipleChannelMultipleSpecsCDBNode()
        {
            // The qualified name selects the CDB function; it must match the identifier above
            // apart from the separator style, and must not be confused with the non-CDB path.
            this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Measurement::Multiple Tone Measurements N Chan - N Specs (CDB).gvi"));
        }

        /// <inheritdoc />
        public override XName XmlElementName
        {
            // The element name is qualified by the VI namespace, so the same local name under
            // another namespace does not map to this node.
            get { return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// Creates an instance of the ToneMeasurementsMultipleToneMultipleChannelMultipleSpecsCDBNode class.
        /// This method is used by the VI^2 parser to create a new node when a &lt;ToneMeasurementsMultipleToneMultipleChannelMultipleSpecsCDB&gt; element is found.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static ToneMeasurementsMultipleToneMultipleChannelMultipleSpecsCDBNode Create(IElementCreateInfo elementCreateInfo)
        {
            // The parser creates the node through this factory because terminals are only added in
            // Init, not in the constructor.
            ToneMeasurementsMultipleToneMultipleChannelMultipleSpecsCDBNode instance = new ToneMeasurementsMultipleToneMultipleChannelMultipleSpecsCDBNode();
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
            // This node differs from the real-valued variant only in using complex waveform arrays
            // on the signal input and the exported signal output; all other terminals and
            // identifiers are the same.
            NodeTerminal signalIn = new NodeTerminal(Direction.Input, SolvaNia.ComplexDoubleAnalogWaveformArray1D, "L0", new SMPoint(0f, 5f)) { Usage = TerminalUsage.Optional };   
            this.AddComponent(signalIn);
            NodeTerminal thresholdIn = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "L1", new SMPoint(0f, 15f)) { Usage = TerminalUsage.Optional };   
            this.AddComponent(thresholdIn);
            NodeTerminal maxNumberOfIn = new NodeTerminal(Direction.Input, PFTypes.Int32Array1D, "L2", new SMPoint(0f, 25f)) { Usage = TerminalUsage.Optional };   
            this.AddComponent(maxNumberOfIn);
            NodeTerminal sortingIn = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ToneSorting, "L3", new SMPoint(0f, 35f)) { Usage = TerminalUsage.Optional };   
            this.AddComponent(sortingIn);
            // Despite its variable name, this terminal is Incoming and carries the export mode
            // array into the function.
            NodeTerminal exportOut = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ArrayOfExportMode, "T0", new SMPoint(15f, 0f)) { Usage = TerminalUsage.Optional };   
            this.AddComponent(exportOut);
            NodeTerminal spectrumOut = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ArrayOfSpectrum, "T1", new SMPoint(25f, 0f)) { Usage = TerminalUsage.Optional };   
            this.AddComponent(spectrumOut);
            NodeTerminal amplitudeOut = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ArrayOfClusterOfAmplitude, "R0", new SMPoint(50f, 5f)) { Usage = TerminalUsage.Optional };   
            this.AddComponent(amplitudeOut);
            NodeTerminal frequencyOut = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ArrayOfClusterOfFrequency, "R1", new SMPoint(50f, 15f)) { Usage = TerminalUsage.Optional };   
            this.AddComponent(frequencyOut);
            NodeTerminal phaseOut = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ArrayOfClusterOfPhase, "R2", new SMPoint(50f, 25f)) { Usage = TerminalUsage.Optional };   
            this.AddComponent(phaseOut);
            // L4 sits at the bottom of the left edge, opposite error out at R4 on the right edge.
            NodeTerminal errorIn = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0f, 45f)) { Usage = TerminalUsage.Optional };   
            this.AddComponent(errorIn);
            // The output has the same complex waveform type as the input at L0, so both ends of
            // the signal path stay complex.
            NodeTerminal signalOut = new NodeTerminal(Direction.Output, SolvaNia.ComplexDoubleAnalogWaveformArray1D, "T2", new SMPoint(35f, 0f)) { Usage = TerminalUsage.Optional };   
            this.AddComponent(signalOut);
            NodeTerminal errorOut = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50f, 45f)) { Usage = TerminalUsage.Optional };   
            this.AddComponent(errorOut);
            
            // Layout runs once, after all terminals exist, so positions are computed from the
            // complete signature.
            this.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }
        
        /// <inheritdoc />
        protected override void AddParsedComponent(Element component)
        {
            // Only terminal components get special handling; every other parsed component goes
            // straight to the base class.
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // A saved terminal replaces the template terminal with the same identifier, so
                // duplicate identifiers never coexist on the node.
                Terminal terminalFromTemplate = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (terminalFromTemplate != null)
                {
                    // If no template terminal matches, nothing is removed and the parsed terminal
                    // is added as an extra one.
                    this.RemoveComponent(terminalFromTemplate);
                }
            }
            base.AddParsedComponent(component);
        }
        
#region Compilation
        /// <inheritdoc/>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The fully qualified name is needed because this class has the same simple name as
            // the compiler node it creates; the helper argument is not used.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ToneMeasurementsMultipleToneMultipleChannelMultipleSpecsCDBNode(this, null, terminalInfo);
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
                // first reads may each build a table, and the last assignment wins.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // The keys must match the identifiers created in AddTerminals; the names are
                    // the same as in the real-valued variant.
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L1"] = "threshold";
                    _terminalAliases["L2"] = "max number of tones";
                    _terminalAliases["L3"] = "sorting";
                    _terminalAliases["T0"] = "export mode";
                    _terminalAliases["T1"] = "exported spectrum";
                    _terminalAliases["R0"] = "amplitude";
                    _terminalAliases["R1"] = "frequency";
                    _terminalAliases["R2"] = "phase";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["T2"] = "exported signal";
                    _terminalAliases["R4"] = "error out";
                }

                return _terminalAliases;
            }
        }
        
        private static IDictionary<string, string> _terminalAliases;
#endregion
    }
}
