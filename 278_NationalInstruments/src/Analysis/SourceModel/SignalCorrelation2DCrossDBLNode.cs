/*
 * Defines a diagram node for two-dimensional cross correlation of real double matrices, which the
 * XML parser builds through Create and the compiler turns into a data-flow node through
 * BuildDfirNode. Create runs Init to add default terminals and lay out the call. Terminals parsed
 * later replace the defaults with matching identifiers in AddParsedComponent. GetTerminalAliases
 * gives readable names for the terminal identifiers from one lazily built map.
 */
using System.ComponentModel.Composition;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Collections;
using NationalInstruments;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.Restricted.Analysis.SourceModel;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;
using Direction = NationalInstruments.SourceModel.Direction;
using Terminal = NationalInstruments.SourceModel.Terminal;
namespace NationalInstruments.Analysis.SourceModel
{
	/// <summary>
	/// The CDB variant uses the same overload name, so the two classes form one overload group that
	/// differs only in element type.
	/// </summary>
	[NationalInstruments.SourceModel.ExportOverloadInformation("NI:Analysis:Signal Processing:SignalCorrelation2DCross")]
	[PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
	public sealed class SignalCorrelation2DCrossDBLNode : NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode, NationalInstruments.Compiler.IDfirBuilderNodeProvider
	{
		/// <summary>
		/// This must equal the name in the XmlParserFactoryMethod attribute so that an element
		/// written under XmlElementName is read back through Create.
		/// </summary>
		internal const string ElementName = "SignalCorrelation2DCrossDBL";
		/// <summary>
		/// This uses single colons, while the constructor's Target names the same path with double
		/// colons.
		/// </summary>
		internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Operations:2D Cross Correlation (DBL).gvi");
		/// <summary>
		/// This is a static cache filled on the first read of GetTerminalAliases and shared by all
		/// instances.
		/// </summary>
		private static IDictionary<string, string> _terminalAliases;
		public SignalCorrelation2DCrossDBLNode()
		{
			// Every instance targets the same function, set before Init adds any terminal.
			this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Operations::2D Cross Correlation (DBL).gvi"));
		}
		public override System.Xml.Linq.XName XmlElementName
		{
			get { return System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
		}
		[XmlParserFactoryMethod("SignalCorrelation2DCrossDBL", "http://www.ni.com/LabVIEW.VI")]
		public static SignalCorrelation2DCrossDBLNode Create(IElementCreateInfo elementCreateInfo)
		{
			SignalCorrelation2DCrossDBLNode node = new SignalCorrelation2DCrossDBLNode();
			node.Init(elementCreateInfo);
			return node;
		}
		protected override void Init(IElementCreateInfo elementCreateInfo)
		{
			base.Init(elementCreateInfo);
			// The layout matches the complex variant: inputs at x 0 with y 5, 15, 25 and 45 for
			// L0, L1, L2 and L4, and outputs at x 50, with real two-dimensional arrays instead of
			// complex ones.
			var newNodeTerminal1 = new NodeTerminal(Direction.Input, PFTypes.DoubleArray2D, "L0", new SMPoint(0f, 5f));
			// X and Y are the only Normal terminals; the algorithm, the error terminals and the
			// result are Optional.
			newNodeTerminal1.Usage = TerminalUsage.Normal;
			AddComponent(newNodeTerminal1);
			var newNodeTerminal2 = new NodeTerminal(Direction.Input, PFTypes.DoubleArray2D, "L1", new SMPoint(0f, 15f));
			newNodeTerminal2.Usage = TerminalUsage.Normal;
			AddComponent(newNodeTerminal2);
			var newNodeTerminal3 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.CorrelationAlgorithm, "L2", new SMPoint(0f, 25f));
			newNodeTerminal3.Usage = TerminalUsage.Optional;
			AddComponent(newNodeTerminal3);
			var newNodeTerminal4 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0f, 45f));
			newNodeTerminal4.Usage = TerminalUsage.Optional;
			AddComponent(newNodeTerminal4);
			var newNodeTerminal5 = new NodeTerminal(Direction.Output, PFTypes.DoubleArray2D, "R0", new SMPoint(50f, 5f));
			newNodeTerminal5.Usage = TerminalUsage.Optional;
			AddComponent(newNodeTerminal5);
			var newNodeTerminal6 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50f, 45f));
			newNodeTerminal6.Usage = TerminalUsage.Optional;
			AddComponent(newNodeTerminal6);
			// This is called once all six terminals exist, so the layout covers the full
			// signature.
			LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
		}
		protected override void AddParsedComponent(Element component)
		{
			// A parsed terminal whose identifier already exists, such as R0 from Init, removes
			// that default first so only one R0 remains after the base adds it; anything else goes
			// straight to the base.
			NodeTerminal parsedTerminal = component as NodeTerminal;
			if (parsedTerminal != null)
			{
				Terminal terminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
				if (terminal != null)
				{
					RemoveComponent(terminal);
				}
			}
			base.AddParsedComponent(component);
		}
		public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			// This returns the compile-side class of the same name, built from this node and the
			// terminal info, with null as the second argument.
			return new global::NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.SignalCorrelation2DCrossDBLNode(this, null, terminalInfo);
		}
		public static IDictionary<string, string> GetTerminalAliases
		{
			get
			{
				// Built on the first read with six entries matching the terminals from Init; later
				// reads get the same instance.
				if (_terminalAliases == null)
				{
					_terminalAliases = new Dictionary<string, string>();
					_terminalAliases["L0"] = "X";
					_terminalAliases["L1"] = "Y";
					_terminalAliases["L2"] = "algorithm";
					_terminalAliases["L4"] = "error in";
					_terminalAliases["R0"] = "RXY";
					_terminalAliases["R4"] = "error out";
				}
				return _terminalAliases;
			}
		}
	}	
}
