namespace NationalInstruments.Analysis.SourceModel
{
	using NationalInstruments.Core;
	using NationalInstruments.Dfir;
	using NationalInstruments.Restricted.Analysis.SourceModel;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel.Composition;
	using System.Linq;
	using System.Xml.Linq;
	
	/// <summary>
	/// Represents a <see cref="BaseAnalysisNode"/> for 'Generation::Sine Pattern (Wfm)::NI::Analysis::Generation::Sine Pattern (Wfm).gvi'.
	/// </summary>
	[NationalInstruments.SourceModel.ExportOverloadInformationAttribute("")]
	[PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
	public sealed class PatternGeneratorSineWaveformNode : BaseAnalysisNode, NationalInstruments.Compiler.IDfirBuilderNodeProvider
	{
		/// <summary>
		/// Saved files are read back through the factory attribute on Create, which uses this same
		/// name and namespace. Renaming it stops existing files from matching this node.
		/// </summary>
		internal const string ElementName = "PatternGeneratorSineWaveform";
		private static IDictionary<string, string> _terminalAliases;
		
		// Terminal identifiers
		/// <summary>
		/// Alias for the 'L0' terminal.
		/// </summary>
		public const string AmplitudeTerminalName = "amplitude";
		/// <summary>
		/// Alias for the 'L1' terminal.
		/// </summary>
		public const string CyclesTerminalName = "cycles";
		/// <summary>
		/// Alias for the 'L2' terminal.
		/// </summary>
		public const string PhaseTerminalName = "phase";
		/// <summary>
		/// Alias for the 'L4' terminal.
		/// </summary>
		public const string ErrorInTerminalName = "error in";
		/// <summary>
		/// Alias for the 'R0' terminal.
		/// </summary>
		public const string SinePatternTerminalName = "sine pattern";
		/// <summary>
		/// Alias for the 'R4' terminal.
		/// </summary>
		public const string ErrorOutTerminalName = "error out";
		/// <summary>
		/// Alias for the 'B0' terminal.
		/// </summary>
		public const string DtTerminalName = "dt";
		/// <summary>
		/// Alias for the 'B1' terminal.
		/// </summary>
		public const string SamplesTerminalName = "samples";
		/// <summary>
		/// Alias for the 'B2' terminal.
		/// </summary>
		public const string T0TerminalName = "t0";
		
		/// <summary>
		/// Initializes a new instace of <see cref="PatternGeneratorSineWaveformNode"/>.
		/// </summary>
		public PatternGeneratorSineWaveformNode ()
		{
			// Target uses double-colon separators, while FunctionIdentifier below uses single
			// colons. The two strings are not interchangeable.
			base.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Generation::Sine Pattern (Wfm).gvi"));
		}
		
		/// <summary>
		/// Gets the XML element name of <see cref="PatternGeneratorSineWaveformNode"/>.
		/// </summary>
		public override System.Xml.Linq.XName XmlElementName
		{
			get
			{
				return System.Xml.Linq.XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
			}
		}
		
		/// <summary>
		/// Factory method for <see cref="PatternGeneratorSineWaveformNode"/>.
		/// </summary>
		/// <param name="elementCreateInfo"><see cref="IElementCreateInfo"/></param>
		/// <returns><see cref="PatternGeneratorSineWaveformNode"/> created from <paramref name="elementCreateInfo"/></returns>
		[NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
		public static PatternGeneratorSineWaveformNode Create(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
		{
			var ret = new PatternGeneratorSineWaveformNode();
			// Init runs after the constructor has set Target, so every terminal exists before the
			// parser adds components through AddParsedComponent.
			ret.Init(elementCreateInfo);
			return ret;
		}
		
		/// <summary>
		/// Initializes <see cref="PatternGeneratorSineWaveformNode"/> using <see cref="IElementCreateInfo"/>.
		/// </summary>
		/// <param name="elementCreateInfo"><see cref="IElementCreateInfo"/></param>
		protected override void Init(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
		{
			// The base state is set up first, and only then are the terminals added. Every
			// terminal is marked Required.
			base.Init(elementCreateInfo);
			// Create input and output terminals.
			var amplitude = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "L0", new SMPoint(0, 5));
			// Left-edge inputs sit at x 0 and y = 5 + 10 * row. That gives L0 at 5, L1 at 15 and
			// L2 at 25, with L4 at 45 and row 3 left empty. Outputs use the same rows at x 50.
			amplitude.Usage = NationalInstruments.CommonModel.TerminalUsage.Required;
			base.AddComponent(amplitude);
			
			var cycles = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "L1", new SMPoint(0, 15));
			cycles.Usage = NationalInstruments.CommonModel.TerminalUsage.Required;
			base.AddComponent(cycles);
			
			var phase = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "L2", new SMPoint(0, 25));
			phase.Usage = NationalInstruments.CommonModel.TerminalUsage.Required;
			base.AddComponent(phase);
			
			var errorIn = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Error, "L4", new SMPoint(0, 45));
			errorIn.Usage = NationalInstruments.CommonModel.TerminalUsage.Required;
			base.AddComponent(errorIn);
			
			var sinePattern = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.DataTypes.PFTypes.DoubleAnalogWaveform, "R0", new SMPoint(50, 5));
			sinePattern.Usage = NationalInstruments.CommonModel.TerminalUsage.Required;
			base.AddComponent(sinePattern);
			
			var errorOut = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.DataTypes.PFTypes.Error, "R4", new SMPoint(50, 45));
			errorOut.Usage = NationalInstruments.CommonModel.TerminalUsage.Required;
			base.AddComponent(errorOut);
			
