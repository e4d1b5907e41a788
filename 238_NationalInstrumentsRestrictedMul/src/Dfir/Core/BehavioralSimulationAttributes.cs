using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
    /// <summary>
    /// Holds information about the behavioral simulation elements of the diagram.
    /// </summary>
    public class BehavioralSimulationAttributes : IAttributeCopier<ActorAttributes>
    {
        readonly List<Node> _nonDebuggableNodes = new List<Node>();
        readonly List<Tuple<Node, DebugPoint>> _nodesToProbe = new List<Tuple<Node, DebugPoint>>();
        readonly List<Tuple<Frame, Constant>> _rootLevelSandboxes = new List<Tuple<Frame, Constant>>();

        /// <summary>
        /// Each mapper collects source and sink terminals while the diagram is built. Wiring waits
        /// until ResolveTerminalMappings.
        /// </summary>
        readonly BehavioralSimulationErrorTerminalMapper _errorTerminalMapper =
            new BehavioralSimulationErrorTerminalMapper();

        readonly BehavioralSimulationGeneralTerminalMapper _simulationModeTerminalMapper =
            new BehavioralSimulationGeneralTerminalMapper();

        readonly BehavioralSimulationGeneralTerminalMapper _simulationContextTerminalMapper =
            new BehavioralSimulationGeneralTerminalMapper();

        readonly BehavioralSimulationGeneralTerminalMapper _sessionIdTerminalMapper =
            new BehavioralSimulationGeneralTerminalMapper();

        readonly BehavioralSimulationGeneralTerminalMapper _iterationsToExecuteTerminalMapper =
            new BehavioralSimulationGeneralTerminalMapper();

        readonly BehavioralSimulationGeneralTerminalMapper _interactiveIterationsToExecuteTerminalMapper =
            new BehavioralSimulationGeneralTerminalMapper();

        readonly BehavioralSimulationGeneralTerminalMapper _iterationsExecutedTerminalMapper =
            new BehavioralSimulationGeneralTerminalMapper();

        readonly BehavioralSimulationGeneralTerminalMapper _iterationResetTerminalMapper =
            new BehavioralSimulationGeneralTerminalMapper();

        readonly BehavioralSimulationGeneralTerminalMapper _loopTerminationTerminalMapper =
            new BehavioralSimulationGeneralTerminalMapper();

        readonly BehavioralSimulationGeneralTerminalMapper _configurationIndexTerminalMapper =
            new BehavioralSimulationGeneralTerminalMapper();

        readonly BehavioralSimulationParameterValueMapper _parameterValueTerminalMapper =
            new BehavioralSimulationParameterValueMapper();

        readonly BehavioralSimulationGeneralTerminalMapper _currentIterationTerminalMapper =
            new BehavioralSimulationGeneralTerminalMapper();

        readonly BehavioralSimulationGeneralTerminalMapper _callChainDepthTerminalMapper =
            new BehavioralSimulationGeneralTerminalMapper();

        /// <summary>
        /// These stay null until CacheMrdNodes runs, so MrdNodes and MrdConstantNodes return null
        /// before that.
        /// </summary>
        Node[] _mrdNodes;
        Constant[] _mrdConstantNodes;

        /// <summary>
        /// Gets or sets the main behavioral simulation loop.
        /// </summary>
        public Loop MainLoop { get; set; }

        /// <summary>
        /// Gets or sets the execution <see cref="Diagram"/> which contains the logic to be run every iteration of the
        /// simulation.
        /// </summary>
        public Diagram ExecutionDiagram { get; set; }

        /// <summary>
        /// Gets or sets the prologue <see cref="Diagram"/> which runs before the main behavioral simulation loop and
        /// may contain additional setup for behavioral simulation nodes.
        /// </summary>
        public Diagram PrologDiagram { get; set; }

        /// <summary>
        /// Gets or sets the epilogue <see cref="Diagram"/> which runs after the behavioral simulation loop and may
        /// contain any teardown logic for behavioral simulation.
        /// </summary>
        public Diagram EpilogDiagram { get; set; }

        /// <summary>
        /// Gets or sets a <see cref="Terminal"/> for <see cref="BehavioralSimulationPermanentNodeType.IterationReset"/>.
        /// This <see cref="Terminal"/> is a source <see cref="Terminal"/> used to determine when the iteration value
        /// needs to be reset to zero.
        /// </summary>
        public Terminal MasterIterationResetSourceTerminal { get; set; }

        /// <summary>
        /// Gets behavioral simulation terminal mapper for <see cref="BehavioralSimulationPermanentNodeType.Error"/>.
        /// </summary>
        public BehavioralSimulationErrorTerminalMapper ErrorTerminalMapper => _errorTerminalMapper;

        /// <summary>
        /// Gets behavioral simulation terminal mapper for <see cref="BehavioralSimulationConfigurationNodeType.Mode"/>.
        /// </summary>
        public BehavioralSimulationGeneralTerminalMapper SimulationModeTerminalMapper => _simulationModeTerminalMapper;

        /// <summary>
        /// Gets behavioral simulation terminal mapper for <see cref="BehavioralSimulationConfigurationNodeType.Context"/>
        /// .
        /// </summary>
        public BehavioralSimulationGeneralTerminalMapper SimulationContextTerminalMapper => _simulationContextTerminalMapper;

        /// <summary>
        /// Gets behavioral simulation terminal mapper for <see cref="BehavioralSimulationConfigurationNodeType.SessionId"/>.
        /// </summary>
        public BehavioralSimulationGeneralTerminalMapper SessionIdTerminalMapper => _sessionIdTerminalMapper;

        /// <summary>
        /// Gets behavioral simulation terminal mapper for <see cref="BehavioralSimulationConfigurationNodeType.NumberOfIterations"/>
        /// .
        /// Gets terminal mappings for Number of iterations to execute config terminal.
        /// </summary>
        public BehavioralSimulationGeneralTerminalMapper IterationsToExecuteTerminalMapper => _iterationsToExecuteTerminalMapper;

        /// <summary>
        /// Gets behavioral simulation terminal mapper for <see cref="BehavioralSimulationConfigurationNodeType.NumberOfInteractiveIterationsToExecute"/>
        /// .
        /// Gets terminal mappings for Number of interactive iterations to execute config terminal.
        /// </summary>
        public BehavioralSimulationGeneralTerminalMapper
            InteractiveIterationsToExecuteTerminalMapper =>
                _interactiveIterationsToExecuteTerminalMapper;

        /// <summary>
        /// Gets behavioral simulation terminal mapper for <see cref="BehavioralSimulationUpdatedOutputNodeType.NumberOfIterationsExecuted"/>
        /// .
        /// </summary>
        public BehavioralSimulationGeneralTerminalMapper IterationsExecutedTerminalMapper => _iterationsExecutedTerminalMapper;

        /// <summary>
        /// Gets behavioral simulation terminal mapper for <see cref="BehavioralSimulationPermanentNodeType.IterationReset"/>
        /// .
        /// </summary>
        public BehavioralSimulationGeneralTerminalMapper IterationResetTerminalMapper => _iterationResetTerminalMapper;

        /// <summary>
        /// Gets behavioral simulation terminal mapper for <see cref="BehavioralSimulationPermanentNodeType.LoopTermination"/>
        /// .
        /// </summary>
        public BehavioralSimulationGeneralTerminalMapper LoopTerminationTerminalMapper => _loopTerminationTerminalMapper;

        /// <summary>
        /// Gets behavioral simulation terminal mapper for <see cref="BehavioralSimulationPermanentNodeType.ConfigurationIndex"/>
        /// .
        /// </summary>
        public BehavioralSimulationGeneralTerminalMapper ConfigurationIndexTerminalMapper => _configurationIndexTerminalMapper;

        /// <summary>
        /// Gets behavioral simulation terminal mapper for <see cref="BehavioralSimulationConfigurationNodeType.ParameterValue"/>
        /// .
        /// </summary>
        public BehavioralSimulationParameterValueMapper ParameterValueTerminalMapper => _parameterValueTerminalMapper;

        /// <summary>
        /// Gets behavioral simulation terminal mapper for <see cref="BehavioralSimulationPermanentNodeType.BehavioralSimulationIteration"/>
        /// .
        /// </summary>
        public BehavioralSimulationGeneralTerminalMapper CurrentIterationTerminalMapper => _currentIterationTerminalMapper;

        /// <summary>
        /// Gets behavioral simulation terminal mapper for <see cref="BehavioralSimulationConfigurationNodeType.CallChainDepth"/>.
        /// </summary>
        public BehavioralSimulationGeneralTerminalMapper CallChainDepthTerminalMapper => _callChainDepthTerminalMapper;

        /// <summary>
        /// Gets a collection of <see cref="Node"/> objects which exist on the MRD diagram.
        /// </summary>
        public IReadOnlyCollection<Node> MrdNodes => _mrdNodes;

        /// <summary>
        /// Gets a collection of <see cref="Constant"/> nodes which exist on the MRD diagram.
        /// </summary>
        public IReadOnlyCollection<Constant> MrdConstantNodes => _mrdConstantNodes;

        /// <summary>
        /// Caches the MRD nodes from <paramref name="dfirRoot"/>.
        /// </summary>
        /// <param name="dfirRoot">The DFIR root containing the MRD nodes.</param>
        public void CacheMrdNodes(DfirRoot dfirRoot)
        {
            // Constants are cached apart from the other nodes. Only nodes on the source model
            // diagram are kept.
            _mrdConstantNodes = dfirRoot.BlockDiagram.GetAllNodes().OfType<Constant>().Where(
                node => node.GetActorAttributes().IsOnSourceModelDiagram).ToArray();
            // Feedback input nodes are replaced by their output node through MapNode.
            _mrdNodes = dfirRoot.BlockDiagram.GetAllNodes().NotOfType<Constant, Node>().Where(
                node => node.GetActorAttributes().IsOnSourceModelDiagram).Select(MapNode).ToArray();
        }

        /// <summary>
        /// Gets the collection of sandboxes on the root level, along with their root constant node.
        /// </summary>
        public IReadOnlyCollection<Tuple<Frame, Constant>> RootLevelSandboxes => _rootLevelSandboxes;

        /// <summary>
        /// Adds a root-level sandbox and its constant to the collection of root-level sandboxes.
        /// </summary>
        public void AddRootLevelSandbox(Frame sandbox, Constant constant)
        {
            // Duplicates are not checked. Adding the same pair twice lists it twice.
            _rootLevelSandboxes.Add(new Tuple<Frame, Constant>(sandbox, constant));
        }

        /// <summary>
        /// Gets the collection of nodes to probe, along with their desired debug point.
        /// </summary>
        public IReadOnlyCollection<Tuple<Node, DebugPoint>> NodesToProbe => _nodesToProbe;

        /// <summary>
        /// Adds a node and its desired debug point to the collection of nodes to probe.
        /// </summary>
        public void AddNodeToProbe(Node node, DebugPoint debugPoint)
        {
            // Duplicates are not checked. The same node may appear with several debug points.
            _nodesToProbe.Add(new Tuple<Node, DebugPoint>(node, debugPoint));
        }

        /// <summary>
        /// Gets the collection of nodes which aren't debuggable.
        /// </summary>
        public IReadOnlyCollection<Node> NonDebuggableNodes => _nonDebuggableNodes;

        /// <summary>
        /// Adds a node to the collection of non-debuggable nodes.
        /// </summary>
        /// <param name="node">The node to make non-debuggable.</param>
        public void AddNonDebuggableNode(Node node)
        {
            // Duplicates are not checked.
            _nonDebuggableNodes.Add(node);
        }

        /// <summary>
        /// Resolves all deferred terminal mappings associated with BSE nodes placed within the dispatched diagram.
        /// </summary>
        public void ResolveTerminalMappings()
        {
            // Order matters here. Connecting the error mapper adds each error's less-than-zero
            // test as a loop termination source. So it must run before
            // LoopTerminationTerminalMapper.Connect, or those sources are never wired. It also
            // places nodes in EpilogDiagram whenever it has sinks.
            ErrorTerminalMapper.Connect();
            // These general mappers wire only their first source to all sinks. Any further sources
            // are ignored, and a mapper with no source leaves its sinks unconnected.
            SessionIdTerminalMapper.Connect();
            SimulationModeTerminalMapper.Connect();
            SimulationContextTerminalMapper.Connect();
            IterationsToExecuteTerminalMapper.Connect();
            InteractiveIterationsToExecuteTerminalMapper.Connect();
            IterationsExecutedTerminalMapper.Connect();
            // Several reset sources are ANDed in the execution diagram. Several termination
            // sources are ORed in the epilogue, so any one true source ends the loop. These
            // diagrams are only used when more than one source exists.
            IterationResetTerminalMapper.Connect(ExecutionDiagram, CompoundArithmeticNodeMode.And);
            LoopTerminationTerminalMapper.Connect(EpilogDiagram, CompoundArithmeticNodeMode.Or);
            ConfigurationIndexTerminalMapper.Connect();
            ParameterValueTerminalMapper.Connect();
            CurrentIterationTerminalMapper.Connect();
            CallChainDepthTerminalMapper.Connect();
        }

        /// <summary>
        /// A feedback input node is reported through its paired output node. The output takes the
        /// input's DebugProxyId, so debug mapping follows the input's identity.
        /// </summary>
        static Node MapNode(Node node)
        {
            if (node is FeedbackInputNode fbInNode)
            {
                var fbOutNode = fbInNode.OutputNode;
                fbOutNode.GetActorAttributes().DebugProxyId = fbInNode.GetActorAttributes().DebugProxyId;
                return fbOutNode;
            }

            return node;
        }

        /// <summary>
        /// Copying these attributes always throws.
        /// </summary>
        public void CopyAttributeFieldsTo(ActorAttributes destination, NodeCopyInfo copyInfo)
        {
            throw new NotSupportedException();
        }
    }
}
