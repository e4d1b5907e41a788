/*
 * Defines a diagram node for cross-correlation of two complex double arrays. Create constructs the
 * node and runs Init, which adds seven optional terminals: two array inputs, algorithm and
 * normalization selectors, error in, the correlation output and error out. It then lays out the
 * method call. While a saved node is parsed, AddParsedComponent drops the default terminal whose
 * identifier matches an incoming one, so the saved terminal takes its place. GetTerminalAliases
 * gives display names for the identifiers, and BuildDfirNode creates the compilation node of the
 * same name from this node.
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
	/// Overload key shared with SignalCorrelationCrossScalarDBLNode.
	/// </summary>
	[ExportOverloadInformation("NI:Analysis:Signal Processing:SignalCorrelationCross")]
	[PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
	public sealed class SignalCorrelationCrossCDBNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// The parser attribute on Create repeats this text as a literal. The two have to stay
		/// equal for saved nodes to load as this type.
		/// </summary>
		internal const string ElementName = "SignalCorrelationCrossCDB";

		internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Operations:1D Cross Correlation (CDB).gvi");

		/// <summary>
		/// Created lazily by GetTerminalAliases and shared across all instances.
		/// </summary>
		private static IDictionary<string, string> _terminalAliases;

		public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

		public static IDictionary<string, string> GetTerminalAliases
		{
			get
			{
				// After the first read, the same dictionary is returned each time. Any caller that
				// edits it changes the names seen by every node of this class.
				if (_terminalAliases == null)
				{
					_terminalAliases = new Dictionary<string, string>();
					// Keys match the identifiers given to NodeTerminal in Init. This node has no
					// reset or history entries.
					_terminalAliases["L0"] = "x";
					_terminalAliases["L1"] = "y";
					_terminalAliases["L2"] = "algorithm";
					_terminalAliases["L3"] = "normalization";
					_terminalAliases["L4"] = "error in";
					_terminalAliases["R0"] = "Rxy";
					_terminalAliases["R4"] = "error out";
				}
				return _terminalAliases;
			}
		}

		public SignalCorrelationCrossCDBNode()
		{
			// Double-colon form of the function name, unlike the single-colon FunctionIdentifier.
			base.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Operations::1D Cross Correlation (CDB).gvi"));
		}

		[XmlParserFactoryMethod("SignalCorrelationCrossCDB", "http://www.ni.com/LabVIEW.VI")]
		public static SignalCorrelationCrossCDBNode Create(IElementCreateInfo elementCreateInfo)
		{
			SignalCorrelationCrossCDBNode signalCorrelationCrossCDBNode = new SignalCorrelationCrossCDBNode();
			// Terminals come from Init, so the node is complete only after this call.
			signalCorrelationCrossCDBNode.Init(elementCreateInfo);
			return signalCorrelationCrossCDBNode;
		}

		protected override void Init(IElementCreateInfo elementCreateInfo)
		{
			// Base initialisation comes first. Each terminal added here is optional.
			base.Init(elementCreateInfo);
			// Left-side inputs step down by 10: x at 5, y at 15, algorithm at 25, normalization at
			// 35 and error in at 45. Outputs sit at x 50, level with x and error in.
			NodeTerminal nodeTerminal = new NodeTerminal(Direction.Input, PFTypes.ComplexDoubleArray1D, "L0", new SMPoint(0f, 5f));
			nodeTerminal.Usage = TerminalUsage.Optional;
			AddComponent(nodeTerminal);
			NodeTerminal nodeTerminal2 = new NodeTerminal(Direction.Input, PFTypes.ComplexDoubleArray1D, "L1", new SMPoint(0f, 15f));
			nodeTerminal2.Usage = TerminalUsage.Optional;
			AddComponent(nodeTerminal2);
			// Algorithm and normalization use analysis typedefs rather than plain numeric types.
			NodeTerminal nodeTerminal3 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.CorrelationAlgorithm, "L2", new SMPoint(0f, 25f));
			nodeTerminal3.Usage = TerminalUsage.Optional;
			AddComponent(nodeTerminal3);
			NodeTerminal nodeTerminal4 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.CorrelationNormalization, "L3", new SMPoint(0f, 35f));
			nodeTerminal4.Usage = TerminalUsage.Optional;
			AddComponent(nodeTerminal4);
			NodeTerminal nodeTerminal5 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0f, 45f));
			nodeTerminal5.Usage = TerminalUsage.Optional;
			AddComponent(nodeTerminal5);
			// Rxy stays a complex 1D array, matching both inputs.
			NodeTerminal nodeTerminal6 = new NodeTerminal(Direction.Output, PFTypes.ComplexDoubleArray1D, "R0", new SMPoint(50f, 5f));
			nodeTerminal6.Usage = TerminalUsage.Optional;
			AddComponent(nodeTerminal6);
			NodeTerminal nodeTerminal7 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50f, 45f));
			nodeTerminal7.Usage = TerminalUsage.Optional;
			AddComponent(nodeTerminal7);
			// Called once all seven terminals are present, so the laid-out signature covers the
			// full set.
			LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
		}

		protected override void AddParsedComponent(Element component)
		{
			// For a parsed terminal, the default one Init created with that identifier is removed
			// first, so the node ends up with just the saved version.
			if (component is NodeTerminal parsedTerminal)
			{
				// FirstOrDefault finds at most one match. With no match, nothing is removed and
				// the parsed terminal is added as is.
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
			// terminalInfo is passed through, the helper is ignored, and null fills the middle
			// argument.
			return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.SignalCorrelationCrossCDBNode(this, null, terminalInfo);
		}
	}
}
