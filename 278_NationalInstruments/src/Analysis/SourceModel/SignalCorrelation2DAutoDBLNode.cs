namespace NationalInstruments.Analysis.SourceModel
{
	using System.Collections.Generic;
	using System.ComponentModel.Composition;
	using System.Linq;
	using System.Xml.Linq;
	using NationalInstruments;
	using NationalInstruments.Compiler;
	using NationalInstruments.Core;
	using NationalInstruments.DataTypes;
	using NationalInstruments.Dfir.Plugin;
	using NationalInstruments.SourceModel;
	using NationalInstruments.SourceModel.Persistence;
	using NationalInstruments.Restricted;
	using NationalInstruments.Restricted.Analysis.SourceModel;
	using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
	using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
	
	/// <summary>
	/// Represents a method call to the function at NI:Analysis:Operations:2D Auto Correlation (DBL).gvi
	/// </summary>
	[ExportOverloadInformation("NI:Analysis:Signal Processing:SignalCorrelation2DAuto"), PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
	public sealed class SignalCorrelation2DAutoDBLNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// Function FunctionIdentifier.
		/// </summary>
		internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Operations:2D Auto Correlation (DBL).gvi");
		
		/// <summary>
		/// The XML element name under which this node is saved; the parser factory on Create is
		/// registered under the same name, so renaming it stops saved files from loading.
		/// </summary>
		internal const string ElementName = "SignalCorrelation2DAutoDBL";
		
		private static IDictionary<string, string> _terminalAliases;
		
		public SignalCorrelation2DAutoDBLNode()
			: base()
		{
			/// <summary>
			/// Set the target to NI:Analysis:Operations:2D Auto Correlation (DBL).gvi.
			/// </summary>
			 this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Operations::2D Auto Correlation (DBL).gvi"));
		}
		
		public override XName XmlElementName
		{
			get
			{
				// Must match the name and namespace given to XmlParserFactoryMethod on Create, or
				// the node saves under an element that no factory reads back.
				return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
			}
		}
		
		[XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
		public static SignalCorrelation2DAutoDBLNode Create(IElementCreateInfo elementCreateInfo)
		{
			var newNode = new SignalCorrelation2DAutoDBLNode();
			// Init adds the default terminals, so the parse path in AddParsedComponent always
			// finds these to replace.
			newNode.Init(elementCreateInfo);
			return newNode;
		}
		
		protected override void Init(IElementCreateInfo elementCreateInfo)
		{
			base.Init(elementCreateInfo);
			// Only the input matrix is mandatory; the identifiers keep the L0, L4, R0, R4 scheme
			// of the other correlation nodes.
			var terminal0 = new NodeTerminal(Direction.Input, PFTypes.DoubleArray2D, "L0", new SMPoint(0, 5));
			terminal0.Usage = TerminalUsage.Required;
			this.AddComponent(terminal0);
			var terminal1 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
			terminal1.Usage = TerminalUsage.Optional;
			this.AddComponent(terminal1);
			var terminal2 = new NodeTerminal(Direction.Output, PFTypes.DoubleArray2D, "R0", new SMPoint(50, 5));
			terminal2.Usage = TerminalUsage.Optional;
			this.AddComponent(terminal2);
			var terminal3 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
			terminal3.Usage = TerminalUsage.Optional;
			this.AddComponent(terminal3);
			// Lays out the node after every terminal exists, so it must stay after the last
			// AddComponent.
			this.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
		}
		
		protected override void AddParsedComponent(Element component)
		{
			// During parse, we don't get a way to tell if the ProductLevel export
			// or the addon has won, so we do not know which terminal order is right.
			// Therefore we add all terminals during parse, then delete the ones that actually weren't present.
			// Note that this only happens during parse (so if someone has messed up their file,
			// they could end up with two copies of a terminal), but should be transparent otherwise.
			NodeTerminal parsedTerminal = component as NodeTerminal;
			if (parsedTerminal != null)
			{
				// Matches on identifier only, so a parsed terminal replaces the default of the
				// same identifier whatever its type.
				Terminal existing = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
				if (existing != null)
				{
					this.RemoveComponent(existing);
				}
			}
			// Runs even when no default matched, so an unknown identifier is added alongside the
			// defaults.
			base.AddParsedComponent(component);
		}
		
		public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			// The helper argument is unused; the compiled node is built from this node and the
			// terminal info alone.
			return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.SignalCorrelation2DAutoDBLNode(this, null, terminalInfo);
		}
		
		public static IDictionary<string, string> GetTerminalAliases
		{
			get
			{
				// Built lazily on first use and cached in a static field shared by all instances;
				// access is not locked.
				return _terminalAliases ?? (_terminalAliases = new Dictionary<string, string>() {
				{ "L0", "X"},
				{ "L4", "error in"},
				{ "R0", "RXX"},
				{ "R4", "error out"}
				});
			}
		}
	}
}
