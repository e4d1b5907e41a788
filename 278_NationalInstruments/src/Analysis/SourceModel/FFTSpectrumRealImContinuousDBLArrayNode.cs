/*
 * Defines the block-diagram node for the continuous FFT Spectrum (Real-Im) VI that takes a
 * one-dimensional double array. Create builds the node and runs Init, which adds twelve default
 * terminals and then lays them out. For each component added through AddParsedComponent, a default
 * terminal with the same identifier is removed first, so a saved terminal takes its place.
 * BuildDfirNode hands the node to its compilation counterpart, and a lazily built static table
 * maps each terminal identifier to a display name. Target, FunctionIdentifier, the terminals made
 * in Init and the alias keys all describe the same VI and must change together.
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
	/// Represents an FFTSpectumRealImContinuousDBLArray element in the block diagram
	/// </summary>
 	[ExportOverloadInformation("NI:Analysis:Signal Processing:FFT Spectrum Real-Im Continuous")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed partial class FFTSpectrumRealImContinuousDBLArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        #region SourceModel Overrides /Constructors / Factory Methods
        /// <summary>
        /// Local name of the XML element this node is saved under. XmlElementName and the parser
        /// attribute on Create both use it, so renaming it changes which saved elements load as
        /// this node.
        /// </summary>
        internal const string ElementName = "FFTSpectrumRealImContinuousDBLArray";
            
        /// <summary>
        /// Constructor
        /// </summary>
        public FFTSpectrumRealImContinuousDBLArrayNode()
            : base()
        {
            // Target is parsed from a qualified name separated by "::", while FunctionIdentifier
            // below names the same VI with single colons. Keep the two in step when the VI
            // changes.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Measurement::FFT Spectrum (Real-Im) (1D DBL).gvi"));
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
        public static FFTSpectrumRealImContinuousDBLArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            FFTSpectrumRealImContinuousDBLArrayNode spectralMeasurementNode = new FFTSpectrumRealImContinuousDBLArrayNode();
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
            // = 0, R at x = 50 and B at y = 50. This signal input, a 1D double array, is the only
            // Required terminal; every other terminal is Optional.
            NodeTerminal mcsSxSignalParam = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, LocalizationHelpers.NotLocalized("L0"), new SMPoint(0, 5));
            mcsSxSignalParam.Usage = TerminalUsage.Required;
            AddComponent(mcsSxSignalParam);
            NodeTerminal mcsSxAveragingParameters = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.AveragingParameters, LocalizationHelpers.NotLocalized("L3"), new SMPoint(0, 35));
            mcsSxAveragingParameters.Usage = TerminalUsage.Optional;
            AddComponent(mcsSxAveragingParameters);
            NodeTerminal mcsSxErrorIn = new NodeTerminal(Direction.Input, PFTypes.Error, LocalizationHelpers.NotLocalized("L4"), new SMPoint(0, 45));
            mcsSxErrorIn.Usage = TerminalUsage.Optional;
            AddComponent(mcsSxErrorIn);
            NodeTerminal mcsSxRestartAveraging = new NodeTerminal(Direction.Input, PFTypes.Boolean, LocalizationHelpers.NotLocalized("T0"), new SMPoint(15, 0));
            mcsSxRestartAveraging.Usage = TerminalUsage.Optional;
            AddComponent(mcsSxRestartAveraging);
            NodeTerminal mcsSxWindowType1 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.WindowType, LocalizationHelpers.NotLocalized("T1"), new SMPoint(25, 0));
            mcsSxWindowType1.Usage = TerminalUsage.Optional;
            AddComponent(mcsSxWindowType1);
            NodeTerminal mcsSxWindowParameter = new NodeTerminal(Direction.Input, PFTypes.Double, LocalizationHelpers.NotLocalized("T2"), new SMPoint(35, 0));
            mcsSxWindowParameter.Usage = TerminalUsage.Optional;
			AddComponent(mcsSxWindowParameter);
            // R0 and R1 output the RealSpectrum and ImaginarySpectrum typedefs, which the alias
            // table shows as "real" and "imaginary".
            NodeTerminal mcsSxMagnitudeSpectrumWaveformOutput = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.RealSpectrum, LocalizationHelpers.NotLocalized("R0"), new SMPoint(50, 5));
            mcsSxMagnitudeSpectrumWaveformOutput.Usage = TerminalUsage.Optional;
            AddComponent(mcsSxMagnitudeSpectrumWaveformOutput);
            NodeTerminal mcsSxPhaseSpectrumWaveformOutput = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ImaginarySpectrum, LocalizationHelpers.NotLocalized("R1"), new SMPoint(50, 15));
            mcsSxPhaseSpectrumWaveformOutput.Usage = TerminalUsage.Optional;
            AddComponent(mcsSxPhaseSpectrumWaveformOutput);
            NodeTerminal mcsSxAveragingDone = new NodeTerminal(Direction.Output, PFTypes.Boolean, LocalizationHelpers.NotLocalized("R2"), new SMPoint(50, 25));
            mcsSxAveragingDone.Usage = TerminalUsage.Optional;
            AddComponent(mcsSxAveragingDone);
            NodeTerminal mcsSxAveragesCompleted = new NodeTerminal(Direction.Output, PFTypes.Double, LocalizationHelpers.NotLocalized("R3"), new SMPoint(50, 35));
            mcsSxAveragesCompleted.Usage = TerminalUsage.Optional;
            AddComponent(mcsSxAveragesCompleted);
            NodeTerminal mcsSxErrorOut = new NodeTerminal(Direction.Output, PFTypes.Error, LocalizationHelpers.NotLocalized("R4"), new SMPoint(50, 45));
            mcsSxErrorOut.Usage = TerminalUsage.Optional;
            AddComponent(mcsSxErrorOut);            
            // B0, the dt input, is the only terminal on the bottom edge and is added last.
            NodeTerminal mcsSxdt = new NodeTerminal(Direction.Input, PFTypes.Double, LocalizationHelpers.NotLocalized("B0"), new SMPoint(15, 50));
            mcsSxdt.Usage = TerminalUsage.Optional;
            AddComponent(mcsSxdt);
            // Layout runs once with the Initialization reason, after every terminal exists, so it
            // sees the full set of twelve.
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
                // identifier. For example, a saved "B0" replaces the one Init placed at (15, 50)
                // instead of sitting beside it. A parsed identifier with no default is simply
                // added.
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
			return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.FFTSpectrumRealImContinuousDBLArrayNode(this, null, terminalInfo);
		}
        #endregion

        #region General
        /// <summary>
        /// Gets the function identifier of the VI referenced by this Node.
        /// The format is:
        /// "&lt;Library-name&gt;:&lt;Library-subdirectory&gt;...&lt;Library-subdirectory&gt;:&lt;VI-name&gt;"
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Measurement:FFT Spectrum (Real-Im) (1D DBL).gvi");
        
		/// <summary>
		/// Marked volatile so that the write publishing the finished dictionary is ordered after
		/// the writes that fill it.
		/// </summary>
		static volatile IDictionary<string, string> _terminalAliases = null;

        /// <summary>
        /// Gets the aliases for the VI terminals of this node, keyed by terminal identifier.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The table is built on first read. Entries go into a local dictionary that is
                // published with one assignment, so a reader never sees a partly filled table. If
                // two first readers race, each may build its own copy, and both copies hold the
                // same twelve entries.
                if (_terminalAliases == null)
                {
                    var aliases = new Dictionary<string, string>();
                    // The keys must match the terminal identifiers created in Init. All twelve
                    // have an entry here.
                    aliases["L0"] = "signal";
                    aliases["L3"] = "averaging parameters";
                    aliases["L4"] = "error in";
                    aliases["T0"] = "restart averaging";
                    aliases["T1"] = "window type";
                    aliases["T2"] = "window parameter";
                    aliases["R0"] = "real";
                    aliases["R1"] = "imaginary";
                    aliases["R2"] = "averaging done";
                    aliases["R3"] = "averages completed";
                    aliases["R4"] = "error out";
                    aliases["B0"] = "dt";
                    _terminalAliases = aliases;
                }
                // Later calls return this same mutable instance, so a change made by one caller is
                // seen by every later reader.
                return _terminalAliases;
            }
        }        
        #endregion
    }
}
