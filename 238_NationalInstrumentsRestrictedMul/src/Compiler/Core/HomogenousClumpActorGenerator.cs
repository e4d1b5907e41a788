/*
 * Builds one actor DFIR root from the implementation DFIR behind a homogenous clump method call.
 * CreateAsync runs InitAsync, which sets up the new root and a shared input-enable accessor, looks
 * up the implementation root, and then runs the generation steps in a fixed order. Nodes to expand
 * are gathered first, and their connections are recorded as index pairs with delays. Each node is
 * then expanded into a decomposed actor whose accessor lists are stored per node. Finally the
 * recorded indices are resolved through those lists to wire actors together and relabel boundary
 * accessors. The finished root is read through ActorDfir.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core
{
	/// <summary>
	/// Container for generating an actor from the DFIR inside a homogenous clump.
	/// </summary>
	///
	/// <remarks>
	/// This object does the following:
	/// 
	/// 1) Copies all of the nodes from the clump to a new DFIR Root
	/// 2) Gathers IO information about the clump
	/// 3) Decomposes all nodes from the HomogenousClump to make cycle-accurate implementations
	/// 4) Composes an actor DFIR Root from the implementations
	///
	/// The newly created actor dfir can be used as a structure on a clump diagram.
	/// 
	/// </remarks>
	public sealed class HomogenousClumpActorGenerator
    {
        /// <summary>
        /// Locates a terminal by position: ActorIndex indexes _originalNodesToBeExpanded, and
        /// TerminalIndex counts the actor's DSPD-ordered input or output terminals, connected or
        /// not. The same TerminalIndex later selects the decomposed actor's DataIn or DataOut pair,
        /// so those lists must follow the DSPD terminal order.
        /// </summary>
        private struct TerminalSpecifier
        {
            public int ActorIndex { get; set; }
            public int TerminalIndex { get; set; }
        }

        /// <summary>
        /// Private so that instances come only from CreateAsync, which can await the initialization
        /// that a constructor cannot.
        /// </summary>
        private HomogenousClumpActorGenerator() { }

        public static async Task<HomogenousClumpActorGenerator> CreateAsync(MethodCall homogenousClumpMethodCall, ActorTemplateFactory actorTemplateFactory)
        {
            var generator = new HomogenousClumpActorGenerator();
            // The generator is handed out only after the whole actor DFIR has been built, so
            // ActorDfir is complete when callers read it.
            await generator.InitAsync(homogenousClumpMethodCall, actorTemplateFactory);
            return generator;
        }

        /// <summary>
        /// A list of internal actor connections.
        /// 
        /// Tuples consist of 1) Input TerminalSpecifier 2) Output TerminalSpecifier 3) Internal delay
        /// </summary>
        private readonly List<Tuple<TerminalSpecifier, TerminalSpecifier, int>> _internalConnections =
            new List<Tuple<TerminalSpecifier, TerminalSpecifier, int>>();

        /// <summary>
        /// A list of inputs to the clump.
        /// 
        /// Tuples consist of 1) Input TerminalSpecifier 2) Clump Input Index 3) Internal delay
        /// </summary>
        private readonly List<Tuple<TerminalSpecifier, int, int>> _clumpInputs =
            new List<Tuple<TerminalSpecifier, int, int>>();

        /// <summary>
        /// A list of outputs to the clump.
        /// 
        /// Tuples consist of 1) output TerminalSpecifier 2) Clump Output Index
        /// </summary>
        private readonly List<Tuple<TerminalSpecifier, int>> _clumpOutputs =
            new List<Tuple<TerminalSpecifier, int>>();

        /// <summary>
        /// Filled during expansion: maps each original clump node to the DataIn pairs of its
        /// decomposed actor, indexed by TerminalSpecifier.TerminalIndex on the input side.
        /// </summary>
        private readonly Dictionary<Node, IReadOnlyList<DataValidPair>> _actorToInputDataAccessorMap =
            new Dictionary<Node, IReadOnlyList<DataValidPair>>();

        /// <summary>
        /// Output-side counterpart holding each decomposed actor's DataOut pairs, read for internal
        /// connection sources and for clump outputs.
        /// </summary>
        private readonly Dictionary<Node, IReadOnlyList<DataValidPair>> _actorToOutputDataAccessorMap =
            new Dictionary<Node, IReadOnlyList<DataValidPair>>();

        MethodCall _homogenousClumpMethodCall;
        DfirRoot _homogenousClumpDfirRoot;
        DfirRoot _actorDfir;
        ActorTemplateFactory _actorTemplateFactory;

        /// <summary>
        /// A single Boolean accessor on the actor root that every decomposed actor's input enable
        /// is rewired to; it is dropped at the end if no actor used it.
        /// </summary>
        DataAccessor _inputEnableToHomogenousClump;

        /// <summary>
        /// Its order fixes each node's ActorIndex and the partN name given to its decomposed actor.
        /// </summary>
        List<Node> _originalNodesToBeExpanded;

        private async Task InitAsync(MethodCall homogenousClumpMethodCall, ActorTemplateFactory actorTemplateFactory)
        {
            _homogenousClumpMethodCall = homogenousClumpMethodCall;

            _actorTemplateFactory = actorTemplateFactory;

            var clumpName = homogenousClumpMethodCall.TargetName.CreateExtendedQualifiedName().GetLastStringIdentifier();
            // The actor root is named after the last identifier of the clump's target name and is
            // created against the method call's parent diagram.
            _actorDfir = DSPDHelpers.CreateSubDfirRoot(clumpName, homogenousClumpMethodCall.ParentDiagram);
            // Ensures the new root carries an actor attributes token; the returned value is not
            // needed here.
            _actorDfir.GetOrCreateNamedSparseAttributeToken<ActorAttributes>(DspDiagramAttributeTokenNames.ActorAttributesTokenName);

            _inputEnableToHomogenousClump = DataAccessor.Create(_actorDfir.BlockDiagram, _actorDfir.CreateDataItem("Input enable", NationalInstruments.DataTypes.PFTypes.Boolean), Direction.Output);

            // Grab dfir implmentation here from the DataflowModel
            SparseAttributeToken<MethodCallImplementationAttributes> implementationAttributes = 
                MethodCallImplementationAttributes.GetSparseAttributeToken(_homogenousClumpMethodCall.DfirRoot);
            if (null != implementationAttributes)
            {
                // The implementation root is looked up by the method call itself; if the token is
                // missing the field stays null and the assert below reports it.
                _homogenousClumpDfirRoot = implementationAttributes[_homogenousClumpMethodCall].Implementation;
            }

            Log.Assert(4200047780u, _homogenousClumpDfirRoot != null, "ActorTemplateFactory assertion failure - No DfirRoot found behind the HomogenousClump MethodCall");

            await GenerateActorDfirFromHomogenousClumpAsync();
        }

        public DfirRoot ActorDfir
        {
            get { return _actorDfir; }
        }

        private async Task GenerateActorDfirFromHomogenousClumpAsync()
        {   
            // Each step reads what the one before it produced: collection needs this node list,
            // expansion fills the accessor maps, and the last two steps resolve recorded indices
            // through those maps.
            _originalNodesToBeExpanded = FindAllActorsToBeExpanded(_homogenousClumpDfirRoot.BlockDiagram);
          
            CollectConnectionInformationFromOriginalDiagram();

            CreateReadyForInputAccessors();
           
            await ExpandOriginalNodesOntoActorDfirAsync();

            InsertInternalConnectionsWithDelays();

            // Runs last, once every decomposed actor has had its input enable redirected, so the
            // check on the shared enable accessor's connection is final.
            RenameDataAccessorsForExternalConnections();
        }

        /// <summary>
        /// Gives each boundary-facing accessor pair its clump-level label. Example: if part1's
        /// input 0 was fed from clump input 2 through a wire with delay 3, pair 0 of part1's DataIn
        /// gets a delay of 3 on both its data and valid wires and is relabelled with DataInLabel(2)
        /// and DataInValidLabel(2), keeping its data type.
        /// </summary>
        private void RenameDataAccessorsForExternalConnections()
        {
            foreach (var clumpInput in _clumpInputs)
            {
                var clumpInputIndex = clumpInput.Item2;
                var insertedDelay = clumpInput.Item3;
                var actorNode = _originalNodesToBeExpanded[clumpInput.Item1.ActorIndex];
                var inputTerminalIndex = clumpInput.Item1.TerminalIndex;

                var accessors = _actorToInputDataAccessorMap[actorNode][inputTerminalIndex];

                // Delays go on both wires together so data and its valid flag stay aligned; if
                // either terminal is unconnected no delay is inserted, but the pair is still
                // relabelled.
                if (insertedDelay > 0 && accessors.Data.Terminal.IsConnected &&
                    accessors.Valid.Terminal.IsConnected)
                {
                    var dataWire = accessors.Data.Terminal.ConnectedTerminal.ParentNode as Wire;
                    var validWire = accessors.Valid.Terminal.ConnectedTerminal.ParentNode as Wire;

                    // Insert optional delay for clump inputs
                    DSPDHelpers.InsertOptionalDelayOnWire(insertedDelay, dataWire);
                    DSPDHelpers.InsertOptionalDelayOnWire(insertedDelay, validWire);
                }

                accessors.ReplaceWithNewDataValidPair(
                    CycleAccurateHelpers.DataInLabel(clumpInputIndex),
                    CycleAccurateHelpers.DataInValidLabel(clumpInputIndex),
                    accessors.Data.DataItem.DataType
                    );
            }

            // Outputs only get a new label; delays were recorded for inputs alone.
            foreach (var clumpOuput in _clumpOutputs)
            {
                var actorNode = _originalNodesToBeExpanded[clumpOuput.Item1.ActorIndex];
                var outputTerminalIndex = clumpOuput.Item1.TerminalIndex;
                var clumpOutputIndex = clumpOuput.Item2;

                var accessors = _actorToOutputDataAccessorMap[actorNode][outputTerminalIndex];

                accessors.ReplaceWithNewDataValidPair(
                    CycleAccurateHelpers.DataOutLabel(clumpOutputIndex),
                    CycleAccurateHelpers.DataOutValidLabel(clumpOutputIndex),
                    accessors.Data.DataItem.DataType
                    );
            }

            // Removes the shared enable accessor when no decomposed actor's input enable was
            // connected to it.
            if (!_inputEnableToHomogenousClump.Terminal.IsConnected)
            {
                _inputEnableToHomogenousClump.RemoveFromGraph();
            }
        }

        /// <summary>
        /// Resolves each recorded actor-to-actor link: the source actor's DataOut pair is joined to
        /// the sink actor's DataIn pair with the delay read from the original wire, typed by the
        /// source data terminal.
        /// </summary>
        private void InsertInternalConnectionsWithDelays()
        {
            foreach (var connection in _internalConnections)
            {
                var insertedDelay = connection.Item3;

                var sourceActorNode = _originalNodesToBeExpanded[connection.Item1.ActorIndex];
                var sourceActorOutputTerminalIndex = connection.Item1.TerminalIndex;
                var sourceAccessors = _actorToOutputDataAccessorMap[sourceActorNode][sourceActorOutputTerminalIndex];

                var sinkActorNode = _originalNodesToBeExpanded[connection.Item2.ActorIndex];
                var sinkActorInputTerminalIndex = connection.Item2.TerminalIndex;
                var sinkAccessors = _actorToInputDataAccessorMap[sinkActorNode][sinkActorInputTerminalIndex];

                sourceAccessors.CreateConnectionWithOptionalDelay(sinkAccessors, insertedDelay,
                    sourceAccessors.Data.Terminal.DataType
                    );
            }
        }

        /// <summary>
        /// Expands nodes in list order, so the running actorIndex yields part0, part1 and so on,
        /// matching each node's ActorIndex. Each decomposed actor's input and output pairs are
        /// stored for the later steps, its input enable is redirected, and its DataRFI accessors
        /// are unwired and removed from the actor root.
        /// </summary>
        private async Task ExpandOriginalNodesOntoActorDfirAsync()
        {
            int actorIndex = 0;
            foreach (var actorNode in _originalNodesToBeExpanded)
            {
                var decomposedActor = await _actorTemplateFactory.GetDecomposedActorAsync(actorNode, _actorDfir, "part" + actorIndex++);

                _actorToInputDataAccessorMap[actorNode] = decomposedActor.DataIn;
                _actorToOutputDataAccessorMap[actorNode] = decomposedActor.DataOut;

                HandleInputEnable(decomposedActor.InputEnable, actorNode);

                foreach (DataAccessor dataNode in decomposedActor.DataRFI)
                {
                    dataNode.RemoveFromGraphWithUnwire();
                }
            }
        }

        /// <summary>
        /// A null input enable is ignored. For a SimpleClumpNode, the first constant that is not
        /// the center actor and has a connected output is found, and the buffer delay on its output
        /// wire is read; a positive delay, say 2, puts a Boolean feedback node of depth 2 between
        /// the enable accessor and the terminal it fed. In every non-null case the accessor is then
        /// replaced by a connection from the shared input enable.
        /// </summary>
        private void HandleInputEnable(DataAccessor actorInputEnable, Node actorNode)
        {
            if(null != actorInputEnable)
            {
                if (actorNode is SimpleClumpNode)
                {
                    var simpleClump = actorNode as SimpleClumpNode;
                    var constant =
                        simpleClump.Diagram.Nodes.OfType<Constant>()
                            .FirstOrDefault(
                                c => c != simpleClump.CenterActorNode() && c.OutputTerminal.IsConnected);
                    if (constant != null)
                    {
                        int delay =
                            DSPDHelpers.GetBufferProperties(constant.OutputTerminal.ConnectedTerminal.ParentNode as Wire)
                                .Delay;

                        if (delay > 0)
                        {
                            var queue = FeedbackNodeCreator.Create(
                                _inputEnableToHomogenousClump.ParentDiagram, false, delay, default(InitializationStyle), null,
                                NationalInstruments.DataTypes.PFTypes.Boolean);
                            // The sink is detached first, then fed from the feedback output, and
                            // the accessor is wired to the feedback input, so the feedback node
                            // takes the accessor's place on the path.
                            var terminalToBeReplaced = actorInputEnable.Terminal.ConnectedTerminal;
                            terminalToBeReplaced.Disconnect();

                            queue.OutputNode.OutputTerminal.ConnectTo(terminalToBeReplaced);

                            WiringHelpers.WireTogether(actorInputEnable.Terminal, queue.InputNode.FeedbackTerminal);
                        }
                    }
                }

                actorInputEnable.ReplaceAccessorWithNodeConnection(_inputEnableToHomogenousClump.Terminal);
            }
        }

        /// <summary>
        /// Adds one true Boolean constant and, for each input terminal of the clump method call, an
        /// accessor on its output labelled with ReadyForInputLabel of that input's position; three
        /// inputs give labels for 0, 1 and 2, all driven by the same constant.
        /// </summary>
        private void CreateReadyForInputAccessors()
        {
            var constant = Constant.Create(_actorDfir.BlockDiagram, true, NationalInstruments.DataTypes.PFTypes.Boolean);

            int terminalIndex = 0;
            foreach (var terminal in _homogenousClumpMethodCall.InputTerminals)
            {
                DSPDHelpers.CreateAccessorOnTerminal(constant.OutputTerminal,
                    CycleAccurateHelpers.ReadyForInputLabel(terminalIndex));

                terminalIndex++;
            }
        }

        /// <summary>
        /// Records the original diagram's connections as positions and delays before any node is
        /// expanded. Inputs fed by another expanded node become internal connections, inputs fed by
        /// an accessor become clump inputs, and outputs reaching an accessor become clump outputs.
        /// Accessors whose name gives a negative index are not recorded.
        /// </summary>
        private void CollectConnectionInformationFromOriginalDiagram()
        {
            foreach (var node in _originalNodesToBeExpanded)
            {
                int inputIndex = 0;
                var indexOfActor = _originalNodesToBeExpanded.IndexOf(node);
                ActorAttributes actorAttributes = DspDiagramDfirUtilities.GetActorAttributes(node.DfirRoot, node);
                foreach (var terminal in actorAttributes.InputTerminalsDSPDOrdered)
                {
                    if (terminal.IsConnected)
                    {
                        // connection coming into our actor
                        var connectedTerminal = terminal.GetImmediateSourceTerminal();
                        // The delay is the buffer delay of the wire attached to the source
                        // terminal, kept with the connection so it can be rebuilt on the actor
                        // root.
                        int insertedDelay =
                            DSPDHelpers.GetBufferProperties(connectedTerminal.ConnectedTerminal.ParentNode as Wire).Delay;

                        var connectedNode = connectedTerminal.ParentNode;
                        // A source inside a structure arrives through a tunnel, so its parent
                        // structure is used in place of the tunnel for the IndexOf lookup below.
                        if (connectedNode is Tunnel)
                        {
                            connectedNode =
                                ((BorderNode) ((connectedNode as Tunnel))).ParentStructure;
                        }

                        if (!(connectedNode is DataAccessor))
                        {
                            var indexOfConnectedActor = _originalNodesToBeExpanded.IndexOf(connectedNode);

                            var connectedOutputIndex = connectedNode.OutputTerminals.IndexOf(connectedTerminal);

                            _internalConnections.Add(new Tuple<TerminalSpecifier, TerminalSpecifier, int>(
                                new TerminalSpecifier {ActorIndex = indexOfConnectedActor, TerminalIndex = connectedOutputIndex},
                                new TerminalSpecifier {ActorIndex = indexOfActor, TerminalIndex = inputIndex},
                                insertedDelay
                                ));
                        } 
                        else
                        {
                            var dataAccessor = connectedTerminal.ParentNode as DataAccessor;
                            
                            var indexOfClumpInput = DSPDHelpers.IndexFromName(dataAccessor.DataItem.Name);
                            if (indexOfClumpInput >= 0)
                            {
                                _clumpInputs.Add(new Tuple<TerminalSpecifier, int, int>(
                                    new TerminalSpecifier {ActorIndex = indexOfActor, TerminalIndex = inputIndex},
                                    indexOfClumpInput,
                                    insertedDelay
                                    ));
                            }
                        }
                    }

                    // Advances on every terminal, connected or not, so indices match positions in
                    // the DSPD order.
                    inputIndex++;
                }

                int outputIndex = 0;
                foreach (var terminal in actorAttributes.OutputTerminalsDSPDOrdered)
                {
                    if (terminal.IsConnected)
                    {
                        // Only the first accessor sink is examined. Internal actor-to-actor links were
                        // already recorded from the input side, so here only clump outputs are
                        // collected.
                        var terminalInputSide = terminal.GetImmediateSinkTerminals().FirstOrDefault(t => t.ParentNode is DataAccessor);

                        // FirstOrDefault gives null when no sink is an accessor, and such outputs
                        // are skipped.
                        if (terminalInputSide != null && terminalInputSide.ParentNode is DataAccessor)
                        {
                            var dataAccessor = terminalInputSide.ParentNode as DataAccessor;

                            var indexOfClumpOutput = DSPDHelpers.IndexFromName(dataAccessor.DataItem.Name);
                            if (indexOfClumpOutput >= 0)
                            {
                                _clumpOutputs.Add(new Tuple<TerminalSpecifier, int>(
                                    new TerminalSpecifier { ActorIndex = indexOfActor, TerminalIndex = outputIndex}, 
                                    indexOfClumpOutput
                                    ));
                            }
                        }
                    }

                    outputIndex++;
                }
            }
        }

        /// <summary>
        /// Keeps every node of the listed kinds in diagram order and skips wires and accessors; any
        /// other node trips the assert and is left out. The returned order becomes each actor's
        /// ActorIndex.
        /// </summary>
        private static List<Node> FindAllActorsToBeExpanded(Diagram diagram)
        {
            var listOfActorsToExpand = new List<Node>();
            foreach (var node in diagram.Nodes)
            {
                if (!(node is Wire || node is DataAccessor))
                {
                    if (node is Primitive)
                    {
                        listOfActorsToExpand.Add(node);
                    }
                    else if (node is ToFixedPointPrimitive)
                    {
                        listOfActorsToExpand.Add(node);
                    }
                    else if (node is NodeExtension)
                    {
                        listOfActorsToExpand.Add(node);
                    }
                    else if (node is MethodCall)
                    {
                        listOfActorsToExpand.Add(node);
                    }
                    else if (node is ClumpNode)
                    {
                        listOfActorsToExpand.Add(node);
                    }
                    else if (node is FeedbackInputNode)
                    {
                        listOfActorsToExpand.Add(node);
                    }
                    else if (node is Constant)
                    {
                        listOfActorsToExpand.Add(node);
                    }
                    else if (node is CompoundArithmeticNode)
                    {
                        listOfActorsToExpand.Add(node);
                    }
                    else if (node is AlvinNode)
                    {
                        listOfActorsToExpand.Add(node);
                    }
                    else
                    {
                        Log.Assert(4018940630u, false, "Found a node on the homogenous clump we did not account for.");
                    }
                }
            }
            return listOfActorsToExpand;
        }
    }
}
