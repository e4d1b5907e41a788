using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;
namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Represents the method call in LabVIEW block diagram.
    /// </summary>
	[ExportOverloadInformation("")]
	[PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
	public sealed class WaveGeneratorSineDBLNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
		
		/// <summary>
		/// Identifies the XML element for this class.
		/// </summary>
		internal const string ElementName = "WaveGeneratorSineDBL";
		
		/// <summary>
		/// Identifies the identifier of this method's LabVIEW function VI.
		/// </summary>
		internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Generation:Sine Wave (Scalar DBL).gvi");
		
		/// <summary>
		/// Gets the name for the amplitude terminal.
		/// </summary>
		public const string AmplitudeTerminalName = "amplitude";
		
		/// <summary>
		/// Gets the name for the frequency terminal.
		/// </summary>
		public const string FrequencyTerminalName = "frequency";
		
		/// <summary>
		/// Gets the name for the phase in terminal.
		/// </summary>
		public const string PhaseInTerminalName = "phase in";
		
		/// <summary>
		/// Gets the name for the reset phase terminal.
		/// </summary>
		public const string ResetPhaseTerminalName = "reset phase";
		
		/// <summary>
		/// Gets the name for the offset terminal.
		/// </summary>
		public const string OffsetTerminalName = "offset";
		
		/// <summary>
		/// Gets the name for the sine wave terminal.
		/// </summary>
		public const string SineWaveTerminalName = "sine wave";
		
		/// <summary>
		/// Gets the name for the phase out terminal.
		/// </summary>
		public const string PhaseOutTerminalName = "phase out";
		
		/// <summary>
		/// Gets the name for the sample rate terminal.
		/// </summary>
		public const string SampleRateTerminalName = "sample rate";
		
		/// <summary>
		/// Gets the name for the error in terminal.
		/// </summary>
		public const string ErrorInTerminalName = "error in";
		
		/// <summary>
		/// Gets the name for the error out terminal.
		/// </summary>
		public const string ErrorOutTerminalName = "error out";
		
		/// <summary>
		/// Gets a mapping from terminal index to aliases.
		/// </summary>
		public static IDictionary<string, string> GetTerminalAliases
		{
			get
			{
				// The alias table is built on first read and cached for the life of the process;
				// the check and the build run under a lock, so no reader sees a table that is
				// still being filled.
				lock (_terminalAliasesLock)
				{
				if (_terminalAliases == null)
				{
					_terminalAliases = new Dictionary<string, string>();
					// Keys are the terminal identifiers given in Init; a key that does not match
					// one of those identifiers leaves that terminal without a readable name.
					_terminalAliases["L0"] = AmplitudeTerminalName;
					_terminalAliases["L1"] = FrequencyTerminalName;
					_terminalAliases["L2"] = PhaseInTerminalName;
					// T0 is the only Boolean input; the "T" and "B" prefixes match the terminal
					// positions on the top and bottom edges that Init assigns.
					_terminalAliases["T0"] = ResetPhaseTerminalName;
					_terminalAliases["T1"] = OffsetTerminalName;
					_terminalAliases["R0"] = SineWaveTerminalName;
					// R1 and R3 are not used, so the outputs line up with rows y=25 and y=45 on
					// the left, across from phase in and error in.
					_terminalAliases["R2"] = PhaseOutTerminalName;
					_terminalAliases["B0"] = SampleRateTerminalName;
					_terminalAliases["L4"] = ErrorInTerminalName;
					_terminalAliases["R4"] = ErrorOutTerminalName;
				}
				return _terminalAliases;
				}
			}
		}
		
		private static IDictionary<string, string> _terminalAliases;
		
		private static readonly object _terminalAliasesLock = new object();
		
		/// <summary>
		/// Initializes a new instance of the <see cref="WaveGeneratorSineDBLNode"/> class.
		/// </summary>
		public WaveGeneratorSineDBLNode()
		{
			// The target uses "::" separators, while FunctionIdentifier above uses single colons;
			// the two strings are kept in their own formats and are not interchangeable.
			this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Generation::Sine Wave (Scalar DBL).gvi"));
		}
		
		/// <summary>
		/// Gets the name of the element that owns this element.
		/// </summary>
		/// <value>The name of the XML element.</value>
		public override XName XmlElementName
		{
			get
			{
				return XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI");
			}
		}
		
		/// <summary>
		/// Create a new <see cref="WaveGeneratorSineDBLNode"/> based on the supplied Element create info.
		/// </summary>
		/// <param name="elementCreateInfo">Element create info.</param>
		/// <returns>Constructed instance.</returns>
		[NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethodAttribute(ElementName, "http://www.vendor.example/LabVIEW.VI")]
		public static WaveGeneratorSineDBLNode Create(IElementCreateInfo elementCreateInfo)
		{
			WaveGeneratorSineDBLNode node = new WaveGeneratorSineDBLNode();
			// Init is called here and not in the constructor, so terminals exist only for nodes
			// built through this factory or through a caller that runs Init.
			node.Init(elementCreateInfo);
			return node;
		}
		
		/// <summary>
		/// Initializes this element.
		/// </summary>
		/// <param name="elementCreateInfo">Information used to create this element.</param>
		protected override void Init(IElementCreateInfo elementCreateInfo)
		{
			// The base initialization runs first so the element is set up before terminals are
			// attached and laid out.
			base.Init(elementCreateInfo);
			
			// Create the terminals.
			
			var l0 = new NodeTerminal(Direction.Input, PFTypes.Double, "L0", new SMPoint(0, 5));
			l0.Usage = TerminalUsage.Required;
			AddComponent(l0);
			var l1 = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0, 15));
			l1.Usage = TerminalUsage.Required;
			AddComponent(l1);
			var l2 = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint(0, 25));
			l2.Usage = TerminalUsage.Required;
			AddComponent(l2);
			var t0 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0));
			t0.Usage = TerminalUsage.Required;
			AddComponent(t0);
			var t1 = new NodeTerminal(Direction.Input, PFTypes.Double, "T1", new SMPoint(25, 0));
			t1.Usage = TerminalUsage.Required;
			AddComponent(t1);
			var r0 = new NodeTerminal(Direction.Output, PFTypes.Double, "R0", new SMPoint(50, 5));
			r0.Usage = TerminalUsage.Required;
			AddComponent(r0);
			var r2 = new NodeTerminal(Direction.Output, PFTypes.Double, "R2", new SMPoint(50, 25));
			r2.Usage = TerminalUsage.Required;
			AddComponent(r2);
			var b0 = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15, 50));
			b0.Usage = TerminalUsage.Required;
			AddComponent(b0);
			// Error terminals sit at y=45, leaving row y=35 empty so that the square-wave node's
			// duty cycle input fits there with the same geometry.
			var l4 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
			l4.Usage = TerminalUsage.Required;
			AddComponent(l4);
			var r4 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
			r4.Usage = TerminalUsage.Required;
			// Every terminal is Required, so a diagram with any of these ten terminals left
			// unwired is reported as incomplete.
			AddComponent(r4);
			
			// Perform initial positioning and routing of the method call elements.
			LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
		}
		
		/// <summary>
		/// Hook for registering Elements parsed from XML into the original component list.
		/// </summary>
		/// <param name="component">Element being parsed from XML.</param>
		protected override void AddParsedComponent(Element component)
		{
			// Allow for old terminal to be upgraded to new terminal type.
			var parsedTerminal = component as NodeTerminal;
			if (parsedTerminal != null)
			{
				// A parsed terminal replaces the default one that Init created with the same
				// identifier, so loading never leaves two terminals with the same identifier; a
				// parsed terminal whose identifier matches none is simply added.
				var terminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
				if (terminal != null)
				{
					this.RemoveComponent(terminal);
				}
			}
			
			// The base hook is always called, so components that are not terminals are registered
			// unchanged.
			base.AddParsedComponent(component);
		}
		
		/// <summary>
		/// Builds a Dfir node for this element.
		/// </summary>
		/// <param name="terminalInfo">Terminal info for the node to build.</param>
		/// <param name="helper">Dfir node builder helper.</param>
		/// <returns>Returns the generated node.</returns>
		public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			// The helper argument is not used, and null is passed as the second constructor
			// argument; the compiled node gets this element and the terminal info.
			return new Restricted.LabVIEW.Analysis.Compilation.WaveGeneratorSineDBLNode(this, null, terminalInfo);
		}
	}
}
