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
	/// (Waveform Multiple Channel).
	/// <p/>
	///. Curve Fitting Subpanel
	///</summary>
	[ExportOverloadInformation("NI:Analysis:Math:Exponential Fit"),
	 PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
	public sealed class CurveFittingExponentialWaveformMultipleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
		/// <summary>
		///Defines the function identifier for the 
		///Waveform Multiple Channel
		/// instance of this node
		///</summary>
		internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Fitting:Exponential Fit Waveform NChan.gvi");

		/// <summary>
		/// This element name differs from the single-channel one, so each node type reads back only
		/// its own saved elements.
		/// </summary>
		internal const string ElementName = "CurveFittingExponentialWaveformMultipleChannel";

		/// <summary>
		///<b>Default constructor.</b>
		///</summary>
		public CurveFittingExponentialWaveformMultipleChannelNode()
		{
			// The NChan target distinguishes this overload from the single-channel node, which
			// shares the same ExportOverloadInformation key.
			Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Fitting::Exponential Fit Waveform NChan.gvi"));
		}

		public override System.Xml.Linq.XName XmlElementName
		{
			get
			{
				return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
			}
		}

		[XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
		public static CurveFittingExponentialWaveformMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
		{
			CurveFittingExponentialWaveformMultipleChannelNode element = new CurveFittingExponentialWaveformMultipleChannelNode();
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
			base.Init(elementCreateInfo);
			
			NodeTerminal tmpNodeTerminal0 ;
			
			// The signal is an array of waveforms, one per channel. It is the only Required input.
			// The identifiers and positions match the single-channel node, so the aliases line up.
			tmpNodeTerminal0=new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveformArray1D, "L0",new SMPoint( 0,5));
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
			
			// The fitted result is an array of waveforms, matching the input channels.
			tmpNodeTerminal3=new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveformArray1D, "R0",new SMPoint(50,5));
			tmpNodeTerminal3.Usage = TerminalUsage.Recommended;
			base.AddComponent(tmpNodeTerminal3);
			
			NodeTerminal tmpNodeTerminal4 ;
			
			// Amplitude, damping and offset become arrays here instead of single doubles as in the
			// single-channel node.
			tmpNodeTerminal4=new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R1",new SMPoint( 50,15));
			tmpNodeTerminal4.Usage = TerminalUsage.Recommended;
			base.AddComponent(tmpNodeTerminal4);
			
			NodeTerminal tmpNodeTerminal5 ;
			
			tmpNodeTerminal5=new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R2",new SMPoint( 50,25));
			tmpNodeTerminal5.Usage = TerminalUsage.Recommended;
			base.AddComponent(tmpNodeTerminal5);
			
			NodeTerminal tmpNodeTerminal6 ;
			
			tmpNodeTerminal6=new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R3",new SMPoint( 50,35));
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
			
			// Error in and error out share row 45 on opposite sides.
			tmpNodeTerminal9=new NodeTerminal(Direction.Input, PFTypes.Error, "L4",new SMPoint( 0,45));
			tmpNodeTerminal9.Usage = TerminalUsage.Optional;
			base.AddComponent(tmpNodeTerminal9);
			
			NodeTerminal tmpNodeTerminal10 ;
			
			tmpNodeTerminal10=new NodeTerminal(Direction.Output, PFTypes.Error, "R4",new SMPoint( 50,45));
			tmpNodeTerminal10.Usage = TerminalUsage.Optional;
			base.AddComponent(tmpNodeTerminal10);
			
			NodeTerminal tmpNodeTerminal11 ;
			
			// Residue is also an array here, placed on the bottom edge.
			tmpNodeTerminal11=new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "B2",new SMPoint( 35,50));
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
				// Terminals are matched by TerminalIdentifier. A parsed terminal replaces the Init
				// default with the same identifier, so each identifier appears only once and the
				// file's version wins.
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
			// This builds the multiple-channel compiler node, passing this source node and the
			// terminal info.
			return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.CurveFittingExponentialWaveformMultipleChannelNode(this, null, terminalInfo);
		}
		#endregion
		#region Terminal Names
		
		static IDictionary<string, string> _terminalAliases;
		public static IDictionary<string, string> GetTerminalAliases
		{
			get
			{
				// The table is built on first read and shared by all instances. Keys must match
				// the identifiers in Init, and the names are the same as in the single-channel
				// node.
				if (_terminalAliases == null)
				{
					_terminalAliases = new Dictionary<string, string>();
					_terminalAliases["L0"] = "signal";
					_terminalAliases["L2"] = "weight";
					_terminalAliases["L3"] = "tolerance";
					_terminalAliases["R0"] = "best exponential fit";
					_terminalAliases["R1"] = "amplitude";
					_terminalAliases["R2"] = "damping";
					_terminalAliases["R3"] = "offset";
					_terminalAliases["B0"] = "parameter bounds";
					_terminalAliases["B1"] = "method";
					_terminalAliases["L4"] = "error in";
					_terminalAliases["R4"] = "error out";
					_terminalAliases["B2"] = "residue";
				}
				return _terminalAliases;			
			}
		}
		#endregion
	}
}
