/*
 * Defines a diagram node whose terminals carry one-dimensional double arrays along with double,
 * typedef and error values, and connects it to XML persistence, terminal layout and compilation.
 * The XML factory Create builds the node and runs Init, which adds fifteen terminals at fixed
 * positions and then lays them out. AddParsedComponent lets a parsed terminal replace any existing
 * terminal that has the same identifier, including those Init created. BuildDfirNode hands the
 * node to a compilation-side node of the same class name, and GetTerminalAliases maps the short
 * terminal identifiers to readable names such as y and x.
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
	/// Uses the same overload export string and part metadata as the waveform node class, so both
	/// classes register under one function identity.
	/// </summary>
	[ExportOverloadInformation("NI:Analysis:Math:Gaussian Peak Fit")]
	[PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
	public sealed class CurveFittingGaussianPeakDBLArrayNode : BaseAnalysisNode
		,NationalInstruments.Compiler.IDfirBuilderNodeProvider
	{	
		/// <summary>
		/// Used both by XmlElementName and as the key in the Create factory attribute, so the saved
		/// element name and the parsed element name always match.
		/// </summary>
		internal const string ElementName = "CurveFittingGaussianPeakDBLArray";
		/// <summary>
		/// Uses single-colon separators, while the Target set in the constructor uses double colons
		/// for the same path.
		/// </summary>
		internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Fitting:Gaussian Peak Fit.gvi");
		/// <summary>
		/// Static, so every instance shares it, and it stays null until GetTerminalAliases first
		/// fills it.
		/// </summary>
		private static IDictionary<string, string> _terminalAliases; 
		
		public CurveFittingGaussianPeakDBLArrayNode() : base()
		{
			Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Fitting::Gaussian Peak Fit.gvi"));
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
		/// Create a new CurveFittingGaussianPeakDBLArrayNode element.
		/// </summary>
		/// <param name="elementCreateInfo">The element create information.</param>
		/// <returns>The new CurveFittingGaussianPeakDBLArrayNode element.</returns>
		[XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
		public static CurveFittingGaussianPeakDBLArrayNode Create(IElementCreateInfo elementCreateInfo)
		{
			var me = new CurveFittingGaussianPeakDBLArrayNode();
			// Init has to run before the node is returned because it creates the default terminals
			// that parsed terminals later replace.
			me.Init(elementCreateInfo);
			return me;
		}
		
		protected override void Init(IElementCreateInfo elementCreateInfo)
		{
			base.Init(elementCreateInfo);
			// Inputs sit on the left edge at x 0, spaced 10 apart from y 5, and outputs mirror
			// them on the right edge at x 50. T1 and T2 sit on the top edge at y 0, and B0 to B2
			// sit on the bottom edge at y 50. Only L0 and L1 are Normal, and every other terminal
			// is Optional.
			var L0 = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "L0", new SMPoint(0, 5));
			L0.Usage = TerminalUsage.Normal;
			AddComponent(L0);			
			var L1 = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "L1", new SMPoint(0, 15));
			L1.Usage = TerminalUsage.Normal;
			AddComponent(L1);			
			var L2 = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "L2", new SMPoint(0, 25));
			L2.Usage = TerminalUsage.Optional;
			AddComponent(L2);			
			var L3 = new NodeTerminal(Direction.Input, PFTypes.Double, "L3", new SMPoint(0, 35));
			L3.Usage = TerminalUsage.Optional;
			AddComponent(L3);			
			var T1 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.GaussianPeakFitInitialGuess, "T1", new SMPoint(25, 0));
			T1.Usage = TerminalUsage.Optional;
			AddComponent(T1);			
			var R0 = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R0", new SMPoint(50, 5));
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
			// Runs only after all fifteen terminals exist, so the layout works on the complete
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
			return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.CurveFittingGaussianPeakDBLArrayNode(this, null, terminalInfo);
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
                    // Each key is an identifier that Init creates, so all fifteen terminals have
                    // an alias, for example L0 maps to y and R4 maps to error out.
                    _terminalAliases["L0"] = "y";
					_terminalAliases["L1"] = "x";
					_terminalAliases["L2"] = "weight";
					_terminalAliases["L3"] = "tolerance";
					_terminalAliases["T1"] = "initial guess";
					_terminalAliases["R0"] = "best Gaussian fit";
					_terminalAliases["R1"] = "amplitude";
					_terminalAliases["R2"] = "center";
					_terminalAliases["R3"] = "standard deviation";
					_terminalAliases["B0"] = "parameter bounds";
					_terminalAliases["B1"] = "method";
					_terminalAliases["L4"] = "error in";
					_terminalAliases["T2"] = "offset";
					_terminalAliases["R4"] = "error out";
					_terminalAliases["B2"] = "residue";
				}
				return _terminalAliases;
			}
		}
        
    }
}
