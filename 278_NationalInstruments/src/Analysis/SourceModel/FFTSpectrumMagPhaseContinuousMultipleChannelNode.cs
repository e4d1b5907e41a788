/*
 * Defines a diagram node that computes FFT magnitude and phase spectra for an array of analog
 * waveforms. The constructor sets its target. Create, registered as the XML parser factory for the
 * element name, builds the node and runs Init to add twelve terminals. While parsing,
 * AddParsedComponent lets terminals read from XML replace those defaults by identifier.
 * BuildDfirNode passes the node and its terminal info to a compiler-side class of the same name,
 * and a lazily built static dictionary maps each terminal identifier to its display name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using NationalInstruments;
using NationalInstruments.Analysis;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.Restricted.Analysis.SourceModel;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;

namespace NationalInstruments.Analysis.SourceModel
{
    // <summary>
    // Computes magnitude and phase spectra of an array of signals
    // </summary>
    /// User type, derived from NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode.
    [ExportOverloadInformation("NI:Analysis:Signal Processing:FFT Spectrum Mag-Phase Continuous")]
    [System.ComponentModel.Composition.PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class FFTSpectrumMagPhaseContinuousMultipleChannelNode : NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        // Define the ElementName for parsing/persistence.
        internal const string ElementName = "FFTSpectrumMagPhaseContinuousMultipleChannel";
    
        /// Initialize a new instance of <see cref="FFTSpectrumMagPhaseContinuousMultipleChannelNode" />.
        public FFTSpectrumMagPhaseContinuousMultipleChannelNode()
        {
            // Target is parsed from a double-colon qualified name, while FunctionIdentifier at the
            // end of the class uses single colons; they are separate literals, so editing one
            // leaves the other unchanged.
            this.Target = NationalInstruments.Core.QualifiedName.Parse(LocalizationHelpers.NotLocalized(@"NI::Analysis::Measurement::FFT Spectrum (Mag-Phase) for N Chan.gvi"));
        }
        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get
            {
                // The local name comes from ElementName and the namespace from the VI schema's
                // parsable namespace. The XmlParserFactoryMethod attribute on Create repeats the
                // name as a literal, so writing and parsing only agree while that literal equals
                // ElementName.
                return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }
        
        /// <summary>Creates a new instance of the FFTSpectrumMagPhaseContinuousMultipleChannelNode element using the information specified by <paramref name="elementCreateInfo"/>.</summary>
        /// <param name="elementCreateInfo">An object that specifies the information necessary to create an element.</param>
        /// <returns>A new instance of the FFTSpectrumMagPhaseContinuousMultipleChannelNode element using the information specified by <paramref name="elementCreateInfo"/>.</returns>
        [XmlParserFactoryMethod("FFTSpectrumMagPhaseContinuousMultipleChannel", NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static FFTSpectrumMagPhaseContinuousMultipleChannelNode Create(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
		{
			// The constructor sets Target and Init then adds the default terminals, so every
			// terminal exists before parsed child components arrive through AddParsedComponent.
			FFTSpectrumMagPhaseContinuousMultipleChannelNode newNode = new FFTSpectrumMagPhaseContinuousMultipleChannelNode();
			newNode.Init(elementCreateInfo);
			
			return newNode;
		}

        /// <summary>This method allocates terminals.</summary>
        protected override void Init(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
        {
            // Base initialization runs first, so terminals are attached to a node that is already
            // initialized.
            base.Init(elementCreateInfo);
            // One variable is reused for every terminal; each assignment creates a new
            // NodeTerminal, and AddComponent hands it to the node before the variable is
            // overwritten.
            NationalInstruments.SourceModel.NodeTerminal terminal = default(NationalInstruments.SourceModel.NodeTerminal);
            // The signal input is the only terminal marked Required; every other terminal, outputs
            // included, is marked Optional.
            terminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.DoubleAnalogWaveformArray1D, "L0", new NationalInstruments.Core.SMPoint(0,5));
            terminal.Usage = TerminalUsage.Required;
            this.AddComponent(terminal);
            terminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, TypedefsForAnalysisNodes.MeasurementView, "L2", new NationalInstruments.Core.SMPoint(0,25));
            terminal.Usage = TerminalUsage.Optional;
            this.AddComponent(terminal);
            terminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, TypedefsForAnalysisNodes.AveragingParameters, "L3", new NationalInstruments.Core.SMPoint(0,35));
            terminal.Usage = TerminalUsage.Optional;
            this.AddComponent(terminal);
            terminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Boolean, "T0", new NationalInstruments.Core.SMPoint(15,0));
            terminal.Usage = TerminalUsage.Optional;
            this.AddComponent(terminal);
            terminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, TypedefsForAnalysisNodes.WindowType, "T1", new NationalInstruments.Core.SMPoint(25,0));
            terminal.Usage = TerminalUsage.Optional;
            this.AddComponent(terminal);
            // The spectrum outputs use array typedefs to match the array-of-waveforms signal
            // input. R2 (Boolean) and R3 (double) carry the averaging state.
            terminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, TypedefsForAnalysisNodes.ArrayOfMagnitudeSpectrum, "R0", new NationalInstruments.Core.SMPoint(50,5));
            terminal.Usage = TerminalUsage.Optional;
            this.AddComponent(terminal);
            terminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, TypedefsForAnalysisNodes.ArrayOfPhaseSpectrum, "R1", new NationalInstruments.Core.SMPoint(50,15));
            terminal.Usage = TerminalUsage.Optional;
            this.AddComponent(terminal);
            terminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, PFTypes.Boolean, "R2", new NationalInstruments.Core.SMPoint(50,25));
            terminal.Usage = TerminalUsage.Optional;
            this.AddComponent(terminal);
            terminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, PFTypes.Double, "R3", new NationalInstruments.Core.SMPoint(50,35));
            terminal.Usage = TerminalUsage.Optional;
            this.AddComponent(terminal);
            // The error input L4 and the window parameter T2 are added after the outputs, so the
            // order of addition does not follow screen position; only the identifiers tie each
            // terminal to its alias.
            terminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Error, "L4", new NationalInstruments.Core.SMPoint(0,45));
            terminal.Usage = TerminalUsage.Optional;
            this.AddComponent(terminal);
            terminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Double, "T2", new NationalInstruments.Core.SMPoint(35,0));
            terminal.Usage = TerminalUsage.Optional;
            this.AddComponent(terminal);
            terminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, PFTypes.Error, "R4", new NationalInstruments.Core.SMPoint(50,45));
            terminal.Usage = TerminalUsage.Optional;
            this.AddComponent(terminal);
            // Layout runs once, after all twelve terminals are present, with Initialization as the
            // reason.
            this.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);

        }
        
        /// <inheritdoc/>
        protected override void AddParsedComponent(Element component)
        {
            // Only NodeTerminal components take the replacement path; any other component goes
            // straight to the base method.
            var nt = component as NodeTerminal;
            if (nt != null)
            {
                // The match is on TerminalIdentifier. A parsed terminal with identifier "R0"
                // therefore finds the "R0" that Init created, instead of being added beside it.
                NationalInstruments.SourceModel.Terminal parsedTerminal =this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == nt.TerminalIdentifier);

                // Remove the existing terminal so that we can use the updated type from the XML.
                if (parsedTerminal != null)
                {
                    // When no default matches, nothing is removed and the parsed terminal is
                    // simply added.
                    this.RemoveComponent(parsedTerminal);
                }
            }

            // Removal happens before the add, so when the parsed identifier is one that Init
            // created, the node ends up with one terminal for that identifier.
            base.AddParsedComponent( component);
        }

        // <summary>Builds DFIR node for a Continuous FFT spectrum with multiple channels.</summary>
        /// <inheritdoc/>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The compiler class has the same simple name as this class, so the full namespace
            // qualification is what selects the Restricted.LabVIEW.Analysis.Compilation type.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.FFTSpectrumMagPhaseContinuousMultipleChannelNode( this, null, terminalInfo);
        }

        /// <summary>
        /// This is the cache behind GetTerminalAliases. It stays null until the getter first runs
        /// and is then shared by every instance.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        /// <inheritdoc/>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get 
            {
                // The dictionary is filled only on first access. Later calls return the same
                // instance, so any change a caller makes to it is seen by all callers.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // The keys are the identifiers passed to NodeTerminal in Init. For example,
                    // "L0", the Required waveform-array input, maps to "signal". The values here
                    // are literals rather than named constants.
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L2"] = "view";
                    _terminalAliases["L3"] = "averaging parameters";
                    _terminalAliases["T0"] = "restart averaging";
                    _terminalAliases["T1"] = "window type";
                    _terminalAliases["R0"] = "magnitude";
                    _terminalAliases["R1"] = "phase";
                    _terminalAliases["R2"] = "averaging done";
                    _terminalAliases["R3"] = "averages completed";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["T2"] = "window parameter";
                    _terminalAliases["R4"] = "error out";
                }
                return _terminalAliases;
            }
        }

         /// <summary>
         /// This is the single-colon form of the target path; compare it with the double-colon
         /// string that the constructor parses.
         /// </summary>
         internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized(@"NI:Analysis:Measurement:FFT Spectrum (Mag-Phase) for N Chan.gvi");

    }
} // namespace NationalInstruments.Analysis.SourceModel
