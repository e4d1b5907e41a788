/*
 * Defines the multiple-channel overload of the continuous histogram node. It is registered under
 * the same overload string as the single-channel class and takes a 2-D double array, one row per
 * channel. Create builds the node, whose constructor sets Target, and then calls Init, which adds
 * fourteen terminals. The per-channel results come out as arrays: histograms, actual bin counts,
 * actual maximum and minimum, and samples outside. Parsed terminals replace Init's terminals that
 * share their identifier, BuildDfirNode passes the node to its compilation-side twin, and a static
 * map names each terminal.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.Analysis.SourceModel;

namespace NationalInstruments.Analysis.SourceModel
{
	[ExportOverloadInformation("NI:Analysis:Math:Statistics:HistogramContinuous")]
	public sealed class HistogramContinuousDBLArrayMultipleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// Must match the element string in Create's parser attribute, because XmlElementName
		/// reports this name.
		/// </summary>
		internal const string ElementName = "HistogramContinuousDBLArrayMultipleChannel";
		internal static readonly string FunctionIdentifier = "NI:Analysis:Statistics:Histogram (continuous)(2D DBL).gvi".NotLocalized();

		private static IDictionary<string, string> _terminalAliases;

		public HistogramContinuousDBLArrayMultipleChannelNode()
        {
            // Parsed from a double-colon path to the same .gvi that FunctionIdentifier names with
            // single colons.
            this.Target = QualifiedName.Parse("NI::Analysis::Statistics::Histogram (continuous)(2D DBL).gvi".NotLocalized());
        }

		public override XName XmlElementName
		{
			get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
		}
		
		[XmlParserFactoryMethod("HistogramContinuousDBLArrayMultipleChannel", "http://www.ni.com/LabVIEW.VI")]
		public static HistogramContinuousDBLArrayMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
		{
			var node = new HistogramContinuousDBLArrayMultipleChannelNode();
			node.Init(elementCreateInfo);
			return node;
		}

		/// <summary>
		/// Terminals are added only after base initialization. Positions follow the slot in each
		/// identifier: left and right slot n at y = 10n + 5, top and bottom slot n at x = 10n + 15.
		/// For example, T1 lands at x = 25 and B2 at x = 35, with opposite edges at 0 and 50.
		/// </summary>
		protected override void Init(IElementCreateInfo elementCreateInfo)
		{
			base.Init(elementCreateInfo);

			// The signal is the only Required terminal, and its type is a 2-D array; every other
			// terminal is Optional.
			NodeTerminal signalInputTerminal = new NodeTerminal(Direction.Input, PFTypes.DoubleArray2D, "L0", new SMPoint(0f, 5)){Usage = TerminalUsage.Required};
			base.AddComponent(signalInputTerminal);

			var numberOfBinsInputTerminal = new NodeTerminal(Direction.Input, PFTypes.Int32, "L1", new SMPoint(0f, 15)) { Usage = TerminalUsage.Optional };
            base.AddComponent(numberOfBinsInputTerminal);

			var maximumInputTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint(0f, 25)) { Usage = TerminalUsage.Optional };
            base.AddComponent(maximumInputTerminal);

			var minimumInputTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L3", new SMPoint(0f, 35)) { Usage = TerminalUsage.Optional };
            base.AddComponent(minimumInputTerminal);

			var resetInputTerminal = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15f, 0f)) { Usage = TerminalUsage.Optional };
			base.AddComponent(resetInputTerminal);

			var outputRepresentationInputTerminal = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.OutputRepresentation, "T1", new SMPoint(25f, 0f)) { Usage = TerminalUsage.Optional };
            base.AddComponent(outputRepresentationInputTerminal);

			var histogramOutputTerminal = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ArrayOfHistogram, "R0", new SMPoint(50f, 5)) { Usage = TerminalUsage.Optional };
            base.AddComponent(histogramOutputTerminal);

			// Each actual-value output is a 1-D array, holding one value per channel of the
			// signal.
			var actualNumberOfBinsOutputTerminal = new NodeTerminal(Direction.Output, PFTypes.Int32Array1D, "R1", new SMPoint(50f, 15)) { Usage = TerminalUsage.Optional };
            base.AddComponent(actualNumberOfBinsOutputTerminal);

			var actualMaximumOutputTerminal = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R2", new SMPoint(50f, 25)) { Usage = TerminalUsage.Optional };
            base.AddComponent(actualMaximumOutputTerminal);

			var actualMinimumOutputTerminal = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R3", new SMPoint(50f, 35)) { Usage = TerminalUsage.Optional };
            base.AddComponent(actualMinimumOutputTerminal);

			var inclusionInputTerminal = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.Inclusion, "B0", new SMPoint(15f, 50f)) { Usage = TerminalUsage.Optional };
            base.AddComponent(inclusionInputTerminal);

			var errorInInputTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0f, 45f)) { Usage = TerminalUsage.Optional };
            base.AddComponent(errorInInputTerminal);

			var errorOutOutputTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50f, 45f)) { Usage = TerminalUsage.Optional };
            base.AddComponent(errorOutOutputTerminal);

			var samplesOutsideOutputTerminal = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ArrayOfSamplesOutside, "B2", new SMPoint(35f, 50f)) { Usage = TerminalUsage.Optional };
			base.AddComponent(samplesOutsideOutputTerminal);

			LayoutMethodCall();
		}

		protected override void AddParsedComponent(Element component)
		{
			var parsedTerminal = component as NodeTerminal;
			if (parsedTerminal != null)
			{
				// Matching on identifier lets a stored terminal such as R2 take the place of the
				// default R2 from Init, instead of adding a second one. Only the first match is
				// removed, and components that are not terminals pass through unchanged.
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
            // The compiler gets its own node type for this call, built from this source node and
            // the terminal info, with null as the second argument.
            return new Restricted.LabVIEW.Analysis.Compilation.HistogramContinuousDBLArrayMultipleChannelNode(this, null, terminalInfo);
        }

        public static IDictionary<string, string> GetTerminalAliases
		{
			get
			{
				// Created once on first access and shared by every instance of the class; callers
				// receive this one dictionary, not a copy. The fourteen keys mirror the
				// identifiers added in Init, so the two lists must change together.
				if (_terminalAliases == null)
				{
					_terminalAliases = new Dictionary<string, string>();
					_terminalAliases["L0"] = "signal";
					_terminalAliases["L1"] = "number of bins";
					_terminalAliases["L2"] = "maximum";
					_terminalAliases["L3"] = "minimum";
					_terminalAliases["T0"] = "reset";
					_terminalAliases["T1"] = "output representation";
					_terminalAliases["R0"] = "histogram";
					_terminalAliases["R1"] = "actual number of bins";
					_terminalAliases["R2"] = "actual maximum";
					_terminalAliases["R3"] = "actual minimum";
					_terminalAliases["B0"] = "inclusion";
					_terminalAliases["L4"] = "error in";
					_terminalAliases["R4"] = "error out";
					_terminalAliases["B2"] = "samples outside";
				}
				return _terminalAliases;
			}
		}
	}
}
