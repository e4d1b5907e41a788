using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
	/// <summary>
	/// Function block that produces a single-spike test signal as a timed waveform; its terminals
	/// match the array variant with dt and t0 added.
	/// </summary>
	[ExportOverloadInformation("")]
	[PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
	public sealed class PatternGeneratorImpulseWaveformNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
		internal const string ElementName = "PatternGeneratorImpulseWaveform";
	
		internal static readonly string FunctionIdentifier = "NI:Analysis:Generation:Impulse Pattern (Wfm).gvi";
		
		/// <summary>
		/// Filled lazily on first read of GetTerminalAliases and shared by every instance of this
		/// block.
		/// </summary>
		private static IDictionary<string, string> _terminalAliases;

		public const string AmplitudeTerminalName = "amplitude";
		public const string DelayTerminalName = "delay";
		public const string ErrorInTerminalName = "error in";
		public const string ImpulsePatternTerminalName = "impulse pattern";
		public const string ErrorOutTerminalName = "error out";
		public const string DtTerminalName = "dt";
		public const string SamplesTerminalName = "samples";
		public const string T0TerminalName = "t0";
		
		/// <summary>Initializes a new instance of <see cref="PatternGeneratorImpulseWaveformNode"/>.</summary>
		public PatternGeneratorImpulseWaveformNode()
		{
			// Must name the same function as FunctionIdentifier, written with double-colon
			// separators instead of single colons.
			Target = QualifiedName.Parse("NI::Analysis::Generation::Impulse Pattern (Wfm).gvi".NotLocalized());
		}
		
		/// <summary>Gets name of XML element for this class.</summary>
		public override XName XmlElementName
		{
			// Must agree with ElementName and the name in the Create attribute, or saved files
			// will not load.
			get {return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);}
		}
		
		/// <summary>Factory method used by deserialization code.</summary>
		/// <param name="elementCreateInfo">The element create information used to create the instance.</param>
		/// <returns>Instance.</returns>
		[XmlParserFactoryMethod("PatternGeneratorImpulseWaveform", NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
		public static PatternGeneratorImpulseWaveformNode Create(IElementCreateInfo elementCreateInfo)
		{
			var newInstance = new PatternGeneratorImpulseWaveformNode();
			// Init is called here rather than in the constructor, so a bare constructor call
			// yields a block with no terminals.
			newInstance.Init(elementCreateInfo);
			return newInstance;
		}
		
		/// <inheritdoc/>
		protected override void Init(IElementCreateInfo elementCreateInfo)
		{
			base.Init(elementCreateInfo);
			// Initialize the children of this element.
			//Left Dataside
			var terminal0 = new NodeTerminal(Direction.Input, PFTypes.Double, "L0", new SMPoint(0, 5)) {Usage = TerminalUsage.Optional};
			AddComponent(terminal0);
			
			// The delay is an Int32, so it counts in samples rather than in dt units of time.
			var terminal1 = new NodeTerminal(Direction.Input, PFTypes.Int32, "L1", new SMPoint(0, 15)) {Usage = TerminalUsage.Optional};
			AddComponent(terminal1);
			
			var terminal2 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45)) {Usage = TerminalUsage.Optional};
			AddComponent(terminal2);
			
			//Right Dataside
			var terminal3 = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "R0", new SMPoint(50, 5)) {Usage = TerminalUsage.Optional};
			AddComponent(terminal3);
			
			var terminal4 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45)) {Usage = TerminalUsage.Optional};
			AddComponent(terminal4);
			
			//Bottom Dataside
			var terminal5 = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15, 50)) {Usage = TerminalUsage.Optional};
			AddComponent(terminal5);
			
			var terminal6 = new NodeTerminal(Direction.Input, PFTypes.Int32, "B1", new SMPoint(25, 50)) {Usage = TerminalUsage.Optional};
			AddComponent(terminal6);
			
			var terminal7 = new NodeTerminal(Direction.Input, PFTypes.Timestamp, "B2", new SMPoint(35, 50)) {Usage = TerminalUsage.Optional};
			AddComponent(terminal7);
			
			// Runs once every terminal is present so the layout sees the full parameter list.
			LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
		}

		/// <inheritdoc/>
		/// <remarks> We need to handle when we parse a node using the in-place element editor from PlatformFramework. 
		/// When we are parsed in via XMLusing the in-place editor it doesn't know it needs to use the "AddComponent" 
		/// method which would remove the existing default terminals as well as automatically add the new terminals 
		/// to the correct lists and set to dirty. We need to do that ourselves to handle this scenario. </remarks>
		protected override void AddParsedComponent(Element component)
		{
			var parsedTerminal = component as NodeTerminal;
			if (parsedTerminal != null)
			{
				// A parsed terminal replaces the default one with the same identifier, preventing
				// duplicates after a load.
				var currentTerminal = Terminals.FirstOrDefault(t => (t.TerminalIdentifier == parsedTerminal.TerminalIdentifier));
				if (currentTerminal != null)
					RemoveComponent(currentTerminal);
			}
			base.AddParsedComponent(component);
		}
		
		#region IDfirBuilderNodeProvider Members
		
		/// <inheritdoc/>
		public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			// Passes null for the second argument; all terminal data comes from terminalInfo.
			return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.PatternGeneratorImpulseWaveformNode(this, null, terminalInfo);
		}
		
		#endregion
		
		/// <summary>
		/// Returns the dictionary of terminal names used by the compiler.
		/// </summary>
		public static IDictionary<string, string> GetTerminalAliases
		{
			get
			{
				// This lazy build is not locked, so concurrent first reads may each build it; the
				// results are identical.
				if (_terminalAliases == null)
				{
					// Has eight entries, one for each terminal made in Init, keyed by terminal
					// identifier.
					var aliases = new Dictionary<string, string>();	
					aliases["L0"] = AmplitudeTerminalName;	
					aliases["L1"] = DelayTerminalName;	
					aliases["L4"] = ErrorInTerminalName;	
					aliases["R0"] = ImpulsePatternTerminalName;	
					aliases["R4"] = ErrorOutTerminalName;	
					aliases["B0"] = DtTerminalName;	
					aliases["B1"] = SamplesTerminalName;	
					aliases["B2"] = T0TerminalName;	
					_terminalAliases = aliases;
				}
				return _terminalAliases;
			}
		}
	}
}
