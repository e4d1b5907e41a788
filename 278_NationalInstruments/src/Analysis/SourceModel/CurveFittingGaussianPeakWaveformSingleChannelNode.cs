/*
 * Defines a diagram node whose main input and best-fit output are analog waveforms of doubles, and
 * connects it to XML persistence, terminal layout and compilation. It shares its function export
 * with the array-based node, but it takes one signal input instead of separate y and x arrays. The
 * XML factory Create builds the node and runs Init, which adds fourteen terminals and then lays
 * them out. AddParsedComponent lets a parsed terminal replace any existing terminal with the same
 * identifier. BuildDfirNode passes the node to a compilation-side node of the same class name, and
 * GetTerminalAliases maps terminal identifiers to the public name constants declared here.
 */
using NationalInstruments.Analysis;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Restricted.Analysis.SourceModel;
using System.ComponentModel.Composition;
using NationalInstruments.Restricted;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;
 
namespace NationalInstruments.Analysis.SourceModel
{
	/// <summary>
	/// Uses the same overload export string and part metadata as the array node class, so both
	/// classes register under one function identity.
	/// </summary>
	[ExportOverloadInformation("NI:Analysis:Math:Gaussian Peak Fit")]
	[PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
	public sealed class CurveFittingGaussianPeakWaveformSingleChannelNode : BaseAnalysisNode
		,NationalInstruments.Compiler.IDfirBuilderNodeProvider
	{	
		/// <summary>
		/// Used both by XmlElementName and as the key in the Create factory attribute, so the saved
		/// element name and the parsed element name always match.
		/// </summary>
		internal const string ElementName = "CurveFittingGaussianPeakWaveformSingleChannel";
		/// <summary>
		/// Uses single-colon separators, while the Target set in the constructor uses double colons
		/// for the same path.
		/// </summary>
		internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Fitting:Gaussian Peak Fit Waveform.gvi");
		/// <summary>
		/// Static, so every instance shares it, and it stays null until GetTerminalAliases first
		/// fills it.
		/// </summary>
		private static IDictionary<string, string> _terminalAliases; 

        /// <summary>
        /// The public name constants below supply the alias values in GetTerminalAliases, so
        /// changing one changes the name reported for its terminal identifier.
        /// </summary>
        public const string SignalTerminalName = "signal";

		public const string WeightTerminalName = "weight";

		public const string ToleranceTerminalName = "tolerance";

		public const string InitialGuessTerminalName = "initial guess";

		public const string BestGaussianFitTerminalName = "best Gaussian fit";

		public const string AmplitudeTerminalName = "amplitude";

		public const string CenterTerminalName = "center";

		public const string StandardDeviationTerminalName = "standard deviation";

		public const string ParameterBoundsTerminalName = "parameter bounds";

		public const string MethodTerminalName = "method";

		public const string ErrorInTerminalName = "error in";

		public const string OffsetTerminalName = "offset";

		public const string ErrorOutTerminalName = "error out";

		public const string ResidueTerminalName = "residue";

		public CurveFittingGaussianPeakWaveformSingleChannelNode() : base()
		{
			Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Fitting::Gaussian Peak Fit Waveform.gvi"));
		}
		
		/// <summary>
		/// Gets the XML element name for this source model element.
		/// </summary>
		/// <value>XML element name for this source model element as an `XName`.</value>
		/// <remarks>Derived sources using `XmlSourceElementHelpers.GenerateCreateMethodForSourceModel`
		/// depend on this property.</remarks>
		public override XName XmlElementName
		{
			get 
			{
				return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
			}
		}
		#region Create
	
		/// <summary>
		/// Create a new CurveFittingGaussianPeakWaveformSingleChannelNode element.
		/// </summary>
		/// <param name="elementCreateInfo">The element create information.</param>
		/// <returns>The new CurveFittingGaussianPeakWaveformSingleChannelNode element.</returns>
		[XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
		public static CurveFittingGaussianPeakWaveformSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
		{
			var me = new CurveFittingGaussianPeakWaveformSingleChannelNode();
			// Init has to run before the node is returned because it creates the default terminals
			// that parsed terminals later replace.
			me.Init(elementCreateInfo);
			return me;
		}
		
		protected override void Init(IElementCreateInfo elementCreateInfo)
		{
			base.Init(elementCreateInfo);
			// Only L0 is Normal, and every other terminal is Optional. No L1 is created, so the
			// left-edge slot at y 15 stays empty while L2, L3 and L4 keep the y values 25, 35 and
			// 45.
			var L0 = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "L0", new SMPoint(0, 5));
			L0.Usage = TerminalUsage.Normal;
			AddComponent(L0);			
			var L2 = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "L2", new SMPoint(0, 25));
			L2.Usage = TerminalUsage.Optional;
			AddComponent(L2);			
			var L3 = new NodeTerminal(Direction.Input, PFTypes.Double, "L3", new SMPoint(0, 35));
			L3.Usage = TerminalUsage.Optional;
			AddComponent(L3);			
			var T1 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.GaussianPeakFitInitialGuess, "T1", new SMPoint(25, 0));
			T1.Usage = TerminalUsage.Optional;
			AddComponent(T1);			
			// R0 uses the same waveform type as L0, while the other outputs are doubles or errors.
			var R0 = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "R0", new SMPoint(50, 5));
			R0.Usage = TerminalUsage.Optional;
			AddComponent(R0);			
			var R1 = new NodeTerminal(Direction.Output, PFTypes.Double, "R1", new SMPoint(50, 15));
			R1.Usage = TerminalUsage.Optional;
			AddComponent(R1);			
			var R2 = new NodeTerminal(Direction.Output, PFTypes.Double, "R2", new SMPoint(50, 25));
			R2.Usage = TerminalUsage.Optional;
			AddComponent(R2);			
			var R3 = new NodeTerminal(Direction.Output, PFTypes.Double, "R3", new SMPoint(50, 35));
			R3.Usage = TerminalUsage.Optional;
			AddComponent(R3);			
			// B0 and B1 sit on the bottom edge at y 50, and T1 and T2 sit on the top edge at y 0,
			// at the same places as in the array node.
			var B0 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.GaussianPeakFitParameterBounds, "B0", new SMPoint(15, 50));
			B0.Usage = TerminalUsage.Optional;
			AddComponent(B0);			
			var B1 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.FitMethod, "B1", new SMPoint(25, 50));
			B1.Usage = TerminalUsage.Optional;
			AddComponent(B1);			
			var L4 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
			L4.Usage = TerminalUsage.Optional;
			AddComponent(L4);			
			var T2 = new NodeTerminal(Direction.Output, PFTypes.Double, "T2", new SMPoint(35, 0));
			T2.Usage = TerminalUsage.Optional;
			AddComponent(T2);			
			var R4 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
			R4.Usage = TerminalUsage.Optional;
			AddComponent(R4);			
			var B2 = new NodeTerminal(Direction.Output, PFTypes.Double, "B2", new SMPoint(35, 50));
			B2.Usage = TerminalUsage.Optional;
			AddComponent(B2);
			// Runs only after all fourteen terminals exist, so the layout works on the complete
			// set.
			LayoutMethodCall();
		}
		#endregion

		// NOTE: Since we're adding terminals sequentially in the API node initialization and not in the order they were declared
		// in the prototype, we need to make this special case for terminal positioning.
		protected override void AddParsedComponent(Element component)
		{
			var terminal = component as NodeTerminal;
			if (terminal != null)
			{
				// Matches on TerminalIdentifier alone, so direction and data type are ignored, and
				// at most the first match is removed.
				var equal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == terminal.TerminalIdentifier);
				if (equal != null)
				{
					// Removing the existing terminal keeps identifiers unique, so the parsed
					// terminal replaces the one Init made instead of sitting beside it as a
					// duplicate.
					RemoveComponent(equal);
				}
			}

			// Components that are not terminals, and terminals with new identifiers, reach the
			// base unchanged.
			base.AddParsedComponent(component);
		}	
		
		public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			// Passes this source node and terminalInfo to the compilation node, with null as the
			// second constructor argument.
			return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.CurveFittingGaussianPeakWaveformSingleChannelNode(this, null, terminalInfo);
		}


		/// <summary>
		/// Gets a dictionary of terminal aliases.
		/// </summary>
		/// <remarks>
		/// The key is the terminal identifer in the node prototype, the value is the terminal name in current MocCommon resource file.
		/// </remarks>
        public static IDictionary<string, string> GetTerminalAliases
		{
			get	
			{
				// Built lazily on first access, and every later call returns the same dictionary
				// instance.
				if (_terminalAliases == null)
				{
				    _terminalAliases = new Dictionary<string, string>();
                    // Each of the fourteen identifiers that Init creates gets an entry, and there
                    // is no L1 key because that terminal never exists here. For example, L0 maps
                    // to signal.
                    _terminalAliases["L0"] = SignalTerminalName;

					_terminalAliases["L2"] = WeightTerminalName;

					_terminalAliases["L3"] = ToleranceTerminalName;

					_terminalAliases["T1"] = InitialGuessTerminalName;

					_terminalAliases["R0"] = BestGaussianFitTerminalName;

					_terminalAliases["R1"] = AmplitudeTerminalName;

					_terminalAliases["R2"] = CenterTerminalName;

					_terminalAliases["R3"] = StandardDeviationTerminalName;

					_terminalAliases["B0"] = ParameterBoundsTerminalName;

					_terminalAliases["B1"] = MethodTerminalName;

					_terminalAliases["L4"] = ErrorInTerminalName;

					_terminalAliases["T2"] = OffsetTerminalName;

					_terminalAliases["R4"] = ErrorOutTerminalName;

					_terminalAliases["B2"] = ResidueTerminalName;
				}
				return _terminalAliases;
			}
		}
        
    }
}
