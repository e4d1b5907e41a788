/*
 * Defines a diagram node that runs a Butterworth lowpass filter over a 1-D double array. XML
 * reading reaches it through the static Create factory: the constructor sets Target, then Init
 * adds eight terminals at fixed edge positions. When stored terminals are read back,
 * AddParsedComponent replaces any terminal that already holds the same identifier. BuildDfirNode
 * hands the node to a compilation-side class of the same name, and a lazily built static map gives
 * each terminal identifier a readable name.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using NationalInstruments.Core;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.Analysis.SourceModel;

namespace NationalInstruments.Analysis.SourceModel
{
	[ExportOverloadInformation("NI:Analysis:Signal Processing:Butterworth Lowpass Filter")]
	public sealed class ButterworthLowpassFilterDBLArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// Keep equal to the element string in Create's parser attribute, since XmlElementName
		/// reports this name and the attribute ties that same name to Create.
		/// </summary>
		internal const string ElementName = "ButterworthLowpassFilterDBLArray";
		internal static readonly string FunctionIdentifier = "NI:Analysis:Filtering:Butterworth Lowpass Filter (DBL).gvi".NotLocalized();

		private static IDictionary<string, string> _terminalAliases;

		public ButterworthLowpassFilterDBLArrayNode()
        {
            // Names the same .gvi as FunctionIdentifier, written with double-colon separators
            // instead of single colons.
            this.Target = QualifiedName.Parse("NI::Analysis::Filtering::Butterworth Lowpass Filter (DBL).gvi".NotLocalized());
        }

		public override XName XmlElementName
		{
			get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
		}
		
		[XmlParserFactoryMethod("ButterworthLowpassFilterDBLArray", "http://www.ni.com/LabVIEW.VI")]
		public static ButterworthLowpassFilterDBLArrayNode Create(IElementCreateInfo elementCreateInfo)
		{
			var node = new ButterworthLowpassFilterDBLArrayNode();
			node.Init(elementCreateInfo);
			return node;
		}

		/// <summary>
		/// Base initialization runs before any terminal is added. On the left and right edges, slot
		/// n sits at y = 10n + 5, so L3 is at 35. On the top and bottom edges, slot n sits at x =
		/// 10n + 15, so T0 is at 15. Left and top terminals sit at 0, right and bottom at 50.
		/// </summary>
		protected override void Init(IElementCreateInfo elementCreateInfo)
		{
			base.Init(elementCreateInfo);

			// Only the signal input is Required; all seven other terminals are Optional.
			NodeTerminal signalInputTerminal = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "L0", new SMPoint(0f, 5)){Usage = TerminalUsage.Required};
			base.AddComponent(signalInputTerminal);

			var cutoffFrequencyInputTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0f, 15)) { Usage = TerminalUsage.Optional };
            base.AddComponent(cutoffFrequencyInputTerminal);

			var orderInputTerminal = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0f, 35)) { Usage = TerminalUsage.Optional };
            base.AddComponent(orderInputTerminal);

			var errorInInputTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0f, 45f)) { Usage = TerminalUsage.Optional };
            base.AddComponent(errorInInputTerminal);

			var resetInputTerminal = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15f, 0f)) { Usage = TerminalUsage.Optional };
			base.AddComponent(resetInputTerminal);

			var filteredSignalOutputTerminal = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R0", new SMPoint(50f, 5)) { Usage = TerminalUsage.Optional };
            base.AddComponent(filteredSignalOutputTerminal);

			var errorOutOutputTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50f, 45f)) { Usage = TerminalUsage.Optional };
            base.AddComponent(errorOutOutputTerminal);

			var samplingFrequencyInputTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15f, 50f)) { Usage = TerminalUsage.Optional };
            base.AddComponent(samplingFrequencyInputTerminal);

			LayoutMethodCall();
		}

		protected override void AddParsedComponent(Element component)
		{
			var parsedTerminal = component as NodeTerminal;
			if (parsedTerminal != null)
			{
				// Lookup is by identifier, so a parsed L1 first removes the L1 that Init made.
				// Without this the node would hold two terminals with one identifier. Only the
				// first match is removed, and non-terminal components go straight to the base.
				var alreadyExistingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
				if (alreadyExistingTerminal != null)
				{
					RemoveComponent(alreadyExistingTerminal);
				}
			}

			base.AddParsedComponent(component);
		}

        public Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            return new Restricted.LabVIEW.Analysis.Compilation.ButterworthLowpassFilterDBLArrayNode(this, null, terminalInfo);
        }

        public static IDictionary<string, string> GetTerminalAliases
		{
			get
			{
				// Built on the first read and reused after that; every caller gets this same
				// shared dictionary. Its eight keys match the identifiers Init creates, so
				// renaming a terminal means changing its key here too.
				if (_terminalAliases == null)
				{
					_terminalAliases = new Dictionary<string, string>();
					_terminalAliases["L0"] = "signal";
					_terminalAliases["L1"] = "cutoff frequency";
					_terminalAliases["L3"] = "order";
					_terminalAliases["L4"] = "error in";
					_terminalAliases["T0"] = "reset";
					_terminalAliases["R0"] = "filtered signal";
					_terminalAliases["R4"] = "error out";
					_terminalAliases["B0"] = "sampling frequency";
				}
				return _terminalAliases;
			}
		}
	}
}
