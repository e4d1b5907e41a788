using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms
{
    /// <summary>
    /// Removes each feedback input/output node pair and moves its delay into initial tokens on the
    /// connection that fed it, so the loop becomes ordinary wiring.
    /// </summary>
    public class RemoveInternalFeedbackNodesTransform : IDfirTransform
    {
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            if (DspDiagramMocPlugin.ShouldAbandonCompile(dfirRoot, cancellationToken))
            {
                return;
            }

            var inputFeedbackNodes = new List<FeedbackInputNode>(dfirRoot.BlockDiagram.Nodes.OfType<FeedbackInputNode>());
            // Must run before the replacement: merged inner nodes are taken out of the list and
            // rewired here, so only the remaining pairs are replaced.
            ConsolidateBackToBackFeedbackNodes(inputFeedbackNodes);
            ReplaceFeedbackNodesWithFifoInitialization(dfirRoot, inputFeedbackNodes);

            dfirRoot.PatchAllSourceModelIdsToNearestParent();
        }

        private static void ReplaceFeedbackNodesWithFifoInitialization(DfirRoot dfirRoot, List<FeedbackInputNode> inputFeedbackNodes)
        {
            foreach (FeedbackInputNode feedbackInputNode in inputFeedbackNodes)
            {
                FeedbackOutputNode outputFeedback = feedbackInputNode.OutputNode;
                // The terminal feeding the feedback input; this is where the initial tokens end
                // up.
                Terminal terminal = feedbackInputNode.FeedbackTerminal.GetImmediateSourceTerminal();
                Node parentNodeForInsertion = terminal.ParentNode;
                // Pairs with no output node or no source parent are skipped and left in the graph.
                if (outputFeedback != null && parentNodeForInsertion != null)
                {
                    // A border node stands in for its structure, so the DataAccessor test sees the
                    // owning structure. The tokens still go on the border terminal itself.
                    if (parentNodeForInsertion is BorderNode)
                    {
                        parentNodeForInsertion = (parentNodeForInsertion as BorderNode).ParentStructure;
                    }

                    //Preserve the wiring from the sink once we remove the output feedback node.
                    var sinkTerminals = new List<Terminal>(outputFeedback.OutputTerminal.GetImmediateSinkTerminals());
                    // Read before the feedback nodes are removed at the end of this iteration.
                    string initialTokensCustomAttribute =
                        dfirRoot.GetActorAttributes(feedbackInputNode).CustomAttributes["InitialTokens"];

                    // If we are dealing with a Data Accessor we do not want to wire up feedback. We want to change the initial tokens on the 
                    // output accessor.
                    if (!(parentNodeForInsertion is DataAccessor))
                    {
                        // Each old sink of the output node is wired straight to the source, which
                        // closes the loop without the feedback nodes.
                        foreach (Terminal sink in sinkTerminals)
                        {
                            WiringHelpers.WireTogether(sink, terminal, SourceModelIdCollection.Empty, true);
                        }

                        // Holds Delay initial tokens parsed from the attribute text, typed like
                        // the feedback terminal.
                        terminal.GetTerminalAttributes().InitialTokens = new ParsedDataValues(initialTokensCustomAttribute, feedbackInputNode.Delay,
                                                                                      feedbackInputNode.FeedbackTerminal.DataType);
                    }
                    else
                    {
                        //create a new branch node
                        BranchNode branchNode = BranchNode.Create(feedbackInputNode.ParentDiagram, (uint)sinkTerminals.Count);
                        // First() throws if the feedback node carries no source model ids.
                        string branchName = "Branch_" + feedbackInputNode.SourceModelIds.First().First().SourceModelId;
                        branchNode.InTerm.DataType = feedbackInputNode.FeedbackTerminal.DataType;

                        ActorAttributes terminalOwner = branchNode.InitializeActorAttributes(branchName);
                        terminalOwner.AddTerminal(branchNode.InTerm);

                        branchNode.SetSourceModelIds(feedbackInputNode.SourceModelIds);
                        feedbackInputNode.FeedbackTerminal.GetTerminalAttributes().CopyAttributeFieldsTo(
                            branchNode.InTerm.GetTerminalAttributes(), new NodeCopyInfo());

                        // The source feeds the branch input only. Each branch output carries its
                        // own copy of the initial tokens.
                        terminal.WireTogether(branchNode.InTerm, SourceModelIdSource.CopyTarget);
                        //add all of the old sinks to the branch node
                        int branchCounter = 0;
                        foreach (Terminal sink in sinkTerminals)
                        {
                            Terminal branchOutTerm = branchNode.OutTerm(branchCounter);
                            branchOutTerm.DataType = feedbackInputNode.FeedbackTerminal.DataType;
                            terminalOwner.AddTerminal(branchOutTerm);

                            WiringHelpers.WireTogether(sink, branchOutTerm, SourceModelIdCollection.Empty, true);
                            TerminalAttributes terminalAttribute = branchOutTerm.GetTerminalAttributes();
                            // Outputs are named BranchOut0, BranchOut1, … in the order of the
                            // sinks captured above.
                            terminalAttribute.Name = "BranchOut" + branchCounter;
                            terminalAttribute.InitialTokens = new ParsedDataValues(initialTokensCustomAttribute, feedbackInputNode.Delay,
                                                                                     feedbackInputNode.FeedbackTerminal.DataType);
                            branchCounter++;
                        }
                    }

                    //adding the initial tokens is the only thing we're going to do with the back feedback node
                    feedbackInputNode.RemoveFromGraphWithUnwire();
                    // Removal comes last because the sink list and the attribute text had to be
                    // read from these nodes first.
                    outputFeedback.RemoveFromGraphWithUnwire();
                }
            }
        }

        /**
         * There are cases where a feedback node may be wired to another feedback node.
         * For example D1(D(1),<1,2>). In this case, we should combines the values into a single feedback node. D2(D(1),<1,2>).
         **/
        private static void ConsolidateBackToBackFeedbackNodes(List<FeedbackInputNode> inputFeedbackNodes)
        {
            // The filter runs to completion into a copy before the loop starts, so removing from
            // inputFeedbackNodes inside it is allowed. Only the first sink is checked, and First()
            // throws if an output node has no sinks.
            foreach (var inputFeedback in new List<FeedbackInputNode>(
                                             inputFeedbackNodes.Where(
                                                 fi => fi.OutputNode.OutputTerminal.GetImmediateSinkTerminals().First().ParentNode is FeedbackInputNode)))
            {
                var outputHasFeedback = inputFeedback.OutputNode.OutputTerminal.GetImmediateSinkTerminals().First().ParentNode as FeedbackInputNode;
                inputFeedbackNodes.Remove(inputFeedback);
                // Delays add up. An inner delay of 1 feeding an outer delay of 2 leaves one node
                // with delay 3.
                outputHasFeedback.Delay += inputFeedback.Delay;
                //Since feedback nodes have the initial value on their input we don't have to do anymore than attach the input of inputFeedback
                //to the output of outputHasFeedback.
                //Lets now merge the initial tokens

                var attrs = outputHasFeedback.GetActorAttributes().CustomAttributes;
                // The outer node's tokens come first. "1,2" followed by "3" becomes "1,2,3".
                attrs["InitialTokens"] = attrs["InitialTokens"] + "," + inputFeedback.GetActorAttributes().CustomAttributes["InitialTokens"];

                //Copy any attribute from the inner node to the ouput node
                inputFeedback.FeedbackTerminal.GetTerminalAttributes().CopyAttributeFieldsTo(
                    outputHasFeedback.FeedbackTerminal.GetTerminalAttributes(), new NodeCopyInfo());

                // Captured before unwiring, because removing the inner node disconnects it.
                Terminal terminal = inputFeedback.FeedbackTerminal.GetImmediateSourceTerminal();
                inputFeedback.OutputNode.RemoveFromGraphWithUnwire();
                inputFeedback.RemoveFromGraphWithUnwire();
                // The inner node's source now feeds the outer feedback terminal directly.
                terminal.WireTogether(outputHasFeedback.FeedbackTerminal, SourceModelIdSource.CopyTarget);
            }
        }
    }
}
