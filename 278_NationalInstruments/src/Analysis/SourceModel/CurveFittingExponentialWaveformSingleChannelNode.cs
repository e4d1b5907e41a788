using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.PlatformFramework;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Dfir.Plugin;
using System.Xml.Linq;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;
using Terminal = NationalInstruments.SourceModel.Terminal;

namespace NationalInstruments.Analysis.SourceModel
{
	/// <summary>
	///A node that implements the Curve Fitting:Exponential Fit waveform (NI_AALBase.lvlib:Exponential Fit Waveform.gvi) API
	/// (Waveform Single Channel).
	/// <p/>
	///. Curve Fitting Subpanel
	///</summary>
	[ExportOverloadInformation("NI:Analysis:Math:Exponential Fit"),
	 PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
	public sealed class CurveFittingExponentialWaveformSingleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
		/// <summary>
		///Defines the function identifier for the 
		///Waveform Single Channel
		/// instance of this node
		///</summary>
		internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Fitting:Exponential Fit Waveform.gvi");

		/// <summary>
		/// Together with the namespace below, this name forms the XML element in saved files.
		/// XmlElementName and the Create factory must use the same pair, or saved nodes will not be
		/// read back as this class.
		/// </summary>
		internal const string ElementName = "CurveFittingExponentialWaveformSingleChannel";

		/// <summary>
		///<b>Default constructor.</b>
		///</summary>
		public CurveFittingExponentialWaveformSingleChannelNode()
		{
			// Target is set in the constructor, so a node built directly and one built through
			// Create carry the same qualified name before Init runs.
			Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Fitting::Exponential Fit Waveform.gvi"));
		}

		public override System.Xml.Linq.XName XmlElementName
		{
			get
			{
				return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
			}
		}

		/// <summary>
		/// The parser finds this factory by element name and namespace. Create runs Init, so a node
		/// read from a file first gets all twelve default terminals, and the terminals parsed from
		/// the file then replace them in AddParsedComponent.
		/// </summary>
		[XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
		public static CurveFittingExponentialWaveformSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
		{
			CurveFittingExponentialWaveformSingleChannelNode element = new CurveFittingExponentialWaveformSingleChannelNode();
			element.Init(elementCreateInfo);
			return element;
		}

		/// <summary>
		///Constructs this element's standard components according to its
		///current properties and assigns them according to those properties.  Note that only
		///elements which are created and inserted via XML factory methods will begin with
		///a full set of components.  Elements created via GObject factory methods will often
		///be "incomplete" until this function has been called.
		///</summary>
		/// <param name="elementCreateInfo">Optional element creation information</param>
		protected override void Init(IElementCreateInfo elementCreateInfo)
		{
			// Base setup runs before any terminal is added, so the terminals below are added to an
			// initialized element.
			base.Init(elementCreateInfo);
			
			NodeTerminal tmpNodeTerminal0 ;
			
			// Identifiers such as "L0" are what saved files match on in AddParsedComponent and
			// what GetTerminalAliases uses as keys. Renaming one breaks both lookups. Signal is
			// the only Required input.
			tmpNodeTerminal0=new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "L0",new SMPoint( 0,5));
			tmpNodeTerminal0.Usage = TerminalUsage.Required;
			base.AddComponent(tmpNodeTerminal0);
			
			NodeTerminal tmpNodeTerminal1 ;
			
			tmpNodeTerminal1=new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "L2",new SMPoint( 0,25));
			tmpNodeTerminal1.Usage = TerminalUsage.Recommended;
			base.AddComponent(tmpNodeTerminal1);

			NodeTerminal tmpNodeTerminal2 ;
			
			tmpNodeTerminal2=new NodeTerminal(Direction.Input, PFTypes.Double, "L3",new SMPoint( 0,35));
			tmpNodeTerminal2.Usage = TerminalUsage.Recommended;
			base.AddComponent(tmpNodeTerminal2);
			
			
			NodeTerminal tmpNodeTerminal3 ;
			
			// Outputs sit at x 50 and inputs at x 0, in rows 10 apart from y 5 to 45. Bottom-edge
			// terminals sit at y 50 with x 15, 25 and 35.
			tmpNodeTerminal3=new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "R0",new SMPoint(50,5));
			tmpNodeTerminal3.Usage = TerminalUsage.Recommended;
			base.AddComponent(tmpNodeTerminal3);
			
			NodeTerminal tmpNodeTerminal4 ;
			
			tmpNodeTerminal4=new NodeTerminal(Direction.Output, PFTypes.Double, "R1",new SMPoint( 50,15));
			tmpNodeTerminal4.Usage = TerminalUsage.Recommended;
			base.AddComponent(tmpNodeTerminal4);
			
			NodeTerminal tmpNodeTerminal5 ;
			
			tmpNodeTerminal5=new NodeTerminal(Direction.Output, PFTypes.Double, "R2",new SMPoint( 50,25));
			tmpNodeTerminal5.Usage = TerminalUsage.Recommended;
			base.AddComponent(tmpNodeTerminal5);
			
			NodeTerminal tmpNodeTerminal6 ;
			
			tmpNodeTerminal6=new NodeTerminal(Direction.Output, PFTypes.Double, "R3",new SMPoint( 50,35));
			tmpNodeTerminal6.Usage = TerminalUsage.Recommended;
			base.AddComponent(tmpNodeTerminal6);
			
			NodeTerminal tmpNodeTerminal7 ;
			
