/*
 * Describes the N channel Chebyshev lowpass filter node for arrays of analog waveforms in the
 * source model. The constructor fixes the call target, and Init builds eight default terminals.
 * The XML factory and XmlElementName let the node be saved and read back. While parsing,
 * AddParsedComponent lets a stored terminal replace the default with the same identifier,
 * BuildDfirNode hands the node and its terminal info to the compilation node of the same name, and
 * GetTerminalAliases names each identifier once for all instances.
 */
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
    /// Represents N channel Chebyshev Lowpass Filter function in source model
    /// </summary>
	[ExportOverloadInformation("NI:Analysis:Signal Processing:Chebyshev Lowpass Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class ChebyshevLowpassFilterMultipleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
		#region Constants

        /// <summary>
        /// Shared by XmlElementName and the parser factory attribute on Create, keeping the saved
        /// element name and the loader in step.
        /// </summary>
        internal const string ElementName = "ChebyshevLowpassFilterMultipleChannel";

        /// <summary>
        /// Lowpass Filter N Channel Name
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Chebyshev Lowpass Filter NChan (Waveform).gvi");

        #endregion Constants

        /// <summary>
        /// Initializes a new instance of the Lowpass Filter N channel <cref="ChebyshevLowpassFilterMultipleChannelNode"/> class.
        /// </summary>
		public ChebyshevLowpassFilterMultipleChannelNode()
        {
            // Set in the constructor, so both direct construction and Create end up with the same
            // target.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Chebyshev Lowpass Filter NChan (Waveform).gvi"));
        }

		/// <inheritdoc />
		public override XName XmlElementName
        {
            // Has to match the element and namespace in the XmlParserFactoryMethod attribute, or
            // saved nodes would not load through Create.
            get { return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }
        
		/// <summary>
		/// Creates an instance of ChebyshevLowpassFilterMultipleChannel from xml.
		/// </summary>
		/// <param name="elementCreateInfo">The element create info containing the info to create the element from xml.</param>
		/// <returns>An instance of ChebyshevLowpassFilterMultipleChannel created from xml.</returns>
		[XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static ChebyshevLowpassFilterMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
			var result = new ChebyshevLowpassFilterMultipleChannelNode();
			// Init adds the default terminals, which AddParsedComponent replaces by identifier as
			// stored terminals are parsed.
			result.Init(elementCreateInfo);
			return result;
		}

        /// <inheritdoc />
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
			// Base initialization runs first. L terminals then sit at x 0, R terminals at x 50, T0
			// at y 0 and B1 at y 50.
			base.Init(elementCreateInfo);
			// The waveform array signal input is the only Required terminal; all the others are
			// Recommended.
			var terminalControlBoolean = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveformArray1D, "L0", new SMPoint(0, 5))
            {
                Usage = TerminalUsage.Required
			};
            AddComponent(terminalControlBoolean);
			var terminalDescription = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0, 15))
            {
                Usage = TerminalUsage.Recommended
			};
            AddComponent(terminalDescription);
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
			// The output uses the same waveform array type as the L0 input.
			var terminalOut = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveformArray1D, "R0", new SMPoint(50, 5))
            {
                Usage = TerminalUsage.Recommended
			};
            AddComponent(terminalOut);
			// Only one bottom terminal, B1, is created here; there is no B0 identifier on this
			// node.
			var terminal5 = new NodeTerminal(Direction.Input, PFTypes.Double, "B1", new SMPoint(25, 50))
            {
                Usage = TerminalUsage.Recommended
			};
            AddComponent(terminal5);
			// The error pair L4 and R4 share height 45 on opposite sides.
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

            // Runs after all eight terminals exist, so the layout covers the whole set.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <inheritdoc />
        protected override void AddParsedComponent(Element component)
        {
            // Components that are not terminals pass straight to the base.
            if (component is NodeTerminal parsedTerminal)
            {
                // Looks up a default with the same TerminalIdentifier, e.g. a parsed "R0" finds
                // the output from Init; no match gives null and nothing is removed.
                var defaultTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (defaultTerminal != null)
                {
                    // Dropping the default before the base adds the parsed terminal leaves exactly
                    // one terminal for that identifier.
                    RemoveComponent(defaultTerminal);
                }
            }

            base.AddParsedComponent(component);
        }

        /// <summary>Builds the node for Lowpass Filter N Channel</summary>
        /// <param name="terminalInfo">The terminal info.</param>
        /// <param name="helper">The helper.</param>
        /// <returns>Chebyshev Lowpass Filter node to be added to graph</returns>
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The compilation node receives this source node and the terminal info, with null as
            // its second argument.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ChebyshevLowpassFilterMultipleChannelNode(this, null, terminalInfo);
        }

		/// <summary>
		/// Provides dictionary of terminal alias.
		/// </summary>
		public static IDictionary<string, string> GetTerminalAliases
		{
			get
			{
                // Filled on the first read and kept in the static field, so every later read
                // returns the same dictionary.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Keys are exactly the eight identifiers Init creates, each mapped to its
                    // display name.
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L1"] = "cutoff frequency";
                    _terminalAliases["L3"] = "order";
                    _terminalAliases["T0"] = "reset";
				    _terminalAliases["R0"] = "filtered signal";
                    _terminalAliases["B1"] = "passband ripple";
				    _terminalAliases["L4"] = "error in";
				    _terminalAliases["R4"] = "error out";
                }
                return _terminalAliases;
			}
		}
		/// <summary>
		/// Static and shared by all instances; stays null until GetTerminalAliases is first read.
		/// </summary>
		static IDictionary<string, string> _terminalAliases;
	}
}
