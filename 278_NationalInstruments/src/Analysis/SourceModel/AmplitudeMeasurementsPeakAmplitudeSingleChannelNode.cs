using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using DfirNode = NationalInstruments.Dfir.Node;
using XmlParserFactoryMethodAttribute = NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethodAttribute;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;

namespace NationalInstruments.Analysis.SourceModel
{
	/// <summary>
	/// This node is a representation of the Amplitude Measurements - Peak Amplitude (Single Channel) node as a SourceModel element
	/// </summary>
	[ExportOverloadInformation("NI:Analysis:Signal Processing:Amplitude Measurements Peak Amplitude")]
	public sealed class AmplitudeMeasurementsPeakAmplitudeSingleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// Persisted XML element name. Renaming it stops saved diagrams from finding this node
		/// through the parser factory method below.
		/// </summary>
		internal const string ElementName = "AmplitudeMeasurementsPeakAmplitudeSingleChannel";
		/// <summary>
		/// Represents the function identifier for the 'Amplitude Measurements - Peak Amplitude (Single Channel)' function.
		/// </summary>
		internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Measurement:Peak Amplitude (Wfm).gvi");
		/// <summary>
		/// Built once on first access of GetTerminalAliases, then shared by every instance of this
		/// node type.
		/// </summary>
		private static IDictionary<string, string> _terminalAliases;
		
		/// <summary>
		/// Represents the identifier for the signal terminal.
		/// </summary>
		public const string SignalTerminalName = "signal";
		
		/// <summary>
		/// Represents the identifier for the maximum peak terminal.
		/// </summary>
		public const string MaximumPeakTerminalName = "maximum peak";
		
		/// <summary>
		/// Represents the identifier for the minimum peak terminal.
		/// </summary>
		public const string MinimumPeakTerminalName = "minimum peak";
		
		/// <summary>
		/// Represents the identifier for the peak to peak terminal.
		/// </summary>
		public const string PeakToPeakTerminalName = "peak to peak";
		
		/// <summary>
		/// Represents the identifier for the error in terminal.
		/// </summary>
		public const string ErrorInTerminalName = "error in";
		
		/// <summary>
		/// Represents the identifier for the error out terminal.
		/// </summary>
		public const string ErrorOutTerminalName = "error out";
		
		/// <summary>
		/// Initializes a new instance of the class
		/// </summary>
		public AmplitudeMeasurementsPeakAmplitudeSingleChannelNode()
		{
			// Target uses "::" between name parts, while FunctionIdentifier above uses ":".
			Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Measurement::Peak Amplitude (Wfm).gvi"));
		}

		/// <summary>
		/// Gets the XML element name this Node will persist.
		/// </summary>
		public override XName XmlElementName
		{
			// The namespace must match the one given to XmlParserFactoryMethod on Create, or saved
			// elements are not routed back here.
			get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
		}

		/// <summary>
		/// Factory method for creating a new instance to seed parsing the persisted XML
		/// </summary>
		[XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
		public static AmplitudeMeasurementsPeakAmplitudeSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
		{
			// Parsing goes through this factory. Init runs first, so the default terminals exist
			// before AddParsedComponent replaces them with the saved ones.
			var amplitudeMeasurementsPeakAmplitudeSingleChannelNode = new AmplitudeMeasurementsPeakAmplitudeSingleChannelNode();
			amplitudeMeasurementsPeakAmplitudeSingleChannelNode.Init(elementCreateInfo);
			return amplitudeMeasurementsPeakAmplitudeSingleChannelNode;
		}

		/// <summary>
		/// Initialize a new node. Populates the default set of terminals
		/// and lays out the node visually.
		/// </summary>
		protected override void Init(IElementCreateInfo elementCreateInfo)
		{
			// Base initialization runs before any terminal is added.
			base.Init(elementCreateInfo);
			
			// Terminal identifiers give side and row: "L" is the left edge (x = 0), "R" the right
			// edge (x = 50). Row n sits at y = 5 + 10 * n, so row 2 is at 25.
			var signalTerminal = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "L0", new SMPoint(0, 5));
			signalTerminal.Usage = TerminalUsage.Required;
			AddComponent(signalTerminal);
			
			var maximumPeakTerminal = new NodeTerminal(Direction.Output, PFTypes.Double, "R0", new SMPoint(50, 5));
			maximumPeakTerminal.Usage = TerminalUsage.Required;
			AddComponent(maximumPeakTerminal);
			
			var minimumPeakTerminal = new NodeTerminal(Direction.Output, PFTypes.Double, "R1", new SMPoint(50, 15));
			minimumPeakTerminal.Usage = TerminalUsage.Required;
			AddComponent(minimumPeakTerminal);
			
			var peakToPeakTerminal = new NodeTerminal(Direction.Output, PFTypes.Double, "R2", new SMPoint(50, 25));
			peakToPeakTerminal.Usage = TerminalUsage.Required;
			AddComponent(peakToPeakTerminal);
			
			// The error pair uses row 4 (y = 5 + 10 * 4 = 45), leaving row 3 empty between the
			// outputs and the error cluster.
			var errorInTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
			errorInTerminal.Usage = TerminalUsage.Required;
			AddComponent(errorInTerminal);
			
			var errorOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
			errorOutTerminal.Usage = TerminalUsage.Required;
			AddComponent(errorOutTerminal);
			
			// Layout runs only after all six terminals are added, so it sees the full signature.
			LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
		}
		
		/// <summary>
		/// Adds a parsed component to this model.
		/// </summary>
		protected override void AddParsedComponent(Element component)
		{
			// Components that are not terminals pass straight to the base class.
			var parsedTerminal = component as NodeTerminal;

			if (parsedTerminal != null)
			{
				//Find default terminal added by the Init() method then re-add the parsed terminal in its place, thus preserving the order of terminals (which are different in the parsed XML vs. Init())
				Terminal foundTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);

				// Removing the default terminal with the same identifier keeps one terminal per
				// identifier. If no default matches, the parsed terminal is simply added.
				if (foundTerminal != null)
				{
					RemoveComponent(foundTerminal);
				}
			}
			// The parsed component is always added, whether or not a default terminal was removed.
			base.AddParsedComponent(component);
		}
		
		/// <summary>
		/// Creates a new instance of the DFIR node that corresponds to this SourceModel node.
		/// </summary>
		public DfirNode BuildDfirNode(
			PluginNodeTerminalInfo terminalInfo,
			IPluginNodeDfirBuilderHelper helper)
		{
			// The compiler node receives this SourceModel node and the terminal info. The builder
			// helper is not passed on.
			return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.AmplitudeMeasurementsPeakAmplitudeSingleChannelNode(this, null, terminalInfo);
		}
		
		/// <summary>
		/// Gets the text aliases for the terminals of this node.
		/// </summary>
		public static IDictionary<string, string> GetTerminalAliases
		{
			get
			{
				// Dictionary.Add throws on a duplicate key, so each identifier below must appear
				// only once.
				if (_terminalAliases == null)
				{
					_terminalAliases = new Dictionary<string, string>();
					// Keys are the terminal identifiers used in Init. Values are the public
					// terminal name constants, so the aliases and the constants stay in step.
					_terminalAliases.Add("L0", SignalTerminalName);
					_terminalAliases.Add("R0", MaximumPeakTerminalName);
					_terminalAliases.Add("R1", MinimumPeakTerminalName);
					_terminalAliases.Add("R2", PeakToPeakTerminalName);
					_terminalAliases.Add("L4", ErrorInTerminalName);
					_terminalAliases.Add("R4", ErrorOutTerminalName);
				}
				return _terminalAliases;
			}
		}
	}
}
