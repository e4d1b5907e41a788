/*
 * Defines the source-model palette node for the multi-channel real/imaginary FFT spectrum. It
 * builds the node's terminal set, rebuilds that set from saved XML, and hands the node to
 * compilation. Create calls the constructor, which sets Target, and then Init, which adds eleven
 * terminals at fixed positions and lays them out. While a file is parsed, AddParsedComponent lets
 * each stored terminal replace the generated terminal with the same identifier. GetTerminalAliases
 * maps terminal identifiers to property names through one static dictionary shared by all
 * instances, and BuildDfirNode passes this node and the terminal mapping to a compilation node of
 * the same class name.
 */
using System.Linq;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
namespace NationalInstruments.Analysis.SourceModel
{
	/// <summary>
	/// Represents the FFT Spectrum (Real-Im) [N Channel]  palette node.
	/// </summary>
	[NationalInstruments.SourceModel.ExportOverloadInformationAttribute("NI:Analysis:Signal Processing:FFT Spectrum Real-Im Continuous")]
	[System.ComponentModel.Composition.PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
	public sealed class FFTSpectrumRealImContinuousMultipleChannelNode : NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode,
		NationalInstruments.Compiler.IDfirBuilderNodeProvider
	{
	    #region Generated Code
		/// <summary>
		/// XmlElementName and the parser factory attribute on Create both use this name, so the
		/// written element name and the name the factory is registered under stay the same;
		/// changing it changes which saved elements map to this class.
		/// </summary>
		internal const string ElementName = "FFTSpectrumRealImContinuousMultipleChannel";
		internal static readonly string FunctionIdentifier = NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Measurement:FFT Spectrum (Real-Im) for N Chan.gvi");

		/// <summary>
		/// Create a new instance of FFTSpectrumRealImContinuousMultipleChannelNode.
		/// </summary>
		public FFTSpectrumRealImContinuousMultipleChannelNode()
		{
			// Target is parsed from a name with double-colon separators. Because the constructor
			// sets it, the node has a Target before Create calls Init.
			this.Target = NationalInstruments.Core.QualifiedName.Parse(NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI::Analysis::Measurement::FFT Spectrum (Real-Im) for N Chan.gvi"));
		}
		
		/// <inheritdoc/>
		public override System.Xml.Linq.XName XmlElementName
		{
			// The namespace here matches the one on Create's factory attribute, so writing and
			// reading use one name-plus-namespace pair.
			get { return System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
		}
		
		/// <summary>
		/// Create an <see cref="FFTSpectrumRealImContinuousMultipleChannelNode"/> from an element creation context.
		/// </summary>
		/// <param name="elementCreateInfo">Element creation context for this element.</param>
		/// <returns>A new instance of <see cref="FFTSpectrumRealImContinuousMultipleChannelNode"/>.</returns>
		[NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethodAttribute(ElementName, "http://www.ni.com/LabVIEW.VI")]
		public static FFTSpectrumRealImContinuousMultipleChannelNode Create(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
		{
			var element = new FFTSpectrumRealImContinuousMultipleChannelNode();
			// A node built only with the constructor has no terminals; Init is what adds them and
			// lays them out.
			element.Init(elementCreateInfo);
			return element;
		}
		
		/// <summary>
		/// Holds the alias map built on the first read of GetTerminalAliases; null means it has not
		/// been built yet. Because the field is static, every instance shares it.
		/// </summary>
		private static System.Collections.Generic.IDictionary<string, string> _terminalAliases = null;
		
		/// <summary>
		/// Initialize an element with its name and graphical representation.
		/// </summary>
		/// <param name="elementCreateInfo">Element creation context for this element.</param>
		protected override void Init(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
		{
			base.Init(elementCreateInfo);
			// Inputs sit on the left edge (x 0, y 5, 35 and 45), more inputs sit on the top edge
			// (y 0, x 15, 25 and 35), and outputs sit on the right edge (x 50, y 5 to 45 in steps
			// of 10). Only L0 is Required; all other terminals are Optional.
			this.AddComponent(new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.DoubleAnalogWaveformArray1D, "L0", new NationalInstruments.Core.SMPoint(0, 5)) { Usage = NationalInstruments.CommonModel.TerminalUsage.Required });
			this.AddComponent(new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, Analysis.SourceModel.TypedefsForAnalysisNodes.AveragingParameters, "L3", new NationalInstruments.Core.SMPoint(0, 35)) { Usage = NationalInstruments.CommonModel.TerminalUsage.Optional });
			this.AddComponent(new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Boolean, "T0", new NationalInstruments.Core.SMPoint(15, 0)) { Usage = NationalInstruments.CommonModel.TerminalUsage.Optional });
			this.AddComponent(new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, Analysis.SourceModel.TypedefsForAnalysisNodes.WindowType, "T1", new NationalInstruments.Core.SMPoint(25, 0)) { Usage = NationalInstruments.CommonModel.TerminalUsage.Optional });
			this.AddComponent(new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Output, Analysis.SourceModel.TypedefsForAnalysisNodes.ArrayOfRealSpectrum, "R0", new NationalInstruments.Core.SMPoint(50, 5)) { Usage = NationalInstruments.CommonModel.TerminalUsage.Optional });
			this.AddComponent(new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Output, Analysis.SourceModel.TypedefsForAnalysisNodes.ArrayOfImaginarySpectrum, "R1", new NationalInstruments.Core.SMPoint(50, 15)) { Usage = NationalInstruments.CommonModel.TerminalUsage.Optional });
			this.AddComponent(new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.DataTypes.PFTypes.Boolean, "R2", new NationalInstruments.Core.SMPoint(50, 25)) { Usage = NationalInstruments.CommonModel.TerminalUsage.Optional });
			this.AddComponent(new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.DataTypes.PFTypes.Double, "R3", new NationalInstruments.Core.SMPoint(50, 35)) { Usage = NationalInstruments.CommonModel.TerminalUsage.Optional });
			this.AddComponent(new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Error, "L4", new NationalInstruments.Core.SMPoint(0, 45)) { Usage = NationalInstruments.CommonModel.TerminalUsage.Optional });
			this.AddComponent(new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "T2", new NationalInstruments.Core.SMPoint(35, 0)) { Usage = NationalInstruments.CommonModel.TerminalUsage.Optional });
			this.AddComponent(new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.DataTypes.PFTypes.Error, "R4", new NationalInstruments.Core.SMPoint(50, 45)) { Usage = NationalInstruments.CommonModel.TerminalUsage.Optional });
			// Layout runs after every terminal is added, so it works with the full set of eleven.
			this.LayoutMethodCall(NationalInstruments.SourceModel.MethodCallSignatureChangeReason.Initialization);
		}
		
		/// <summary>
		/// Add a parsed element to the element's terminals.
		/// </summary>
		/// <param name="component">The parsed element to add.</param>
		protected override void AddParsedComponent(NationalInstruments.SourceModel.Element component)
		{
			
			// Components that are not NodeTerminals skip the replacement step and go straight to
			// the base class.
			var parsedTerminal = component as NationalInstruments.SourceModel.NodeTerminal;
			if (parsedTerminal != null)
			{
				// Matching is by TerminalIdentifier, such as "L3", and only the first match is
				// taken. A parsed terminal whose identifier Init never created removes nothing and
				// is simply added.
				var generatedTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
				if (generatedTerminal != null)
				{
					// Removing the generated terminal before adding the parsed one leaves one
					// terminal per identifier. For example, the parsed L4 takes the place of the
					// L4 that Init added, keeping whatever the file stored.
					this.RemoveComponent(generatedTerminal);
				}
			}
			base.AddParsedComponent(component);
		}
		
		/// <summary>
		/// Returns a dictionary mapping node terminal ids to the name of the corresponding property on the node implementation.
		/// </summary>
		public static System.Collections.Generic.IDictionary<string,string> GetTerminalAliases 
		{ 
			get
			{
				if (_terminalAliases == null)
				{
					// The dictionary is built once here; every later read skips this block and
					// returns the same instance.
					_terminalAliases = new System.Collections.Generic.Dictionary<string, string>();
					// Keys are the terminal identifiers from Init, for example "L0" maps to
					// "signal" and "R4" to "error out". A terminal added in Init without a
					// matching entry here would have no alias.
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

				// The dictionary itself is returned, not a copy, so any change a caller makes is
				// seen by every later caller.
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
			// The compilation-side node gets this source node and terminalInfo, with null as its
			// second argument; the helper parameter is not passed on.
			return new Restricted.LabVIEW.Analysis.Compilation.FFTSpectrumRealImContinuousMultipleChannelNode(this, null, terminalInfo);
		}
	}
}
