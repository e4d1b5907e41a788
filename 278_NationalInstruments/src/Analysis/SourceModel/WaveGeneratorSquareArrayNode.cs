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
	/// SourceModel for WaveGeneratorSquareArrayNode.
	/// </summary>
	[ExportOverloadInformation("")]
	public sealed class WaveGeneratorSquareArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
		#region Constructors

		///<summary>
		/// Constructor for WaveGeneratorSquareArrayNode.
		///</summary>
		public WaveGeneratorSquareArrayNode()
			: base()
		{
			// Store target information into the call.
			this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Generation::Square Wave.gvi"));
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
		/// Create an instance of WaveGeneratorSquareArrayNode.
		/// </summary>
		[XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
		public static WaveGeneratorSquareArrayNode Create(IElementCreateInfo elementCreateInfo)
		{
			// Create only builds the node and runs Init on it. Persisted terminals are parsed
			// afterwards and replace the defaults through AddParsedComponent.
			var sourceModelsMethodCall = new WaveGeneratorSquareArrayNode();
			sourceModelsMethodCall.Init(elementCreateInfo);
			return sourceModelsMethodCall;
		}

		/// <summary>
		/// Performs startup initialization when the node is first placed on the block diagram.
		/// </summary>
		protected override void Init(IElementCreateInfo elementCreateInfo)
		{
			// The base initialization runs before any terminals are added. Layout is done only
			// once, after the last terminal is in place.
			base.Init(elementCreateInfo);
			NodeTerminal terminal;
			// Identifiers use a side letter and a slot number, and positions step by 10 along each
			// edge of a 50 by 50 box. Here all five left slots are used: L3 at y 35 is the duty
			// cycle input, which the sine node lacks.
			terminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L0", new SMPoint(0, 5));
			terminal.Usage = TerminalUsage.Optional;
			this.AddComponent(terminal);
			terminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0, 15));
			terminal.Usage = TerminalUsage.Optional;
			this.AddComponent(terminal);
			terminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint(0, 25));
			terminal.Usage = TerminalUsage.Optional;
			this.AddComponent(terminal);
			terminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L3", new SMPoint(0, 35));
			terminal.Usage = TerminalUsage.Optional;
			this.AddComponent(terminal);
			terminal = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
			terminal.Usage = TerminalUsage.Optional;
			this.AddComponent(terminal);
			terminal = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0));
			terminal.Usage = TerminalUsage.Optional;
			this.AddComponent(terminal);
			terminal = new NodeTerminal(Direction.Input, PFTypes.Double, "T1", new SMPoint(25, 0));
			terminal.Usage = TerminalUsage.Optional;
			this.AddComponent(terminal);
			// The primary output is a 1D double array, not an analog waveform as on the sine node.
			// This matches the "Array" in the class name.
			terminal = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R0", new SMPoint(50, 5));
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
			// This node has no B2 timestamp input, so its bottom edge stops at B1, at x 25.
			terminal = new NodeTerminal(Direction.Input, PFTypes.Int32, "B1", new SMPoint(25, 50));
			terminal.Usage = TerminalUsage.Optional;
			this.AddComponent(terminal);
			// Layout has to run after every terminal has been added.
			this.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
		}

		/// <summary>
		/// Identifies unlocalized name for WaveGeneratorSquareArrayNode function.
		/// </summary>
		internal static readonly new string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Generation:Square Wave.gvi");
		/// <summary>
		/// Gets the name of the XML element corresponding to this persisted class.
		/// </summary>
		internal const string ElementName = "WaveGeneratorSquareArray";
		/// <summary>
		/// Adds a parsed component, replacing any existing terminal with the same identifier.
		/// </summary>
		/// <param name="component">The parsed component.</param>
		protected override void AddParsedComponent(Element component)
		{
			NodeTerminal parsedTerminal = component as NodeTerminal;

			// Only NodeTerminals are matched by identifier. Other components go straight to the
			// base add.
			if (parsedTerminal != null)
			{
				// WARNING: This if branch may do a LOT of unnecessary iterations over terminals!

				// Check if we already have a terminal with same name.
				Terminal existingTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);

				// If there is one, remove it and use the parsed one instead.
				if (existingTerminal != null)
				{
					// Without this removal, loading a saved node would leave both the default
					// terminal from Init and the parsed one with the same identifier. Here the
					// parsed terminal wins.
					this.RemoveComponent(existingTerminal);
				}
			}

			// Call the default implementation
			base.AddParsedComponent(component);
		}

		/// <summary>
		/// Builds the DFIR node for this WaveGeneratorSquareArrayNode.
		/// </summary>
		public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			// The second constructor argument is passed as null, and the helper parameter is not
			// used.
			return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.WaveGeneratorSquareArrayNode(this, null, terminalInfo);
		}

		/// <summary>
		/// Provides a dictionary in the format of {TerminalIdentifier, TerminalAlias} for writing the
		/// terminal name aliases of this node to LabVIEW.
		/// </summary>
		public static IDictionary<string, string> GetTerminalAliases
		{
			get
			{
				// The table is built lazily and cached in a static shared by all instances, with
				// no locking on first build.
				if (_terminalAliases == null)
				{
					_terminalAliases = new Dictionary<string, string>();
					// There are twelve entries, one per terminal created in Init. Adding, removing
					// or renaming a terminal there requires the same change here, including L3 for
					// duty cycle.
					_terminalAliases["L0"] = AmplitudeTerminalName;
					_terminalAliases["L1"] = FrequencyTerminalName;
					_terminalAliases["L2"] = PhaseInTerminalName;
					_terminalAliases["L3"] = DutyCycleTerminalName;
					_terminalAliases["L4"] = ErrorInTerminalName;
					_terminalAliases["T0"] = ResetPhaseTerminalName;
					_terminalAliases["T1"] = OffsetTerminalName;
					_terminalAliases["R0"] = SquareWaveTerminalName;
					_terminalAliases["R2"] = PhaseOutTerminalName;
					_terminalAliases["R4"] = ErrorOutTerminalName;
					_terminalAliases["B0"] = SampleRateTerminalName;
					_terminalAliases["B1"] = SamplesTerminalName;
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
		/// Identifies name of the 'Amplitude' named node terminal on WaveGeneratorSquareArrayNode node.
		/// </summary>
		public const string AmplitudeTerminalName = "amplitude";

		/// <summary>
		/// Identifies name of the 'Frequency' named node terminal on WaveGeneratorSquareArrayNode node.
		/// </summary>
		public const string FrequencyTerminalName = "frequency";

		/// <summary>
		/// Identifies name of the 'phase in' named node terminal on WaveGeneratorSquareArrayNode node.
		/// </summary>
		public const string PhaseInTerminalName = "phase in";

		/// <summary>
		/// Identifies name of the 'duty cycle' named node terminal on WaveGeneratorSquareArrayNode node.
		/// </summary>
		public const string DutyCycleTerminalName = "duty cycle";

		/// <summary>
		/// Identifies name of the 'error in' named node terminal on WaveGeneratorSquareArrayNode node.
		/// </summary>
		public const string ErrorInTerminalName = "error in";

		/// <summary>
		/// Identifies name of the 'reset phase' named node terminal on WaveGeneratorSquareArrayNode node.
		/// </summary>
		public const string ResetPhaseTerminalName = "reset phase";

		/// <summary>
		/// Identifies name of the 'offset' named node terminal on WaveGeneratorSquareArrayNode node.
		/// </summary>
		public const string OffsetTerminalName = "offset";

		/// <summary>
		/// Identifies name of the 'Square Wave' named node terminal on WaveGeneratorSquareArrayNode node.
		/// </summary>
		public const string SquareWaveTerminalName = "square wave";

		/// <summary>
		/// Identifies name of the 'phase out' named node terminal on WaveGeneratorSquareArrayNode node.
		/// </summary>
		public const string PhaseOutTerminalName = "phase out";

		/// <summary>
		/// Identifies name of the 'error out' named node terminal on WaveGeneratorSquareArrayNode node.
		/// </summary>
		public const string ErrorOutTerminalName = "error out";

		/// <summary>
		/// Identifies name of the 'sample rate' named node terminal on WaveGeneratorSquareArrayNode node.
		/// </summary>
		public const string SampleRateTerminalName = "sample rate";

		/// <summary>
		/// Identifies name of the 'samples' named node terminal on WaveGeneratorSquareArrayNode node.
		/// </summary>
		public const string SamplesTerminalName = "samples";

		#endregion
	} // WaveGeneratorSquareArrayNode
} // NationalInstruments.Analysis.SourceModel