			// Bottom inputs sit at y 50 and x = 15 + 10 * index, so B0 is at 15, B1 at 25 and B2
			// at 35.
			var dt = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "B0", new SMPoint(15, 50));
			dt.Usage = NationalInstruments.CommonModel.TerminalUsage.Required;
			base.AddComponent(dt);
			
			var samples = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Int32, "B1", new SMPoint(25, 50));
			samples.Usage = NationalInstruments.CommonModel.TerminalUsage.Required;
			base.AddComponent(samples);
			
			var t0 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Timestamp, "B2", new SMPoint(35, 50));
			t0.Usage = NationalInstruments.CommonModel.TerminalUsage.Required;
			base.AddComponent(t0);
			
			// Layout runs only after every terminal has been added, so it sees the full set.
			LayoutMethodCall();
		}
		
		/// <summary>
		/// Adds a component to the node during Parsing.
		/// </summary>
		/// <param name="component"><see cref="Element"/></param>
		protected override void AddParsedComponent(NationalInstruments.SourceModel.Element component)
		{
			// While parsing, a terminal read from the file replaces the one Init already built
			// with the same identifier, so the node never holds two terminals with one identifier.
			var parsedTerminal = component as NationalInstruments.SourceModel.NodeTerminal;
			if (parsedTerminal != null)
			{
				// Since we are converting generic nodes to base analysis node.  We need to remove the components built by the parent class constructor.
				var terminalMatch = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
				if (terminalMatch != null)
				{
					// The built terminal is removed before the base call adds the parsed one, so a
					// lookup by identifier finds only the parsed terminal.
					RemoveComponent(terminalMatch);
				}
			}
			// Components that are not terminals, and terminals with no built counterpart, are
			// passed on unchanged.
			base.AddParsedComponent(component);
		}

		public NationalInstruments.Dfir.Node BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
		{
			// The compiler node is built from this design-time node and the terminal info. The
			// helper argument is not passed on.
			return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.PatternGeneratorSineWaveformNode(this, null, terminalInfo);
		}
		
		/// <summary>
		/// Gets terminal aliases which are specified in a corresponding "_terminalAliases.vi".
		/// </summary>
		public static System.Collections.Generic.IDictionary<string,string> GetTerminalAliases
		{
			get
			{
				// The map is built on first read and then kept in a static field. Every caller
				// gets the same dictionary instance, so a change made through it affects all later
				// readers.
				if (_terminalAliases == null)
				{
					_terminalAliases = new System.Collections.Generic.Dictionary<string,string>();
					// Each key must equal an identifier string passed to a NodeTerminal in Init. A
					// key with no terminal, or a terminal with no key, leaves a name unaliased.
					_terminalAliases["L0"] = AmplitudeTerminalName;
					_terminalAliases["L1"] = CyclesTerminalName;
					_terminalAliases["L2"] = PhaseTerminalName;
					_terminalAliases["L4"] = ErrorInTerminalName;
					_terminalAliases["R0"] = SinePatternTerminalName;
					_terminalAliases["R4"] = ErrorOutTerminalName;
					_terminalAliases["B0"] = DtTerminalName;
					_terminalAliases["B1"] = SamplesTerminalName;
					_terminalAliases["B2"] = T0TerminalName;
				}
				return _terminalAliases;
			}
		}
		internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Generation:Sine Pattern (Wfm).gvi");
	}
}
namespace NationalInstruments.Analysis.SourceModel
{
	using NationalInstruments.Core;
	using NationalInstruments.Dfir;
	using NationalInstruments.Restricted.Analysis.SourceModel;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel.Composition;
	using System.Linq;
	using System.Xml.Linq;
	
