/*
 * Describes one graph node for a continuous PI controller that works on single scalar values, with
 * its gains in one PIGains typedef, and hands it to the compiler. Create builds the node and calls
 * Init, which adds twelve terminals with fixed identifiers, types and positions and then lays the
 * node out. When a saved node is read, AddParsedComponent swaps each default terminal for the
 * parsed one with the same identifier. Public constants name every terminal; GetTerminalAliases
 * maps identifiers to those constants through a dictionary built on first use, and BuildDfirNode
 * produces the compilation-side node.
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
    /// Registered under its own PI overload key, separate from the key shared by the two
    /// proportional nodes.
    /// </summary>
    [ExportOverloadInformation("NI:Control:PID:PI:Academic")]
    public sealed class PIContinuousAcademicSingleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Paired with the same namespace both in XmlElementName and in the factory attribute on
        /// Create.
        /// </summary>
        internal const string ElementName = "PIContinuousAcademicSingleChannel";
        /// <summary>
        /// Initializes a new instance of the PIContinuousAcademicSingleChannelNode class
        /// </summary>
        public PIContinuousAcademicSingleChannelNode()
        {
            // Target is set before Init, so new and loaded nodes both refer to the same scalar PI
            // function.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Control::Controller::PI Continuous Academic (DBL).gvi"));
        }
        #region Element overrides

        /// <summary>
        /// Gets the Xml element name to use for this type of SourceModel element
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
        #endregion

        #region NodeSourceModelElement overrides
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static PIContinuousAcademicSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            PIContinuousAcademicSingleChannelNode newNode = new PIContinuousAcademicSingleChannelNode();
            // The constructor adds no terminals; Init adds them here, so a parsed terminal can
            // later replace a default with the same identifier.
            newNode.Init(elementCreateInfo);

            return newNode;
        }
        /// <summary>
        /// Names the same function as Target, with single-colon separators, as a plain string.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Control:Controller:PI Continuous Academic (DBL).gvi");
        #region Static properties

        /// <summary>
        /// Static cache for the alias dictionary, null until GetTerminalAliases is first read.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        #endregion

        /// <summary>
        /// Initialized the node with the new terminals
        /// </summary>
        /// <param name="elementCreateInfo">Element create info</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);

            // inputs
            var setpointInputTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L0", new SMPoint(0f, 5f));
            // Edges follow the identifier letter: L at x = 0, T at y = 0, R at x = 50 and B at y =
            // 50, spaced 10 units apart.
            setpointInputTerminal.Usage = TerminalUsage.Required;
            AddComponent(setpointInputTerminal);

            var processVariableInputTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0f, 15f));
            processVariableInputTerminal.Usage = TerminalUsage.Required;
            AddComponent(processVariableInputTerminal);

            var piGainsInputTerminal = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.PIGains, "L2", new SMPoint(0f, 25f));
            // L2 takes the PIGains typedef rather than a double, so all gains arrive on one
            // terminal; L0, L1, L2 and B0 are the only required inputs.
            piGainsInputTerminal.Usage = TerminalUsage.Required;
            AddComponent(piGainsInputTerminal);

            // controls
            var outputRangeInputTerminal =
                new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.PIDOutputRange, "L3", new SMPoint(0f, 35f));
            // The optional typedef terminals L3, T1 and R2 use the single-value PID typedefs, not
            // the array forms used by the proportional array nodes.
            outputRangeInputTerminal.Usage = TerminalUsage.Optional;
            AddComponent(outputRangeInputTerminal);

            // inputs
            var resetInputTerminal = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15f, 0f));
            // Reset is a single Boolean, matching the scalar data terminals.
            resetInputTerminal.Usage = TerminalUsage.Optional;
            AddComponent(resetInputTerminal);

            var maneuverControlInputTerminal =
                new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.PIDManualControl, "T1", new SMPoint(25f, 0f));
            maneuverControlInputTerminal.Usage = TerminalUsage.Optional;
            AddComponent(maneuverControlInputTerminal);

            // outputs
            var outputTerminal = new NodeTerminal(Direction.Output, PFTypes.Double, "R0", new SMPoint(50f, 5f));
            // All three outputs are optional.
            outputTerminal.Usage = TerminalUsage.Optional;
            AddComponent(outputTerminal);

            var errorTerminal = new NodeTerminal(Direction.Output, PFTypes.Double, "R1", new SMPoint(50f, 15f));
            errorTerminal.Usage = TerminalUsage.Optional;
            AddComponent(errorTerminal);

            var actionTerminal = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.PIDActions, "R2", new SMPoint(50f, 25f));
            actionTerminal.Usage = TerminalUsage.Optional;
            AddComponent(actionTerminal);

            // inputs
            var dtInputTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15f, 50f));
            // Like every data terminal on this node, dt is a scalar double.
            dtInputTerminal.Usage = TerminalUsage.Required;
            AddComponent(dtInputTerminal);

            var proportionalWeightingInputTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "B1", new SMPoint(25f, 50f));
            proportionalWeightingInputTerminal.Usage = TerminalUsage.Optional;
            AddComponent(proportionalWeightingInputTerminal);

            var customFeedForwardInputTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "T2", new SMPoint(35f, 0f));
            // T2 is placed on the top edge at x = 35 but added last, after the bottom-edge
            // terminals.
            customFeedForwardInputTerminal.Usage = TerminalUsage.Optional;
            AddComponent(customFeedForwardInputTerminal);

            // Layout is requested once, after all twelve terminals have been added.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// Readable names for the twelve terminals; GetTerminalAliases maps each identifier to one
        /// of them, so the text lives in one place.
        /// </summary>
        public const string SetpointTerminalName = "setpoint";
        public const string ProcessVariableTerminalName = "process variable";
        /// <summary>
        /// The L2 label is "PI gains", unlike "proportional gain" in the proportional nodes, to
        /// match its PIGains typedef.
        /// </summary>
        public const string PIGainsTerminalName = "PI gains";
        public const string OutputRangeTerminalName = "output range";
        public const string ResetTerminalName = "reset";
        public const string ManualControlTerminalName = "manual control";
        public const string OutputTerminalName = "output";
        public const string ErrorTerminalName = "error";
        public const string ActionsTerminalName = "actions";
        public const string DtTerminalName = "dt";
        public const string ProportionalWeightingBetaTerminalName = "proportional weighting [beta]";
        public const string FeedforwardInputTerminalName = "feedforward input";

        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The first read builds the dictionary from the constants above and stores it;
                // later reads return the stored one, and its keys are exactly the identifiers from
                // Init.
                return _terminalAliases ??
                       (_terminalAliases = new Dictionary<string, string>
                       {
                           {"L0", SetpointTerminalName},
                           {"L1", ProcessVariableTerminalName},
                           {"L2", PIGainsTerminalName},
                           {"L3", OutputRangeTerminalName},
                           {"T0", ResetTerminalName},
                           {"T1", ManualControlTerminalName},
                           {"R0", OutputTerminalName},
                           {"R1", ErrorTerminalName},
                           {"R2", ActionsTerminalName},
                           {"B0", DtTerminalName},
                           {"B1", ProportionalWeightingBetaTerminalName},
                           {"T2", FeedforwardInputTerminalName}
                       });
            }
        }

        #endregion

        #region Element overrides

        /// <summary>
        /// Called when adding parsed component.
        /// </summary>
        /// <param name="component">Component to add.</param>
        protected override void AddParsedComponent(Element component)
        {
            // replace connectors if they exist
            var newTerminal = component as NodeTerminal;
            // Only terminals are checked; any other component goes straight to the base below.
            if (newTerminal != null)
            {
                // Init already holds a default terminal for each identifier, so the one matching
                // by TerminalIdentifier is removed to avoid a duplicate. Example: a parsed "B1"
                // replaces the default "B1".
                var existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == newTerminal.TerminalIdentifier);
                if (existingTerminal != null)
                {
                    RemoveComponent(existingTerminal);
                }
            }

            // The parsed component is always passed to the base, whether or not a default was
            // removed.
            base.AddParsedComponent(component);
        }
        #endregion

        #region IDfirBuilderNodeProvider members
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Builds the compilation-side PI node from this source node and the terminal info,
            // passing null as the second argument.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.PIContinuousAcademicSingleChannelNode(this, null, terminalInfo);
        }
        #endregion
    }
}
