using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI;
using NationalInstruments.Restricted.Analysis.SourceModel;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;
using Terminal = NationalInstruments.SourceModel.Terminal;

namespace NationalInstruments.Analysis.SourceModel
{
	/// <summary>
	/// SourceModel for WaveGeneratorSineWaveformNode.
	/// </summary>
	[ExportOverloadInformation("")]
	public sealed class WaveGeneratorSineWaveformNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
		#region Constructors

		///<summary>
		/// Constructor for WaveGeneratorSineWaveformNode.
		///</summary>
		public WaveGeneratorSineWaveformNode()
			: base()
		{
			// Store target information into the call.
			this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Generation::Sine Waveform.gvi"));
		}

		#endregion

		#region Properties and Events

		/// <summary>
		/// The name of the XML element corresponding to this persisted class.
		/// </summary>
		public override XName XmlElementName
		{
			get
			{
				return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Create an instance of WaveGeneratorSineWaveformNode.
		/// </summary>
		[XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
		public static WaveGeneratorSineWaveformNode Create(IElementCreateInfo elementCreateInfo)
		{
			// Create only builds the node and runs Init on it. The terminals it holds when it
			// returns are the defaults from Init, so any persisted terminals parsed afterwards
			// must replace them rather than sit beside them.
			var sourceModelsMethodCall = new WaveGeneratorSineWaveformNode();
			sourceModelsMethodCall.Init(elementCreateInfo);
			return sourceModelsMethodCall;
		}

		/// <summary>
		/// Performs startup initialization when the node is first placed on the block diagram.
		/// </summary>
		protected override void Init(IElementCreateInfo elementCreateInfo)
		{
			// The base initialization runs first so the terminals below are added to a fully set
			// up node. Every terminal is marked Optional, and the layout call at the end sees the
			// complete set.
			base.Init(elementCreateInfo);
			NodeTerminal terminal;
			// Terminal identifiers use a side letter (L, T, R, B) and a slot number, and the
			// SMPoint places each one on that edge of a 50 by 50 box. Left slots step by 10, so L0
			// is at y 5 and L4 is at y 45. Slot 3 on the left and slot 1 on the right have no
			// terminal on this node.
			terminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L0", new SMPoint(0, 5));
			terminal.Usage = TerminalUsage.Optional;
			this.AddComponent(terminal);
			terminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0, 15));
			terminal.Usage = TerminalUsage.Optional;
			this.AddComponent(terminal);
			terminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint(0, 25));
			terminal.Usage = TerminalUsage.Optional;
			this.AddComponent(terminal);
			// Error in sits at L4 and error out at R4, so both are at y 45 on opposite edges.
			// These identifiers must match the alias table and the persisted XML exactly.
			terminal = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
			terminal.Usage = TerminalUsage.Optional;
			this.AddComponent(terminal);
			terminal = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0));
			terminal.Usage = TerminalUsage.Optional;
			this.AddComponent(terminal);
			terminal = new NodeTerminal(Direction.Input, PFTypes.Double, "T1", new SMPoint(25, 0));
			terminal.Usage = TerminalUsage.Optional;
			this.AddComponent(terminal);
			terminal = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "R0", new SMPoint(50, 5));
			terminal.Usage = TerminalUsage.Optional;
			this.AddComponent(terminal);
			terminal = new NodeTerminal(Direction.Output, PFTypes.Double, "R2", new SMPoint(50, 25));
			terminal.Usage = TerminalUsage.Optional;
			this.AddComponent(terminal);
			terminal = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
			terminal.Usage = TerminalUsage.Optional;
			this.AddComponent(terminal);
			terminal = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15, 50));
			terminal.Usage = TerminalUsage.Optional;
			this.AddComponent(terminal);
			terminal = new NodeTerminal(Direction.Input, PFTypes.Int32, "B1", new SMPoint(25, 50));
			terminal.Usage = TerminalUsage.Optional;
			this.AddComponent(terminal);
			// B2 is the only Timestamp input. It has an alias entry ("t0"), and the square wave
			// array node has no such terminal.
			terminal = new NodeTerminal(Direction.Input, PFTypes.Timestamp, "B2", new SMPoint(35, 50));
			terminal.Usage = TerminalUsage.Optional;
			this.AddComponent(terminal);
			// Layout has to run after every terminal has been added, because it works from the
			// full terminal set.
			this.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
		}

		/// <summary>
		/// Identifies unlocalized name for WaveGeneratorSineWaveformNode function.
		/// </summary>
		internal static readonly new string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Generation:Sine Waveform.gvi");
		/// <summary>
		/// Gets the name of the XML element corresponding to this persisted class.
		/// </summary>
		internal const string ElementName = "WaveGeneratorSineWaveform";
		/// <summary>
		/// Adds a parsed component, replacing any existing terminal with the same identifier.
		/// </summary>
		/// <param name="component">The parsed component.</param>
		protected override void AddParsedComponent(Element component)
		{
			NodeTerminal parsedTerminal = component as NodeTerminal;

			// Parsed components that are not NodeTerminals skip the replacement check and go
			// straight to the base implementation.
			if (parsedTerminal != null)
			{
				// WARNING: This if branch may do a LOT of unnecessary iterations over terminals!

				// Check if we already have a terminal with same name.
				Terminal existingTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);

				// If there is one, remove it and use the parsed one instead.
				if (existingTerminal != null)
				{
					// Init has already added a default terminal with each identifier. Removing the
					// match before the base add keeps exactly one terminal per identifier, and
					// that terminal is the persisted one. If nothing matches, the parsed terminal
					// is simply added.
					this.RemoveComponent(existingTerminal);
				}
			}

			// Call the default implementation
			base.AddParsedComponent(component);
		}

		/// <summary>
		/// Builds the DFIR node for this WaveGeneratorSineWaveformNode.
		/// </summary>
		public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			// The second constructor argument is passed as null, and the helper parameter is not
			// used.
			return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.WaveGeneratorSineWaveformNode(this, null, terminalInfo);
		}

		/// <summary>
		/// Provides a dictionary in the format of {TerminalIdentifier, TerminalAlias} for writing the
		/// terminal name aliases of this node to LabVIEW.
		/// </summary>
		public static IDictionary<string, string> GetTerminalAliases
		{
			get
			{
				// The table is built lazily on first access and stored in a static, so every
				// instance shares it. There is no locking, so first access from two threads could
				// build it twice.
				if (_terminalAliases == null)
				{
					_terminalAliases = new Dictionary<string, string>();
					// The keys must stay in step with the identifiers created in Init: twelve
					// terminals, twelve entries. A terminal missing from the table has no alias.
					_terminalAliases["L0"] = AmplitudeTerminalName;
					_terminalAliases["L1"] = FrequencyTerminalName;
					_terminalAliases["L2"] = PhaseInTerminalName;
					_terminalAliases["L4"] = ErrorInTerminalName;
					_terminalAliases["T0"] = ResetPhaseTerminalName;
					_terminalAliases["T1"] = OffsetTerminalName;
					_terminalAliases["R0"] = SineWaveTerminalName;
					_terminalAliases["R2"] = PhaseOutTerminalName;
					_terminalAliases["R4"] = ErrorOutTerminalName;
					_terminalAliases["B0"] = SampleRateTerminalName;
					_terminalAliases["B1"] = SamplesTerminalName;
					_terminalAliases["B2"] = T0TerminalName;
				}
				return _terminalAliases;
			}
		}
		
		/// <summary>
		/// Holds a mapping of TerminalIdentifier to TerminalAlias.
		/// </summary>
		private static IDictionary<string, string> _terminalAliases = null;
		
		#endregion

		#region Fields

		/// <summary>
		/// Identifies name of the 'Amplitude' named node terminal on WaveGeneratorSineWaveformNode node.
		/// </summary>
		public const string AmplitudeTerminalName = "amplitude";

		/// <summary>
		/// Identifies name of the 'Frequency' named node terminal on WaveGeneratorSineWaveformNode node.
		/// </summary>
		public const string FrequencyTerminalName = "frequency";

		/// <summary>
		/// Identifies name of the 'phase in' named node terminal on WaveGeneratorSineWaveformNode node.
		/// </summary>
		public const string PhaseInTerminalName = "phase in";

		/// <summary>
		/// Identifies name of the 'error in' named node terminal on WaveGeneratorSineWaveformNode node.
		/// </summary>
		public const string ErrorInTerminalName = "error in";

		/// <summary>
		/// Identifies name of the 'reset phase' named node terminal on WaveGeneratorSineWaveformNode node.
		/// </summary>
		public const string ResetPhaseTerminalName = "reset phase";

		/// <summary>
		/// Identifies name of the 'offset' named node terminal on WaveGeneratorSineWaveformNode node.
		/// </summary>
		public const string OffsetTerminalName = "offset";

		/// <summary>
		/// Identifies name of the 'Sine Wave' named node terminal on WaveGeneratorSineWaveformNode node.
		/// </summary>
		public const string SineWaveTerminalName = "sine wave";

		/// <summary>
		/// Identifies name of the 'phase out' named node terminal on WaveGeneratorSineWaveformNode node.
		/// </summary>
		public const string PhaseOutTerminalName = "phase out";

		/// <summary>
		/// Identifies name of the 'error out' named node terminal on WaveGeneratorSineWaveformNode node.
		/// </summary>
		public const string ErrorOutTerminalName = "error out";

		/// <summary>
		/// Identifies name of the 'sample rate' named node terminal on WaveGeneratorSineWaveformNode node.
		/// </summary>
		public const string SampleRateTerminalName = "sample rate";

		/// <summary>
		/// Identifies name of the 'samples' named node terminal on WaveGeneratorSineWaveformNode node.
		/// </summary>
		public const string SamplesTerminalName = "samples";

		/// <summary>
		/// Identifies name of the 't0' named node terminal on WaveGeneratorSineWaveformNode node.
		/// </summary>
		public const string T0TerminalName = "t0";

		#endregion
	} // WaveGeneratorSineWaveformNode
} // NationalInstruments.Analysis.SourceModel
