namespace NationalInstruments.Analysis.SourceModel
{
	using System;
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
	/// Represents a method call to the function at NI:Analysis:Operations:1D CrossCorrelation (1D DBL and Scalar DBL).gvi
	/// </summary>
	[ExportOverloadInformation("NI:Analysis:Signal Processing:SignalCorrelationCross"), PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
	public sealed class SignalCorrelationCross1DDBLAndScalarDBLNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// Function FunctionIdentifier.
		/// </summary>
		internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Operations:1D CrossCorrelation (1D DBL and Scalar DBL).gvi");
		
		/// <summary>
		/// The XML element name under which this node is saved; the parser factory on Create is
		/// registered under the same name, so renaming it stops saved files from loading.
		/// </summary>
		internal const string ElementName = "SignalCorrelationCross1DDBLAndScalarDBL";
		
		private static IDictionary<string, string> _terminalAliases;
		
		public SignalCorrelationCross1DDBLAndScalarDBLNode()
			: base()
		{
			/// <summary>
			/// Set the target to NI:Analysis:Operations:1D CrossCorrelation (1D DBL and Scalar DBL).gvi.
			/// </summary>
			 this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Operations::1D CrossCorrelation (1D DBL and Scalar DBL).gvi"));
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
		public static SignalCorrelationCross1DDBLAndScalarDBLNode Create(IElementCreateInfo elementCreateInfo)
		{
			var newNode = new SignalCorrelationCross1DDBLAndScalarDBLNode();
			// Init adds the default terminals, so the parse path in AddParsedComponent always
			// finds these to replace.
			newNode.Init(elementCreateInfo);
			return newNode;
		}
		
		protected override void Init(IElementCreateInfo elementCreateInfo)
		{
			base.Init(elementCreateInfo);
			// Terminal identifiers like "L0" are the keys persisted in files and in
			// GetTerminalAliases; changing one breaks both.
			var terminal0 = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "L0", new SMPoint(0, 5));
			// Only the array and the scalar are mandatory; the rest may stay unwired.
			terminal0.Usage = TerminalUsage.Required;
			this.AddComponent(terminal0);
			var terminal1 = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0, 15));
			terminal1.Usage = TerminalUsage.Required;
			this.AddComponent(terminal1);
			var terminal2 = new NodeTerminal(Direction.Input, PFTypes.Int32, "L2", new SMPoint(0, 25));
			terminal2.Usage = TerminalUsage.Optional;
			this.AddComponent(terminal2);
			var terminal3 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0));
			terminal3.Usage = TerminalUsage.Optional;
			this.AddComponent(terminal3);
			var terminal4 = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R0", new SMPoint(50, 5));
			terminal4.Usage = TerminalUsage.Optional;
			this.AddComponent(terminal4);
			var terminal5 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "B0", new SMPoint(15, 50));
			terminal5.Usage = TerminalUsage.Optional;
			this.AddComponent(terminal5);
			var terminal6 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
			terminal6.Usage = TerminalUsage.Optional;
			this.AddComponent(terminal6);
			var terminal7 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
			terminal7.Usage = TerminalUsage.Optional;
			this.AddComponent(terminal7);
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
				// Matches on identifier only, so a parsed "L0" replaces the default "L0" whatever
				// its type or position.
				Terminal existing = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
				if (existing != null)
				{
					this.RemoveComponent(existing);
				}
			}
			// Runs even when no default matched, so a parsed terminal with a new identifier is
			// added alongside the defaults.
			base.AddParsedComponent(component);
		}
		
		public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			// The helper argument is unused; the compiled node is built from this node and the
			// terminal info alone.
			return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.SignalCorrelationCross1DDBLAndScalarDBLNode(this, null, terminalInfo);
		}
		
		public static IDictionary<string, string> GetTerminalAliases
		{
			get
			{
				// Built lazily on first use and cached in a static field shared by all instances;
				// access is not locked.
				return _terminalAliases ?? (_terminalAliases = new Dictionary<string, string>() {
				{ "L0", "x"},
				{ "L1", "y"},
				{ "L2", "sample length y"},
				{ "T0", "reset"},
				{ "R0", "Rxy"},
				{ "B0", "use history data"},
				{ "L4", "error in"},
				{ "R4", "error out"}
				});
			}
		}
	}
}
