/*
 * Rewrites dataflow graph nodes that carry fixed-size arrays into lower-level nodes, so that those
 * arrays take their default values in three cases. Execute takes a snapshot of the graph's array
 * index nodes, for loops and left shift registers, and sends each one to at most one handler.
 * Array index nodes get a bounds check whose Boolean drives a case structure, which picks either
 * the indexed element or a default constant of the element type. For loops get the same kind of
 * case structure, driven by whether the computed iteration count is greater than zero. Left shift
 * registers with an unwired input are replaced, along with their right partner, by chains of
 * feedback nodes. Each handler records the nodes it creates in a DecompositionAssociator, so that
 * old connections and nodes map onto their replacements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// Transform to ensure that Fixed-Sized Array borderNodes exhibit graphical behaviors specified in the Fixed-Sized Array contract.
    /// Graphical behaviors include:
    ///
    /// Public:
    /// - Accessing an element outside the bounds of a fixed-size array will result in a data type default value.
    ///   (Get Element)
    ///
    /// - If no connections are wired to the initialization terminal of a right shift register containing fixed size arrays
    ///   then the element(s) of the array must be initialized to their default values
    ///
    /// - When a False value is wired to the loop condition terminal of a while loop, arrays in their for loop boundary
    ///   will assume their default value even if they are not connected.
    /// </summary>
    public class FixedSizedArraysBehaviorEnforcer : IDfirTransform
    {
        /// <summary>
        /// <see cref="IDfirTransform.Execute"/>.
        /// </summary>
        /// <param name="dfirRoot"><see cref="IDfirTransform.Execute"/>.</param>
        /// <param name="cancellationToken"><see cref="IDfirTransform.Execute"/>.</param>
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // The nodes are copied with ToList before the loop runs because the handlers add nodes
            // to the graph and remove shift registers from it during iteration.
            foreach (var node in dfirRoot.GetAllNodesIncludingSelf().Where(n => n is ArrayIndexNode || n is ForLoop || n is LeftShiftRegister).ToList())
            {
                // A node is matched by at most one branch; an array index node whose inputs
                // contain no fixed-size array is left untouched.
                if (node is ArrayIndexNode arrayIndexNode && arrayIndexNode.InputTerminals.Any(t => t.DataType.IsOrContainsFixedSizeArray()))
                {
                    // Handles both unwired first indices and multi-chunk nodes before adding the
                    // out-of-bounds default logic.
                    HandleArrayIndexNode(arrayIndexNode);
                }
                else if (node is ForLoop forLoop && forLoop.OutputTerminals.Any(ShouldDecomposeForDefaultValueOnZeroIterations))
                {
                    // The loop is handled once even when several output terminals qualify;
                    // HandleForLoopOutputTunnels then treats each qualifying terminal itself.
                    HandleForLoopOutputTunnels(forLoop);
                }
                else if (node is LeftShiftRegister leftShiftRegister && ShouldDecomposeShiftRegister(leftShiftRegister))
                {
                    // Replaces the left register and its associated right register, and removes
                    // both from the graph.
                    HandleUninitializedShitRegister(leftShiftRegister);
                }
            }
        }

        /// <summary>
        /// Replaces a shift register pair with one feedback node pair per history depth, chained so
        /// that each deeper left element sees the value from one more iteration back. For history
        /// depth 2, the right register's source feeds feedback 0. Feedback 0's output drives left
        /// element 0 and also feeds feedback 1, whose output drives left element 1.
        /// </summary>
        private void HandleUninitializedShitRegister(LeftShiftRegister leftShiftRegister)
        {
            var decompositionAssociator = new DecompositionAssociator();
            var leftNewNodes = new List<Node>();
            var rightNewNodes = new List<Node>();

            var rightShiftRegister = leftShiftRegister.AssociatedRightShiftRegister;
            // The feedback nodes are created on this loop's inner diagram.
            var loop = leftShiftRegister.ParentStructure as Loop;

            // The value wired into the right register from inside the loop becomes the head of the
            // feedback chain. It also becomes the exit tunnel's source when the right register is
            // used outside the loop.
            Terminal lastSourceTerminal = WiringHelpers.GetImmediateSourceTerminal(rightShiftRegister.InnerTerminal);
            // This must run before the loop below, because the loop reassigns lastSourceTerminal
            // to each feedback output in turn.
            WireRightShiftRegisterOutput(rightShiftRegister, lastSourceTerminal, decompositionAssociator, rightNewNodes);

            for (int historyDepth = 0; historyDepth < leftShiftRegister.HistoryDepth; historyDepth++)
            {
                // Each depth gets its own feedback pair, typed like that depth's left inner
                // terminal.
                var dataType = leftShiftRegister.GetInnerTerminal(0, historyDepth).DataType;
                var feedbackNodeCreator = FeedbackNodeCreator.Create(loop.Diagram, false, 1, InitializationStyle.InitializeOnCompileLoad, null, dataType);
                var feedbackInputNode = feedbackNodeCreator.InputNode;
                var feedbackOutputNode = feedbackNodeCreator.OutputNode;
                // Input nodes are tracked with the right register and output nodes with the left
                // one, matching the side of the original pair each one stands in for.
                rightNewNodes.Add(feedbackInputNode);
                leftNewNodes.Add(feedbackOutputNode);

                var shiftRegisterInputTerminal = leftShiftRegister.GetOuterTerminal(historyDepth);
                // A wired initializer for this depth is carried into the loop through a tunnel. An
                // unwired one is replaced by a default-value constant, which is what gives an
                // uninitialized fixed-size array its default contents.
                WireFeedbackNodeInitializerTerminal(feedbackOutputNode, shiftRegisterInputTerminal, leftNewNodes);

                // Depth 0 is fed by the loop body's value, and each later depth by the previous
                // depth's feedback output.
                WiringHelpers.WireTogether(lastSourceTerminal, feedbackInputNode.FeedbackTerminal, SourceModelIdSource.NoSourceModelId);
                lastSourceTerminal = feedbackOutputNode.OutputTerminal;
                // Consumers of the left register's element at this depth are moved onto the
                // feedback output that now supplies that value.
                DecompositionAssociator.UpdateConnectionAndDebugPoint(leftShiftRegister.GetInnerTerminal(0, historyDepth), lastSourceTerminal);
            }

            // Associations and decomposition marks are recorded while both registers are still in
            // the graph, before they are unwired and removed.
            decompositionAssociator.UpdateNodes(leftShiftRegister, leftNewNodes);
            decompositionAssociator.UpdateNodes(rightShiftRegister, rightNewNodes);
            leftNewNodes.ForEach(BorderNodeDecompositionHelpers.MarkAsPartOfDecomposedBorderNode);
            rightNewNodes.ForEach(BorderNodeDecompositionHelpers.MarkAsPartOfDecomposedBorderNode);
            leftShiftRegister.RemoveFromGraphWithUnwire();
            rightShiftRegister.RemoveFromGraphWithUnwire();
        }

        /// <summary>
        /// Guards each qualifying output of the loop so that it yields a type default when the loop
        /// runs zero times.
        /// </summary>
        private void HandleForLoopOutputTunnels(ForLoop forLoop)
        {
            var newNodes = new List<Node>();
            var decompositionAssociator = new DecompositionAssociator();

            // First rewrites the loop's count terminal so that it receives the smallest of the
            // auto-indexed input sizes and any count that is already wired.
            WireLoopMax(forLoop, forLoop.LoopMax);

            var greaterThan0Node = IsGreaterThan0Primitive.Create(forLoop.ParentDiagram);
            newNodes.Add(greaterThan0Node);
            // The count terminal's outer connection is associated with the test's input, so the
            // greater-than-zero test sees the same iteration count that the loop receives.
            decompositionAssociator.UpdateConnections(forLoop.LoopMax.OuterTerminal, greaterThan0Node.InputTerminal);

            // One case structure is scripted for each qualifying terminal, and all of them share
            // the single greater-than-zero result.
            foreach (Terminal terminal in forLoop.OutputTerminals.Where(ShouldDecomposeForDefaultValueOnZeroIterations))
            {
                ScriptDefaultValueSelectionLogic(forLoop, terminal, greaterThan0Node.OutputTerminal, newNodes, decompositionAssociator);
            }
        }

        private void HandleArrayIndexNode(ArrayIndexNode arrayIndexNode)
        {
            var arrayIndexNodesCreated = new List<ArrayIndexNode>();
            // An unwired first index is dealt with before the node's chunks are examined.
            GrowableArrayIndexDecompositionHelper.HandleUnwiredFirstIndex(arrayIndexNode);
            // A node with several chunks is split into single-chunk nodes, because the bounds
            // logic below only reads chunk 0's indices and element output.
            if (arrayIndexNode.NumberOfChunks > 1)
            {
                arrayIndexNodesCreated.AddRange(GrowableArrayIndexDecompositionHelper.DecomposeMultiChunkArrayIndexNode(arrayIndexNode).OfType<ArrayIndexNode>());
            }
            else
            {
                arrayIndexNodesCreated.Add(arrayIndexNode);
            }
            // Each resulting node gets its own in-bounds test and its own default-value selection.
            arrayIndexNodesCreated.ForEach(HandleArrayIndexDefaultValueWhenOutOfBounds);
        }

        #region Helper Methods

        #region Decomposition Predicates

        /// <summary>
        /// True when any input terminal at all is unwired and the inner data type is, or contains,
        /// a fixed-size array.
        /// </summary>
        private static bool ShouldDecomposeShiftRegister(LeftShiftRegister leftShiftRegister)
        {
            // Only decompose the shift register if it has an unwired initialization terminal and contains fixed-size arrays.
            return leftShiftRegister.InputTerminals.Any(t => !t.IsConnected) && leftShiftRegister.InnerTerminal.DataType.IsOrContainsFixedSizeArray();
        }

        #endregion

        #region Shift Register Decomposition Helpers

        /// <summary>
        /// Gives one feedback output node its initial value, taken from the register's own
        /// initializer when that is wired, or from a default constant otherwise.
        /// </summary>
        private static void WireFeedbackNodeInitializerTerminal(FeedbackOutputNode feedbackOutputNode, Terminal shiftRegisterInputTerminal, List<Node> leftNewNodes)
        {
            if (shiftRegisterInputTerminal.IsConnected)
            {
                WireFeedbackInitializerWithShiftRegisterInitializationSource(shiftRegisterInputTerminal, feedbackOutputNode, leftNewNodes);
            }
            else
            {
                var wireWithDefaultValueConstant = WireWithDefaultValueConstant(feedbackOutputNode.InitialValueInTerminal, shiftRegisterInputTerminal.DataType);
                leftNewNodes.Add(wireWithDefaultValueConstant);
            }
        }

        /// <summary>
        /// The initializer's source lies outside the loop, so a last-value input tunnel carries it
        /// onto the loop's diagram. There the feedback output's initial-value terminal can be wired
        /// to it.
        /// </summary>
        private static void WireFeedbackInitializerWithShiftRegisterInitializationSource(Terminal shiftRegisterInitializationSource, FeedbackOutputNode feedbackOutputNode, List<Node> leftNewNodes)
        {
            // Carry shift register initialization out onto the source
            var initializationTunnel = feedbackOutputNode.ParentDiagram.ParentStructure.CreateTunnel(Direction.Input, TunnelMode.LastValue, shiftRegisterInitializationSource.DataType, shiftRegisterInitializationSource.DataType);
            leftNewNodes.Add(initializationTunnel);

            // The tunnel is fed from the terminal that currently drives the register's
            // initializer, not from the initializer itself, because the initializer is removed
            // along with the register.
            WiringHelpers.WireTogether(WiringHelpers.GetImmediateSourceTerminal(shiftRegisterInitializationSource), initializationTunnel.GetOuterTerminal(), SourceModelIdSource.SourceTerminal);
            // Wire the tunnel to the feedback node
            WiringHelpers.WireTogether(initializationTunnel.GetInnerTerminal(), feedbackOutputNode.InitialValueInTerminal, SourceModelIdSource.SourceTerminal);
        }

        /// <summary>
        /// Acts only when the right register's value is used outside the loop. In that case a
        /// last-value output tunnel takes the loop body's value and inherits the register's outside
        /// consumers. When the register is unwired outside, nothing is created.
        /// </summary>
        private static void WireRightShiftRegisterOutput(RightShiftRegister rightShiftRegister, Terminal rightShiftRegisterSource, DecompositionAssociator associator, List<Node> rightNewNodes)
        {
            var rightShiftRegisterOuterTerminal = rightShiftRegister.OuterTerminal;
            if (rightShiftRegisterOuterTerminal.IsConnected)
            {
                var exitTunnel = rightShiftRegister.ParentStructure.CreateTunnel(Direction.Output, TunnelMode.LastValue, rightShiftRegisterOuterTerminal.DataType, rightShiftRegisterOuterTerminal.DataType);
                WiringHelpers.WireTogether(rightShiftRegisterSource, exitTunnel.GetInnerTerminal(), SourceModelIdSource.SourceTerminal);
                associator.UpdateConnections(rightShiftRegisterOuterTerminal, exitTunnel.GetOuterTerminal());
                rightNewNodes.Add(exitTunnel);
            }
        }

        #endregion

        #region For Loop Decomposition Helpers

        /// <summary>
        /// Qualifies an output terminal whose type is, or contains, a fixed-size array and whose
        /// parent node is either an output tunnel or a right shift register whose left partner has
        /// an unwired outer terminal.
        /// </summary>
        private static bool ShouldDecomposeForDefaultValueOnZeroIterations(Terminal terminal)
        {
            return terminal.Direction == Direction.Output && terminal.DataType.IsOrContainsFixedSizeArray() && (
                    IsTunnelOutput(terminal) || IsRightShiftRegisterWithInitializedLeftRegister(terminal));
        }

        /// <summary>
        /// True only for a right shift register whose associated left register has an unwired outer
        /// terminal; false for any other parent node.
        /// </summary>
        private static bool IsRightShiftRegisterWithInitializedLeftRegister(Terminal terminal)
        {
            var rightShiftRegister = terminal.ParentNode as RightShiftRegister;
            if (rightShiftRegister != null &&
                !rightShiftRegister.AssociatedLeftShiftRegister.OuterTerminal.IsConnected)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True only when the terminal's parent node is a tunnel whose direction is output.
        /// </summary>
        private static bool IsTunnelOutput(Terminal terminal)
        {
            var tunnel = terminal.ParentNode as Tunnel;
            if (tunnel != null && tunnel.Direction == Direction.Output)
            {
                return true;
            }

            return false;
        }
        #endregion

        #region Array Index Node Decomposition Helpers

        /// <summary>
        /// Builds one in-bounds Boolean from chunk 0's wired indices and guards element output 0
        /// with it.
        /// </summary>
        private void HandleArrayIndexDefaultValueWhenOutOfBounds(ArrayIndexNode node)
        {
            var newNodes = new List<Node>();
            var associator = new DecompositionAssociator();
            Terminal isInRangeSourceTerminal = IsIndexInBoundsLogic(node, newNodes, associator);
            // Set the output terminal to the default value if the index is out of bounds
            ScriptDefaultValueSelectionLogic(node, node.GetElementOutTerminal(0), isInRangeSourceTerminal, newNodes, associator);
        }
        #endregion

        #region Common Decomposition Helpers

        /// <summary>
        /// Selects between a default value in a constant case and the given terminal in the selector case.
        /// </summary>
        /// <param name="node">Node to use for associator.</param>
        /// <param name="outputTerminal">Terminal whose value is replaced by the default value if nonDefaultValueCondition is False.</param>
        /// <param name="nonDefaultValueConditionTerminal">The terminal whose value will determine if the default value should be used.</param>
        /// <param name="newNodes">The new nodes uesd in the decomposition.</param>
        /// <param name="associator">Decomposition Associator for updating the mappings from the old output to the new output.</param>
        private static void ScriptDefaultValueSelectionLogic(Node node, Terminal outputTerminal,
                                              Terminal nonDefaultValueConditionTerminal,
                                              IList<Node> newNodes, DecompositionAssociator associator)
        {
            // Diagram 0, selected by True, passes the original value through; diagram 1, selected
            // by False, yields the default value.
            var caseStructure = AddCaseStructureForSelectingDefaultValue(nonDefaultValueConditionTerminal, outputTerminal.DataType, newNodes);
            // Existing consumers are moved to the case output before the original terminal is
            // wired into the case input, so the new wire into the case is not among those
            // consumers.
            associator.UpdateConnections(outputTerminal, caseStructure.OutputTerminals.First());
            WiringHelpers.WireTogether(outputTerminal, caseStructure.Tunnels.First(t => t.Direction == Direction.Input).GetOuterTerminal(), SourceModelIdSource.NoSourceModelId);
            associator.UpdateNodes(node, newNodes);
        }

        private static CaseStructure AddCaseStructureForSelectingDefaultValue(Terminal selectorSource, ValriTor defaultValueType, IList<Node> newNodes)
        {
            // The case structure is placed on the selector source's diagram, next to the node
            // being guarded.
            var caseStructure = CaseStructure.Create(selectorSource.ParentDiagram);
            caseStructure.CreateDiagram();
            var selector = caseStructure.Selector;

            selector.SetDataType(SolvaNia.Boolean);
            // Diagram 0 is the default and matches True, while diagram 1 matches False. A True
            // selector, meaning the index is in range or the loop ran at least once, keeps the
            // original value.
            selector.DefaultDiagramIndex = 0;
            selector.CreateRange(0, DataRange.CreateSingleValueRange(true));
            selector.CreateRange(1, DataRange.CreateSingleValueRange(false));
            WiringHelpers.WireTogether(selectorSource, selector.OuterTerminal, SourceModelIdSource.NoSourceModelId);

            // One output tunnel collects the result from both diagrams, and one input tunnel
            // brings in the original value.
            var tunnelToConstantDiagram = caseStructure.CreateTunnel(Direction.Output, TunnelMode.LastValue, defaultValueType, defaultValueType);
            var tunnelFromTerm1 = caseStructure.CreateTunnel(Direction.Input, TunnelMode.LastValue, defaultValueType, defaultValueType);

            // In diagram 1 the output is a default constant of the type; in diagram 0 the input
            // tunnel is wired straight through to the output.
            WireWithDefaultValueConstant(tunnelToConstantDiagram.GetInnerTerminal(1), defaultValueType);
            WiringHelpers.WireTogether(tunnelFromTerm1.GetInnerTerminal(0), tunnelToConstantDiagram.GetInnerTerminal(0), SourceModelIdSource.NoSourceModelId);
            newNodes.Add(caseStructure);

            return caseStructure;
        }

        private static Constant WireWithDefaultValueConstant(Terminal sinkTerminal, ValriTor defaultValueType)
        {
            // The constant is created on the sink's own diagram, so when the sink is inside a case
            // diagram the constant lands in that same diagram.
            var constant = Constant.Create(sinkTerminal.ParentDiagram, defaultValueType.CreateDefaultValue(), defaultValueType);
            WiringHelpers.WireTogether(constant.OutputTerminal, sinkTerminal, SourceModelIdSource.NoSourceModelId);
            return constant;
        }

        /// <summary>
        /// Creates new logic in the form of data terminal that serves as predicate to a disconnected border node being IN RANGE or NOT.
        /// </summary>
        /// <param name="node">Node to used to locate terminal for now.</param>
        /// <param name="newNodes">List to which new nodes are added.</param>
        /// <param name="associator">Decomposition associator to update.</param>
        /// <returns>Data Terminal which should be used to determine if index to array in bounds.</returns>
        private static Terminal IsIndexInBoundsLogic(ArrayIndexNode node, IList<Node> newNodes, DecompositionAssociator associator)
        {
            // Holds one Boolean for each wired index dimension; unwired dimensions are not
            // range-checked.
            var isInRangeTerminals = new List<Terminal>();

            var arrayInTerminal = node.ArrayInTerminal;
            // Shared by ref across dimensions, so an array that is not fixed-size gets a single
            // size primitive.
            ArraySizePrimitive arraySizePrimitive = null;

            for (int dimension = 0; dimension < node.NumberOfValidDimensions; dimension++)
            {
                var indexTerminal = node.GetIndexTerminal(0, dimension);

                if (indexTerminal.IsConnected)
                {
                    var dimensionSizeTerminal = ScriptDimensionSize(arrayInTerminal, dimension, ref arraySizePrimitive, newNodes, associator);

                    // For a 2D fixed array sized 3 by 4 indexed at row 2 and column 4, the row
                    // test over 0 to 2 passes and the column test over 0 to 3 fails. The combined
                    // result is therefore False, and the element output becomes the default.
                    Terminal isInRangeTerminal = ScriptIsIndexInRangeLogic(dimensionSizeTerminal, indexTerminal, associator, newNodes);
                    isInRangeTerminals.Add(isInRangeTerminal);
                }
            }

            return ScriptAndsForTerminals(isInRangeTerminals, newNodes);
        }

        /// <summary>
        /// Checks that 0 ≤ index ≤ size − 1, with both limits inclusive. For size 4 the upper limit
        /// is 3, so index 3 is in range while 4 and −1 are not.
        /// </summary>
        private static Terminal ScriptIsIndexInRangeLogic(Terminal arraySizeTerm, Terminal indexTerm, DecompositionAssociator associator, IList<Node> newNodes)
        {
            var constant = Constant.Create(arraySizeTerm.ParentDiagram, 0, SolvaNia.Int32);
            newNodes.Add(constant);

            var inRangeAndCoerce = InRangeAndCoercePrimitive.Create(arraySizeTerm.ParentDiagram);
            WiringHelpers.WireTogether(constant.OutputTerminal, inRangeAndCoerce.LowerLimitTerminal, SourceModelIdSource.NoSourceModelId);
            inRangeAndCoerce.IncludeLow = true;
            inRangeAndCoerce.IncludeHigh = true;
            newNodes.Add(inRangeAndCoerce);

            var decrementNode = DecrementPrimitive.Create(arraySizeTerm.ParentDiagram);
            decrementNode.SetAllDataTypes(SolvaNia.Int32);
            WiringHelpers.WireTogether(arraySizeTerm, decrementNode.InputTerminal, SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(decrementNode.OutputTerminal, inRangeAndCoerce.UpperLimitTerminal, SourceModelIdSource.NoSourceModelId);
            // The index terminal's connection is associated with the range test's value input, so
            // the test sees the same index that the node receives.
            associator.UpdateConnections(indexTerm, inRangeAndCoerce.ValueInTerminal);
            newNodes.Add(decrementNode);

            return inRangeAndCoerce.IsInRangeTerminal;
        }

        private static Terminal ScriptDimensionSize(Terminal arrayInTerminal, int dimension, IList<Node> newNodes, DecompositionAssociator associator)
        {
            ArraySizePrimitive ignoredArraySizePrimitive = null;
            return ScriptDimensionSize(arrayInTerminal, dimension, ref ignoredArraySizePrimitive, newNodes, associator);
        }

        private static Terminal ScriptDimensionSize(Terminal arrayInTerminal, int dimension, ref ArraySizePrimitive arraySizePrimitive, IList<Node> newNodes, DecompositionAssociator associator)
        {
            var arrayRank = arrayInTerminal.DataType.GetRank();

            Terminal dimensionSizeTerminal;
            // A fixed-size array's sizes are known from its type, so a constant is used instead of
            // a runtime size primitive.
            if (arrayInTerminal.DataType.IsFixedSizeArray())
            {
                var sizeConstant = ScriptSizeConstantForDimension(arrayInTerminal, dimension);
                dimensionSizeTerminal = sizeConstant.OutputTerminal;
                newNodes.Add(sizeConstant);
            }
            else
            {
                if (arraySizePrimitive == null)
                {
                    // Only construct one size primitive per array
                    arraySizePrimitive = ArraySizePrimitive.Create(arrayInTerminal.ParentDiagram);
                    newNodes.Add(arraySizePrimitive);
                    associator.UpdateConnections(arrayInTerminal, arraySizePrimitive.InputTerminal);
                }
                // For an array of rank above 1, the size primitive's output is indexed by
                // dimension to get that dimension's size; a 1D array's size output is used
                // directly.
                if (arrayRank > 1)
                {
                    dimensionSizeTerminal = IndexArraySizeResultForDimension(arraySizePrimitive, dimension, newNodes);
                }
                else
                {
                    dimensionSizeTerminal = arraySizePrimitive.OutputTerminal;
                }
            }
            return dimensionSizeTerminal;
        }

        private static Terminal IndexArraySizeResultForDimension(ArraySizePrimitive arraySizePrimitive, int dimension,
            IList<Node> newNodes)
        {
            // Selects entry dimension from the size primitive's output. For sizes [3, 4] and
            // dimension 1, it outputs 4.
            var dimensionExtractionNode = ArrayIndexNode.Create(arraySizePrimitive.ParentDiagram, 1, 1);
            WiringHelpers.WireTogether(dimensionExtractionNode.ArrayInTerminal, arraySizePrimitive.OutputTerminal, SourceModelIdSource.NoSourceModelId);

            var dimensionIndexConstant = Constant.Create(dimensionExtractionNode.ParentDiagram, dimension, SolvaNia.Int32);
            WiringHelpers.WireTogether(dimensionIndexConstant.OutputTerminal, dimensionExtractionNode.GetIndexTerminal(0, 0), SourceModelIdSource.NoSourceModelId);

            EnumerableHelper.AddRange(newNodes, new Node[] { dimensionExtractionNode, dimensionIndexConstant });
            return dimensionExtractionNode.GetElementOutTerminal(0);
        }

        private static Constant ScriptSizeConstantForDimension(Terminal arrayTerminal, int dimension)
        {
            // Rank sizes are read from the data type and cast to int, and dimension is a
            // zero-based position among them.
            var dimensionSize = arrayTerminal.DataType.GetRankSizes().Select(x => (int)x).ElementAt(dimension);
            return Constant.Create(arrayTerminal.ParentDiagram, dimensionSize, SolvaNia.Int32);
        }

        /// <summary>
        /// Folds the Booleans from left to right: for a, b and c it builds And(And(a, b), c) and
        /// returns the last And's output. A single terminal is returned as it is, with no And node.
        /// </summary>
        private static Terminal ScriptAndsForTerminals(List<Terminal> booleanTerminals, IList<Node> newNodes)
        {
            Terminal resultTerminal;
            if (booleanTerminals.Count == 1)
            {
                resultTerminal = booleanTerminals.First();
            }
            else
            {
                var firstTerminal = booleanTerminals.First();
                var parentDiagram = firstTerminal.ParentDiagram;

                // We have more than one so we need a bunch of And Primitives
                AndPrimitive andPrimitive = null;
                foreach (var terminal in booleanTerminals.Skip(1))
                {
                    andPrimitive = AndPrimitive.Create(parentDiagram);
                    newNodes.Add(andPrimitive);
                    andPrimitive.SetAllDataTypes(SolvaNia.Boolean);
                    WiringHelpers.WireTogether(firstTerminal, andPrimitive.XTerminal, SourceModelIdSource.NoSourceModelId);
                    WiringHelpers.WireTogether(terminal, andPrimitive.YTerminal, SourceModelIdSource.NoSourceModelId);
                    firstTerminal = andPrimitive.OutputTerminal;
                }

                resultTerminal = andPrimitive.OutputTerminal;
            }

            return resultTerminal;
        }
        #endregion

        #region Loop Max Helper Methods
        /// <summary>
        /// Wires the loopMaxBorderNode into a new build array node that has all of the size information using size,
        /// and finally takes the min of that array.
        /// </summary>
        /// <param name="structure">The structure to gather the associated tunnels from</param>
        /// <param name="maxBorderNode">The max border node</param>
        private static void WireLoopMax(Structure structure, BorderNode maxBorderNode)
        {
            var newNodes = new List<Node>();
            var decompositionAssociator = new DecompositionAssociator();

            var autoIndexingTunnels = structure.BorderNodes
                .OfType<Tunnel>()
                .Where(bn => bn.Direction == Direction.Input && bn.Mode == TunnelMode.AutoIndexing && bn.InputTerminals.First().DataType.IsArray())
                .ToList();

            var sizeArraySize = autoIndexingTunnels.Count;
            if (sizeArraySize <= 0)
            {
                return;
            }

            // The build-array input count is one per auto-indexing tunnel, plus one for a count
            // that is already wired. With inputs of sizes 5 and 3 and a wired count of 4, the
            // array is [5, 3, 4], and its minimum, 3, becomes the count.
            int buildArrayIndex = maxBorderNode.GetOuterTerminal(0).IsConnected ? sizeArraySize + 1 : sizeArraySize;
            var buildArrayNode = BuildArrayNode.Create(structure.ParentDiagram, buildArrayIndex, true);
            newNodes.Add(buildArrayNode);
            int inputIndex = 0;
            foreach (var tunnel in autoIndexingTunnels)
            {
                // Go from the tunnel to the size primitive stuff.
                WiringHelpers.WireTogether(ScriptDimensionSize(tunnel.GetOuterTerminal(), 0, newNodes, decompositionAssociator), buildArrayNode.GetElementInTerminal(inputIndex), SourceModelIdSource.SourceParentNode);
                inputIndex++;
            }

            // If Index Max is already wired, add its connection to the end of the build array.
            if (maxBorderNode.GetOuterTerminal(0).IsConnected)
            {
                // The wired count goes into the last element slot, whose index equals
                // sizeArraySize.
                decompositionAssociator.UpdateConnections(maxBorderNode.GetOuterTerminal(0), buildArrayNode.GetElementInTerminal(sizeArraySize));
            }

            // The count terminal is driven by the minimum, so the loop stops at the shortest
            // auto-indexed input.
            WiringHelpers.WireTogether(ScriptArrayMinValue(buildArrayNode.ArrayOutTerminal, newNodes), maxBorderNode.GetOuterTerminal(0), SourceModelIdSource.NoSourceModelId);
            decompositionAssociator.UpdateNodes(maxBorderNode, newNodes);
        }

        private static Terminal ScriptArrayMinValue(Terminal arrayWithSizesTerminal, List<Node> replacementNodes)
        {
            // Produces the minimum of the I32 sizes array through the primitive's min-value
            // output.
            var arrayMinPrimitive = ArrayMaxAndMinPrimitive.Create(arrayWithSizesTerminal.ParentDiagram);
            replacementNodes.Add(arrayMinPrimitive);

            // The array sizes are I32, so explicitly set the data types to I32.
            arrayMinPrimitive.SetAllDataTypes(SolvaNia.Int32);
            // Explicitly set the type of ArrayInTerminal to match the array we wire to it
            arrayMinPrimitive.ArrayInTerminal.DataType = arrayWithSizesTerminal.DataType;
            WiringHelpers.WireTogether(arrayWithSizesTerminal, arrayMinPrimitive.ArrayInTerminal, SourceModelIdSource.NoSourceModelId);

            return arrayMinPrimitive.MinValueTerminal;
        }
        #endregion

        #endregion
    }
}
