using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Nodes
{
    /// <summary>
    /// Performs prepass transformation for counter nodes
    /// </summary>
    /// <remarks>
    /// Simulating Counter
    /// ==================
    ///
    /// It simulates counter by implementing modulo counter using feedback node.
    /// If limit value is specified, modulo counter is altered accordingly
    ///
    /// Generating modulo counter:
    /// --
    ///
    /// It initialize feedback node with first call node initializing it to initial value of the counter.
    /// It also adds a constant containing the value of step size.
    ///
    /// A add node is used to add step size and value read at the feedback node. The sum becomes the output of the counter,
    /// and also flows into the feedback node to become the new feedback value.
    ///
    /// If the limit values are used, the input of select node is altered to use
    /// modulo counter if modulo counter value is less than limit value and initial value of count terminal is used otherwise.
    /// Hence count value transitions from 9 -- 0 if limit value is 10 and counter is increment by step size of 1.
    ///
    /// In case of the counter is configured to decrement by step size, the add node is changed to subtract node.
    /// In this case, the initial value of counter is also increased by step size to ensure that maximum value of modulo
    /// counter matches with initial value. The rest of implementation remains as if counter is incrementing.
    ///
    /// It also override output terminal of two nodes to ensure that it consumes budget.
    ///
    /// If reset terminal is present, instead of using initial value of count, value of reset terminal is used in the
    /// select node that controls use of modulo counter or initial value.
    ///
    /// Generating limit value or reset terminal graph:
    /// --
    ///
    /// If limit value is used, the initial value of count terminal is stored in constant. If counter is counting up,
    /// then lesser than node is used to compare sum of add node with limit value. Otherwise, sum of subtract node is
    /// subtracted by limit value and compared with step size. The output of lesser than node controls value of select node.
    ///
    /// If only reset terminal is used, it instead controls the value of select node.
    ///
    /// If both reset terminal and limit value is present, they are OR'd together and is used to control value of select node.
    ///
    /// Example Diagrams
    /// ==================
    ///
    /// Counter with reset terminal:
    /// -
    ///
    /// Direction = Increment
    ///
    ///                      false--+
    ///                       +-----v--+
    ///                       | Select |
    ///               +-------+ F    S |---+
    ///               | +-----+        |   +-----+
    ///               | |     |        |     +---v---+
    ///               | |     |  0 --->|T         F|--+
    ///               | |     +--------+    <       |  |
    ///               +-|---|-----------------+     |  |
    ///                  \  | +----------+    |     |  |
    ///                   \ +->X        Y|    |     |  |
    ///                    +--+    +     +<---+     |  |
    ///                       +----------+          |  |
    ///                                             |  |
    ///                                             |  |
    ///                                 +-----------+--+
    ///                                 |
    /// 1 --------> Resettable Counter -+--> Count
    ///
    /// </remarks>
    public static class BehavioralSimulationCounter
    {
        /// <summary>
        /// Transform counter
        /// </summary>
        /// <param name="dfirRoot">Dfir root</param>
        /// <param name="allNodes">Node list</param>
        public static void TransformCounters(this DfirRoot dfirRoot, IReadOnlyCollection<Node> allNodes)
        {

            foreach (var counterNode in allNodes.OfType<CounterNode>())
            {
                TransformCounter(counterNode);
            }
        }
        /// <summary>
        /// Replaces one counter with a feedback loop in its parent diagram, then points the
        /// counter's consumers at the loop output. The count's data type is used for every constant
        /// and arithmetic output, so the loop wraps at the counter's width.
        /// </summary>
        private static void TransformCounter(CounterNode counterNode)
        {
            var dataType = counterNode.CountTerminal.DataType;
            var diagram = counterNode.ParentDiagram;
            Terminal resetTerminalInNewDFIR = null;
            if (counterNode.IsResetTerminalPresent)
            {
                resetTerminalInNewDFIR = counterNode.ResetTerminal.GetInputTerminalElement();
                if (resetTerminalInNewDFIR == null)
                {
                    // An unwired reset gets a false constant, so the select and OR wiring stays
                    // the same as for a wired reset, but the reset never fires.
                    resetTerminalInNewDFIR = Constant.Create(diagram, false, PFTypes.Boolean).OutputTerminal;
                }
            }

            Terminal stepSizeTerminal = null;
            Terminal initialValueTerminal = null;
            Terminal addTerminal = null;
            // BigInteger lets the seed go below zero or past the word range before it is masked to
            // the word length below.
            var initialValueSimulation = new BigInteger(counterNode.InitialValue);
            switch (counterNode.Direction)
            {
                case CounterDirection.Up:
                    // Counter counting up require add node
                    var addPrimitive = diagram.CreateNode<AddPrimitive>(counterNode, null, AddPrimitive.Create);
                    // Modulo overflow makes the sum wrap at the word length instead of saturating,
                    // which is what makes this a modulo counter.
                    addPrimitive.XPlusYTerminal.Override(dataType, new WordLengthReductionMode(OverflowMode.Wrap, QuantizationMode.RoundToNearest));
                    // The feedback value is wired to X and the step constant to Y, so each output
                    // is previous + step.
                    stepSizeTerminal = addPrimitive.XTerminal;
                    initialValueTerminal = addPrimitive.YTerminal;
                    // The seed is initial minus step so the first sum equals the initial value;
                    // e.g. initial 5, step 2 seeds 3 and the first count is 5.
                    addTerminal = addPrimitive.XPlusYTerminal;
                    // Counter counting up require initial value minus step size at feedback node for corrected initialization
                    initialValueSimulation -= counterNode.StepSize;
                    break;
                case CounterDirection.Down:
                    // Counter counting down require subtract node
                    var subtractPrimitive = diagram.CreateNode<SubtractPrimitive>(counterNode, null, SubtractPrimitive.Create);
                    subtractPrimitive.XMinusYTerminal.Override(dataType, new WordLengthReductionMode(OverflowMode.Wrap, QuantizationMode.RoundToNearest));
                    // The feedback value is wired to X and the step constant to Y, so each output
                    // is previous - step.
                    stepSizeTerminal = subtractPrimitive.XTerminal;
                    initialValueTerminal = subtractPrimitive.YTerminal;
                    // The seed is initial plus step so the first difference equals the initial
                    // value; e.g. initial 5, step 2 seeds 7 and the first count is 5.
                    addTerminal = subtractPrimitive.XMinusYTerminal;
                    // Counter counting down require initial value plus step size at feedback node for corrected initialization
                    initialValueSimulation += counterNode.StepSize;
                    break;
            }

            ulong initialValueSimulationFeedbackConst;
            // Masking keeps the low WordLength bits, so a negative or oversized seed becomes its
            // wrapped bit pattern; e.g. WordLength 8 with seed -1 gives 255.
            if (counterNode.WordLength != 64)
            {
                initialValueSimulationFeedbackConst = (ulong)(initialValueSimulation & (BigInteger)((ulong)Math.Pow(2, counterNode.WordLength) - 1));
            }
            else
            {
                // 2^64 does not fit in a ulong, so the 64-bit case masks with ulong.MaxValue
                // directly.
                initialValueSimulationFeedbackConst = (ulong)(initialValueSimulation & ulong.MaxValue);
            }

            // Feedback node initialized to require initial value at first call
            var initialValueStateConstant = Constant.Create(diagram, DataServices.ConvertData(initialValueSimulationFeedbackConst, dataType), dataType);
            var feedbackNode = diagram.CreateFeedbackNodeWithFirstCallInitialization(counterNode, 1, initialValueStateConstant, "Counter");

            var feedbackOutTerminal = feedbackNode.OutputNode.OutputTerminal;
            feedbackOutTerminal.OverrideUnsafe(dataType);

            // Step size constant
            var simulationStepSize = DataServices.ConvertData(counterNode.StepSize, dataType);
            var stepSizeConst = Constant.Create(diagram, simulationStepSize, dataType);
            // This constant holds the step size even though the terminal variable is named for the
            // initial value.
            BehavioralSimulationUtilities.ConnectTerminals(stepSizeConst.OutputTerminal, initialValueTerminal);

            // With neither limit nor reset, the raw sum is both the count output and the next
            // feedback value.
            var selectTerminal = addTerminal;
            if (counterNode.IsLimitedValue || counterNode.IsResetTerminalPresent)
            {
                // If limit value or reset terminal is present, we need select node to a) select initial value when minimum/maximum value is reached, b) initialize to initial value when reset terminal is high
                var selectPrimitive = diagram.CreateNode<SelectPrimitive>(counterNode, null, SelectPrimitive.Create);
                var stSelectTerminal = selectPrimitive.STerminal;
                selectTerminal = selectPrimitive.SelectTrueOrFalseTerminal;
                BehavioralSimulationUtilities.ConnectTerminals(addTerminal, selectPrimitive.FTerminal);
                // Initial value constant
                var simulationSelectInitVal = DataServices.ConvertData(counterNode.InitialValue, dataType);
                // The select's T input gets the unadjusted initial value, not the seed. S true
                // restarts the count there, and S false passes the sum through.
                BehavioralSimulationUtilities.CreateAndConnectConstant(diagram, simulationSelectInitVal, dataType, new Terminal[] { selectPrimitive.TTerminal });

                if (counterNode.IsLimitedValue && counterNode.IsResetTerminalPresent)
                {
                    // Reset drives OR input X, and the limit test is redirected to OR input Y.
                    // stSelectTerminal must be reassigned here before the limit block wires its
                    // result into it.
                    var orPrimitive = diagram.CreateNode<OrPrimitive>(counterNode, null, OrPrimitive.Create);
                    // Use or node to decide value of select node
                    BehavioralSimulationUtilities.ConnectTerminals(orPrimitive.IsXOrYTerminal, selectPrimitive.STerminal);
                    BehavioralSimulationUtilities.ConnectTerminals(resetTerminalInNewDFIR, orPrimitive.XTerminal);
                    stSelectTerminal = orPrimitive.YTerminal;
                }
                else if (counterNode.IsResetTerminalPresent)
                {
                    // Only Reset terminal is present
                    BehavioralSimulationUtilities.ConnectTerminals(resetTerminalInNewDFIR, selectPrimitive.STerminal);
                }

                if (counterNode.IsLimitedValue)
                {
                    // Limit value nodes (subtract and it is less than)
                    var limitSubtractPrimitive = diagram.CreateNode<SubtractPrimitive>(counterNode, null, SubtractPrimitive.Create);
                    var lesserNode = diagram.CreateNode<IsLessPrimitive>(counterNode, null, IsLessPrimitive.Create);

                    var simulationStepSize2 = DataServices.ConvertData(counterNode.StepSize, dataType);

                    // Counting down restarts when previous - limit < step, that is, when one more
                    // step would go below the limit.
                    if (counterNode.Direction == CounterDirection.Down)
                    {
                        BehavioralSimulationUtilities.ConnectTerminals(feedbackOutTerminal, limitSubtractPrimitive.XTerminal);
                        object simulationLimitVal = DataServices.ConvertData(counterNode.LimitValue, dataType);
                        BehavioralSimulationUtilities.CreateAndConnectConstant(diagram, simulationLimitVal, dataType, new Terminal[] { limitSubtractPrimitive.YTerminal });
                    }
                    else
                    {
                        // Counting up restarts when limit - previous < step, that is, when one
                        // more step would go past the limit.
                        object simulationLimitVal = DataServices.ConvertData(counterNode.LimitValue, dataType);
                        BehavioralSimulationUtilities.CreateAndConnectConstant(diagram, simulationLimitVal, dataType, new Terminal[] { limitSubtractPrimitive.XTerminal });
                        BehavioralSimulationUtilities.ConnectTerminals(feedbackOutTerminal, limitSubtractPrimitive.YTerminal);
                    }

                    // The comparison works on the previous count from the feedback node, not on
                    // the new sum.
                    BehavioralSimulationUtilities.ConnectTerminals(limitSubtractPrimitive.XMinusYTerminal, lesserNode.XTerminal);
                    BehavioralSimulationUtilities.CreateAndConnectConstant(diagram, simulationStepSize2, dataType, new Terminal[] { lesserNode.YTerminal });

                    BehavioralSimulationUtilities.ConnectTerminals(lesserNode.IsXLessThanYTerminal, stSelectTerminal);
                }
            }
            // Feedback node flow - select -> feedback -> initial value and step size calculation
            BehavioralSimulationUtilities.ConnectTerminals(feedbackOutTerminal, stepSizeTerminal);
            // The feedback output feeds the add or subtract X input, and the select (or raw sum)
            // output becomes the next feedback value.
            BehavioralSimulationUtilities.ConnectTerminals(selectTerminal, feedbackNode.InputNode.FeedbackTerminal);
            // Consumers are moved to the new output before the counter is removed, so no
            // downstream wire is lost.
            BehavioralSimulationUtilities.ReplaceOutputTerminal(counterNode.CountTerminal, selectTerminal);

            // Counter node can be removed
            counterNode.RemoveFromGraphWithUnwire();
        }
    }
}
