/*
 * Describes a single-channel pulse measurement node to the source model and maps it to a
 * compilation node. The constructor only sets Target, so Create must also call Init, which adds
 * eleven terminals and lays them out once. When a saved node is parsed, AddParsedComponent drops
 * any terminal that already has the parsed terminal's identifier, so only one terminal is kept for
 * each identifier. Public name constants feed the alias table that GetTerminalAliases builds once
 * and then returns to every caller. BuildDfirNode gives the compiler its counterpart node.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;
using Terminal = NationalInstruments.SourceModel.Terminal;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// This is the same overload string as the multi-channel pulse node, so both classes share one
    /// overload name.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Pulse Measurements")]
    public sealed class PulseMeasurementsSingleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Read by XmlElementName and by the factory attribute on Create, so both always use the
        /// same element name.
        /// </summary>
        internal const string ElementName = "PulseMeasurementsSingleChannel";
        internal static readonly string FunctionIdentifier = "NI:Analysis:Measurement:Pulse Measurements 1 chan.gvi".NotLocalized();
        /// <summary>
        /// Created on the first read of GetTerminalAliases and kept for all later reads.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        #region Terminal Names
        /// <summary>
        /// GetTerminalAliases reads these constants, so editing one changes the alias returned for
        /// its identifier.
        /// </summary>
        public const string SignalTerminalName = "signal";
        public const string PolarityTerminalName = "polarity";
        public const string PulseNumberTerminalName = "pulse number";
        public const string ReferenceLevelsSettingsTerminalName = "reference levels settings";
        public const string PeriodTerminalName = "period";
        public const string PulseDurationTerminalName = "pulse duration";
        public const string DutyCycleTerminalName = "duty cycle";
        public const string StateLevelsSettingsTerminalName = "state levels settings";
        public const string ErrorInTerminalName = "error in";
        public const string ErrorOutTerminalName = "error out";
        public const string MeasurementInfoTerminalName = "measurement info";
        #endregion

        /// <summary>
        /// Class constructor
        /// </summary>
        public PulseMeasurementsSingleChannelNode()
        {
            // Uses "::" separators for QualifiedName.Parse, while FunctionIdentifier spells the
            // same path with single colons.
            Target = QualifiedName.Parse("NI::Analysis::Measurement::Pulse Measurements 1 chan.gvi".NotLocalized());
        }

        /// <summary>
        /// Gets the element name used when constructing nodes of this type.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// Instantiates a <see cref="PulseMeasurementsSingleChannelNode"/>.
        /// </summary>
        /// <param name="elementCreateInfo">The well-formed XML Element for deserialization</param>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static PulseMeasurementsSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            var pulseMeasurementsSingleChannelNode = new PulseMeasurementsSingleChannelNode();
            pulseMeasurementsSingleChannelNode.Init(elementCreateInfo);
            return pulseMeasurementsSingleChannelNode;
        }

        /// <inheritdoc/>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base setup runs before the terminals are added.
            base.Init(elementCreateInfo);

            // Signal takes a single waveform, not an array, and is the only terminal marked
            // Required.
            var signalTerminal = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "L0", new SMPoint(0, 5))
            {
                Usage  = TerminalUsage.Required,
            };
            AddComponent(signalTerminal);

            // Left-edge inputs sit at x = 0 and step down ten units from y = 5. L1, L2 and L3 fall
            // at y = 15, 25 and 35, and error in at y = 45.
            var polarityTerminal = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.PulsePolarity, "L1", new SMPoint(0, 15))
            {
                Usage  = TerminalUsage.Optional,
            };
            AddComponent(polarityTerminal);

            var pulseNumberTerminal = new NodeTerminal(Direction.Input, PFTypes.Int32, "L2", new SMPoint(0, 25))
            {
                Usage  = TerminalUsage.Optional,
            };
            AddComponent(pulseNumberTerminal);

            var refLevelsSettingsTerminal = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ReferenceLevelsSettings, "L3", new SMPoint(0, 35))
            {
                Usage  = TerminalUsage.Optional,
            };
            AddComponent(refLevelsSettingsTerminal);

            // Period, pulse duration and duty cycle are single Double values that match the single
            // waveform input.
            var periodTerminal = new NodeTerminal(Direction.Output, PFTypes.Double, "R0", new SMPoint(50, 5))
            {
                Usage  = TerminalUsage.Optional,
            };
            AddComponent(periodTerminal);

            var pulseDurationTerminal = new NodeTerminal(Direction.Output, PFTypes.Double, "R1", new SMPoint(50, 15))
            {
                Usage  = TerminalUsage.Optional,
            };
            AddComponent(pulseDurationTerminal);

            var dutyCycleTerminal = new NodeTerminal(Direction.Output, PFTypes.Double, "R2", new SMPoint(50, 25))
            {
                Usage  = TerminalUsage.Optional,
            };
            AddComponent(dutyCycleTerminal);

            // This input sits on the bottom edge at (25, 50), next to the measurement info output
            // at (35, 50).
            var stateLevelsSettingsTerminal = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.StateLevelsSettings, "B1", new SMPoint(25, 50))
            {
                Usage  = TerminalUsage.Optional,
            };
            AddComponent(stateLevelsSettingsTerminal);

            // Error in and error out share y = 45, on opposite edges.
            var errorInTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45))
            {
                Usage  = TerminalUsage.Optional,
            };
            AddComponent(errorInTerminal);

            var errorOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45))
            {
                Usage  = TerminalUsage.Optional,
            };
            AddComponent(errorOutTerminal);

            // Here the measurement info output is a single PulseMeasurementInfo, where the
            // multi-channel node returns an array of them.
            var measInfoTerminal = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.PulseMeasurementInfo, "B2", new SMPoint(35,50))
            {
                Usage = TerminalUsage.Optional,
            };
            AddComponent(measInfoTerminal);

            // Runs once, after every terminal has been added, so a terminal added later is not
            // part of the initial layout.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <inheritdoc/>
        protected override void AddParsedComponent(Element component)
        {
            // For anything that is not a NodeTerminal this gives null, and the component goes
            // straight to the base method.
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Terminals are found only by TerminalIdentifier. Removing the first match keeps
                // one terminal per identifier after the parsed terminal is added.
                Terminal oldTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (oldTerminal != null)
                {
                    RemoveComponent(oldTerminal);
                }
            }
            // The base method always runs, whether or not an existing terminal was removed.
            base.AddParsedComponent(component);
        }

        #region Dfir Builder Node Provider
		/// <inheritdoc/>
        public Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Returns a new compilation node of the same class name from the Compilation
            // namespace. It is built from this source node and the terminal info, with null as its
            // second argument.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.PulseMeasurementsSingleChannelNode(this, null, terminalInfo);
        }
        #endregion

        /// <inheritdoc />
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Filled only when still null, with one entry for each of the eleven identifiers
                // that Init creates.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = SignalTerminalName;
                    _terminalAliases["L1"] = PolarityTerminalName;
                    _terminalAliases["L2"] = PulseNumberTerminalName;
                    _terminalAliases["L3"] = ReferenceLevelsSettingsTerminalName;
                    _terminalAliases["R0"] = PeriodTerminalName;
                    _terminalAliases["R1"] = PulseDurationTerminalName;
                    _terminalAliases["R2"] = DutyCycleTerminalName;
                    _terminalAliases["B1"] = StateLevelsSettingsTerminalName;
                    _terminalAliases["L4"] = ErrorInTerminalName;
                    _terminalAliases["R4"] = ErrorOutTerminalName;
                    _terminalAliases["B2"] = MeasurementInfoTerminalName;
                }
                return _terminalAliases;
            }
        }
    }
}
