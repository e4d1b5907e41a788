/*
 * Replaces a compound arithmetic node, which combines any number of inputs with one operation and
 * can invert single inputs and its output, with a chain of two-input primitives plus any unary
 * inverters it needs. Decompose checks the inputs and asks CreateDecompositionChain to fold the
 * inputs left to right. It then copies the output's fixed-point type and modes onto the last
 * terminal of the chain and moves the node's wires and order connections there before removing the
 * node. The four Create helpers each add the primitive for the node's Mode, wire it, copy the
 * node's source model ids and append it to the shared replacementNodes list.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// Core class for simplifying the decomposition of compound arithmetic nodes.
    /// </summary>
    public class CompoundArithmeticSimplificationCore
    {
        /// <summary>
        /// Folds the inputs left to right into one running terminal. isCarryInverted records
        /// whether that terminal holds the inverse of the partial result, so inversions are applied
        /// late and cancel where the algebra allows. Example: And with inputs a, b and c, only b
        /// inverted and an inverted output, gives And(Not b, a), then And with c, then one Not at
        /// the end.
        /// </summary>
        private Terminal CreateDecompositionChain(
            CompoundArithmeticNode node,
            Terminal firstTerminal,
            List<Node> replacementNodes)
        {
            var resultTerminal = firstTerminal;
            // For Add and Multiply an inverted output is pushed onto every input, because -(a+b)
            // is (-a)+(-b) and 1/(ab) is (1/a)(1/b). Logical modes keep the output inversion for
            // the final step instead.
            var isleadingInverted = node.InvertedOutput && (node.Mode == CompoundArithmeticNodeMode.Add ||
                                                            node.Mode == CompoundArithmeticNodeMode.Multiply);

            // Input 0 seeds the carry, so the loop index starts at 1 to stay aligned with
            // InvertedInputs.
            var isCarryInverted = node.InvertedInputs[0] ^ isleadingInverted;

            var index = 1;
            foreach (Terminal nextTerminal in node.InputTerminals.Skip(1))
            {
                var isNextInverted = node.InvertedInputs[index] ^ isleadingInverted;
                var nextSourceTerminal = nextTerminal.GetImmediateSourceTerminal();
                // Only the carry is inverted, so a binary inverting node absorbs it and the result
                // is no longer inverted. The inverted operand is passed first, because that is the
                // one CreateBinaryInvertNode wraps in Not for logical modes.
                if (isCarryInverted && !isNextInverted)
                {
                    resultTerminal = CreateBinaryInvertNode(node, replacementNodes, resultTerminal, nextSourceTerminal);
                    isCarryInverted = false;
                }
                else if (!isCarryInverted && isNextInverted)
                {
                    // Mirror case: the next input is the inverted one, so it becomes the first
                    // argument.
                    resultTerminal = CreateBinaryInvertNode(node, replacementNodes, nextSourceTerminal, resultTerminal);
                    isCarryInverted = false;
                }
                else if (isCarryInverted && isNextInverted)
                {
                    // Both operands are inverted, so the helper picks an operation whose result is
                    // the inverse of the plain combination. For example, Not a And Not b equals
                    // Not(a Or b). The helper reports through carryInversion whether the result is
                    // still inverted; for Xor the two inversions cancel.
                    resultTerminal = CreateBinaryDoubleInvertNode(
                        node,
                        replacementNodes,
                        resultTerminal,
                        nextSourceTerminal,
                        out isCarryInverted);
                }
                else
                {
                    resultTerminal = CreateBinaryNode(node, replacementNodes, resultTerminal, nextSourceTerminal);
                    isCarryInverted = false;
                }
                index++;
            }
            // Applies any inversion that is left over. For Add or Multiply with an inverted output
            // the second operand is false, so only the carry counts; for logical modes an inverted
            // output and an inverted carry cancel. Example: Add with an inverted output and no
            // inverted inputs treats both inputs as inverted, the double-invert Add leaves the
            // carry inverted, and one Negate gives -(a+b).
            if (isCarryInverted ^ (node.InvertedOutput && !isleadingInverted))
            {
                resultTerminal = CreateUnaryInvertNode(node, replacementNodes, resultTerminal);
            }
            return resultTerminal;
        }

        /// <summary>
        /// Decomposes the passed node replacing it with subcomponents depending on inputs/outputs.
        /// </summary>
        /// <param name="node">Compound Arithmetic node to decompose.</param>
        /// <returns>Nodes contained within decomposition.</returns>
        public virtual IEnumerable<Node> Decompose(CompoundArithmeticNode node)
        {
            // Collects every node created for the decomposition; this list is the method's result.
            var replacementNodes = new List<Node>();
            var associator = DecompositionAssociator.Create();

            // The behavior of CompoundArithmeticNode has each input unconditionally connected
            foreach (var inputTerminal in node.InputTerminals)
            {
                // CreateDecompositionChain reads each input's immediate source, so an unconnected
                // input would leave no terminal to wire from.
                Log.Assert(2628739991, inputTerminal.GetImmediateSourceTerminal() != null, "The input terminal is required to be connected!");
            }

            // The chain starts at the terminal that feeds X, the first input, not at X itself,
            // because the node is removed at the end.
            var firstInputTerminal = node.XTerminal.GetImmediateSourceTerminal();
            var finalTerminal = CreateDecompositionChain(node, firstInputTerminal, replacementNodes);

            // Handle output terminal data type
            var baseType = node.OutputTerminal.DataType.IsArray()
                ? node.OutputTerminal.DataType.GetElementType()
                : node.OutputTerminal.DataType;

            // Fixed-point results, and outputs the user overrode, pass their type and their
            // overflow and quantization modes to the last terminal of the chain; for arrays the
            // element type is used. When no node was created, this terminal is the first input's
            // upstream source.
            if (baseType.IsAnyFixedPoint() || node.OutputTerminal.IsOverridden())
            {
                // A type that is not fixed point is copied only when the override sets a desired
                // type; the modes are copied in either case.
                if (baseType.IsAnyFixedPoint() || !node.OutputTerminal.GetDesiredType().IsUnset())
                {
                    finalTerminal.OverrideUnsafe(baseType);
                }
                finalTerminal.OverrideUnsafe(node.OutputTerminal.GetOverflowMode(), node.OutputTerminal.GetQuantizationMode());
            }
            // With one input and no inversion, no node was created, so the first input's source is
            // wired straight to each former sink.
            if (finalTerminal == firstInputTerminal)
            {
                var immediateSinkTerminals = node.OutputTerminal.GetImmediateSinkTerminals();
                foreach (var sinkTerminal in immediateSinkTerminals)
                {
                    // The ids are read before rewiring, because WireTogether changes which
                    // terminal the sink is connected to. They are then applied again to the node
                    // at the other end of the final terminal's wire.
                    var idCollection = sinkTerminal.ConnectedTerminal.ParentNode.SourceModelIds;
                    WiringHelpers.WireTogether(finalTerminal, sinkTerminal, SourceModelIdSource.SourceParentNode);
                    finalTerminal.ConnectedTerminal.ParentNode.SetSourceModelIdsForNodeAndTerminals(idCollection);
                }
                // If the input is just being propagated to the output we need to move the upstream/downstream
                // order node connections to the last node in the chain.
                foreach (var source in node.OrderUpstreamNodes)
                {
                    // Order dependencies on the removed node move onto every node in this diagram
                    // that consumes the first input, so upstream order constraints still run
                    // before the computation.
                    WiringHelpers.GetDownstreamNodesSameDiagram(firstInputTerminal)
                                 .ForEach(sink => Node.CreateOrderConnection(source, sink));
                }
                foreach (var sink in node.OrderDownstreamNodes)
                {
                    // Downstream order constraints now start from the node that produces the
                    // passed-through value.
                    Node.CreateOrderConnection(finalTerminal.ParentNode, sink);
                }
                // No new node exists, so the node reported is the one at the other end of the
                // final terminal's connection, or else the first input's parent node.
                replacementNodes.Add(finalTerminal.ConnectedTerminal.ParentNode ?? firstInputTerminal.ParentNode);
            }
            else
            {
                // When a chain exists, the associator moves the old output's connections onto the
                // last primitive and records the replacement nodes for the removed node.
                associator.UpdateConnections(node.OutputTerminal, finalTerminal);
                foreach (var source in node.OrderUpstreamNodes)
                {
                    WiringHelpers.GetDownstreamNodesSameDiagram(firstInputTerminal)
                                 .ForEach(sink => Node.CreateOrderConnection(source, sink));
                }
                associator.UpdateNodes(node, replacementNodes);
            }
            // This runs last because every earlier step reads the node's terminals, modes and
            // order lists.
            node.RemoveFromGraphWithUnwire();
            return replacementNodes;
        }

        /// <summary>
        /// Plain two-input step with the node's own operation; the operands keep their order.
        /// </summary>
        private static Terminal CreateBinaryNode(CompoundArithmeticNode node, List<Node> replacementNodes, Terminal firstInput, Terminal secondInput)
        {
            Node replacementNode = null;
            switch (node.Mode)
            {
                case CompoundArithmeticNodeMode.Multiply:
                    replacementNode = MultiplyPrimitive.Create(node.ParentDiagram);
                    break;
                case CompoundArithmeticNodeMode.Add:
                    replacementNode = AddPrimitive.Create(node.ParentDiagram);
                    break;
                case CompoundArithmeticNodeMode.And:
                    replacementNode = AndPrimitive.Create(node.ParentDiagram);
                    break;
                case CompoundArithmeticNodeMode.Xor:
                    replacementNode = ExclusiveOrPrimitive.Create(node.ParentDiagram);
                    break;
                case CompoundArithmeticNodeMode.Or:
                    replacementNode = OrPrimitive.Create(node.ParentDiagram);
                    break;
            }
            WiringHelpers.WireTogether(firstInput, replacementNode.InputTerminals[0], SourceModelIdSource.SourceParentNode);
            WiringHelpers.WireTogether(secondInput, replacementNode.InputTerminals[1], SourceModelIdSource.SourceParentNode);
            replacementNode.SetSourceModelIdsForNodeAndTerminals(node);
            replacementNodes.Add(replacementNode);
            return replacementNode.OutputTerminals.First();
        }

        /// <summary>
        /// Combines two inverted operands. Add and Multiply keep their operation and the result
        /// stays inverted. And and Or swap for each other by De Morgan's law, with the result
        /// inverted. Xor stays Xor because the inversions cancel, so carryInversion stays false.
        /// </summary>
        private static Terminal CreateBinaryDoubleInvertNode(
            CompoundArithmeticNode node,
            List<Node> replacementNodes,
            Terminal firstInput,
            Terminal secondInput,
            out bool carryInversion)
        {
            Node replacementNode = null;
            carryInversion = false;
            switch (node.Mode)
            {
                case CompoundArithmeticNodeMode.Multiply:
                    replacementNode = MultiplyPrimitive.Create(node.ParentDiagram);
                    carryInversion = true;
                    break;
                case CompoundArithmeticNodeMode.Add:
                    replacementNode = AddPrimitive.Create(node.ParentDiagram);
                    carryInversion = true;
                    break;
                case CompoundArithmeticNodeMode.And:
                    replacementNode = OrPrimitive.Create(node.ParentDiagram);
                    carryInversion = true;
                    break;
                case CompoundArithmeticNodeMode.Or:
                    replacementNode = AndPrimitive.Create(node.ParentDiagram);
                    carryInversion = true;
                    break;
                case CompoundArithmeticNodeMode.Xor:
                    replacementNode = ExclusiveOrPrimitive.Create(node.ParentDiagram);
                    break;
            }
            WiringHelpers.WireTogether(firstInput, replacementNode.InputTerminals[0], SourceModelIdSource.SourceParentNode);
            WiringHelpers.WireTogether(secondInput, replacementNode.InputTerminals[1], SourceModelIdSource.SourceParentNode);
            replacementNode.SetSourceModelIdsForNodeAndTerminals(node);
            replacementNodes.Add(replacementNode);
            return replacementNode.OutputTerminals.First();
        }

        /// <summary>
        /// Combines one inverted operand, firstInput, with a plain one. Multiply and Add use Divide
        /// and Subtract, so no separate inverter is needed. Logical modes insert a Not on
        /// firstInput and then apply their own operation.
        /// </summary>
        private static Terminal CreateBinaryInvertNode(CompoundArithmeticNode node, List<Node> replacementNodes, Terminal firstInput, Terminal secondInput)
        {
            Node replacementNode = null;
            switch (node.Mode)
            {
                case CompoundArithmeticNodeMode.Multiply:
                    replacementNode = DividePrimitive.Create(node.ParentDiagram);
                    break;
                case CompoundArithmeticNodeMode.Add:
                    replacementNode = SubtractPrimitive.Create(node.ParentDiagram);
                    break;
                case CompoundArithmeticNodeMode.And:
                    replacementNode = AndPrimitive.Create(node.ParentDiagram);
                    firstInput = CreateUnaryInvertNode(node, replacementNodes, firstInput);
                    break;
                case CompoundArithmeticNodeMode.Xor:
                    replacementNode = ExclusiveOrPrimitive.Create(node.ParentDiagram);
                    firstInput = CreateUnaryInvertNode(node, replacementNodes, firstInput);
                    break;
                case CompoundArithmeticNodeMode.Or:
                    replacementNode = OrPrimitive.Create(node.ParentDiagram);
                    firstInput = CreateUnaryInvertNode(node, replacementNodes, firstInput);
                    break;
            }
            WiringHelpers.WireTogether(firstInput, replacementNode.InputTerminals[0], SourceModelIdSource.SourceParentNode);
            WiringHelpers.WireTogether(secondInput, replacementNode.InputTerminals[1], SourceModelIdSource.SourceParentNode);
            replacementNode.SetSourceModelIdsForNodeAndTerminals(node);
            replacementNodes.Add(replacementNode);
            return replacementNode.OutputTerminals.First();
        }

        /// <summary>
        /// Adds a single inverter for the mode, Reciprocal for Multiply, Negate for Add and Not for
        /// the logical modes, and returns the inverter's output terminal.
        /// </summary>
        private static Terminal CreateUnaryInvertNode(CompoundArithmeticNode node, List<Node> replacementNodes, Terminal firstInput)
        {
            Node replacementNode = null;
            switch (node.Mode)
            {
                case CompoundArithmeticNodeMode.Multiply:
                    replacementNode = ReciprocalPrimitive.Create(node.ParentDiagram);
                    break;
                case CompoundArithmeticNodeMode.Add:
                    // Unsigned integer outputs use 0 minus x instead of Negate. The zero constant
                    // is converted to the output's data type so both inputs of the subtract match.
                    if (node.OutputTerminal.DataType.IsUnsignedInteger())
                    {
                        var zeroConstant = Constant.Create(
                            node.ParentDiagram,
                            DataServices.ConvertData(0, node.OutputTerminal.DataType),
                            node.OutputTerminal.DataType);
                        var subtractPrim = SubtractPrimitive.Create(node.ParentDiagram);
                        subtractPrim.SetSourceModelIdsForNodeAndTerminals(node);
                        zeroConstant.SetSourceModelIdsForNodeAndTerminals(node);
                        WiringHelpers.WireTogether(firstInput, subtractPrim.YTerminal, SourceModelIdSource.SourceParentNode);
                        WiringHelpers.WireTogether(zeroConstant.OutputTerminal, subtractPrim.XTerminal, SourceModelIdSource.SourceParentNode);
                        replacementNodes.Add(zeroConstant);
                        replacementNodes.Add(subtractPrim);
                        return subtractPrim.OutputTerminal;
                    }
                    replacementNode = NegatePrimitive.Create(node.ParentDiagram);
                    break;
                case CompoundArithmeticNodeMode.And:
                case CompoundArithmeticNodeMode.Or:
                case CompoundArithmeticNodeMode.Xor:
                    replacementNode = NotPrimitive.Create(node.ParentDiagram);
                    break;
            }
            WiringHelpers.WireTogether(firstInput, replacementNode.InputTerminals.First(), SourceModelIdSource.SourceParentNode);
            replacementNode.SetSourceModelIdsForNodeAndTerminals(node);
            replacementNodes.Add(replacementNode);
            return replacementNode.OutputTerminals.First();
        }
    }
}
