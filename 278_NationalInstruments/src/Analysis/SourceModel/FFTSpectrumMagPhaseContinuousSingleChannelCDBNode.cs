/*
 * Defines the single-channel counterpart of the multi-channel FFT magnitude and phase node. It
 * takes one waveform of type SolvaNia.ComplexDoubleAnalogWaveform and produces a single magnitude
 * spectrum and a single phase spectrum. Create, the XML parser factory for its element name,
 * constructs the node and runs Init to add twelve terminals, and AddParsedComponent later replaces
 * those defaults by identifier with terminals read from XML. BuildDfirNode passes the node to a
 * compiler-side class of the same name, and public name constants supply the values of a lazily
 * built alias dictionary keyed by terminal identifier.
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
    // Computes magnitude and phase spectra of a CDB signal
    // </summary>
    /// User type, derived from NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode.
    [ExportOverloadInformation("NI:Analysis:Signal Processing:FFT Spectrum Mag-Phase Continuous")]
    [System.ComponentModel.Composition.PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class FFTSpectrumMagPhaseContinuousSingleChannelCDBNode : NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        // Define the ElementName for parsing/persistence.
        internal const string ElementName = "FFTSpectrumMagPhaseContinuousSingleChannelCDB";
    
        /// Initialize a new instance of <see cref="FFTSpectrumMagPhaseContinuousSingleChannelCDBNode" />.
        public FFTSpectrumMagPhaseContinuousSingleChannelCDBNode()
        {
            // Target is parsed from a double-colon qualified name, while FunctionIdentifier at the
            // end of the class uses single colons; they are separate literals, so changing one
            // does not update the other.
            this.Target = NationalInstruments.Core.QualifiedName.Parse(LocalizationHelpers.NotLocalized(@"NI::Analysis::Measurement::FFT Spectrum (Mag-Phase) for 1 Chan (CDB).gvi"));
        }
        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get
            {
                // The local name is ElementName in the VI schema's parsable namespace. The
                // attribute on Create repeats the same name as a literal, and writing and parsing
                // only line up while the two agree.
                return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }
        
        /// <summary>Terminal index is : TerminalIndexBuilder.BuildNodeIndex(1, LabelAlignment.Left) </summary>
        public const string SignalTerminalName = "signal";
        
        /// <summary>Terminal index is : TerminalIndexBuilder.BuildNodeIndex(2, LabelAlignment.Left) </summary>
        public const string ViewTerminalName = "view";
        
        /// <summary>Terminal index is : TerminalIndexBuilder.BuildNodeIndex(3, LabelAlignment.Left) </summary>
        public const string AveragingParametersTerminalName = "averaging parameters";
        
        /// <summary>Terminal index is : TerminalIndexBuilder.BuildNodeIndex(4, LabelAlignment.Left) </summary>
        public const string ErrorInTerminalName = "error in";
        
        /// <summary>Terminal index is : TerminalIndexBuilder.BuildNodeIndex(5, LabelAlignment.Top) </summary>
        public const string RestartAveragingTerminalName = "restart averaging";
        
        /// <summary>Terminal index is : TerminalIndexBuilder.BuildNodeIndex(6, LabelAlignment.Top) </summary>
        public const string WindowTypeTerminalName = "window type";
        
        /// <summary>Terminal index is : TerminalIndexBuilder.BuildNodeIndex(7, LabelAlignment.Top) </summary>
        public const string WindowParameterTerminalName = "window parameter";
        
        /// <summary>Terminal index is : TerminalIndexBuilder.BuildNodeIndex(1, LabelAlignment.Right) </summary>
        public const string MagnitudeTerminalName = "magnitude";
        
        /// <summary>Terminal index is : TerminalIndexBuilder.BuildNodeIndex(2, LabelAlignment.Right) </summary>
        public const string PhaseTerminalName = "phase";
        
        /// <summary>Terminal index is : TerminalIndexBuilder.BuildNodeIndex(3, LabelAlignment.Right) </summary>
        public const string AveragingDoneTerminalName = "averaging done";
        
        /// <summary>Terminal index is : TerminalIndexBuilder.BuildNodeIndex(4, LabelAlignment.Right) </summary>
        public const string AveragesCompletedTerminalName = "averages completed";
        
        /// <summary>Terminal index is : TerminalIndexBuilder.BuildNodeIndex(5, LabelAlignment.Right) </summary>
        public const string ErrorOutTerminalName = "error out";
        
        /// <summary>Creates a new instance of the FFTSpectrumMagPhaseContinuousSingleChannelCDBNode element using the information specified by <paramref name="elementCreateInfo"/>.</summary>
        /// <param name="elementCreateInfo">An object that specifies the information necessary to create an element.</param>
        /// <returns>A new instance of the FFTSpectrumMagPhaseContinuousSingleChannelCDBNode element using the information specified by <paramref name="elementCreateInfo"/>.</returns>
        [XmlParserFactoryMethod("FFTSpectrumMagPhaseContinuousSingleChannelCDB", NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static FFTSpectrumMagPhaseContinuousSingleChannelCDBNode Create(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
		{
			// Construction sets Target, and Init must then run so that the default terminals are
			// in place before the parser adds child components.
			FFTSpectrumMagPhaseContinuousSingleChannelCDBNode newNode = new FFTSpectrumMagPhaseContinuousSingleChannelCDBNode();
			newNode.Init(elementCreateInfo);
			
			return newNode;
		}

        /// <summary>This method allocates terminals.</summary>
        protected override void Init(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
        {
            // Base initialization comes first, so terminals are added to a node that is already
            // initialized.
            base.Init(elementCreateInfo);
            // A single variable is reused; each new NodeTerminal is handed to AddComponent before
            // the variable is assigned again.
            NationalInstruments.SourceModel.NodeTerminal terminal = default(NationalInstruments.SourceModel.NodeTerminal);
            // Unlike the multi-channel node, the signal input is a single waveform rather than an
            // array. The identifier "L0" is still the key that the alias dictionary and
            // AddParsedComponent use.
            terminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, SolvaNia.ComplexDoubleAnalogWaveform, "L0", new NationalInstruments.Core.SMPoint(0,5));
            // As in the multi-channel node, only the signal input is Required.
            terminal.Usage = TerminalUsage.Required;
            this.AddComponent(terminal);
            // The name constants' index numbers do not match the identifier digits. The signal
            // terminal has Left index 1 but identifier "L0", while view has Left index 2 and
            // identifier "L2". Map a name to a terminal through the alias dictionary, not by
            // reading the digit.
            terminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, TypedefsForAnalysisNodes.MeasurementView, "L2", new NationalInstruments.Core.SMPoint(0,25));
            terminal.Usage = TerminalUsage.Optional;
            this.AddComponent(terminal);
            terminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, TypedefsForAnalysisNodes.AveragingParameters, "L3", new NationalInstruments.Core.SMPoint(0,35));
            terminal.Usage = TerminalUsage.Optional;
            this.AddComponent(terminal);
            // Here the error input L4 is added right after L3. Terminals go in by position, first
            // the left edge at y 5 to 45, then the top edge at x 15 to 35, then the right edge,
            // which differs from the multi-channel node's order.
            terminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Error, "L4", new NationalInstruments.Core.SMPoint(0,45));
            terminal.Usage = TerminalUsage.Optional;
            this.AddComponent(terminal);
            terminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Boolean, "T0", new NationalInstruments.Core.SMPoint(15,0));
            terminal.Usage = TerminalUsage.Optional;
            this.AddComponent(terminal);
            terminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, TypedefsForAnalysisNodes.WindowType, "T1", new NationalInstruments.Core.SMPoint(25,0));
            terminal.Usage = TerminalUsage.Optional;
            this.AddComponent(terminal);
            terminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Double, "T2", new NationalInstruments.Core.SMPoint(35,0));
            terminal.Usage = TerminalUsage.Optional;
            this.AddComponent(terminal);
            // The outputs use single-spectrum typedefs because only one waveform comes in; the
            // multi-channel node uses array typedefs at the same identifiers.
            terminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, TypedefsForAnalysisNodes.MagnitudeSpectrum, "R0", new NationalInstruments.Core.SMPoint(50,5));
            terminal.Usage = TerminalUsage.Optional;
            this.AddComponent(terminal);
            terminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, TypedefsForAnalysisNodes.PhaseSpectrum, "R1", new NationalInstruments.Core.SMPoint(50,15));
            terminal.Usage = TerminalUsage.Optional;
            this.AddComponent(terminal);
            // The averaging outputs match the multi-channel node: R2 is a Boolean and R3 a double,
            // at x 50, y 25 and 35.
            terminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, PFTypes.Boolean, "R2", new NationalInstruments.Core.SMPoint(50,25));
            terminal.Usage = TerminalUsage.Optional;
            this.AddComponent(terminal);
            terminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, PFTypes.Double, "R3", new NationalInstruments.Core.SMPoint(50,35));
            terminal.Usage = TerminalUsage.Optional;
            this.AddComponent(terminal);
            terminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, PFTypes.Error, "R4", new NationalInstruments.Core.SMPoint(50,45));
            terminal.Usage = TerminalUsage.Optional;
            this.AddComponent(terminal);
            // Layout runs once, after all twelve terminals have been added, with Initialization as
            // the reason.
            this.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);

        }
        
        /// <inheritdoc/>
        protected override void AddParsedComponent(Element component)
        {
            // Components that are not NodeTerminals skip the lookup and go straight to the base
            // method.
            var nt = component as NodeTerminal;
            if (nt != null)
            {
                // The match uses TerminalIdentifier. A parsed "T1" therefore finds the window-type
                // terminal from Init, and the default is removed so the XML version, with its own
                // type, takes its place.
                NationalInstruments.SourceModel.Terminal parsedTerminal =this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == nt.TerminalIdentifier);

                // Remove the existing terminal so that we can use the updated type from the XML.
                if (parsedTerminal != null)
                {
                    // When nothing matches, nothing is removed and the parsed terminal is just
                    // added.
                    this.RemoveComponent(parsedTerminal);
                }
            }

            // Because removal comes first, an identifier that Init created is held by one terminal
            // after parsing rather than two.
            base.AddParsedComponent( component);
        }

        // <summary>Builds DFIR node for a Continuous FFT spectrum with one CDB channel.</summary>
        /// <inheritdoc/>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The compiler class shares this class's simple name, so the full namespace
            // qualification is what selects the Restricted.LabVIEW.Analysis.Compilation type. The
            // node and terminal info are passed in, and the middle argument is null.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.FFTSpectrumMagPhaseContinuousSingleChannelCDBNode( this, null, terminalInfo);
        }

        /// <summary>
        /// This is the shared cache for GetTerminalAliases. It is null until the first access and
        /// is then used by every instance.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        /// <inheritdoc/>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get 
            {
                // The dictionary is built only on first access. Every later call returns the same
                // instance, so a caller's edits are visible to all others.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // The values come from the public name constants, so changing a constant
                    // changes both the alias and any code that compares against it. For example,
                    // "L0" maps to SignalTerminalName, "signal".
                    _terminalAliases["L0"] = SignalTerminalName;
                    _terminalAliases["L2"] = ViewTerminalName;
                    _terminalAliases["L3"] = AveragingParametersTerminalName;
                    _terminalAliases["L4"] = ErrorInTerminalName;
                    _terminalAliases["T0"] = RestartAveragingTerminalName;
                    _terminalAliases["T1"] = WindowTypeTerminalName;
                    _terminalAliases["T2"] = WindowParameterTerminalName;
                    // The output identifiers R0 through R4 map to the Right-aligned constants,
                    // from magnitude down to error out, in the same order Init adds them.
                    _terminalAliases["R0"] = MagnitudeTerminalName;
                    _terminalAliases["R1"] = PhaseTerminalName;
                    _terminalAliases["R2"] = AveragingDoneTerminalName;
                    _terminalAliases["R3"] = AveragesCompletedTerminalName;
                    _terminalAliases["R4"] = ErrorOutTerminalName;
                }
                return _terminalAliases;
            }
        }

         /// <summary>
         /// This is the single-colon form of the target path; compare it with the double-colon
         /// string parsed in the constructor.
         /// </summary>
         internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized(@"NI:Analysis:Measurement:FFT Spectrum (Mag-Phase) for 1 Chan (CDB).gvi");

    }
} // namespace NationalInstruments.Analysis.SourceModel
