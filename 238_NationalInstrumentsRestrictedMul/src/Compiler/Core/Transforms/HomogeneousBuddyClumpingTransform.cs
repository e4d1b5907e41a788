/*
 * Groups each multirate actor on the block diagram with its neighbouring single-cycle homogeneous
 * actors into one HomogeneousBuddyClumpNode. Execute resets the shared state and runs two passes
 * in order. RecordClumpInfo picks candidates and records a ClumpMetaData for each multirate node,
 * marking every claimed node in _alreadyClumped so that no node joins two clumps.
 * CreateActualClumps then builds the clump nodes, moves the recorded nodes into them, and rewrites
 * execution times and terminal access patterns. Recording finishes before any clump is built, so
 * candidacy is judged on the unmodified diagram.
 */
using System.Collections.Generic;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using System.Linq;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms
{
    public class HomogeneousBuddyClumpingTransform : IDfirTransform
    {
        #region Internal Data Structures

        /// <summary>
        /// Per-clump record built in RecordClumpInfo. Although this is a struct, its lists and map
        /// are references, so copies read back from _nodesToClump share them; only the scalar
        /// fields (execution time and layer flags) must be set before the struct is stored.
        /// </summary>
        private struct ClumpMetaData
        {
            public List<Node> InnerNodes
            { get; set; }

            /// <summary>
            /// Outer terminals of the clump, inputs first and then outputs, each in the multirate
            /// actor's DSPD order. An upstream homogeneous actor contributes its own inputs in
            /// place of the multirate input it feeds, and a downstream actor contributes its
            /// outputs.
            /// </summary>
            public List<Terminal> OrderedTerminals
            { get; set; }

            /// <summary>
            /// Parallel to OrderedTerminals: the entry at the same index is the multirate actor
            /// terminal whose attributes the clump terminal inherits.
            /// </summary>
            public List<Terminal> MultirateActorTerminals 
            { get; set; }

            /// <summary>
            /// Multirate execution time plus one for each present layer; for example, execution
            /// time 4 with both layers gives 6.
            /// </summary>
            public int ClumpExecutionTime
            { get; set; }

            public bool HasUpstreamLayer
            { get; set; }

            public bool HasDownstreamLayer
            { get; set; }

            /// <summary>
            /// Maps each multirate terminal to the homogeneous actor attached there, as filled by
            /// CheckCandidacyForMultirateNode, and is later handed to
            /// HomogeneousBuddyClumpNode.Create.
            /// </summary>
            public Dictionary<Terminal, Node> TerminalToHomogeneousActorMap
            { get; set; }

            /// <summary>
            /// Pairs a terminal with itself, meaning it reaches the multirate actor directly;
            /// UpdateTerminalAttributes detects this by comparing the two entries at the same
            /// index.
            /// </summary>
            public void AddNewTerminalMetaData(Terminal terminal)
            {
                this.AddNewTerminalMetaData(terminal, terminal);
            }

            public void AddNewTerminalMetaData(Terminal terminal, Terminal multirateTerminal)
            {
                this.OrderedTerminals.Add(terminal);
                this.MultirateActorTerminals.Add(multirateTerminal);
            }
        }

        #endregion //Internal Data Structures

        #region Private Variables

        /// <summary>
        /// Maps each multirate node to its recorded clump data; RecordClumpInfo fills it and
        /// CreateActualClumps consumes it within one Execute.
        /// </summary>
        Dictionary<Node, ClumpMetaData> _nodesToClump;
        /// <summary>
        /// Used as a set (every value is true) of nodes already claimed by a clump, whether
        /// multirate or homogeneous. Dictionary.Add throws on a repeated key, so each add is
        /// preceded by a ContainsKey check in the clumpability tests.
        /// </summary>
        Dictionary<Node, bool> _alreadyClumped;

        #endregion //Private Variables

        #region Public Methods

        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            if (DspDiagramMocPlugin.ShouldAbandonCompile(dfirRoot, cancellationToken))
            {
                return;
            }

            // State is rebuilt on every run, so nodes marked during a previous Execute do not
            // block clumping here.
            _nodesToClump = new Dictionary<Node, ClumpMetaData>();
            _alreadyClumped = new Dictionary<Node, bool>();
            RecordClumpInfo(dfirRoot);
            CreateActualClumps(dfirRoot);
        }

        #endregion //Public Methods

        #region Private Methods

        private void RecordClumpInfo(DfirRoot dfirRoot)
        {
            foreach (var node in dfirRoot.BlockDiagram.Nodes)
            {
                // This map is fresh for each node, so a rejected candidate leaves no entries
                // behind; on success it holds at least one homogeneous neighbour.
                var homogeneousNodesToConnect = new Dictionary<Terminal, Node>();
                
                if (CheckCandidacyForMultirateNode(node, homogeneousNodesToConnect))
                {
                    // Cannot fire within one pass, because the candidacy check rejects nodes
                    // already in _alreadyClumped and marks each multirate node it accepts.
                    Log.Assert(2359139245, !_nodesToClump.ContainsKey(node),
                        "Incorrect behavior during HomogeneousBuddyClumping! We should never attempt to place a clump around a multirate node that is already marked for clumping (clump meta-data has been recorded).");
                    
                    //record meta-data for the clump
                    var clumpData = new ClumpMetaData
                        {
                            InnerNodes = new List<Node>(),
                            MultirateActorTerminals = new List<Terminal>(),
                            OrderedTerminals = new List<Terminal>(),
                            TerminalToHomogeneousActorMap = homogeneousNodesToConnect,
                            HasUpstreamLayer = false,
                            HasDownstreamLayer = false
                        };

                    //set inner nodes and homogeneous connectors for future use
                    clumpData.InnerNodes.Add(node);

                    var multirateActorAttributes = DspDiagramDfirUtilities.GetActorAttributes(node.DfirRoot, node as Node);

                    //for each input terminal on the multirate node, resolve whether a homogeneous node or multirate node occupied the terminal
                    foreach (var multirateInputTerminal in multirateActorAttributes.InputTerminalsDSPDOrdered)
                    {
                        // An upstream homogeneous actor replaces this multirate input on the clump
                        // boundary. Its wire into the multirate actor goes inside, and each of its
                        // inputs becomes an outer terminal that inherits this multirate input's
                        // attributes. For example, a homogeneous actor with two inputs adds two
                        // OrderedTerminals entries, both paired with the same multirate input.
                        if (homogeneousNodesToConnect.ContainsKey(multirateInputTerminal))
                        {
                            //add info to the up-stream layer
                                var homogeneousNode = homogeneousNodesToConnect[multirateInputTerminal];
                                var homogeneousNodeAttributes = DspDiagramDfirUtilities.GetActorAttributes(node.DfirRoot, homogeneousNode);
                                clumpData.InnerNodes.Add(homogeneousNode);
                                // Upstream homogeneous actors have exactly one output terminal, so
                                // this pulls the single wire leaving it into the clump.
                                foreach (var terminal in homogeneousNodeAttributes.OutputTerminalsDSPDOrdered)
                                {
                                    clumpData.InnerNodes.Add(terminal.ConnectedTerminal.ParentNode as Wire);
                                }
                                foreach (var terminal in homogeneousNodeAttributes.InputTerminalsDSPDOrdered)
                                {
                                    //1. attach the actual multirate node to the inner clump terminals
                                    //2. attach the homogeneous node to the outer clump terminals
                                    clumpData.AddNewTerminalMetaData(terminal, multirateInputTerminal);
                                }
                                clumpData.HasUpstreamLayer = true;
                        }
                        else
                        {
                            // No homogeneous neighbour sits here, so the multirate input itself
                            // stays an outer terminal, paired with itself.
                            clumpData.AddNewTerminalMetaData(multirateInputTerminal);
                        }
                    }

                    foreach (var multirateOutputTerminal in multirateActorAttributes.OutputTerminalsDSPDOrdered)
                    {
                        // Mirror of the input case: the homogeneous sink's input wires go inside,
                        // and its outputs become outer terminals that inherit this multirate
                        // output's attributes.
                        if (homogeneousNodesToConnect.ContainsKey(multirateOutputTerminal))
                        {
                            //add info to the downstream layer (only if downstream is also clumpable else don't include the layer)
                                var homogeneousNode = homogeneousNodesToConnect[multirateOutputTerminal];
                                var homogeneousNodeAttributes = DspDiagramDfirUtilities.GetActorAttributes(node.DfirRoot, homogeneousNode);
                                clumpData.InnerNodes.Add(homogeneousNode);
                                foreach (var terminal in homogeneousNodeAttributes.InputTerminalsDSPDOrdered)
                                {
                                    clumpData.InnerNodes.Add(terminal.ConnectedTerminal.ParentNode as Wire);
                                }
                                foreach (var terminal in homogeneousNodeAttributes.OutputTerminalsDSPDOrdered)
                                {
                                    clumpData.AddNewTerminalMetaData(terminal, multirateOutputTerminal);
                                }
                                clumpData.HasDownstreamLayer = true;
                        }
                        else
                        {
                            clumpData.AddNewTerminalMetaData(multirateOutputTerminal);
                        }
                    }

                    //clump execution time is the sum of all execution times of the multirate and homogeneous nodes
                    var clumpExecutionTime = ((clumpData.HasUpstreamLayer ? 1 : 0) + (clumpData.HasDownstreamLayer ? 1 : 0) + multirateActorAttributes.ExecutionTime.SingleValue);
                    
                    //record the clump meta-data.
                    clumpData.ClumpExecutionTime = clumpExecutionTime;
                    // Stored only after ClumpExecutionTime is set, because the struct is copied in
                    // here and later changes to clumpData would not reach the stored copy.
                    _nodesToClump[node] = clumpData;
                }
            }
        }

        /// <summary>
        /// Returns true only if the node itself is clumpable and at least one immediate source or
        /// sink is a clumpable homogeneous actor. In that case it marks the node and those
        /// neighbours in _alreadyClumped, and homogeneousNodes maps each such multirate terminal to
        /// its actor.
        /// </summary>
        private bool CheckCandidacyForMultirateNode(Node multirateNodeCandidate, Dictionary<Terminal, Node> homogeneousNodes)
        {
            var isClumpable = IsMultirateClumpable(multirateNodeCandidate);

            //early termination if the multirate node cannot be clumped
            if (!isClumpable)
            {
                return false;
            }

            var multirateActorAttributes = DspDiagramDfirUtilities.GetActorAttributes(multirateNodeCandidate.DfirRoot, multirateNodeCandidate);
            
            //for each input terminal on the multirate node, check if it's homogeneous
            foreach (var multirateInputTerminal in multirateActorAttributes.InputTerminalsDSPDOrdered)
            {
                //this may be a wire or a tunnel, but assume not a structure for now.
                var sourceNode = WiringHelpers.GetImmediateSourceTerminal(multirateInputTerminal).ParentNode;

                //is the source node a tunnel? if so, return the parent
                if (sourceNode is Tunnel)
                {
                    // A tunnel is swapped for its owning structure, which IsHomogeneousClumpable
                    // then judges like any other node.
                    sourceNode = (sourceNode as Tunnel).ParentStructure;
                }

                if (IsHomogeneousClumpable(sourceNode, true))
                {
                    //mark this as a node to connect a clump of homogeneous nodes to later on.
                    homogeneousNodes.Add(multirateInputTerminal, sourceNode);
                    // Marked at once, so a later terminal or a later multirate candidate cannot
                    // claim the same homogeneous actor; for example, one actor feeding two inputs
                    // of this node is taken only for the first.
                    _alreadyClumped.Add(sourceNode, true);
                }
            }

            //for each output terminal on the multirate node, check if it's homogeneous
            foreach (var multirateOutputTerminal in multirateActorAttributes.OutputTerminalsDSPDOrdered)
            {
                //this may be a wire or a tunnel, but assume not a structure for now.
                var sinkNode = WiringHelpers.GetImmediateSinkTerminals(multirateOutputTerminal).First().ParentNode;

                //is the sink node a tunnel? if so, return the parent
                if (sinkNode is Tunnel)
                {
                    sinkNode = (sinkNode as Tunnel).ParentStructure;
                }

                if (IsHomogeneousClumpable(sinkNode, false))
                {
                    //mark this as a node to connect a clump of homogeneous nodes to later on.
                    homogeneousNodes.Add(multirateOutputTerminal, sinkNode);
                    _alreadyClumped.Add(sinkNode, true);
                }
            }

            // isClumpable is already true here, so this reduces to whether any homogeneous
            // neighbour was found; a lone multirate node is neither recorded nor marked.
            isClumpable = isClumpable && homogeneousNodes.Any();

            if (isClumpable)
            {
                _alreadyClumped.Add(multirateNodeCandidate, true);
            }

            return isClumpable;
        }

        /// <summary>
        /// Multirate means execution time and initiation interval both above 1, for example 4 and
        /// 2; parameterized actors are rejected before their single values are read.
        /// </summary>
        private bool IsMultirateClumpable(Node nodeToCheck)
        {
            var actorAttributes = DspDiagramDfirUtilities.GetActorAttributes(nodeToCheck.DfirRoot, nodeToCheck);

            if (actorAttributes.IsParameterized)
            {
                return false;
            }

            //check if the nodes have a single EI > 1 and a single II > 1
            return 
                IsMultirateCompatibleActor(nodeToCheck)
                && actorAttributes.ExecutionTime.SingleValue > 1 
                && actorAttributes.InitiationInterval.SingleValue > 1
                && !_alreadyClumped.ContainsKey(nodeToCheck);
        }

        /// <summary>
        /// Homogeneous means execution time and initiation interval both exactly 1, plus a single
        /// terminal on the side facing the multirate actor: one output when the actor lies
        /// upstream, one input when it lies downstream.
        /// </summary>
        private bool IsHomogeneousClumpable(Node nodeToCheck, bool isUpstream)
        {
            var actorAttributes = DspDiagramDfirUtilities.GetActorAttributes(nodeToCheck.DfirRoot, nodeToCheck);

            if (actorAttributes.IsParameterized)
            {
                return false;
            }

            //check if the nodes have a single EI = 1 , a single II = 1, a single I/O = 1
            if (IsHomogeneousCompatibleActor(nodeToCheck)
                && actorAttributes.ExecutionTime.SingleValue == 1
                && actorAttributes.InitiationInterval.SingleValue == 1 )
            {
                if (isUpstream ? 
                    nodeToCheck.OutputTerminals.Count == 1 
                    : nodeToCheck.InputTerminals.Count == 1)
                {
                    return !_alreadyClumped.ContainsKey(nodeToCheck);
                }
            }
            return false;
        }

        /// <summary>
        /// Unlike IsMultirateCompatibleActor, this also excludes feedback input and output nodes.
        /// </summary>
        private static bool IsHomogeneousCompatibleActor(Node node)
        {
            return
                !(node is SubdiagramNode)
                && !(node is AlvinNode)
                && !(node is HLSClumpNode)
                && !(node is HomogenousClumpNode)
                && !(node is UnwiredActorClumpNode)
                && !(node is SimpleClumpNode)
                && !(node is NationalInstruments.Dfir.DataAccessor)
                && !(node is NationalInstruments.Dfir.Tunnel)
                && !(node is NationalInstruments.Dfir.Wire)
                && !(node is NationalInstruments.Dfir.FeedbackInputNode)
                && !(node is NationalInstruments.Dfir.FeedbackOutputNode);
        }

        private static bool IsMultirateCompatibleActor(Node node)
        {
            return
                !(node is SubdiagramNode)
                && !(node is AlvinNode)
                && !(node is NationalInstruments.Dfir.DataAccessor)
                && !(node is NationalInstruments.Dfir.Tunnel)
                && !(node is NationalInstruments.Dfir.Wire)
                && !(node is HLSClumpNode)
                && !(node is HomogenousClumpNode)
                && !(node is UnwiredActorClumpNode)
                && !(node is SimpleClumpNode);
        }
        
        private void CreateActualClumps(DfirRoot dfirRoot)
        {
            DspDiagramCompileInfoAttributeHelper.GetCompileInfo(dfirRoot);

            foreach(var node in _nodesToClump.Keys)
            {
                var nodeGroup = new NodeGroup();
                var metaData = _nodesToClump[node];

                var homogeneousClumpNode = CreateClumpNode(node, metaData);
                nodeGroup.AddNodeList(metaData.InnerNodes);

                // The index-based attribute mapping below assumes that the clump's DSPD-ordered
                // terminals line up with OrderedTerminals, which is passed here.
                ClumpingUtilities.PutNodesIntoClump(dfirRoot, homogeneousClumpNode, nodeGroup, metaData.OrderedTerminals, null, null);

                //update the execution time of the clump node.
                var clumpNodeActorAttributes = DspDiagramDfirUtilities.GetActorAttributes(dfirRoot, homogeneousClumpNode);
                clumpNodeActorAttributes.ExecutionTime = StaticExecutionTime.Create(metaData.ClumpExecutionTime);

                //update the access pattern on the terminals of the clump
                var counter = 0;
                int upstreamLayerLatency = metaData.HasUpstreamLayer ? 1 : 0;
                int downstreamLayerLatency = metaData.HasDownstreamLayer ? 1 : 0;

                // One counter runs across inputs and then outputs, matching the inputs-first
                // layout of OrderedTerminals; for example, with three inputs the first output uses
                // index 3.
                foreach(var terminal in clumpNodeActorAttributes.InputTerminalsDSPDOrdered)
                {
                    UpdateTerminalAttributes(terminal, metaData, counter++, upstreamLayerLatency, downstreamLayerLatency, true);
                }

                foreach (var terminal in clumpNodeActorAttributes.OutputTerminalsDSPDOrdered)
                {
                    UpdateTerminalAttributes(terminal, metaData, counter++, upstreamLayerLatency, downstreamLayerLatency, false);
                }

                //update execution times of all inner nodes
                foreach (var clumpedNode in nodeGroup.Nodes)
                {
                    // Zeroes every grouped node, which includes the multirate node because it was
                    // the first entry of InnerNodes. The statement after this loop then gives that
                    // node the clump time, so that statement must stay after the loop.
                    DspDiagramDfirUtilities.GetActorAttributes(clumpedNode).ExecutionTime = StaticExecutionTime.Create(0);
                }

                //update the execution time of the clumped multirate node
                DspDiagramDfirUtilities.GetActorAttributes(node).ExecutionTime = StaticExecutionTime.Create(metaData.ClumpExecutionTime);
            }
        }

        /// <summary>
        /// Copies all attributes from the multirate terminal paired at index, then replaces the
        /// access pattern with one extended by the layer latencies. The pattern is left untouched
        /// when the source pattern is null.
        /// </summary>
        private static void UpdateTerminalAttributes(Terminal clumpTerminal, ClumpMetaData metaData, int index, int upstreamLayerLatency, int downstreamLayerLatency, bool isInputTerminal)
        {
            var actorTerminalAttributes = DspDiagramDfirUtilities.GetTerminalAttributes(metaData.MultirateActorTerminals[index]);
            
            //copy all directly inherited attributes to the new clump terminal
            var clumpTerminalAttributes = DspDiagramDfirUtilities.GetTerminalAttributes(clumpTerminal);
            actorTerminalAttributes.CopyAttributeFieldsTo(clumpTerminalAttributes, new NodeCopyInfo());
            
            //update the access pattern based on the homogeneous nodes in the clump
            var accessPatternAttributeValue = actorTerminalAttributes.AccessPattern;
            if(accessPatternAttributeValue != null)
            {
                Restricted.MultirateDiagram.Interfaces.Dfir.IAccessPatternAttributeValue newAccessPattern;

                if (isInputTerminal)
                {
                    // Without an upstream layer, the input pattern is extended by the downstream
                    // latency only; for example, Extend(0, 1) when a downstream layer exists.
                    if (upstreamLayerLatency == 0)
                    {
                        newAccessPattern = accessPatternAttributeValue.Extend(0, downstreamLayerLatency);
                    }
                    else
                    {
                        // With an upstream layer, only a non-parameterized block pattern whose
                        // first entry is set gets extended, for example Extend(0, 2) with both
                        // layers. Any other pattern leaves this clump input with a null access
                        // pattern.
                        if (!accessPatternAttributeValue.IsParameterized &&
                            accessPatternAttributeValue.SingleValue is BlockAccessPattern &&
                            accessPatternAttributeValue.SingleValue[0])
                        {
                            newAccessPattern = accessPatternAttributeValue.Extend(0, upstreamLayerLatency + downstreamLayerLatency);
                        }
                        else
                        {
                            newAccessPattern = null;
                        }
                    }
                }
                else
                {
                    // Equal entries mean this output comes straight from the multirate actor, so
                    // latency is split around it, for example Extend(1, 1) with both layers. An
                    // output of a downstream homogeneous actor gets Extend(2, 0) instead.
                    if (metaData.OrderedTerminals[index] == metaData.MultirateActorTerminals[index])
                    {
                        newAccessPattern = accessPatternAttributeValue.Extend(upstreamLayerLatency, downstreamLayerLatency);
                    }
                    else
                    {
                        newAccessPattern = accessPatternAttributeValue.Extend(upstreamLayerLatency + downstreamLayerLatency, 0);
                    }
                }

                clumpTerminalAttributes.AccessPattern = newAccessPattern;
            }
        }

        /// <summary>
        /// Creates the clump in the multirate node's diagram and gives it fresh actor attributes.
        /// It then copies the multirate actor's attributes over them and sets
        /// IsOnSourceModelDiagram to false.
        /// </summary>
        private static HomogeneousBuddyClumpNode CreateClumpNode(Node multirateNode, ClumpMetaData metaData)
        {
            var clumpNode = HomogeneousBuddyClumpNode.Create(multirateNode.ParentDiagram, multirateNode,
                metaData.HasUpstreamLayer, metaData.HasDownstreamLayer, metaData.TerminalToHomogeneousActorMap);
            
            DspDiagramDfirUtilities.InitializeActorAttributes(clumpNode, "ClumpActor");

            //copy all directly inherited attributes of the multirate node to the new clump
            var multirateNodeAttributes = DspDiagramDfirUtilities.GetActorAttributes(multirateNode);
            multirateNodeAttributes.CopyAttributeFieldsTo(DspDiagramDfirUtilities.GetActorAttributes(clumpNode), new NodeCopyInfo());
            DspDiagramDfirUtilities.GetActorAttributes(clumpNode).IsOnSourceModelDiagram = false;

            return clumpNode;
        }
        #endregion //Private Methods
    }
}
