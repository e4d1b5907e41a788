/*
 * Models a single-channel academic-form PID controller call as a source node. The constructor sets
 * the call target, and Create runs Init, which adds twelve scalar or single-typedef terminals and
 * lays the call out. Four inputs are required: L0, L1, L2 and B0. During parsing,
 * AddParsedComponent swaps each saved terminal in for the default with the same identifier.
 * BuildDfirNode passes the node to the compilation node of the same name, and public string
 * constants and GetTerminalAliases both carry the readable terminal names.
 */
using System;
using System.Collections.Generic;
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
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Node that represents the PID Continuous Academic (DBL).gvi polymorphic node
    /// </summary>
    [ExportOverloadInformation("NI:Control:PID:PID:Academic")]
    public sealed class PIDContinuousAcademicSingleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Public constructor.
        /// </summary>
        public PIDContinuousAcademicSingleChannelNode()
        {
            // The target path uses '::' separators; FunctionIdentifier spells the same path with
            // ':' separators.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Control::Controller::PID Continuous Academic (DBL).gvi"));
        }

        #region XmlElementName

        /// <summary>
        /// Gets the serialized XML element name.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                // Pairs ElementName with the VI namespace, matching the parser attribute on
                // Create, so a saved element under this name is parsed back through Create.
                return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }

        /// <summary>
        /// Create runs Init right after the constructor; the constructor alone sets only Target.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static PIDContinuousAcademicSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new PIDContinuousAcademicSingleChannelNode();
            node.Init(elementCreateInfo);
            return node;
        }

        /// <summary>
        /// Finishes initialization for parsed or constructed node
        /// </summary>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            // L0, L1, L2 and B0 are marked Required, while the other eight terminals are Optional.
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Double, "L0", new SMPoint(0.0f, 5.0f)) { Usage = TerminalUsage.Required });
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0.0f, 15.0f)) { Usage = TerminalUsage.Required });
            // L2 takes the PIDGains typedef, a single gain set for the one channel, where the
            // multi-channel variants use arrays.
            AddComponent(new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.PIDGains, "L2", new SMPoint(0.0f, 25.0f)) { Usage = TerminalUsage.Required });
            // Identifier letters follow the edges. L inputs sit at x=0 with y=5, 15, 25 and 35, T
            // inputs at y=0, R outputs at x=50 and B inputs at y=50.
            AddComponent(new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.PIDOutputRange, "L3", new SMPoint(0.0f, 35.0f)) { Usage = TerminalUsage.Optional });
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15.0f, 0.0f)) { Usage = TerminalUsage.Optional });
            AddComponent(new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.PIDManualControl, "T1", new SMPoint(25.0f, 0.0f)) { Usage = TerminalUsage.Optional });
            // The outputs R0 to R2 are Optional, so any of them can be left unwired.
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.Double, "R0", new SMPoint(50.0f, 5.0f)) { Usage = TerminalUsage.Optional });
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.Double, "R1", new SMPoint(50.0f, 15.0f)) { Usage = TerminalUsage.Optional });
            AddComponent(new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.PIDActions, "R2", new SMPoint(50.0f, 25.0f)) { Usage = TerminalUsage.Optional });
            // B0 is a required scalar double. Its placement at x=15 on the bottom edge mirrors T0
            // on the top edge.
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15.0f, 50.0f)) { Usage = TerminalUsage.Required });
            AddComponent(new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.PIDSetpointWeighting, "B1", new SMPoint(25.0f, 50.0f)) { Usage = TerminalUsage.Optional });
            // T2 is added last but placed on the top edge at x=35, next to T0 at 15 and T1 at 25.
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Double, "T2", new SMPoint(35.0f, 0.0f)) { Usage = TerminalUsage.Optional });
            // Layout runs after all twelve terminals exist, with Initialization as the reason.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }
        
        /// <summary>
        /// Adds a component while parsing a node
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            // During the parsing process we need to remove any default terminals that we replace with custom labels
            if (component is NodeTerminal parsedTerminal)
            {
                // By the time parsed terminals arrive, Init has already added its defaults, so any
                // default with the same identifier is removed first. A saved "L0" replaces the
                // default L0, keeping one L0 and the saved terminal's settings. Only the first
                // match is removed, and an identifier with no default match is simply added.
                var existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (existingTerminal != null)
                    RemoveComponent(existingTerminal);
            }
            // Every component, terminal or not, is finally handled by the base implementation.
            base.AddParsedComponent(component);
        }
        #endregion

        #region Dfir Builder
        /// <summary>
        /// Builds DFIR node for the node after the node has been compiled.
        /// </summary>
        /// <param name="terminalInfo">PluginNodeTerminalInfo</param>
        /// <param name="helper">IPluginNodeDfirBuilderHelper</param>
        /// <returns>DFIR node</returns>
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Constructs the compilation-side node of the same name from this node and
            // terminalInfo, with null for the middle argument.
            return new global::NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.PIDContinuousAcademicSingleChannelNode(this, null, terminalInfo);
        }
        #endregion

        /// <summary>
        /// setpoint input
        /// </summary>
        public const string SetpointTerminalName = "setpoint";

        /// <summary>
        /// process variable input
        /// </summary>
        public const string ProcessVariableTerminalName = "process variable";

        /// <summary>
        /// PID gains input
        /// </summary>
        public const string PIDGainsTerminalName = "PID gains";

        /// <summary>
        /// output range input
        /// </summary>
        public const string OutputRangeTerminalName = "output range";

        /// <summary>
        /// reset input
        /// </summary>
        public const string ResetTerminalName = "reset";

        /// <summary>
        /// manual control input
        /// </summary>
        public const string ManualControlTerminalName = "manual control";

        /// <summary>
        /// output output
        /// </summary>
        public const string OutputTerminalName = "output";

        /// <summary>
        /// error output
        /// </summary>
        public const string ErrorTerminalName = "error";

        /// <summary>
        /// actions output
        /// </summary>
        public const string ActionsTerminalName = "actions";

        /// <summary>
        /// dt input
        /// </summary>
        public const string DtTerminalName = "dt";

        /// <summary>
        /// setpoint weighting input
        /// </summary>
        public const string SetpointWeightingTerminalName = "setpoint weighting";

        /// <summary>
        /// feedforward input input
        /// </summary>
        public const string FeedforwardInputTerminalName = "feedforward input";

        /// <summary>
        /// Maps the twelve identifiers from Init to display names. The values equal the public name
        /// constants, such as "PID gains" for L2, but are written as separate literals, so renaming
        /// a constant does not change this map.
        /// </summary>
        public static IDictionary<String, String> GetTerminalAliases
        {
            get
            {
                // The dictionary is created on the first read and returned unchanged afterwards,
                // and the static field shares it across all instances.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = "setpoint";
                    _terminalAliases["L1"] = "process variable";
                    _terminalAliases["L2"] = "PID gains";
                    _terminalAliases["L3"] = "output range";
                    _terminalAliases["T0"] = "reset";
                    _terminalAliases["T1"] = "manual control";
                    _terminalAliases["R0"] = "output";
                    _terminalAliases["R1"] = "error";
                    _terminalAliases["R2"] = "actions";
                    _terminalAliases["B0"] = "dt";
                    _terminalAliases["B1"] = "setpoint weighting";
                    _terminalAliases["T2"] = "feedforward input";
                }
                return _terminalAliases;
            }
        }

        /// <summary>
        /// Shared by XmlElementName and the parser attribute on Create; a change renames the saved
        /// element on both the writing and reading side.
        /// </summary>
        internal const string ElementName = "PIDContinuousAcademicSingleChannel";
        /// <summary>
        /// Null until GetTerminalAliases first runs.
        /// </summary>
        private static IDictionary<String, String> _terminalAliases = null;
        /// <summary>
        /// Uses ':' separators, while the constructor parses the '::' form of the same path into
        /// Target.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Control:Controller:PID Continuous Academic (DBL).gvi");

    }
}
