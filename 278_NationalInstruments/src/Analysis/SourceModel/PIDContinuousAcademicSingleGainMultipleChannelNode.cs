/*
 * Defines a diagram node for the multi-channel PID Continuous Academic function whose gains input
 * is a single PIDGains value while its other channel inputs and outputs are arrays. Create
 * constructs the node, and its constructor sets Target to the function's .gvi path. Create then
 * calls Init, which adds twelve default terminals and lays out the call. AddParsedComponent
 * replaces a default terminal when a parsed terminal with the same identifier is added.
 * BuildDfirNode passes the node to its compilation counterpart, and GetTerminalAliases lazily
 * builds one static identifier-to-name table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// PID Continuous Academic (DBL Array Single Gain)
    /// </summary>
    [ExportOverloadInformation("NI:Control:PID:PID:Academic")]
    public sealed class PIDContinuousAcademicSingleGainMultipleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Uses single colons where the constructor's Target string uses double colons; both must
        /// name the same Single Gain .gvi file.
        /// </summary>
        internal static readonly string FunctionIdentifier = "NI:Analysis:Control:Controller:PID Continuous Academic (DBL Array Single Gain).gvi".NotLocalized();
        /// <summary>
        /// Shared by XmlElementName and the XmlParserFactoryMethod attribute on Create, so one
        /// value keeps them in step.
        /// </summary>
        internal const string ElementName = "PIDContinuousAcademicSingleGainMultipleChannel";

        /// <summary>
        /// Stays null until GetTerminalAliases is first read, then holds one table for all
        /// instances.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// Creates a default instance of the <see cref="PIDContinuousAcademicSingleGainMultipleChannelNode"/> class.
        /// </summary>
        public PIDContinuousAcademicSingleGainMultipleChannelNode()
        {
            // Set the target to the default element
            Target = QualifiedName.Parse("NI::Analysis::Control::Controller::PID Continuous Academic (DBL Array Single Gain).gvi".NotLocalized());
        }

        /// <summary>
        /// Gets the XML Element name for this instance.
        /// </summary>
        /// <value>
        /// The XName.
        /// </value>
        public override XName XmlElementName
        {
            get
            {
                // Name and namespace must equal those in the factory attribute on Create so the
                // element and its registered factory agree.
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static PIDContinuousAcademicSingleGainMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Target is already set by the constructor when Init runs on the next line.
            var instance = new PIDContinuousAcademicSingleGainMultipleChannelNode();
            instance.Init(elementCreateInfo);
            return instance;
        }

        /// <summary>
        /// Initializes a newly created instance of the <see cref="PIDContinuousAcademicSingleGainMultipleChannelNode"/> class from XML.
        /// </summary>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base initialization comes first; the defaults added below can then be replaced by
            // parsed terminals with matching identifiers.
            base.Init(elementCreateInfo);

            // Default the terminals
            NodeTerminal arg_setpoint = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.DoubleArray1D, "L0", new SMPoint(0, 5));
            // Only setpoint, process variable, PID gains and dt are Required; the remaining inputs
            // and every output are Optional.
            arg_setpoint.Usage = TerminalUsage.Required;
            AddComponent(arg_setpoint);

            NodeTerminal arg_process_variable = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.DoubleArray1D, "L1", new SMPoint(0, 15));
            arg_process_variable.Usage = TerminalUsage.Required;
            AddComponent(arg_process_variable);

            // The one single-valued channel input: a lone PIDGains value, while setpoint and
            // process variable are double arrays.
            NodeTerminal arg_PID_gains = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.PIDGains, "L2", new SMPoint(0, 25));
            arg_PID_gains.Usage = TerminalUsage.Required;
            AddComponent(arg_PID_gains);

            // Output range, manual control, actions and setpoint weighting still use the array
            // typedefs.
            NodeTerminal arg_output_range = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ArrayOfPIDOutputRange, "L3", new SMPoint(0, 35));
            arg_output_range.Usage = TerminalUsage.Optional;
            AddComponent(arg_output_range);

            // Identifier prefixes follow position: L at x 0, T at y 0, R at x 50, B at y 50,
            // stepping by 10 along each edge.
            NodeTerminal arg_reset = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.BooleanArray1D, "T0", new SMPoint(15, 0));
            arg_reset.Usage = TerminalUsage.Optional;
            AddComponent(arg_reset);

            NodeTerminal arg_manual_control = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ArrayOfPIDManualControl, "T1", new SMPoint(25, 0));
            arg_manual_control.Usage = TerminalUsage.Optional;
            AddComponent(arg_manual_control);

            NodeTerminal arg_output = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.DoubleArray1D, "R0", new SMPoint(50, 5));
            arg_output.Usage = TerminalUsage.Optional;
            AddComponent(arg_output);

            NodeTerminal arg_error = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.DoubleArray1D, "R1", new SMPoint(50, 15));
            arg_error.Usage = TerminalUsage.Optional;
            AddComponent(arg_error);

            NodeTerminal arg_actions = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ArrayOfPIDActions, "R2", new SMPoint(50, 25));
            arg_actions.Usage = TerminalUsage.Optional;
            AddComponent(arg_actions);

            // dt is a scalar Double and Required, unlike the array inputs around it.
            NodeTerminal arg_dt = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "B0", new SMPoint(15, 50));
            arg_dt.Usage = TerminalUsage.Required;
            AddComponent(arg_dt);

            NodeTerminal arg_setpoint_weighting = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ArrayOfPIDSetpointWeighting, "B1", new SMPoint(25, 50));
            arg_setpoint_weighting.Usage = TerminalUsage.Optional;
            AddComponent(arg_setpoint_weighting);

            // Added after the bottom terminals, but its T2 identifier and y 0 place it on the top
            // edge next to T0 and T1.
            NodeTerminal arg_feedforward_input = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.DoubleArray1D, "T2", new SMPoint(35, 0));
            arg_feedforward_input.Usage = TerminalUsage.Optional;
            AddComponent(arg_feedforward_input);

            //Layout the method call
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// Adds parsed components, replacing the terminal auto-created with the same identifier
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            // Non-terminal components skip the lookup and go straight to the base method.
            if (component is NodeTerminal parsedTerminal)
            {
                // Identifiers are compared exactly; only the first default with a matching
                // identifier is removed, and a parsed terminal with no match is added next to the
                // defaults.
                var term = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (term != null)
                {
                    RemoveComponent(term);
                }
            }
            // Runs after the removal, so the parsed terminal takes the place of the default rather
            // than sitting beside it.
            base.AddParsedComponent(component);
        }

        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Hands this source node and the terminal info, with null as the middle argument, to
            // the compilation node of the same name.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.PIDContinuousAcademicSingleGainMultipleChannelNode(this, null, terminalInfo);
        }

        /// <summary>Gets a mapping from terminal IDs to terminal aliases</summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                if (_terminalAliases == null)
                {
                    // Built only once; later reads return this same mutable dictionary, so any
                    // change a caller makes persists for all callers.
                    _terminalAliases = new Dictionary<string, string>();
                    // Each key is an identifier given in Init, for example B0 maps to dt; keep
                    // both lists matched when terminals change.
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
    }
}
