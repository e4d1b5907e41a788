using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Parallel-form PD overload group, separate from the Academic group used by the array
    /// variants.
    /// </summary>
    [ExportOverloadInformation("NI:Control:PID:PD:Parallel")]
    public sealed class PDContinuousParallelSingleChannelNode : BaseAnalysisNode,
                                IDfirBuilderNodeProvider
    {
        internal const string ElementName = "PDContinuousParallelSingleChannel";
        /// <summary>
        /// Colon-separated form of the same function whose double-colon qualified name is parsed
        /// into Target in the constructor; the two strings must name the same gvi.
        /// </summary>
        internal static readonly string FunctionIdentifier = "NI:Analysis:Control:Controller:PD Continuous Parallel (DBL).gvi".NotLocalized();
        /// <summary>
        /// The public name constants below also fill the alias table, so renaming one changes the
        /// friendly name the alias table returns for that terminal.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        /// <summary>
        /// Access the static setpoint terminal name. This defined name must match the name used in PDContinuousParallelSingleChannel.gvi.
        /// </summary>
        public const string SetpointTerminalName = "setpoint";//setpoint
        /// <summary>
        /// Access the static 'process variable' terminal name. This defined name must match the name used in PDContinuousParallelSingleChannel.gvi.
        /// </summary>
        public const string ProcessVariableTerminalName = "process variable";//process variable
        /// <summary>
        /// Access the static 'PD gains' terminal name. This defined name must match the name used in PDContinuousParallelSingleChannel.gvi.
        /// </summary>
        public const string PDGainsTerminalName = "PD gains";//PD gains
        /// <summary>
        /// Access the static 'output range' terminal name. This defined name must match the name used in PDContinuousParallelSingleChannel.gvi.
        /// </summary>
        public const string OutputRangeTerminalName = "output range";//output range
        /// <summary>
        /// Access the static reset terminal name. This defined name must match the name used in PDContinuousParallelSingleChannel.gvi.
        /// </summary>
        public const string ResetTerminalName = "reset";//reset
        /// <summary>
        /// Access the static 'manual control' terminal name. This defined name must match the name used in PDContinuousParallelSingleChannel.gvi.
        /// </summary>
        public const string ManualControlTerminalName = "manual control";//manual control
        /// <summary>
        /// Access the static output terminal name. This defined name must match the name used in PDContinuousParallelSingleChannel.gvi.
        /// </summary>
        public const string OutputTerminalName = "output";//output
        /// <summary>
        /// Access the static error terminal name. This defined name must match the name used in PDContinuousParallelSingleChannel.gvi.
        /// </summary>
        public const string ErrorTerminalName = "error";//error
        /// <summary>
        /// Access the static actions terminal name. This defined name must match the name used in PDContinuousParallelSingleChannel.gvi.
        /// </summary>
        public const string ActionsTerminalName = "actions";//actions
        /// <summary>
        /// Access the static dt terminal name. This defined name must match the name used in PDContinuousParallelSingleChannel.gvi.
        /// </summary>
        public const string DtTerminalName = "dt";//dt
        /// <summary>
        /// Access the static 'setpoint weighting' terminal name. This defined name must match the name used in PDContinuousParallelSingleChannel.gvi.
        /// </summary>
        public const string SetpointWeightingTerminalName = "setpoint weighting";//setpoint weighting
        /// <summary>
        /// Access the static 'feedforward input' terminal name. This defined name must match the name used in PDContinuousParallelSingleChannel.gvi.
        /// </summary>
        public const string FeedforwardInputTerminalName = "feedforward input";//feedforward input

        /// <summary>
        /// Construct an instance of the PDContinuousParallelSingleChannelNode class.
        /// </summary>
        public PDContinuousParallelSingleChannelNode()
        {
            // Target selects the function this node calls, so it must stay in step with
            // FunctionIdentifier above.
            Target = QualifiedName.Parse("NI::Analysis::Control::Controller::PD Continuous Parallel (DBL).gvi".NotLocalized());
        }

        /// <summary>
        /// XML namespace qualified tag.
        /// </summary>
        public override XName XmlElementName { get { return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName); } }

        /// <summary>
        /// Persistence factory method for PDContinuousParallelSingleChannelNode.
        /// </summary>
        /// <param name="elementCreateInfo">The <see cref="IElementCreateInfo"/>.</param>
        /// <returns>The <see cref="PDContinuousParallelSingleChannelNode"/>.</returns>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static PDContinuousParallelSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Init runs here rather than in the constructor, so a bare constructor call yields a
            // node with no terminals.
            var element = new PDContinuousParallelSingleChannelNode();

            element.Init(elementCreateInfo);
            return element;
        }

        /// <inheritdoc/>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base setup runs first so the terminals added below attach to an initialized node.
            base.Init(elementCreateInfo);

            //add inputs
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Double, "L0", new SMPoint(0, 5)) { Usage = TerminalUsage.Required });//setpoint
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0, 15)) { Usage = TerminalUsage.Required });//process variable
            AddComponent(new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.PDGains, "L2", new SMPoint(0, 25)) { Usage = TerminalUsage.Required });//PD gains
            AddComponent(new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.PIDOutputRange, "L3", new SMPoint(0, 35)));//output range
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0)));//reset
            AddComponent(new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.PIDManualControl, "T1", new SMPoint(25, 0)));//manual control
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.Double, "R0", new SMPoint(50, 5)));//output
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.Double, "R1", new SMPoint(50, 15)));//error
            AddComponent(new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.PIDActions, "R2", new SMPoint(50, 25)));//actions
            // dt is required like the gains and the two main inputs; the remaining inputs are
            // optional.
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15, 50)) { Usage = TerminalUsage.Required });//dt
            AddComponent(new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.PIDSetpointWeighting, "B1", new SMPoint(25, 50)));//setpoint weighting
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Double, "T2", new SMPoint(35, 0)));//feedforward input

            // Layout runs only after all terminals exist, so new terminals must be added above
            // this call.
            LayoutMethodCall();
        }

        /// <inheritdoc/>
        protected override void AddParsedComponent(Element component)
        {
            var parsedTerminal = component as NodeTerminal;
            // Init has already created every terminal, so a saved terminal with the same
            // identifier replaces the default one rather than sitting beside it.
            if (parsedTerminal != null) // Since node may already contain one terminal edited by init, remove the init one so parsing doesn't create two terminals with same identifier
            {
                // Find existing terminal to be removed, difficult to search using the id directly
                var existing =
                    Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);

                if (existing != null)
                {
                    // Removing before the base add keeps exactly one terminal per identifier;
                    // reversing the order would leave a duplicate.
                    RemoveComponent(existing);
                }
            }

            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Given a set of arguments, return the built DFIR Node.
        /// </summary>
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The second argument is passed as null; the helper parameter is not used.
            return new Restricted.LabVIEW.Analysis.Compilation.PDContinuousParallelSingleChannelNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Gets the pretty names for every terminal of the node.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The table is filled lazily on first read and then reused; the null check is not
                // locked, so two threads reading first at once may each build it.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Values come from the public constants so the friendly names and those
                    // constants cannot drift apart; keys must still match the identifiers given in
                    // Init.
                    _terminalAliases["L0"] = SetpointTerminalName;
                    _terminalAliases["L1"] = ProcessVariableTerminalName;
                    _terminalAliases["L2"] = PDGainsTerminalName;
                    _terminalAliases["L3"] = OutputRangeTerminalName;
                    _terminalAliases["T0"] = ResetTerminalName;
                    _terminalAliases["T1"] = ManualControlTerminalName;
                    _terminalAliases["R0"] = OutputTerminalName;
                    _terminalAliases["R1"] = ErrorTerminalName;
                    _terminalAliases["R2"] = ActionsTerminalName;
                    _terminalAliases["B0"] = DtTerminalName;
                    _terminalAliases["B1"] = SetpointWeightingTerminalName;
                    _terminalAliases["T2"] = FeedforwardInputTerminalName;
                }

                return _terminalAliases;
            }
        }
    }
}
