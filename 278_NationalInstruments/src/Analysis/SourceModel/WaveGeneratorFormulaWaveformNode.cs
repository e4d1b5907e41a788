/*
 * Defines a diagram node for the Formula Wave (Waveform) function with eleven optional terminals,
 * whose data output is an analog waveform of doubles. It is the only one of the three variants
 * with a timestamp input, t0, placed on the bottom edge after the samples terminal. Create runs
 * the constructor and then Init for the default terminals, after which terminals read from a saved
 * file replace the defaults by identifier in AddParsedComponent. BuildDfirNode maps the element to
 * its compilation-side node. GetTerminalAliases fills one static map from identifiers to readable
 * names on first use and returns it afterwards.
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
    /// Source model node for the "Formula Wave (Waveform)" VI.
    /// </summary>
    [ExportOverloadInformation("")]
    [System.ComponentModel.Composition.PartMetadataAttribute("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class WaveGeneratorFormulaWaveformNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Shared by XmlElementName and the parser factory attribute on Create; renaming it changes
        /// which saved XML elements become this node.
        /// </summary>
        internal const string ElementName = "WaveGeneratorFormulaWaveform";
        /// <summary>
        /// The same function path that the constructor parses into Target, but written with single
        /// colons instead of double.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Generation:Formula Wave (Waveform).gvi");
        /// <summary>
        /// Null until GetTerminalAliases is first read, and after that one map shared across all
        /// instances.
        /// </summary>
        static IDictionary<string, string> _terminalAliases = null;
        /// <summary>
        /// GetTerminalAliases pairs these readable names with Init's identifiers, for example
        /// "amplitude" with "L0".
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
        /// The name for the timestamp input "B2", which only this variant has.
        /// </summary>
        public const string T0TerminalName = "t0";

        /// <summary>
        /// Creates an instance of the Formula Wave (Waveform) node.
        /// </summary>
        public WaveGeneratorFormulaWaveformNode()
        {
            // The target is set before Create reaches Init.
            this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Generation::Formula Wave (Waveform).gvi"));
        }

        /// <summary>
        /// Gets the XName of the source model component.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                // Uses the same namespace as the factory attribute on Create, so an element saved
                // under this name is parsed by Create.
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        /// <summary>
        /// Creates an instance of the WaveGeneratorFormulaWaveformNode element.
        /// </summary>
        /// <param name="elementCreateInfo">The creation info from which this element will be created.</param>
        /// <returns>A WaveGeneratorFormulaWaveformNode element.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static WaveGeneratorFormulaWaveformNode Create(IElementCreateInfo elementCreateInfo)
        {
            WaveGeneratorFormulaWaveformNode elementToParseTo = new WaveGeneratorFormulaWaveformNode();
            // Adds the eleven default terminals, which parsed terminals later replace by
            // identifier.
            elementToParseTo.Init(elementCreateInfo);
            return elementToParseTo;
        }

        /// <summary>
        /// Initializes a new instance of the WaveGeneratorFormulaWaveformNode element.
        /// </summary>
        /// <param name="elementCreateInfo">The creation info from which this element will be created.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // The base setup runs before the terminals are added.
            base.Init(elementCreateInfo);
            // The edge comes from the identifier's letter: L at x 0, R at x 50, T at y 0, B at y
            // 50. The offset along the edge is 5 plus 10 per index on the sides and 15 plus 10 per
            // index on the top and bottom, so "L1" is at y 15 and "B2" at x 35.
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
            // The output is an analog waveform of doubles rather than a bare array or scalar.
            var signal = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "R0", new SMPoint(50, 5));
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
            // Added last, at the third bottom slot: x 35 follows the sample rate at 15 and the
            // samples terminal at 25.
            var t0 = new NodeTerminal(Direction.Input, PFTypes.Timestamp, "B2", new SMPoint(35, 50));
            t0.Usage = TerminalUsage.Optional;
            this.AddComponent(t0);
            // Layout waits until all eleven terminals, including t0, are in place.
            this.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <inheritdoc/>
        protected override void AddParsedComponent(Element component)
        {
            // Non-terminal components bypass the duplicate check.
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // A parsed terminal that matches an identifier from Init, for example "B2", evicts
                // the default one before being added, so each identifier appears once. An
                // identifier Init never made is simply added.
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
        /// Builds the Dfir nodes for Formula Wave (Waveform).
        /// </summary>
        /// <param name="terminalInfo">Pair the FPGA terminal with host terminals. For standard VIs, this information is supplied for you.</param>
        /// <param name="helper">Provides access to the Dfir.</param>
        /// <returns>Dfir node for the source model element on which this method is called.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // This element, null and the terminal info go to the compilation-side node of the same
            // name; the helper is not passed along.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.WaveGeneratorFormulaWaveformNode(this, null, terminalInfo);
        }

        #endregion IDfirBuilderNodeProvider Members

        /// <summary>
        /// Gets the Terminal Aliases
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Filled once, and every later read returns the same instance.
                if (WaveGeneratorFormulaWaveformNode._terminalAliases == null)
                {
                    WaveGeneratorFormulaWaveformNode._terminalAliases = new Dictionary<string, string>();
                    WaveGeneratorFormulaWaveformNode._terminalAliases.Add("L0", WaveGeneratorFormulaWaveformNode.AmplitudeTerminalName);
                    WaveGeneratorFormulaWaveformNode._terminalAliases.Add("L1", WaveGeneratorFormulaWaveformNode.FrequencyTerminalName);
                    WaveGeneratorFormulaWaveformNode._terminalAliases.Add("L3", WaveGeneratorFormulaWaveformNode.FormulaTerminalName);
                    WaveGeneratorFormulaWaveformNode._terminalAliases.Add("T0", WaveGeneratorFormulaWaveformNode.ResetTerminalName);
                    WaveGeneratorFormulaWaveformNode._terminalAliases.Add("T1", WaveGeneratorFormulaWaveformNode.OffsetTerminalName);
                    WaveGeneratorFormulaWaveformNode._terminalAliases.Add("R0", WaveGeneratorFormulaWaveformNode.SignalTerminalName);
                    WaveGeneratorFormulaWaveformNode._terminalAliases.Add("B0", WaveGeneratorFormulaWaveformNode.SampleRateTerminalName);
                    WaveGeneratorFormulaWaveformNode._terminalAliases.Add("B1", WaveGeneratorFormulaWaveformNode.SamplesTerminalName);
                    WaveGeneratorFormulaWaveformNode._terminalAliases.Add("L4", WaveGeneratorFormulaWaveformNode.ErrorInTerminalName);
                    WaveGeneratorFormulaWaveformNode._terminalAliases.Add("R4", WaveGeneratorFormulaWaveformNode.ErrorOutTerminalName);
                    // The eleventh key, matching the t0 terminal added last in Init. Adding a key
                    // that is already present would make Dictionary.Add throw.
                    WaveGeneratorFormulaWaveformNode._terminalAliases.Add("B2", WaveGeneratorFormulaWaveformNode.T0TerminalName);
                }
                return WaveGeneratorFormulaWaveformNode._terminalAliases;
            }
        }
    }
}
