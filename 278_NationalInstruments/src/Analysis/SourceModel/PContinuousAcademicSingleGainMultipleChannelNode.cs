/*
 * Describes one graph node for a continuous proportional controller that takes arrays of doubles
 * for setpoint and process variable but a single scalar gain, and hands it to the compiler. Create
 * builds the node and calls Init, which adds twelve terminals with fixed identifiers, types and
 * positions and then lays the node out. When a saved node is loaded, AddParsedComponent removes
 * the default terminal whose identifier matches each parsed one before adding it. BuildDfirNode
 * produces the compilation-side node, and GetTerminalAliases gives readable names for the
 * identifiers from a dictionary built on first use.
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
    /// Carries the same overload key as the multiple-gain node; the two differ in the gain terminal
    /// type and in the target function.
    /// </summary>
    [ExportOverloadInformation("NI:Control:PID:P")]
    public sealed class PContinuousAcademicSingleGainMultipleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// XmlElementName and the factory attribute on Create both use this name with the same
        /// namespace.
        /// </summary>
        internal const string ElementName = "PContinuousAcademicSingleGainMultipleChannel";

        /// <summary>
        /// Initializes a new instance of the PContinuousAcademicSingleGainMultipleChannelNode class
        /// </summary>
        public PContinuousAcademicSingleGainMultipleChannelNode()
        {
            // Target is set in the constructor, so it holds before Init and before any parsed
            // content is applied.
            Target =
                QualifiedName.Parse(
                    LocalizationHelpers.NotLocalized("NI::Analysis::Control::Controller::P Continuous Academic (DBL Array Single Gain).gvi"));
        }

        #region Element overrides

        /// <summary>
        /// Gets the Xml element name to use for this type of SourceModel element
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
        #endregion

        #region NodeSourceModelElement overrides

        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static PContinuousAcademicSingleGainMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            PContinuousAcademicSingleGainMultipleChannelNode newNode =
                new PContinuousAcademicSingleGainMultipleChannelNode();
            // The constructor creates no terminals, so Init is what supplies the twelve defaults
            // that AddParsedComponent later checks for matches.
            newNode.Init(elementCreateInfo);

            return newNode;
        }

        /// <summary>
        /// The same function as Target, written with single colons and stored as a string.
        /// </summary>
        internal static readonly string FunctionIdentifier =
            LocalizationHelpers
                .NotLocalized("NI:Analysis:Control:Controller:P Continuous Academic (DBL Array Single Gain).gvi");

        #region Static properties

        /// <summary>
        /// Holds the alias dictionary once GetTerminalAliases has been read; it is static, so all
        /// instances share one copy.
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
            // Terminal identifiers encode their edge: L at x = 0, T at y = 0, R at x = 50, B at y
            // = 50, each step 10 units along that edge.
            setpointInputTerminal.Usage = TerminalUsage.Required;
            AddComponent(setpointInputTerminal);

            var processVariableInputTerminal = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "L1", new SMPoint(0f, 15f));
            processVariableInputTerminal.Usage = TerminalUsage.Required;
            AddComponent(processVariableInputTerminal);

            var proportionalGainInputTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint(0f, 25f));
            // L2 is a scalar double here while L0 and L1 are arrays, so one gain value is used for
            // the whole array; L0, L1, L2 and B0 are the only required terminals.
            proportionalGainInputTerminal.Usage = TerminalUsage.Required;
            AddComponent(proportionalGainInputTerminal);

            // controls
            var outputRangeInputTerminal =
                new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ArrayOfPIDOutputRange, "L3", new SMPoint(0f, 35f));
            // Output range, manual control and actions use array typedefs, as in the multiple-gain
            // variant.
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
            // Every output is optional.
            outputTerminal.Usage = TerminalUsage.Optional;
            AddComponent(outputTerminal);

            var errorTerminal = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R1", new SMPoint(50f, 15f));
            errorTerminal.Usage = TerminalUsage.Optional;
            AddComponent(errorTerminal);

            var actionsTerminal = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ArrayOfPIDActions, "R2", new SMPoint(50f, 25f));
            actionsTerminal.Usage = TerminalUsage.Optional;
            AddComponent(actionsTerminal);

            // inputs
            var dtInputTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15f, 50f));
            // dt and the gain are the only scalar terminals; all other terminals are arrays or
            // array typedefs.
            dtInputTerminal.Usage = TerminalUsage.Required;
            AddComponent(dtInputTerminal);

            var proportionalWeightingInputTerminal = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "B1", new SMPoint(25f, 50f));
            proportionalWeightingInputTerminal.Usage = TerminalUsage.Optional;
            AddComponent(proportionalWeightingInputTerminal);

            var customFeedForwardInputTerminal = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "T2", new SMPoint(35f, 0f));
            // T2 completes the top edge at x = 35 although it is added after the bottom-edge
            // terminals.
            customFeedForwardInputTerminal.Usage = TerminalUsage.Optional;
            AddComponent(customFeedForwardInputTerminal);

            // Called once after the last terminal is added, so layout covers all twelve.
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
                // Because Init already created a default for each identifier, this lookup finds
                // the one that matches the incoming terminal by TerminalIdentifier; removing it
                // keeps one terminal per identifier. Example: a loaded "R1" takes the place of the
                // default "R1".
                var existingTerminal =
                    Terminals.FirstOrDefault(t => t.TerminalIdentifier == newTerminal.TerminalIdentifier);
                if (existingTerminal != null)
                {
                    RemoveComponent(existingTerminal);
                }
            }

            // The base still receives the component in every case, including components that are
            // not terminals.
            base.AddParsedComponent(component);
        }

        #endregion

        #region IDfirBuilderNodeProvider members
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Creates the matching compilation node from this source node and the terminal info,
            // passing null as the middle argument.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
                .PContinuousAcademicSingleGainMultipleChannelNode(this, null, terminalInfo);
        }
        #endregion
        #endregion

        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Built on the first read and reused afterwards; the labels match the
                // multiple-gain node's labels key for key.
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
