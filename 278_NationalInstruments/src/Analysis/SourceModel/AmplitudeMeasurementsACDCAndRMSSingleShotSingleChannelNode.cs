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
	/// This node is a representation of the Amplitude Measurements - AC DC and RMS Single-shot (Wfm) node as a SourceModel element
	/// </summary>
	[ExportOverloadInformation("NI:Analysis:Signal Processing:Amplitude Measurements AC DC and RMS Single-shot")]
	public sealed class AmplitudeMeasurementsACDCAndRMSSingleShotSingleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// Persisted XML element name. It differs from the 1D DBL variant's name, so each kind of
		/// saved element parses back to its own class.
		/// </summary>
		internal const string ElementName = "AmplitudeMeasurementsACDCAndRMSSingleShotSingleChannel";
		/// <summary>
		/// Represents the function identifier for the 'Amplitude Measurements - AC DC and RMS Single-shot (Single Channel)' function.
		/// </summary>
		internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Measurement:AC DC and RMS (single-shot)(Wfm).gvi");
		/// <summary>
		/// Built once on first access of GetTerminalAliases, then shared by every instance.
		/// </summary>
		private static IDictionary<string, string> _terminalAliases;
		
		/// <summary>
		/// Represents the identifier for the signal terminal.
		/// </summary>
		public const string SignalTerminalName = "signal";
		
		/// <summary>
		/// Represents the identifier for the AC value terminal.
		/// </summary>
		public const string ACValueTerminalName = "AC value";
		
		/// <summary>
		/// Represents the identifier for the DC value terminal.
		/// </summary>
		public const string DCValueTerminalName = "DC value";
		
		/// <summary>
		/// Represents the identifier for the RMS value terminal.
		/// </summary>
		public const string RMSValueTerminalName = "RMS value";
		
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
		public AmplitudeMeasurementsACDCAndRMSSingleShotSingleChannelNode()
		{
			// "(Wfm)" selects the single-waveform function, matching the FunctionIdentifier above.
			Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Measurement::AC DC and RMS (single-shot)(Wfm).gvi"));
		}

		/// <summary>
		/// Gets the XML element name this Node will persist.
		/// </summary>
		public override XName XmlElementName
		{
			// The namespace must match the one given to XmlParserFactoryMethod on Create.
			get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
		}

		/// <summary>
		/// Factory method for creating a new instance to seed parsing the persisted XML
		/// </summary>
		[XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
		public static AmplitudeMeasurementsACDCAndRMSSingleShotSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
		{
			// Init runs before parsing, so the default terminals exist for AddParsedComponent to
			// replace.
			var amplitudeMeasurementsACDCAndRMSSingleShotSingleChannelNode = new AmplitudeMeasurementsACDCAndRMSSingleShotSingleChannelNode();
			amplitudeMeasurementsACDCAndRMSSingleShotSingleChannelNode.Init(elementCreateInfo);
			return amplitudeMeasurementsACDCAndRMSSingleShotSingleChannelNode;
		}

		/// <summary>
		/// Initialize a new node. Populates the default set of terminals
		/// and lays out the node visually.
		/// </summary>
		protected override void Init(IElementCreateInfo elementCreateInfo)
		{
			base.Init(elementCreateInfo);
			
			// Same layout as the 1D DBL variant, but the input is one analog waveform and is
			// marked Required.
			var signalTerminal = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "L0", new SMPoint(0, 5));
			signalTerminal.Usage = TerminalUsage.Required;
			AddComponent(signalTerminal);
			
			var aCValueTerminal = new NodeTerminal(Direction.Output, PFTypes.Double, "R0", new SMPoint(50, 5));
			aCValueTerminal.Usage = TerminalUsage.Required;
			AddComponent(aCValueTerminal);
			
			var dCValueTerminal = new NodeTerminal(Direction.Output, PFTypes.Double, "R1", new SMPoint(50, 15));
			dCValueTerminal.Usage = TerminalUsage.Required;
			AddComponent(dCValueTerminal);
			
			var rMSValueTerminal = new NodeTerminal(Direction.Output, PFTypes.Double, "R2", new SMPoint(50, 25));
			rMSValueTerminal.Usage = TerminalUsage.Required;
			AddComponent(rMSValueTerminal);
			
			// The error pair uses row 4 (y = 5 + 10 * 4 = 45), leaving row 3 empty.
			var errorInTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
			errorInTerminal.Usage = TerminalUsage.Required;
			AddComponent(errorInTerminal);
			
			var errorOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
			errorOutTerminal.Usage = TerminalUsage.Required;
			AddComponent(errorOutTerminal);
			
			// Layout runs after all terminals are added.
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
				// identifier. Unmatched parsed terminals are just added.
				if (foundTerminal != null)
				{
					RemoveComponent(foundTerminal);
				}
			}
			base.AddParsedComponent(component);
		}
		
		/// <summary>
		/// Creates a new instance of the DFIR node that corresponds to this SourceModel node.
		/// </summary>
		public DfirNode BuildDfirNode(
			PluginNodeTerminalInfo terminalInfo,
			IPluginNodeDfirBuilderHelper helper)
		{
			// The helper argument is not passed on to the compiler node.
			return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.AmplitudeMeasurementsACDCAndRMSSingleShotSingleChannelNode(this, null, terminalInfo);
		}
		
		/// <summary>
		/// Gets the text aliases for the terminals of this node.
		/// </summary>
		public static IDictionary<string, string> GetTerminalAliases
		{
			get
			{
				if (_terminalAliases == null)
				{
					// Dictionary.Add throws on a duplicate key. Using the public constants keeps
					// the aliases equal to the names other code reads.
					_terminalAliases = new Dictionary<string, string>();
					_terminalAliases.Add("L0", SignalTerminalName);
					_terminalAliases.Add("R0", ACValueTerminalName);
					_terminalAliases.Add("R1", DCValueTerminalName);
					_terminalAliases.Add("R2", RMSValueTerminalName);
					_terminalAliases.Add("L4", ErrorInTerminalName);
					_terminalAliases.Add("R4", ErrorOutTerminalName);
				}
				return _terminalAliases;
			}
		}
	}
}
