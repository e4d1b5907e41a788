using System.Linq;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
namespace NationalInstruments.Analysis.SourceModel
{
	/// <summary>
	/// Represents the FFT Spectrum (Real-Im) [Single Channel]  palette node.
	/// </summary>
	[NationalInstruments.SourceModel.ExportOverloadInformationAttribute("NI:Analysis:Signal Processing:FFT Spectrum Real-Im Continuous")]
	[System.ComponentModel.Composition.PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
	public sealed class FFTSpectrumRealImContinuousSingleChannelNode : NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode,
		NationalInstruments.Compiler.IDfirBuilderNodeProvider
	{
	    #region Generated Code
		/// <summary>
		/// Key of the saved XML element. Create is registered under this name, so renaming it stops
		/// files written earlier from loading into this node.
		/// </summary>
		internal const string ElementName = "FFTSpectrumRealImContinuousSingleChannel";
		internal static readonly string FunctionIdentifier = NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Measurement:FFT Spectrum (Real-Im) for 1 Chan.gvi");

		/// <summary>
		/// Create a new instance of FFTSpectrumRealImContinuousSingleChannelNode.
		/// </summary>
		public FFTSpectrumRealImContinuousSingleChannelNode()
		{
			// The target uses "::" separators while FunctionIdentifier uses ":". Each string is
			// passed on exactly as written, so neither can be derived from the other.
			this.Target = NationalInstruments.Core.QualifiedName.Parse(NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI::Analysis::Measurement::FFT Spectrum (Real-Im) for 1 Chan.gvi"));
		}
		
		/// <inheritdoc/>
		public override System.Xml.Linq.XName XmlElementName
		{
			// Has to match the name and namespace on the XmlParserFactoryMethodAttribute of
			// Create, or saved nodes are not routed back here.
			get { return System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
		}
		
		/// <summary>
		/// Create an <see cref="FFTSpectrumRealImContinuousSingleChannelNode"/> from an element creation context.
		/// </summary>
		/// <param name="elementCreateInfo">Element creation context for this element.</param>
		/// <returns>A new instance of <see cref="FFTSpectrumRealImContinuousSingleChannelNode"/>.</returns>
		[NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethodAttribute(ElementName, "http://www.ni.com/LabVIEW.VI")]
		public static FFTSpectrumRealImContinuousSingleChannelNode Create(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
		{
			// Init is protected, so this factory is the way the parser gets a node with its full
			// terminal set.
			var element = new FFTSpectrumRealImContinuousSingleChannelNode();
			element.Init(elementCreateInfo);
			return element;
		}
		
		/// <summary>
		/// Filled on first read and shared by all instances. Nothing here locks the
		/// check-then-build, so two threads reading it first could both build it, and each gets
		/// equal contents.
		/// </summary>
		private static System.Collections.Generic.IDictionary<string, string> _terminalAliases = null;
		
		/// <summary>
		/// Initialize an element with its name and graphical representation.
		/// </summary>
		/// <param name="elementCreateInfo">Element creation context for this element.</param>
		protected override void Init(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
		{
			// Base setup has to run before the terminals are added, because AddComponent and
			// LayoutMethodCall work on the element that the base prepares.
			base.Init(elementCreateInfo);
			// Only the signal input is Required; every other terminal is Default. The ids have to
			// stay in step with GetTerminalAliases and with the compiler node. Inputs sit at x 0
			// (left) or y 0 (top), and outputs sit at x 50, spaced 10 apart from y 5.
			this.AddComponent(new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.DoubleAnalogWaveform, "L0", new NationalInstruments.Core.SMPoint(0, 5)) { Usage = NationalInstruments.CommonModel.TerminalUsage.Required });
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
			// Lays out the node once every terminal is present. Adding a terminal after this would
			// leave it out of the initial layout.
			this.LayoutMethodCall(NationalInstruments.SourceModel.MethodCallSignatureChangeReason.Initialization);
		}
		
		/// <summary>
		/// Add a parsed element to the element's terminals.
		/// </summary>
		/// <param name="component">The parsed element to add.</param>
		protected override void AddParsedComponent(NationalInstruments.SourceModel.Element component)
		{
			
			// Anything that is not a terminal goes straight to the base without touching the
			// terminals built in Init.
			var parsedTerminal = component as NationalInstruments.SourceModel.NodeTerminal;
			if (parsedTerminal != null)
			{
				// Matches by TerminalIdentifier, such as "L0". A saved terminal replaces the
				// default one from Init, so the node never holds two terminals with the same id.
				var generatedTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
				if (generatedTerminal != null)
				{
					// If no default terminal has that id, the saved terminal is simply added as an
					// extra.
					this.RemoveComponent(generatedTerminal);
				}
			}
			// Runs for every component, including terminals whose default was just removed.
			base.AddParsedComponent(component);
		}
		
		/// <summary>
		/// Returns a dictionary mapping node terminal ids to the name of the corresponding property on the node implementation.
		/// </summary>
		public static System.Collections.Generic.IDictionary<string,string> GetTerminalAliases 
		{ 
			// Lazily builds the id-to-name table. The names have to equal the terminal name
			// constants below and the parameter names that the compiler node expects.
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
					System.Threading.Volatile.Write(ref _terminalAliases, aliases);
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
			// The helper argument is not used, and null is passed as the second constructor
			// argument. The terminal mapping comes only from terminalInfo.
			return new Restricted.LabVIEW.Analysis.Compilation.FFTSpectrumRealImContinuousSingleChannelNode(this, null, terminalInfo);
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
