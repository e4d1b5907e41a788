/*
 * Defines a diagram node for the Formula Wave (1D DBL) function: it fixes the node's target name,
 * its XML element name and ten optional terminals, and its one data output is a one-dimensional
 * array of doubles. Loading goes through Create, which runs the constructor and then Init to add
 * the default terminals. Terminals read later from the saved file pass through AddParsedComponent,
 * which drops the default terminal with the same identifier before the parsed one is added. At
 * compile time BuildDfirNode hands the node to a compilation-side node of the same class name.
 * GetTerminalAliases builds, on first use, one shared map from the identifiers used in Init to the
 * readable names held in the constants.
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
    /// Source model node for the "Formula Wave (1D DBL)" VI.
    /// </summary>
    [ExportOverloadInformation("")]
    [System.ComponentModel.Composition.PartMetadataAttribute("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class WaveGeneratorFormulaArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Local name of the XML element. It is both the factory key on Create and the name
        /// returned by XmlElementName, so changing it here changes which saved elements map to this
        /// node.
        /// </summary>
        internal const string ElementName = "WaveGeneratorFormulaArray";
        /// <summary>
        /// Same function path as the Target set in the constructor, but written with single colons
        /// where the constructor parses a double-colon form.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Generation:Formula Wave (1D DBL).gvi");
        /// <summary>
        /// Stays null until GetTerminalAliases is first read. Because it is static, one map serves
        /// every instance of this node.
        /// </summary>
        static IDictionary<string, string> _terminalAliases = null;
        /// <summary>
        /// Readable terminal names. GetTerminalAliases pairs each one with the identifier Init
        /// gives its terminal, for example "L0" with "amplitude".
        /// </summary>
        public const string AmplitudeTerminalName = "amplitude";
        public const string FrequencyTerminalName = "frequency";
        public const string FormulaTerminalName = "formula";
        public const string ResetTerminalName = "reset";
        public const string OffsetTerminalName = "offset";
        public const string SignalTerminalName = "signal";
        public const string SampleRateTerminalName = "sample rate";
        public const string SamplesTerminalName = "samples";
        public const string ErrorInTerminalName = "error in";
        public const string ErrorOutTerminalName = "error out";

        /// <summary>
        /// Creates an instance of the Formula Wave (1D DBL) node.
        /// </summary>
        public WaveGeneratorFormulaArrayNode()
        {
            // Set in the constructor so the target already exists when Create goes on to call
            // Init.
            this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Generation::Formula Wave (1D DBL).gvi"));
        }

        /// <summary>
        /// Gets the XName of the source model component.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                // Must pair ElementName with the same namespace string that the
                // XmlParserFactoryMethod attribute on Create uses, so an element written under
                // this name is read back through Create.
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        /// <summary>
        /// Creates an instance of the WaveGeneratorFormulaArrayNode element.
        /// </summary>
        /// <param name="elementCreateInfo">The creation info from which this element will be created.</param>
        /// <returns>A WaveGeneratorFormulaArrayNode element.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static WaveGeneratorFormulaArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            WaveGeneratorFormulaArrayNode elementToParseTo = new WaveGeneratorFormulaArrayNode();
            // Init adds the default terminals, and any terminals read afterwards from the file
            // replace them one at a time in AddParsedComponent.
            elementToParseTo.Init(elementCreateInfo);
            return elementToParseTo;
        }

        /// <summary>
        /// Initializes a new instance of the WaveGeneratorFormulaArrayNode element.
        /// </summary>
        /// <param name="elementCreateInfo">The creation info from which this element will be created.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // The base initialization runs before any terminal is added.
            base.Init(elementCreateInfo);
            // The letter in an identifier names the edge: L sits at x 0, R at x 50, T at y 0 and B
            // at y 50. The other coordinate is 5 plus 10 per index on the left and right edges and
            // 15 plus 10 per index on the top and bottom, so "L3" lands at y 35 and "B1" at x 25.
            // Identifier L2 is not used, which leaves y 25 on the left edge empty.
            var amplitude = new NodeTerminal(Direction.Input, PFTypes.Double, "L0", new SMPoint(0, 5));
            // Every terminal on this node is marked Optional, so none of them has to be wired.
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
            // The only output that carries data, typed as a one-dimensional array of doubles.
            var signal = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R0", new SMPoint(50, 5));
            signal.Usage = TerminalUsage.Optional;
            this.AddComponent(signal);
            var sampleRate = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15, 50));
            sampleRate.Usage = TerminalUsage.Optional;
            this.AddComponent(sampleRate);
            var samples = new NodeTerminal(Direction.Input, PFTypes.Int32, "B1", new SMPoint(25, 50));
            samples.Usage = TerminalUsage.Optional;
            this.AddComponent(samples);
            var errorIn = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
            errorIn.Usage = TerminalUsage.Optional;
            this.AddComponent(errorIn);
            var errorOut = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
            errorOut.Usage = TerminalUsage.Optional;
            this.AddComponent(errorOut);
            // Layout runs only after all ten terminals are added, so it covers the full set.
            this.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <inheritdoc/>
        protected override void AddParsedComponent(Element component)
        {
            // Components that are not node terminals skip the lookup and go straight to the base
            // class.
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // A saved terminal whose identifier Init already used, such as "L0", removes the
                // default one first, so the node never holds two terminals with one identifier. A
                // saved terminal with a new identifier is simply added.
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
        /// Builds the Dfir nodes for Formula Wave (1D
        /// DBL).
        /// </summary>
        /// <param name="terminalInfo">Pair the FPGA terminal with host terminals. For standard VIs, this information is supplied for you.</param>
        /// <param name="helper">Provides access to the Dfir.</param>
        /// <returns>Dfir node for the source model element on which this method is called.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Passes this element, null and the terminal info to the compilation-side node; the
            // helper is not forwarded.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.WaveGeneratorFormulaArrayNode(this, null, terminalInfo);
        }

        #endregion IDfirBuilderNodeProvider Members

        /// <summary>
        /// Gets the Terminal Aliases
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The map is filled on the first read, and the same instance is returned on every
                // later read, so all callers share it.
                if (WaveGeneratorFormulaArrayNode._terminalAliases == null)
                {
                    // Keys must match the identifiers given in Init. Dictionary.Add throws if the
                    // same key is added twice.
                    WaveGeneratorFormulaArrayNode._terminalAliases = new Dictionary<string, string>();
                    WaveGeneratorFormulaArrayNode._terminalAliases.Add("L0", WaveGeneratorFormulaArrayNode.AmplitudeTerminalName);
                    WaveGeneratorFormulaArrayNode._terminalAliases.Add("L1", WaveGeneratorFormulaArrayNode.FrequencyTerminalName);
                    WaveGeneratorFormulaArrayNode._terminalAliases.Add("L3", WaveGeneratorFormulaArrayNode.FormulaTerminalName);
                    WaveGeneratorFormulaArrayNode._terminalAliases.Add("T0", WaveGeneratorFormulaArrayNode.ResetTerminalName);
                    WaveGeneratorFormulaArrayNode._terminalAliases.Add("T1", WaveGeneratorFormulaArrayNode.OffsetTerminalName);
                    WaveGeneratorFormulaArrayNode._terminalAliases.Add("R0", WaveGeneratorFormulaArrayNode.SignalTerminalName);
                    WaveGeneratorFormulaArrayNode._terminalAliases.Add("B0", WaveGeneratorFormulaArrayNode.SampleRateTerminalName);
                    WaveGeneratorFormulaArrayNode._terminalAliases.Add("B1", WaveGeneratorFormulaArrayNode.SamplesTerminalName);
                    WaveGeneratorFormulaArrayNode._terminalAliases.Add("L4", WaveGeneratorFormulaArrayNode.ErrorInTerminalName);
                    WaveGeneratorFormulaArrayNode._terminalAliases.Add("R4", WaveGeneratorFormulaArrayNode.ErrorOutTerminalName);
                }
                return WaveGeneratorFormulaArrayNode._terminalAliases;
            }
        }
    }
}
