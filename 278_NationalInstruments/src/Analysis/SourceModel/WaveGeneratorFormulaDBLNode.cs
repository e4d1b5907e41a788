/*
 * Defines a diagram node for the Formula Wave (Scalar DBL) function with nine optional terminals,
 * whose data output is a single double rather than an array. Unlike the array variant it has no
 * samples terminal, so the bottom edge carries only the sample rate. Create builds the node and
 * calls Init to add the default terminals, and terminals parsed from a saved file then replace
 * those defaults by identifier in AddParsedComponent. BuildDfirNode turns the element into its
 * compilation-side counterpart. GetTerminalAliases lazily builds one static map from terminal
 * identifiers to readable names.
 */
using System;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;
using System.Collections.Generic;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Source model node for the "Formula Wave (Scalar DBL)" VI.
    /// </summary>
    [ExportOverloadInformation("")]
    [System.ComponentModel.Composition.PartMetadataAttribute("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class WaveGeneratorFormulaDBLNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Used as the XML local name by XmlElementName and as the key of the parser factory
        /// attribute on Create, so both must stay in step for saved nodes to load.
        /// </summary>
        internal const string ElementName = "WaveGeneratorFormulaDBL";
        /// <summary>
        /// Single-colon form of the path that the constructor parses, with double colons, into
        /// Target.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Generation:Formula Wave (Scalar DBL).gvi");
        /// <summary>
        /// Built on the first read of GetTerminalAliases and then shared by every instance.
        /// </summary>
        static IDictionary<string, string> _terminalAliases = null;
        /// <summary>
        /// Each name is the alias that GetTerminalAliases gives a terminal identifier from Init,
        /// for example "sample rate" for "B0".
        /// </summary>
        public const string AmplitudeTerminalName = "amplitude";
        public const string FrequencyTerminalName = "frequency";
        public const string FormulaTerminalName = "formula";
        public const string ResetTerminalName = "reset";
        public const string OffsetTerminalName = "offset";
        public const string SignalTerminalName = "signal";
        public const string SampleRateTerminalName = "sample rate";
        public const string ErrorInTerminalName = "error in";
        public const string ErrorOutTerminalName = "error out";

        /// <summary>
        /// Creates an instance of the Formula Wave (Scalar DBL) node.
        /// </summary>
        public WaveGeneratorFormulaDBLNode()
        {
            // Runs before Init when a node is created through Create.
            this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Generation::Formula Wave (Scalar DBL).gvi"));
        }

        /// <summary>
        /// Gets the XName of the source model component.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                // The namespace here must equal the one on the factory attribute of Create, or an
                // element saved under this name would not be read back through Create.
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        /// <summary>
        /// Creates an instance of the WaveGeneratorFormulaDBLNode element.
        /// </summary>
        /// <param name="elementCreateInfo">The creation info from which this element will be created.</param>
        /// <returns>A WaveGeneratorFormulaDBLNode element.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static WaveGeneratorFormulaDBLNode Create(IElementCreateInfo elementCreateInfo)
        {
            WaveGeneratorFormulaDBLNode elementToParseTo = new WaveGeneratorFormulaDBLNode();
            // Default terminals come from Init, and saved terminals read afterwards replace them
            // through AddParsedComponent.
            elementToParseTo.Init(elementCreateInfo);
            return elementToParseTo;
        }

        /// <summary>
        /// Initializes a new instance of the WaveGeneratorFormulaDBLNode element.
        /// </summary>
        /// <param name="elementCreateInfo">The creation info from which this element will be created.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base initialization comes first, and the nine terminals are added after it.
            base.Init(elementCreateInfo);
            // Placement follows the identifier: L at x 0, R at x 50, T at y 0, B at y 50. The
            // offset along the edge is 5 plus 10 per index on the sides and 15 plus 10 per index
            // on the top and bottom, so "L4" sits at y 45 and "T1" at x 25.
            var amplitude = new NodeTerminal(Direction.Input, PFTypes.Double, "L0", new SMPoint(0, 5));
            amplitude.Usage = TerminalUsage.Optional;
            this.AddComponent(amplitude);
            var frequency = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0, 15));
            frequency.Usage = TerminalUsage.Optional;
            this.AddComponent(frequency);
            var formula = new NodeTerminal(Direction.Input, PFTypes.String, "L3", new SMPoint(0, 35));
            formula.Usage = TerminalUsage.Optional;
            this.AddComponent(formula);
            var reset = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0));
            reset.Usage = TerminalUsage.Optional;
            this.AddComponent(reset);
            var offset = new NodeTerminal(Direction.Input, PFTypes.Double, "T1", new SMPoint(25, 0));
            offset.Usage = TerminalUsage.Optional;
            this.AddComponent(offset);
            // The data output is a scalar double here, unlike the array and waveform outputs of
            // the sibling nodes.
            var signal = new NodeTerminal(Direction.Output, PFTypes.Double, "R0", new SMPoint(50, 5));
            signal.Usage = TerminalUsage.Optional;
            this.AddComponent(signal);
            // B0 is the only bottom terminal, because this variant adds no B1 samples terminal.
            var sampleRate = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15, 50));
            sampleRate.Usage = TerminalUsage.Optional;
            this.AddComponent(sampleRate);
            var errorIn = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
            errorIn.Usage = TerminalUsage.Optional;
            this.AddComponent(errorIn);
            var errorOut = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
            errorOut.Usage = TerminalUsage.Optional;
            this.AddComponent(errorOut);
            // Layout is called once the full set of nine terminals is present.
            this.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <inheritdoc/>
        protected override void AddParsedComponent(Element component)
        {
            // Anything that is not a node terminal is handed to the base class unchanged.
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // If Init already made a terminal with this identifier, it is removed first, so
                // reading "R0" from a file leaves one R0 rather than two. An identifier Init never
                // made is simply added.
                Terminal terminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (terminal != null)
                {
                    this.RemoveComponent(terminal);
                }
            }
            base.AddParsedComponent(component);
        }

        #region IDfirBuilderNodeProvider Members

        /// <summary>
        /// Builds the Dfir nodes for Formula Wave (Scalar
        /// DBL).
        /// </summary>
        /// <param name="terminalInfo">Pair the FPGA terminal with host terminals. For standard VIs, this information is supplied for you.</param>
        /// <param name="helper">Provides access to the Dfir.</param>
        /// <returns>Dfir node for the source model element on which this method is called.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The compilation-side node receives this element, null and the terminal info; the
            // helper argument goes unused here.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.WaveGeneratorFormulaDBLNode(this, null, terminalInfo);
        }

        #endregion IDfirBuilderNodeProvider Members

        /// <summary>
        /// Gets the Terminal Aliases
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The check and fill run only on the first read, and every later read returns the
                // same shared instance.
                if (WaveGeneratorFormulaDBLNode._terminalAliases == null)
                {
                    // The nine keys mirror Init's identifiers, with no "B1". A repeated key would
                    // make Dictionary.Add throw.
                    WaveGeneratorFormulaDBLNode._terminalAliases = new Dictionary<string, string>();
                    WaveGeneratorFormulaDBLNode._terminalAliases.Add("L0", WaveGeneratorFormulaDBLNode.AmplitudeTerminalName);
                    WaveGeneratorFormulaDBLNode._terminalAliases.Add("L1", WaveGeneratorFormulaDBLNode.FrequencyTerminalName);
                    WaveGeneratorFormulaDBLNode._terminalAliases.Add("L3", WaveGeneratorFormulaDBLNode.FormulaTerminalName);
                    WaveGeneratorFormulaDBLNode._terminalAliases.Add("T0", WaveGeneratorFormulaDBLNode.ResetTerminalName);
                    WaveGeneratorFormulaDBLNode._terminalAliases.Add("T1", WaveGeneratorFormulaDBLNode.OffsetTerminalName);
                    WaveGeneratorFormulaDBLNode._terminalAliases.Add("R0", WaveGeneratorFormulaDBLNode.SignalTerminalName);
                    WaveGeneratorFormulaDBLNode._terminalAliases.Add("B0", WaveGeneratorFormulaDBLNode.SampleRateTerminalName);
                    WaveGeneratorFormulaDBLNode._terminalAliases.Add("L4", WaveGeneratorFormulaDBLNode.ErrorInTerminalName);
                    WaveGeneratorFormulaDBLNode._terminalAliases.Add("R4", WaveGeneratorFormulaDBLNode.ErrorOutTerminalName);
                }
                return WaveGeneratorFormulaDBLNode._terminalAliases;
            }
        }
    }
}
