using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    ///   A <see cref="IDfirTransform"/> that decomposes feedback nodes.
    /// </summary>
    public sealed class FeedbackNodeDecomposition : IDfirTransform
    {
        /// <summary>
        /// Implements the IDfirTransform interface.
        /// </summary>
        /// <param name="dfirRoot">The DfirRoot to decompose.</param>
        /// <param name="cancellationToken">Token used to determine whether to cancel an in-progress compilation.</param>
        void IDfirTransform.Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // Originals are only collected here and removed after the loop, so the graph is not
            // changed while it is still being read for the remaining feedback nodes.
            var nodesToRemove = new List<Node>();

            // ToList takes a snapshot, because decomposition adds loops, case structures and
            // primitives to the block diagram while this loop runs.
            foreach (var feedbackInput in dfirRoot.BlockDiagram.GetAllNodes().OfType<FeedbackInputNode>().ToList())
            {
                // Both halves of the pair are always removed, even when nothing reads the output
                // and no loop code is generated.
                nodesToRemove.Add(feedbackInput);
                nodesToRemove.Add(feedbackInput.OutputNode);

                // A feedback node whose output is unconnected gets no loop code at all; removing
                // the pair is enough.
                if (feedbackInput.OutputNode.OutputTerminal.IsConnected)
                {
                    if (feedbackInput.InitializerBorderNode == null)
                    {
                        // An existing enclosing loop is reused as the iteration source. Only when
                        // there is none is a one-shot while loop built around the feedback path.
                        var enclosingLoop = FindEnclosingLoop(feedbackInput) ?? CreateAndFillLoop(feedbackInput);
                        DecomposeAttachedInitializer(feedbackInput, enclosingLoop);
                    }
                    else
                    {
                        // Adding to the removal list has no effect here, because the throw below
                        // stops the pass before the removal loop runs.
                        nodesToRemove.Add(feedbackInput.InitializerBorderNode);
                        throw new NotImplementedException("FeedbackNodes with initializers on the Loop is not yet supported!");
                    }
                }
            }
            foreach (var nodeToRemove in nodesToRemove)
            {
                nodeToRemove.RemoveFromGraphWithUnwire();
            }
        }

        private void DecomposeAttachedInitializer(FeedbackInputNode feedbackInput, Loop enclosingLoop)
        {
            var hasInitialValue = feedbackInput.InitializationTerminalReference.IsConnected;
            var delay = feedbackInput.Delay;
            ValriTor feedingBackType = GetFeedingBackType(feedbackInput, out bool isBigDelayArray);

            var diagram = feedbackInput.ParentDiagram;
            Terminal outerLeft = null;
            Terminal outerRight = null;
            Terminal innerLeft = null;
            Terminal innerRight = null;

            // The chain starts as four nulls. CreateShiftRegisterChain fills innerLeft and
            // innerRight from the innermost structure and outerLeft and outerRight from the outer
            // loop.
            CreateShiftRegisterChain(enclosingLoop, diagram, feedingBackType, ref outerLeft, ref outerRight, ref innerLeft, ref innerRight);

            // With delay 1 and no initial value, the shift register alone already gives the
            // previous value. Any other case needs a selector that picks the initial value on the
            // first iteration.
            if (delay > 1 || hasInitialValue)
            {
                var isInitialCall = feedbackInput.InitializationStyle == InitializationStyle.InitializeOnFirstCall;

                Terminal trueTerminal;
                Terminal outputTerminal;
                Terminal falseTerminal;
                Terminal selectTerminal;
                CreateCaseStructureLikeSelectPrimitive(diagram, feedingBackType, out trueTerminal, out falseTerminal, out selectTerminal, out outputTerminal);

                Terminal selectorInput;
                // For first-call initialization, the selector is true only on the first call of
                // the code, so the initial value is used once across runs.
                if (isInitialCall) // "Feedback Defaults To == Run-Time Initialization Only"
                {
                    var isInitialCallNode = IsFirstCallPrimitive.Create(diagram);
                    isInitialCallNode.OutputTerminal.DataType = SolvaNia.Boolean;
                    selectorInput = isInitialCallNode.OutputTerminal;
                }
                else // "Feedback defaults to == every run"  This seems semantically backwards, but it is correct.
                {
                    // Here a Boolean shift register starts out false, and true is written back
                    // every iteration. Its negation is therefore true on the first iteration of
                    // each run only, which selects the initial value at every run.
                    Terminal outerHolderLeft = null;
                    Terminal outerHolderRight = null;
                    Terminal innerHolderLeft = null;
                    Terminal innerHolderRight = null;

                    CreateShiftRegisterChain(enclosingLoop, diagram, SolvaNia.Boolean, ref outerHolderLeft, ref outerHolderRight, ref innerHolderLeft, ref innerHolderRight);

                    var notPrimitive = NotPrimitive.Create(diagram); 
                    notPrimitive.InputTerminal.DataType = SolvaNia.Boolean;
                    notPrimitive.OutputTerminal.DataType = SolvaNia.Boolean;
                    WiringHelpers.WireTogether(innerHolderLeft, notPrimitive.InputTerminal, SourceModelIdSource.NoSourceModelId);
                    selectorInput = notPrimitive.OutputTerminal;

                    var trueConstant = Constant.Create(diagram, true);
                    WiringHelpers.WireTogether(trueConstant.OutputTerminal, innerHolderRight, SourceModelIdSource.NoSourceModelId);
                }
                WiringHelpers.WireTogether(selectorInput, selectTerminal, SourceModelIdSource.NoSourceModelId);
                // The false branch carries the shift register's previous value, and the true
                // branch the initial value.
                WiringHelpers.WireTogether(innerLeft, falseTerminal, SourceModelIdSource.NoSourceModelId);

                var initializationSourceTerminal = feedbackInput.InitializationTerminalReference;
                // With delay greater than 1, the initial value must be a delay-long buffer, not
                // the scalar that is wired to the node.
                var initialValueSource = delay > 1 ? InsertBigDelayInitializationCode(feedbackInput, feedbackInput.ParentDiagram) : WiringHelpers.GetImmediateSourceTerminal(initializationSourceTerminal);
                WiringHelpers.WireTogether(initialValueSource, trueTerminal, SourceModelIdSource.NoSourceModelId);
                // The initialization source is disconnected from the original node only after it
                // is rewired, because GetImmediateSourceTerminal needs the wire to still exist.
                WiringHelpers.Unwire(initializationSourceTerminal);

                var feedbackSourceTerminal = feedbackInput.FeedbackTerminal;
                // The selected buffer, not the raw shift register, is the old value. The new
                // sample is written into it and the buffer is rotated before enable picks old or
                // new.
                var feedbackSourceValueTerminal = InsertBigDelayPostscriptAsNecessary(delay, diagram, WiringHelpers.GetImmediateSourceTerminal(feedbackSourceTerminal), outputTerminal, feedingBackType);
                WiringHelpers.WireTogether(InsertEnableCodeAsNecessary(diagram, outputTerminal, feedbackSourceValueTerminal, feedbackInput.EnableTerminal), innerRight, SourceModelIdSource.NoSourceModelId);
                WiringHelpers.Unwire(feedbackSourceTerminal);

                // Consumers read the delayed value taken from the selected buffer, not from the
                // value being written back.
                var outputValue = InsertBigDelayScriptAsNecessary(delay, diagram, outputTerminal, isBigDelayArray);
                var destinations = WiringHelpers.GetImmediateSinkTerminals(feedbackInput.OutputNode.OutputTerminal).ToArray();
                // The sinks are copied to an array first, because rewiring them changes the output
                // terminal's connection list while it is being walked.
                foreach (var immediateSinkTerminal in destinations)
                { 
                    WiringHelpers.WireTogether(outputValue, immediateSinkTerminal, SourceModelIdSource.NoSourceModelId);
                }
            }
            else
            {
                var feedbackSourceTerminal = feedbackInput.FeedbackTerminal;
                var feedbackSourceValueTerminal = WiringHelpers.GetImmediateSourceTerminal(feedbackSourceTerminal);
                var outputNodeOutputTerminal = feedbackInput.OutputNode.OutputTerminal;

                // When there is no delay buffer, the original output terminal stands in as the old
                // value for enable. It is still wired at this point and is removed later in
                // Execute.
                WiringHelpers.WireTogether(InsertEnableCodeAsNecessary(diagram, outputNodeOutputTerminal, feedbackSourceValueTerminal, feedbackInput.EnableTerminal), innerRight, SourceModelIdSource.NoSourceModelId);
                WiringHelpers.Unwire(feedbackSourceTerminal);

                var destinations = WiringHelpers.GetImmediateSinkTerminals(outputNodeOutputTerminal).ToArray();
                foreach (var immediateSinkTerminal in destinations)
                { 
                    // Consumers get the previous iteration's value straight from the left side of
                    // the shift register.
                    WiringHelpers.WireTogether(innerLeft, immediateSinkTerminal, SourceModelIdSource.NoSourceModelId);
                }
            }
        }

        /// <summary>
        /// Computes the feeding back type, which is the type of the outer shift registers, and the initialization constant.
        /// Generally, this is the type of the FeedbackTerminal if the delay is 1, or an array of such if the delay is greater than 1.
        /// However, if the feedback terminal is an array, we want a big delay array, which is an array whose rank is 1 greater.
        /// Example: 0,2,0,0,0,0/1/3 -> Big Delay Array of -> !!_0, !!_2, !!_0, !!_0, !!_0, !!_0, !!_1, !!_3
        /// (Here, there is no initial value specified, so 0 is used).
        /// </summary>
        /// <param name="feedbackInputNode">The FeedbackInputNode in question.</param>
        /// <returns></returns>
        private static ValriTor GetFeedingBackType(FeedbackInputNode feedbackInputNode)
        {
            // The rank-increase flag is not needed by callers of this overload.
            return GetFeedingBackType(feedbackInputNode, out bool _);
        }

        /// <summary>
        /// Computes the feeding back type, which is the type of the outer shift registers, and the initialization constant.
        /// Generally, this is the type of the FeedbackTerminal if the delay is 1, or an array of such if the delay is greater than 1.
        /// However, if the feedback terminal is an array, we want a big delay array, which is an array whose rank is 1 greater.
        /// Example: 0,2,0,0,0,0/1/3 -> Big Delay Array of -> !!_0, !!_2, !!_0, !!_0, !!_0, !!_0, !!_1, !!_3
        /// (Here, there is no initial value specified, so 0 is used).
        /// </summary>
        /// <param name="feedbackInputNode">The FeedbackInputNode in question.</param>
        /// <param name="isBigDelayArray">Output parameter, tells whether this is a big delay array.</param>
        /// <returns></returns>
        private static ValriTor GetFeedingBackType(FeedbackInputNode feedbackInputNode, out bool isBigDelayArray)
        {
            // The feedback input and output must have the same type, because one type is used for
            // both the shift register and the buffer.
            Log.Assert(2314366136, feedbackInputNode.FeedbackTerminal.DataType.Equals(feedbackInputNode.OutputNode.OutputTerminal.DataType), "Data type mismatch.");
            isBigDelayArray = false;

            var feedingBackType = feedbackInputNode.FeedbackTerminal.DataType;
            if (feedbackInputNode.Delay > 1)
            {
                if (feedingBackType.IsArray())
                {
                    isBigDelayArray = true;
                    // Example: an Int32 1D array with delay 4 gives a 2D Int32 array, so each
                    // buffer slot holds one whole array.
                    return feedingBackType.GetElementTypeUsingEphemeral().MakeArray(feedingBackType.GetRank() + 1);
                }
                else
                {
                    return feedingBackType.MakeArray();
                }
            }
            else
            {
                return feedingBackType;
            }
        }

        /// <summary>
        /// Inserts code to create/build the array as necessary.
        /// Only creates code if delay > 1.
        /// Returns the initial node.
        /// Three cases:
        ///    1. Delay == 1 and no initial value -> returns !!_0
        ///    2. Delay == N, and no initial value ->	0,0,0,0,... (N times) -> !!_0
        ///    3. Delay == N, with an initial value ->  0,2,0,0/1/3 -> !!_0, !!_2, !!_0, !!_0, !!_1, !!_3
        /// </summary>
        /// <param name="feedbackInputNode"></param>
        /// <param name="diagram"></param>
        private static Terminal InsertBigDelayInitializationCode(FeedbackInputNode feedbackInputNode, Diagram diagram)
        {
            var initialValue = feedbackInputNode.InitializationTerminalReference;
            var feedingBackType = feedbackInputNode.FeedbackTerminal.DataType;

            if (initialValue.IsConnected)
            {
                var feedingBackTypeIfBigDelay = GetFeedingBackType(feedbackInputNode);
                // A scalar feedback with an array initial value has to be resized to the delay at
                // run time. Any other combination is turned into a delay-long array with the
                // initial value in every slot.
                if (initialValue.DataType.IsArray() && !feedingBackType.IsArray())
                {
                    var arraySizePrimitive = ArraySizePrimitive.Create(diagram);
                    arraySizePrimitive.InputTerminal.DataType = feedingBackTypeIfBigDelay;

                    WiringHelpers.WireTogether(WiringHelpers.GetImmediateSourceTerminal(initialValue), arraySizePrimitive.InputTerminal, SourceModelIdSource.NoSourceModelId);

                    var structure = CaseStructure.Create(diagram);
                    structure.CreateDiagram();
                    var caseSelector = structure.Selector;

                    WiringHelpers.WireTogether(arraySizePrimitive.OutputTerminal, caseSelector.OuterTerminal, SourceModelIdSource.NoSourceModelId);

                    // Frame 0 is the default and handles array size 0 (or any value outside the
                    // range), using an all-default buffer. Frame 1 handles sizes from 1 up and
                    // fixes the user's array to the delay length.
                    caseSelector.DefaultDiagramIndex = 0;
                    caseSelector.CreateRange(1, DataRange.CreatePositivelyUnboundedRange(1));
                    var tunnel = structure.CreateTunnel(Direction.Output, TunnelMode.LastValue, feedingBackTypeIfBigDelay, feedingBackTypeIfBigDelay);

                    WiringHelpers.WireTogether(CreateDefaultDefaultDelayArray(feedbackInputNode.Delay, structure.Diagrams[0], feedingBackType), tunnel.GetInnerTerminal(0), SourceModelIdSource.NoSourceModelId);
                    WiringHelpers.WireTogether(CreateFixUpInitializeArraySizeCode(feedbackInputNode.Delay, structure.Diagrams[1], WiringHelpers.GetImmediateSourceTerminal(initialValue), caseSelector.GetInnerTerminal(1), feedingBackTypeIfBigDelay), tunnel.GetInnerTerminal(1), SourceModelIdSource.NoSourceModelId);

                    return tunnel.GetOuterTerminal(0);
                }
                else
                {
                    var bundled = InsertBigDelayArrayBundlerAsNecessary(WiringHelpers.GetImmediateSourceTerminal(initialValue));
                    return CreateDelayArray(feedbackInputNode.Delay, diagram, bundled);
                }
            }
            else
            {
                // Element type of the feedback buffer, so each default slot matches the feedback
                // value.
                var theType = GetFeedingBackType(feedbackInputNode).GetElementTypeUsingEphemeral();
                return CreateDefaultDefaultDelayArray(feedbackInputNode.Delay, diagram, theType);
            }
        }

        /// <summary>
        /// Inserts code that reverses the newest item in the new value buffer and rotates the array by one.
        /// Only inserts necessary code when the delay is greater than 1.
        /// </summary>
        /// <param name="delay">The delay on this feedback node.</param>
        /// <param name="diagram">The diagram into which to insert code.</param>
        /// <param name="incomingTerminal">The terminal computing the new value for this feedback node.</param>
        /// <param name="oldValueTerminal">The terminal computing the old value (effectively obtained by "indexing" the array at index 1).</param>
        /// <param name="feedbackType">The type of the terminal incomingTerminal.</param>
        /// <returns>The next terminal in the diagram source chain.</returns>
        /// <remarks>Presently, enable is inserted prior to (therefore after) these dataflow "rotation/reversal" terminals.  
        /// Whether the two should change order is unknown.  Potentially undesireable.</remarks>
        private static Terminal InsertBigDelayPostscriptAsNecessary(int delay, Diagram diagram, Terminal incomingTerminal, Terminal oldValueTerminal, ValriTor feedbackType)
        {
            if (delay > 1)
            {
                // ReplaceArraySubset with one element input is fed no index, so the new value is
                // written at the default position. After that the whole array is rotated by -1.
                var replaceSubset = ReplaceArraySubsetNode.Create(diagram, 1);
                replaceSubset.ArrayOutTerminal.DataType = feedbackType;
                WiringHelpers.WireTogether(oldValueTerminal, replaceSubset.ArrayInTerminal, SourceModelIdSource.NoSourceModelId);
                WiringHelpers.WireTogether(InsertBigDelayArrayBundlerAsNecessary(incomingTerminal), replaceSubset.GetElementInTerminal(0), SourceModelIdSource.NoSourceModelId);

                var invokeNode = Rotate1DArrayPrimitive.Create(diagram);
                invokeNode.ArrayInTerminal.DataType = feedbackType;
                invokeNode.ArrayOutTerminal.DataType = feedbackType;

                WiringHelpers.WireTogether(replaceSubset.ArrayOutTerminal, invokeNode.ArrayInTerminal, SourceModelIdSource.NoSourceModelId);
                // Rotating by -1 shifts every element one place toward index 0, which ages every
                // slot by one iteration per run.
                WiringHelpers.WireTogether(Constant.Create(diagram, -1).OutputTerminal, invokeNode.NTerminal, SourceModelIdSource.NoSourceModelId);

                return invokeNode.ArrayOutTerminal;
            }
            else
            {
                return incomingTerminal;
            }
        }

        /// <summary>
        /// Inserts code that indexes the delay array to get the delayed value.
        /// Only inserts code when the delay is greater than 1.
        /// </summary>
        private static Terminal InsertBigDelayScriptAsNecessary(int delay, Diagram diagram, Terminal incomingTerminal, bool isBigDelayArray)
        {
            if (delay > 1)
            {
                // Index 1 is read, which is the slot that the next postscript rotation moves to
                // the front.
                var arrayIndexNode = ArrayIndexNode.Create(diagram, incomingTerminal.DataType.GetRank(), 1);
                WiringHelpers.WireTogether(incomingTerminal, arrayIndexNode.ArrayInTerminal, SourceModelIdSource.NoSourceModelId);
                return InsertUnbundleBigDelayArrayAsNecessary(arrayIndexNode.GetElementOutTerminal(0), isBigDelayArray);
            }
            else
            {
                return incomingTerminal;
            }
        }

        /// <summary>
        /// Returns the incoming terminal unchanged unless it carries an array, which is not yet supported.
        /// </summary>
        /// <param name="incomingTerminal">The terminal coming in.</param>
        /// <returns></returns>
        private static Terminal InsertBigDelayArrayBundlerAsNecessary(Terminal incomingTerminal)
        {
            if (incomingTerminal.DataType.IsArray())
            {
                // Any array input throws. With delay 1 this is only reached for initial values,
                // because a delay of 1 never calls this from the postscript.
                throw new NotImplementedException("Clusters not yet implemented");
            }
            else
            {
                return incomingTerminal;
            }
        }

        /// <summary>
        /// Returns the incoming terminal unchanged unless isBigDelayArray, which is not yet supported.
        /// </summary>
        /// <param name="incomingTerminal">The terminal coming in.</param>
        /// <param name="isBigDelayArray">Tells whether the arrayIndex node is an element in a "bigDelayArray".  
        /// A bigDelayArray has a rank one greater than we want, so need to be reduced by indexing on only the first element.</param>
        /// <returns></returns>
        private static Terminal InsertUnbundleBigDelayArrayAsNecessary(Terminal incomingTerminal, bool isBigDelayArray)
        {
            if (isBigDelayArray)
            {
                throw new NotImplementedException("Clusters not yet implemented");
            }
            else
            {
                return incomingTerminal;
            }
        }

        /// <summary>
        /// Inserts code into the passed in DfirBlockDiagram that uses a select primitive to get either the old value or the new
        /// value dependent on the value of the enable.  
        /// </summary>
        /// <param name="diagram">The block diagram to insert code into.</param>
        /// <param name="oldValueSource">The immediate source of the old value (Xant for extant nodes).</param>
        /// <param name="newValueSource">The immediate source of the new value (X for extant nodes).</param>
        /// <param name="enableTerminal">The enable terminal of a feedback node.</param>
        /// <returns>The terminal that should be followed for the insertion of new nodes after the enable code (either enable or newValueSource)</returns>
        private static Terminal InsertEnableCodeAsNecessary(Diagram diagram, Terminal oldValueSource, Terminal newValueSource, Terminal enableTerminal)
        {
            // Insert Select Node
            if (enableTerminal != null && enableTerminal.IsConnected)
            {
                var enableSource = WiringHelpers.GetImmediateSourceTerminal(enableTerminal);
                var selectPrimitive = SelectPrimitive.Create(diagram);
                WiringHelpers.WireTogether(enableSource, selectPrimitive.SelectTerminal, SourceModelIdSource.NoSourceModelId);
                // When enable is false, the stored old value is carried forward unchanged.
                WiringHelpers.WireTogether(oldValueSource, selectPrimitive.FalseValueTerminal, SourceModelIdSource.NoSourceModelId);
                WiringHelpers.WireTogether(newValueSource, selectPrimitive.TrueValueTerminal, SourceModelIdSource.NoSourceModelId);
                return selectPrimitive.OutputTerminal;
            }

            return newValueSource;
        }

        /// <summary>
        /// Moves the feedback node, and the associated node that computes its feedback into a while loop that feeds back.
        /// </summary>
        /// <param name="feedbackInputNode">The feedback input node that will be in this new while loop.</param>
        private static Loop CreateAndFillLoop(FeedbackInputNode feedbackInputNode)
        {
            var diagram = feedbackInputNode.ParentDiagram;
            var nodeGroup = FeedbackNodePathTraversal.CollectNodesInPath(feedbackInputNode);

            var loop = WhileLoop.Create(diagram, LoopConditionType.ContinueIfTrue);
            // The condition is a constant false with continue-if-true, so the loop runs exactly
            // once for each execution. Feedback then lasts only through the shift register's state
            // between calls.
            WiringHelpers.WireTogether(Constant.Create(loop.Diagram, false).OutputTerminal, loop.LoopCondition.InputTerminal, SourceModelIdSource.NoSourceModelId);

            var terminalMap = new Dictionary<Terminal, Terminal>();
            var orderingsAdded = new HashSet<OrderConnection>();
            // DisconnectAndMove fills terminalMap with the wires it cut at the boundary. Each pair
            // is wired back together below so that the moved nodes keep their outside connections.
            loop.Diagram.DisconnectAndMove(nodeGroup, terminalMap, orderingsAdded);

            foreach (var keyValuePair in terminalMap)
            {
                var source = keyValuePair.Key;
                var sink = keyValuePair.Value; 
                WiringHelpers.WireTogether(source, sink, SourceModelIdSource.NoSourceModelId);
            }

            return loop;
        }

        /// <summary>
        /// Creates a select primitive through a CaseStructure intended to be semantically identical.  This was necessary because of a niqsort bug..
        /// </summary>
        /// <param name="diagram">The diagram into which we insert code.</param>
        /// <param name="feedbackType">The type of the tunnels, etc.</param>
        /// <param name="trueTerminal">The value returned for a "True" branch.</param>
        /// <param name="falseTerminal">The value returned for a "False" branch.</param>
        /// <param name="selectTerminal">The terminal causing us to choose the "true" branch if true</param>
        /// <param name="outputTerminal">The final output of a select primitive.</param>
        private static void CreateCaseStructureLikeSelectPrimitive(Diagram diagram, ValriTor feedbackType, out Terminal trueTerminal, out Terminal falseTerminal, out Terminal selectTerminal, out Terminal outputTerminal)
        {
            var caseStructure = CaseStructure.Create(diagram);
            caseStructure.CreateDiagram();

            var caseSelector = caseStructure.Selector;
            caseSelector.OuterTerminal.DataType = SolvaNia.Boolean;

            // Frame 0 is the false case and frame 1 the true case, which matches the inner wiring
            // of the tunnels below.
            caseSelector.CreateRange(0, DataRange.CreateSingleValueRange(false));
            caseSelector.CreateRange(1, DataRange.CreateSingleValueRange(true));

            var tunnelOneFalse = caseStructure.CreateTunnel(Direction.Input, TunnelMode.LastValue, feedbackType, feedbackType);
            var tunnelTwoTrue = caseStructure.CreateTunnel(Direction.Input, TunnelMode.LastValue, feedbackType, feedbackType);
            var tunnelThree = caseStructure.CreateTunnel(Direction.Output, TunnelMode.LastValue, feedbackType, feedbackType);

            // Each frame passes only its own input tunnel to the output, so the structure acts
            // like a select between the two values.
            WiringHelpers.WireTogether(tunnelOneFalse.GetInnerTerminal(0), tunnelThree.GetInnerTerminal(0), SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(tunnelTwoTrue.GetInnerTerminal(1), tunnelThree.GetInnerTerminal(1), SourceModelIdSource.NoSourceModelId);

            trueTerminal = tunnelTwoTrue.GetOuterTerminal(0);
            falseTerminal = tunnelOneFalse.GetOuterTerminal(0);
            selectTerminal = caseStructure.Selector.OuterTerminal;
            outputTerminal = tunnelThree.GetOuterTerminal(0);
        }

        /// <summary>
        /// This method should work whether the outerLoop is above the it's immediate parentDiagram by one or multiple levels.
        /// May throw if innerLeft/innerRight are null.
        /// </summary>
        /// <param name="outerLoop">The loop to put the shift register chain on.</param>
        /// <param name="currentDiagram">The diagram containing the innermost-structure through which we create tunnels to the outer loop.</param>
        /// <param name="feedbackType">The type of data that we're storing.</param>
        /// <param name="outerLeft">The terminal you'll need to wire from if you want to do something with this shift register outside the loop.</param>
        /// <param name="innerLeft">The terminal you'll need to wire to if you want to do something with this shift register within the loop.</param>
        /// <param name="outerRight">The terminal you'll need to wire to if you want input into this shift register outside the loop.</param>
        /// <param name="innerRight">The terminal you'll need to wire from if you want input into this shift register within the loop.</param>
        private static void CreateShiftRegisterChain(Loop outerLoop, Diagram currentDiagram, ValriTor feedbackType, ref Terminal outerLeft, ref Terminal outerRight, ref Terminal innerLeft, ref Terminal innerRight)
        {
            Structure currentStructure;
            do
            {
                // Each pass climbs one structure level, from the node's diagram out to the outer
                // loop. At least one level is always created.
                currentStructure = currentDiagram.ParentStructure;

                Terminal lOuter, lInner, rInner, rOuter;
                if (currentStructure is Loop currentLoop)
                {
                    // A CreateShiftRegister call returns the left register. The right register's
                    // inner terminal is where new values are written, and the left one's inner
                    // terminal is where old values are read.
                    var leftShift = currentLoop.CreateShiftRegister(feedbackType);
                    rInner = leftShift.InnerTerminal;
                    lInner = leftShift.AssociatedRightShiftRegister.InnerTerminal;
                    lOuter = leftShift.OuterTerminal;
                    rOuter = leftShift.AssociatedRightShiftRegister.OuterTerminal;
                }
                else
                {
                    var input = currentStructure.CreateTunnel(Direction.Input, TunnelMode.LastValue, feedbackType, feedbackType);
                    var output = currentStructure.CreateTunnel(Direction.Output, TunnelMode.LastValue, feedbackType, feedbackType);
                    rInner = input.GetInnerTerminal(currentDiagram.Index);
                    lInner = output.GetInnerTerminal(currentDiagram.Index);
                    lOuter = input.GetOuterTerminal();
                    rOuter = output.GetOuterTerminal();
                    // In other frames of a non-loop structure, the value passes straight through,
                    // so the state is not lost when that frame runs.
                    for (var i = 0; i < currentStructure.Diagrams.Count; ++i)
                    {
                        if (i != currentDiagram.Index)
                        {
                            WiringHelpers.WireTogether(input.GetInnerTerminal(i), output.GetInnerTerminal(i), SourceModelIdSource.NoSourceModelId);
                        }
                    }
                }

                // From the second level on, the pair made on the previous, inner level is wired to
                // this level's inner terminals, which links the chain outward.
                if (outerLeft != null && outerRight != null)
                {
                    WiringHelpers.WireTogether(rInner, outerLeft, SourceModelIdSource.NoSourceModelId);
                    WiringHelpers.WireTogether(lInner, outerRight, SourceModelIdSource.NoSourceModelId);
                }

                outerLeft = lOuter;
                outerRight = rOuter;

                // The innermost terminals are taken only on the first pass. They are what the
                // caller wires the feedback logic to.
                if (innerLeft == null && innerRight == null)
                {
                    innerLeft = rInner;
                    innerRight = lInner;
                }

                currentDiagram = currentStructure.ParentDiagram;
            }
            while (outerLoop != currentStructure);
        }

        /// <summary>
        /// Finds the enclosing iterator loop, or returns null if there is none.
        /// </summary>
        /// <param name="forTheNode">The node to start on.</param>
        private static Loop FindEnclosingLoop(Node forTheNode)
        {
            // The search stops at the root diagram, so only loops between the node and the root
            // count. A loop that encloses the root is not returned.
            Structure outer = forTheNode.DfirRoot;
            var current = forTheNode.ParentDiagram.ParentStructure;
            while (outer != current)
            {
                if (current is Loop currentLoop)
                {
                    return currentLoop;
                }
                current = current.ParentDiagram.ParentStructure;
            }
            return null;
        }

        /// <summary>
        /// Creates the default initialization for a delay array. (A constant with all elements equal to the "empty" value of the appropriate type.)
        /// </summary>
        /// <param name="delay">The delay of the feedback node.</param>
        /// <param name="diagram">The diagram into which to insert these nodes.</param>
        /// <param name="theType">The type of the information this feedback node stores.</param>
        /// <returns>The output terminal of the node initializing the array.</returns>
        private static Terminal CreateDefaultDefaultDelayArray(int delay, Diagram diagram, ValriTor theType)
        {
            // creates a constant with all 0's for numeric types with the size equal to delay length 
            var defaultValueConstant = Constant.CreateConstantWithDefaultValue(diagram, theType);
            return CreateDelayArray(delay, diagram, defaultValueConstant.OutputTerminal);
        }

        /// <summary>
        /// Creates an array "initialize" primitive that initializes an array with a certain length with the default value for the 
        /// elements of the array (typed according to the scalarIncomingTerminal).
        /// </summary>
        /// <param name="delay">The length of the system definition delay.</param>
        /// <param name="diagram">The diagram to insert these nodes into.</param>
        /// <param name="scalarIncomingTerminal">The value (typed) for the elements in the output array.</param>
        private static Terminal CreateDelayArray(int delay, Diagram diagram, Terminal scalarIncomingTerminal)
        {
            var initializeArray = InitializeArrayNode.Create(diagram);
            // The buffer length equals delay. Example: delay 3 with a value of 0 gives [0, 0, 0].
            WiringHelpers.WireTogether(Constant.Create(diagram, delay, SolvaNia.Int32).OutputTerminal, initializeArray.GetDimensionSizeTerminal(0), SourceModelIdSource.NoSourceModelId);
            initializeArray.ValueInTerminal.DataType = scalarIncomingTerminal.DataType;
            WiringHelpers.WireTogether(scalarIncomingTerminal, initializeArray.ValueInTerminal, SourceModelIdSource.NoSourceModelId);
            initializeArray.ArrayOutTerminal.DataType = scalarIncomingTerminal.DataType.MakeArray();
            return initializeArray.ArrayOutTerminal;
        }

        /// <summary>
        /// Creates the "fix up" code for a big delay array case where the incoming array has more than one element, and the outputted
        /// array is smaller than the size of the system definition delay.  In that case, the outputted array must have the size 
        /// computed by Max[1,SDDelay - incomingArraySize], and be bundled after the incomingArray.  This inserts that code appropriate
        /// inside the frame requiring the fixing.
        /// </summary>
        /// <param name="delay">The system definition delay (or length).</param>
        /// <param name="diagram">The diagram onto which we insert nodes.</param>
        /// <param name="arrayIncomingTerminal">The array terminal that we need to use as a template for index value extraction.</param>
        /// <param name="arraySizeTerminal">The terminal that must be decremented by one for use in indexing into another array.</param>
        /// <param name="feedingBackType">The type of the output terminal.</param>
        private static Terminal CreateFixUpInitializeArraySizeCode(int delay, Diagram diagram, Terminal arrayIncomingTerminal, Terminal arraySizeTerminal, ValriTor feedingBackType)
        {
            // Despite the name, this constant holds delay itself and not delay - 1.
            var constantDelayMinusOne = Constant.Create(diagram, delay, SolvaNia.Int32);
            var subtractFromDelay = SubtractPrimitive.Create(diagram);
            // The selector is size minus delay. Example: delay 5 with size 2 gives -3, which picks
            // frame 0.
            WiringHelpers.WireTogether(arraySizeTerminal, subtractFromDelay.XTerminal, SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(constantDelayMinusOne.OutputTerminal, subtractFromDelay.YTerminal, SourceModelIdSource.NoSourceModelId);

            var caseForNotNeedingToActuallyExtractArray = CaseStructure.Create(diagram);
            caseForNotNeedingToActuallyExtractArray.CreateDiagram();
            caseForNotNeedingToActuallyExtractArray.CreateDiagram();

            var caseSelector = caseForNotNeedingToActuallyExtractArray.Selector;
            WiringHelpers.WireTogether(subtractFromDelay.OutputTerminal, caseSelector.OuterTerminal, SourceModelIdSource.NoSourceModelId);
            // Frame 0 takes sizes below delay, frame 1 takes sizes equal to delay, and frame 2
            // takes sizes above delay.
            caseSelector.CreateRange(0, DataRange.CreateNegativelyUnboundedRange(-1));
            caseSelector.CreateRange(1, DataRange.CreateSingleValueRange(0));
            caseSelector.CreateRange(2, DataRange.CreatePositivelyUnboundedRange(1));

            var arrayInTunnel = caseForNotNeedingToActuallyExtractArray.CreateTunnel(Direction.Input, TunnelMode.LastValue, arrayIncomingTerminal.DataType, arrayIncomingTerminal.DataType);
            WiringHelpers.WireTogether(arrayIncomingTerminal, arrayInTunnel.GetOuterTerminal(), SourceModelIdSource.NoSourceModelId);
            var arrayOutputTunnel = caseForNotNeedingToActuallyExtractArray.CreateTunnel(Direction.Output, TunnelMode.LastValue, feedingBackType, feedingBackType);

            // make decrement node and wire it to index on the extractArray
            var diagramAndArrayIndexInsertion = caseForNotNeedingToActuallyExtractArray.Diagrams[0];
            var decrement = DecrementPrimitive.Create(diagramAndArrayIndexInsertion);
            WiringHelpers.WireTogether(arraySizeTerminal, decrement.InputTerminal, SourceModelIdSource.NoSourceModelId);
            var arrayIndexIntoExtractArray = ArrayIndexNode.Create(diagramAndArrayIndexInsertion, arrayIncomingTerminal.DataType.GetRank());
            WiringHelpers.WireTogether(arrayInTunnel.GetInnerTerminal(0), arrayIndexIntoExtractArray.ArrayInTerminal, SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(decrement.OutputTerminal, arrayIndexIntoExtractArray.GetIndexTerminal(0), SourceModelIdSource.NoSourceModelId);

            // make negate node and wire it to create the appropriate initialization array with that length.
            var negateToGetDataForArrayInitialize = NegatePrimitive.Create(diagramAndArrayIndexInsertion);
            // Negating size minus delay gives the count that is missing. Example: 5 - 2 = 3 slots
            // are filled with the last element of the input.
            WiringHelpers.WireTogether(caseSelector.GetInnerTerminal(0), negateToGetDataForArrayInitialize.InputTerminal, SourceModelIdSource.NoSourceModelId);

            var initializeArrayWithData = InitializeArrayNode.Create(diagramAndArrayIndexInsertion);
            var elementType = arrayIncomingTerminal.DataType.GetElementTypeUsingEphemeral();
            initializeArrayWithData.ValueInTerminal.DataType = elementType;
            initializeArrayWithData.ArrayOutTerminal.DataType = feedingBackType;
            WiringHelpers.WireTogether(negateToGetDataForArrayInitialize.OutputTerminal, initializeArrayWithData.GetDimensionSizeTerminal(0), SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(arrayIndexIntoExtractArray.GetElementOutTerminal(0), initializeArrayWithData.ValueInTerminal, SourceModelIdSource.NoSourceModelId);

            // make build array with the first element of the arrayIndex and the initializeArray
            var buildArray = BuildArrayNode.Create(diagramAndArrayIndexInsertion, 2, true);
            buildArray.GetElementInTerminal(0).DataType = feedingBackType;
            buildArray.GetElementInTerminal(1).DataType = feedingBackType;
            buildArray.ArrayOutTerminal.DataType = feedingBackType;
            WiringHelpers.WireTogether(arrayInTunnel.GetInnerTerminal(0), buildArray.GetElementInTerminal(0), SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(initializeArrayWithData.ArrayOutTerminal, buildArray.GetElementInTerminal(1), SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(buildArray.ArrayOutTerminal, arrayOutputTunnel.GetInnerTerminal(0), SourceModelIdSource.NoSourceModelId);
            // When the size equals delay, the input array is passed through unchanged.
            WiringHelpers.WireTogether(arrayInTunnel.GetInnerTerminal(1), arrayOutputTunnel.GetInnerTerminal(1), SourceModelIdSource.NoSourceModelId);

            // create an array subset with the length of the constant delay and wire it to the array out tunnel in the last frame.
            var arraySubset = ArraySubsetNode.Create(caseForNotNeedingToActuallyExtractArray.Diagrams[2], feedingBackType.GetRank());
            // When the size is larger than delay, only the first delay elements are kept.
            WiringHelpers.WireTogether(constantDelayMinusOne.OutputTerminal, arraySubset.GetLengthTerminal(0), SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(arrayInTunnel.GetInnerTerminal(2), arraySubset.ArrayInTerminal, SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(arraySubset.ArrayOutTerminal, arrayOutputTunnel.GetInnerTerminal(2), SourceModelIdSource.NoSourceModelId);

            return arrayOutputTunnel.GetOuterTerminal();
        }

        /// <summary>
        /// Collects the nodes on the paths leading from feedback output nodes back to feedback input nodes.
        /// </summary>
        private sealed class FeedbackNodePathTraversal
        {
            private readonly NodeGroup _nodeGroup;
            private readonly HashSet<int> _visited;
            private readonly List<FeedbackInputNode> _feedbackInputNodes;

            private FeedbackNodePathTraversal(NodeGroup nodeGroup)
            {
                Log.Assert(1050115520, nodeGroup != null, "Null nodeGroup.");
                _nodeGroup = nodeGroup;
                _visited = new HashSet<int>();
                _feedbackInputNodes = new List<FeedbackInputNode>();
            }

            /// <summary>
            /// Marks the node as visited and returns whether it had already been visited.
            /// </summary>
            private bool MarkNodeAsVisited(Node nodeBeingVisited)
            {
                // Node UniqueIds are keyed here, so revisiting the same node inside one traversal
                // returns early.
                return !_visited.Add(nodeBeingVisited.UniqueId);
            }

            private bool TraverseThroughOutputPathsInDepthFirstSearch(Node startNode)
            {
                Log.Assert(1219990846, !(startNode is BorderNode), "Didn't expect a bordernode.");
                // Reaching any feedback input ends this path as a member of the group. A newly
                // found input is queued, so its own output path is also collected.
                if (startNode is FeedbackInputNode feedbackInputNode)
                {
                    if (!_nodeGroup.Contains(feedbackInputNode))
                    {
                        _nodeGroup.AddNode(feedbackInputNode);
                        _feedbackInputNodes.Add(feedbackInputNode);
                    }
                    return true;
                }

                if (!MarkNodeAsVisited(startNode))
                {
                    foreach (var outputTerminal in startNode.ConnectedOutputs)
                    {
                        var nextNode = outputTerminal.ConnectedTerminal.ParentNode;
                        if (nextNode is BorderNode borderNode)
                        {
                            // A wire leaving through the current structure's own border goes
                            // outside the region and is not followed.
                            if (borderNode.ParentStructure == startNode.ParentDiagram.ParentStructure)
                            {
                                continue;
                            }
                            // A wire entering a nested structure includes that whole structure as
                            // one node.
                            nextNode = borderNode.ParentStructure;
                        }
                        // A node joins the group if any of its outputs leads back to a feedback
                        // input.
                        if (TraverseThroughOutputPathsInDepthFirstSearch(nextNode) && !_nodeGroup.Contains(startNode))
                        {
                            _nodeGroup.AddNode(startNode);
                        }
                    }
                }
                return _nodeGroup.Contains(startNode);
            }

            public static NodeGroup CollectNodesInPath(FeedbackInputNode feedbackInputNode)
            {
                Verifier.VerifyArgumentIsNotNull(feedbackInputNode, nameof(feedbackInputNode));
                var traversal = new FeedbackNodePathTraversal(new NodeGroup());
                traversal._feedbackInputNodes.Add(feedbackInputNode);
                traversal._nodeGroup.AddNode(feedbackInputNode);

                for (int i = 0; i < traversal._feedbackInputNodes.Count; i++)
                {
                    // The visited set is cleared for each feedback pair, so nodes that one pass
                    // rejected can still be found on another pass's path.
                    traversal._visited.Clear();
                    var currentInputNode = traversal._feedbackInputNodes[i];
                    var currentOutputNode = currentInputNode.OutputNode;
                    Log.Assert(1147878691, currentInputNode.OutputNode.ParentDiagram == currentInputNode.ParentDiagram, "Diagrams don't match.");
                    // Each output node must be added only once. A repeated pair would mean the
                    // queue held a duplicate.
                    Log.Assert(1161238510, !traversal._nodeGroup.Contains(currentInputNode.OutputNode), "Error in CollectNodesInPath.");
                    traversal._nodeGroup.AddNode(currentOutputNode);
                    traversal.TraverseThroughOutputPathsInDepthFirstSearch(currentOutputNode);
                }
                return traversal._nodeGroup;
            }
        }
    }
}