	/// <summary>
	/// Represents a <see cref="BaseAnalysisNode"/> for 'Generation::Triangle Pattern::NI::Analysis::Generation::Triangle Pattern.gvi'.
	/// </summary>
	[NationalInstruments.SourceModel.ExportOverloadInformationAttribute("")]
	[PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
	public sealed class PatternGeneratorTriangleArrayNode : BaseAnalysisNode, NationalInstruments.Compiler.IDfirBuilderNodeProvider
	{
		/// <summary>
		/// Saved files are read back through the factory attribute on Create, which uses this same
		/// name and namespace. Renaming it stops existing files from matching this node.
		/// </summary>
		internal const string ElementName = "PatternGeneratorTriangleArray";
		private static IDictionary<string, string> _terminalAliases;
		
		// Terminal identifiers
		/// <summary>
		/// Alias for the 'L0' terminal.
		/// </summary>
		public const string AmplitudeTerminalName = "amplitude";
		/// <summary>
		/// Alias for the 'L1' terminal.
		/// </summary>
		public const string DelayTerminalName = "delay";
		/// <summary>
		/// Alias for the 'L2' terminal.
		/// </summary>
		public const string AsymmetryTerminalName = "asymmetry";
		/// <summary>
		/// Alias for the 'L3' terminal.
		/// </summary>
		public const string WidthTerminalName = "width";
		/// <summary>
		/// Alias for the 'R0' terminal.
		/// </summary>
		public const string TrianglePatternTerminalName = "triangle pattern";
		/// <summary>
		/// Alias for the 'B0' terminal.
		/// </summary>
		public const string DtTerminalName = "dt";
		/// <summary>
		/// Alias for the 'B1' terminal.
		/// </summary>
		public const string SamplesTerminalName = "samples";
		/// <summary>
		/// Alias for the 'L4' terminal.
		/// </summary>
		public const string ErrorInTerminalName = "error in";
		/// <summary>
		/// Alias for the 'R4' terminal.
		/// </summary>
		public const string ErrorOutTerminalName = "error out";
		
		/// <summary>
		/// Initializes a new instace of <see cref="PatternGeneratorTriangleArrayNode"/>.
		/// </summary>
		public PatternGeneratorTriangleArrayNode ()
		{
			// Target uses double-colon separators, while FunctionIdentifier below uses single
			// colons. The two strings are not interchangeable.
			base.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Generation::Triangle Pattern.gvi"));
		}
		
		/// <summary>
		/// Gets the XML element name of <see cref="PatternGeneratorTriangleArrayNode"/>.
		/// </summary>
		public override System.Xml.Linq.XName XmlElementName
		{
			get
			{
				return System.Xml.Linq.XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
			}
		}
		
		/// <summary>
		/// Factory method for <see cref="PatternGeneratorTriangleArrayNode"/>.
		/// </summary>
		/// <param name="elementCreateInfo"><see cref="IElementCreateInfo"/></param>
		/// <returns><see cref="PatternGeneratorTriangleArrayNode"/> created from <paramref name="elementCreateInfo"/></returns>
		[NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
		public static PatternGeneratorTriangleArrayNode Create(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
		{
			var ret = new PatternGeneratorTriangleArrayNode();
			// Init runs after the constructor has set Target, so every terminal exists before the
			// parser adds components through AddParsedComponent.
			ret.Init(elementCreateInfo);
			return ret;
		}
		
		/// <summary>
		/// Initializes <see cref="PatternGeneratorTriangleArrayNode"/> using <see cref="IElementCreateInfo"/>.
		/// </summary>
		/// <param name="elementCreateInfo"><see cref="IElementCreateInfo"/></param>
		protected override void Init(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
		{
			// The base state is set up first, and only then are the terminals added. Every
			// terminal is marked Required.
			base.Init(elementCreateInfo);
			// Create input and output terminals.
			var amplitude = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "L0", new SMPoint(0, 5));
			// Left-edge inputs sit at x 0 and y = 5 + 10 * row, which puts L0 through L3 at 5, 15,
			// 25 and 35 and L4 at 45.
			amplitude.Usage = NationalInstruments.CommonModel.TerminalUsage.Required;
			base.AddComponent(amplitude);
			
			var delay = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "L1", new SMPoint(0, 15));
			delay.Usage = NationalInstruments.CommonModel.TerminalUsage.Required;
			base.AddComponent(delay);
			
			var asymmetry = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "L2", new SMPoint(0, 25));
			asymmetry.Usage = NationalInstruments.CommonModel.TerminalUsage.Required;
			base.AddComponent(asymmetry);
			
			var width = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "L3", new SMPoint(0, 35));
			width.Usage = NationalInstruments.CommonModel.TerminalUsage.Required;
			base.AddComponent(width);
			
			// This variant outputs a plain double array rather than a waveform, so it has no t0
			// terminal.
			var trianglePattern = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.DataTypes.PFTypes.DoubleArray1D, "R0", new SMPoint(50, 5));
			trianglePattern.Usage = NationalInstruments.CommonModel.TerminalUsage.Required;
			base.AddComponent(trianglePattern);
			
			// Bottom inputs sit at y 50 and x = 15 + 10 * index, so B0 is at 15 and B1 is at 25.
			var dt = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "B0", new SMPoint(15, 50));
			dt.Usage = NationalInstruments.CommonModel.TerminalUsage.Required;
			base.AddComponent(dt);
			
