using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DataTypes;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;
using Terminal = NationalInstruments.SourceModel.Terminal;

namespace NationalInstruments.Analysis.SourceModel
{
	/// <summary>
	/// Represents the Butterworth Bandpass Filter (CDB) Array VI
	/// </summary>
	[ExportOverloadInformation("NI:Analysis:Signal Processing:Butterworth Bandpass Filter"), PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
	public sealed class ButterworthBandpassFilterCDBArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// Must match the name in the XmlParserFactoryMethod attribute on Create, or saved files
		/// will not find this factory when loaded.
		/// </summary>
		internal const string ElementName = "ButterworthBandpassFilterCDBArray";      

		/// <summary>
		/// Initializes a new instance of the <see cref="ButterworthBandpassFilterCDBArrayNode"/> class.
		/// </summary>
		public ButterworthBandpassFilterCDBArrayNode()
		{
			// Target uses "::" separators while FunctionIdentifier below uses ":"; both name the
			// same .gvi, so keep the two in step when renaming.
			Target = QualifiedName.Parse(@"NI::Analysis::Filtering::Butterworth Bandpass Filter (CDB).gvi".NotLocalized());            
		}

		/// <summary>
		/// Xml serialzation
		/// </summary>
		public override XName XmlElementName
		{
			get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
		}       

		/// <summary>
		/// Method to create an element instance.
		/// </summary>
		/// <param name="elementCreateInfo">Specifies the information needed to create the element instance.</param>
		/// <returns>A new instance of the <see cref="ButterworthBandpassFilterCDBArrayNode"/> class.</returns>
		[XmlParserFactoryMethod("ButterworthBandpassFilterCDBArray", "http://www.ni.com/LabVIEW.VI")]
		public static ButterworthBandpassFilterCDBArrayNode Create(IElementCreateInfo elementCreateInfo)
		{
			var butterworthBandpassFilterCDBArrayNode = new ButterworthBandpassFilterCDBArrayNode();
			// Init adds the default terminals before parsing, so AddParsedComponent can replace
			// them by identifier.
			butterworthBandpassFilterCDBArrayNode.Init(elementCreateInfo);
			return butterworthBandpassFilterCDBArrayNode;
		}       

		/// <summary>
		/// Initializes the specified element create information.
		/// </summary>
		/// <param name="elementCreateInfo">The element create information.</param>
		protected override void Init(IElementCreateInfo elementCreateInfo)
		{
			base.Init(elementCreateInfo);

			// Identifiers L0–L4, T0, R0, R4 and B0 are the keys of GetTerminalAliases and what
			// AddParsedComponent matches saved terminals by; renaming one breaks both. L1 and L2
			// carry the low and high cutoff.
			var terminalL0 = new NodeTerminal(Direction.Input, PFTypes.ComplexDoubleArray1D, "L0", new SMPoint(0.0f, 5.0f));
			terminalL0.Usage = TerminalUsage.Required;
			AddComponent(terminalL0);
			var terminalL1 = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0.0f, 15.0f));
			terminalL1.Usage = TerminalUsage.Required;
            AddComponent(terminalL1);
			var terminalL2 = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint(0.0f, 25.0f));
			terminalL2.Usage = TerminalUsage.Required;
            AddComponent(terminalL2);
            var terminalL3 = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0.0f, 35.0f));
            terminalL3.Usage = TerminalUsage.Required;
            AddComponent(terminalL3);
            var terminalL4 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0.0f, 45.0f));
            terminalL4.Usage = TerminalUsage.Required;
            AddComponent(terminalL4);

			// T0 sits on the top edge and B0 on the bottom edge at x 15; left inputs run down at x
			// 0 in steps of 10 from y 5, and outputs sit at x 50.
			var terminalT0 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15.0f, 0.0f));
			terminalT0.Usage = TerminalUsage.Required;
			AddComponent(terminalT0);

			var terminalR0 = new NodeTerminal(Direction.Output, PFTypes.ComplexDoubleArray1D, "R0", new SMPoint(50.0f, 5.0f));
			terminalR0.Usage = TerminalUsage.Required;
            AddComponent(terminalR0);
            var terminalR4 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50.0f, 45.0f));
            terminalR4.Usage = TerminalUsage.Required;
            AddComponent(terminalR4);

            var terminalB0 = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15.0f, 50.0f));
            terminalB0.Usage = TerminalUsage.Required;
            AddComponent(terminalB0);

			// Layout the method call.
			LayoutMethodCall();
		}

		/// <summary>
		/// Handles a component being added during parsing. The default implementation adds all components as non-loading. 
		/// Typically overridden in order to track specific components (e.g. Terminal and ConnectedState do something 
		/// significant). Do not call this directly; call ParseComponent instead.
		/// </summary>
		/// <param name="component">The component being added from parsing</param>
		protected override void AddParsedComponent(Element component)
		{
			NodeTerminal parsedTerminal = component as NodeTerminal;
			if (parsedTerminal != null)
			{
				// A saved terminal with the same identifier replaces the default one made in Init,
				// so a loaded node never holds two terminals with one identifier. A saved terminal
				// with an unknown identifier is added alongside the defaults.
				Terminal existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
				if (existingTerminal != null)
				{
					RemoveComponent(existingTerminal);
				}
			}
			
			// Non-terminal components and terminals without a match go straight to the base
			// handler.
			base.AddParsedComponent(component);
		}

		/// <summary>
		/// Builds the DfirRootNode from the NodeModel Node.
		/// Before calling this method, make sure the Node is a member of a Connectable.
		/// Typically this method is privately implemented and the plugin developer only publicly exposes a more specialized generated version of DeferredDiagram (see
		/// Compiler's PluginNodeDiagramBuilder class).
		/// </summary>
		/// <param name="terminalInfo">The terminal information for the Node.</param>
		/// <param name="helper">The helper interface used by the NI Compiler.</param>
		/// <returns>The DFIR root node for the Node that builds a diagram that holds the value that is contained in this Node instance.</returns>
		public Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			// The node is handed to the compile-time class of the same name; the second argument
			// is always null here and helper is not used.
			return new Restricted.LabVIEW.Analysis.Compilation.ButterworthBandpassFilterCDBArrayNode(this, null, terminalInfo);
		}
		
		private static IDictionary<string, string> _terminalAliases;
		/// <summary>
		/// Returns a dictionary that maps the terminal identifiers on the VI to the names of the Butterworth Bandpass Filter (CDB) Array terminals.
		/// </summary>
		public static IDictionary<string, string> GetTerminalAliases
		{
			get
			{
				// Built lazily on first read with no lock, so two threads reading at once may each
				// build a dictionary; the entries are the same either way.
				if (_terminalAliases == null)
				{
					_terminalAliases = new Dictionary<string, string>();
					_terminalAliases["L0"] = "signal";
					_terminalAliases["L1"] = "low cutoff frequency";
					_terminalAliases["L2"] = "high cutoff frequency";
					_terminalAliases["L3"] = "order";
					_terminalAliases["L4"] = "error in";
					_terminalAliases["T0"] = "reset";
					_terminalAliases["R0"] = "filtered signal";
					_terminalAliases["R4"] = "error out";
					_terminalAliases["B0"] = "sampling frequency";
				}
				// The same mutable dictionary is returned to every caller, so a change made by one
				// caller is seen by all.
				return _terminalAliases;
			}
		}       

		/// <summary>
		/// The identifier of the function this node calls.
		/// </summary>
		internal static readonly string FunctionIdentifier = "NI:Analysis:Filtering:Butterworth Bandpass Filter (CDB).gvi".NotLocalized();
	}
}