			tmpNodeTerminal7=new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ExponentialFitParameterBounds, "B0",new SMPoint( 15,50));
			tmpNodeTerminal7.Usage = TerminalUsage.Recommended;
			base.AddComponent(tmpNodeTerminal7);
			
			NodeTerminal tmpNodeTerminal8 ;
			
			tmpNodeTerminal8=new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.FitMethod, "B1",new SMPoint( 25,50));
			tmpNodeTerminal8.Usage = TerminalUsage.Optional;
			base.AddComponent(tmpNodeTerminal8);
			
			NodeTerminal tmpNodeTerminal9 ;
			
			// Error in and error out share row 45 on opposite sides, so the error wire passes
			// straight across the node.
			tmpNodeTerminal9=new NodeTerminal(Direction.Input, PFTypes.Error, "L4",new SMPoint( 0,45));
			tmpNodeTerminal9.Usage = TerminalUsage.Optional;
			base.AddComponent(tmpNodeTerminal9);
			
			NodeTerminal tmpNodeTerminal10 ;
			
			tmpNodeTerminal10=new NodeTerminal(Direction.Output, PFTypes.Error, "R4",new SMPoint( 50,45));
			tmpNodeTerminal10.Usage = TerminalUsage.Optional;
			base.AddComponent(tmpNodeTerminal10);
			
			NodeTerminal tmpNodeTerminal11 ;
			
			// Residue is an output placed on the bottom edge at x 35, not on the right side like
			// the other outputs.
			tmpNodeTerminal11=new NodeTerminal(Direction.Output, PFTypes.Double, "B2",new SMPoint( 35,50));
			tmpNodeTerminal11.Usage = TerminalUsage.Optional;
			base.AddComponent(tmpNodeTerminal11);
			
			// Layout runs once, after all twelve terminals have been added.
			this.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
		}
		
		protected override void AddParsedComponent(Element component)
		{
		
			NodeTerminal parsedTerminal = component as NodeTerminal;
			if (parsedTerminal != null)
			{
				// Terminals are matched by TerminalIdentifier, not by reference, because the Init
				// terminals and the parsed ones are separate objects. Removing the match first
				// keeps one terminal per identifier, and the file's version wins. Identifiers not
				// found in the file keep their Init defaults.
				Terminal duplicate = Terminals.FirstOrDefault( t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
				if (duplicate != null)
				{
					// We've found an existing terminal on the node that has the
					// same terminal identifier as the terminal that we are
					// parsing. This is because we've added new components
					// that we weren't previously accounting for. In any
					// case, we want to trust the XML node and update the
					// source model for this node.
					RemoveComponent(duplicate);
				}
			}
			//Add the parsed component
			base.AddParsedComponent(component);
		}
		
		#region IDfirBuilderNodeProvider Members

		public Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			// The compiler-side node of the same name in the Compilation namespace receives this
			// source node and the terminal info.
			return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.CurveFittingExponentialWaveformSingleChannelNode(this, null, terminalInfo);
		}
		#endregion
		#region Terminal Names
		
		
		/// <summary>
		///a constant string for the "Signal" terminal name
		///</summary>
		public const string SignalTerminalName = "signal";
		
		/// <summary>
		///a constant string for the "Weight" terminal name
		///</summary>
		public const string WeightTerminalName = "weight";
		
		/// <summary>
		///a constant string for the "Tolerance" terminal name
		///</summary>
		public const string ToleranceTerminalName = "tolerance";
		
		/// <summary>
		///a constant string for the "Best Exponential Fit" terminal name
		///</summary>
		public const string BestExponentialFitTerminalName = "best exponential fit";
		
		/// <summary>
		///a constant string for the "Amplitude" terminal name
		///</summary>
		public const string AmplitudeTerminalName = "amplitude";
		
		/// <summary>
		///a constant string for the "Damping" terminal name
		///</summary>
		public const string DampingTerminalName = "damping";
		
		/// <summary>
		///a constant string for the "Offset" terminal name
		///</summary>
		public const string OffsetTerminalName = "offset";
		
		/// <summary>
		///a constant string for the "Parameter Bounds" terminal name
		///</summary>
		public const string ParameterBoundsTerminalName = "parameter bounds";
		
		/// <summary>
		///a constant string for the "Method" terminal name
		///</summary>
		public const string MethodTerminalName = "method";
		
		/// <summary>
		///a constant string for the "Error In" terminal name
		///</summary>
		public const string ErrorInTerminalName = "error in";
		
		/// <summary>
		///a constant string for the "Error Out" terminal name
		///</summary>
		public const string ErrorOutTerminalName = "error out";
		
		/// <summary>
		///a constant string for the "Residue" terminal name
		///</summary>
		public const string ResidueTerminalName = "residue";

		static IDictionary<string, string> _terminalAliases;
		public static IDictionary<string, string> GetTerminalAliases
		{
			get
			{
				// The table is built on first read and shared by all instances. Its keys must
				// match the identifiers added in Init.
				if (_terminalAliases == null)
				{
					_terminalAliases = new Dictionary<string, string>();
					_terminalAliases["L0"] = SignalTerminalName;
					_terminalAliases["L2"] = WeightTerminalName;
					_terminalAliases["L3"] = ToleranceTerminalName;
					_terminalAliases["R0"] = BestExponentialFitTerminalName;
					_terminalAliases["R1"] = AmplitudeTerminalName;
					_terminalAliases["R2"] = DampingTerminalName;
					_terminalAliases["R3"] = OffsetTerminalName;
					_terminalAliases["B0"] = ParameterBoundsTerminalName;
					_terminalAliases["B1"] = MethodTerminalName;
					_terminalAliases["L4"] = ErrorInTerminalName;
					_terminalAliases["R4"] = ErrorOutTerminalName;
					_terminalAliases["B2"] = ResidueTerminalName;
				}
				return _terminalAliases;			
			}
		}
		#endregion
	}
}
