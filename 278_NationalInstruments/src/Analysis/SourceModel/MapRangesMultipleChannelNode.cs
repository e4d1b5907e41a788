/*
 * Defines the source-model node for Map Ranges (Wfms), which operates on a one-dimensional array
 * of analog waveforms. The XML parser calls Create, which runs the constructor to set the target
 * and then Init to add ten default terminals and lay them out. While parsing, AddParsedComponent
 * lets a saved terminal take the place of the default terminal that has the same identifier. The
 * static alias table gives each terminal identifier its display name. BuildDfirNode hands the node
 * and its terminal info to the compilation node of the same class name.
 */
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
	/// Map Ranges (Wfms)</summary>
	[ExportOverloadInformation("NI:Analysis:Signal Processing:Map Ranges")]
	public sealed class MapRangesMultipleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// Map Ranges (Wfms) function identifier</summary>
		internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Conditioning:Map Ranges (Wfms).gvi");
		/// <summary>
		/// Map Ranges (Wfms) element name in XML VI files</summary>
		internal const string ElementName = "MapRangesMultipleChannel";
		/// <summary>
		/// Built lazily by GetTerminalAliases and shared by every instance of this node.
		/// </summary>
		private static IDictionary<string, string> _terminalAliases;
		/// <summary>
		/// Creates a new instance of <see cref="MapRangesMultipleChannelNode"/>.
		/// </summary>
		public MapRangesMultipleChannelNode() : base()
		{
			// The target is set in the constructor, so it is already in place before Init runs
			// from Create.
			Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Conditioning::Map Ranges (Wfms).gvi"));
		}
        /// <summary>
		/// Element name in VI's source
		/// </summary>
		/// <value>
		/// Value is <see cref="ElementName"/>
		/// </value>
		public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
		/// <summary>
		/// Create <see cref="MapRangesMultipleChannelNode"/> instance.
		/// </summary>
		/// <param name="elementCreateInfo">element information</param>
		/// <returns> A new MapRangesMultipleChannelNode instance </returns>
		[XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
		public static MapRangesMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
		{
			MapRangesMultipleChannelNode component = new MapRangesMultipleChannelNode();
			// Init must run before the node is returned, because it adds the default terminals
			// that AddParsedComponent later replaces.
			component.Init(elementCreateInfo);
			return component;
		}

		/// <summary>
		/// Init the new instance.
		/// </summary>
		/// <param name="elementCreateInfo">element information</param>
		protected override void Init(IElementCreateInfo elementCreateInfo)
		{
			// The base initialization runs first, and the terminals are added after it.
			base.Init(elementCreateInfo);
			//Create the Terminals.
			{
				// Terminal identifiers are a side letter plus an index, and y steps by 10 per
				// index: L0 is at 5, L1 at 15, L2 at 25 and L4 at 45, so there is no L3.
				// Right-side terminals sit at x 50, and bottom terminals sit at y 50.
				NodeTerminal terminal = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveformArray1D, "L0", new SMPoint(0, 5));
				// The signal input is the only required terminal, and every other terminal is
				// optional.
				terminal.Usage = TerminalUsage.Required;
				AddComponent(terminal);
			}
			{
				NodeTerminal terminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0, 15));
				terminal.Usage = TerminalUsage.Optional;
				AddComponent(terminal);
			}
			{
				NodeTerminal terminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint(0, 25));
				terminal.Usage = TerminalUsage.Optional;
				AddComponent(terminal);
			}
			{
				NodeTerminal terminal = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveformArray1D, "R0", new SMPoint(50, 5));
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
				// The error pair uses index 4 on the left and right sides and sits at y 45, which
				// leaves a gap below the index 2 terminals.
				NodeTerminal terminal = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
				terminal.Usage = TerminalUsage.Optional;
				AddComponent(terminal);
			}
			{
				NodeTerminal terminal = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
				terminal.Usage = TerminalUsage.Optional;
				AddComponent(terminal);
			}
			// Runs once, after all ten terminals exist, so the layout sees the full terminal set.
			LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
		}
		/// <inheritdoc/>
		protected override void AddParsedComponent(Element component)
		{
			NodeTerminal parsedTerminal = component as NodeTerminal;
			if (parsedTerminal != null)
			{
				// A saved terminal matches a default one only by TerminalIdentifier, so a saved
				// "R1" displaces the default "R1".
				var terminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
				if (terminal != null)
				{
					// Removing the default first keeps the node from holding two terminals with
					// the same identifier.
					RemoveComponent(terminal);
				}
			}
			// Components that are not terminals, and terminals with no default match, pass
			// straight to the base class.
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
				// The table is filled on the first read, and every later read returns the same
				// instance.
				if (_terminalAliases == null)
				{
					_terminalAliases = new Dictionary<string, string>();
					// The keys must match the identifiers created in Init, and the values are the
					// names shown for those terminals.
					_terminalAliases["L0"] = "signal";
					_terminalAliases["L1"] = "pre-scaled low";
					_terminalAliases["L2"] = "pre-scaled high";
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
			// This node is passed as the source, along with the terminal info, and the second
			// constructor argument is null.
			return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.MapRangesMultipleChannelNode(this, null, terminalInfo);
		}
	}
}