			var samples = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Int32, "B1", new SMPoint(25, 50));
			samples.Usage = NationalInstruments.CommonModel.TerminalUsage.Required;
			base.AddComponent(samples);
			
			var errorIn = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Error, "L4", new SMPoint(0, 45));
			errorIn.Usage = NationalInstruments.CommonModel.TerminalUsage.Required;
			base.AddComponent(errorIn);
			
			var errorOut = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.DataTypes.PFTypes.Error, "R4", new SMPoint(50, 45));
			errorOut.Usage = NationalInstruments.CommonModel.TerminalUsage.Required;
			base.AddComponent(errorOut);
			
			// Layout runs only after every terminal has been added, so it sees the full set.
			LayoutMethodCall();
		}
		
		/// <summary>
		/// Adds a component to the node during Parsing.
		/// </summary>
		/// <param name="component"><see cref="Element"/></param>
		protected override void AddParsedComponent(NationalInstruments.SourceModel.Element component)
		{
			// While parsing, a terminal read from the file replaces the one Init already built
			// with the same identifier, so the node never holds two terminals with one identifier.
			var parsedTerminal = component as NationalInstruments.SourceModel.NodeTerminal;
			if (parsedTerminal != null)
			{
				// Since we are converting generic nodes to base analysis node.  We need to remove the components built by the parent class constructor.
				var terminalMatch = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
				if (terminalMatch != null)
				{
					// The built terminal is removed before the base call adds the parsed one, so a
					// lookup by identifier finds only the parsed terminal.
					RemoveComponent(terminalMatch);
				}
			}
			base.AddParsedComponent(component);
		}

		public NationalInstruments.Dfir.Node BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
		{
			// The compiler node is built from this design-time node and the terminal info. The
			// helper argument is not passed on.
			return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.PatternGeneratorTriangleArrayNode(this, null, terminalInfo);
		}
		
		/// <summary>
		/// Gets terminal aliases which are specified in a corresponding "_terminalAliases.vi".
		/// </summary>
		public static System.Collections.Generic.IDictionary<string,string> GetTerminalAliases
		{
			get
			{
				// The map is built on first read and then kept in a static field. Every caller
				// gets the same dictionary instance, so a change made through it affects all later
				// readers.
				if (_terminalAliases == null)
				{
					_terminalAliases = new System.Collections.Generic.Dictionary<string,string>();
					// Each key must equal an identifier string passed to a NodeTerminal in Init. A
					// key with no terminal, or a terminal with no key, leaves a name unaliased.
					_terminalAliases["L0"] = AmplitudeTerminalName;
					_terminalAliases["L1"] = DelayTerminalName;
					_terminalAliases["L2"] = AsymmetryTerminalName;
					_terminalAliases["L3"] = WidthTerminalName;
					_terminalAliases["R0"] = TrianglePatternTerminalName;
					_terminalAliases["B0"] = DtTerminalName;
					_terminalAliases["B1"] = SamplesTerminalName;
					_terminalAliases["L4"] = ErrorInTerminalName;
					_terminalAliases["R4"] = ErrorOutTerminalName;
				}
				return _terminalAliases;
			}
		}
		internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Generation:Triangle Pattern.gvi");
	}
}
namespace NationalInstruments.Analysis.SourceModel
{
	using NationalInstruments.Core;
	using NationalInstruments.Dfir;
	using NationalInstruments.Restricted.Analysis.SourceModel;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel.Composition;
	using System.Linq;
	using System.Xml.Linq;
	using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
	
