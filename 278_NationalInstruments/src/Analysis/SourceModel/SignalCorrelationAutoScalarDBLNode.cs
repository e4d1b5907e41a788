/*
 * Defines a diagram node for scalar double auto-correlation. Create builds the node and calls
 * Init, which adds seven optional terminals, each with a fixed identifier, data type and position,
 * and then lays out the method call. When saved content is read back, AddParsedComponent removes
 * the terminal Init made with the same identifier before adding the parsed one. GetTerminalAliases
 * maps those identifiers to display names. BuildDfirNode hands this node and its terminal info to
 * the compilation node of the same name.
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
	[ExportOverloadInformation("NI:Analysis:Signal Processing:SignalCorrelationAuto")]
	[PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
	public sealed class SignalCorrelationAutoScalarDBLNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// Local name of the saved XML element. XmlElementName uses this constant, but the parser
		/// attribute on Create repeats the same text as a literal. If one is renamed without the
		/// other, saved nodes no longer map back to this type.
		/// </summary>
		internal const string ElementName = "SignalCorrelationAutoScalarDBL";

		internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Operations:1D AutoCorrelation (Scalar DBL).gvi");

		/// <summary>
		/// Built on the first read of GetTerminalAliases and then shared by every instance of this
		/// class.
		/// </summary>
		private static IDictionary<string, string> _terminalAliases;

		public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

		public static IDictionary<string, string> GetTerminalAliases
		{
			get
			{
				// Filled only once. Later reads return the same mutable dictionary, so a change
				// made through it affects all nodes of this class.
				if (_terminalAliases == null)
				{
					_terminalAliases = new Dictionary<string, string>();
					// Keys are the terminal identifiers passed to NodeTerminal in Init.
					_terminalAliases["L0"] = "x";
					_terminalAliases["L2"] = "sample length x";
					_terminalAliases["T0"] = "reset";
					_terminalAliases["R0"] = "Rxx";
					_terminalAliases["B0"] = "use history data";
					_terminalAliases["L4"] = "error in";
					_terminalAliases["R4"] = "error out";
				}
				return _terminalAliases;
			}
		}

		public SignalCorrelationAutoScalarDBLNode()
		{
			// Target is parsed with double-colon separators, while FunctionIdentifier above uses
			// single colons.
			base.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Operations::1D AutoCorrelation (Scalar DBL).gvi"));
		}

		[XmlParserFactoryMethod("SignalCorrelationAutoScalarDBL", "http://www.ni.com/LabVIEW.VI")]
		public static SignalCorrelationAutoScalarDBLNode Create(IElementCreateInfo elementCreateInfo)
		{
			SignalCorrelationAutoScalarDBLNode signalCorrelationAutoScalarDBLNode = new SignalCorrelationAutoScalarDBLNode();
			// Init has to run before the node is returned, because the terminals exist only after
			// it.
			signalCorrelationAutoScalarDBLNode.Init(elementCreateInfo);
			return signalCorrelationAutoScalarDBLNode;
		}

		protected override void Init(IElementCreateInfo elementCreateInfo)
		{
			// The base setup runs before any terminal is added. Every terminal below is marked
			// optional.
			base.Init(elementCreateInfo);
			// Inputs sit at x 0 and outputs at x 50. The reset flag is at the top (15, 0) and the
			// history flag at the bottom (15, 50). Error in and error out share y 45.
			NodeTerminal nodeTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L0", new SMPoint(0f, 5f));
			nodeTerminal.Usage = TerminalUsage.Optional;
			AddComponent(nodeTerminal);
			NodeTerminal nodeTerminal2 = new NodeTerminal(Direction.Input, PFTypes.Int32, "L2", new SMPoint(0f, 25f));
			nodeTerminal2.Usage = TerminalUsage.Optional;
			AddComponent(nodeTerminal2);
			NodeTerminal nodeTerminal3 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15f, 0f));
			nodeTerminal3.Usage = TerminalUsage.Optional;
			AddComponent(nodeTerminal3);
			// The result is a 1D double array, although the x input is a single double.
			NodeTerminal nodeTerminal4 = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R0", new SMPoint(50f, 5f));
			nodeTerminal4.Usage = TerminalUsage.Optional;
			AddComponent(nodeTerminal4);
			NodeTerminal nodeTerminal5 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "B0", new SMPoint(15f, 50f));
			nodeTerminal5.Usage = TerminalUsage.Optional;
			AddComponent(nodeTerminal5);
			NodeTerminal nodeTerminal6 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0f, 45f));
			nodeTerminal6.Usage = TerminalUsage.Optional;
			AddComponent(nodeTerminal6);
			NodeTerminal nodeTerminal7 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50f, 45f));
			nodeTerminal7.Usage = TerminalUsage.Optional;
			AddComponent(nodeTerminal7);
			// Layout runs only after all seven terminals exist, so the call's signature includes
			// every one of them.
			LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
		}

		protected override void AddParsedComponent(Element component)
		{
			// A parsed terminal replaces the default that Init added with the same identifier, so
			// only the saved one remains. Components that are not terminals pass straight to the
			// base.
			if (component is NodeTerminal parsedTerminal)
			{
				// Only the first match is removed. A parsed identifier with no default terminal is
				// simply added.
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
			// The helper is not used, and null is passed as the middle argument.
			return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.SignalCorrelationAutoScalarDBLNode(this, null, terminalInfo);
		}
	}
}
