/*
 * Declares the multi-channel counterpart of the array-of-pairs resample node. It has the same ten
 * terminal identifiers and positions, but its data terminals carry array or cluster-array types.
 * The constructor sets Target, and Create then calls Init, which adds the defaults and runs the
 * layout step. AddParsedComponent replaces any default whose identifier matches a parsed terminal.
 * BuildDfirNode passes the node to the compilation-side class of the same name. A lazily built
 * static table maps each identifier to a display name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DataTypes;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;
using Direction = NationalInstruments.SourceModel.Direction;
using Terminal = NationalInstruments.SourceModel.Terminal;

namespace NationalInstruments.Analysis.SourceModel
{
	/// <summary>
	/// Shares this export name with ResampleVariableToConstantArrayOfPairsNode; the two differ in
	/// their terminal types.
	/// </summary>
	[ExportOverloadInformation("NI:Analysis:Signal Processing:Resample Variable to Constant")]
	[PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
	public sealed class ResampleVariableToConstantNArraysOfPairsNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// Must match the XmlParserFactoryMethod name on Create and is used by XmlElementName.
		/// </summary>
		internal const string ElementName = "ResampleVariableToConstantNArraysOfPairs";

		private static IDictionary<string, string> _terminalAliases;

		/// <summary>
		/// Identifies the N-arrays .gvi; Target in the constructor names it in double-colon form.
		/// </summary>
		internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Resampling:Resample N Arrays of Pairs (single shot).gvi");

		public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

		public ResampleVariableToConstantNArraysOfPairsNode()
		{
			base.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Resampling::Resample N Arrays of Pairs (single shot).gvi"));
		}

		[XmlParserFactoryMethod("ResampleVariableToConstantNArraysOfPairs", "http://www.ni.com/LabVIEW.VI")]
		public static ResampleVariableToConstantNArraysOfPairsNode Create(IElementCreateInfo elementCreateInfo)
		{
			// Construction sets Target, and Init supplies the default terminals before any parsed
			// ones can replace them.
			ResampleVariableToConstantNArraysOfPairsNode resampleVariableToConstantNArraysOfPairsNode = new ResampleVariableToConstantNArraysOfPairsNode();
			resampleVariableToConstantNArraysOfPairsNode.Init(elementCreateInfo);
			return resampleVariableToConstantNArraysOfPairsNode;
		}

		protected override void Init(IElementCreateInfo elementCreateInfo)
		{
			// The layout matches the single-array node: left and right slot n sits at y=5+10n, for
			// example L3 at 35. T2 and B2 sit at x=35 on the top and bottom edges.
			base.Init(elementCreateInfo);
			// The only Required terminal takes an array of clusters of pair arrays, and T2 returns
			// the matching output type.
			NodeTerminal component = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ArrayOfClusterOfArrayOfPairsIn, "L0", new SMPoint(0f, 5f))
			{
				Usage = TerminalUsage.Required
			};
			base.AddComponent(component);
			NodeTerminal component2 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "L1", new SMPoint(0f, 15f))
			{
				Usage = TerminalUsage.Control
			};
			base.AddComponent(component2);
			NodeTerminal component3 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "L2", new SMPoint(0f, 25f))
			{
				Usage = TerminalUsage.Control
			};
			base.AddComponent(component3);
			NodeTerminal component4 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ResampleInterpolationMode, "L3", new SMPoint(0f, 35f))
			{
				Usage = TerminalUsage.Control
			};
			base.AddComponent(component4);
			// The per-channel outputs R0, R1 and B2 are 1D arrays, where the single-array node
			// uses scalars.
			NodeTerminal component5 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.DoubleAnalogWaveformArray1D, "R0", new SMPoint(50f, 5f))
			{
				Usage = TerminalUsage.Control
			};
			base.AddComponent(component5);
			NodeTerminal component6 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.DoubleArray1D, "R1", new SMPoint(50f, 15f))
			{
				Usage = TerminalUsage.Control
			};
			base.AddComponent(component6);
			NodeTerminal component7 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Error, "L4", new SMPoint(0f, 45f))
			{
				Usage = TerminalUsage.Control
			};
			base.AddComponent(component7);
			NodeTerminal component8 = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ArrayOfClusterOfArrayOfPairsOut, "T2", new SMPoint(35f, 0f))
			{
				Usage = TerminalUsage.Control
			};
			base.AddComponent(component8);
			NodeTerminal component9 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.Error, "R4", new SMPoint(50f, 45f))
			{
				Usage = TerminalUsage.Control
			};
			base.AddComponent(component9);
			// Even though it sits on the bottom edge, B2 is an output.
			NodeTerminal component10 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.BooleanArray1D, "B2", new SMPoint(35f, 50f))
			{
				Usage = TerminalUsage.Control
			};
			base.AddComponent(component10);
			// Runs once, after the tenth terminal has been added.
			LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
		}

		protected override void AddParsedComponent(Element component)
		{
			// If a default terminal shares the parsed terminal's identifier, the default is
			// removed before the base adds the parsed one, so each identifier keeps exactly one
			// terminal. Any other component is handed to the base unchanged.
			if (component is NodeTerminal parsedTerminal && base.Terminals.FirstOrDefault((Terminal t) => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier) is Terminal element)
			{
				RemoveComponent(element);
			}
			base.AddParsedComponent(component);
		}

		public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			// The second constructor argument is null; the compiler's terminal info is forwarded
			// as given.
			return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ResampleVariableToConstantNArraysOfPairsNode(this, null, terminalInfo);
		}

		public static IDictionary<string, string> GetTerminalAliases
		{
			get
			{
				// Filled on the first read and returned unchanged afterwards. Its ten keys are the
				// identifiers added in Init, and its names match those of the single-array node.
				if (_terminalAliases == null)
				{
					_terminalAliases = new Dictionary<string, string>();
					_terminalAliases["L0"] = "XY-data";
					_terminalAliases["L1"] = "resampled dt";
					_terminalAliases["L2"] = "resampled t0";
					_terminalAliases["L3"] = "interpolation mode";
					_terminalAliases["R0"] = "resampled signal";
					_terminalAliases["R1"] = "used t0";
					_terminalAliases["L4"] = "error in";
					_terminalAliases["T2"] = "resampled XY-data";
					_terminalAliases["R4"] = "error out";
					_terminalAliases["B2"] = "t0 adjusted warning?";
				}
				return _terminalAliases;
			}
		}
	}
}
