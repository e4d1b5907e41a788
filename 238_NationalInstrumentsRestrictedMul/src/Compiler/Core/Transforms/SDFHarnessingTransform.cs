using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.FIFOHandling;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Harness;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms
{
    using Dfir.Utilities;

    /// <summary>
    /// This class controls the harnessing of Actor Nodes.
    /// Actors which fit a fast case are recognized as ZeroInOneOut or OneInOneOut and harnessed
    /// as such. If they do not fit those, they are proceeded as General and harnessed as such.
    /// </summary>
    public class SDFHarnessingTransform : IAsyncDfirTransform
    {
        private DspDiagramCompileInfo _compileInfo;
        private ActorTemplateFactory _actorTemplateFactory;
        private FIFOManager _fifoManager;
        private readonly List<Wire> _wires;
        private readonly List<DataAccessor> _accessors;
        private CompileCancellationToken _cancellationToken;
        public SDFHarnessingTransform()
        {
            _wires = new List<Wire>();
            _accessors = new List<DataAccessor>();
        }
        public const string TokenName = "DfirTransformDSPDSimple";
        /// <summary>
        /// In the process of harnessing, the actor node is encapsulated in a 
        /// stateful structure (i.e. forloop)
        /// The nodes that are connected to the inputs/outputs of the wrappers
        /// are declared as IO nodes that will remain throughout all subsequent
        /// transformations
        /// </summary>
        public async Task ExecuteAsync(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            if (DspDiagramMocPlugin.ShouldAbandonCompile(dfirRoot, cancellationToken))
            {
                return;
            }

            // Stored so each actor's harnessing step can check for cancellation.
            _cancellationToken = cancellationToken;

            _compileInfo = DspDiagramCompileInfoAttributeHelper.GetCompileInfo(dfirRoot);
            _actorTemplateFactory = new ActorTemplateFactory(_compileInfo);
            // We need to be able to differentiate between Actor Parameter Ports and Data Accessor
            // Ports.
            // This code has been moved from the ParameterCombiner as we need to know which nodes
            // have been harnessed before we begin adding fifo logic.
            var allParameterPorts = dfirRoot.GetParameterPortsInCanonicalOrder();
            List<DataAccessor> connectedDataAccessors = new List<DataAccessor>();
            // A port counts as connected unless its only ultimate sink is a BitEaterNode. Ports
            // with two or more sinks always count. First() throws if a port has no sinks at all.
            foreach (DataAccessor parameterPort in allParameterPorts)
            {
                var sinkTerminals = parameterPort.Terminal.GetUltimateSinkTerminalsThroughAllBorderNodes().ToList();
                if (sinkTerminals.Count() > 1 || !(sinkTerminals.First().ParentNodePreferringStructures() is BitEaterNode))
                {
                    connectedDataAccessors.Add(parameterPort);
                }
            }

            // Stays null when no port is connected. Later uses are guarded by Any(), except the
            // attach step for parameterized actors.
            ParameterCombiner parameterCombiner = null;

            // Snapshot taken before harnessing adds new nodes to the diagram, so those nodes are
            // never wrapped themselves.
            var allActors = FindAllActorsToBeWrapped(dfirRoot.BlockDiagram);
            DfirDebugHelpers.DSPDWriteDotFile(dfirRoot, "Before harnessing transform");
            // Created before harnessing because each harnessed actor registers its
            // accessor/terminal pairs with it.
            _fifoManager = new FIFOManager(dfirRoot, connectedDataAccessors);

            foreach (var node in dfirRoot.BlockDiagram.Nodes.OfType<DataAccessor>())
            {
                _accessors.Add(node);
            }

            foreach (var node in dfirRoot.BlockDiagram.Nodes.OfType<Wire>())
            {
                _wires.Add(node);
            }

            IEnumerable<Node> harnessedNodes;
            try
            {
                if (connectedDataAccessors.Any())
                {
                    // We can create the parameter combiner before we do any harnessing. This is due to this harness combination node is
                    // not expecting to be wired up twice. All other nodes will eventually be held within some kind of enclosure. We do not 
                    // need to do that detection for this node.
                    parameterCombiner = await ParameterCombiner.CreateAsync(dfirRoot, connectedDataAccessors);
                }

                harnessedNodes = await HarnessAllActorsAsync(allActors,
                                                             allParameterPorts,
                                                             connectedDataAccessors,
                                                             parameterCombiner);

                // We connect the output of each harnessed actor to its corresponding
                // combiner after harnessing all actors, in order avoid the case where
                // two actors are connected to the same combiner where one is already
                // harnessed and one is not.
                if (connectedDataAccessors.Any())
                {
                    parameterCombiner.AllActorsAttached();
                }

                //Begins to drop down the FIFO nodes and schedule nodes to fit the proper storages
                //Reorganizes the diagram to a point where the code graph representation can be
                //made.
                await _fifoManager.DropAndConnectFIFONodesAsync(parameterCombiner);
            }
            catch (DspDiagramCompilerException)
            {
                DspDiagramCompileInfo.SetAbandonCompile(dfirRoot);
                return;
            }

            // The original actor nodes are removed only after the FIFO connections exist. This is
            // the same list passed to HarnessAllActorsAsync.
            foreach (var node in harnessedNodes)
            {
                node.RemoveFromGraphWithUnwire();
            }

            // Delete all unused parameter ports
            foreach (var unusedPort in
                new List<DataAccessor>(from accessor in dfirRoot.BlockDiagram.GetAllNodes().OfType<DataAccessor>()
                                         where (!accessor.Terminal.IsConnected || accessor.Terminal.Direction == Direction.Output)
                                       select accessor).Where(unwiredAccessor => !unwiredAccessor.Terminal.IsConnected))
            {
                unusedPort.RemoveFromGraphWithUnwire();
            }

            dfirRoot.PatchAllSourceModelIdsToNearestParent();
        }

        private static List<Node> FindAllActorsToBeWrapped(Diagram diagram)
        {
            return diagram.Nodes.Where(IsActor).ToList();
        }

        /// <summary>
        /// Everything on the top-level diagram except wires, feedback output nodes and data
        /// accessors is treated as an actor.
        /// </summary>
        private static bool IsActor(Node node)
        {
            return !(node is Wire || node is FeedbackOutputNode || node is DataAccessor);
        }

        private async Task<IEnumerable<Node>> HarnessAllActorsAsync(IEnumerable<Node> actorsToBeWrapped, IEnumerable<DataAccessor> allParameterPortsOrdered, IEnumerable<DataAccessor> connectedParameterPorts, ParameterCombiner combiner)
        {
            // Actors are harnessed one at a time, in diagram order. The returned list is the input
            // unchanged.
            foreach (Node actorNode in actorsToBeWrapped)
            {
                await HarnessActorNodeAsync(actorNode, allParameterPortsOrdered, connectedParameterPorts, combiner);
            }

            return actorsToBeWrapped;
        }

        private async Task HarnessActorNodeAsync(Node actorNode, IEnumerable<DataAccessor> allParameterPortsOrdered, IEnumerable<DataAccessor> connectedParameterPorts, ParameterCombiner combiner)
        {
            _cancellationToken.ThrowIfCanceled();

            var actorAttributes = actorNode.DfirRoot.GetActorAttributes(actorNode);
            // Lowercased with the invariant culture so the breadcrumb text does not depend on the
            // machine's culture.
            string actorName = actorAttributes.Name.ToLower(CultureInfo.InvariantCulture);

            // Document the actor's unique ID after its name so we know which actors went through this transform
            actorNode.UpdateBreadcrumbsForNode(actorName + " uid:" + actorNode.UniqueId);

            HarnessSDF harness = await GetActorHarnessAsync(actorNode, actorNode.ParentDiagram, allParameterPortsOrdered, connectedParameterPorts);

            await harness.ConnectActorAndHarnessAsync(
                            actorNode.DfirRoot,
                            actorNode,
                            _actorTemplateFactory);

            // Connect all of the accessors harnessed with each input terminal
            // of the actor node if we have a TokenAccessor attached to it.
            var inputAccessorList = harness.InputAccessors;
            var outputAccessorList = harness.OutputAccessors;

            var inputTerminals = actorAttributes.InputDataTerminalsDSPDOrdered;
            var outputTerminals = actorAttributes.OutputTerminalsDSPDOrdered;

            // Use the accessor lists to loop through the actor node. We number the edges to order them
            // by name dictating the fifo ordering.
            foreach (var terminal in inputTerminals.Where(terminal => terminal.IsConnected))
            {
                Log.Assert(3963758751u, Direction.Input == terminal.Direction, "SDFHarnessingTransform assertion failure");
                Log.Assert(571757232u, inputAccessorList != null, "inputAccessors != null");

                //Debug::Assertion is added here to avoid accessing inputAccessorList 0'th index element
                //when it does not contain any elements
                Log.Assert(700389958u, inputAccessorList.Count > 0, "SDFHarnessingTransform assertion failure");
                // The assertions before this call check that an accessor remains. Indexing an
                // empty list would throw here.
                _fifoManager.AddAccessorForInputTerminal(terminal, inputAccessorList[0]);
                inputAccessorList.RemoveAt(0);
            }

            foreach (Terminal terminal in outputTerminals.Where(terminal => terminal.IsConnected))
            {
                Log.Assert(1942042468u, Direction.Output == terminal.Direction, "SDFHarnessingTransform assertion failure");
                Log.Assert(548502938u, outputAccessorList != null, "outputAccessors != null");
                Log.Assert(2086873469u, outputAccessorList.Count > 0, "SDFHarnessingTransform assertion failure");
                _fifoManager.AddAccessorForOutputTerminal(terminal, outputAccessorList[0]);
                outputAccessorList.RemoveAt(0);
            }

            // The combiner exists only when at least one parameter port is
            // connected.
            if (actorAttributes.IsParameterized)
            {
                // Holds because GetActorHarnessAsync returns a ParameterizedSdfHarness for every
                // parameterized actor.
                var pHarness = (ParameterizedSdfHarness)harness;
                combiner?.AttachCombinerToActor(pHarness.CombinedParameterIndexAccessor,
                                                                pHarness.CombinedParameterIndexValidAccessor);

                _fifoManager.RegisterParameterizedActorConnectionInfo(actorNode, pHarness.GetParameterHarnessingConnectionInfo);
            }


            actorNode.DfirRoot.DSPDWriteDotFile("After harnessing " + actorNode.GetType());
        }

        /// <summary>
        /// Parameterized actors take priority. The fast cases need exactly one output producing one
        /// token. With zero inputs the actor is ZeroInOneOut, and with one input consuming one
        /// token it is OneInOneOut. Anything else is General, for example one input consuming 2
        /// tokens.
        /// </summary>
        private async Task<HarnessSDF> GetActorHarnessAsync(Node actor, Diagram parentDiagram, IEnumerable<DataAccessor> allParameterPortsOrdered, IEnumerable<DataAccessor> connectedParameterPorts)
        {
            var attributes = actor.GetActorAttributes();

            if (attributes.IsParameterized)
            {
                return await ParameterizedSdfHarness.CreateAsync(
                    actor,
                    _compileInfo,
                    parentDiagram,
                    allParameterPortsOrdered,
                    connectedParameterPorts,
                    _cancellationToken);
            }

            if (attributes.NumberOutputTerminals == 1 && attributes.OutputTerminalsDSPDOrdered.ElementAt(0).GetTokenCount() == 1)
            {
                if (attributes.NumberInputTerminals == 0)
                {
                    return await HarnessZeroInOneOut.CreateAsync(actor, _compileInfo, parentDiagram, _cancellationToken);
                }

                if (attributes.NumberInputTerminals == 1 && attributes.InputTerminalsDSPDOrdered.ElementAt(0).GetTokenCount() == 1)
                {
                    return await HarnessOneInOneOut.CreateAsync(
                                                        actor,
                                                        _compileInfo,
                                                        parentDiagram,
                                                        _cancellationToken);
                }
            }

            return await GeneralSDFHarness.CreateAsync(actor, _compileInfo, _cancellationToken, parentDiagram);
        }
    }
}
