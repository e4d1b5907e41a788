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
	/// This node is a representation of the Amplitude Measurements - Peak Amplitude (Multiple Channel) node as a SourceModel element
	/// </summary>
	[ExportOverloadInformation("NI:Analysis:Signal Processing:Amplitude Measurements Peak Amplitude")]
	public sealed class AmplitudeMeasurementsPeakAmplitudeMultipleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// Persisted XML element name. It differs from the single-channel node's name, so each kind
		/// of saved element parses back to its own class.
		/// </summary>
		internal const string ElementName = "AmplitudeMeasurementsPeakAmplitudeMultipleChannel";
		/// <summary>
		/// Represents the function identifier for the 'Amplitude Measurements - Peak Amplitude (Multiple Channel)' function.
		/// </summary>
		internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Measurement:Peak Amplitude (Wfms).gvi");
		/// <summary>
		/// Built once on first access of GetTerminalAliases, then shared by every instance of this
		/// node type.
		/// </summary>
		private static IDictionary<string, string> _terminalAliases;
		
		/// <summary>
		/// Initializes a new instance of the class
		/// </summary>
		public AmplitudeMeasurementsPeakAmplitudeMultipleChannelNode()
		{
			// "(Wfms)" selects the multiple-waveform function, matching the FunctionIdentifier
			// above.
			Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Measurement::Peak Amplitude (Wfms).gvi"));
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
		public static AmplitudeMeasurementsPeakAmplitudeMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
		{
			// Init runs before parsing, so the default terminals exist for AddParsedComponent to
			// replace.
			var amplitudeMeasurementsPeakAmplitudeMultipleChannelNode = new AmplitudeMeasurementsPeakAmplitudeMultipleChannelNode();
			amplitudeMeasurementsPeakAmplitudeMultipleChannelNode.Init(elementCreateInfo);
			return amplitudeMeasurementsPeakAmplitudeMultipleChannelNode;
		}

		/// <summary>
		/// Initialize a new node. Populates the default set of terminals
		/// and lays out the node visually.
		/// </summary>
		protected override void Init(IElementCreateInfo elementCreateInfo)
		{
			base.Init(elementCreateInfo);
			
			// The input is a 1D array of waveforms. Each output below is a 1D array of doubles,
			// with one value per waveform.
			var signalTerminal = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveformArray1D, "L0", new SMPoint(0, 5));
			signalTerminal.Usage = TerminalUsage.Required;
			AddComponent(signalTerminal);
			
			var maximumPeakTerminal = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R0", new SMPoint(50, 5));
			maximumPeakTerminal.Usage = TerminalUsage.Required;
			AddComponent(maximumPeakTerminal);
			
			var minimumPeakTerminal = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R1", new SMPoint(50, 15));
			minimumPeakTerminal.Usage = TerminalUsage.Required;
			AddComponent(minimumPeakTerminal);
			
			var peakToPeakTerminal = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R2", new SMPoint(50, 25));
			peakToPeakTerminal.Usage = TerminalUsage.Required;
			AddComponent(peakToPeakTerminal);
			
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
			return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.AmplitudeMeasurementsPeakAmplitudeMultipleChannelNode(this, null, terminalInfo);
		}
		
		/// <summary>
		/// Gets the text aliases for the terminals of this node.
		/// </summary>
		public static IDictionary<string, string> GetTerminalAliases
		{
			get
			{
				// Dictionary.Add throws on a duplicate key. These literal names must stay the same
				// as the single-channel node's names for the same identifiers.
				if (_terminalAliases == null)
				{
					_terminalAliases = new Dictionary<string, string>();
					_terminalAliases.Add("L0", "signal");
					_terminalAliases.Add("R0", "maximum peak");
					_terminalAliases.Add("R1", "minimum peak");
					_terminalAliases.Add("R2", "peak to peak");
					_terminalAliases.Add("L4", "error in");
					_terminalAliases.Add("R4", "error out");
				}
				return _terminalAliases;
			}
		}
	}
}
