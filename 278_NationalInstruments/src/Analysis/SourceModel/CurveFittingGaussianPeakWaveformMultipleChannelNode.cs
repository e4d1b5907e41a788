/*
 * Describes a diagram node that fits a Gaussian peak to a one-dimensional array of double analog
 * waveforms and passes the fit to a compilation node. The constructor sets the call target. The
 * parser factory Create then runs Init, which adds fourteen terminals at fixed positions and lays
 * them out. When a saved node is read back, AddParsedComponent swaps a default terminal for the
 * parsed one that has the same identifier. GetTerminalAliases maps those identifiers to display
 * names, and BuildDfirNode builds the compilation class of the same name from this node and the
 * compiler's terminal info.
 */
using System;
using System.ComponentModel.Composition;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW;
using NationalInstruments.Restricted.LabVIEW.Analysis;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
	/// <summary>
	/// Fits a waveform signal to a Gaussian model.
	/// </summary>
	[ExportOverloadInformation("NI:Analysis:Math:Gaussian Peak Fit")]
	[PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
	public sealed class CurveFittingGaussianPeakWaveformMultipleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// The Element name for this type.
		/// </summary>
		internal const string ElementName = "CurveFittingGaussianPeakWaveformMultipleChannel";

		/// <summary>
		/// Constructs a new CurveFittingGaussianPeakWaveformMultipleChannelNode.
		/// </summary>
		public CurveFittingGaussianPeakWaveformMultipleChannelNode() : base()
		{
			// The target uses double colons as separators while FunctionIdentifier below uses
			// single colons, so the two strings are not interchangeable.
			Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Fitting::Gaussian Peak Fit Waveform NChan.gvi"));
		}
 		/// <summary>
 		/// Identifies this methodcall.
 		/// </summary>
		internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Fitting:Gaussian Peak Fit Waveform NChan.gvi");
		/// <summary>
		/// The XmlElementName for this type.
		/// </summary>
		public override XName XmlElementName
		{
			// The same element name and namespace pair appears on the Create factory attribute, so
			// both places must change together.
			get {return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");}
		}
		
		/// <summary>
		/// Instantiate a CurveFittingGaussianPeakWaveformMultipleChannelNode from the specified information.
		/// </summary>
		/// <param name="elementCreateInfo">The information required for deserializing a CurveFittingGaussianPeakWaveformMultipleChannelNode.</param>
		/// <returns>The new CurveFittingGaussianPeakWaveformMultipleChannelNode Element instance.</returns>
		[XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
		public static CurveFittingGaussianPeakWaveformMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
		{
			CurveFittingGaussianPeakWaveformMultipleChannelNode node = new CurveFittingGaussianPeakWaveformMultipleChannelNode();
			// Terminals are added by Init, not by the constructor, so only this path yields a node
			// whose terminals are added by this class.
			node.Init(elementCreateInfo);
			return node;
		}
		
		/// <inheritdoc />
		protected override void Init(IElementCreateInfo elementCreateInfo)
		{
 			// call base init method
			base.Init(elementCreateInfo);
			
			// Each terminal gets an identifier, a data type and a point. An x of 0 is the left
			// edge and 50 the right; a y of 0 is the top and 50 the bottom. Side terminals are
			// spaced 10 units apart, from 5 to 45.
			NodeTerminal leftTerminal_0 = new NodeTerminal(Direction.Input,PFTypes.DoubleAnalogWaveformArray1D,"L0",new SMPoint(0f,5f));
			// Only the signal input L0 is marked Control; every other terminal in this node is
			// Optional.
			leftTerminal_0.Usage = TerminalUsage.Control;
			AddComponent(leftTerminal_0);

			NodeTerminal leftTerminal_2 = new NodeTerminal(Direction.Input,PFTypes.DoubleArray1D,"L2",new SMPoint(0f,25f));
			leftTerminal_2.Usage = TerminalUsage.Optional;
			AddComponent(leftTerminal_2);

			NodeTerminal leftTerminal_3 = new NodeTerminal(Direction.Input,PFTypes.Double,"L3",new SMPoint(0f,35f));
			leftTerminal_3.Usage = TerminalUsage.Optional;
			AddComponent(leftTerminal_3);

			// The initial guess, parameter bounds and fit method inputs take analysis typedefs
			// rather than primitive types.
			NodeTerminal topTerminal_1 = new NodeTerminal(Direction.Input,TypedefsForAnalysisNodes.GaussianPeakFitInitialGuess,"T1",new SMPoint(25f,0f));
			topTerminal_1.Usage = TerminalUsage.Optional;
			AddComponent(topTerminal_1);

			NodeTerminal rightTerminal_0 = new NodeTerminal(Direction.Output,PFTypes.DoubleAnalogWaveformArray1D,"R0",new SMPoint(50f,5f));
			rightTerminal_0.Usage = TerminalUsage.Optional;
			AddComponent(rightTerminal_0);

			NodeTerminal rightTerminal_1 = new NodeTerminal(Direction.Output,PFTypes.DoubleArray1D,"R1",new SMPoint(50f,15f));
			rightTerminal_1.Usage = TerminalUsage.Optional;
			AddComponent(rightTerminal_1);

			NodeTerminal rightTerminal_2 = new NodeTerminal(Direction.Output,PFTypes.DoubleArray1D,"R2",new SMPoint(50f,25f));
			rightTerminal_2.Usage = TerminalUsage.Optional;
			AddComponent(rightTerminal_2);

			NodeTerminal rightTerminal_3 = new NodeTerminal(Direction.Output,PFTypes.DoubleArray1D,"R3",new SMPoint(50f,35f));
			rightTerminal_3.Usage = TerminalUsage.Optional;
			AddComponent(rightTerminal_3);

			NodeTerminal bottomTerminal_0 = new NodeTerminal(Direction.Input,TypedefsForAnalysisNodes.GaussianPeakFitParameterBounds,"B0",new SMPoint(15f,50f));
			bottomTerminal_0.Usage = TerminalUsage.Optional;
			AddComponent(bottomTerminal_0);

			NodeTerminal bottomTerminal_1 = new NodeTerminal(Direction.Input,TypedefsForAnalysisNodes.FitMethod,"B1",new SMPoint(25f,50f));
			bottomTerminal_1.Usage = TerminalUsage.Optional;
			AddComponent(bottomTerminal_1);

			NodeTerminal leftTerminal_4 = new NodeTerminal(Direction.Input,PFTypes.Error,"L4",new SMPoint(0f,45f));
			leftTerminal_4.Usage = TerminalUsage.Optional;
			AddComponent(leftTerminal_4);

			// T2 and B2 are outputs even though they sit on the top and bottom edges, next to the
			// T1 and B1 inputs.
			NodeTerminal topTerminal_2 = new NodeTerminal(Direction.Output,PFTypes.DoubleArray1D,"T2",new SMPoint(35f,0f));
			topTerminal_2.Usage = TerminalUsage.Optional;
			AddComponent(topTerminal_2);

			NodeTerminal rightTerminal_4 = new NodeTerminal(Direction.Output,PFTypes.Error,"R4",new SMPoint(50f,45f));
			rightTerminal_4.Usage = TerminalUsage.Optional;
			AddComponent(rightTerminal_4);

			NodeTerminal bottomTerminal_2 = new NodeTerminal(Direction.Output,PFTypes.DoubleArray1D,"B2",new SMPoint(35f,50f));
			bottomTerminal_2.Usage = TerminalUsage.Optional;
			AddComponent(bottomTerminal_2);

			// Layout runs once, after the last of the fourteen terminals has been added.
			LayoutMethodCall();
		}

		/// <inheritdoc />
		protected override void AddParsedComponent(Element component)
		{
			// If a terminal with the same identifier already exists, it is removed first, so the
			// node keeps one terminal per identifier. For example, a parsed R2 replaces the
			// default R2 at (50, 25).
			NodeTerminal parsedTerminal = component as NodeTerminal;
			if (parsedTerminal != null)
			{
				// FirstOrDefault finds at most one match. Components that are not terminals, and
				// terminals with identifiers not created in Init, go straight to the base method.
				var foundTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
				if (foundTerminal != null)
				{
					RemoveComponent(foundTerminal);
				}
			}
			base.AddParsedComponent(component);
		}
		
		#pragma warning disable 1591
		public NationalInstruments.Dfir.Node BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
		{
			// Each call creates a new compilation node bound to this source node and the given
			// terminal info.
			return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.CurveFittingGaussianPeakWaveformMultipleChannelNode(this, null, terminalInfo);
		}
		
		/// <summary>
		/// The alias table is static, so one dictionary is shared by every instance. It is built on
		/// the first read of GetTerminalAliases.
		/// </summary>
		static IDictionary<string, string> _terminalAliases = null;
		public static IDictionary<string, string> GetTerminalAliases
		{
			get 
			{ 
				// Later reads return the same dictionary, so a change made through the returned
				// IDictionary is seen by every later caller.
				if (_terminalAliases == null)
				{
					_terminalAliases = new Dictionary<string, string>();
					// Keys match the identifiers given in Init, one for each of the fourteen
					// terminals; for example, R2 maps to "center" and T2 to "offset".
					_terminalAliases["L0"] = "signal";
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
 		#pragma warning restore 1591 
	}
}
