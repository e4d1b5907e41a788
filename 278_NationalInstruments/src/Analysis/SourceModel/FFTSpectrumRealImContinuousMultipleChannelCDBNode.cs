/*
 * Defines the block-diagram node for the multi-channel continuous FFT Spectrum (Real-Im) VI, whose
 * signal input has the SolvaNia.ComplexDoubleAnalogWaveformArray1D type. Create builds the node
 * and runs Init, which adds eleven default terminals and then lays them out. AddParsedComponent
 * removes any default whose identifier matches an incoming terminal before passing that terminal
 * on. BuildDfirNode hands the node to its compilation counterpart, and a lazily built static table
 * maps each identifier to a display name. Unlike the two 1D array nodes, this one has no dt
 * terminal, and its outputs are arrays of real and imaginary spectra.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.ComponentModel.Composition;

using NationalInstruments;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

using NationalInstruments.Dfir;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.DataTypes;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{   
	/// <summary>
	/// Represents an FFTSpectumRealImContinuousMultipleChannelCDB element in the block diagram
	/// </summary>
	[ExportOverloadInformation("NI:Analysis:Signal Processing:FFT Spectrum Real-Im Continuous")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed partial class FFTSpectrumRealImContinuousMultipleChannelCDBNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        #region SourceModel Overrides /Constructors / Factory Methods
        /// <summary>
        /// Local name of the XML element this node is saved under. XmlElementName and the parser
        /// attribute on Create both use it, so renaming it changes which saved elements load as
        /// this node.
        /// </summary>
        internal const string ElementName = "FFTSpectrumRealImContinuousMultipleChannelCDB";
            
        /// <summary>
        /// Constructor
        /// </summary>
        public FFTSpectrumRealImContinuousMultipleChannelCDBNode()
            : base()
        {
            // Target is parsed from a qualified name separated by "::", while FunctionIdentifier
            // below names the same VI with single colons. Keep the two in step when the VI
            // changes.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Measurement::FFT Spectrum (Real-Im) for N Chan (CDB).gvi"));
        }   
        
        /// <summary>
        /// The XML Element name
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                // Pairs ElementName with the VI namespace. The same two values appear on the
                // XmlParserFactoryMethod attribute of Create, so an element written under this
                // name is read back through Create.
                return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }
        
        /// <summary>
        /// Creates the node
        /// </summary>
        /// <param name="elementCreateInfo">Create info</param>
        /// <returns>The Node</returns>
	    [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static FFTSpectrumRealImContinuousMultipleChannelCDBNode Create(IElementCreateInfo elementCreateInfo)
        {
            FFTSpectrumRealImContinuousMultipleChannelCDBNode spectralMeasurementNode = new FFTSpectrumRealImContinuousMultipleChannelCDBNode();
            // Init must run before the node is returned, because it adds the default terminals
            // that AddParsedComponent later replaces.
            spectralMeasurementNode.Init(elementCreateInfo);
            return spectralMeasurementNode;
        }
        #endregion
        #region Overrides
          
        /// <summary>
        /// Initializes the element with a given parent and element create info
        /// </summary>
        /// <param name="elementCreateInfo">the info used to create the element</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base initialization runs before any terminal is added.
            base.Init(elementCreateInfo);      
            
            // The identifier prefix matches the side of the node. L terminals sit at x = 0, T at y
            // = 0 and R at x = 50. This waveform-array signal input is the only Required terminal;
            // every other terminal is Optional.
            NodeTerminal mcsSxSignalParam = new NodeTerminal(Direction.Input, SolvaNia.ComplexDoubleAnalogWaveformArray1D, LocalizationHelpers.NotLocalized("L0"), new SMPoint(0, 5));
            mcsSxSignalParam.Usage = TerminalUsage.Required;
            AddComponent(mcsSxSignalParam);
            NodeTerminal mcsSxAveragingParameters = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.AveragingParameters, LocalizationHelpers.NotLocalized("L3"), new SMPoint(0, 35));
            mcsSxAveragingParameters.Usage = TerminalUsage.Optional;
            AddComponent(mcsSxAveragingParameters);
            NodeTerminal mcsSxRestartAveraging = new NodeTerminal(Direction.Input, PFTypes.Boolean, LocalizationHelpers.NotLocalized("T0"), new SMPoint(15, 0));
            mcsSxRestartAveraging.Usage = TerminalUsage.Optional;
            AddComponent(mcsSxRestartAveraging);
            NodeTerminal mcsSxWindowType1 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.WindowType, LocalizationHelpers.NotLocalized("T1"), new SMPoint(25, 0));
            mcsSxWindowType1.Usage = TerminalUsage.Optional;
            AddComponent(mcsSxWindowType1);

            // The outputs are the array forms of the spectrum typedefs, ArrayOfRealSpectrum and
            // ArrayOfImaginarySpectrum, which the alias table shows as "real" and "imaginary".
            NodeTerminal mcsSxMagnitudeSpectrumWaveformArrayOutput = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ArrayOfRealSpectrum, LocalizationHelpers.NotLocalized("R0"), new SMPoint(50, 5));
            mcsSxMagnitudeSpectrumWaveformArrayOutput.Usage = TerminalUsage.Optional;
            AddComponent(mcsSxMagnitudeSpectrumWaveformArrayOutput);
            NodeTerminal mcsSxPhaseSpectrumWaveformArrayOutput = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ArrayOfImaginarySpectrum, LocalizationHelpers.NotLocalized("R1"), new SMPoint(50, 15));
            mcsSxPhaseSpectrumWaveformArrayOutput.Usage = TerminalUsage.Optional;
            AddComponent(mcsSxPhaseSpectrumWaveformArrayOutput);
            NodeTerminal mcsSxAveragingDone = new NodeTerminal(Direction.Output, PFTypes.Boolean, LocalizationHelpers.NotLocalized("R2"), new SMPoint(50, 25));
            mcsSxAveragingDone.Usage = TerminalUsage.Optional;
            AddComponent(mcsSxAveragingDone);
            NodeTerminal mcsSxAveragesCompleted = new NodeTerminal(Direction.Output, PFTypes.Double, LocalizationHelpers.NotLocalized("R3"), new SMPoint(50, 35));
            mcsSxAveragesCompleted.Usage = TerminalUsage.Optional;
            AddComponent(mcsSxAveragesCompleted);
            // L4, T2 and R4 are added after the outputs, although their positions match the same
            // identifiers on the 1D array nodes. The add order therefore does not follow the
            // edges.
            NodeTerminal mcsSxErrorIn = new NodeTerminal(Direction.Input, PFTypes.Error, LocalizationHelpers.NotLocalized("L4"), new SMPoint(0, 45));
            mcsSxErrorIn.Usage = TerminalUsage.Optional;
            AddComponent(mcsSxErrorIn);
            NodeTerminal mcsSxWindowParameter = new NodeTerminal(Direction.Input, PFTypes.Double, LocalizationHelpers.NotLocalized("T2"), new SMPoint(35, 0));
            mcsSxWindowParameter.Usage = TerminalUsage.Optional;
			AddComponent(mcsSxWindowParameter);
            NodeTerminal mcsSxErrorOut = new NodeTerminal(Direction.Output, PFTypes.Error, LocalizationHelpers.NotLocalized("R4"), new SMPoint(50, 45));
            mcsSxErrorOut.Usage = TerminalUsage.Optional;
            AddComponent(mcsSxErrorOut);            
            // Layout runs once with the Initialization reason, after all eleven terminals exist.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// Replaces the default terminal that matches a parsed terminal.
        /// </summary>
        /// <param name="component">Parsed component for this node.</param>
        protected override void AddParsedComponent(Element component)
        {
            // Only NodeTerminal components are matched. Any other parsed element goes to the base
            // class untouched.
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Try to find the matching terminal according to our own layout implementation.
                var matchingTerminal = Terminals.FirstOrDefault((t) => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                // Removing the default before the parsed terminal is added keeps one terminal per
                // identifier. For example, a saved "R1" replaces the one Init placed at (50, 15).
                // A parsed identifier with no default is simply added.
                if (matchingTerminal != null)
                {
                    RemoveComponent(matchingTerminal);
                }
            }

            // Runs for every component, matched or not, after any removal.
            base.AddParsedComponent(component);
        }
        #endregion

		#region Dfir
		/// <summary>
		/// Builds the compilation-layer node of the same class name from this source node and the
		/// terminal info. The helper argument is not used, and the middle constructor argument is
		/// passed as null.
		/// </summary>
		public NationalInstruments.Dfir.Node BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.FFTSpectrumRealImContinuousMultipleChannelCDBNode(this, null, terminalInfo);
		}
        #endregion

        #region General
        /// <summary>
        /// Gets the function identifier of the VI referenced by this Node.
        /// The format is:
        /// "&lt;Library-name&gt;:&lt;Library-subdirectory&gt;...&lt;Library-subdirectory&gt;:&lt;VI-name&gt;"
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Measurement:FFT Spectrum (Real-Im) for N Chan (CDB).gvi");
        
		/// <summary>
		/// Null until the getter first runs, after which it holds the alias table for all later
		/// reads.
		/// </summary>
		static IDictionary<string, string> _terminalAliases = null;

        /// <summary>
        /// Gets the aliases for the VI terminals of this node, keyed by terminal identifier.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Built on first read. The new dictionary is assigned to the field and then filled
                // in place with eleven entries, one per terminal made in Init, with no "B0" key.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L3"] = "averaging parameters";
                    _terminalAliases["T0"] = "restart averaging";
                    _terminalAliases["T1"] = "window type";
                    _terminalAliases["R0"] = "real";
                    _terminalAliases["R1"] = "imaginary";
                    _terminalAliases["R2"] = "averaging done";
                    _terminalAliases["R3"] = "averages completed";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["T2"] = "window parameter";
                    _terminalAliases["R4"] = "error out";
                }
                // Later calls return this same mutable instance, so a change made by one caller is
                // seen by every later reader.
                return _terminalAliases;
            }
        }        
        #endregion
    }
}
