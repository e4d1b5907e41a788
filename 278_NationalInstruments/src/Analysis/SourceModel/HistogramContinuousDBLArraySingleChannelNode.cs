/*
 * Defines the single-channel overload of the continuous histogram node. It shares its overload
 * string with the multiple-channel class, takes a 1-D double array, and gives scalar actual bin
 * count, maximum and minimum. Create builds the node, whose constructor sets Target, and then
 * calls Init, which places fourteen terminals by edge and slot. Stored terminals read from XML
 * replace Init's terminals with the same identifier, and BuildDfirNode gives the node to a
 * compilation-side class of the same name. Terminal display names are public constants, and the
 * lazily built alias map is filled from them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.Analysis.SourceModel;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;

namespace NationalInstruments.Analysis.SourceModel
{
	[ExportOverloadInformation("NI:Analysis:Math:Statistics:HistogramContinuous")]
	public sealed class HistogramContinuousDBLArraySingleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// Must equal the element string on Create's parser attribute, since XmlElementName returns
		/// this name.
		/// </summary>
		internal const string ElementName = "HistogramContinuousDBLArraySingleChannel";

		/// <summary>
		/// Null until GetTerminalAliases first runs, then shared by every instance.
		/// </summary>
		private static IDictionary<string, string> _terminalAliases;
		/// <summary>
		/// These fourteen constants feed the alias map, so changing one also changes the alias
		/// shown for its terminal.
		/// </summary>
		public const string SignalTerminalName = "signal";
		public const string NumberOfBinsTerminalName = "number of bins";
		public const string MaximumTerminalName = "maximum";
		public const string MinimumTerminalName = "minimum";
		public const string ResetTerminalName = "reset";
		public const string OutputRepresentationTerminalName = "output representation";
		public const string HistogramTerminalName = "histogram";
		public const string ActualNumberOfBinsTerminalName = "actual number of bins";
		public const string ActualMaximumTerminalName = "actual maximum";
		public const string ActualMinimumTerminalName = "actual minimum";
		public const string InclusionTerminalName = "inclusion";
		public const string ErrorInTerminalName = "error in";
		public const string ErrorOutTerminalName = "error out";
		public const string SamplesOutsideTerminalName = "samples outside";
		internal static readonly string FunctionIdentifier = "NI:Analysis:Statistics:Histogram (continuous)(DBL Array).gvi".NotLocalized();

		public HistogramContinuousDBLArraySingleChannelNode()
        {
            // Uses double colons for the same .gvi path that FunctionIdentifier spells with single
            // colons.
            this.Target = QualifiedName.Parse("NI::Analysis::Statistics::Histogram (continuous)(DBL Array).gvi".NotLocalized());
        }

		public override XName XmlElementName
		{
			get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
		}
		
		[XmlParserFactoryMethod("HistogramContinuousDBLArraySingleChannel", "http://www.ni.com/LabVIEW.VI")]
		public static HistogramContinuousDBLArraySingleChannelNode Create(IElementCreateInfo elementCreateInfo)
		{
			var node = new HistogramContinuousDBLArraySingleChannelNode();
			node.Init(elementCreateInfo);
			return node;
		}

		/// <summary>
		/// The base is initialized first, then each terminal is added. Identifier letters give the
		/// edge and digits give the slot: left and right slot n at y = 10n + 5, top and bottom slot
		/// n at x = 10n + 15, with the far edges at 50. For example, L2 is at (0, 25) and B2 at
		/// (35, 50).
		/// </summary>
		protected override void Init(IElementCreateInfo elementCreateInfo)
		{
			base.Init(elementCreateInfo);

			// Only the signal input is Required; the other thirteen terminals are Optional.
			var signalInputTerminal = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "L0", new SMPoint(0f, 5)) {Usage = TerminalUsage.Required};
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

			// The outputs here are single values, not the per-channel arrays the multiple-channel
			// overload produces.
			var histogramOutputTerminal = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.Histogram, "R0", new SMPoint(50f, 5)) { Usage = TerminalUsage.Optional };
            base.AddComponent(histogramOutputTerminal);

			var actualNumberOfBinsOutputTerminal = new NodeTerminal(Direction.Output, PFTypes.Int32, "R1", new SMPoint(50f, 15)) { Usage = TerminalUsage.Optional };
            base.AddComponent(actualNumberOfBinsOutputTerminal);

			var actualMaximumOutputTerminal = new NodeTerminal(Direction.Output, PFTypes.Double, "R2", new SMPoint(50f, 25)) { Usage = TerminalUsage.Optional };
            base.AddComponent(actualMaximumOutputTerminal);

			var actualMinimumOutputTerminal = new NodeTerminal(Direction.Output, PFTypes.Double, "R3", new SMPoint(50f, 35)) { Usage = TerminalUsage.Optional };
            base.AddComponent(actualMinimumOutputTerminal);

			var inclusionInputTerminal = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.Inclusion, "B0", new SMPoint(15f, 50f)) { Usage = TerminalUsage.Optional };
            base.AddComponent(inclusionInputTerminal);

			var errorInInputTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0f, 45f)) { Usage = TerminalUsage.Optional };
            base.AddComponent(errorInInputTerminal);

			var errorOutOutputTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50f, 45f)) { Usage = TerminalUsage.Optional };
            base.AddComponent(errorOutOutputTerminal);

			var samplesOutsideOutputTerminal = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.SamplesOutside, "B2", new SMPoint(35f, 50f)) { Usage = TerminalUsage.Optional };
			base.AddComponent(samplesOutsideOutputTerminal);

			LayoutMethodCall();
		}

		protected override void AddParsedComponent(Element component)
		{
			var parsedTerminal = component as NodeTerminal;
			if (parsedTerminal != null)
			{
				// A parsed terminal removes the existing terminal with the same identifier,
				// normally the default one from Init, so each identifier stays unique on the node.
				// Only the first match is removed, and any component that is not a NodeTerminal
				// goes to the base untouched.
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
            // Builds the compiler's node for this call from this source node and the terminal
            // info, with null in the middle argument.
            return new Restricted.LabVIEW.Analysis.Compilation.HistogramContinuousDBLArraySingleChannelNode(this, null, terminalInfo);
        }

        public static IDictionary<string, string> GetTerminalAliases
		{
			get
			{
				// The map is filled on first access and then reused; callers all get the same
				// dictionary, not a copy. Its keys must match the identifiers Init assigns, so
				// adding or renaming a terminal means updating both.
				if (_terminalAliases == null)
				{
					_terminalAliases = new Dictionary<string, string>();
					_terminalAliases["L0"] = SignalTerminalName;
					_terminalAliases["L1"] = NumberOfBinsTerminalName;
					_terminalAliases["L2"] = MaximumTerminalName;
					_terminalAliases["L3"] = MinimumTerminalName;
					_terminalAliases["T0"] = ResetTerminalName;
					_terminalAliases["T1"] = OutputRepresentationTerminalName;
					_terminalAliases["R0"] = HistogramTerminalName;
					_terminalAliases["R1"] = ActualNumberOfBinsTerminalName;
					_terminalAliases["R2"] = ActualMaximumTerminalName;
					_terminalAliases["R3"] = ActualMinimumTerminalName;
					_terminalAliases["B0"] = InclusionTerminalName;
					_terminalAliases["L4"] = ErrorInTerminalName;
					_terminalAliases["R4"] = ErrorOutTerminalName;
					_terminalAliases["B2"] = SamplesOutsideTerminalName;
				}
				return _terminalAliases;
			}
		}
	}
}
