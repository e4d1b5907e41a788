/*
 * Rewrites primitive nodes on a dataflow diagram into equivalent subgraphs. A rounding primitive
 * on integer input is bypassed, and arithmetic, unary and comparison primitives on complex
 * fixed-point values are split into operations on the real and imaginary parts. Most
 * decompositions copy the original node with CopyNode and clear the copy's terminal types to Void.
 * They then split complex inputs with ComplexToRealAndImaginaryPrimitive, rejoin results with
 * RealAndImaginaryToComplexPrimitive, and pass the original terminals' connections to the new
 * terminals through a DecompositionAssociator. Types are then written onto the new terminals and
 * PullInputTypes lets each new node settle its types from its wiring. Each decomposing method
 * returns an empty sequence without touching the graph when a needed terminal is unconnected or no
 * input is complex fixed point.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Compiler.SemanticAnalysis;

namespace NationalInstruments.Dfir.Transforms
 {
    /// <summary>
    /// A class for simplifying primitives
    /// </summary>
    public static class PrimitiveSimplificationHelper
    {
#pragma warning disable 1591 // disable warnings for missing doc comments - these are internal helper methods

        /// <summary>
        /// Bypasses a rounding primitive whose first input is an integer, since rounding an integer
        /// returns it unchanged; for example Floor(7) is 7. When the output is unconnected or the
        /// input is not an integer, replacementNodes stays empty and the graph is unchanged.
        /// Otherwise every sink of the output is rewired to the input's source and the node is
        /// removed with its wires. replacementNodes then holds the single node reached through the
        /// source terminal's ConnectedTerminal.
        /// </summary>
        public static void HandleNoOpInRoundingPrimitives(Node node, out IEnumerable<Node> replacementNodes)
        {
            // Assigned before any return because an out parameter must be set on every path, so
            // callers receive an empty sequence when nothing is rewritten.
            replacementNodes = Enumerable.Empty<Node>();
            if (!node.OutputTerminals[0].IsConnected)
                return;

            // in Floor, Ceil and Round primitives, if the input terminal is integer type
            // replace those primitive by the driven input terminal
            if (node.InputTerminals[0].DataType.IsInteger())
            {
                // The source and sink lookups read the node's own wires, so this rewiring must run
                // before the node is unwired and removed below.
                foreach (var sinkTerm in node.OutputTerminals[0].GetImmediateSinkTerminals())
                    WiringHelpers.WireTogether(node.InputTerminals[0].GetImmediateSourceTerminal(), sinkTerm, SourceModelIdSource.SourceTerminal);
                var sourceNode = node.InputTerminals[0].GetImmediateSourceTerminal().ConnectedTerminal.ParentNode;
                replacementNodes = new Node[] { sourceNode };
                node.RemoveFromGraphWithUnwire();
            }
        }
        
        /// <summary>
        ///    Decomposes an addition or subtraction on complex fixed-point values into operations on the real and imaginary parts.
        /// </summary>
        /// <param name="node">bop</param>
        /// <param name="firstInput">First input</param>
        /// <param name="secondInput">second input</param>
        internal static IEnumerable<Node> DecomposeComplexBinaryOp(Node node, Terminal firstInput, Terminal secondInput, bool isSubtract)
        {
            // Handles three cases. When both inputs are complex, one copy of the node works on the
            // real parts and a second on the imaginary parts; for example (1+2i)+(3+4i) gives
            // 1+3=4 and 2+4=6, recomposed as 4+6i. When only the first input is complex, the copy
            // works on its real part and the imaginary part passes through unchanged. When only
            // the second is complex, its imaginary part is passed through for addition and negated
            // for subtraction.
            var nodes = new List<Node>();
            // The associator collects which original terminal each new terminal replaces, and
            // UpdateNodes at the end ties the original node to every replacement node.
            var da = DecompositionAssociator.Create();
            var parentDiagram = node.ParentDiagram;

            var outputTerminal = node.OutputTerminals.First();
            // All three terminals must be wired, because each one's connection is handed over to a
            // new terminal below.
            if (!firstInput.IsConnected || !secondInput.IsConnected || !outputTerminal.IsConnected)
            {
                return nodes;
            }

            var firstInputIsComplex = firstInput.DataType.IsAnyComplexFixedPointArrayOrScalar();
            var secondInputIsComplex = secondInput.DataType.IsAnyComplexFixedPointArrayOrScalar();

            // When neither input is complex fixed point, the node needs no decomposition and an
            // empty list is returned.
            if (!firstInputIsComplex && !secondInputIsComplex)
            {
                return nodes;
            }

            // Get datatypes.
            var realFirstInputDataType = firstInput.DataType.DemoteComplexToReal();
            // These demoted types are read before any connection is moved, while the original
            // terminals still carry their complex types. They are written onto the new terminals
            // only after wiring.
            var realSecondInputDataType = secondInput.DataType.DemoteComplexToReal();
            var realOutputDataType = outputTerminal.DataType.DemoteComplexToReal();

            if (firstInputIsComplex && secondInputIsComplex)
            {
                // Decompose inputs into real and imaginary pieces.
                var firstComplexDecomposer = ComplexToRealAndImaginaryPrimitive.Create(parentDiagram);
                nodes.Add((Node)firstComplexDecomposer);
                var secondComplexDecomposer = ComplexToRealAndImaginaryPrimitive.Create(parentDiagram);
                nodes.Add((Node)secondComplexDecomposer);

                // Add right.
                var rNodeCopyInfo = parentDiagram.CopyNode(node);
                // The copy info maps each original node and terminal to its counterpart in the
                // copy, which is how the copy's input and output terminals are found below.
                var addReal = rNodeCopyInfo.GetMappingFor(node);
                // Clearing every terminal to Void removes the complex types carried over from the
                // original, so the copy can take real types.
                addReal.Terminals.ForEach(t => t.DataType = SolvaNia.Void);
                var firstInputR = rNodeCopyInfo.GetMappingFor(firstInput);
                var secondInputR = rNodeCopyInfo.GetMappingFor(secondInput);
                var addRealOut = addReal.OutputTerminals.First();
                // The copy's output gets the real output type together with the original output's
                // overflow and quantization modes, so the real half rounds and saturates the same
                // way as the original.
                addRealOut.Override(realOutputDataType, node.OutputTerminals.First().GetOverflowMode(), node.OutputTerminals.First().GetQuantizationMode());
                addReal.OutputTerminals.First().DataType = realOutputDataType;
                nodes.Add(addReal);

                // Add left.
                var lNodeCopyInfo = parentDiagram.CopyNode(node);
                // A second, independent copy of the node computes the imaginary parts. Its output
                // DataType is assigned only near the end of this branch.
                var addImaginary = lNodeCopyInfo.GetMappingFor(node);
                addImaginary.Terminals.ForEach(t => t.DataType = SolvaNia.Void);
                var firstInputL = lNodeCopyInfo.GetMappingFor(firstInput);
                var secondInputL = lNodeCopyInfo.GetMappingFor(secondInput);
                var addImaginaryOut = addImaginary.OutputTerminals.First();
                addImaginaryOut.Override(realOutputDataType, node.OutputTerminals.First().GetOverflowMode(), node.OutputTerminals.First().GetQuantizationMode());
                nodes.Add(addImaginary);
                
                // Recompose math outputs into single complex output.
                var complexRecomposer = RealAndImaginaryToComplexPrimitive.Create(parentDiagram);
                nodes.Add((Node)complexRecomposer);

                // wire complex decomposer to input and +.
                WiringHelpers.WireTogether(firstComplexDecomposer.RealTerminal, firstInputR, SourceModelIdSource.NoSourceModelId);
                WiringHelpers.WireTogether(firstComplexDecomposer.ImaginaryTerminal, firstInputL, SourceModelIdSource.NoSourceModelId);
                WiringHelpers.WireTogether(secondComplexDecomposer.RealTerminal, secondInputR, SourceModelIdSource.NoSourceModelId);
                WiringHelpers.WireTogether(secondComplexDecomposer.ImaginaryTerminal, secondInputL, SourceModelIdSource.NoSourceModelId);

                // wire + to complex recomposer
                WiringHelpers.WireTogether(addReal.OutputTerminals.First(), complexRecomposer.RealTerminal, SourceModelIdSource.NoSourceModelId);
                WiringHelpers.WireTogether(addImaginary.OutputTerminals.First(), complexRecomposer.ImaginaryTerminal, SourceModelIdSource.NoSourceModelId);

                // update connections.
                da.UpdateConnections(firstInput, firstComplexDecomposer.ComplexInTerminal);
                da.UpdateConnections(secondInput, secondComplexDecomposer.ComplexInTerminal);
                da.UpdateConnections(outputTerminal, complexRecomposer.ComplexOutTerminal);

                // Fix datatypes
                firstComplexDecomposer.RealTerminal.DataType = realFirstInputDataType;
                firstComplexDecomposer.ImaginaryTerminal.DataType = realFirstInputDataType;
                secondComplexDecomposer.RealTerminal.DataType = realSecondInputDataType;
                secondComplexDecomposer.ImaginaryTerminal.DataType = realSecondInputDataType;
                // The recomposer output keeps the full complex type of the original output.
                complexRecomposer.ComplexOutTerminal.DataType = outputTerminal.DataType;
                addImaginary.OutputTerminals.First().DataType = realOutputDataType;

                // Pull types in case user overrode the types installed above.
                nodes.ForEach(n => n.PullInputTypes());
            }
            else if (firstInputIsComplex)
            {
                // Decompose inputs into real and imaginary pieces.
                var firstComplexDecomposer = ComplexToRealAndImaginaryPrimitive.Create(parentDiagram);
                // First operand complex, second real: (a+bi) op c gives real part a op c and
                // imaginary part b. For example, (1+2i)-3 gives -2 for the real part and 2
                // unchanged for the imaginary part. The imaginary part goes through ToFixedPoint
                // so it is converted to the real output type with the original overflow and
                // quantization modes.
                nodes.Add((Node)firstComplexDecomposer);
                var toFixedPoint = ToFixedPointPrimitive.Create(parentDiagram);
                nodes.Add((Node)toFixedPoint);
                toFixedPoint.ValueOutTerminal.Override(realOutputDataType, node.OutputTerminals.First().GetOverflowMode(), node.OutputTerminals.First().GetQuantizationMode());
                // The complex output type is assigned first; under the data-type block below it is
                // replaced by the real output type once wiring is done.
                toFixedPoint.ValueOutTerminal.DataType = outputTerminal.DataType;
                var onlyComplexNodeCopyInfo = parentDiagram.CopyNode(node);
                var onlyComplexNode = onlyComplexNodeCopyInfo.GetMappingFor(node);
                onlyComplexNode.Terminals.ForEach(t => t.DataType = SolvaNia.Void);
                // inputReal is the copy's first input and receives the decomposer's real part.
                // inputComplex is the copy's second input and takes over the real second operand.
                var inputReal = onlyComplexNodeCopyInfo.GetMappingFor(firstInput);
                var inputComplex = onlyComplexNodeCopyInfo.GetMappingFor(secondInput);
                var outputNode = onlyComplexNode.OutputTerminals.First();
                // The copy's output is overridden with the output type demoted to a real scalar,
                // keeping the original output's overflow and quantization modes.
                outputNode.Override(outputTerminal.DataType.DemoteComplexArrayOrScalarToRealScalar(), node.OutputTerminals.First().GetOverflowMode(), node.OutputTerminals.First().GetQuantizationMode());
                nodes.Add(onlyComplexNode);
                var complexRecomposer = RealAndImaginaryToComplexPrimitive.Create(parentDiagram);
                nodes.Add((Node)complexRecomposer);

                // wire complex decomposer to input and to.
                WiringHelpers.WireTogether(firstComplexDecomposer.ImaginaryTerminal, toFixedPoint.ValueInTerminal, SourceModelIdSource.NoSourceModelId);
                WiringHelpers.WireTogether(firstComplexDecomposer.RealTerminal, inputReal, SourceModelIdSource.NoSourceModelId);

                // wire + to complex recomposer
                WiringHelpers.WireTogether(toFixedPoint.ValueOutTerminal, complexRecomposer.ImaginaryTerminal, SourceModelIdSource.NoSourceModelId);
                WiringHelpers.WireTogether(onlyComplexNode.OutputTerminals.First(), complexRecomposer.RealTerminal, SourceModelIdSource.NoSourceModelId);

                // update connections.
                da.UpdateConnections(firstInput, firstComplexDecomposer.ComplexInTerminal);
                // The real second operand connects straight to the copy, with no decomposer in
                // between.
                da.UpdateConnections(secondInput, inputComplex);
                da.UpdateConnections(outputTerminal, complexRecomposer.ComplexOutTerminal);

                // Fix datatypes
                firstComplexDecomposer.RealTerminal.DataType = realFirstInputDataType;
                firstComplexDecomposer.ImaginaryTerminal.DataType = realFirstInputDataType;
                toFixedPoint.ValueOutTerminal.DataType = realOutputDataType;
                complexRecomposer.ComplexOutTerminal.DataType = outputTerminal.DataType;

                // Pull types in case user overrode the types installed above.
                nodes.ForEach(n => n.PullInputTypes());
            }
            else
            {
                // Decompose inputs into real and imaginary pieces.
                var firstComplexDecomposer = ComplexToRealAndImaginaryPrimitive.Create(parentDiagram);
                // First operand real, second complex: a op (c+di) gives real part a op c and an
                // imaginary part of d for addition or -d for subtraction; for example 5-(1+2i)
                // gives 4-2i. Only one decomposer is needed, and it splits the second operand.
                nodes.Add((Node)firstComplexDecomposer);
                var onlyComplexNodeCopyInfo = parentDiagram.CopyNode(node);
                var onlyComplexNode = onlyComplexNodeCopyInfo.GetMappingFor(node);
                onlyComplexNode.Terminals.ForEach(t => t.DataType = SolvaNia.Void);
                // Here inputReal is the copy's first input and takes the real first operand.
                // inputComplex is the copy's second input and is wired to the decomposer's real
                // part.
                var inputReal = onlyComplexNodeCopyInfo.GetMappingFor(firstInput);
                var inputComplex = onlyComplexNodeCopyInfo.GetMappingFor(secondInput);
                var outputNode = onlyComplexNode.OutputTerminals.First();
                outputNode.Override(outputTerminal.DataType.DemoteComplexArrayOrScalarToRealScalar(), node.OutputTerminals.First().GetOverflowMode(), node.OutputTerminals.First().GetQuantizationMode());
                nodes.Add(onlyComplexNode);
                var complexRecomposer = RealAndImaginaryToComplexPrimitive.Create(parentDiagram);

                // The recomposer output type is set as soon as the recomposer is created, and set
                // again after wiring below.
                complexRecomposer.ComplexOutTerminal.DataType = outputTerminal.DataType;
                nodes.Add((Node)complexRecomposer);

                WiringHelpers.WireTogether(onlyComplexNode.OutputTerminals.First(), complexRecomposer.RealTerminal, SourceModelIdSource.NoSourceModelId);
                WiringHelpers.WireTogether(inputComplex, firstComplexDecomposer.RealTerminal, SourceModelIdSource.NoSourceModelId);

                // The real first operand goes straight to the copy, and the complex second operand
                // goes to the decomposer.
                da.UpdateConnections(firstInput, inputReal);
                da.UpdateConnections(secondInput, firstComplexDecomposer.ComplexInTerminal);
                da.UpdateConnections(outputTerminal, complexRecomposer.ComplexOutTerminal);

                // Subtracting c+di leaves -d as the imaginary part, so the imaginary part is
                // negated; addition keeps d as is.
                if (isSubtract)
                {
                    var negateImag = NegatePrimitive.Create(parentDiagram);
                    nodes.Add((Node)negateImag);
                    WiringHelpers.WireTogether(firstComplexDecomposer.ImaginaryTerminal, negateImag.InputTerminal, SourceModelIdSource.NoSourceModelId);
                    var terminal = negateImag.OutputTerminals.First();
                    // The negation result is overridden to the real output type with the original
                    // output's overflow and quantization modes.
                    terminal.Override(realOutputDataType, node.OutputTerminals.First().GetOverflowMode(), node.OutputTerminals.First().GetQuantizationMode());
                    negateImag.OutputTerminal.DataType = outputTerminal.DataType;
                    WiringHelpers.WireTogether(negateImag.InputTerminal, firstComplexDecomposer.ImaginaryTerminal, SourceModelIdSource.NoSourceModelId);
                    WiringHelpers.WireTogether(negateImag.OutputTerminal, complexRecomposer.ImaginaryTerminal, SourceModelIdSource.NoSourceModelId);
                }
                else
                {
                    // For addition, d is not changed in value and only goes through ToFixedPoint
                    // to take the real scalar output type and the original modes.
                    var toFixedPoint = ToFixedPointPrimitive.Create(parentDiagram);
                    nodes.Add((Node)toFixedPoint);
                    var outputValueTerminal = toFixedPoint.ValueOutTerminal;
                    outputValueTerminal.Override(outputTerminal.DataType.DemoteComplexArrayOrScalarToRealScalar(), node.OutputTerminals.First().GetOverflowMode(), node.OutputTerminals.First().GetQuantizationMode());
                    toFixedPoint.ValueOutTerminal.DataType = outputTerminal.DataType;
                    WiringHelpers.WireTogether(toFixedPoint.ValueInTerminal, firstComplexDecomposer.ImaginaryTerminal, SourceModelIdSource.NoSourceModelId);
                    WiringHelpers.WireTogether(toFixedPoint.ValueOutTerminal, complexRecomposer.ImaginaryTerminal, SourceModelIdSource.NoSourceModelId);
                }

                // The decomposer splits the second input in this branch, so its parts take the
                // demoted type of the second input.
                firstComplexDecomposer.RealTerminal.DataType = realSecondInputDataType;
                firstComplexDecomposer.ImaginaryTerminal.DataType = realSecondInputDataType; 
                complexRecomposer.ComplexOutTerminal.DataType = outputTerminal.DataType;

                nodes.ForEach(n => n.PullInputTypes());
            }

            // Registers every new node as a replacement for the original; this method does not
            // remove the original node itself.
            da.UpdateNodes(node, nodes);

            return nodes;
        }

        /// <summary>
        /// The caller says which operand is real and which complex. Two copies of the node each
        /// take the real operand: the first pairs it with the complex operand's real part and the
        /// second with its imaginary part, and their outputs are recomposed. For a multiplication,
        /// 3 and 1+2i give 3*1=3 and 3*2=6, recomposed as 3+6i. Only the complex operand's type is
        /// checked; the real operand's type is not inspected.
        /// </summary>
        internal static IEnumerable<Node> DecomposeComplexBinaryOpWithMixedTypes(Node node, Terminal realTerminal, Terminal complexTerminal)
        {
            var da = DecompositionAssociator.Create();
            var replacementNodes = new List<Node>();
            var parentDiagram = node.ParentDiagram;
            var outputTerminal = node.OutputTerminals.First();
            // Computed before the connection checks; it is used only when the original output is
            // overridden.
            var realOutputDataType = outputTerminal.DataType.DemoteComplexArrayOrScalarToRealScalar();

            if (!outputTerminal.IsConnected)
            {
                return replacementNodes;
            }

            if (!realTerminal.IsConnected || !complexTerminal.IsConnected)
            {
                return replacementNodes;
            }

            if (!complexTerminal.DataType.IsAnyComplexFixedPointArrayOrScalar())
            {
                return replacementNodes;
            }

            var realNodeCopyInfo = parentDiagram.CopyNode(node);
            var realNode = realNodeCopyInfo.GetMappingFor(node);
            replacementNodes.Add(realNode);
            realNode.Terminals.ForEach(t => t.DataType = SolvaNia.Void);
            // The override is copied only when the original output was overridden; otherwise the
            // copy's output stays Void and gets its type when types are pulled.
            if (node.OutputTerminals.First().IsOverridden())
            {
                realNode.OutputTerminals.First().
                    Override(realOutputDataType, node.OutputTerminals.First().GetOverflowMode(), node.OutputTerminals.First().GetQuantizationMode());
                realNode.OutputTerminals.First().DataType = realOutputDataType;
            }
            var realTerminalCopy = realNodeCopyInfo.GetMappingFor(realTerminal);
            var complexTerminalCopy = realNodeCopyInfo.GetMappingFor(complexTerminal);
            var outputTerminalCopy = realNodeCopyInfo.GetMappingFor(outputTerminal);

            // The real operand's connection is handed to the first copy.
            da.UpdateConnections(realTerminal, realTerminalCopy);

            var complexDecomposer = ComplexToRealAndImaginaryPrimitive.Create(parentDiagram);
            replacementNodes.Add((Node)complexDecomposer);
            da.UpdateConnections(complexTerminal, complexDecomposer.ComplexInTerminal);
            // The complex operand's real part enters the first copy at the complex operand's
            // mapped terminal.
            WiringHelpers.WireTogether(complexDecomposer.RealTerminal, complexTerminalCopy, SourceModelIdSource.NoSourceModelId);
            // Both decomposer parts take the complex operand's type with the complex demoted to
            // real.
            complexDecomposer.RealTerminal.DataType = complexTerminal.DataType.DemoteComplexToReal();
            complexDecomposer.ImaginaryTerminal.DataType = complexTerminal.DataType.DemoteComplexToReal();


            var complexNodeCopyInfo = parentDiagram.CopyNode(node);
            var complexNode = complexNodeCopyInfo.GetMappingFor(node);
            replacementNodes.Add(complexNode);
            complexNode.Terminals.ForEach(t => t.DataType = SolvaNia.Void);
            if (node.OutputTerminals.First().IsOverridden())
            {
                complexNode.OutputTerminals.First().
                    Override(realOutputDataType, node.OutputTerminals.First().GetOverflowMode(), node.OutputTerminals.First().GetQuantizationMode());
                complexNode.OutputTerminals.First().DataType = realOutputDataType;
            }
            var outputComplex = complexNodeCopyInfo.GetMappingFor(outputTerminal);

            // The real operand is also handed to the second copy, so both copies read the same
            // real value.
            da.UpdateConnections(realTerminal, complexNodeCopyInfo.GetMappingFor(realTerminal));

            // The imaginary part enters the second copy at the complex operand's mapped terminal.
            WiringHelpers.WireTogether(complexDecomposer.ImaginaryTerminal, 
                complexNodeCopyInfo.GetMappingFor(complexTerminal), SourceModelIdSource.NoSourceModelId);

            var complexRecomposer = RealAndImaginaryToComplexPrimitive.Create(parentDiagram);
            replacementNodes.Add((Node)complexRecomposer);

            // The first copy's result becomes the real part and the second copy's result becomes
            // the imaginary part.
            WiringHelpers.WireTogether(outputTerminalCopy, complexRecomposer.RealTerminal, SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(outputComplex, complexRecomposer.ImaginaryTerminal, SourceModelIdSource.NoSourceModelId);
            complexRecomposer.ComplexOutTerminal.DataType = outputTerminal.DataType;
            da.UpdateConnections(outputTerminal, complexRecomposer.ComplexOutTerminal);

            // In this method UpdateNodes runs before the types are pulled.
            da.UpdateNodes(node, replacementNodes);

            replacementNodes.ForEach(n => n.PullInputTypes());

            return replacementNodes;
        }

        /// <summary>
        /// Applies the node's operation only to the real part of a complex input and passes the
        /// imaginary part through. For input 3+4i, the result's real part is the operation applied
        /// to 3, and its imaginary part is 4 converted by ToFixedPoint to the real output type.
        /// inputTerminal must be complex fixed point and both it and the first output must be
        /// wired.
        /// </summary>
        public static IEnumerable<Node> DecomposeComplexOpOnJustTheRealSide(Node node, Terminal inputTerminal)
        {
            var da = DecompositionAssociator.Create();
            var replacementNodes = new List<Node>();
            var parentDiagram = node.ParentDiagram;
            var outputTerminal = node.OutputTerminals.First();
            
            if (!inputTerminal.IsConnected || !outputTerminal.IsConnected)
            {
                return replacementNodes;
            }

            if (!inputTerminal.DataType.IsAnyComplexFixedPointArrayOrScalar())
            {
                return replacementNodes;
            }

            // Demoted types are read before connections move; the output becomes a real scalar
            // type and the input keeps its shape with the complex demoted.
            var realOutputDataType = outputTerminal.DataType.DemoteComplexArrayOrScalarToRealScalar();
            var realInputDataType = inputTerminal.DataType.DemoteComplexToReal();

            var notNodeCopyInfo = parentDiagram.CopyNode(node);
            var notReal = notNodeCopyInfo.GetMappingFor(node);
            // The copy's terminals are cleared to Void so it can take real types once wired.
            notReal.Terminals.ForEach(t => t.DataType = SolvaNia.Void);
            replacementNodes.Add(notReal);

            var realInput = notNodeCopyInfo.GetMappingFor(inputTerminal);
            var realOutput = notNodeCopyInfo.GetMappingFor(outputTerminal);

            var imaginaryDecomposer = ComplexToRealAndImaginaryPrimitive.Create(parentDiagram);
            replacementNodes.Add((Node)imaginaryDecomposer);
            // The original complex input is handed to the decomposer, whose real part then feeds
            // the copy.
            da.UpdateConnections(inputTerminal, imaginaryDecomposer.ComplexInTerminal);
            WiringHelpers.WireTogether(imaginaryDecomposer.RealTerminal, realInput, SourceModelIdSource.NoSourceModelId);

            var complexRecomposer = RealAndImaginaryToComplexPrimitive.Create(parentDiagram);
            replacementNodes.Add((Node)complexRecomposer);
            WiringHelpers.WireTogether(realOutput, complexRecomposer.RealTerminal, SourceModelIdSource.NoSourceModelId);

            var toFixedPoint = ToFixedPointPrimitive.Create(parentDiagram);
            replacementNodes.Add((Node)toFixedPoint);
            // The conversion's input type is taken from the node's first input terminal with the
            // complex demoted to real.
            toFixedPoint.ValueInTerminal.DataType = node.InputTerminals.First().DataType.DemoteComplexToReal();
            WiringHelpers.WireTogether(imaginaryDecomposer.ImaginaryTerminal, toFixedPoint.ValueInTerminal, SourceModelIdSource.NoSourceModelId);
            // The pass-through imaginary part is always overridden to the real output type and the
            // original modes. The copy's output is overridden only when the original output was
            // overridden.
            toFixedPoint.ValueOutTerminal.Override(realOutputDataType,
                node.OutputTerminals.First().GetOverflowMode(), node.OutputTerminals.First().GetQuantizationMode());
            if (node.OutputTerminals.First().IsOverridden())
                notReal.OutputTerminals.First().Override(outputTerminal.DataType.DemoteComplexArrayOrScalarToRealScalar(),
                    node.OutputTerminals.First().GetOverflowMode(), node.OutputTerminals.First().GetQuantizationMode());
            WiringHelpers.WireTogether(toFixedPoint.ValueOutTerminal, complexRecomposer.ImaginaryTerminal, SourceModelIdSource.NoSourceModelId);

            da.UpdateConnections(outputTerminal, complexRecomposer.ComplexOutTerminal);
            da.UpdateNodes(node, replacementNodes);

            // Final types are set after wiring and before pulling, so PullInputTypes starts from
            // the real input, real output and complex result types.
            imaginaryDecomposer.RealTerminal.DataType = realInputDataType;
            toFixedPoint.ValueOutTerminal.DataType = realOutputDataType;
            complexRecomposer.ComplexOutTerminal.DataType = outputTerminal.DataType;

            replacementNodes.ForEach(n => n.PullInputTypes());

            return replacementNodes;
        }
        /// <summary>
        /// Applies a unary operation separately to the real and imaginary parts through two copies
        /// of the node. For negation, 1+2i gives -1 and -2, recomposed as -1-2i. Unlike the other
        /// decompositions in this class, it removes the original node from the graph itself once
        /// the replacements are registered.
        /// </summary>
        public static IEnumerable<Node> DecomposeComplexUnaryOp(Node node)
        {
            var da = DecompositionAssociator.Create();
            var replacementNodes = new List<Node>();

            var parentDiagram = node.ParentDiagram;
            var outputTerminal = node.OutputTerminals.First();
            var inputTerminal = node.InputTerminals.First();

            if (!inputTerminal.IsConnected || !outputTerminal.IsConnected ||
                !inputTerminal.DataType.IsAnyComplexFixedPointArrayOrScalar())
            {
                return Enumerable.Empty<Node>();
            }

            var realInputDataType = inputTerminal.DataType.DemoteComplexToReal();
            // Despite its name, realOutputDataType is the output's full, still complex type.
            // realResultDataType demotes complex types throughout it with RecursiveConvert, so
            // complex element types inside arrays are demoted too.
            var realOutputDataType = outputTerminal.DataType;
            var realResultDataType = realOutputDataType.RecursiveConvert(type => type.DemoteComplexToReal());

            var complexDecomposer = ComplexToRealAndImaginaryPrimitive.Create(parentDiagram);
            replacementNodes.Add((Node)complexDecomposer);
            da.UpdateConnections(inputTerminal, complexDecomposer.ComplexInTerminal);

            // Both copies keep the original's terminal types; here they are not cleared to Void.
            var realNodeCopyInfo = parentDiagram.CopyNode(node);
            var imaginaryNodeCopyinfo = parentDiagram.CopyNode(node);

            replacementNodes.Add(realNodeCopyInfo.GetMappingFor(node));
            replacementNodes.Add(imaginaryNodeCopyinfo.GetMappingFor(node));
            var realPrimitiveOutput = realNodeCopyInfo.GetMappingFor(outputTerminal);
            var imaginaryPrimitiveOutput = imaginaryNodeCopyinfo.GetMappingFor(outputTerminal);

            // When the original output was overridden, both copies' outputs get the real scalar
            // form of that type with the original overflow and quantization modes.
            if (node.OutputTerminals.First().IsOverridden())
            {
                realPrimitiveOutput.Override(node.OutputTerminals.First().DataType.DemoteComplexArrayOrScalarToRealScalar(),
                    node.OutputTerminals.First().GetOverflowMode(), node.OutputTerminals.First().GetQuantizationMode());
                imaginaryPrimitiveOutput.Override(node.OutputTerminals.First().DataType.DemoteComplexArrayOrScalarToRealScalar(),
                    node.OutputTerminals.First().GetOverflowMode(), node.OutputTerminals.First().GetQuantizationMode());
            }
            var realPrimitiveInput = realNodeCopyInfo.GetMappingFor(inputTerminal);
            var imaginaryPrimitiveInput = imaginaryNodeCopyinfo.GetMappingFor(inputTerminal);

            // The decomposer parts are first typed with the demoted result type while they are
            // wired. After the copies pull their types, they are set to the demoted input type.
            complexDecomposer.RealTerminal.DataType = realResultDataType;
            complexDecomposer.ImaginaryTerminal.DataType = realResultDataType;
            // The real part feeds the first copy and the imaginary part feeds the second.
            WiringHelpers.WireTogether(complexDecomposer.RealTerminal, realPrimitiveInput, SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(complexDecomposer.ImaginaryTerminal, imaginaryPrimitiveInput, SourceModelIdSource.NoSourceModelId);


            var complexRecomposer = RealAndImaginaryToComplexPrimitive.Create(parentDiagram);
            replacementNodes.Add((Node)complexRecomposer);

            WiringHelpers.WireTogether(realPrimitiveOutput, complexRecomposer.RealTerminal, SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(imaginaryPrimitiveOutput, complexRecomposer.ImaginaryTerminal, SourceModelIdSource.NoSourceModelId);
            da.UpdateConnections(outputTerminal, complexRecomposer.ComplexOutTerminal);

            // Only the two copies pull their input types here, while the decomposer parts still
            // carry the demoted result type.
            realNodeCopyInfo.GetMappingFor(node).PullInputTypes();
            imaginaryNodeCopyinfo.GetMappingFor(node).PullInputTypes();

            // The recomposer output takes the original output's full complex type.
            complexRecomposer.ComplexOutTerminal.DataType = realOutputDataType;
            realPrimitiveOutput.DataType = realResultDataType;
            imaginaryPrimitiveOutput.DataType = realResultDataType;
            complexDecomposer.RealTerminal.DataType = realInputDataType;
            complexDecomposer.ImaginaryTerminal.DataType = realInputDataType;

            da.UpdateNodes(node, replacementNodes);
            // Runs after UpdateNodes has recorded the replacements, so the original is unwired
            // only once its successors are registered.
            node.RemoveFromGraphWithUnwire();

            return replacementNodes;
        }

        /// <summary>
        /// Decomposes an equality-style comparison on complex operands into comparisons of the
        /// parts combined with And, or with Or when isNegated. When both inputs are complex, a
        /// second copy compares the imaginary parts. When one is complex, its imaginary part is
        /// tested against zero; for example (3+0i)==3 is true AND true, and (3+1i)!=3 is false OR
        /// true. Neither case clears the copies' types to Void.
        /// </summary>
        internal static IEnumerable<Node> DecomposeComplexComparisonBinaryOp<TN>(
            TN node, Terminal firstInput, Terminal secondInput, bool isNegated)
            where TN : Node, IHasCompareAggregatesProperty
        {
            var parentDiagram = node.ParentDiagram;

            var outputTerminal = node.OutputTerminals.First();
            if (!firstInput.IsConnected || !secondInput.IsConnected || !outputTerminal.IsConnected)
            {
                return Enumerable.Empty<Node>();
            }

            // The real types come from the terminals feeding each input, not from the inputs
            // themselves. They are read before any connection is handed over.
            var firstInputRealDataType = WiringHelpers.GetImmediateSourceTerminal(firstInput).DataType.DemoteComplexToReal();
            var secondInputRealDataType = WiringHelpers.GetImmediateSourceTerminal(secondInput).DataType.DemoteComplexToReal();

            var firstInputIsComplex = firstInput.DataType.IsAnyComplexFixedPointArrayOrScalar();
            var secondInputIsComplex = secondInput.DataType.IsAnyComplexFixedPointArrayOrScalar();

            if (!firstInputIsComplex && !secondInputIsComplex)
            {
                return Enumerable.Empty<Node>();
            }

            var da = DecompositionAssociator.Create();
            var replacementNodes = new List<Node>();

            var notNodeCopyInfo = parentDiagram.CopyNode(node);
            var notEqualNode = notNodeCopyInfo.GetMappingFor(node);
            // The first copy compares the real parts and its output is typed Boolean so it can
            // feed the And or Or.
            notEqualNode.OutputTerminals.First().DataType = SolvaNia.Boolean;

            var firstInputCopy = notNodeCopyInfo.GetMappingFor(firstInput);
            var secondInputCopy = notNodeCopyInfo.GetMappingFor(secondInput);
            var outputCopy = notNodeCopyInfo.GetMappingFor(outputTerminal);
            replacementNodes.Add(notEqualNode);

            // These name where the imaginary parts enter and where the imaginary result leaves.
            // Each case below assigns them.
            Terminal firstInputI;
            Terminal secondInputI;
            Terminal outputI;
            if (firstInputIsComplex && secondInputIsComplex)
            {
                var imaginaryNodeCopyInfo = parentDiagram.CopyNode(node);
                var imaginaryEqualZeroNode = imaginaryNodeCopyInfo.GetMappingFor(node);

                firstInputI = imaginaryNodeCopyInfo.GetMappingFor(firstInput);
                secondInputI = imaginaryNodeCopyInfo.GetMappingFor(secondInput);
                outputI = imaginaryNodeCopyInfo.GetMappingFor(outputTerminal);
                replacementNodes.Add(imaginaryEqualZeroNode);
                imaginaryEqualZeroNode.OutputTerminals.First().DataType = SolvaNia.Boolean;
            }
            else
            {
                if (!isNegated)
                {
                    var isEqualToZeroBase = IsEqualTo0Primitive.Create(parentDiagram);
                    // Both names point at the zero test's only input. Only the complex operand's
                    // decomposer wires to it below, since a real operand has no imaginary part.
                    firstInputI = secondInputI = isEqualToZeroBase.InputTerminal;
                    outputI = isEqualToZeroBase.OutputTerminal;
                    replacementNodes.Add((Node)isEqualToZeroBase);
                }
                else
                {
                    var isNotEqualToZeroBase = IsNotEqualTo0Primitive.Create(parentDiagram);
                    firstInputI = secondInputI = isNotEqualToZeroBase.InputTerminal;
                    outputI = isNotEqualToZeroBase.OutputTerminal;
                    replacementNodes.Add((Node)isNotEqualToZeroBase);
                }

                // With CompareAggregates set and a complex array operand, the zero test's result
                // passes through AndArrayElementsPrimitive. outputI then names that reduction's
                // Boolean output, which is what is combined with the real-part comparison.
                if (node.CompareAggregates)
                {
                    if (firstInputIsComplex && firstInput.DataType.IsArray() ||
                        secondInputIsComplex && secondInput.DataType.IsArray())
                    {
                        var andAll = AndArrayElementsPrimitive.Create(parentDiagram);
                        WiringHelpers.WireTogether(outputI, andAll.InputTerminal, node.SourceModelIds);
                        outputI = andAll.OutputTerminal;
                        replacementNodes.Add((Node)andAll);
                    }
                }
            }

            // A complex first input is split. Its real part feeds the real-part copy and its
            // imaginary part feeds the imaginary comparison.
            if (firstInputIsComplex)
            {
                var firstComplexDecomposer = ComplexToRealAndImaginaryPrimitive.Create(parentDiagram);
                replacementNodes.Add((Node)firstComplexDecomposer);
                firstComplexDecomposer.RealTerminal.DataType = firstInputRealDataType;
                firstComplexDecomposer.ImaginaryTerminal.DataType = firstInputRealDataType;
                da.UpdateConnections(firstInput, firstComplexDecomposer.ComplexInTerminal);
                Terminal firstSource = firstComplexDecomposer.ImaginaryTerminal;

                WiringHelpers.WireTogether(firstComplexDecomposer.RealTerminal, firstInputCopy, node.SourceModelIds);
                WiringHelpers.WireTogether(firstSource, firstInputI, node.SourceModelIds);
            }
            else
            {
                // A real first input connects straight to the real-part copy.
                da.UpdateConnections(firstInput, firstInputCopy);
            }

            // Mirrors the first-input handling for the second operand.
            if (secondInputIsComplex)
            {
                var secondComplexDecomposer = ComplexToRealAndImaginaryPrimitive.Create(parentDiagram);
                replacementNodes.Add((Node)secondComplexDecomposer);
                secondComplexDecomposer.RealTerminal.DataType = secondInputRealDataType;
                secondComplexDecomposer.ImaginaryTerminal.DataType = secondInputRealDataType;
                da.UpdateConnections(secondInput, secondComplexDecomposer.ComplexInTerminal);
                Terminal secondSource = secondComplexDecomposer.ImaginaryTerminal;

                WiringHelpers.WireTogether(secondComplexDecomposer.RealTerminal, secondInputCopy, node.SourceModelIds);
                WiringHelpers.WireTogether(secondSource, secondInputI, node.SourceModelIds);
            }
            else
            {
                da.UpdateConnections(secondInput, secondInputCopy);
            }

            // Equality needs both the real and the imaginary comparisons true, so they are joined
            // with And. The negated comparison is true when either differs, so it uses Or.
            if (!isNegated)
            {
                var andPrimitive = AndPrimitive.Create(parentDiagram);
                // Every terminal of the combining gate is typed Boolean before wiring, since both
                // comparison results are Boolean.
                andPrimitive.Terminals.ForEach(t => t.DataType = SolvaNia.Boolean);

                WiringHelpers.WireTogether(outputCopy, andPrimitive.XTerminal, node.SourceModelIds);
                WiringHelpers.WireTogether(outputI, andPrimitive.YTerminal, node.SourceModelIds);
                da.UpdateConnections(outputTerminal, andPrimitive.OutputTerminal);
                replacementNodes.Add((Node)andPrimitive);
            }
            else
            {
                var orPrimitive = OrPrimitive.Create(parentDiagram);
                orPrimitive.Terminals.ForEach(t => t.DataType = SolvaNia.Boolean);
                WiringHelpers.WireTogether(outputCopy, orPrimitive.XTerminal, node.SourceModelIds);
                WiringHelpers.WireTogether(outputI, orPrimitive.YTerminal, node.SourceModelIds);
                da.UpdateConnections(outputTerminal, orPrimitive.OutputTerminal);
                replacementNodes.Add((Node)orPrimitive);
            }
            
            // Pull on input types to use new types.
            replacementNodes.ForEach(n => n.PullInputTypes());

            // update the node.
            da.UpdateNodes(node, replacementNodes);

            return replacementNodes;
        }

        /// <summary>
        /// Applies a unary comparison to the real and imaginary parts through two copies of the
        /// node and joins the results with And, or with Or when isNegated. For an equal-to-zero
        /// test, 0+0i gives true AND true, while 0+1i gives true AND false, which is false. Returns
        /// an empty list when the input or the first output is unwired or the input is not complex
        /// fixed point.
        /// </summary>
        internal static IEnumerable<Node> DecomposeComplexComparisonUnaryOp(
            Node node, bool isNegated)
        {
            var parentDiagram = node.ParentDiagram;
            var da = DecompositionAssociator.Create();
            var replacementNodes = new List<Node>();

            var outputTerminal = node.OutputTerminals.First();
            var inputTerminal = node.InputTerminals.First();
            // The demoted types are read before the connection checks, while the original
            // terminals still carry their complex types.
            var realInputDataType = inputTerminal.DataType.DemoteComplexToReal();
            var realOutputDataType = outputTerminal.DataType.DemoteComplexToReal();

            if (!inputTerminal.IsConnected || !outputTerminal.IsConnected)
            {
                return replacementNodes;
            }

            if (!inputTerminal.DataType.IsAnyComplexFixedPointArrayOrScalar())
            {
                return replacementNodes;
            }

            var realNodeCopyInfo = parentDiagram.CopyNode(node);
            var realPrimitive = realNodeCopyInfo.GetMappingFor(node);
            var realPrimitiveInput = realNodeCopyInfo.GetMappingFor(inputTerminal);
            var realPrimitiveOutput = realNodeCopyInfo.GetMappingFor(outputTerminal);
            replacementNodes.Add(realPrimitive);

            // The two copies keep the original's terminal types, and their outputs are set to
            // Boolean after wiring.
            var immaginaryNodeCopyInfo = parentDiagram.CopyNode(node);
            var imaginaryPrimitive = immaginaryNodeCopyInfo.GetMappingFor(node);
            var imaginaryPrimitiveInput = immaginaryNodeCopyInfo.GetMappingFor(inputTerminal);
            var imaginaryPrimitiveOutput = immaginaryNodeCopyInfo.GetMappingFor(outputTerminal);
            replacementNodes.Add(imaginaryPrimitive);

            var complexDecomposer = ComplexToRealAndImaginaryPrimitive.Create(parentDiagram);
            replacementNodes.Add((Node)complexDecomposer);
            // The original input is handed to the decomposer; its real part feeds one copy and its
            // imaginary part the other.
            da.UpdateConnections(inputTerminal, complexDecomposer.ComplexInTerminal);
            WiringHelpers.WireTogether(complexDecomposer.RealTerminal, realPrimitiveInput, SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(complexDecomposer.ImaginaryTerminal, imaginaryPrimitiveInput, SourceModelIdSource.NoSourceModelId);

            if (!isNegated)
            {
                var and = AndPrimitive.Create(parentDiagram);
                WiringHelpers.WireTogether(realPrimitiveOutput, and.XTerminal, SourceModelIdSource.NoSourceModelId);
                WiringHelpers.WireTogether(imaginaryPrimitiveOutput, and.YTerminal, SourceModelIdSource.NoSourceModelId);
                da.UpdateConnections(outputTerminal, and.OutputTerminal);
                replacementNodes.Add((Node)and);

                and.OutputTerminal.DataType = SolvaNia.Boolean;
            }
            else
            {
                var or = OrPrimitive.Create(parentDiagram);
                WiringHelpers.WireTogether(realPrimitiveOutput, or.XTerminal, SourceModelIdSource.NoSourceModelId);
                WiringHelpers.WireTogether(imaginaryPrimitiveOutput, or.YTerminal, SourceModelIdSource.NoSourceModelId);
                da.UpdateConnections(outputTerminal, or.OutputTerminal);
                replacementNodes.Add((Node)or);

                or.OutputTerminal.DataType = SolvaNia.Boolean;
            }

            // The decomposer parts get the demoted input type only after all wiring, just before
            // types are pulled.
            complexDecomposer.RealTerminal.DataType = realInputDataType;
            complexDecomposer.ImaginaryTerminal.DataType = realInputDataType;
            // Both copy outputs are typed Boolean so they match the And or Or inputs.
            realPrimitiveOutput.DataType = SolvaNia.Boolean;
            imaginaryPrimitiveOutput.DataType = SolvaNia.Boolean;
            replacementNodes.ForEach(n => n.PullInputTypes());

            da.UpdateNodes(node, replacementNodes);

            return replacementNodes;
        }

        /// <summary>
        /// Looks for a given node in a collection of node objects identified by ContentId
        /// </summary>
        /// <typeparam name="T">A Node type</typeparam>
        /// <param name="nodes">The collection to search in</param>
        /// <param name="nodeId">The node for which to look</param>
        /// <returns>The node of type T</returns>
        public static T GetNodeById<T>(this IEnumerable<T> nodes, ContentId nodeId) where T : Node
        {
            // Returns the first node in enumeration order whose SourceIdForDebugging.SourceModelId
            // equals nodeId, so on duplicates the earliest wins. LINQ First throws
            // InvalidOperationException when nothing matches and ArgumentNullException when nodes
            // is null.
            return nodes.First(node => node.SourceIdForDebugging.SourceModelId == nodeId);
        }

        private delegate bool TermCriteria(Terminal term);
    }
#pragma warning restore 1591
}
