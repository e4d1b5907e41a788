using System;
using System.Collections.Generic;
using System.Windows.Markup;
using System.Xml.Linq;
using System.Linq;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.LabVIEW;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.Analysis;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;
using Direction = NationalInstruments.SourceModel.Direction;
namespace NationalInstruments.Analysis.SourceModel
{
	/// <summary>
	/// Normalize Range (2D DBL)</summary>
	[ExportOverloadInformation("NI:Analysis:Signal Processing:Normalize Range")]
	public sealed class NormalizeRange2DDBLNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// Normalize Range (2D DBL) function identifier</summary>
		internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Conditioning:Normalize Range (2D DBL).gvi");
		/// <summary>
		/// Normalize Range (2D DBL) element name in XML VI files</summary>
		internal const string ElementName = "NormalizeRange2DDBL";
		/// <summary>
		/// Built once on first read of GetTerminalAliases and then shared by every instance; the
		/// lazy check is not locked, so two threads reading it first at the same moment can each
		/// build a dictionary.
		/// </summary>
		private static IDictionary<string, string> _terminalAliases;
		/// <summary>
		/// Creates a new instance of <see cref="NormalizeRange2DDBLNode"/>.
		/// </summary>
		public NormalizeRange2DDBLNode() : base()
		{
			// The target uses "::" separators, while FunctionIdentifier uses ":"; both name the
			// same .gvi, so a rename must change both strings.
			Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Conditioning::Normalize Range (2D DBL).gvi"));
		}
        /// <summary>
		/// Element name in VI's source
		/// </summary>
		/// <value>
		/// Value is <see cref="ElementName"/>
		/// </value>
		public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
		/// <summary>
		/// Create <see cref="NormalizeRange2DDBLNode"/> instance.
		/// </summary>
		/// <param name="elementCreateInfo">element information</param>
		/// <returns> A new NormalizeRange2DDBLNode instance </returns>
		[XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
		public static NormalizeRange2DDBLNode Create(IElementCreateInfo elementCreateInfo)
		{
			NormalizeRange2DDBLNode component = new NormalizeRange2DDBLNode();
			// Init must run after construction because it adds the terminals; an instance made
			// with the bare constructor has no terminals.
			component.Init(elementCreateInfo);
			return component;
		}
		
		/// <summary>
		/// Init the new instance.
		/// </summary>
		/// <param name="elementCreateInfo">element information</param>
		protected override void Init(IElementCreateInfo elementCreateInfo)
		{
			// Base initialization comes first so the terminals below are added to a fully set up
			// node.
			base.Init(elementCreateInfo);
			//Create the Terminals.
			{
				// The terminal identifier encodes side and index: L, R, T or B for the side, then
				// the index, and GetTerminalAliases keys on these same strings. The point is the
				// terminal's position on the node, with the right edge at x 50 and the bottom edge
				// at y 50.
				NodeTerminal terminal = new NodeTerminal(Direction.Input, PFTypes.DoubleArray2D, "L0", new SMPoint(0, 5));
				// Only the signal input is required; every other terminal here is optional, so the
				// node can be wired with just this input.
				terminal.Usage = TerminalUsage.Required;
				AddComponent(terminal);
			}
			{
				NodeTerminal terminal = new NodeTerminal(Direction.Output, PFTypes.DoubleArray2D, "R0", new SMPoint(50, 5));
				terminal.Usage = TerminalUsage.Optional;
				AddComponent(terminal);
			}
			{
				NodeTerminal terminal = new NodeTerminal(Direction.Output, PFTypes.Double, "R1", new SMPoint(50, 15));
				terminal.Usage = TerminalUsage.Optional;
				AddComponent(terminal);
			}
			{
				NodeTerminal terminal = new NodeTerminal(Direction.Output, PFTypes.Double, "R2", new SMPoint(50, 25));
				terminal.Usage = TerminalUsage.Optional;
				AddComponent(terminal);
			}
			{
				NodeTerminal terminal = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15, 50));
				terminal.Usage = TerminalUsage.Optional;
				AddComponent(terminal);
			}
			{
				NodeTerminal terminal = new NodeTerminal(Direction.Input, PFTypes.Double, "B1", new SMPoint(25, 50));
				terminal.Usage = TerminalUsage.Optional;
				AddComponent(terminal);
			}
			{
				// Error terminals use index 4 on each side, leaving indices 1 to 3 on the left for
				// other inputs.
				NodeTerminal terminal = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
				terminal.Usage = TerminalUsage.Optional;
				AddComponent(terminal);
			}
			{
				NodeTerminal terminal = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
				terminal.Usage = TerminalUsage.Optional;
				AddComponent(terminal);
			}
			// Laying out only after all terminals exist lets the layout see the complete terminal
			// set in one pass.
			LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
		}
		/// <inheritdoc/>
		protected override void AddParsedComponent(Element component)
		{
			NodeTerminal parsedTerminal = component as NodeTerminal;
			if (parsedTerminal != null)
			{
				// A saved terminal with the same identifier replaces the default one made in Init,
				// so saved settings win and no duplicate terminal stays. A parsed terminal with an
				// identifier Init never made is simply added.
				var terminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
				if (terminal != null)
				{
					RemoveComponent(terminal);
				}
			}
			// Non-terminal components, and terminals after any replacement, go through the normal
			// base handling.
			base.AddParsedComponent(component);
		}
		/// <summary>
		/// Returns the set of aliases for this VI node's terminals. 
		/// The key of the dictionary needs to be the full terminal reference in the 
		/// form like "T0" for terminal at index 0 on the top side of the node.
		/// </summary>
		public static IDictionary<string, string> GetTerminalAliases
		{
			get
			{
				if (_terminalAliases == null)
				{
					_terminalAliases = new Dictionary<string, string>();
					// Each key must match an identifier created in Init, or that terminal gets no
					// alias. R1 and R2 report the scale and offset the conversion used.
					_terminalAliases["L0"] = "signal";
					_terminalAliases["R0"] = "scaled signal";
					_terminalAliases["R1"] = "scale";
					_terminalAliases["R2"] = "offset";
					_terminalAliases["B0"] = "scaled low";
					_terminalAliases["B1"] = "scaled high";
					_terminalAliases["L4"] = "error in";
					_terminalAliases["R4"] = "error out";
				}
				return _terminalAliases;
			}
		}
		/// <inheritdoc/>
		public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			// The source node passes itself and its terminal info to the compiler node of the same
			// name; the helper argument is not used.
			return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.NormalizeRange2DDBLNode(this, null, terminalInfo);
		}
	}
}
