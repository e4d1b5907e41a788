using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Analysis.Core;
using NationalInstruments.Restricted.MultirateDiagram.Analysis.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms
{
    /// <summary>
    /// This transform executes HLS clumping, which is an analysis global to DSP Builder.
    /// It results in converting parts of a SDF diagram with many nodes into a single node called an HLSClump.
    /// Each HLSClump will eventually get compiled into a cycle-accurate pipeline using the HLS flow.
    /// </summary>
    public class HLSClumpingTransform : IDfirTransform
    {
        /// <summary>
        /// Does the HLS clumping analysis which is global to the whole diagram. This allows all the actors in a diagram
        /// to take part, based on buffer sizes and dependencies, in the HLS clumping.
        /// 
        /// This transformation then take the results of the clumping analysis and 
        /// creates the HLSClumps from the nodes that were clumped. The buffer attributes discovered in the clumping
        /// adjusted are applied to the wires connecting to the new HLSClump.
        /// </summary>
        /// <param name="dfirRoot">Root to work on.</param>
        /// <param name="cancellationToken">Cancellation mechanism.</param>
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // Returning here skips every step below, so an abandoned compile gets no clumps from
            // this pass.
            if (DspDiagramMocPlugin.ShouldAbandonCompile(dfirRoot, cancellationToken)) return;

            // ToList runs the clumping analysis once and gives a list that
            // SendIndividualNodesToHLS can add single-node regions to.
            var hlsClumpingResults = DoHLSClumping(dfirRoot).ToList();
            // This runs before clumps are built, so HLS operations the analysis left out still
            // become one-node clumps in the loop below.
            SendIndividualNodesToHLS(dfirRoot, hlsClumpingResults);

            foreach (var region in hlsClumpingResults)
            {
                // The copy is taken before HandleFeedbackNodes adds entries to
                // region.ChannelHints. The buffer properties set below therefore come only from
                // the hints the region held before that call.
                var inputHints = new Dictionary<Wire, ChannelHints>(region.ChannelHints);
                // An empty region makes no clump; CreateClumpNode reads the first actor and would
                // throw on an empty region.
                if (region.Actors.Any())
                {
                    var clump = CreateClumpNode(region);
                    // HandleFeedbackNodes appends feedback nodes and constants to this copy, and
                    // the copy is what gets moved into the clump.
                    var regionActors = new List<Node>(region.Actors);
                    HandleFeedbackNodes(dfirRoot, region, regionActors);
                    ClumpingUtilities.MoveNodesToUnparameterizedClump(dfirRoot, clump, region, regionActors);
                    foreach (var hintKvp in inputHints)
                    {
                        DSPDHelpers.SetBufferProperties(hintKvp.Key, hintKvp.Value.Size, hintKvp.Value.Delay);
                    }

                    foreach (var clumpTerminal in clump.Terminals)
                    {
                        clumpTerminal.GetTerminalAttributes().AccessPattern = null;
                    }
                }
            }

            // This is a hack because feedback in streaming diagrams is busted currently. On
            // the outside of a clump, the feedback input/output get assigned to seperate clumps.
            // The feedback input node gets seperated from the inside of a clump and the output
            // nodes can't find a buddy so it gets dropped. The below null-checks just drops the
            // output node because there's no input to connect it to correctly.
            foreach (
                var temporaryClump in
                    dfirRoot.BlockDiagram.Nodes.OfType<HLSClumpNode>().Where(clump => !clump.OutputTerminals.Any()).ToList())
            {
                // If it doesn't have any output terminals, it can be removed because this inner feedback node can't
                // be connected with it's input counterpart at this point. This is temporary until feedback is mod walked.
                temporaryClump.RemoveFromGraphWithUnwire();
            }

            dfirRoot.DSPDWriteDotFile("After HLSClumpingTransform");
        }

        /// <summary>
        /// This method implements a special rule to handle feedback nodes. If a HLS Clump contains
        /// at least a single feedback output and topologically contains the corresponding feedback input,
        /// this special requirement forces the clumpingResult to include the feedback input node. By forcing
        /// this node in, we ensure the pair gets placed in the same HLS clump so the extra hackery of fixing
        /// up these nodes later is unnecessary.
        /// </summary>
        /// <param name="dfirRoot">The root.</param>
        /// <param name="region">The clump region (input and output).</param>
        /// <param name="regionActors">The clump actors.</param>
        private static void HandleFeedbackNodes(DfirRoot dfirRoot, Region<Node, Wire> region, List<Node> regionActors)
        {
            // Every feedback output in the root, nested diagrams included, is checked against this
            // region, not only the region's own actors.
            foreach (var feedbackOutputNode in dfirRoot.GetAllNodesIncludingSelf().OfType<FeedbackOutputNode>())
            {
                var sinkTerminals = feedbackOutputNode.OutputTerminal.GetImmediateSinkTerminals();
                var feedbackInputNode = feedbackOutputNode.InputNode;

                // The input node is only considered when it is not already in the region and the
                // output feeds exactly one sink terminal.
                if (!regionActors.Contains(feedbackInputNode) && sinkTerminals.HasExactly(1))
                {
                    var feedbackTargetNode = sinkTerminals.First().ParentNodePreferringStructures();
                    var nodesToBeSunk = new List<Node>();
                    var branchNode = feedbackTargetNode as BranchNode;
                    if (branchNode != null)
                    {
                        // When that sink is a branch, only the first sink of each branch output is
                        // taken as a consumer.
                        nodesToBeSunk.AddRange(
                            branchNode.OutputTerminals.Select(
                                outputTerminal =>
                                outputTerminal.GetImmediateSinkTerminals().First().ParentNodePreferringStructures()));
                    }
                    else
                    {
                        nodesToBeSunk.Add(feedbackTargetNode);
                    }

                    var feedbackSourceNode =
                        feedbackInputNode.FeedbackTerminal.GetImmediateSourceTerminal()
                                         .ParentNodePreferringStructures();
                    var feedbackInputNodeWire =
                        feedbackInputNode.FeedbackTerminal.ConnectedTerminal.ParentNode as Wire;

                    // The feedback input joins only when every consumer of the feedback output and
                    // the node driving the feedback terminal are already in the region, which
                    // keeps the pair together.
                    if (nodesToBeSunk.All(regionActors.Contains) && regionActors.Contains(feedbackSourceNode))
                    {
                        if (branchNode != null)
                        {
                            // The branch joins as well, and each of its outgoing wires gets
                            // ChannelHints(0), the same as the feedback wire below.
                            regionActors.Add(branchNode);
                            foreach (var outputTerminal in branchNode.OutputTerminals)
                            {
                                var feedbackInputBranchToOutputWire =
                                    outputTerminal.ConnectedTerminal.ParentNode as Wire;
                                region.ChannelHints[feedbackInputBranchToOutputWire] = new ChannelHints(0, 0);
                            }
                        }

                        regionActors.Add(feedbackInputNode);
                        region.ChannelHints[feedbackInputNodeWire] = new ChannelHints(0, 0);
                    }
                }
            }

            // ToList is needed because the loop adds to regionActors while going through it.
            // Inputs added by the loop above are handled here too.
            foreach (var feedbackInputNode in regionActors.OfType<FeedbackInputNode>().ToList())
            {
                var feedbackOutputNode = feedbackInputNode.OutputNode;
                var feedbackOutputWire = feedbackOutputNode.OutputTerminal.ConnectedTerminal.ParentNode as Wire;
                var feedbackInputWire = feedbackInputNode.FeedbackTerminal.ConnectedTerminal.ParentNode as Wire;

                regionActors.Add(feedbackOutputNode);
                // The feedback input wire must already have a hint, either from the analysis or
                // from the zero hint above; the indexer throws otherwise.
                region.ChannelHints[feedbackOutputWire] = region.ChannelHints[feedbackInputWire];
                var initialTokens = dfirRoot.GetActorAttributes(feedbackInputNode).CustomAttributes["InitialTokens"];
                var stcType = feedbackInputNode.FeedbackTerminal.DataType;
                // With a delay of 1 the constant keeps the terminal's type. A larger delay needs
                // one element per delayed token, e.g. delay 4 on a double gives a fixed-size array
                // of 4 doubles.
                stcType = feedbackInputNode.Delay == 1 ? stcType : stcType.MakeFixedSizeArray(feedbackInputNode.Delay);
                var values = new ParsedDataValues(
                    initialTokens, feedbackInputNode.Delay, feedbackInputNode.FeedbackTerminal.DataType);
                var constantData = values.DataForDfirConstant(stcType);
                // The initial-value constant is wired to the initialization terminal and added to
                // the actors so it moves into the clump with the pair.
                var constant = feedbackInputNode.InitializationTerminalReference.CreateObjectConstantOnTerminal(
                    constantData, stcType);
                regionActors.Add(constant);
            }
        }

        /// <summary>
        /// Adds all other actors to the list of actors.
        /// Currently all supported actors can go on HLS, but by default they are not tagged for HLS so we have to
        /// manually add them here.
        /// </summary>
        /// <param name="dfirRoot">Root.</param>
        /// <param name="clumpingResults">The output of clumping.</param>
        private static void SendIndividualNodesToHLS(DfirRoot dfirRoot, List<Region<Node, Wire>> clumpingResults)
        {
            // Candidates are top-level nodes, plus simple and unwired-actor clumps whose center
            // actor qualifies. Each such clump is added as the wrapper node, not as its center
            // actor.
            var nodesToSendToHLS = dfirRoot.BlockDiagram.Nodes.Where(RequiresHLS).ToList();
            nodesToSendToHLS.AddRange(
                dfirRoot.BlockDiagram.Nodes.OfType<SimpleClumpNode>()
                .Where(sc => RequiresHLS(sc.CenterActorNode())));
            nodesToSendToHLS.AddRange(
                dfirRoot.BlockDiagram.Nodes.OfType<UnwiredActorClumpNode>()
                .Where(uac => RequiresHLS(uac.CenterActorNode())));

            // Remove the nodes which are already HLS clumpable from the list of nodes that might be part of HLS clumpable actors.
            foreach (var node in clumpingResults.SelectMany(region => region.Actors))
            {
                nodesToSendToHLS.Remove(node);
            }

            // Each remaining candidate becomes its own region, and the region holds the node as
            // found, wrapper included.
            foreach (var node in nodesToSendToHLS)
            {
                var actualNode = node;

                if (actualNode is SimpleClumpNode)
                {
                    actualNode = ((SimpleClumpNode)node).CenterActorNode();
                }

                if (actualNode is UnwiredActorClumpNode)
                {
                    actualNode = ((UnwiredActorClumpNode)node).CenterActorNode();
                }

                if (actualNode.IsSupportedByHLS())
                {
                    // Every connected input wire gets ChannelHints(0); a connection whose parent
                    // is not a Wire is skipped.
                    var channelHints = new Dictionary<Wire, ChannelHints>();
                    foreach (var connectedWire in
                        node.InputTerminals.Where(t => t.IsConnected).Select(t => t.ConnectedTerminal.ParentNode as Wire))
                    {
                        if (connectedWire != null)
                        {
                            channelHints[connectedWire] = new ChannelHints(0, 0);
                        }
                    }

                    var attributes = ((DfirElement)node).DfirRoot.GetActorAttributes(node);
                    // Unset (zero) timing gets defaults, so a zero initiation interval becomes 1
                    // and a zero execution time becomes 100. The one-node schedule therefore never
                    // has zero values.
                    var initiationInterval = attributes.InitiationInterval.SingleValue == 0
                                                 ? 1
                                                 : attributes.InitiationInterval.SingleValue;
                    var latency = attributes.ExecutionTime.SingleValue == 0 ? 100 : attributes.ExecutionTime.SingleValue;
                    var scheduleDictionary = new Dictionary<Node, IList<int>>();
                    // The single node is scheduled at step 0.
                    scheduleDictionary[node] = new List<int>
                    {
                        0
                    };
                    var scheduleResult = new ScheduleResult<Node>(latency, 1, initiationInterval, scheduleDictionary, 1, true);

                    var newRegion =
                        new Region<Node, Wire>(
                            new List<Node>(new[]
                                {
                                    node
                                }),
                            channelHints,
                            scheduleResult);
                    clumpingResults.Add(newRegion);
                }
            }
        }

        /// <summary>
        /// Determines whether a given node is to be sent to HLS.
        /// </summary>
        /// <param name="node">Node to test.</param>
        /// <returns>true if to be sent to HLS.</returns>
        public static bool RequiresHLS(Node node)
        {
            // These are exact type tests. Only nodes of these types become single-node HLS
            // regions.
            return node is MultiplyPrimitive ||
                   node is DividePrimitive ||
                   node is ReciprocalPrimitive ||
                   node is SineAndCosinePrimitive ||
                   node is ReOrImToPolarPrimitive ||
                   node is PolarToReOrImPrimitive ||
                   node is ComplexToPolarPrimitive ||
                   node is PolarToComplexPrimitive ||
                   node is SquareRootPrimitive ||
                   node is InverseTangent2InputPrimitive ||
                   node is MultiplyAccumulateNode;
        }

        /// <summary>
        /// Launches the HLS clumping analysis, which produces a list of actors that should be clumped to HLSClumps.
        /// </summary>
        /// <param name="dfirRoot">Root.</param>
        /// <returns>List of clumping results.</returns>
        private static IEnumerable<Region<Node, Wire>> DoHLSClumping(DfirRoot dfirRoot)
        {
            // These are the same implementation options MinimumClockEstimationTransform builds its
            // analysis with.
            IAnalysisTupleMutable<Node, Wire> analysisTuple =
                NationalInstruments.Restricted.MultirateDiagram.Analysis.Dfir.DfirToAnalysisTuple.CreateAnalysisTupleUsing(dfirRoot, ImplementationOptions.FixedCredit(dfirRoot.GetDiagramAttributes().OptimizationLevel, true));

            var clumpingResult = HomogeneousClumping.Run(analysisTuple, HierarchicalVertexType.HLSHomogeneous);

            return clumpingResult;
        }

        /// <summary>
        /// Creates an HLSClump node from the results of the clumping analysis.
        /// </summary>
        /// <param name="region">Clump analysis results.</param>
        /// <returns>An HLS clump node, not yet added to the graph.</returns>
        private static HLSClumpNode CreateClumpNode(Region<Node, Wire> region)
        {
            // The clump is created on the first actor's diagram, so a region with no actors throws
            // here.
            var clump = HLSClumpNode.Create(region.Actors.First().ParentDiagram);

            clump.InitializeActorAttributes("HLSClumpActor");

            var attributes = clump.GetActorAttributes();
            // Clump timing comes from the region's schedule, so single-node regions carry the
            // defaulted interval and latency.
            attributes.InitiationInterval = StaticInitiationInterval.Create(region.InitiationInterval);
            attributes.ExecutionTime = StaticExecutionTime.Create(region.ExecutionTime);

            return clump;
        }
    }
}
