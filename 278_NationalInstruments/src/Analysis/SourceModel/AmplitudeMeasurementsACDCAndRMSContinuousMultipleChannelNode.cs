/*
 * Models a diagram node that takes a one-dimensional array of analog waveforms and has three
 * waveform-array outputs, registered under this class's XML element name. Both the default
 * constructor and the XML factory Create set Target; only Create then calls Init. Init adds eleven
 * terminals at fixed points and lays out the node. During parsing, AddParsedComponent lets a
 * terminal read from the saved element replace the one Init made with the same identifier.
 * BuildDfirNode hands this node to a compilation node. GetTerminalAliases maps each terminal
 * identifier to a readable name in a static dictionary built on first use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;

using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// SourceModel class for the Amplitude Measurements AC DC and RMS Continuous,Multiple
    /// Channel.gvi node in the Analysis palette.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Amplitude Measurements AC DC and RMS Continuous")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed partial class AmplitudeMeasurementsACDCAndRMSContinuousMultipleChannelNode
        : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Colon-separated identifier of the function; the constructor builds Target from the
        /// double-colon form of the same path.
        /// </summary>
        internal static readonly String FunctionIdentifier =
            LocalizationHelpers.NotLocalized("NI:Analysis:Measurement:AC DC and RMS (continuous)(Wfms).gvi");
        /// <summary>
        /// Local XML name shared by XmlElementName and the factory attribute on Create, so changing
        /// it changes which saved elements are read back through Create.
        /// </summary>
        internal const String ElementName = "AmplitudeMeasurementsACDCAndRMSContinuousMultipleChannel";

        /// <summary>
        /// Returns the ElementName of the element associated with this type.
        /// </summary>
        public override System.Xml.Linq.XName XmlElementName
        {
            // Pairs ElementName with the same namespace string that the factory attribute uses, so
            // written and parsed elements match.
            get { return System.Xml.Linq.XName.Get(ElementName, "http://www.instrumentvendor.example/LabVIEW.VI"); }
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public AmplitudeMeasurementsACDCAndRMSContinuousMultipleChannelNode()
            : base()
        {
            // Target is set here rather than in Init, so a node built without Create still has it.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Measurement::AC DC and RMS (continuous)(Wfms).gvi"));
        }

        /// <summary>
        /// The attribute ties Create to elements with this name and namespace; Create constructs
        /// the node, runs Init with the given info and returns it.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.instrumentvendor.example/LabVIEW.VI")]
        public static AmplitudeMeasurementsACDCAndRMSContinuousMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            var amplitudeMeasurementsACDCAndRMSContinuousMultipleChannelNode =
                new AmplitudeMeasurementsACDCAndRMSContinuousMultipleChannelNode();
            amplitudeMeasurementsACDCAndRMSContinuousMultipleChannelNode.Init(elementCreateInfo);

            return amplitudeMeasurementsACDCAndRMSContinuousMultipleChannelNode;
        }

        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base initialization runs before any terminal is added.
            base.Init(elementCreateInfo);

            //left terminals: source-order, type, identifier, position
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveformArray1D, "L0", new SMPoint(0, 5))
            {
                Usage = TerminalUsage.Required
            });
            // Only L0 is Required; every other terminal is Optional. Left-edge inputs step down by
            // 10 units: 5, 15, 25, 35, then error in at 45.
            AddComponent(new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.AveragingType, "L1", new SMPoint(0, 15))
            {
                Usage = TerminalUsage.Optional
            });
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint(0, 25))
            {
                Usage = TerminalUsage.Optional
            });
            AddComponent( new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.AveragingControl, "L3", new SMPoint(0,35))
            {
                Usage = TerminalUsage.Optional
            });

            //top terminals: source-order, type, identifier, position
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0)) { Usage = TerminalUsage.Optional });

            //right terminals: source-order, type, identifier, position
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveformArray1D, "R0", new SMPoint(50, 5)) { Usage = TerminalUsage.Optional });
            // Outputs on the right edge at x 50 line up with the left rows 5, 15 and 25; error out
            // takes row 45 to sit opposite error in.
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveformArray1D, "R1", new SMPoint(50, 15)) { Usage = TerminalUsage.Optional });
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveformArray1D, "R2", new SMPoint(50, 25)) { Usage = TerminalUsage.Optional });

            //error and data ready terminals: source-order, type, identifier, position
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45)) { Usage = TerminalUsage.Optional });
            // T2 is an output on the top edge at x 35, beside the T0 input at x 15.
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.Boolean, "T2", new SMPoint(35, 0)) { Usage = TerminalUsage.Optional });
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45)) { Usage = TerminalUsage.Optional });

            // Runs after every terminal is added, so the layout covers the full set.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        protected override void AddParsedComponent(Element component)
        {
            // A component that is not a NodeTerminal yields null here and goes straight to the
            // base class.
            var nodeTerminal = component as NodeTerminal;
            if (nodeTerminal != null)
            {
                // Matching is by TerminalIdentifier: a parsed L2, for example, removes the L2 that
                // Init added, and the base call below then adds the parsed one instead of a second
                // L2.
                var existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == nodeTerminal.TerminalIdentifier);
                if (existingTerminal != null)
                {
                    RemoveComponent(existingTerminal);
                }
            }

            // Every component reaches the base class, whether or not a terminal was replaced.
            base.AddParsedComponent(component);
        }
    }

    public sealed partial class AmplitudeMeasurementsACDCAndRMSContinuousMultipleChannelNode // IDfirBuilderNodeProvider
    {
        public NationalInstruments.Dfir.Node BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Passes this node, null and the terminal info; the helper argument is not used.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.AmplitudeMeasurementsACDCAndRMSContinuousMultipleChannelNode(this, null, terminalInfo);
        }
    }


    public sealed partial class AmplitudeMeasurementsACDCAndRMSContinuousMultipleChannelNode // Helper properties
    {
        /// <summary>
        /// TerminalNames/Aliases
        /// </summary>
        public static System.Collections.Generic.IDictionary<String, String> GetTerminalAliases
        {
            get
            {
                // Filled on first access and returned as the same instance on later calls.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new System.Collections.Generic.Dictionary<String, String>();

                    // Keys are the eleven identifiers Init creates, one entry each.
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L1"] = "averaging type";
                    _terminalAliases["L2"] = "averaging time";
                    _terminalAliases["L3"] = "averaging control";
                    _terminalAliases["T0"] = "reset";
                    _terminalAliases["R0"] = "AC value";
                    _terminalAliases["R1"] = "DC value";
                    _terminalAliases["R2"] = "RMS value";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["T2"] = "data ready";
                    _terminalAliases["R4"] = "error out";
                }

                return _terminalAliases;
            }
        }

        /// <summary>
        /// Null until GetTerminalAliases first runs.
        /// </summary>
        private static System.Collections.Generic.IDictionary<String, String> _terminalAliases;
    }
}
