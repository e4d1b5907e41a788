/*
 * Defines a diagram node for cross-correlation of two scalar double inputs with a 1D double array
 * result. Create instantiates the node and calls Init, which adds nine optional terminals. These
 * are the x and y values, their sample lengths, reset and use-history flags, error in, the Rxy
 * output and error out. Init then lays out the method call. During parsing, AddParsedComponent
 * removes the matching default terminal so the saved one replaces it. GetTerminalAliases supplies
 * display names per identifier, and BuildDfirNode builds the compilation node of the same name.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;

namespace NationalInstruments.Analysis.SourceModel
{
	/// <summary>
	/// Uses the same overload key as SignalCorrelationCrossCDBNode, but a different key from the
	/// auto-correlation node.
	/// </summary>
	[ExportOverloadInformation("NI:Analysis:Signal Processing:SignalCorrelationCross")]
	[PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
	public sealed class SignalCorrelationCrossScalarDBLNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// Must equal the literal in the parser attribute on Create, because loading relies on that
		/// attribute's text.
		/// </summary>
		internal const string ElementName = "SignalCorrelationCrossScalarDBL";

		internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Operations:1D CrossCorrelation (Scalar DBL).gvi");

		/// <summary>
		/// Filled on the first read of GetTerminalAliases and kept for every instance afterwards.
		/// </summary>
		private static IDictionary<string, string> _terminalAliases;

		public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

		public static IDictionary<string, string> GetTerminalAliases
		{
			get
			{
				// Built once and returned by reference, so edits through the returned dictionary
				// reach every node of this class.
				if (_terminalAliases == null)
				{
					_terminalAliases = new Dictionary<string, string>();
					// One key per terminal identifier used in Init, nine in all.
					_terminalAliases["L0"] = "x";
					_terminalAliases["L1"] = "y";
					_terminalAliases["L2"] = "sample length x";
					_terminalAliases["L3"] = "sample length y";
					_terminalAliases["T0"] = "reset";
					_terminalAliases["R0"] = "Rxy";
					_terminalAliases["B0"] = "use history data";
					_terminalAliases["L4"] = "error in";
					_terminalAliases["R4"] = "error out";
				}
				return _terminalAliases;
			}
		}

		public SignalCorrelationCrossScalarDBLNode()
		{
			// Parsed qualified name with double colons. FunctionIdentifier writes the same name
			// with single colons.
			base.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Operations::1D CrossCorrelation (Scalar DBL).gvi"));
		}

		[XmlParserFactoryMethod("SignalCorrelationCrossScalarDBL", "http://www.ni.com/LabVIEW.VI")]
		public static SignalCorrelationCrossScalarDBLNode Create(IElementCreateInfo elementCreateInfo)
		{
			SignalCorrelationCrossScalarDBLNode signalCorrelationCrossScalarDBLNode = new SignalCorrelationCrossScalarDBLNode();
			// The node has no terminals until Init runs here.
			signalCorrelationCrossScalarDBLNode.Init(elementCreateInfo);
			return signalCorrelationCrossScalarDBLNode;
		}

		protected override void Init(IElementCreateInfo elementCreateInfo)
		{
			// The base runs first, then nine optional terminals are added.
			base.Init(elementCreateInfo);
			// Left inputs step down by 10: x at 5, y at 15, the two sample lengths at 25 and 35,
			// and error in at 45. The flags sit at x 15, reset on the top edge and history on the
			// bottom.
			NodeTerminal nodeTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L0", new SMPoint(0f, 5f));
			nodeTerminal.Usage = TerminalUsage.Optional;
			AddComponent(nodeTerminal);
			NodeTerminal nodeTerminal2 = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0f, 15f));
			nodeTerminal2.Usage = TerminalUsage.Optional;
			AddComponent(nodeTerminal2);
			// Both sample lengths are Int32, while x and y are single doubles.
			NodeTerminal nodeTerminal3 = new NodeTerminal(Direction.Input, PFTypes.Int32, "L2", new SMPoint(0f, 25f));
			nodeTerminal3.Usage = TerminalUsage.Optional;
			AddComponent(nodeTerminal3);
			NodeTerminal nodeTerminal4 = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0f, 35f));
			nodeTerminal4.Usage = TerminalUsage.Optional;
			AddComponent(nodeTerminal4);
			NodeTerminal nodeTerminal5 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15f, 0f));
			nodeTerminal5.Usage = TerminalUsage.Optional;
			AddComponent(nodeTerminal5);
			// Rxy is added before the history flag and error in, so the order of addition differs
			// from the order of position.
			NodeTerminal nodeTerminal6 = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R0", new SMPoint(50f, 5f));
			nodeTerminal6.Usage = TerminalUsage.Optional;
			AddComponent(nodeTerminal6);
			NodeTerminal nodeTerminal7 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "B0", new SMPoint(15f, 50f));
			nodeTerminal7.Usage = TerminalUsage.Optional;
			AddComponent(nodeTerminal7);
			NodeTerminal nodeTerminal8 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0f, 45f));
			nodeTerminal8.Usage = TerminalUsage.Optional;
			AddComponent(nodeTerminal8);
			NodeTerminal nodeTerminal9 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50f, 45f));
			nodeTerminal9.Usage = TerminalUsage.Optional;
			AddComponent(nodeTerminal9);
			// Runs after the ninth terminal so the signature layout accounts for every terminal.
			LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
		}

		protected override void AddParsedComponent(Element component)
		{
			// A parsed terminal replaces the default with the same identifier rather than being
			// added beside it. Other components pass straight through.
			if (component is NodeTerminal parsedTerminal)
			{
				// At most the first matching terminal is removed. An unknown identifier is simply
				// added.
				Terminal terminal = base.Terminals.FirstOrDefault((Terminal t) => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
				if (terminal != null)
				{
					RemoveComponent(terminal);
				}
			}
			base.AddParsedComponent(component);
		}

		public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			// The helper goes unused, and null is passed as the second argument.
			return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.SignalCorrelationCrossScalarDBLNode(this, null, terminalInfo);
		}
	}
}
