/*
 * Declares the source-model node for rational resampling, with one Required input that is a 1D
 * array of complex-double analog waveforms. Create runs the constructor and then Init, so the
 * node's Target and its nine default terminals are in place before any parsed content arrives.
 * AddParsedComponent lets a parsed terminal replace the default that has the same identifier.
 * BuildDfirNode hands the finished node to the compilation-side class of the same name. The static
 * alias table maps terminal identifiers to readable names.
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
	[ExportOverloadInformation("NI:Analysis:Signal Processing:Resample Rational")]
	[PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
	public sealed class ResampleRationalMultipleChannelCDBNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// Must stay equal to the name in the XmlParserFactoryMethod attribute on Create, and it is
		/// paired with the same namespace in XmlElementName; keep all three in step.
		/// </summary>
		internal const string ElementName = "ResampleRationalMultipleChannelCDB";

		/// <summary>
		/// Static, so one table is shared by every instance once GetTerminalAliases first fills it.
		/// </summary>
		private static IDictionary<string, string> _terminalAliases;

		/// <summary>
		/// Colon-separated identifier of the implementing .gvi; the constructor's Target names the
		/// same .gvi in double-colon form.
		/// </summary>
		internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Resampling:Rational Resample (Wfms CDB).gvi");

		public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

		public ResampleRationalMultipleChannelCDBNode()
		{
			// Set in the constructor, so every instance has its target before Init adds any
			// terminals.
			base.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Resampling::Rational Resample (Wfms CDB).gvi"));
		}

		/// <summary>
		/// Builds the node and then runs Init, so a node read from XML starts with the full default
		/// terminal set.
		/// </summary>
		[XmlParserFactoryMethod("ResampleRationalMultipleChannelCDB", "http://www.ni.com/LabVIEW.VI")]
		public static ResampleRationalMultipleChannelCDBNode Create(IElementCreateInfo elementCreateInfo)
		{
			ResampleRationalMultipleChannelCDBNode resampleRationalMultipleChannelCDBNode = new ResampleRationalMultipleChannelCDBNode();
			resampleRationalMultipleChannelCDBNode.Init(elementCreateInfo);
			return resampleRationalMultipleChannelCDBNode;
		}

		protected override void Init(IElementCreateInfo elementCreateInfo)
		{
			// Base setup runs before any terminal is added. The identifier letter matches the
			// edge: L sits at x=0, R at x=50, T at y=0 and B at y=50. Side slots step by 10 in y,
			// so slot n sits at y=5+10n; for example L4 is at 5+40=45, and y=35 stays empty.
			base.Init(elementCreateInfo);
			// Only this signal input is Required; every other terminal here uses Control.
			NodeTerminal component = new NodeTerminal(Direction.Input, SolvaNia.ComplexDoubleAnalogWaveformArray1D, "L0", new SMPoint(0f, 5f))
			{
				Usage = TerminalUsage.Required
			};
			base.AddComponent(component);
			NodeTerminal component2 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ResamplingFactor, "L1", new SMPoint(0f, 15f))
			{
				Usage = TerminalUsage.Control
			};
			base.AddComponent(component2);
			NodeTerminal component3 = new NodeTerminal(Direction.Input, PFTypes.Timestamp, "L2", new SMPoint(0f, 25f))
			{
				Usage = TerminalUsage.Control
			};
			base.AddComponent(component3);
			NodeTerminal component4 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0f, 45f))
			{
				Usage = TerminalUsage.Control
			};
			base.AddComponent(component4);
			NodeTerminal component5 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15f, 0f))
			{
				Usage = TerminalUsage.Control
			};
			base.AddComponent(component5);
			// Carries the same waveform array type as L0 and sits at the same height, y=5, on the
			// right edge.
			NodeTerminal component6 = new NodeTerminal(Direction.Output, SolvaNia.ComplexDoubleAnalogWaveformArray1D, "R0", new SMPoint(50f, 5f))
			{
				Usage = TerminalUsage.Control
			};
			base.AddComponent(component6);
			NodeTerminal component7 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50f, 45f))
			{
				Usage = TerminalUsage.Control
			};
			base.AddComponent(component7);
			// The two bottom-edge inputs sit at x=15 and x=25, and the top-edge reset T0 sits at
			// x=15.
			NodeTerminal component8 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ResampleFilterSpecifications, "B0", new SMPoint(15f, 50f))
			{
				Usage = TerminalUsage.Control
			};
			base.AddComponent(component8);
			NodeTerminal component9 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "B1", new SMPoint(25f, 50f))
			{
				Usage = TerminalUsage.Control
			};
			base.AddComponent(component9);
			// Called last, once all nine terminals exist.
			LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
		}

		protected override void AddParsedComponent(Element component)
		{
			// Init has already created default terminals, so a parsed NodeTerminal whose
			// identifier matches one of them replaces it. The default is removed first and the
			// base then adds the parsed terminal, which leaves a single terminal per identifier.
			// Components that are not terminals, and terminals with new identifiers, go straight
			// to the base.
			if (component is NodeTerminal parsedTerminal && base.Terminals.FirstOrDefault((Terminal t) => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier) is Terminal element)
			{
				RemoveComponent(element);
			}
			base.AddParsedComponent(component);
		}

		public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			// The second argument is passed as null; this node and the compiler's terminal info
			// supply everything else.
			return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ResampleRationalMultipleChannelCDBNode(this, null, terminalInfo);
		}

		public static IDictionary<string, string> GetTerminalAliases
		{
			get
			{
				// The table is filled on the first read, and every later read returns the same
				// dictionary. Each of the nine identifiers added in Init gets an entry.
				if (_terminalAliases == null)
				{
					_terminalAliases = new Dictionary<string, string>();
					_terminalAliases["L0"] = "signal";
					_terminalAliases["L1"] = "resampling factor";
					_terminalAliases["L2"] = "resampled t0";
					_terminalAliases["L4"] = "error in";
					_terminalAliases["T0"] = "reset";
					_terminalAliases["R0"] = "resampled signal";
					_terminalAliases["R4"] = "error out";
					_terminalAliases["B0"] = "FIR filter specifications";
					_terminalAliases["B1"] = "anti-aliasing";
				}
				return _terminalAliases;
			}
		}
	}
}
