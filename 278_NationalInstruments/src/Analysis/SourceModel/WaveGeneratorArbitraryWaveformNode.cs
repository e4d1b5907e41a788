#pragma warning disable 1591

using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;

namespace NationalInstruments.Analysis.SourceModel
{
	/// <summary>
	/// Represents the &apos;Arbitrary Wave (Wfm)&apos; function contained in installed block diagram library.
	/// </summary>
	[ExportOverloadInformation("")]
	[PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
	public sealed class WaveGeneratorArbitraryWaveformNode : global::NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="WaveGeneratorArbitraryWaveformNode"/> class.
		/// </summary>
		public WaveGeneratorArbitraryWaveformNode ()
		{
			// The target uses '::' separators. FunctionIdentifier below names the same function
			// with single ':' separators, so keep the two strings in step when renaming.
			this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized(@"NI::Analysis::Generation::Arbitrary Wave (Wfm).gvi"));
		}
		
		#region XML Serialization Implementation
		/// <summary>
		/// Gets the XName of the XML element to serialize.
		/// </summary>
		public override XName XmlElementName
		{
			get
			{
				// This must match the name and namespace in the XmlParserFactoryMethod attribute
				// on Create, or a saved node will not be routed back to this class when loaded.
				return XName.Get(ElementName, @"http://www.ni.com/LabVIEW.VI");
			}
		}
		
		/// <summary>
		/// Creates an instance of the <see cref="WaveGeneratorArbitraryWaveformNode"/> class.
		/// </summary>
		/// <param name="elementCreateInfo">An object that describes how to create the element.</param>
		/// <returns>The created element.</returns>
		[XmlParserFactoryMethod(ElementName, @"http://www.ni.com/LabVIEW.VI")]
		public static WaveGeneratorArbitraryWaveformNode Create(IElementCreateInfo elementCreateInfo)
		{
			// The constructor sets Target before Init runs, so base.Init and the terminals it
			// builds already see the function target.
			WaveGeneratorArbitraryWaveformNode newInstance = new WaveGeneratorArbitraryWaveformNode();
			// Init adds the full default terminal set. Any terminals parsed from XML later replace
			// these one for one in AddParsedComponent.
			newInstance.Init(elementCreateInfo);
			return newInstance;
		}
		#endregion
		
		#region Overrides of Element
		
