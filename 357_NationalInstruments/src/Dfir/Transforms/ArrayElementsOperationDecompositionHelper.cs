/*
 * Adapts a prebuilt implementation diagram for an add-array-elements node to the node's actual
 * types. It sets the diagram's first Constant to the default value of the input element type, then
 * picks a type for the accumulator's output: the element type widened by guard bits for fixed
 * point, otherwise widened toward the output type. When that type differs from the node's output
 * type, a conversion is inserted after the for loop's shift-register result. The diagram must
 * contain a Constant and a CompoundArithmeticNode, plus a ForLoop with a left shift register when
 * a conversion is needed; otherwise First throws.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// Helper class for arrayElementOperationDecompositionBase
    /// </summary>
    public static class ArrayElementsOperationDecompositionHelper
    {
        /// <summary>
        /// Unified update (add) differences in implementation diagram
        /// </summary>
        /// <param name="node">Node</param>
        /// <param name="implementation">Implementation</param>
        public static void UpdateAddElementsImplementation(Node node, DfirRoot implementation)
        {
            // Clears compile-target messages already on the implementation before it is
            // reconfigured.
            implementation.ClearDfirMessagesRecursively(BuiltInMessageCategory.CompileTarget);
            var addElements = (AddArrayElementsPrimitive)node;

            // Set the correct default value
            var inputElementType = addElements.InputTerminal.DataType.GetElementType();
            var outputType = addElements.OutputTerminal.DataType;
            implementation.BlockDiagram.GetAllNodes().OfType<Constant>().First().SetValue(inputElementType.CreateDefaultValue(), inputElementType);

            var nAddAccumulator = implementation.BlockDiagram.GetAllNodes().OfType<CompoundArithmeticNode>().First();
            var nAddOutputTerminal = nAddAccumulator.OutputTerminal;
            var type = inputElementType;

            if (type.IsAnyFixedPoint())
            {
                // A GuardBits value of -1 on the desired limits is handled like having no limits,
                // so the fixed-point parameters' default guard bits are used.
                var guardBits = (addElements.OutputTerminal.GetDesiredOutputLimits() != null && addElements.OutputTerminal.GetDesiredOutputLimits().GuardBits != -1) 
                    ? addElements.OutputTerminal.GetDesiredOutputLimits().GuardBits 
                    :  addElements.OutputTerminal.GetFixedPointParameters().DefaultGuardBits;
                // With zero or negative guard bits, the accumulator keeps the input element type
                // unchanged.
                if (guardBits > 0)
                {

                    if (type.IsComplex())
                    {
                        // Only the integer word part grows. For example, left 8 with 3 guard bits
                        // gives left 11, and the right part is kept.
                        type = SolvaNia.Factory.MakeComplexFixedPoint(inputElementType.IsSigned(), (short)(inputElementType.GetLeft() + guardBits), inputElementType.GetRight());
                    }
                    else
                    {
                        type = SolvaNia.Factory.MakeFixedPoint(inputElementType.IsSigned(), (short)(inputElementType.GetLeft() + guardBits), inputElementType.GetRight());
                    }

                }
            }
            else
            {
                // Non-fixed-point element types are widened against the output type instead of
                // using guard bits.
                type = SemanticAnalysisTools.Widen(type, outputType);
            }
            
            // The accumulator always saturates and truncates, whatever modes the node's output
            // terminal uses.
            ExtensionMethods.Override(nAddOutputTerminal, type, OverflowMode.SaturateOnOverflow, QuantizationMode.Truncate);

            // Modifiers are ignored, so a difference in modifiers alone does not insert a
            // conversion.
            if (!type.EqualsWithoutModifiers(outputType))
            {
                var nFor = (ForLoop)implementation.BlockDiagram.GetAllNodes().First(n => n is ForLoop);
                // The summed array leaves the loop through the right shift register paired with
                // the loop's first left shift register.
                var finalArray = nFor.LeftShiftRegisters.First().AssociatedRightShiftRegister.OuterTerminal;

                IList<Node> insertedNodes = ConversionInserterHelper.InsertConversionPrimitive(nFor.ParentDiagram, outputType, addElements.SourceModelIds, out Terminal inputTerm, out Terminal outputTerm);

                var decompositionAssociator = DecompositionAssociator.Create();
                // The existing connections of finalArray are handed to the conversion output
                // before finalArray is wired into the conversion input.
                decompositionAssociator.UpdateConnections(finalArray, outputTerm);
                WiringHelpers.WireTogether(finalArray, inputTerm, addElements.SourceModelIds);
                decompositionAssociator.UpdateNodes(node, insertedNodes);
                // Unlike the accumulator, the conversion output takes the node's own overflow and
                // quantization modes.
                ExtensionMethods.Override(outputTerm, outputType, addElements.OutputTerminal.GetOverflowMode(), addElements.OutputTerminal.GetQuantizationMode());
            }
        }
    }
}
