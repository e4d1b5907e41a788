using System.Linq;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
namespace NationalInstruments.Analysis.SourceModel
{
	/// <summary>
	/// Represents the FFT Spectrum (Real-Im) [Single Channel] [CDB]  palette node.
	/// </summary>
	[NationalInstruments.SourceModel.ExportOverloadInformationAttribute("NI:Analysis:Signal Processing:FFT Spectrum Real-Im Continuous")]
	[System.ComponentModel.Composition.PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
	public sealed class FFTSpectrumRealImContinuousSingleChannelCDBNode : NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode,
		NationalInstruments.Compiler.IDfirBuilderNodeProvider
	{
	    #region Generated Code
		/// <summary>
		/// Distinct element name for the complex-input variant. Create is registered under it for
		/// loading.
		/// </summary>
		internal const string ElementName = "FFTSpectrumRealImContinuousSingleChannelCDB";
		/// <summary>
		/// Names the CDB implementation, and the constructor target has to name the same one.
		/// </summary>
		internal static readonly string FunctionIdentifier = NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Measurement:FFT Spectrum (Real-Im) for 1 Chan (CDB).gvi");

		/// <summary>
		/// Create a new instance of FFTSpectrumRealImContinuousSingleChannelCDBNode.
		/// </summary>
		public FFTSpectrumRealImContinuousSingleChannelCDBNode()
		{
			// Same implementation as FunctionIdentifier, written with "::" separators.
			this.Target = NationalInstruments.Core.QualifiedName.Parse(NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI::Analysis::Measurement::FFT Spectrum (Real-Im) for 1 Chan (CDB).gvi"));
		}
		
		/// <inheritdoc/>
		public override System.Xml.Linq.XName XmlElementName
		{
			// Has to equal the name and namespace in the XmlParserFactoryMethodAttribute on
			// Create.
			get { return System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
		}
		
		/// <summary>
		/// Create an <see cref="FFTSpectrumRealImContinuousSingleChannelCDBNode"/> from an element creation context.
		/// </summary>
		/// <param name="elementCreateInfo">Element creation context for this element.</param>
		/// <returns>A new instance of <see cref="FFTSpectrumRealImContinuousSingleChannelCDBNode"/>.</returns>
		[NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethodAttribute(ElementName, "http://www.ni.com/LabVIEW.VI")]
		public static FFTSpectrumRealImContinuousSingleChannelCDBNode Create(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
		{
			// Init is protected, so the parser builds nodes through this factory.
			var element = new FFTSpectrumRealImContinuousSingleChannelCDBNode();
			element.Init(elementCreateInfo);
			return element;
		}
		
		/// <summary>
		/// Shared lazily built table, with no locking on the first build.
		/// </summary>
		private static System.Collections.Generic.IDictionary<string, string> _terminalAliases = null;
		
		/// <summary>
		/// Initialize an element with its name and graphical representation.
		/// </summary>
		/// <param name="elementCreateInfo">Element creation context for this element.</param>
		protected override void Init(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
		{
			// Base initialization comes before any terminal is added.
			base.Init(elementCreateInfo);
			// The only difference from the single-channel node is the complex waveform input. The
			// spectrum outputs keep the same types, ids and positions, so the alias table and the
			// name constants are identical.
			this.AddComponent(new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.SolvaNia.ComplexDoubleAnalogWaveform, "L0", new NationalInstruments.Core.SMPoint(0, 5)) { Usage = NationalInstruments.CommonModel.TerminalUsage.Required });
			this.AddComponent(new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, Analysis.SourceModel.TypedefsForAnalysisNodes.AveragingParameters, "L3", new NationalInstruments.Core.SMPoint(0, 35)) { Usage = NationalInstruments.CommonModel.TerminalUsage.Optional });
			this.AddComponent(new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Error, "L4", new NationalInstruments.Core.SMPoint(0, 45)) { Usage = NationalInstruments.CommonModel.TerminalUsage.Optional });
			this.AddComponent(new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Boolean, "T0", new NationalInstruments.Core.SMPoint(15, 0)) { Usage = NationalInstruments.CommonModel.TerminalUsage.Optional });
			this.AddComponent(new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, Analysis.SourceModel.TypedefsForAnalysisNodes.WindowType, "T1", new NationalInstruments.Core.SMPoint(25, 0)) { Usage = NationalInstruments.CommonModel.TerminalUsage.Optional });
			this.AddComponent(new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "T2", new NationalInstruments.Core.SMPoint(35, 0)) { Usage = NationalInstruments.CommonModel.TerminalUsage.Optional });
			this.AddComponent(new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Output, Analysis.SourceModel.TypedefsForAnalysisNodes.RealSpectrum, "R0", new NationalInstruments.Core.SMPoint(50, 5)) { Usage = NationalInstruments.CommonModel.TerminalUsage.Optional });
			this.AddComponent(new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Output, Analysis.SourceModel.TypedefsForAnalysisNodes.ImaginarySpectrum, "R1", new NationalInstruments.Core.SMPoint(50, 15)) { Usage = NationalInstruments.CommonModel.TerminalUsage.Optional });
			this.AddComponent(new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.DataTypes.PFTypes.Boolean, "R2", new NationalInstruments.Core.SMPoint(50, 25)) { Usage = NationalInstruments.CommonModel.TerminalUsage.Optional });
			this.AddComponent(new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.DataTypes.PFTypes.Double, "R3", new NationalInstruments.Core.SMPoint(50, 35)) { Usage = NationalInstruments.CommonModel.TerminalUsage.Optional });
			this.AddComponent(new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.DataTypes.PFTypes.Error, "R4", new NationalInstruments.Core.SMPoint(50, 45)) { Usage = NationalInstruments.CommonModel.TerminalUsage.Optional });
			// Lays out the node once, after all terminals exist.
			this.LayoutMethodCall(NationalInstruments.SourceModel.MethodCallSignatureChangeReason.Initialization);
		}
		
		/// <summary>
		/// Add a parsed element to the element's terminals.
		/// </summary>
		/// <param name="component">The parsed element to add.</param>
		protected override void AddParsedComponent(NationalInstruments.SourceModel.Element component)
		{
			
			// Only terminals take part in replacing defaults.
			var parsedTerminal = component as NationalInstruments.SourceModel.NodeTerminal;
			if (parsedTerminal != null)
			{
				// A saved terminal takes the place of the Init default with the same identifier,
				// so ids stay unique.
				var generatedTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
				if (generatedTerminal != null)
				{
					this.RemoveComponent(generatedTerminal);
				}
			}
			// Every parsed component reaches the base.
			base.AddParsedComponent(component);
		}
		
		/// <summary>
		/// Returns a dictionary mapping node terminal ids to the name of the corresponding property on the node implementation.
		/// </summary>
		public static System.Collections.Generic.IDictionary<string,string> GetTerminalAliases 
		{ 
			// Built on first read. The keys have to match the terminal ids created in Init.
			get
			{
				if (_terminalAliases == null)
				{
					var aliases = new System.Collections.Generic.Dictionary<string, string>();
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
					System.Threading.Interlocked.CompareExchange(ref _terminalAliases, aliases, null);
				}

				return _terminalAliases;
			}
		}
		#endregion

		/// <summary>
		/// Returns a GObject for the given dfir node. The mapping from source element terminals to DFIR node parameters is given in  <see cref="PluginNodeTerminalInfo.GetDfirTerminalForSourceElementTerminal"/>. 
		/// </summary>
		/// <param name="terminalInfo">Contains the mapping from source element terminals to DFIR node parameters.</param>
		/// <returns>A gobject corresponding to the names in terminalInfo.</returns>
		public NationalInstruments.Dfir.Node BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
		{
			// Passes null as the second argument and ignores helper. Changing the terminal ids or
			// names requires the compiler node to change with them.
			return new Restricted.LabVIEW.Analysis.Compilation.FFTSpectrumRealImContinuousSingleChannelCDBNode(this, null, terminalInfo);
		}

		// This section contains generated terminal name constants.  These properties and constants are used by generated 
		// traversals of the source model to locate individual terminals.  

		/// <summary>
		/// The terminal name of "signal".
		/// </summary>
		public const string SignalTerminalName = "signal";
		
		/// <summary>
		/// The terminal name of "averaging parameters".
		/// </summary>
		public const string AveragingParametersTerminalName = "averaging parameters";
		
		/// <summary>
		/// The terminal name of "error in".
		/// </summary>
		public const string ErrorInTerminalName = "error in";
		
		/// <summary>
		/// The terminal name of "restart averaging".
		/// </summary>
		public const string RestartAveragingTerminalName = "restart averaging";
		
		/// <summary>
		/// The terminal name of "window type".
		/// </summary>
		public const string WindowTypeTerminalName = "window type";
		
		/// <summary>
		/// The terminal name of "window parameter".
		/// </summary>
		public const string WindowParameterTerminalName = "window parameter";
		
		/// <summary>
		/// The terminal name of "real".
		/// </summary>
		public const string RealTerminalName = "real";
		
		/// <summary>
		/// The terminal name of "imaginary".
		/// </summary>
		public const string ImaginaryTerminalName = "imaginary";
		
		/// <summary>
		/// The terminal name of "averaging done".
		/// </summary>
		public const string AveragingDoneTerminalName = "averaging done";
		
		/// <summary>
		/// The terminal name of "averages completed".
		/// </summary>
		public const string AveragesCompletedTerminalName = "averages completed";
		
		/// <summary>
		/// The terminal name of "error out".
		/// </summary>
		public const string ErrorOutTerminalName = "error out";
	}
}
