/*
 * Describes a multi-channel pulse measurement node to the source model and maps it to a
 * compilation node. Create builds the node with the constructor, which only sets Target, and then
 * calls Init to add eleven terminals and lay them out. During parsing, AddParsedComponent removes
 * any terminal with the same identifier before the base adds the parsed one. GetTerminalAliases
 * builds a table from identifiers to readable names once and keeps it. The single-channel pulse
 * node uses the same identifiers and positions, but here the input is an array of waveforms and
 * the measurement outputs are arrays.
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
    /// The single-channel pulse node carries this same overload string, so the two classes are
    /// registered under one overload name.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Pulse Measurements")]
    public sealed class PulseMeasurementsMultipleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Shared by XmlElementName and the factory attribute on Create, so changing it changes the
        /// written element name and the parsed one together.
        /// </summary>
        internal const string ElementName = "PulseMeasurementsMultipleChannel";
        internal static readonly string FunctionIdentifier = "NI:Analysis:Measurement:Pulse Measurements N chan.gvi".NotLocalized();
        /// <summary>
        /// Filled on the first read of GetTerminalAliases and reused afterwards.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        /// <summary>
        /// Class constructor
        /// </summary>
        public PulseMeasurementsMultipleChannelNode()
        {
            // Parsed with "::" separators, unlike FunctionIdentifier, which names the same path
            // with single colons.
            Target = QualifiedName.Parse("NI::Analysis::Measurement::Pulse Measurements N chan.gvi".NotLocalized());
        }

        /// <summary>
        /// Gets the element name used when constructing nodes of this type.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// Instantiates a <see cref="PulseMeasurementsMultipleChannelNode"/>.
        /// </summary>
        /// <param name="elementCreateInfo">The well-formed XML Element for deserialization</param>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static PulseMeasurementsMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            var pulseMeasurementsMultipleChannelNode = new PulseMeasurementsMultipleChannelNode();
            pulseMeasurementsMultipleChannelNode.Init(elementCreateInfo);
            return pulseMeasurementsMultipleChannelNode;
        }

        /// <inheritdoc/>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // The base initialisation must run first, before any terminal is added.
            base.Init(elementCreateInfo);

            // Signal takes a one-dimensional array of waveforms and is the only required terminal.
            var signalTerminal = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveformArray1D, "L0", new SMPoint(0, 5))
            {
                Usage = TerminalUsage.Required,
            };
            AddComponent(signalTerminal);

            // Inputs go down the left edge at x = 0 in steps of ten from y = 5, and outputs go
            // down the right edge at x = 50.
            var polarityTerminal = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.PulsePolarity, "L1", new SMPoint(0, 15))
            {
                Usage = TerminalUsage.Optional,
            };
            AddComponent(polarityTerminal);

            var pulseNumberTerminal = new NodeTerminal(Direction.Input, PFTypes.Int32, "L2", new SMPoint(0, 25))
            {
                Usage = TerminalUsage.Optional,
            };
            AddComponent(pulseNumberTerminal);

            var refLevelsSettingsTerminal = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ReferenceLevelsSettings, "L3", new SMPoint(0, 35))
            {
                Usage = TerminalUsage.Optional,
            };
            AddComponent(refLevelsSettingsTerminal);

            // Period, pulse duration and duty cycle each give a one-dimensional double array here,
            // where the single-channel node gives a single Double.
            var periodTerminal = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R0", new SMPoint(50, 5))
            {
                Usage = TerminalUsage.Optional,
            };
            AddComponent(periodTerminal);

            var pulseDurationTerminal = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R1", new SMPoint(50, 15))
            {
                Usage = TerminalUsage.Optional,
            };
            AddComponent(pulseDurationTerminal);

            var dutyCycleTerminal = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R2", new SMPoint(50, 25))
            {
                Usage = TerminalUsage.Optional,
            };
            AddComponent(dutyCycleTerminal);

            // This is the only bottom-edge input, at (25, 50). It sits beside the measurement info
            // output at (35, 50).
            var stateLevelsSettingsTerminal = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.StateLevelsSettings, "B1", new SMPoint(25, 50))
            {
                Usage = TerminalUsage.Optional,
            };
            AddComponent(stateLevelsSettingsTerminal);

            var errorInTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45))
            {
                Usage = TerminalUsage.Optional,
            };
            AddComponent(errorInTerminal);

            var errorOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45))
            {
                Usage = TerminalUsage.Optional,
            };
            AddComponent(errorOutTerminal);

            // The measurement info output is an array of the info type that the single-channel
            // node returns as a single value.
            var measInfoTerminal = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ArrayOfPulseMeasurementInfo, "B2", new SMPoint(35, 50))
            {
                Usage = TerminalUsage.Optional,
            };
            AddComponent(measInfoTerminal);

            // Layout is run once, after all the terminals are in place.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <inheritdoc/>
        protected override void AddParsedComponent(Element component)
        {
            // A component that is not a NodeTerminal leaves parsedTerminal null and skips the
            // removal.
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Matching is only by TerminalIdentifier, so a parsed terminal replaces the first
                // existing one with that identifier and no duplicate is kept.
                Terminal oldTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (oldTerminal != null)
                {
                    RemoveComponent(oldTerminal);
                }
            }
            // The base method always gets the component, whether or not a terminal was removed.
            base.AddParsedComponent(component);
        }

        #region Dfir Builder Node Provider
		/// <inheritdoc/>
        public Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Creates the compilation node with the same class name from the Compilation
            // namespace. The second argument is null and the helper is not passed on.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.PulseMeasurementsMultipleChannelNode(this, null, terminalInfo);
        }
        #endregion

        /// <inheritdoc />
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Built only once. The table has one entry for each of the eleven identifiers used
                // in Init.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // These names are written as literals here, while the single-channel node
                    // keeps the same names in constants.
                    _terminalAliases["L0"] =  "signal";
                    _terminalAliases["L1"] = "polarity";
                    _terminalAliases["L2"] = "pulse number";
                    _terminalAliases["L3"] = "reference levels settings";
                    _terminalAliases["R0"] = "period";
                    _terminalAliases["R1"] = "pulse duration";
                    _terminalAliases["R2"] = "duty cycle";
                    _terminalAliases["B1"] = "state levels settings";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["R4"] = "error out";
                    _terminalAliases["B2"] = "measurement info";
                }
                return _terminalAliases;
            }
        }
    }
}
