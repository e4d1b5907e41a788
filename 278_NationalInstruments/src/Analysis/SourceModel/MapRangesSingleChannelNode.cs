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
	/// Map Ranges (Wfm)</summary>
	[ExportOverloadInformation("NI:Analysis:Signal Processing:Map Ranges")]
	public sealed class MapRangesSingleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// Map Ranges (Wfm) function identifier</summary>
		internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Conditioning:Map Ranges (Wfm).gvi");
		/// <summary>
		/// Map Ranges (Wfm) element name in XML VI files</summary>
		internal const string ElementName = "MapRangesSingleChannel";
		/// <summary>
		/// Built once on first read of GetTerminalAliases and then shared by every instance; the
		/// first read is not locked.
		/// </summary>
		private static IDictionary<string, string> _terminalAliases;

		// Terminal Names
		/// <summary>Terminal Name for Signal</summary>
		public const string SignalTerminalName = "signal";
		/// <summary>Terminal Name for Pre-scaled Low</summary>
		public const string PreScaledLowTerminalName = "pre-scaled low";
		/// <summary>Terminal Name for Pre-scaled High</summary>
		public const string PreScaledHighTerminalName = "pre-scaled high";
		/// <summary>Terminal Name for Scaled Signal</summary>
		public const string ScaledSignalTerminalName = "scaled signal";
		/// <summary>Terminal Name for Scale</summary>
		public const string ScaleTerminalName = "scale";
		/// <summary>Terminal Name for Offset</summary>
		public const string OffsetTerminalName = "offset";
		/// <summary>Terminal Name for Scaled Low</summary>
		public const string ScaledLowTerminalName = "scaled low";
		/// <summary>Terminal Name for Scaled High</summary>
		public const string ScaledHighTerminalName = "scaled high";
		/// <summary>Terminal Name for Error In</summary>
		public const string ErrorInTerminalName = "error in";
		/// <summary>Terminal Name for Error Out</summary>
		public const string ErrorOutTerminalName = "error out";

		/// <summary>
		/// Creates a new instance of <see cref="MapRangesSingleChannelNode"/>.
		/// </summary>
		public MapRangesSingleChannelNode() : base()
		{
			// The target uses "::" separators, while FunctionIdentifier uses ":"; both name the
			// Map Ranges (Wfm) .gvi, so they must change together.
			Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Conditioning::Map Ranges (Wfm).gvi"));
		}
        /// <summary>
		/// Element name in VI's source
		/// </summary>
		/// <value>
		/// Value is <see cref="ElementName"/>
		/// </value>
		public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
		/// <summary>
		/// Create <see cref="MapRangesSingleChannelNode"/> instance.
		/// </summary>
		/// <param name="elementCreateInfo">element information</param>
		/// <returns> A new MapRangesSingleChannelNode instance </returns>
		[XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
		public static MapRangesSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
		{
			MapRangesSingleChannelNode component = new MapRangesSingleChannelNode();
			// Init must run after construction because it adds the terminals.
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
				// Only the waveform input is required. L1 and L2 give the pre-scaled range, B0 and
				// B1 the target range, and R1 and R2 report the scale and offset that were used.
				NodeTerminal terminal = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "L0", new SMPoint(0, 5));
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
				NodeTerminal terminal = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "R0", new SMPoint(50, 5));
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
				// Error terminals use index 4, after the three data inputs at left indices 0 to 2.
				NodeTerminal terminal = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
				terminal.Usage = TerminalUsage.Optional;
				AddComponent(terminal);
			}
			{
				NodeTerminal terminal = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
				terminal.Usage = TerminalUsage.Optional;
				AddComponent(terminal);
			}
			// Layout runs once, after all ten terminals exist.
			LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
		}
		/// <inheritdoc/>
		protected override void AddParsedComponent(Element component)
		{
			NodeTerminal parsedTerminal = component as NodeTerminal;
			if (parsedTerminal != null)
			{
				// A saved terminal with the same identifier replaces the default from Init, so a
				// loaded node never holds two terminals with one identifier.
				var terminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
				if (terminal != null)
				{
					RemoveComponent(terminal);
				}
			}
			// Every component still reaches the base, whether or not a default terminal was
			// removed.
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
					// Keys must match the identifiers made in Init; the values come from the
					// public name constants so the two cannot drift apart.
					_terminalAliases["L0"] = SignalTerminalName; 
					_terminalAliases["L1"] = PreScaledLowTerminalName; 
					_terminalAliases["L2"] = PreScaledHighTerminalName; 
					_terminalAliases["R0"] = ScaledSignalTerminalName; 
					_terminalAliases["R1"] = ScaleTerminalName; 
					_terminalAliases["R2"] = OffsetTerminalName; 
					_terminalAliases["B0"] = ScaledLowTerminalName; 
					_terminalAliases["B1"] = ScaledHighTerminalName; 
					_terminalAliases["L4"] = ErrorInTerminalName; 
					_terminalAliases["R4"] = ErrorOutTerminalName; 
				}
				return _terminalAliases;
			}
		}
		/// <inheritdoc/>
		public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			// The source node is handed to the compiler node of the same name with its terminal
			// info; the helper argument is not used.
			return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.MapRangesSingleChannelNode(this, null, terminalInfo);
		}
	}
}