		/// <summary>
		/// Initialization implementation.
		/// </summary>
		/// <param name="elementCreateInfo">The object describing how the element was created.</param>
		protected override void Init(IElementCreateInfo elementCreateInfo)
		{
			// The base must initialize first; the terminals below are added on top of whatever it
			// sets up.
			base.Init(elementCreateInfo);
			
			// Add the L0 terminal to the node.
			NodeTerminal fromAmplitude = new NodeTerminal(Direction.Input, PFTypes.Double, "L0", new SMPoint(0, 5));
			// Terminal IDs encode the side: L at x=0, T at y=0, R at x=50, B at y=50. Along a
			// side, slot n sits at 5 + 10n, so L3 is at (0, 35). On top and bottom the slots are
			// 15, 25 and 35.
			fromAmplitude.Usage = TerminalUsage.Optional;
			this.AddComponent(fromAmplitude);
			
			// Add the L1 terminal to the node.
			NodeTerminal fromFrequency = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0, 15));
			fromFrequency.Usage = TerminalUsage.Optional;
			this.AddComponent(fromFrequency);
			
			// Add the L2 terminal to the node.
			NodeTerminal fromPhaseIn = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint(0, 25));
			fromPhaseIn.Usage = TerminalUsage.Optional;
			this.AddComponent(fromPhaseIn);
			
			// Add the L3 terminal to the node.
			NodeTerminal fromInterpolation = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0, 35));
			fromInterpolation.Usage = TerminalUsage.Optional;
			this.AddComponent(fromInterpolation);
			
			// Add the L4 terminal to the node.
			NodeTerminal fromErrorIn = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
			fromErrorIn.Usage = TerminalUsage.Optional;
			this.AddComponent(fromErrorIn);
			
			// Add the T0 terminal to the node.
			NodeTerminal fromResetPhase = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0));
			fromResetPhase.Usage = TerminalUsage.Optional;
			this.AddComponent(fromResetPhase);
			
			// Add the T1 terminal to the node.
			NodeTerminal fromWaveTable = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "T1", new SMPoint(25, 0));
			fromWaveTable.Usage = TerminalUsage.Optional;
			this.AddComponent(fromWaveTable);
			
			// Add the R0 terminal to the node.
			NodeTerminal fromArbitraryWave = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "R0", new SMPoint(50, 5));
			fromArbitraryWave.Usage = TerminalUsage.Optional;
			this.AddComponent(fromArbitraryWave);
			
			// Add the R2 terminal to the node.
			NodeTerminal fromPhaseOut = new NodeTerminal(Direction.Output, PFTypes.Double, "R2", new SMPoint(50, 25));
			fromPhaseOut.Usage = TerminalUsage.Optional;
			this.AddComponent(fromPhaseOut);
			
			// Add the R4 terminal to the node.
			NodeTerminal fromErrorOut = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
			fromErrorOut.Usage = TerminalUsage.Optional;
			this.AddComponent(fromErrorOut);
			
			// Add the B0 terminal to the node.
			NodeTerminal toSampleRate = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15, 50));
			toSampleRate.Usage = TerminalUsage.Optional;
			this.AddComponent(toSampleRate);
			
			// Add the B1 terminal to the node.
			NodeTerminal toSamples = new NodeTerminal(Direction.Input, PFTypes.Int32, "B1", new SMPoint(25, 50));
			toSamples.Usage = TerminalUsage.Optional;
			this.AddComponent(toSamples);
			
			// Add the B2 terminal to the node.
			NodeTerminal toT0 = new NodeTerminal(Direction.Input, PFTypes.Timestamp, "B2", new SMPoint(35, 50));
			toT0.Usage = TerminalUsage.Optional;
			this.AddComponent(toT0);
			
			// Do nice layout of method and node terminals.
			this.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
		}
		
		/// <summary>
		/// Adds a new parsed component to the element.
		/// </summary>
		/// <param name="component">The component to add.</param>
		protected override void AddParsedComponent(Element component)
		{
			// Only terminals need de-duplicating; other parsed components pass straight to the
			// base.
			NodeTerminal parsedTerminal = component as NodeTerminal;
			if (parsedTerminal != null)
			{
				// Look for a pre-existing equivalent terminal.  If we find one, it's a substitute-for situation.
				Terminal toRemove = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
				if (toRemove != null)
				{
					this.RemoveComponent(toRemove);
				}
			}
			
			base.AddParsedComponent(component);
		}
		#endregion

		/// <summary>
		/// The helper is not used here; the compiled node is built from this element and the
		/// terminal info alone.
		/// </summary>
		public NationalInstruments.Dfir.Node BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
		{
			return new global::NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.WaveGeneratorArbitraryWaveformNode(this, null, terminalInfo);
		}
		
		#region Node semantic information
		
		/// <summary>
		/// Name of the primitive element in XML.
		/// </summary>
		internal const string ElementName = @"WaveGeneratorArbitraryWaveform";

		private static IDictionary<string, string> _terminalAliases;

		public const string AmplitudeTerminalName = @"amplitude";
		public const string FrequencyTerminalName = @"frequency";
		public const string PhaseInTerminalName = @"phase in";
		public const string InterpolationTerminalName = @"interpolation";
		public const string ErrorInTerminalName = @"error in";
		public const string ResetPhaseTerminalName = @"reset phase";
		public const string WaveTableTerminalName = @"wave table";
		public const string ArbitraryWaveTerminalName = @"arbitrary wave";
		public const string PhaseOutTerminalName = @"phase out";
		public const string ErrorOutTerminalName = @"error out";
		public const string SampleRateTerminalName = @"sample rate";
		public const string SamplesTerminalName = @"samples";
		public const string T0TerminalName = @"t0";
		
		/// <summary>
		/// Gets a dictionary that returns the deprecated terminal name for a given terminal ID.
		/// </summary>
		public static IDictionary<string, string> GetTerminalAliases
		{
			get
			{
				// The table is built on first access and then reused. Its keys must match the IDs
				// added in Init, e.g. "B2" maps to "t0".
				if (_terminalAliases == null)
				{
					_terminalAliases = new Dictionary<string, string>();
					_terminalAliases[@"L0"] = AmplitudeTerminalName;
					_terminalAliases[@"L1"] = FrequencyTerminalName;
					_terminalAliases[@"L2"] = PhaseInTerminalName;
					_terminalAliases[@"L3"] = InterpolationTerminalName;
					_terminalAliases[@"L4"] = ErrorInTerminalName;
					_terminalAliases[@"T0"] = ResetPhaseTerminalName;
					_terminalAliases[@"T1"] = WaveTableTerminalName;
					_terminalAliases[@"R0"] = ArbitraryWaveTerminalName;
					_terminalAliases[@"R2"] = PhaseOutTerminalName;
					_terminalAliases[@"R4"] = ErrorOutTerminalName;
					_terminalAliases[@"B0"] = SampleRateTerminalName;
					_terminalAliases[@"B1"] = SamplesTerminalName;
					_terminalAliases[@"B2"] = T0TerminalName;
				}
				return _terminalAliases;
			}
		}

		/// <summary>
		/// This uses single ':' separators, unlike the '::' form parsed into Target in the
		/// constructor.
		/// </summary>
		internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized(@"NI:Analysis:Generation:Arbitrary Wave (Wfm).gvi");
		#endregion
	}
}
