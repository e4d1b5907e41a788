using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.Compiler;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;

#pragma warning disable
namespace NationalInstruments.Analysis.SourceModel
{
	/// <summary>
	/// Represents the Signal Correlation Auto (CDB)
	/// </summary>
	[ExportOverloadInformationAttribute("NI:Analysis:Signal Processing:SignalCorrelationAuto")]
	[PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
	public sealed class SignalCorrelationAutoCDBNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// Persisted element name; it must match the XmlParserFactoryMethod name on Create.
		/// </summary>
		internal const string ElementName = "SignalCorrelationAutoCDB";

		/// <summary>
		/// Initializes a new instance of the <see cref="SignalCorrelationAutoCDBNode"/> class.
		/// </summary>
		public SignalCorrelationAutoCDBNode()
		{
			// The target uses "::" separators, and FunctionIdentifier below uses ":".
			this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Operations::1D Auto Correlation (CDB).gvi"));
		}

		/// <summary>
		/// Gets qualified element name
		/// </summary>
		public override XName XmlElementName
		{
			get
			{
				return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
			}
		}

		/// <summary>
		/// Parses an XML element into a <see cref="Element"/> object
		/// </summary>
		/// <returns><see cref="SignalCorrelationAutoCDBNode"/> object</returns>
		[XmlParserFactoryMethod("SignalCorrelationAutoCDB", "http://www.ni.com/LabVIEW.VI")]
		public static SignalCorrelationAutoCDBNode Create(IElementCreateInfo elementCreateInfo)
		{
			SignalCorrelationAutoCDBNode returnValue = new SignalCorrelationAutoCDBNode();
			returnValue.Init(elementCreateInfo);
			return returnValue;
		}

		/// <summary>
		/// Specifies element initialization
		/// </summary>
		protected override void Init(IElementCreateInfo elementCreateInfo)
		{
			base.Init(elementCreateInfo);
			// Only L0, L1 and L4 are inputs; identifiers keep the same row slots as the filter
			// nodes, so error in stays at L4 with y = 45.
			var L0 = new NodeTerminal(Direction.Input, PFTypes.ComplexDoubleArray1D, "L0", new SMPoint(0, 5));
			L0.Usage = TerminalUsage.Required;
			this.AddComponent(L0);
			var L1 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.CorrelationNormalization, "L1", new SMPoint(0, 15));
			L1.Usage = TerminalUsage.Recommended;
			this.AddComponent(L1);
			var L4 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
			L4.Usage = TerminalUsage.Recommended;
			this.AddComponent(L4);
			var R0 = new NodeTerminal(Direction.Output, PFTypes.ComplexDoubleArray1D, "R0", new SMPoint(50, 5));
			R0.Usage = TerminalUsage.Recommended;
			this.AddComponent(R0);
			var R4 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
			R4.Usage = TerminalUsage.Recommended;
			this.AddComponent(R4);

			// Layout as a method call.
			base.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
		}

		/// <summary>
		/// Adds the parsed component
		/// </summary>
		/// <param name="component">parsed element</param>
		protected override void AddParsedComponent(Element component)
		{
			// A saved terminal replaces the default terminal with the same identifier that Init
			// created, which keeps identifiers unique.
			var parsedTerminal = component as NodeTerminal;
			if (parsedTerminal != null)
			{
				var existingTerminal = this.Terminals.FirstOrDefault<Terminal>(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
				if (existingTerminal != null)
				{
					this.RemoveComponent(existingTerminal);
				}
			}
			base.AddParsedComponent(component);
		}

		/// <summary>
		/// Build the DFIR node for this source model node.
		/// </summary>
		/// <param name="terminalInfo">Terminal information associated with the DFIR node to build.</param>
		/// <param name="helper">The plugin node DFIR builder helper.</param>
		/// <returns>The DFIR node for this source model node.</returns>
		public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			// The helper argument is not used, and null is passed as the second argument.
			return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.SignalCorrelationAutoCDBNode(this, null, terminalInfo);
		}

		/// <summary>
		/// Function identifier of the element.
		/// </summary>
		internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Operations:1D Auto Correlation (CDB).gvi");

		/// <summary>
		/// Get terminal aliases.
		/// </summary>
		public static IDictionary<string, string> GetTerminalAliases
		{
			get
			{
				// Lazily cached after the first call. Keys must match the terminal identifiers
				// created in Init.
				if (_terminalAliases == null)
				{
					_terminalAliases = new Dictionary<string, string>();
					_terminalAliases.Add("L0", "x");
					_terminalAliases.Add("L1", "normalization");
					_terminalAliases.Add("L4", "error in");
					_terminalAliases.Add("R0", "Rxx");
					_terminalAliases.Add("R4", "error out");
				}
				return _terminalAliases;
			}
		}
		private static IDictionary<string, string> _terminalAliases;
	}
}

#pragma warning restore
