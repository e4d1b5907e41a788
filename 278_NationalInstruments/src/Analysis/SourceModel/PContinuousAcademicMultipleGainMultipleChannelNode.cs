/*
 * Describes one graph node for a continuous proportional controller whose setpoint, process
 * variable and gain are all arrays of doubles, and hands it to the compiler. Create builds a node
 * and runs Init, which adds twelve terminals with fixed identifiers, types and positions and then
 * lays the node out. When a saved node is read, AddParsedComponent lets each parsed terminal
 * replace the default that Init made under the same identifier. BuildDfirNode turns the node into
 * its compilation-side counterpart, and GetTerminalAliases maps each terminal identifier to a
 * readable name, built once and shared by all instances.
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
    /// Sealed node registered under the overload key in the attribute, the same key the single-gain
    /// variant carries, and aimed at the target named in the constructor.
    /// </summary>
    [ExportOverloadInformation("NI:Control:PID:P")]
    public sealed class PContinuousAcademicMultipleGainMultipleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Local XML element name; XmlElementName and the factory attribute on Create both pair it
        /// with the same namespace, so the two stay in step.
        /// </summary>
        internal const string ElementName = "PContinuousAcademicMultipleGainMultipleChannel";

        /// <summary>
        /// Initializes a new instance of the PContinuousAcademicMultipleGainMultipleChannelNode class
        /// </summary>
        public PContinuousAcademicMultipleGainMultipleChannelNode()
        {
            // The target is parsed from a '::'-separated name in the constructor, before Init
            // runs, so every instance, new or parsed, points at the same function.
            Target =
                QualifiedName.Parse(
                    LocalizationHelpers.NotLocalized("NI::Analysis::Control::Controller::P Continuous Academic (DBL Array).gvi"));
        }

        #region Element overrides

        /// <summary>
        /// Gets the Xml element name to use for this type of SourceModel element
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
        #endregion

        #region NodeSourceModelElement overrides

        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static PContinuousAcademicMultipleGainMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            PContinuousAcademicMultipleGainMultipleChannelNode newNode =
                new PContinuousAcademicMultipleGainMultipleChannelNode();
            // Init must be called here because the constructor adds no terminals; after it, the
            // twelve default terminals exist, so any parsed terminal later finds its default
            // counterpart already present.
            newNode.Init(elementCreateInfo);

            return newNode;
        }

        /// <summary>
        /// Names the same function as Target, but with single-colon separators and kept as a plain
        /// string.
        /// </summary>
        internal static readonly string FunctionIdentifier =
            LocalizationHelpers.NotLocalized("NI:Analysis:Control:Controller:P Continuous Academic (DBL Array).gvi");

        #region Static properties

        /// <summary>
        /// Cache for GetTerminalAliases; null until the first read, then shared by every instance
        /// of this class.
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
            var setpointInputTerminal = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "L0", new SMPoint(0f, 5f));
            // Identifier letters follow the node's edge: L terminals sit at x = 0, T at y = 0, R
            // at x = 50 and B at y = 50, spaced 10 units apart from 5 or 15.
            setpointInputTerminal.Usage = TerminalUsage.Required;
            AddComponent(setpointInputTerminal);

            var processVariableInputTerminal = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "L1", new SMPoint(0f, 15f));
            processVariableInputTerminal.Usage = TerminalUsage.Required;
            AddComponent(processVariableInputTerminal);

            var proportionalGainInputTerminal = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "L2", new SMPoint(0f, 25f));
            // The gain is a double array like setpoint and process variable, whereas the
            // single-gain variant takes a scalar double on L2; only L0, L1, L2 and B0 are
            // required.
            proportionalGainInputTerminal.Usage = TerminalUsage.Required;
            AddComponent(proportionalGainInputTerminal);

            // controls
            var outputRangeInputTerminal =
                new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ArrayOfPIDOutputRange, "L3", new SMPoint(0f, 35f));
            // L3 is the last left-edge terminal, at y = 35; it, T1 and R2 use array forms of the
            // PID typedefs, in keeping with the array data terminals.
            outputRangeInputTerminal.Usage = TerminalUsage.Optional;
            AddComponent(outputRangeInputTerminal);

            // inputs
            var resetInputTerminal = new NodeTerminal(Direction.Input, PFTypes.BooleanArray1D, "T0", new SMPoint(15f, 0f));
            resetInputTerminal.Usage = TerminalUsage.Optional;
            AddComponent(resetInputTerminal);

            var maneuverControlInputTerminal =
                new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ArrayOfPIDManualControl, "T1", new SMPoint(25f, 0f));
            maneuverControlInputTerminal.Usage = TerminalUsage.Optional;
            AddComponent(maneuverControlInputTerminal);

            // outputs
            var outputTerminal = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R0", new SMPoint(50f, 5f));
            // All three outputs are optional, so the node can be placed with none of them wired.
            outputTerminal.Usage = TerminalUsage.Optional;
            AddComponent(outputTerminal);

            var errorTerminal = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R1", new SMPoint(50f, 15f));
            errorTerminal.Usage = TerminalUsage.Optional;
            AddComponent(errorTerminal);

            var actionTerminal = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ArrayOfPIDActions, "R2", new SMPoint(50f, 25f));
            actionTerminal.Usage = TerminalUsage.Optional;
            AddComponent(actionTerminal);

            // inputs
            var dtInputTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15f, 50f));
            // dt is the only scalar terminal on this node; every other one is a one-dimensional
            // array or an array typedef.
            dtInputTerminal.Usage = TerminalUsage.Required;
            AddComponent(dtInputTerminal);

            var proportionalWeightingInputTerminal = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "B1", new SMPoint(25f, 50f));
            proportionalWeightingInputTerminal.Usage = TerminalUsage.Optional;
            AddComponent(proportionalWeightingInputTerminal);

            var customFeedForwardInputTerminal = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "T2", new SMPoint(35f, 0f));
            // T2 is added last even though it belongs to the top edge, at x = 35 after T0 and T1,
            // so add order does not follow identifier order.
            customFeedForwardInputTerminal.Usage = TerminalUsage.Optional;
            AddComponent(customFeedForwardInputTerminal);

            // Layout runs once, after all twelve terminals exist, with Initialization as the
            // reason.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        #region Element overrides

        /// <summary>
        /// Called when adding parsed component.
        /// </summary>
        /// <param name="component">Component to add.</param>
        protected override void AddParsedComponent(Element component)
        {
            // replace connectors if they exist
            if (component is NodeTerminal newTerminal)
            {
                // Init has already added a terminal for each identifier, so without this a saved
                // terminal would sit beside its default; matching is by TerminalIdentifier alone.
                // Example: a parsed "L2" removes the default "L2", and the parsed one is then
                // added in its place.
                var existingTerminal =
                    Terminals.FirstOrDefault(t => t.TerminalIdentifier == newTerminal.TerminalIdentifier);
                if (existingTerminal != null)
                {
                    RemoveComponent(existingTerminal);
                }
            }

            // Every component, terminal or not, still goes to the base; a terminal whose
            // identifier has no default is simply added.
            base.AddParsedComponent(component);
        }

        #endregion

        #region IDfirBuilderNodeProvider members
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Builds the compilation-side node of the same name from this source node and the
            // terminal info, passing null as the second argument.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
                    .PContinuousAcademicMultipleGainMultipleChannelNode(this, null, terminalInfo);
        }
        #endregion
        #endregion

        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The ?? builds the dictionary on the first read and returns the cached one
                // afterwards; the keys are exactly the twelve identifiers Init creates.
                return _terminalAliases ??
                       (_terminalAliases = new Dictionary<string, string>
                        {
                            {"L0", "setpoint"},
                            {"L1", "process variable"},
                            {"L2", "proportional gain"},
                            {"L3", "output range"},
                            {"T0", "reset"},
                            {"T1", "manual control"},
                            {"R0", "output"},
                            {"R1", "error"},
                            {"R2", "actions"},
                            {"B0", "dt"},
                            {"B1", "proportional weighting [beta]"},
                            {"T2", "feedforward input"}
                        });
            }
        }
    }
}
