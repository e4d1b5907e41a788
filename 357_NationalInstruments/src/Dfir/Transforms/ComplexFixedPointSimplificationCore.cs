/*
 * Replaces primitives that work on complex fixed-point values with networks of simpler primitives
 * that act on the real and imaginary parts separately. Each Decompose overload receives one node,
 * returns an empty list when there is nothing to do, and otherwise builds new nodes on the node's
 * parent diagram. It hands the original terminals' connections to the new terminals through a
 * DecompositionAssociator and joins the inner pieces with WiringHelpers.WireTogether. It then
 * calls UpdateNodes, removes the original with RemoveFromGraphWithUnwire, and returns the new
 * nodes. Several overloads only check their input and delegate to PrimitiveSimplificationHelper.
 * Most overloads first require every terminal type to be scalar.
 */
using System.Collections.Generic;
using System;
using NationalInstruments;
using NationalInstruments.Dfir;
using NationalInstruments.CommonModel;
using NationalInstruments.ExecutionFramework;
using System.Linq;
using System.Linq.Expressions;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataValues;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir.Transforms;

namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// This class is a primitive simplification utility for fixed point. It decomposes complex fixed point primitives into
    /// preexisting primitives
    /// </summary>
    public class ComplexFixedPointSimplificationCore
    {
        /// <summary>
        /// Default to return an empty list.
        /// </summary>
        public static IEnumerable<Node> Decompose(Node node)
        {
            // The static overload returns a fresh empty list, so a caller gets no replacement
            // nodes and the node is left as it is.
            return new List<Node>();
        }
        /// <summary>
        /// This virtual overload returns null, not an empty list, so a caller that does not
        /// override it must handle null.
        /// </summary>
        public virtual IEnumerable<Node> Decompose(Node node, object provider)
        {
            return null;
        }

        #region ToComplexFixedPoint Decomposition

        /// <summary>
        /// Decompose a ToComplexFixedPoint primitive to a set of primitives.
        /// </summary>
        public IEnumerable<Node> Decompose(ToComplexFixedPointPrimitive primitive)
        {
            // Fails with InvalidState when any terminal type is not scalar. Arrays and clusters
            // must already have been split before this point, as the message states.
            Verifier.Verify(
                primitive.Terminals.All(t => PFTypes.IsScalar(t.DataType)),
                ExceptionGenerator.InvalidState,
                " Array and cluster operations with CFXP should have decomposed earlier. See StructurallyPolymorphicNodeDecomposer and its usages");

            // The value input is the number being converted, the value output is the complex
            // fixed-point result, and the overflow terminal is optional; the shared routine
            // handles all three.
            return DecomposeComplexFixedPointConversion(
                primitive,
                primitive.ValueInTerminal,
                primitive.ValueOutTerminal,
                primitive.OverflowTerminal);
        }

        /// <summary>
        /// Splits a ToComplexFixedPoint primitive into real and imaginary conversions and a complex merge
        /// </summary>
        protected static IEnumerable<Node> DecomposeComplexFixedPointConversion(Node originalNode, Terminal numberTerminal, Terminal complexFixedPointTerminal, Terminal overflowTerminal)
        {
            // The helper repeats the scalar check because it is protected and reachable from
            // callers other than Decompose.
            Verifier.Verify(
                originalNode.Terminals.All(t => PFTypes.IsScalar(t.DataType)),
                ExceptionGenerator.InvalidState,
                " Array and cluster operations with CFXP should have decomposed earlier. See StructurallyPolymorphicNodeDecomposer and its usages");

            // The associator records which new terminals take over the original terminals'
            // connections. UpdateNodes then ties the original node to its replacements.
            var decompositionAssociator = DecompositionAssociator.Create();
            var newNodes = new List<Node>();

            var diagram = originalNode.ParentDiagram;

            // The overflow and quantization modes come from the complex fixed-point output. Both
            // branches copy them onto every per-part ToFixedPoint output, so each part is rounded
            // and saturated as the whole value was.
            var overflowMode = complexFixedPointTerminal.GetOverflowMode();
            var quantizationMode = complexFixedPointTerminal.GetQuantizationMode();

            var numberType = numberTerminal.DataType;
            var complexFixedPointType = complexFixedPointTerminal.DataType;

            // numberRealType becomes the input type of each new ToFixedPoint.
            // complexFixedPointRealType is the real fixed-point type used for each part and for
            // the type-setting constant.
            var numberRealType = PFTypes.DemoteComplexToReal(numberType);
            var complexFixedPointRealType = PFTypes.DemoteComplexToReal(complexFixedPointType);

            // An unconnected input returns the empty list before any node is created, so the
            // original node stays in the graph unchanged.
            if (!numberTerminal.IsConnected)
            {
                return newNodes;
            }

            // A complex input needs two conversions, one per part, plus an Or of their overflow
            // flags. A real input needs one conversion plus a constant for the imaginary part.
            if (numberType.IsComplex())
            {
                // Break complex input into reals
                // The break generates all new values, so we don't need to preserve connections
                var breakInputPrim = CreateComplexToRealAndImaginaryPrimitive(diagram, numberType, numberRealType);
                // This constant's value is never used as a number. Wired to each ToFixedPoint
                // TypeTerminal, it only supplies the target fixed-point type.
                var zeroConstant = Constant.Create(diagram, complexFixedPointRealType.CreateDefaultValue(), complexFixedPointRealType);
                // Convert each scalar to CFXP
                var toFixedPointRei = CreateToFixedPointPrimitive(diagram, numberRealType, complexFixedPointRealType, overflowMode, quantizationMode);
                var toFixedPointImag = CreateToFixedPointPrimitive(diagram, numberRealType, complexFixedPointRealType, overflowMode, quantizationMode);
                // Join them back together into CFXP complex output
                var toComplexFixedPoint = CreateRealAndImaginaryToComplexPrimitive(diagram, complexFixedPointRealType, complexFixedPointType);
                // The Or merges the two per-part overflow flags. For example, if the real part
                // overflows (true) and the imaginary part does not (false), the reported overflow
                // is true.
                var orOverflowsPrim = CreateOrPrimitive(diagram);

                // All six nodes are recorded before wiring. This list is what UpdateNodes links to
                // the original and what the method returns.
                newNodes.AddRange(new List<Node> { breakInputPrim, zeroConstant, toFixedPointRei, toFixedPointImag, toComplexFixedPoint, orOverflowsPrim });

                // Wire up
                // Re (real)
                decompositionAssociator.UpdateConnections(numberTerminal, breakInputPrim.ComplexInTerminal);
                // New internal wires take the source terminal's model id, so each of them can be
                // traced back to where its data comes from.
                WiringHelpers.WireTogether(breakInputPrim.RealTerminal, toFixedPointRei.ValueInTerminal, SourceModelIdSource.SourceTerminal);
                // Constant input (type)
                WiringHelpers.WireTogether(zeroConstant.OutputTerminal, toFixedPointRei.TypeTerminal, SourceModelIdSource.SourceTerminal);
                // Output
                WiringHelpers.WireTogether(toFixedPointRei.ValueOutTerminal, toComplexFixedPoint.RealTerminal, SourceModelIdSource.SourceTerminal);
                // Has overflow Or
                WiringHelpers.WireTogether(toFixedPointRei.OverflowTerminal, orOverflowsPrim.XTerminal, SourceModelIdSource.SourceTerminal);

                // Im (imaginary)
                WiringHelpers.WireTogether(breakInputPrim.ImaginaryTerminal, toFixedPointImag.ValueInTerminal, SourceModelIdSource.SourceTerminal);
                // The same constant output fans out to both ToFixedPoint type inputs, so the real
                // and imaginary parts get the identical fixed-point type.
                WiringHelpers.WireTogether(zeroConstant.OutputTerminal, toFixedPointImag.TypeTerminal, SourceModelIdSource.SourceTerminal);
                WiringHelpers.WireTogether(toFixedPointImag.ValueOutTerminal, toComplexFixedPoint.ImaginaryTerminal, SourceModelIdSource.SourceTerminal);
                // Has Overflow Or
                WiringHelpers.WireTogether(toFixedPointImag.OverflowTerminal, orOverflowsPrim.YTerminal, SourceModelIdSource.SourceTerminal);

                // Whatever the original output fed now reads from the merged complex result.
                decompositionAssociator.UpdateConnections(complexFixedPointTerminal, toComplexFixedPoint.ComplexOutTerminal);
                // The overflow terminal may be null when the caller's primitive has none. Without
                // this guard, UpdateConnections would be called with a null terminal.
                if (overflowTerminal != null)
                {
                    decompositionAssociator.UpdateConnections(overflowTerminal, orOverflowsPrim.OutputTerminal);
                }
            }
            else
            {
                // In the real-input case this constant serves two roles: it sets the ToFixedPoint
                // target type and it becomes the imaginary part of the result.
                var zeroConstant = Constant.Create(diagram, complexFixedPointRealType.CreateDefaultValue(), complexFixedPointRealType);
                var toFixedPoint = CreateToFixedPointPrimitive(diagram, numberRealType, complexFixedPointRealType, overflowMode, quantizationMode);
                var toComplexFixedPoint = CreateRealAndImaginaryToComplexPrimitive(diagram, complexFixedPointRealType, complexFixedPointType);

                newNodes.AddRange(new List<Node> { zeroConstant, toFixedPoint, toComplexFixedPoint });

                // The original number's wire moves straight onto the single conversion. No split
                // is needed because the input has no imaginary part.
                decompositionAssociator.UpdateConnections(numberTerminal, toFixedPoint.ValueInTerminal);
                WiringHelpers.WireTogether(zeroConstant.OutputTerminal, toFixedPoint.TypeTerminal, SourceModelIdSource.SourceTerminal);
                WiringHelpers.WireTogether(toFixedPoint.ValueOutTerminal, toComplexFixedPoint.RealTerminal, SourceModelIdSource.SourceTerminal);

                // The imaginary part is the default value of the real fixed-point type. For
                // example, 2.5 becomes 2.5 plus that default as its imaginary part.
                WiringHelpers.WireTogether(zeroConstant.OutputTerminal, toComplexFixedPoint.ImaginaryTerminal, SourceModelIdSource.SourceTerminal);

                decompositionAssociator.UpdateConnections(complexFixedPointTerminal, toComplexFixedPoint.ComplexOutTerminal);
                // With a real input only one conversion can overflow, so its flag is passed
                // through directly and no Or node is needed.
                if (overflowTerminal != null)
                {
                    // The original overflow output now reads the single ToFixedPoint overflow
                    // flag.
                    decompositionAssociator.UpdateConnections(overflowTerminal, toFixedPoint.OverflowTerminal);
                }
            }

            // UpdateNodes runs only after every connection has been handed over, so the associator
            // already knows all of the original's replacements.
            decompositionAssociator.UpdateNodes(originalNode, newNodes);
            // The original is removed last. All of its terminals were passed to UpdateConnections
            // earlier in this method.
            originalNode.RemoveFromGraphWithUnwire();

            return newNodes;
        }

        /// <summary>
        /// Builds a splitter whose input has the complex type and whose two outputs both have the
        /// given real type.
        /// </summary>
        private static ComplexToRealAndImaginaryPrimitive CreateComplexToRealAndImaginaryPrimitive(Diagram diagram, ValriTor inputType, ValriTor outputType)
        {
            var complexToRealAndImaginaryPrimitive = ComplexToRealAndImaginaryPrimitive.Create(diagram);
            complexToRealAndImaginaryPrimitive.ComplexInTerminal.DataType = inputType;
            complexToRealAndImaginaryPrimitive.RealTerminal.DataType = outputType;
            complexToRealAndImaginaryPrimitive.ImaginaryTerminal.DataType = outputType;
            return complexToRealAndImaginaryPrimitive;
        }

        /// <summary>
        /// Builds one real-to-fixed-point conversion. The type input and the value output both
        /// carry the fixed-point type, and the caller's overflow and quantization modes are set on
        /// the output.
        /// </summary>
        private static ToFixedPointPrimitive CreateToFixedPointPrimitive(Diagram diagram, ValriTor numberType, ValriTor fixedPointType, OverflowMode overflowMode, QuantizationMode quantizationMode)
        {
            var toFixedPoint = ToFixedPointPrimitive.Create(diagram);
            toFixedPoint.ValueInTerminal.DataType = numberType;
            toFixedPoint.TypeTerminal.DataType = fixedPointType;
            toFixedPoint.ValueOutTerminal.DataType = fixedPointType;
            // The modes are set on the value output rather than on the input; that output is where
            // this conversion produces its fixed-point result.
            toFixedPoint.ValueOutTerminal.SetOverflowMode(overflowMode);
            toFixedPoint.ValueOutTerminal.SetQuantizationMode(quantizationMode);
            return toFixedPoint;
        }

        /// <summary>
        /// Builds the merge node: both inputs take the real type and the output takes the complex
        /// type, so the pieces it joins need no further type inference.
        /// </summary>
        private static RealAndImaginaryToComplexPrimitive CreateRealAndImaginaryToComplexPrimitive(Diagram diagram, ValriTor inputType, ValriTor outputType)
        {
            var realImaginaryToComplexPrimitive = RealAndImaginaryToComplexPrimitive.Create(diagram);
            realImaginaryToComplexPrimitive.RealTerminal.DataType = inputType;
            realImaginaryToComplexPrimitive.ImaginaryTerminal.DataType = inputType;
            realImaginaryToComplexPrimitive.ComplexOutTerminal.DataType = outputType;
            return realImaginaryToComplexPrimitive;
        }

        /// <summary>
        /// Builds an Or with all three terminals set to SolvaNia.Boolean; in this file its inputs
        /// are the ToFixedPoint overflow flags.
        /// </summary>
        private static OrPrimitive CreateOrPrimitive(Diagram diagram)
        {
            var orPrimitive = OrPrimitive.Create(diagram);
            orPrimitive.XTerminal.DataType = SolvaNia.Boolean;
            orPrimitive.YTerminal.DataType = SolvaNia.Boolean;
            orPrimitive.OutputTerminal.DataType = SolvaNia.Boolean;
            return orPrimitive;
        }

        #endregion

        #region ToComplexSingle Decomposition

        /// <summary>
        /// Decompose a double precision Complex to a set of primitives.
        /// </summary>
        public IEnumerable<Node> Decompose(ToDoublePrecisionComplexPrimitive toComplexDouble)
        {
            return DecomposeToComplexFloatPrimitive(toComplexDouble, diagram => ToDoublePrecisionFloatPrimitive.Create(diagram));
        }

        /// <summary>
        /// Decompose a single precision Complex to a set of primitives.
        /// </summary>
        public IEnumerable<Node> Decompose(ToSinglePrecisionComplexPrimitive toComplexDouble)
        {
            // This overload shares the routine with the double-precision one and passes a factory
            // for single-precision float nodes.
            return DecomposeToComplexFloatPrimitive(toComplexDouble, diagram => ToSinglePrecisionFloatPrimitive.Create(diagram));
        }

        /// <summary>
        /// Splits the input into parts, runs each part through a node built by createFunction, and
        /// merges the results. The original output type is reused, so the result type matches the
        /// original node.
        /// </summary>
        private static IEnumerable<Node> DecomposeToComplexFloatPrimitive(Node toComplexFloat, Func<Diagram, Node> createFunction)
        {
            // Takes the first input and first output as the value terminals; the primitive's other
            // terminals are not rewired here.
            var inputTerminal = toComplexFloat.InputTerminals.First();
            var outputTerminal = toComplexFloat.OutputTerminals.First();

            var associator = DecompositionAssociator.Create();
            var newNodes = new List<Node>();

            // Only decompose a connected node whose input is or contains complex fixed point
            if (!(outputTerminal.IsConnected && inputTerminal.IsConnected && inputTerminal.DataType.IsOrContains(t => t.IsAnyComplexFixedPoint())))
            {
                // Returns without change when either side is unconnected or the input holds no
                // complex fixed-point type. In the last case a plain float conversion needs no
                // split.
                return Enumerable.Empty<Node>();
            }

            // An array operation yields a frame, and a non-null frame is placed first in the
            // returned list. A null result adds nothing.
            var frame = PolymorphicDecomposition.DecomposeArrayOperation<Node>(toComplexFloat);
            if (frame != null)
            {
                newNodes.Add(frame);
            }

            var parentDiagram = toComplexFloat.ParentDiagram;
            // The original node's source model ids are reused on every internal wire, so the new
            // wires trace back to the node they replace.
            SourceModelIdCollection sourceModelIds = toComplexFloat.SourceModelIds;

            // Convert to ComplexToRealAndImaginary primitive
            ComplexToRealAndImaginaryPrimitive complexToReal = ComplexToRealAndImaginaryPrimitive.Create(parentDiagram);
            associator.UpdateConnections(inputTerminal, complexToReal.ComplexInTerminal);

            // Convert real and imaginary terminals to their own NumericDouble
            Node realDoublePrimitive = createFunction.Invoke(parentDiagram);
            // createFunction is invoked once per part. Reusing one node for both parts would merge
            // the real and imaginary values.
            WiringHelpers.WireTogether(complexToReal.RealTerminal, realDoublePrimitive.InputTerminals.First(), sourceModelIds);

            // The second node from createFunction carries only the imaginary part.
            Node imaginaryDoublePrimitive = createFunction.Invoke(parentDiagram);
            WiringHelpers.WireTogether(complexToReal.ImaginaryTerminal, imaginaryDoublePrimitive.InputTerminals.First(), sourceModelIds);

            // Pack double precision pieces into complex double
            RealAndImaginaryToComplexPrimitive realToComplex = RealAndImaginaryToComplexPrimitive.Create(parentDiagram);
            WiringHelpers.WireTogether(realDoublePrimitive.OutputTerminals.First(), realToComplex.RealTerminal, sourceModelIds);
            WiringHelpers.WireTogether(imaginaryDoublePrimitive.OutputTerminals.First(), realToComplex.ImaginaryTerminal, sourceModelIds);

            // Set explicit datatype to lock output to complexdouble
            realToComplex.ComplexOutTerminal.DataType = outputTerminal.DataType;

            // Keep output connections
            associator.UpdateConnections(outputTerminal, realToComplex.ComplexOutTerminal);

            // The frame, if one was added, precedes these four nodes in the returned list.
            newNodes.AddRange(new Node[] { complexToReal, realDoublePrimitive, imaginaryDoublePrimitive, realToComplex });

            // The original is linked to its replacements, then removed with its wires, after its
            // input and output connections were handed over above.
            associator.UpdateNodes(toComplexFloat, newNodes);
            toComplexFloat.RemoveFromGraphWithUnwire();
            return newNodes;
        }
        #endregion

        #region Add Decomposition

        /// <summary>
        /// Decompose an add on Complex fixed point Y to (R1 + R2) + i(I1 + I2), where numbers in the terminal name represent the source terminal
        /// </summary>
        public IEnumerable<Node> Decompose(AddPrimitive add)
        {
            // The null check is needed because the scalar check below reads the node's terminals.
            Verifier.VerifyArgumentIsNotNull(add, "add");

            Verifier.Verify(
                add.Terminals.All(t => PFTypes.IsScalar(t.DataType)),
                ExceptionGenerator.InvalidState,
                " Array and cluster operations with CFXP should have decomposed earlier. See StructurallyPolymorphicNodeDecomposer and its usages");

            // Y is passed before X here. Subtract passes X before Y with the flag set to true, so
            // the order and the flag are the only differences between the two.
            return PrimitiveSimplificationHelper.DecomposeComplexBinaryOp(add, add.YTerminal, add.XTerminal, false);
        }
        #endregion

        #region Subtract Decomposition

        /// <summary>
        /// Decompose a subtract on Complex fixed point Y to (R1 - R2) + i(I1 - I2), where numbers in the terminal name represent the source terminal
        /// </summary>
        public IEnumerable<Node> Decompose(SubtractPrimitive subtract)
        {
            Verifier.VerifyArgumentIsNotNull(subtract, "subtract");

            Verifier.Verify(
                subtract.Terminals.All(t => PFTypes.IsScalar(t.DataType)),
                ExceptionGenerator.InvalidState,
                " Array and cluster operations with CFXP should have decomposed earlier. See StructurallyPolymorphicNodeDecomposer and its usages");

            // X comes first because subtraction is not commutative. For example, (5+3i) − (2+1i)
            // must give 3+2i, not −3−2i.
            return PrimitiveSimplificationHelper.DecomposeComplexBinaryOp(subtract, subtract.XTerminal, subtract.YTerminal, true);
        }

        #endregion

        #region Complex Conjugate

        /// <summary>
        /// Computes the conjugate by keeping the real part and negating the imaginary part. For
        /// example, 3+4i becomes 3−4i.
        /// </summary>
        public IEnumerable<Node> Decompose(ComplexConjugatePrimitive complexConjugate)
        {
            Verifier.Verify(complexConjugate.Terminals.All(t => PFTypes.IsScalar(t.DataType)),
                            ExceptionGenerator.InvalidState,
                            " Array and cluster operations with CFXP should have decomposed earlier. See StructurallyPolymorphicNodeDecomposer and its usages");

            DecompositionAssociator associator = DecompositionAssociator.Create();
            List<Node> newNodes = new List<Node>();
            // Returns an empty list, leaving the node untouched, when either the input or the
            // output is unconnected.
            if (!complexConjugate.InputTerminal.IsConnected || !complexConjugate.OutputTerminal.IsConnected)
            {
                return newNodes;
            }

            var parentDiagram = complexConjugate.ParentDiagram;
            ComplexToRealAndImaginaryPrimitive complexToRealImaginary = ComplexToRealAndImaginaryPrimitive.Create(parentDiagram);
            NegatePrimitive negate = NegatePrimitive.Create(parentDiagram);
            RealAndImaginaryToComplexPrimitive realImaginaryToComplex = RealAndImaginaryToComplexPrimitive.Create(parentDiagram);
            ToFixedPointPrimitive realToFixed = ToFixedPointPrimitive.Create(parentDiagram);

            // The splitter gets the conjugate's input type. Each of its outputs gets the real
            // scalar type obtained by demoting that complex type.
            complexToRealImaginary.ComplexInTerminal.DataType = complexConjugate.InputTerminal.DataType;
            complexToRealImaginary.RealTerminal.DataType = FixedPointHelperFunctions.DemoteComplexArrayOrScalarToRealScalar(complexToRealImaginary.ComplexInTerminal.DataType);
            complexToRealImaginary.ImaginaryTerminal.DataType = FixedPointHelperFunctions.DemoteComplexArrayOrScalarToRealScalar(complexToRealImaginary.ComplexInTerminal.DataType);
            associator.UpdateConnections(complexConjugate.InputTerminal, complexToRealImaginary.ComplexInTerminal);
            WiringHelpers.WireTogether(complexToRealImaginary.ImaginaryTerminal, negate.InputTerminal, SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(complexToRealImaginary.RealTerminal, realToFixed.ValueInTerminal, SourceModelIdSource.NoSourceModelId);

            // The negate and the conversion take their input types from the splitter outputs just
            // wired to them.
            SemanticAnalysisTools.PullInputType(negate.InputTerminal);
            SemanticAnalysisTools.PullInputType(realToFixed.ValueInTerminal);

            // The real scalar form of the complex output type is the type each part must end up
            // with before the merge.
            var realFixedType = FixedPointHelperFunctions.DemoteComplexArrayOrScalarToRealScalar(complexConjugate.OutputTerminal.DataType);
            WiringHelpers.WireTogether(realImaginaryToComplex.RealTerminal, realToFixed.ValueOutTerminal, SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(realImaginaryToComplex.ImaginaryTerminal, negate.OutputTerminal, SourceModelIdSource.NoSourceModelId);

            SemanticAnalysisTools.PullInputType(realImaginaryToComplex.RealTerminal);
            SemanticAnalysisTools.PullInputType(realImaginaryToComplex.ImaginaryTerminal);

            // preserve the overflow and quantization mode of the complex output on the real and imaginary sides
            realToFixed.ValueOutTerminal.Override(realFixedType, complexConjugate.OutputTerminal.GetOverflowMode(), complexConjugate.OutputTerminal.GetQuantizationMode());
            // The real part only passes through a ToFixedPoint node, which converts it to the
            // output's fixed-point type with the preserved modes.
            realToFixed.ValueOutTerminal.DataType = realFixedType;
            negate.OutputTerminal.DataType = realFixedType;

            // The negate output gets the same type and modes, so both parts reach the merge with
            // one matching fixed-point type.
            negate.OutputTerminal.Override(realFixedType, complexConjugate.OutputTerminal.GetOverflowMode(), complexConjugate.OutputTerminal.GetQuantizationMode());

            // The conjugate's output connections move to the merge. Its type is then fixed to the
            // original output type, so inference does not change it.
            associator.UpdateConnections(complexConjugate.OutputTerminal, realImaginaryToComplex.ComplexOutTerminal);
            realImaginaryToComplex.ComplexOutTerminal.DataType = complexConjugate.OutputTerminal.DataType;

            // Four nodes replace the conjugate: split, negate, convert, and merge.
            newNodes.AddRange(new Node[] { complexToRealImaginary, negate, realToFixed, realImaginaryToComplex });
            associator.UpdateNodes(complexConjugate, newNodes);
            complexConjugate.RemoveFromGraphWithUnwire();

            return newNodes;
        }
        #endregion

        #region Multiply Decomposition

        /// <summary>
        /// Handles three cases. A complex operand times a real operand scales each part. Two
        /// complex operands use three real multiplications. With no complex fixed-point operand,
        /// nothing changes.
        /// </summary>
        public IEnumerable<Node> Decompose(MultiplyPrimitive multiply)
        {
            List<Node> newNodes = new List<Node>();
            DecompositionAssociator associator = DecompositionAssociator.Create();

            Verifier.Verify(multiply.Terminals.All(t => PFTypes.IsScalar(t.DataType)),
                ExceptionGenerator.InvalidState,
                " Array and cluster operations with CFXP should have decomposed earlier. See StructurallyPolymorphicNodeDecomposer and its usages");

            Verifier.VerifyArgumentIsNotNull(multiply, "multiply");

            Terminal inTerminal1 = multiply.XTerminal;
            Terminal inTerminal2 = multiply.YTerminal;

            ValriTor inTerminal1Type = inTerminal1.DataType;
            ValriTor inTerminal2Type = inTerminal2.DataType;
            ValriTor outTerminalType = multiply.OutputTerminal.DataType;

            // Returns an empty list before any check on types when an input or the output is
            // unconnected.
            if (!inTerminal1.IsConnected || !inTerminal2.IsConnected || !multiply.OutputTerminal.IsConnected)
            {
                return newNodes;
            }

            // Each flag is true when that terminal's type is complex fixed point, whether scalar
            // or array.
            bool isCFXPInTerminal1 = FixedPointHelperFunctions.IsAnyComplexFixedPointArrayOrScalar(inTerminal1Type);
            bool isCFXPInTerminal2 = FixedPointHelperFunctions.IsAnyComplexFixedPointArrayOrScalar(inTerminal2Type);

            // Unequal flags mean exactly one operand is complex fixed point. For example, (1+2i)·3
            // is computed as 1·3 and 2·3, giving 3+6i.
            if (isCFXPInTerminal1 != isCFXPInTerminal2)
            {
                // Make sure we have the CFXP be the first terminal
                if (isCFXPInTerminal2)
                {
                    // Swap
                    var temp = inTerminal1;
                    inTerminal1 = inTerminal2;
                    inTerminal2 = temp;
                }

                // Only the complex operand is split. The real operand goes directly into both new
                // multiplies.
                var cfxpBreakApart = ComplexToRealAndImaginaryPrimitive.Create(multiply.ParentDiagram);
                associator.UpdateConnections(inTerminal1, cfxpBreakApart.ComplexInTerminal);
                cfxpBreakApart.RealTerminal.DataType = PFTypes.DemoteComplexToReal(inTerminal1.DataType);
                cfxpBreakApart.ImaginaryTerminal.DataType = PFTypes.DemoteComplexToReal(inTerminal1.DataType);
                newNodes.Add(cfxpBreakApart);

                // real part * real scalar -> real scalar
                var realScalarMult = MultiplyPrimitive.Create(multiply.ParentDiagram);
                WiringHelpers.WireTogether(cfxpBreakApart.RealTerminal, realScalarMult.XTerminal, SourceModelIdSource.NoSourceModelId);
                // The real operand's connection is handed to both scalar multiplies, here and
                // below. Its one source then feeds the real and the imaginary product.
                associator.UpdateConnections(inTerminal2, realScalarMult.YTerminal);
                newNodes.Add(realScalarMult);
                SemanticAnalysisTools.PullInputType(realScalarMult.XTerminal);

                // imaginary part * real scalar -> real scalar
                var imaginaryScalarMult = MultiplyPrimitive.Create(multiply.ParentDiagram);
                WiringHelpers.WireTogether(cfxpBreakApart.ImaginaryTerminal, imaginaryScalarMult.XTerminal, SourceModelIdSource.NoSourceModelId);
                associator.UpdateConnections(inTerminal2, imaginaryScalarMult.YTerminal);
                newNodes.Add(imaginaryScalarMult);
                SemanticAnalysisTools.PullInputType(imaginaryScalarMult.XTerminal);

                // put complex back together
                var realImaginaryToComplex = RealAndImaginaryToComplexPrimitive.Create(multiply.ParentDiagram);
                WiringHelpers.WireTogether(realImaginaryToComplex.RealTerminal, realScalarMult.OutputTerminal, SourceModelIdSource.SourceParentNode);
                WiringHelpers.WireTogether(realImaginaryToComplex.ImaginaryTerminal, imaginaryScalarMult.OutputTerminal, SourceModelIdSource.SourceParentNode);
                SemanticAnalysisTools.PullInputTypes(realImaginaryToComplex);
                // The output type is copied from the original multiply, so the merged result keeps
                // the type that callers of the original node expect.
                realImaginaryToComplex.ComplexOutTerminal.DataType = outTerminalType;

                newNodes.Add(realImaginaryToComplex);
                associator.UpdateConnections(multiply.OutputTerminal, realImaginaryToComplex.ComplexOutTerminal);

                //set overflow mode and quantization mode of the realUnderlying output mode for
                // both scalar mults to be the same as the complex wire
                realScalarMult.OutputTerminal.Override(FixedPointHelperFunctions.DemoteComplexArrayOrScalarToRealScalar(multiply.OutputTerminal.DataType), multiply.OutputTerminal.GetOverflowMode(), multiply.OutputTerminal.GetQuantizationMode());
                // Both scalar products get the real form of the output type with the output's
                // overflow and quantization modes, so each part is limited as the complex result
                // was.
                imaginaryScalarMult.OutputTerminal.Override(FixedPointHelperFunctions.DemoteComplexArrayOrScalarToRealScalar(multiply.OutputTerminal.DataType), multiply.OutputTerminal.GetOverflowMode(), multiply.OutputTerminal.GetQuantizationMode());

                associator.UpdateNodes(multiply, newNodes);
                multiply.RemoveFromGraphWithUnwire();

                return newNodes;
            }
            else if (isCFXPInTerminal1 && isCFXPInTerminal2)
            {
                // With parts a+bi and c+di, the real part is (a+b)c − b(c+d) = ac − bd and the
                // imaginary part is (a+b)c + a(d−c) = ad + bc. This needs three multiplications
                // instead of four.
                var parentDiagram = multiply.ParentDiagram;

                // Break the CFXP into 4 pieces: re-1, im-1, re-2, im-2 preserving the connection.
                ComplexToRealAndImaginaryPrimitive breakInputIntoReiImPrim1 = ComplexToRealAndImaginaryPrimitive.Create(parentDiagram);
                associator.UpdateConnections(inTerminal1, breakInputIntoReiImPrim1.ComplexInTerminal);
                // Each splitter output has the real type obtained by demoting its own input's
                // complex type, so the two operands may differ in fixed-point format.
                breakInputIntoReiImPrim1.RealTerminal.DataType = PFTypes.DemoteComplexToReal(breakInputIntoReiImPrim1.ComplexInTerminal.DataType);
                breakInputIntoReiImPrim1.ImaginaryTerminal.DataType = PFTypes.DemoteComplexToReal(breakInputIntoReiImPrim1.ComplexInTerminal.DataType);
                ComplexToRealAndImaginaryPrimitive breakInputIntoReiImPrim2 = ComplexToRealAndImaginaryPrimitive.Create(parentDiagram);
                associator.UpdateConnections(inTerminal2, breakInputIntoReiImPrim2.ComplexInTerminal);
                breakInputIntoReiImPrim2.RealTerminal.DataType = PFTypes.DemoteComplexToReal(breakInputIntoReiImPrim2.ComplexInTerminal.DataType);
                breakInputIntoReiImPrim2.ImaginaryTerminal.DataType = PFTypes.DemoteComplexToReal(breakInputIntoReiImPrim2.ComplexInTerminal.DataType);

                // Multiplies
                AddPrimitive rePlusIm1 = AddPrimitive.Create( parentDiagram);
                // Each intermediate add, subtract, and multiply is given
                // FixedPointOutputLimits.None, so the output type and modes are applied only at
                // the two final results.
                rePlusIm1.OutputTerminal.Override(FixedPointOutputLimits.None);
                WiringHelpers.WireTogether(breakInputIntoReiImPrim1.RealTerminal, rePlusIm1.XTerminal, SourceModelIdSource.NoSourceModelId);
                WiringHelpers.WireTogether(breakInputIntoReiImPrim1.ImaginaryTerminal, rePlusIm1.YTerminal, SourceModelIdSource.NoSourceModelId);
                SemanticAnalysisTools.PullInputTypes(rePlusIm1);

                AddPrimitive rePlusIm2 = AddPrimitive.Create( parentDiagram);
                rePlusIm2.OutputTerminal.Override(FixedPointOutputLimits.None);
                WiringHelpers.WireTogether(breakInputIntoReiImPrim2.RealTerminal, rePlusIm2.XTerminal, SourceModelIdSource.NoSourceModelId);
                WiringHelpers.WireTogether(breakInputIntoReiImPrim2.ImaginaryTerminal, rePlusIm2.YTerminal, SourceModelIdSource.NoSourceModelId);
                SemanticAnalysisTools.PullInputTypes(rePlusIm2);

                // This node computes d − c, the second operand's imaginary part minus its real
                // part, for the a(d−c) product.
                SubtractPrimitive imMinusRe = SubtractPrimitive.Create(parentDiagram);
                imMinusRe.OutputTerminal.Override(FixedPointOutputLimits.None);
                WiringHelpers.WireTogether(breakInputIntoReiImPrim2.ImaginaryTerminal, imMinusRe.XTerminal, SourceModelIdSource.NoSourceModelId);
                WiringHelpers.WireTogether(breakInputIntoReiImPrim2.RealTerminal, imMinusRe.YTerminal, SourceModelIdSource.NoSourceModelId);
                SemanticAnalysisTools.PullInputTypes(imMinusRe);

                // The three products are (a+b)c, b(c+d) and a(d−c). For 1+2i times 3+4i they are
                // 9, 14 and 1.
                MultiplyPrimitive m1m3 = MultiplyPrimitive.Create(parentDiagram);
                m1m3.OutputTerminal.Override(FixedPointOutputLimits.None);
                WiringHelpers.WireTogether(rePlusIm1.OutputTerminal, m1m3.XTerminal, SourceModelIdSource.NoSourceModelId);
                WiringHelpers.WireTogether(breakInputIntoReiImPrim2.RealTerminal, m1m3.YTerminal, SourceModelIdSource.NoSourceModelId);
                SemanticAnalysisTools.PullInputTypes(m1m3);

                MultiplyPrimitive m2m4 = MultiplyPrimitive.Create(parentDiagram);
                m2m4.OutputTerminal.Override(FixedPointOutputLimits.None);
                WiringHelpers.WireTogether(breakInputIntoReiImPrim1.ImaginaryTerminal, m2m4.XTerminal, SourceModelIdSource.NoSourceModelId);
                WiringHelpers.WireTogether(rePlusIm2.OutputTerminal, m2m4.YTerminal, SourceModelIdSource.NoSourceModelId);
                SemanticAnalysisTools.PullInputTypes(m2m4);

                MultiplyPrimitive m1m4 = MultiplyPrimitive.Create(parentDiagram);
                m1m4.OutputTerminal.Override(FixedPointOutputLimits.None);
                WiringHelpers.WireTogether(breakInputIntoReiImPrim1.RealTerminal, m1m4.XTerminal, SourceModelIdSource.NoSourceModelId);
                WiringHelpers.WireTogether(imMinusRe.OutputTerminal, m1m4.YTerminal, SourceModelIdSource.NoSourceModelId);
                SemanticAnalysisTools.PullInputTypes(m1m4);

                // Adds and Subtract
                SubtractPrimitive m1m3Minusm2m4 = SubtractPrimitive.Create(parentDiagram);
                // The real part is (a+b)c − b(c+d). In the example, 9 − 14 = −5.
                WiringHelpers.WireTogether(m1m3.OutputTerminal, m1m3Minusm2m4.XTerminal, SourceModelIdSource.NoSourceModelId);
                WiringHelpers.WireTogether(m2m4.OutputTerminal, m1m3Minusm2m4.YTerminal, SourceModelIdSource.NoSourceModelId);
                SemanticAnalysisTools.PullInputTypes(m1m3Minusm2m4);
                // The final real part receives the real form of the output type and the output's
                // overflow and quantization modes.
                m1m3Minusm2m4.OutputTerminal.Override(FixedPointHelperFunctions.DemoteComplexArrayOrScalarToRealScalar(multiply.OutputTerminal.DataType), multiply.OutputTerminal.GetOverflowMode(), multiply.OutputTerminal.GetQuantizationMode());

                AddPrimitive m1m4Plusm2m3 = AddPrimitive.Create(parentDiagram);
                // The imaginary part is (a+b)c + a(d−c). In the example, 9 + 1 = 10, so the
                // product is −5+10i.
                WiringHelpers.WireTogether(m1m3.OutputTerminal, m1m4Plusm2m3.XTerminal, SourceModelIdSource.NoSourceModelId);
                WiringHelpers.WireTogether(m1m4.OutputTerminal, m1m4Plusm2m3.YTerminal, SourceModelIdSource.NoSourceModelId);
                SemanticAnalysisTools.PullInputTypes(m1m4Plusm2m3);
                m1m4Plusm2m3.OutputTerminal.Override(FixedPointHelperFunctions.DemoteComplexArrayOrScalarToRealScalar(multiply.OutputTerminal.DataType), multiply.OutputTerminal.GetOverflowMode(), multiply.OutputTerminal.GetQuantizationMode());

                // Put together resulting parts to original connections
                RealAndImaginaryToComplexPrimitive realImaginaryToComplex = RealAndImaginaryToComplexPrimitive.Create(parentDiagram);
                // The merge takes the two final results. Its inputs pull their types from those
                // results.
                WiringHelpers.WireTogether(realImaginaryToComplex.RealTerminal, m1m3Minusm2m4.OutputTerminal, SourceModelIdSource.NoSourceModelId);
                WiringHelpers.WireTogether(realImaginaryToComplex.ImaginaryTerminal, m1m4Plusm2m3.OutputTerminal, SourceModelIdSource.NoSourceModelId);
                SemanticAnalysisTools.PullInputTypes(realImaginaryToComplex);
                // The merged output is fixed to the original output type before it takes over the
                // original's connections.
                realImaginaryToComplex.ComplexOutTerminal.DataType = multiply.OutputTerminal.DataType;

                associator.UpdateConnections(multiply.OutputTerminal, realImaginaryToComplex.ComplexOutTerminal);

                // collect all new nodes
                newNodes.AddRange(new Node[] { breakInputIntoReiImPrim1, breakInputIntoReiImPrim2, rePlusIm1, rePlusIm2, imMinusRe, m1m3, m2m4, m1m4, m1m3Minusm2m4, m1m4Plusm2m3, realImaginaryToComplex });

                associator.UpdateNodes(multiply, newNodes);
                multiply.RemoveFromGraphWithUnwire();
                
                // Eleven nodes replace the multiply. They appear in the returned list in the order
                // they were collected.
                return newNodes;
            }
            else
            {
                // Nothing is complex fixed point.
                // Nothing to do but return empty list of new nodes
                return newNodes;
            }

        }

        #endregion

        #region Unary decompositions

        public IEnumerable<Node> Decompose(NegatePrimitive negatePrim)
        {
            Verifier.VerifyArgumentIsNotNull(negatePrim, "negatePrim");

            Verifier.Verify(
                negatePrim.Terminals.All(t => PFTypes.IsScalar(t.DataType)),
                ExceptionGenerator.InvalidState,
                " Array and cluster operations with CFXP should have decomposed earlier. See StructurallyPolymorphicNodeDecomposer and its usages");

            // Negate and the three rounding primitives all use the shared unary routine, given
            // only the node.
            return PrimitiveSimplificationHelper.DecomposeComplexUnaryOp(negatePrim);
        }

        public IEnumerable<Node> Decompose(DecrementPrimitive decrementPrim)
        {
            Verifier.VerifyArgumentIsNotNull(decrementPrim, "decrementPrim");

            Verifier.Verify(
                decrementPrim.Terminals.All(t => PFTypes.IsScalar(t.DataType)),
                ExceptionGenerator.InvalidState,
                " Array and cluster operations with CFXP should have decomposed earlier. See StructurallyPolymorphicNodeDecomposer and its usages");

            // Decrement and increment use the helper for the real part only, since adding or
            // subtracting 1 leaves the imaginary part unchanged. For example, 2+3i minus 1 is
            // 1+3i.
            return PrimitiveSimplificationHelper.DecomposeComplexOpOnJustTheRealSide(decrementPrim, decrementPrim.InputTerminal);
        }

        public IEnumerable<Node> Decompose(IncrementPrimitive incrementPrim)
        {
            Verifier.VerifyArgumentIsNotNull(incrementPrim, "incrementPrim");

            Verifier.Verify(
                incrementPrim.Terminals.All(t => PFTypes.IsScalar(t.DataType)),
                ExceptionGenerator.InvalidState,
                " Array and cluster operations with CFXP should have decomposed earlier. See StructurallyPolymorphicNodeDecomposer and its usages");

            // Increment goes through the same real-part-only helper with its input terminal. For
            // example, 2+3i plus 1 is 3+3i.
            return PrimitiveSimplificationHelper.DecomposeComplexOpOnJustTheRealSide(incrementPrim, incrementPrim.InputTerminal);
        }

        #endregion

        #region Scale

        public IEnumerable<Node> Decompose(ScaleByPowerOf2Primitive scalePrimitive)
        {
            Verifier.VerifyArgumentIsNotNull(scalePrimitive, "scalePrimitive");

            Verifier.Verify(
                scalePrimitive.Terminals.All(t => PFTypes.IsScalar(t.DataType)),
                ExceptionGenerator.InvalidState,
                " Array and cluster operations with CFXP should have decomposed earlier. See StructurallyPolymorphicNodeDecomposer and its usages");

            // N is passed before X to the helper for operands of different types, which receives
            // the scale primitive itself.
            return PrimitiveSimplificationHelper.DecomposeComplexBinaryOpWithMixedTypes(scalePrimitive, scalePrimitive.NTerminal, scalePrimitive.XTerminal);
        }

        #endregion

        #region IsEqualTo

        public IEnumerable<Node> Decompose(IsEqualPrimitive isEqualPrimitive)
        {
            Verifier.VerifyArgumentIsNotNull(isEqualPrimitive, "isEqualPrimitive");

            Verifier.Verify(
                isEqualPrimitive.Terminals.All(t => PFTypes.IsScalar(t.DataType)),
                ExceptionGenerator.InvalidState,
                " Array and cluster operations with CFXP should have decomposed earlier. See StructurallyPolymorphicNodeDecomposer and its usages");

            // Equality passes false. Not-equal passes true with the same terminal order, so the
            // flag is the only difference between them.
            return PrimitiveSimplificationHelper.DecomposeComplexComparisonBinaryOp(isEqualPrimitive, isEqualPrimitive.XTerminal, isEqualPrimitive.YTerminal, false);
        }

        public IEnumerable<Node> Decompose(IsNotEqualPrimitive isNotEqualPrimitive)
        {
            Verifier.VerifyArgumentIsNotNull(isNotEqualPrimitive, "isNotEqualPrimitive");

            Verifier.Verify(
                isNotEqualPrimitive.Terminals.All(t => PFTypes.IsScalar(t.DataType)),
                ExceptionGenerator.InvalidState,
                " Array and cluster operations with CFXP should have decomposed earlier. See StructurallyPolymorphicNodeDecomposer and its usages");

            // Not-equal shares the equality routine and differs only by the true flag.
            return PrimitiveSimplificationHelper.DecomposeComplexComparisonBinaryOp(isNotEqualPrimitive, isNotEqualPrimitive.XTerminal, isNotEqualPrimitive.YTerminal, true);
        }

        public IEnumerable<Node> Decompose(IsEqualTo0Primitive isEqualTo0Primitive)
        {
            Verifier.VerifyArgumentIsNotNull(isEqualTo0Primitive, "isEqualTo0Primitive");

            Verifier.Verify(
                isEqualTo0Primitive.Terminals.All(t => PFTypes.IsScalar(t.DataType)),
                ExceptionGenerator.InvalidState,
                " Array and cluster operations with CFXP should have decomposed earlier. See StructurallyPolymorphicNodeDecomposer and its usages");

            // The comparison to zero passes false, and its negated form below passes true.
            return PrimitiveSimplificationHelper.DecomposeComplexComparisonUnaryOp(isEqualTo0Primitive, false);
        }

        public IEnumerable<Node> Decompose(IsNotEqualTo0Primitive isNotEqualTo0Primitive)
        {
            Verifier.VerifyArgumentIsNotNull(isNotEqualTo0Primitive, "isNotEqualTo0Primitive");

            Verifier.Verify(
                isNotEqualTo0Primitive.Terminals.All(t => PFTypes.IsScalar(t.DataType)),
                ExceptionGenerator.InvalidState,
                " Array and cluster operations with CFXP should have decomposed earlier. See StructurallyPolymorphicNodeDecomposer and its usages");

            return PrimitiveSimplificationHelper.DecomposeComplexComparisonUnaryOp(isNotEqualTo0Primitive, true);
        }

        public IEnumerable<Node> Decompose(IsNotANumberOrPathOrRefnumPrimitive isNotANumberOrPathOrRefnum)
        {
            Verifier.VerifyArgumentIsNotNull(isNotANumberOrPathOrRefnum, "isNotANumberOrPathOrRefnum");

            Verifier.Verify(
                isNotANumberOrPathOrRefnum.Terminals.All(t => PFTypes.IsScalar(t.DataType)),
                ExceptionGenerator.InvalidState,
                " Array and cluster operations with CFXP should have decomposed earlier. See StructurallyPolymorphicNodeDecomposer and its usages");
            
            // The not-a-number check also uses the unary comparison routine with the flag set to
            // true.
            return PrimitiveSimplificationHelper.DecomposeComplexComparisonUnaryOp(isNotANumberOrPathOrRefnum, true);
        }

        #endregion

        #region Rounding

        public IEnumerable<Node> Decompose(RoundToNearestPrimitive roundPrim)
        {
            Verifier.VerifyArgumentIsNotNull(roundPrim, "roundPrim");

            Verifier.Verify(
                roundPrim.Terminals.All(t => PFTypes.IsScalar(t.DataType)),
                ExceptionGenerator.InvalidState,
                " Array and cluster operations with CFXP should have decomposed earlier. See StructurallyPolymorphicNodeDecomposer and its usages");

            // Rounding to nearest shares the unary routine used for negate.
            return PrimitiveSimplificationHelper.DecomposeComplexUnaryOp(roundPrim);
        }

        public IEnumerable<Node> Decompose(RoundTowardNegativeInfinityPrimitive roundPrim)
        {
            Verifier.VerifyArgumentIsNotNull(roundPrim, "roundPrim");

            Verifier.Verify(
                roundPrim.Terminals.All(t => PFTypes.IsScalar(t.DataType)),
                ExceptionGenerator.InvalidState,
                " Array and cluster operations with CFXP should have decomposed earlier. See StructurallyPolymorphicNodeDecomposer and its usages");
            
            // Rounding toward negative infinity uses the same unary routine.
            return PrimitiveSimplificationHelper.DecomposeComplexUnaryOp(roundPrim);
        }

        public IEnumerable<Node> Decompose(RoundTowardPositiveInfinityPrimitive roundPrim)
        {
            Verifier.VerifyArgumentIsNotNull(roundPrim, "roundPrim");

            Verifier.Verify(
                roundPrim.Terminals.All(t => PFTypes.IsScalar(t.DataType)),
                ExceptionGenerator.InvalidState,
                " Array and cluster operations with CFXP should have decomposed earlier. See StructurallyPolymorphicNodeDecomposer and its usages");

            // Rounding toward positive infinity uses the same unary routine.
            return PrimitiveSimplificationHelper.DecomposeComplexUnaryOp(roundPrim);
        }

        #endregion

        #region ComplexToRealAndImaginary

        /// <summary>
        /// Handles a splitter whose input is a real value: the value goes to the real output and a
        /// zero constant to the imaginary output. For example, an input of 5 gives real 5 and
        /// imaginary 0.
        /// </summary>
        public IEnumerable<Node> Decompose(ComplexToRealAndImaginaryPrimitive prim)
        {
            Verifier.Verify(
                prim.Terminals.All(t => PFTypes.IsScalar(t.DataType)),
                ExceptionGenerator.InvalidState,
                " Array and cluster operations with CFXP should have decomposed earlier. See StructurallyPolymorphicNodeDecomposer and its usages");
            
            List<Node> newNodes = new List<Node>();

            // Only decompose a real input: it passes through as the real part and the imaginary part is zero
            if (prim.ComplexInTerminal.DataType.IsAnyComplexFixedPoint())
            {
                // A complex fixed-point input returns an empty list, leaving the splitter in
                // place.
                return newNodes;
            }

            // Create the frame to put the nodes in
            var frame = Frame.Create(prim.ParentDiagram);
            // The frame is returned as the first new node.
            newNodes.Add(frame);
            // Create the tunnels we are going to use
            var inTunnel = frame.CreateTunnel(Direction.Input, TunnelMode.LastValue, prim.ImaginaryTerminal.DataType, prim.ImaginaryTerminal.DataType);
            // Both tunnels use the imaginary output's type for inside and outside. The real input
            // is assumed to match it.
            var outTunnel = frame.CreateTunnel(Direction.Output, TunnelMode.LastValue, prim.ImaginaryTerminal.DataType, prim.ImaginaryTerminal.DataType);
            // The tunnels' inner terminals are wired directly to each other, so the value leaves
            // the frame unchanged.
            WiringHelpers.WireTogether(inTunnel.GetInnerTerminal(0), outTunnel.GetInnerTerminal(0), SourceModelIdSource.NoSourceModelId);
            // Number.Zero is converted to the imaginary output's type, so the constant matches
            // that terminal.
            var zeroConstant = Constant.Create(prim.ParentDiagram, NationalInstruments.DataTypes.DataServices.ConvertData(Number.Zero, prim.ImaginaryTerminal.DataType), prim.ImaginaryTerminal.DataType);
            newNodes.Add(zeroConstant);

            var associator = DecompositionAssociator.Create();
            // Whatever read the real output now reads the outer terminal of the output tunnel.
            associator.UpdateConnections(prim.RealTerminal, outTunnel.GetOuterTerminal(0));
            // Whatever read the imaginary output now reads the zero constant.
            associator.UpdateConnections(prim.ImaginaryTerminal, zeroConstant.OutputTerminal);
            // The input wire moves to the outer terminal of the input tunnel, so the value enters
            // the frame.
            associator.UpdateConnections(prim.ComplexInTerminal, inTunnel.GetOuterTerminal(0));
            // The splitter is linked to the frame and the constant, then removed with its wires on
            // the next line.
            associator.UpdateNodes(prim, newNodes);
            prim.RemoveFromGraphWithUnwire();

            return newNodes;
        }
        #endregion
    }
}