	/// <summary>
	/// Represents a <see cref="BaseAnalysisNode"/> for 'Generation::Triangle Pattern (Wfm)::NI::Analysis::Generation::Triangle Pattern (Wfm).gvi'.
	/// </summary>
	[NationalInstruments.SourceModel.ExportOverloadInformationAttribute("")]
	[PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
	public sealed class PatternGeneratorTriangleWaveformNode : BaseAnalysisNode, NationalInstruments.Compiler.IDfirBuilderNodeProvider
	{
		/// <summary>
		/// Saved files are read back through the factory attribute on Create, which uses this same
		/// name and namespace. Renaming it stops existing files from matching this node.
		/// </summary>
		internal const string ElementName = "PatternGeneratorTriangleWaveform";
		private static IDictionary<string, string> _terminalAliases;
		
		// Terminal identifiers
		/// <summary>
		/// Alias for the 'L0' terminal.
		/// </summary>
		public const string AmplitudeTerminalName = "amplitude";
		/// <summary>
		/// Alias for the 'L1' terminal.
		/// </summary>
		public const string DelayTerminalName = "delay";
		/// <summary>
		/// Alias for the 'L2' terminal.
		/// </summary>
		public const string AsymmetryTerminalName = "asymmetry";
		/// <summary>
		/// Alias for the 'L3' terminal.
		/// </summary>
		public const string WidthTerminalName = "width";
		/// <summary>
		/// Alias for the 'R0' terminal.
		/// </summary>
		public const string TrianglePatternTerminalName = "triangle pattern";
		/// <summary>
		/// Alias for the 'B0' terminal.
		/// </summary>
		public const string DtTerminalName = "dt";
		/// <summary>
		/// Alias for the 'B1' terminal.
		/// </summary>
		public const string SamplesTerminalName = "samples";
		/// <summary>
		/// Alias for the 'L4' terminal.
		/// </summary>
		public const string ErrorInTerminalName = "error in";
		/// <summary>
		/// Alias for the 'R4' terminal.
		/// </summary>
		public const string ErrorOutTerminalName = "error out";
		/// <summary>
		/// Alias for the 'B2' terminal.
		/// </summary>
		public const string T0TerminalName = "t0";
		
		/// <summary>
		/// Initializes a new instace of <see cref="PatternGeneratorTriangleWaveformNode"/>.
		/// </summary>
		public PatternGeneratorTriangleWaveformNode ()
		{
			// Target uses double-colon separators, while FunctionIdentifier below uses single
			// colons. The two strings are not interchangeable.
			base.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Generation::Triangle Pattern (Wfm).gvi"));
		}
		
		/// <summary>
		/// Gets the XML element name of <see cref="PatternGeneratorTriangleWaveformNode"/>.
		/// </summary>
		public override System.Xml.Linq.XName XmlElementName
		{
			get
			{
				return System.Xml.Linq.XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
			}
		}
		
		/// <summary>
		/// Factory method for <see cref="PatternGeneratorTriangleWaveformNode"/>.
		/// </summary>
		/// <param name="elementCreateInfo"><see cref="IElementCreateInfo"/></param>
		/// <returns><see cref="PatternGeneratorTriangleWaveformNode"/> created from <paramref name="elementCreateInfo"/></returns>
		[NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
		public static PatternGeneratorTriangleWaveformNode Create(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
		{
			var ret = new PatternGeneratorTriangleWaveformNode();
			// Init runs after the constructor has set Target, so every terminal exists before the
			// parser adds components through AddParsedComponent.
			ret.Init(elementCreateInfo);
			return ret;
		}
		
		/// <summary>
		/// Initializes <see cref="PatternGeneratorTriangleWaveformNode"/> using <see cref="IElementCreateInfo"/>.
		/// </summary>
		/// <param name="elementCreateInfo"><see cref="IElementCreateInfo"/></param>
		protected override void Init(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
		{
			// The base state is set up first, and only then are the terminals added. Every
			// terminal is marked Required.
			base.Init(elementCreateInfo);
			// Create input and output terminals.
			var amplitude = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "L0", new SMPoint(0, 5));
			amplitude.Usage = NationalInstruments.CommonModel.TerminalUsage.Required;
			base.AddComponent(amplitude);
			
			var delay = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "L1", new SMPoint(0, 15));
			delay.Usage = NationalInstruments.CommonModel.TerminalUsage.Required;
			base.AddComponent(delay);
			
			var asymmetry = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "L2", new SMPoint(0, 25));
			asymmetry.Usage = NationalInstruments.CommonModel.TerminalUsage.Required;
			base.AddComponent(asymmetry);
			
			var width = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "L3", new SMPoint(0, 35));
			width.Usage = NationalInstruments.CommonModel.TerminalUsage.Required;
			base.AddComponent(width);
			
			// A waveform output goes with the timestamp input t0 on B2. The array variant has
			// neither.
			var trianglePattern = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.DataTypes.PFTypes.DoubleAnalogWaveform, "R0", new SMPoint(50, 5));
			trianglePattern.Usage = NationalInstruments.CommonModel.TerminalUsage.Required;
			base.AddComponent(trianglePattern);
			
			var dt = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "B0", new SMPoint(15, 50));
			dt.Usage = NationalInstruments.CommonModel.TerminalUsage.Required;
			base.AddComponent(dt);
			
