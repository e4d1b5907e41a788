using System;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Control
{
    /// <summary>
    /// The iteration control harness collects the firing count for the node and determines if the
    /// criteria to invoke the next iteration has been met.
    /// </summary>
    public class BehavioralSimulationIterationControlHarness
    {
        /// <summary>
        /// Creates a behavioral simulation iteration control harness for the provided node
        /// that when triggered into the first configuration of the master iteration prevents
        /// the completion of the iteration until the expected number of data transfer events
        /// have occurred.
        /// </summary>
        public static BehavioralSimulationIterationControlHarness Create(
            DfirRoot dfirRoot,
            Node associatedNode,
            Diagram parentDiagram
            )
        {
            // Leaves FiringCountUpdateControlTerminal exposed and unwired. The caller must drive
            // it, and its value decides on each firing whether the counter advances by one or by
            // zero. This overload has no data-valid gating and no token-count scaling.
            return new BehavioralSimulationIterationControlHarness(dfirRoot, associatedNode, parentDiagram,
                null, true, null);
        }

        /// <summary>
        /// Creates a behavioral simulation iteration control harness for the provided node
        /// that counts the number of transfers rather than maintaining absolute counts for completion.
        /// </summary>
        public static BehavioralSimulationIterationControlHarness Create(
            DfirRoot dfirRoot,
            Node associatedNode,
            Diagram parentDiagram,
            Terminal dataValidTerminal,
            ITokenCount optimizedTokensPerFiring)
        {
            // Here the true-case increment is always one, so FiringCountUpdateControlTerminal
            // stays null. The required firings are divided by optimizedTokensPerFiring when that
            // is given, and the selector is also gated by dataValidTerminal when that is not null.
            return new BehavioralSimulationIterationControlHarness(dfirRoot, associatedNode, parentDiagram,
                dataValidTerminal, false, optimizedTokensPerFiring);
        }

        public Diagram NodeDiagram { get; private set; }

        public Terminal IterationCompleteTerminal { get; private set; }

        public Terminal DataOutValidTerminal { get; private set; }

        public Terminal FiringCountUpdateControlTerminal { get; private set; }

        /// <summary>
        /// Builds, in a new sandbox around the node, a fired counter and a comparison against the
        /// required firings per iteration. It also builds a case structure whose true case is where
        /// callers place the node's firing logic.
        /// </summary>
        private BehavioralSimulationIterationControlHarness(
            DfirRoot dfirRoot,
            Node associatedNode,
            Diagram parentDiagram,
            Terminal dataValidTerminal,
            bool useExternalFiringCountUpdateControl,
            ITokenCount tokenCountOverride
            )
        {
            var sandbox = BehavioralSimulationUtilities.CreateSandbox(
                parentDiagram, associatedNode, string.Concat("ICH [", associatedNode, "]"));
            var nodeDiagram = sandbox.Diagram;

            // Store a reference to this control harness on the node itself for reference
            // by later transforms to keep track of the manipulated node sandbox.
            BehavioralSimulationUtilities.SetIterationControlHarness(associatedNode, this);
            // Create a scalar feedback node to track the count of the number of times the node has fired
            var feedbackNodePair = BehavioralSimulationUtilities.CreateScalarFeedbackNode(
                nodeDiagram, associatedNode, 1, NationalInstruments.DataTypes.PFTypes.Int32,
                "ICH - Node Fired Counter");
            // We will need to build off of the two feedback node terminals a few times...
            var feedbackNodeOutputTerminal = feedbackNodePair.OutputNode.OutputTerminal;
            var feedbackNodeFeedbackTerminal = feedbackNodePair.InputNode.FeedbackTerminal;
            // Create the desired case structure that when enabled outputs a True (for the control case). 
            Diagram trueCase, falseCase;
            var caseStructure = BehavioralSimulationUtilities.CreateBooleanCaseStructure(
                nodeDiagram, associatedNode, "ICH - Node Fire Control", out trueCase, out falseCase);

            // optionally reset the node fired counter from an externally sourced control terminal
            var resetFiringCountTrigger = DspDiagramDfirUtilities.GetBehavioralSimulationAttributes(dfirRoot).MasterIterationResetSourceTerminal;
            // When the master reset source is true, this iteration reads zero instead of the
            // stored count, so counting starts afresh.
            if (resetFiringCountTrigger is not null)
            {
                var firingCountResetSelect = BehavioralSimulationUtilities.CreateNode<SelectPrimitive>(
                    nodeDiagram, dfirRoot, null, SelectPrimitive.Create);

                BehavioralSimulationUtilities.ConnectTerminals(resetFiringCountTrigger, firingCountResetSelect.STerminal);
                BehavioralSimulationUtilities.ConnectTerminals(feedbackNodeOutputTerminal, firingCountResetSelect.FTerminal);
                BehavioralSimulationUtilities.CreateAndConnectConstant(nodeDiagram, 0, PFTypes.Int32, firingCountResetSelect.TTerminal);

                // Reassigned so the comparison and the case tunnel below both read the
                // reset-adjusted count rather than the raw feedback value.
                feedbackNodeOutputTerminal = firingCountResetSelect.SelectTrueOrFalseTerminal;
            }

            // Create the IsLess boolean that calculates if the node has fired the
            // required number of times.
            var isLessPrimitive = BehavioralSimulationUtilities.CreateNode<IsLessPrimitive>(
                nodeDiagram, associatedNode, null, IsLessPrimitive.Create);

            // The correct firings per iteration might be parameter dependent
            if (BehavioralSimulationUtilities.IsFiringsPerIterationParameterized(associatedNode))
            {
                var actorAttributes = associatedNode.GetActorAttributes();
                // Each configuration's firings are divided by that configuration's token count,
                // and Math.Max keeps a zero count from dividing by zero. For example, 8 firings
                // with 4 tokens gives 2, and 7 with 2 truncates to 3. 2 with 4 gives 0, so IsLess
                // is never true and the node is never selected.
                var paramFiringsPerIterationConstant = BehavioralSimulationUtilities.InjectParameterizedArrayConstant(
                    nodeDiagram, actorAttributes.FiringsPerIteration, null,
                    (paramValue, configurationIndex) =>
                        tokenCountOverride is not null
                            ? (int)(paramValue / Math.Max(tokenCountOverride.ForConfigurationIndex(configurationIndex), 1))
                            : paramValue);

                BehavioralSimulationUtilities.ConnectTerminals(paramFiringsPerIterationConstant, isLessPrimitive.YTerminal);
            }
            else
            {
                uint firingsPerIterationValue = BehavioralSimulationUtilities.GetFiringsPerIteration(associatedNode);
                // Only configuration 0's token count is used here. Unsigned division truncates, so
                // 12 / 3 = 4 and 5 / 2 = 2.
                if (tokenCountOverride is not null) firingsPerIterationValue /= Math.Max(tokenCountOverride.ForConfigurationIndex(0), 1);

                BehavioralSimulationUtilities.CreateAndConnectConstant(nodeDiagram, firingsPerIterationValue, PFTypes.UInt32, isLessPrimitive.YTerminal);
            }

            // True while the fired count is still below the required firings, that is, while the
            // node has firings left this iteration.
            var iterationCompleteUnqualifiedTerminal = isLessPrimitive.IsXLessThanYTerminal;


            // Connect the IsLess across the constructed select boolean logic (described above)
            BehavioralSimulationUtilities.ConnectTerminals(feedbackNodeOutputTerminal, isLessPrimitive.XTerminal);

            // Set the selector to false if the IsLess is false or there is no DataValid
            if (dataValidTerminal is not null)
            {
                // With a data-valid input, the node is selected only when it has firings left and
                // its data is valid.
                var multiIterationControlAndPrimitive = BehavioralSimulationUtilities.CreateNode<AndPrimitive>(nodeDiagram, associatedNode, null, AndPrimitive.Create);

                BehavioralSimulationUtilities.ConnectTerminals(iterationCompleteUnqualifiedTerminal, multiIterationControlAndPrimitive.XTerminal);
                BehavioralSimulationUtilities.ConnectTerminals(dataValidTerminal, multiIterationControlAndPrimitive.YTerminal);

                iterationCompleteUnqualifiedTerminal = multiIterationControlAndPrimitive.IsXAndYTerminal;
            }

            // The case selector and DataOutValidTerminal both carry this possibly data-gated
            // value.
            BehavioralSimulationUtilities.ConnectTerminals(iterationCompleteUnqualifiedTerminal, ((BorderNode)caseStructure.Selector).GetOuterTerminal(0));

            // Create the IterationComplete logic to wire into the node's firing control.
            // This information bubbles out of the ICH to clear the firings-fired count and
            // also propagates to the global data-valid for use in fractional rate conversion.
            var iterationCompleteNot = BehavioralSimulationUtilities.CreateNode<NotPrimitive>(
                nodeDiagram, associatedNode, null, NotPrimitive.Create);

            // Completion negates the ungated comparison, so it turns true once the count reaches
            // the target, whatever the data-valid input.
            BehavioralSimulationUtilities.ConnectTerminals(isLessPrimitive.IsXLessThanYTerminal, iterationCompleteNot.XTerminal);

            // Create tunnels to bring in the connection for Node Fired Counter
            var nodeFiredCountTunnel = caseStructure.CreateTunnel(Direction.Input, TunnelMode.lvVariantPassOldDataAfterDeinit,
                PFTypes.Int32, PFTypes.Int32);
            // The count passes through the case structure in both cases, so the feedback node
            // always receives a value from whichever case runs.
            var nodeFiredCountFeedback = caseStructure.CreateTunnel(Direction.Output, TunnelMode.lvVariantPassOldDataAfterDeinit,
                PFTypes.Int32, PFTypes.Int32);

            // Connect the node fired count feednode to and from the tunnels
            BehavioralSimulationUtilities.ConnectTerminals(feedbackNodeOutputTerminal, nodeFiredCountTunnel.GetOuterTerminal());
            BehavioralSimulationUtilities.ConnectTerminals(nodeFiredCountFeedback.GetOuterTerminal(), feedbackNodeFeedbackTerminal);

            // Create the true case of the case structure which will provide the input for where the
            // the iteration control structure is complete.  In this case, we want to produce a zero...
            var nodeFiredCountReset = BehavioralSimulationUtilities.CreateNode<SelectPrimitive>(
                trueCase, dfirRoot, null, SelectPrimitive.Create);

            // With F = 0 and T = 1 the select yields the increment, so the counter advances by one
            // only when STerminal is true.
            BehavioralSimulationUtilities.CreateAndConnectConstant(trueCase, 0, PFTypes.Int32, nodeFiredCountReset.FTerminal);
            BehavioralSimulationUtilities.CreateAndConnectConstant(trueCase, 1, PFTypes.Int32, nodeFiredCountReset.TTerminal);

            // this is a special case...  when the structure is not nested, that is when the data input to true case
            // does not affect the count of the number of node firings, then we terminate the true if with a true constant
            // rather than this logically equivalent but asynchronously produced count-reset
            if (useExternalFiringCountUpdateControl)
            {
                // The caller must wire this terminal, because this class never connects it.
                FiringCountUpdateControlTerminal = nodeFiredCountReset.STerminal;
            }
            else
            {
                // If there is no FiringCountUpdateControl to be externally driven, terminate with true constant
                BehavioralSimulationUtilities.CreateAndConnectConstant(trueCase, true, PFTypes.Boolean, nodeFiredCountReset.STerminal);
            }

            var nodeFiredNumberIncrement = BehavioralSimulationUtilities.CreateNode<AddPrimitive>(
                trueCase, dfirRoot, null, AddPrimitive.Create);

            // Count out equals count in plus 0 or 1.
            BehavioralSimulationUtilities.ConnectTerminals(nodeFiredCountTunnel.GetInnerTerminal(trueCase.Index), nodeFiredNumberIncrement.XTerminal);
            BehavioralSimulationUtilities.ConnectTerminals(nodeFiredCountReset.SelectTrueOrFalseTerminal, nodeFiredNumberIncrement.YTerminal);
            BehavioralSimulationUtilities.ConnectTerminals(nodeFiredNumberIncrement.XPlusYTerminal, nodeFiredCountFeedback.GetInnerTerminal(trueCase.Index));

            // In the false case the count passes through unchanged.
            BehavioralSimulationUtilities.ConnectTerminals(
                    nodeFiredCountTunnel.GetInnerTerminal(falseCase.Index),
                nodeFiredCountFeedback.GetInnerTerminal(falseCase.Index));

            // Callers build the node's firing logic here, so it runs only when the selector is
            // true.
            NodeDiagram = trueCase;
            DataOutValidTerminal = iterationCompleteUnqualifiedTerminal;
            // True once the fired count is at least the required firings. It is registered as a
            // source with the iteration reset mapper.
            IterationCompleteTerminal = iterationCompleteNot.IsNotXTerminal;
            DspDiagramDfirUtilities.GetBehavioralSimulationAttributes(dfirRoot)
                .IterationResetTerminalMapper.AddSourceTerminal(IterationCompleteTerminal);
        }
    }
}
