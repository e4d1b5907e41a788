/*
 * Defines a diagram node that builds an autocorrelation matrix from a one-dimensional real double
 * signal, created by the XML parser through Create and compiled into a data-flow node through
 * BuildDfirNode. Create runs Init to add seven default terminals, one of them a reset input on the
 * top edge, and to lay out the call. AddParsedComponent swaps each default terminal for the saved
 * one with the same identifier. GetTerminalAliases supplies display names from a single lazily
 * built static map.
 */
using System;
using System.ComponentModel.Composition;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using NationalInstruments;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DataTypes;
using NationalInstruments.VI.SourceModel;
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
	/// The CDB variant carries the same overload name, so these classes form one overload group
	/// that differs only in element type.
	/// </summary>
	[NationalInstruments.SourceModel.ExportOverloadInformation("NI:Analysis:Signal Processing:SignalCorrelationMatrixAuto")]
	[PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
	public sealed class SignalCorrelationMatrixAutoDBLNode : NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode, NationalInstruments.Compiler.IDfirBuilderNodeProvider
	{
		/// <summary>
		/// This must match the name in the XmlParserFactoryMethod attribute so that saved elements
		/// written under XmlElementName load through Create.
		/// </summary>
		internal const string ElementName = "SignalCorrelationMatrixAutoDBL";
		/// <summary>
		/// This uses single colons, while the constructor's Target names the same path with double
		/// colons.
		/// </summary>
		internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Operations:AutoCorrelation Matrix (DBL).gvi");
		/// <summary>
		/// This is a static cache filled on the first read of GetTerminalAliases; all instances see
		/// one map.
		/// </summary>
		private static IDictionary<string, string> _terminalAliases;
		public SignalCorrelationMatrixAutoDBLNode()
		{
			// This sets the function the node calls, the same for every instance, before any
			// terminal exists.
			this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Operations::AutoCorrelation Matrix (DBL).gvi"));
		}
		public override System.Xml.Linq.XName XmlElementName
		{
			get { return System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
		}
		[XmlParserFactoryMethod("SignalCorrelationMatrixAutoDBL", "http://www.ni.com/LabVIEW.VI")]
		public static SignalCorrelationMatrixAutoDBLNode Create(IElementCreateInfo elementCreateInfo)
		{
			SignalCorrelationMatrixAutoDBLNode node = new SignalCorrelationMatrixAutoDBLNode();
			// Init runs before parsing adds saved terminals, so defaults exist to be replaced.
			node.Init(elementCreateInfo);
			return node;
		}
		protected override void Init(IElementCreateInfo elementCreateInfo)
		{
			base.Init(elementCreateInfo);
			// The terminal layout matches the complex variant, but the signal is a real
			// one-dimensional array; only this input is Normal.
			var newNodeTerminal1 = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "L0", new SMPoint(0f, 5f));
			newNodeTerminal1.Usage = TerminalUsage.Normal;
			AddComponent(newNodeTerminal1);
			var newNodeTerminal2 = new NodeTerminal(Direction.Input, PFTypes.Int32, "L1", new SMPoint(0f, 15f));
			newNodeTerminal2.Usage = TerminalUsage.Optional;
			AddComponent(newNodeTerminal2);
			var newNodeTerminal3 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.AutoCorrelationMatrixMethod, "L2", new SMPoint(0f, 25f));
			newNodeTerminal3.Usage = TerminalUsage.Optional;
			AddComponent(newNodeTerminal3);
			var newNodeTerminal4 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0f, 45f));
			newNodeTerminal4.Usage = TerminalUsage.Optional;
			AddComponent(newNodeTerminal4);
			// The reset input sits alone on the top edge at x 15, while the other inputs line the
			// left edge at x 0.
			var newNodeTerminal5 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15f, 0f));
			newNodeTerminal5.Usage = TerminalUsage.Optional;
			AddComponent(newNodeTerminal5);
			// The output is a real two-dimensional array, one rank above the input signal.
			var newNodeTerminal6 = new NodeTerminal(Direction.Output, PFTypes.DoubleArray2D, "R0", new SMPoint(50f, 5f));
			newNodeTerminal6.Usage = TerminalUsage.Optional;
			AddComponent(newNodeTerminal6);
			var newNodeTerminal7 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50f, 45f));
			newNodeTerminal7.Usage = TerminalUsage.Optional;
			AddComponent(newNodeTerminal7);
			// This is called after the last terminal is added, so layout covers all seven.
			LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
		}
		protected override void AddParsedComponent(Element component)
		{
			// A parsed terminal with an identifier that Init already used, for example L1, removes
			// the default L1 before the base adds it, keeping one L1; non-terminals and unmatched
			// terminals go straight to the base.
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
			return new global::NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.SignalCorrelationMatrixAutoDBLNode(this, null, terminalInfo);
		}
		public static IDictionary<string, string> GetTerminalAliases
		{
			get
			{
				// Seven entries are added on the first read, one per terminal from Init; each
				// later read returns that same dictionary.
				if (_terminalAliases == null)
				{
					_terminalAliases = new Dictionary<string, string>();
					_terminalAliases["L0"] = "signal";
					_terminalAliases["L1"] = "order";
					_terminalAliases["L2"] = "method";
					_terminalAliases["L4"] = "error in";
					_terminalAliases["T0"] = "reset";
					_terminalAliases["R0"] = "autocorrelation matrix";
					_terminalAliases["R4"] = "error out";
				}
				return _terminalAliases;
			}
		}
	}	
}
