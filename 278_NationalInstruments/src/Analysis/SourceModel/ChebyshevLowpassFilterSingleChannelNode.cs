using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Represents single channel Chebyshev Lowpass Filter function in source model
    /// </summary>
	[ExportOverloadInformation("NI:Analysis:Signal Processing:Chebyshev Lowpass Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class ChebyshevLowpassFilterSingleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
		#region Constants

        /// <summary>
        /// Saved files are matched to this class by this element name in LabVIEWNamespace, so it
        /// must not change once files exist.
        /// </summary>
        internal const string ElementName = "ChebyshevLowpassFilterSingleChannel";

        /// <summary>
        /// Lowpass Filter Single Channel Name
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Chebyshev Lowpass Filter (Waveform).gvi");

        /// <summary>
        /// Single Channel Chebyshev Lowpass Filter Signal Terminal Name
        /// </summary>
        public const string SignalTerminalName = "signal";

        /// <summary>
        /// Single Channel Chebyshev Lowpass Filter Cutoff Frequency Terminal Name
        /// </summary>
        public const string CutoffFrequencyTerminalName = "cutoff frequency";

        /// <summary>
        /// Single Channel Chebyshev Lowpass Filter Order Terminal Name
        /// </summary>
        public const string OrderTerminalName = "order";

        /// <summary>
        /// Single Channel Chebyshev Lowpass Filter Reset Terminal Name
        /// </summary>
        public const string ResetTerminalName = "reset";

        /// <summary>
        /// Single Channel Chebyshev Lowpass Filter Filtered Signal Terminal Name
        /// </summary>
        public const string FilteredSignalTerminalName = "filtered signal";

        /// <summary>
        /// Single Channel Chebyshev Lowpass Filter Passband Ripple Name
        /// </summary>
        public const string PassbandRippleTerminalName = "passband ripple";

        /// <summary>
        /// Single Channel Chebyshev Lowpass Filter Error In Terminal Name
        /// </summary>
        public const string ErrorInTerminalName = "error in";

        /// <summary>
        /// Single Channel Chebyshev Lowpass Filter Error Out Terminal Name
        /// </summary>
        public const string ErrorOutTerminalName = "error out";

        #endregion Constants

        /// <summary>
        /// Initializes a new instance of the Lowpass Filter single channel <cref="ChebyshevLowpassFilterSingleChannelNode"/> class.
        /// </summary>
		public ChebyshevLowpassFilterSingleChannelNode()
        {
            // Kept in step with FunctionIdentifier, with "::" separators in place of ":".
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Chebyshev Lowpass Filter (Waveform).gvi"));
        }

		/// <inheritdoc />
		public override XName XmlElementName
        {
            get { return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }
        
		/// <summary>
		/// Creates an instance of ChebyshevLowpassFilterSingleChannel from xml.
		/// </summary>
		/// <param name="elementCreateInfo">The element create info containing the info to create the element from xml.</param>
		/// <returns>An instance of ChebyshevLowpassFilterSingleChannel created from xml.</returns>
		[XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static ChebyshevLowpassFilterSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
			var result = new ChebyshevLowpassFilterSingleChannelNode();
			// Init runs here rather than in the constructor, because it needs the create info to
			// read the saved element after adding the default terminals.
			result.Init(elementCreateInfo);
			return result;
		}

        /// <inheritdoc />
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
			base.Init(elementCreateInfo);
			// Signal input and output carry one DoubleAnalogWaveform. The waveform type is assumed
			// to hold its own timing, since there is no sampling frequency terminal.
			var terminalControlBoolean = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "L0", new SMPoint(0, 5))
            {
                Usage = TerminalUsage.Required
			};
            AddComponent(terminalControlBoolean);
			var terminalDescription = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0, 15))
            {
                Usage = TerminalUsage.Recommended
			};
            AddComponent(terminalDescription);
			// Identifiers skip "L2" and "B0"; existing saved terminals and the alias table depend
			// on these exact strings.
			var terminalIsErrorBoolean = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0, 35))
            {
                Usage = TerminalUsage.Recommended
			};
            AddComponent(terminalIsErrorBoolean);
			var terminalDefType = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0))
            {
                Usage = TerminalUsage.Recommended
			};
            AddComponent(terminalDefType);
			var terminalOut = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "R0", new SMPoint(50, 5))
            {
                Usage = TerminalUsage.Recommended
			};
            AddComponent(terminalOut);
			// Only "B1" is present on the bottom edge, at x = 25, which matches its position in
			// the 2D array variant.
			var terminal5 = new NodeTerminal(Direction.Input, PFTypes.Double, "B1", new SMPoint(25, 50))
            {
                Usage = TerminalUsage.Recommended
			};
            AddComponent(terminal5);
			var terminalError = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45))
            {
                Usage = TerminalUsage.Recommended
			};
            AddComponent(terminalError);
			var terminalError2 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45))
            {
                Usage = TerminalUsage.Recommended
			};
            AddComponent(terminalError2);

            // This call is made once every terminal exists, so the computed layout includes all of
            // them.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <inheritdoc />
        protected override void AddParsedComponent(Element component)
        {
            if (component is NodeTerminal parsedTerminal)
            {
                // Removing the default terminal first keeps each identifier unique when a saved
                // terminal with the same identifier is added.
                var defaultTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (defaultTerminal != null)
                {
                    RemoveComponent(defaultTerminal);
                }
            }

            base.AddParsedComponent(component);
        }

        /// <summary>Builds the node for Lowpass Filter Single Channel</summary>
        /// <param name="terminalInfo">The terminal info.</param>
        /// <param name="helper">The helper.</param>
        /// <returns>Chebyshev Lowpass Filter node to be added to graph</returns>
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The helper is unused; the compiler node is built from this node and terminalInfo
            // alone.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ChebyshevLowpassFilterSingleChannelNode(this, null, terminalInfo);
        }

		/// <summary>
		/// Provides dictionary of terminal alias.
		/// </summary>
		public static IDictionary<string, string> GetTerminalAliases
		{
			get
			{
                // The dictionary is created on first use and cached statically, so every caller
                // shares the same mutable dictionary.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Aliases use the public name constants, so they match any other code that
                    // refers to terminals by these names.
                    _terminalAliases["L0"] = SignalTerminalName;
                    _terminalAliases["L1"] = CutoffFrequencyTerminalName;
                    _terminalAliases["L3"] = OrderTerminalName;
                    _terminalAliases["T0"] = ResetTerminalName;
				    _terminalAliases["R0"] = FilteredSignalTerminalName;
                    _terminalAliases["B1"] = PassbandRippleTerminalName;
				    _terminalAliases["L4"] = ErrorInTerminalName;
				    _terminalAliases["R4"] = ErrorOutTerminalName;
                }
                return _terminalAliases;
			}
		}
		static IDictionary<string, string> _terminalAliases;
	}
}
