/*
 * Describes one overload of an elliptic bandpass filter as a source-model node whose signal input
 * and filtered output are arrays of double analog waveforms. The constructor points the node at
 * its target function, Create builds an instance and runs Init for the XML parser, and Init lays
 * out the default terminals. When a saved node is loaded, AddParsedComponent swaps each default
 * terminal for the parsed one with the same identifier, and BuildDfirNode later hands the node to
 * its compile-time counterpart. GetTerminalAliases gives display names keyed by the identifiers
 * Init creates.
 */
namespace NationalInstruments.Analysis.SourceModel
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel.Composition;
	using System.Linq;
	using NationalInstruments.Common;
	using NationalInstruments.Compiler;
	using NationalInstruments.Core;
	using NationalInstruments.Dfir.Plugin;
	using NationalInstruments.Restricted.Analysis.SourceModel;
	using NationalInstruments.SourceModel;
	using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
	using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
	
	#region EllipticBandpassFilterMultipleChannelNode
	
	/// <summary>
	/// Represents a specific instance of the Elliptic Bandpass Filter multiple channel VI.
	/// </summary>
	[ExportOverloadInformation("NI:Analysis:Signal Processing:Elliptic Bandpass Filter")]
	[PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
	public sealed class EllipticBandpassFilterMultipleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
	
		#region Constants
		
		/// <summary>
		/// Local XML element name; XmlElementName pairs it with the namespace, and the parser
		/// attribute on Create repeats the same literal instead of this constant, so a rename must
		/// change both.
		/// </summary>
		internal const string ElementName = "EllipticBandpassFilterMultipleChannel";
		
		#endregion
		
		#region Constructors
		
		public EllipticBandpassFilterMultipleChannelNode() : base()
		{
			// Target names the function with double-colon separators, while FunctionIdentifier
			// below names the same function with single colons.
			this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized(@"NI::Analysis::Filtering::Elliptic Bandpass Filter NChan (Waveform).gvi"));
		}
		
		#endregion
		
		#region Overrides
		
		public override System.Xml.Linq.XName XmlElementName
		{
			get {return System.Xml.Linq.XName.Get(ElementName, @"http://www.ni.com/LabVIEW.VI");}
		}
		
		[NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethodAttribute("EllipticBandpassFilterMultipleChannel", @"http://www.ni.com/LabVIEW.VI")]
		public static EllipticBandpassFilterMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
		{
			// The parameterless constructor runs before Init, so Target is already set when the
			// base Init and the terminal setup run.
			EllipticBandpassFilterMultipleChannelNode instance = new EllipticBandpassFilterMultipleChannelNode();
			instance.Init(elementCreateInfo);
			return instance;
		}
		
		protected override void Init(IElementCreateInfo elementCreateInfo)
		{
			// The base Init runs first; the terminals are then added in a fixed order and laid out
			// once at the end.
			base.Init(elementCreateInfo);
			// Inputs sit on the left edge at x 0, y 5 to 45 in steps of 10. The reset flag is on
			// the top at x 15, outputs are on the right at x 50, and ripple and attenuation are on
			// the bottom at y 50. Every terminal here, the signal included, is Optional, and there
			// is no B0 terminal.
			NodeTerminal terminalL0 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.DoubleAnalogWaveformArray1D, @"L0", new SMPoint(0f, 5f));
			terminalL0.Usage = TerminalUsage.Optional;
			
			AddComponent(terminalL0);
			
			NodeTerminal terminalL1 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, @"L1", new SMPoint(0f, 15f));
			terminalL1.Usage = TerminalUsage.Optional;
			
			AddComponent(terminalL1);
			
			NodeTerminal terminalL2 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, @"L2", new SMPoint(0f, 25f));
			terminalL2.Usage = TerminalUsage.Optional;
			
			AddComponent(terminalL2);
			
			NodeTerminal terminalL3 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Int32, @"L3", new SMPoint(0f, 35f));
			terminalL3.Usage = TerminalUsage.Optional;
			
			AddComponent(terminalL3);
			
			NodeTerminal terminalT0 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Boolean, @"T0", new SMPoint(15f, 0f));
			terminalT0.Usage = TerminalUsage.Optional;
			
			AddComponent(terminalT0);
			
			NodeTerminal terminalR0 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.DoubleAnalogWaveformArray1D, @"R0", new SMPoint(50f, 5f));
			terminalR0.Usage = TerminalUsage.Optional;
			
			AddComponent(terminalR0);
			
			NodeTerminal terminalB1 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, @"B1", new SMPoint(25f, 50f));
			terminalB1.Usage = TerminalUsage.Optional;
			
			AddComponent(terminalB1);
			
			NodeTerminal terminalL4 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Error, @"L4", new SMPoint(0f, 45f));
			terminalL4.Usage = TerminalUsage.Optional;
			
			AddComponent(terminalL4);
			
			NodeTerminal terminalR4 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.Error, @"R4", new SMPoint(50f, 45f));
			terminalR4.Usage = TerminalUsage.Optional;
			
			AddComponent(terminalR4);
			
			NodeTerminal terminalB2 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, @"B2", new SMPoint(35f, 50f));
			terminalB2.Usage = TerminalUsage.Optional;
			
			AddComponent(terminalB2);
			
			// Layout runs only after all ten terminals exist, with Initialization as the reason.
			LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
		}
		
		protected override void AddParsedComponent(Element component)
		{
			// Init has already added default terminals when parsed components arrive, so a parsed
			// terminal first removes the default with the same identifier. For example, a parsed
			// L1 replaces the Double L1 from Init instead of sitting beside it; other elements,
			// and terminals matching no identifier, go straight to the base.
			NodeTerminal parsedTerminal = component as NodeTerminal;
			if (parsedTerminal != null)
			{
				Terminal parameterTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
				if (parameterTerminal != null)
					RemoveComponent(parameterTerminal);
			}
			base.AddParsedComponent(component);
		}
		
		public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			// The helper argument is unused; the compiled node receives this source node, null and
			// the terminal info.
			return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.EllipticBandpassFilterMultipleChannelNode(this, null, terminalInfo);
		}
		
		#endregion
		
		#region Properties
		
		public static IDictionary<string, string> GetTerminalAliases
		{
			get
			{
				// The table is filled on first read, and the same dictionary is then returned to
				// every later caller and shared by all instances; its ten keys match the
				// identifiers Init creates, with no B0 entry.
				if (_terminalAliases == null)
				{
					_terminalAliases = new Dictionary<string, string>();
					_terminalAliases.Add(@"L0", @"signal");
					_terminalAliases.Add(@"L1", @"low cutoff frequency");
					_terminalAliases.Add(@"L2", @"high cutoff frequency");
					_terminalAliases.Add(@"L3", @"order");
					_terminalAliases.Add(@"T0", @"reset");
					_terminalAliases.Add(@"R0", @"filtered signal");
					_terminalAliases.Add(@"B1", @"passband ripple");
					_terminalAliases.Add(@"L4", @"error in");
					_terminalAliases.Add(@"R4", @"error out");
					_terminalAliases.Add(@"B2", @"stopband attenuation");
				}
				return _terminalAliases;
			}
		}
		
		#endregion
	
		#region Private Fields
		
        readonly static internal string FunctionIdentifier = LocalizationHelpers.NotLocalized(@"NI:Analysis:Filtering:Elliptic Bandpass Filter NChan (Waveform).gvi");
        private static IDictionary<string, string> _terminalAliases;
        #endregion
	}
	
	#endregion
}