			var samples = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Int32, "B1", new SMPoint(25, 50));
			samples.Usage = NationalInstruments.CommonModel.TerminalUsage.Required;
			base.AddComponent(samples);
			
			var errorIn = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Error, "L4", new SMPoint(0, 45));
			errorIn.Usage = NationalInstruments.CommonModel.TerminalUsage.Required;
			base.AddComponent(errorIn);
			
			var errorOut = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.DataTypes.PFTypes.Error, "R4", new SMPoint(50, 45));
			errorOut.Usage = NationalInstruments.CommonModel.TerminalUsage.Required;
			base.AddComponent(errorOut);
			
			// B2 sits at x 35, following the bottom spacing of x = 15 + 10 * index.
			var t0 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Timestamp, "B2", new SMPoint(35, 50));
			t0.Usage = NationalInstruments.CommonModel.TerminalUsage.Required;
			base.AddComponent(t0);
			
			// Layout runs only after every terminal has been added, so it sees the full set.
			LayoutMethodCall();
		}
		
		/// <summary>
		/// Adds a component to the node during Parsing.
		/// </summary>
		/// <param name="component"><see cref="Element"/></param>
		protected override void AddParsedComponent(NationalInstruments.SourceModel.Element component)
		{
			// While parsing, a terminal read from the file replaces the one Init already built
			// with the same identifier, so the node never holds two terminals with one identifier.
			var parsedTerminal = component as NationalInstruments.SourceModel.NodeTerminal;
			if (parsedTerminal != null)
			{
				// Since we are converting generic nodes to base analysis node.  We need to remove the components built by the parent class constructor.
				var terminalMatch = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
				if (terminalMatch != null)
				{
					// The built terminal is removed before the base call adds the parsed one, so a
					// lookup by identifier finds only the parsed terminal.
					RemoveComponent(terminalMatch);
				}
			}
			base.AddParsedComponent(component);
		}

		public NationalInstruments.Dfir.Node BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
		{
			// The compiler node is built from this design-time node and the terminal info. The
			// helper argument is not passed on.
			return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.PatternGeneratorTriangleWaveformNode(this, null, terminalInfo);
		}
		
		/// <summary>
		/// Gets terminal aliases which are specified in a corresponding "_terminalAliases.vi".
		/// </summary>
		public static System.Collections.Generic.IDictionary<string,string> GetTerminalAliases
		{
			get
			{
				// The map is built on first read and then kept in a static field. Every caller
				// gets the same dictionary instance, so a change made through it affects all later
				// readers.
				if (_terminalAliases == null)
				{
					_terminalAliases = new System.Collections.Generic.Dictionary<string,string>();
					// Each key must equal an identifier string passed to a NodeTerminal in Init. A
					// key with no terminal, or a terminal with no key, leaves a name unaliased.
					_terminalAliases["L0"] = AmplitudeTerminalName;
					_terminalAliases["L1"] = DelayTerminalName;
					_terminalAliases["L2"] = AsymmetryTerminalName;
					_terminalAliases["L3"] = WidthTerminalName;
					_terminalAliases["R0"] = TrianglePatternTerminalName;
					_terminalAliases["B0"] = DtTerminalName;
					_terminalAliases["B1"] = SamplesTerminalName;
					_terminalAliases["L4"] = ErrorInTerminalName;
					_terminalAliases["R4"] = ErrorOutTerminalName;
					_terminalAliases["B2"] = T0TerminalName;
				}
				return _terminalAliases;
			}
		}
		internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Generation:Triangle Pattern (Wfm).gvi");
	}
}
