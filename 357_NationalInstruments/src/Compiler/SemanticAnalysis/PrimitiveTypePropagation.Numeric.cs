using System;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using static NationalInstruments.Compiler.SemanticAnalysis.UnaryTypeValidityFlags;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// Propagates data types starting at primitives.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This class is responsible for determining primitive
    /// output types given input types, or, for certain primitives,
    /// in the reverse direction, for determing input types given
    /// desired output types. This is done by the various type
    /// checking and propagation methods.
    /// </para>
    /// </remarks>
    /// <seealso cref="TypePropagationCore"/>
    internal sealed partial class PrimitiveTypePropagation : NodeVisitor
    {
        /// <summary>
        /// Does semantic analysis for <see cref="CosecantPrimitive"/>.
        /// </summary>
        /// <param name="cosecantPrimitive">The Cosecant primitive to process.</param>
        protected override void VisitCosecantPrimitive(CosecantPrimitive cosecantPrimitive)
        {
            TrigLogTypePropagation(cosecantPrimitive.InputTerminal, cosecantPrimitive.OutputTerminal);
        }

        /// <summary>
        /// Does semantic analysis for <see cref="SecantPrimitive"/>.
        /// </summary>
        /// <param name="secantPrimitive">The Secant primitive to process.</param>
        protected override void VisitSecantPrimitive(SecantPrimitive secantPrimitive)
        {
            TrigLogTypePropagation(secantPrimitive.InputTerminal, secantPrimitive.OutputTerminal);
        }

        /// <summary>
        /// Does semantic analysis for <see cref="InverseSinePrimitive"/>.
        /// </summary>
        /// <param name="inverseSinePrimitive">The Inverse Sine primitive to process.</param>
        protected override void VisitInverseSinePrimitive(InverseSinePrimitive inverseSinePrimitive)
        {
            TrigLogTypePropagation(inverseSinePrimitive.InputTerminal, inverseSinePrimitive.OutputTerminal);
        }

        /// <summary>
        /// Does semantic analysis for <see cref="InverseCosinePrimitive"/>.
        /// </summary>
        /// <param name="inverseCosinePrimitive">The Inverse Cosine primitive to process.</param>
        protected override void VisitInverseCosinePrimitive(InverseCosinePrimitive inverseCosinePrimitive)
        {
            TrigLogTypePropagation(inverseCosinePrimitive.InputTerminal, inverseCosinePrimitive.OutputTerminal);
        }

        /// <summary>
        /// Does semantic analysis for <see cref="InverseTangentPrimitive"/>.
        /// </summary>
        /// <param name="inverseTangentPrimitive">The Inverse Tangent primitive to process.</param>
        protected override void VisitInverseTangentPrimitive(InverseTangentPrimitive inverseTangentPrimitive)
        {
            TrigLogTypePropagation(inverseTangentPrimitive.InputTerminal, inverseTangentPrimitive.OutputTerminal);
        }

        /// <summary>
        /// Does semantic analysis for <see cref="InverseCotangentPrimitive"/>.
        /// </summary>
        /// <param name="inverseCotangentPrimitive">The Inverse Cotangent primitive to process.</param>
        protected override void VisitInverseCotangentPrimitive(InverseCotangentPrimitive inverseCotangentPrimitive)
        {
            TrigLogTypePropagation(inverseCotangentPrimitive.InputTerminal, inverseCotangentPrimitive.OutputTerminal);
        }

        /// <summary>
        /// Does semantic analysis for <see cref="InverseSecantPrimitive"/>.
        /// </summary>
        /// <param name="inverseSecantPrimitive">The Inverse Secant primitive to process.</param>
        protected override void VisitInverseSecantPrimitive(InverseSecantPrimitive inverseSecantPrimitive)
        {
            TrigLogTypePropagation(inverseSecantPrimitive.InputTerminal, inverseSecantPrimitive.OutputTerminal);
        }

        /// <summary>
        /// Does semantic analysis for <see cref="InverseCosecantPrimitive"/>.
        /// </summary>
        /// <param name="inverseCosecantPrimitive">The Inverse Cosecant primitive to process.</param>
        protected override void VisitInverseCosecantPrimitive(InverseCosecantPrimitive inverseCosecantPrimitive)
        {
            TrigLogTypePropagation(inverseCosecantPrimitive.InputTerminal, inverseCosecantPrimitive.OutputTerminal);
        }

        /// <summary>
        /// Does semantic analysis for <see cref="SincPrimitive"/>.
        /// </summary>
        /// <param name="sincPrimitive">The Sinc primitive to process.</param>
        protected override void VisitSincPrimitive(SincPrimitive sincPrimitive)
        {
            TrigLogTypePropagation(sincPrimitive.InputTerminal, sincPrimitive.OutputTerminal);
        }

        /// <summary>
        /// Does semantic analysis for <see cref="HyperbolicSinePrimitive"/>.
        /// </summary>
        /// <param name="hyperbolicSinePrimitive">The Hyperbolic Sine primitive to process.</param>
        protected override void VisitHyperbolicSinePrimitive(HyperbolicSinePrimitive hyperbolicSinePrimitive)
        {
            TrigLogTypePropagation(hyperbolicSinePrimitive.InputTerminal, hyperbolicSinePrimitive.OutputTerminal);
        }

        /// <summary>
        /// Does semantic analysis for <see cref="HyperbolicCosinePrimitive"/>.
        /// </summary>
        /// <param name="hyperbolicCosinePrimitive">The Hyperbolic Cosine primitive to process.</param>
        protected override void VisitHyperbolicCosinePrimitive(HyperbolicCosinePrimitive hyperbolicCosinePrimitive)
        {
            TrigLogTypePropagation(hyperbolicCosinePrimitive.InputTerminal, hyperbolicCosinePrimitive.OutputTerminal);
        }

        /// <summary>
        /// Does semantic analysis for <see cref="HyperbolicTangentPrimitive"/>.
        /// </summary>
        /// <param name="hyperbolicTangentPrimitive">The Hyperbolic Tangent primitive to process.</param>
        protected override void VisitHyperbolicTangentPrimitive(HyperbolicTangentPrimitive hyperbolicTangentPrimitive)
        {
            TrigLogTypePropagation(hyperbolicTangentPrimitive.InputTerminal, hyperbolicTangentPrimitive.OutputTerminal);
        }

        /// <summary>
        /// Does semantic analysis for <see cref="HyperbolicCotangentPrimitive"/>.
        /// </summary>
        /// <param name="hyperbolicCotangentPrimitive">The Hyperbolic Cotangent primitive to process.</param>
        protected override void VisitHyperbolicCotangentPrimitive(HyperbolicCotangentPrimitive hyperbolicCotangentPrimitive)
        {
            TrigLogTypePropagation(hyperbolicCotangentPrimitive.InputTerminal, hyperbolicCotangentPrimitive.OutputTerminal);
        }

        /// <summary>
        /// Does semantic analysis for <see cref="HyperbolicSecantPrimitive"/>.
        /// </summary>
        /// <param name="hyperbolicSecantPrimitive">The Hyperbolic Secant primitive to process.</param>
        protected override void VisitHyperbolicSecantPrimitive(HyperbolicSecantPrimitive hyperbolicSecantPrimitive)
        {
            TrigLogTypePropagation(hyperbolicSecantPrimitive.InputTerminal, hyperbolicSecantPrimitive.OutputTerminal);
        }

        /// <summary>
        /// Does semantic analysis for <see cref="HyperbolicCosecantPrimitive"/>.
        /// </summary>
        /// <param name="hyperbolicCosecantPrimitive">The Hyperbolic Cosecant primitive to process.</param>
        protected override void VisitHyperbolicCosecantPrimitive(HyperbolicCosecantPrimitive hyperbolicCosecantPrimitive)
        {
            TrigLogTypePropagation(hyperbolicCosecantPrimitive.InputTerminal, hyperbolicCosecantPrimitive.OutputTerminal);
        }

        /// <summary>
        /// Does semantic analysis for <see cref="InverseHyperbolicSinePrimitive"/>.
        /// </summary>
        /// <param name="inverseHyperbolicSinePrimitive">The Inverse Hyperbolic Sine primitive to process.</param>
        protected override void VisitInverseHyperbolicSinePrimitive(InverseHyperbolicSinePrimitive inverseHyperbolicSinePrimitive)
        {
            TrigLogTypePropagation(inverseHyperbolicSinePrimitive.InputTerminal, inverseHyperbolicSinePrimitive.OutputTerminal);
        }

        /// <summary>
        /// Does semantic analysis for <see cref="InverseHyperbolicCosinePrimitive"/>.
        /// </summary>
        /// <param name="inverseHyperbolicCosinePrimitive">The Inverse Hyperbolic Cosine primitive to process.</param>
        protected override void VisitInverseHyperbolicCosinePrimitive(InverseHyperbolicCosinePrimitive inverseHyperbolicCosinePrimitive)
        {
            TrigLogTypePropagation(inverseHyperbolicCosinePrimitive.InputTerminal, inverseHyperbolicCosinePrimitive.OutputTerminal);
        }

        /// <summary>
        /// Does semantic analysis for <see cref="InverseHyperbolicTangentPrimitive"/>.
        /// </summary>
        /// <param name="inverseHyperbolicTangentPrimitive">The Inverse Hyperbolic Tangent primitive to process.</param>
        protected override void VisitInverseHyperbolicTangentPrimitive(InverseHyperbolicTangentPrimitive inverseHyperbolicTangentPrimitive)
        {
            TrigLogTypePropagation(inverseHyperbolicTangentPrimitive.InputTerminal, inverseHyperbolicTangentPrimitive.OutputTerminal);
        }

        /// <summary>
        /// Does semantic analysis for <see cref="InverseHyperbolicCotangentPrimitive"/>.
        /// </summary>
        /// <param name="inverseHyperbolicCotangentPrimitive">The Inverse Hyperbolic Cotangent primitive to process.</param>
        protected override void VisitInverseHyperbolicCotangentPrimitive(InverseHyperbolicCotangentPrimitive inverseHyperbolicCotangentPrimitive)
        {
            TrigLogTypePropagation(inverseHyperbolicCotangentPrimitive.InputTerminal, inverseHyperbolicCotangentPrimitive.OutputTerminal);
        }

        /// <summary>
        /// Does semantic analysis for <see cref="InverseHyperbolicSecantPrimitive"/>.
        /// </summary>
        /// <param name="inverseHyperbolicSecantPrimitive">The Inverse Hyperbolic Secant primitive to process.</param>
        protected override void VisitInverseHyperbolicSecantPrimitive(InverseHyperbolicSecantPrimitive inverseHyperbolicSecantPrimitive)
        {
            TrigLogTypePropagation(inverseHyperbolicSecantPrimitive.InputTerminal, inverseHyperbolicSecantPrimitive.OutputTerminal);
        }

        /// <summary>
        /// Does semantic analysis for <see cref="InverseHyperbolicCosecantPrimitive"/>.
        /// </summary>
        /// <param name="inverseHyperbolicCosecantPrimitive">The Inverse Hyperbolic Cosecant primitive to process.</param>
        protected override void VisitInverseHyperbolicCosecantPrimitive(InverseHyperbolicCosecantPrimitive inverseHyperbolicCosecantPrimitive)
        {
            TrigLogTypePropagation(inverseHyperbolicCosecantPrimitive.InputTerminal, inverseHyperbolicCosecantPrimitive.OutputTerminal);
        }

        /// <summary>
        /// Does semantic analysis for <see cref="ExponentialPrimitive"/>.
        /// </summary>
        /// <param name="exponentialPrimitive">The Exponential primitive to process.</param>
        protected override void VisitExponentialPrimitive(ExponentialPrimitive exponentialPrimitive)
        {
            TrigLogTypePropagation(exponentialPrimitive.InputTerminal, exponentialPrimitive.OutputTerminal);
        }

        /// <summary>
        /// Does semantic analysis for <see cref="ExponentialMinus1Primitive"/>.
        /// </summary>
        /// <param name="exponentialMinus1Primitive">The Exponential Minus 1 primitive to process.</param>
        protected override void VisitExponentialMinus1Primitive(ExponentialMinus1Primitive exponentialMinus1Primitive)
        {
            TrigLogTypePropagation(exponentialMinus1Primitive.InputTerminal, exponentialMinus1Primitive.OutputTerminal);
        }

        /// <summary>
        /// Does semantic analysis for <see cref="PowerOf2Primitive"/>.
        /// </summary>
        /// <param name="powerOf2Primitive">The Power Of 2 primitive to process.</param>
        protected override void VisitPowerOf2Primitive(PowerOf2Primitive powerOf2Primitive)
        {
            TrigLogTypePropagation(powerOf2Primitive.InputTerminal, powerOf2Primitive.OutputTerminal);
        }

        /// <summary>
        /// Does semantic analysis for <see cref="PowerOf10Primitive"/>.
        /// </summary>
        /// <param name="powerOf10Primitive">The Power Of 10 primitive to process.</param>
        protected override void VisitPowerOf10Primitive(PowerOf10Primitive powerOf10Primitive)
        {
            TrigLogTypePropagation(powerOf10Primitive.InputTerminal, powerOf10Primitive.OutputTerminal);
        }

        /// <summary>
        /// Does semantic analysis for <see cref="NaturalLogarithmPrimitive"/>.
        /// </summary>
        /// <param name="naturalLogarithmPrimitive">The Natural Logarithm primitive to process.</param>
        protected override void VisitNaturalLogarithmPrimitive(NaturalLogarithmPrimitive naturalLogarithmPrimitive)
        {
            TrigLogTypePropagation(naturalLogarithmPrimitive.InputTerminal, naturalLogarithmPrimitive.OutputTerminal);
        }

        /// <summary>
        /// Does semantic analysis for <see cref="NaturalLogarithmXPlus1Primitive"/>.
        /// </summary>
        /// <param name="naturalLogarithmXPlus1Primitive">The Natural Logarithm of X+1 primitive to process.</param>
        protected override void VisitNaturalLogarithmXPlus1Primitive(NaturalLogarithmXPlus1Primitive naturalLogarithmXPlus1Primitive)
        {
            TrigLogTypePropagation(naturalLogarithmXPlus1Primitive.InputTerminal, naturalLogarithmXPlus1Primitive.OutputTerminal);
        }

        /// <summary>
        /// Does semantic analysis for <see cref="LogarithmBase2Primitive"/>.
        /// </summary>
        /// <param name="logarithmBase2Primitive">The Base-2 Logarithm primitive to process.</param>
        protected override void VisitLogarithmBase2Primitive(LogarithmBase2Primitive logarithmBase2Primitive)
        {
            TrigLogTypePropagation(logarithmBase2Primitive.InputTerminal, logarithmBase2Primitive.OutputTerminal);
        }

        /// <summary>
        /// Does semantic analysis for <see cref="LogarithmBase10Primitive"/>.
        /// </summary>
        /// <param name="logarithmBase10Primitive">The Base-10 Logarithm primitive to process.</param>
        protected override void VisitLogarithmBase10Primitive(LogarithmBase10Primitive logarithmBase10Primitive)
        {
            TrigLogTypePropagation(logarithmBase10Primitive.InputTerminal, logarithmBase10Primitive.OutputTerminal);
        }

        /// <summary>
        /// Attempts type propagation for Natural Log and Trig Primitives on
        /// the given input and output terminal.
        /// </summary>
        /// <param name="inputTerminal">The input terminal to analyze.</param>
        /// <param name="outputTerminal">The output terminal to analyze.</param>
        /// <remarks>
        /// <para>Unary primitives have a single <see cref="TerminalDirection.Input" /> and <see cref="TerminalDirection.Output" />.
        /// The input terminal type is determined by the type of the data input, and the output terminal type is the same as the input terminal type.
        /// </para>
        /// </remarks>
        private void TrigLogTypePropagation(Terminal inputTerminal, Terminal outputTerminal)
        {
            // The acceptor lets arrays and clusters of numeric scalars through, so the result
            // keeps the input's shape.
            ValriTor determinedType = UnaryTypePropagation.CorrectInputCalculateOutput(
                _callingVisitor,
                inputTerminal,
                new UnaryTypesStrategy(UnaryTypePropagation.GetArrayOrClusterAcceptorFor(
                    UnaryTypePropagation.UnaryNumericScalarTypeVerifier)
                    )
                );

            // Trig and log results are inexact, so integer or fixed-point inputs are moved to
            // floating point first. Both terminals then get the same promoted type, keeping input
            // and output in step.
            determinedType = TypeConversion.RecursiveConvert(determinedType, TypeConversion.FloatPromoter);
            inputTerminal.DataType = determinedType;
            outputTerminal.DataType = determinedType;

            // This runs after the DataType assignments, so it acts on the already-promoted types.
            PromoteCompatibleTypesToFloat(inputTerminal);
            PromoteCompatibleTypesToFloat(outputTerminal);
        }

        /// <summary>
        /// Does semantic analysis for <see cref="SplitNumberPrimitive"/>.
        /// </summary>
        /// <param name="splitNumberPrimitive">The split number primitive to process.</param>
        protected override void VisitSplitNumberPrimitive(SplitNumberPrimitive splitNumberPrimitive)
        {
            // Each numeric element becomes an unsigned integer half the input's byte width, with
            // the array or cluster shape kept. For example, a 4-byte I32 gives 4 / 2 = 2, so each
            // half is a 16-bit unsigned integer, and an 8-byte U64 gives two 32-bit halves. The
            // strategy's verifier has already rejected one-byte inputs, so the width passed on is
            // never zero.
            var determinedType = TypeConversion.RecursiveConvert(
                UnaryTypePropagation.CorrectInputCalculateOutput(
                    _callingVisitor,
                    splitNumberPrimitive.InputTerminal,
                    _splitNumberPrimitiveUnaryTypesStrategy),
                new TypeConverter(elementType => GetUnsignedIntegerByWidth(elementType.SizeOfNumericType() / 2))
                );
            // Both halves always get the same type, because splitting divides the width evenly.
            splitNumberPrimitive.UpperHalfTerminal.DataType = determinedType;
            splitNumberPrimitive.LowerHalfTerminal.DataType = determinedType;
        }

        /// <summary>
        /// Does semantic analysis for <see cref="SwapBytesPrimitive"/>.
        /// </summary>
        /// <param name="swapBytesPrimitive">The swap bytes primitive to process.</param>
        protected override void VisitSwapBytesPrimitive(SwapBytesPrimitive swapBytesPrimitive)
        {
            // Byte swapping changes only the bit order, never the width, so the output type equals
            // the verified input type.
            var determinedType = UnaryTypePropagation.CorrectInputCalculateOutput(
                _callingVisitor,
                swapBytesPrimitive.InputTerminal,
                UnaryTypesStrategy.StrictlyIntegerScalarMaybeInComplexStructureStrategy);
            // Only integer elements are accepted, so this type never holds floating point or fixed
            // point.
            swapBytesPrimitive.OutputTerminal.DataType = determinedType;
        }

        /// <summary>
        /// Does semantic analysis for <see cref="SwapWordsPrimitive"/>.
        /// </summary>
        /// <param name="swapWordsPrimitive">The swap words primitive to process.</param>
        protected override void VisitSwapWordsPrimitive(SwapWordsPrimitive swapWordsPrimitive)
        {
            // Word swapping also keeps the width, so the output mirrors the input.
            var determinedType = UnaryTypePropagation.CorrectInputCalculateOutput(
                _callingVisitor,
                swapWordsPrimitive.InputTerminal,
                UnaryTypesStrategy.StrictlyIntegerScalarMaybeInComplexStructureStrategy);
            swapWordsPrimitive.OutputTerminal.DataType = determinedType;
        }

        /// <summary>
        /// Does semantic analysis for <see cref="ComplexToPolarPrimitive"/>.
        /// </summary>
        /// <param name="complexToPolarPrimitive">The complex to polar primitive to process.</param>
        protected override void VisitComplexToPolarPrimitive(ComplexToPolarPrimitive complexToPolarPrimitive)
        {
            // The same complex input feeds both the rho and theta calculations. It is rewritten
            // between the two calls, so theta sees the promoted complex type.
            Terminal complexInTerminal = complexToPolarPrimitive.ComplexInTerminal;
            IFixedPointParameters fixedPointParameters = complexToPolarPrimitive.GetFixedPointParameters();

            // Clear the overrides on the outputs so that incoming types can be propagated from the complex input.
            foreach (var terminal in complexToPolarPrimitive.OutputTerminals)
            {
                // The complex input is passed as the source, so the cleared outputs can take their
                // types from it while their desired limits stay in place.
                terminal.ClearOverrideForClusterOperations(new[] { complexInTerminal });
            }

            // Pre-convert the input toward any desired output types.
            PreconvertInputs(complexToPolarPrimitive);

            // CorrectInputCalculateOutput will nicely handle the verification and propagation for us, we just
            // need to provide some things.
            // Rho values are inexact (as the result of a hypotenuse calculation.)
            ValriTor rhoOutputType = UnaryTypePropagation.CorrectInputCalculateOutput(
                _callingVisitor,
                complexInTerminal,
                    new UnaryTypesStrategy(
                        // Try to apply the value to anything number-shaped or number-shaped-in-array-shaped
                        // (we need it to behave homogeneously, but that's enforced by the primitive-specific input terminal verifier)
                        UnaryTypePropagation.AttachFixedPointVerifier(UnaryTypePropagation.UnaryNumericArrayClusterTypeVerifier, FixedPointOutputFormula.HypotenuseFormula),
                        UnaryTypesStrategy.TypeCalculatorCustomizedForFixedPoint(
                            fixedPointParameters,
                            complexToPolarPrimitive.RhoTerminal.GetDesiredOutputLimits(), // Our output type was cleared, not the desired output limits. Those can remain.
                            fixedPointParameters.DefaultOutputLimitsForInexactOperators,
                            complexToPolarPrimitive.RhoTerminal.GetDesiredTypeOrUnset(),
                            FixedPointOutputFormula.HypotenuseFormula,
                            true
            )));

            // Rho must be a floating point, whether or not it was a fixed point (the propagation above was just to obey the fixed point
            // design propagation rules.) Ensure it is coerced to floating point.
            complexInTerminal.DataType = complexInTerminal.DataType.RecursiveConvert(TypeConversion.FloatPromoter);

            // We just want the value to keep the rest of its shape.
            complexInTerminal.DataType = complexInTerminal.DataType.RecursiveConvert(x => x.PromoteToComplex());
            // Now promote it to floating point.
            rhoOutputType = rhoOutputType.RecursiveConvert(TypeConversion.FloatPromoter);
            // Finally, rho is a real value of the same shape.
            complexToPolarPrimitive.RhoTerminal.DataType = rhoOutputType.RecursiveConvert(x => x.DemoteComplexToReal());

            // Theta values are inexact (as the result of an arctangent calculation acting as an arctangent2)
            ValriTor thetaOutputType = UnaryTypePropagation.CorrectInputCalculateOutput(
                _callingVisitor,
                complexInTerminal,
                    new UnaryTypesStrategy(
                        // Try to apply the value to anything number-shaped or number-shaped-in-array-shaped
                        // (we need it to behave homogeneously, but that's enforced by the primitive-specific input terminal verifier)
                        UnaryTypePropagation.AttachFixedPointVerifier(UnaryTypePropagation.UnaryNumericArrayClusterTypeVerifier, FixedPointOutputFormula.Arctangent2Formula),
                        UnaryTypesStrategy.TypeCalculatorCustomizedForFixedPoint(
                            fixedPointParameters,
                            complexToPolarPrimitive.ThetaTerminal.GetDesiredOutputLimits(), // Our output type was cleared, not the desired output limits. Those can remain.
                            fixedPointParameters.DefaultOutputLimitsForInexactOperators,
                            complexToPolarPrimitive.ThetaTerminal.GetDesiredTypeOrUnset(),
                            FixedPointOutputFormula.Arctangent2Formula,
                            true
            )));
            // Theta is floated after its fixed-point calculation, in the same way as rho, so the
            // fixed-point rules are still applied first.
            thetaOutputType = thetaOutputType.RecursiveConvert(TypeConversion.FloatPromoter);
            // Theta is an angle, so each complex element becomes its real counterpart of the same
            // precision.
            complexToPolarPrimitive.ThetaTerminal.DataType = thetaOutputType.RecursiveConvert(x => x.DemoteComplexToReal());
        }

        /// <summary>
        /// Does semantic analysis for <see cref="ToDoublePrecisionComplexPrimitive"/>.
        /// </summary>
        /// <param name="toDoublePrecisionComplexPrimitive">The to double precision complex primitive to process.</param>
        protected override void VisitToDoublePrecisionComplexPrimitive(ToDoublePrecisionComplexPrimitive toDoublePrecisionComplexPrimitive)
        {
            var determinedType = UnaryTypePropagation.CorrectInputCalculateOutput(
                _callingVisitor,
                toDoublePrecisionComplexPrimitive.InputTerminal,
                UnaryTypesStrategy.NumericScalarMaybeInComplexStructureStrategy);
            // Every numeric element becomes complex double whatever its original precision, while
            // the surrounding array or cluster shape is kept.
            toDoublePrecisionComplexPrimitive.OutputTerminal.DataType = determinedType.RecursiveConvert(t => SolvaNia.ComplexDouble);
        }

        /// <summary>
        /// Does semantic analysis for <see cref="ToSinglePrecisionComplexPrimitive"/>.
        /// </summary>
        /// <param name="toSinglePrecisionComplexPrimitive">The to single precision complex primitive to process.</param>
        protected override void VisitToSinglePrecisionComplexPrimitive(ToSinglePrecisionComplexPrimitive toSinglePrecisionComplexPrimitive)
        {
            var determinedType = UnaryTypePropagation.CorrectInputCalculateOutput(
                _callingVisitor,
                toSinglePrecisionComplexPrimitive.InputTerminal,
                UnaryTypesStrategy.NumericScalarMaybeInComplexStructureStrategy);
            // As above, but every numeric element becomes complex single.
            toSinglePrecisionComplexPrimitive.OutputTerminal.DataType = determinedType.RecursiveConvert(t => SolvaNia.ComplexSingle);
        }

        /// <summary>
        /// Does semantic analysis for <see cref="BooleanArrayToNumberPrimitive"/>.
        /// </summary>
        /// <param name="booleanArrayToNumberPrimitive">The boolean array to number primitive to process.</param>
        protected override void VisitBooleanArrayToNumberPrimitive(BooleanArrayToNumberPrimitive booleanArrayToNumberPrimitive)
        {
            Terminal inputTerminal = booleanArrayToNumberPrimitive.InputTerminal;
            Terminal outputTerminal = booleanArrayToNumberPrimitive.OutputTerminal;

            // The input is made array-shaped before verification, because the Boolean-within-array
            // strategy expects an array around the Boolean elements.
            ForceTerminalToArray(inputTerminal);

            UnaryTypePropagation.CorrectInputCalculateOutput(
                _callingVisitor,
                inputTerminal,
                UnaryTypesStrategy.BooleanScalarWithinArrayStrategy);

            // This is read after CorrectInputCalculateOutput, so it sees the input type that call
            // may have corrected.
            ValriTor determinedType = inputTerminal.DataType;

            var desiredOutputType = outputTerminal.GetDesiredTypeOrUnset();
            // A user-desired output type always takes priority over the width that would be
            // derived from the array length.
            if (desiredOutputType.IsUnset() == false)
            {
                outputTerminal.DataType = desiredOutputType;
                return;
            }

            // Only a one-dimensional array with a size fixed at compile time has a known bit
            // count, so it is the only case that picks an output width from its length.
            // Variable-size or multi-dimensional arrays fall through to the target's default type.
            if (inputTerminal.DataType.IsFixedSizeArray() && determinedType.GetRank() == 1)
            {
                // Picks the narrowest unsigned integer that holds one bit per element. For
                // example, 8 elements give U8, 9 to 16 give U16, 17 to 32 give U32, and anything
                // longer gives U64.
                long bound = determinedType.GetUpperBound();
                if (bound <= 8)
                {
                    desiredOutputType = SolvaNia.UInt8;
                }
                else if (bound <= 16)
                {
                    desiredOutputType = SolvaNia.UInt16;
                }
                else if (bound <= 32)
                {
                    desiredOutputType = SolvaNia.UInt32;
                }
                else
                {
                    desiredOutputType = SolvaNia.UInt64;
                }
            }
            else
            {
                // With no fixed length, the output width can't be derived, so the output takes the
                // target's default type.
                SetTerminalDefaultType(outputTerminal, _callingVisitor.Target);
                return;
            }

            outputTerminal.DataType = desiredOutputType;
        }

        /// <summary>
        /// Does semantic analysis for <see cref="ComplexToRealAndImaginaryPrimitive"/>.
        /// </summary>
        /// <param name="complexToRealAndImaginaryPrimitive">The complex to real and imaginary primitive to process.</param>
        protected override void VisitComplexToRealAndImaginaryPrimitive(ComplexToRealAndImaginaryPrimitive complexToRealAndImaginaryPrimitive)
        {
            // An unconnected input has no type to derive from, so every terminal falls back to the
            // target default.
            if (complexToRealAndImaginaryPrimitive.ComplexInTerminal.IsConnected)
            {
                // The input copies the wire's type first, so verification begins from what is
                // actually connected rather than from a stale value.
                complexToRealAndImaginaryPrimitive.ComplexInTerminal.DataType = complexToRealAndImaginaryPrimitive.ComplexInTerminal.ConnectedTerminal.DataType;
                var input = complexToRealAndImaginaryPrimitive.ComplexInTerminal;
                ValriTor determinedType = UnaryTypePropagation.CorrectInputCalculateOutput(_callingVisitor, input, UnaryTypesStrategy.NumericScalarMaybeInComplexStructureStrategy);
                // We need this to be floating point, because we're about to cause the domain of some numbers in the system to move over a floating point representation,
                // rather than the underlying fixed point or integer representation they may have.
                determinedType = determinedType.RecursiveConvert(TypeConversion.FloatPromoter);

                // We just want the value to keep the rest of its shape.
                determinedType = determinedType.RecursiveConvert(x => x.PromoteToComplex());

                // The input is set to the promoted complex type, so a real input shows up as
                // coerced to complex.
                input.DataType = determinedType;

                // Both outputs share the real counterpart of the complex element, so the real and
                // imaginary parts always have equal types.
                var elementType = determinedType.RecursiveConvert(x => x.DemoteComplexToReal());
                complexToRealAndImaginaryPrimitive.RealTerminal.DataType = elementType;
                complexToRealAndImaginaryPrimitive.ImaginaryTerminal.DataType = elementType;
            }
            else
            {
                // This covers the inputs and the outputs, so no terminal keeps a type from an
                // earlier pass.
                SetAllTerminalsToDefault(complexToRealAndImaginaryPrimitive, _callingVisitor.Target);
            }
        }

        /// <summary>
        /// Verifies that the specified ValriTor is either exactly a "strictly integer scalar type" or contains one such type (for example, in a complex structure.)
        /// Also requires the number to be at least two bytes wide, so that it can be split into halves.
        /// </summary>
        /// <param name="target">Target on which to verify.</param>
        /// <param name="type">Specified ValriTor.</param>
        /// <param name="inputTerminal">The ValriTor's input terminal, for determining array rank and dimension information about the type.</param>
        private static UnaryTypeValidityResult SplitNumberPrimitiveVerifierStrictlyIntegerGreaterThan8Bits(
            ISemanticAnalysisTargetInfo target, ref ValriTor type, Terminal inputTerminal)
        {
            // Infer the type from the input ValriTor and check if it is valid.
            UnaryTypeValidityResult result = UnaryTypePropagation.UnaryStrictlyIntegerScalarTypeVerifier(target, ref type, inputTerminal);

            // A one-byte integer passes the base verifier but has no halves to split into, so it
            // is marked invalid here. SizeOfNumericType counts bytes, so 8-bit types are rejected
            // and 16-bit and wider are kept.
            if (result.IsValid() && type.SizeOfNumericType() < 2)
            {
                result.ValidityFlags |= InvalidType;
            }
            return result;
        }

        /// <summary>
        /// Forces any unset input terminals to be set to the same type as their largest
        /// output terminal counterpart where possible.
        /// Only valid for primitives with one input where data type is not liable to change.
        /// </summary>
        /// <param name="primitive">The source primitive.</param>
        /// <remarks>
        /// This operation cannot guarantee the types or choices made will actually work.
        /// Further type propagation is required to complete the process and ensure that
        /// the primitive converges to a proper, stable result.
        /// </remarks>
        private static void PreconvertInputs(Primitive primitive)
        {
            // These are desired types that are floating point. They drive the direct promotion of
            // the inputs below.
            var floatingPointOverrides = from t in primitive.OutputTerminals
                                         where !t.GetDesiredTypeOrUnset().IsUnset() &&
                                         t.GetDesiredTypeOrUnset().IsFloatingPoint()
                                         select t.GetDesiredTypeOrUnset();
            // These are overridden outputs whose desire is unset or fixed point. They only push
            // the inputs toward fixed point, not toward a particular type.
            var floatingPointDesires = from t in primitive.OutputTerminals
                                       where t.IsOverridden() && (t.GetDesiredTypeOrUnset().IsUnset() || t.GetDesiredTypeOrUnset().IsAnyFixedPoint())
                                       select t.GetDesiredTypeOrUnset();

            bool hasFloatOverride = floatingPointOverrides.Any();
            bool hasFloatDesire = floatingPointDesires.Any();

            // Inputs are promoted only when no input is already floating point. An input that is
            // already floating point keeps its own precision and is left for later propagation.
            if (hasFloatOverride && !primitive.InputTerminals.Any(t => t.DataType.IsFloatingPoint()))
            {
                // When more than one floating-point override exists, only the first two are
                // widened together. With a single override, that type is used as it stands.
                var floatOverride = floatingPointOverrides.HasMoreThan(1) ? SemanticAnalysisTools.Widen(floatingPointOverrides.First(), floatingPointOverrides.ElementAt(1)) : floatingPointOverrides.First();
                // Promote all numeric inputs to the type
                foreach (var terminal in primitive.InputTerminals.Where(t => t.DataType.IsNumeric()))
                {
                    var safeOldType = terminal.DataType;
                    // Non-numeric parts of the shape are left alone. Complex elements take the
                    // complex form of the override, so they keep their imaginary part. Real
                    // elements take the override type as it is.
                    terminal.DataType = terminal.DataType.RecursiveConvert(type => !type.IsNumeric() ? type : type.IsComplex() ? floatOverride.PromoteToComplex() : floatOverride);
                    // The message records both the old and the new type, so the user can see where
                    // the implicit coercion happened.
                    terminal.SetDfirMessage(TerminalUserMessages.CreateTypeCoercionMessage(safeOldType, terminal.DataType));
                }
            }
            else if (hasFloatDesire)
            {
                // E.G. if they said "I desire fxp<16,6> and you're a multiply,
                // assume they're trying to get there via inputs of similar width, e.g. fxp<8,0>x
                primitive.InputTerminals.ForEach((t) =>
                {
                    // This runs only when no float override applied, because the two branches are
                    // exclusive.
                    t.DataType = t.DataType.RecursiveConvert(type => type.PromoteToFixedPoint());
                });
            }
        }

        /// <summary>
        /// Does semantic analysis for <see cref="RealAndImaginaryToComplexPrimitive"/>.
        /// </summary>
        /// <param name="realAndImaginaryToComplexPrimitive">The real and imaginary to complex primitive to process.</param>
        protected override void VisitRealAndImaginaryToComplexPrimitive(RealAndImaginaryToComplexPrimitive realAndImaginaryToComplexPrimitive)
        {
            var realTerm = realAndImaginaryToComplexPrimitive.RealTerminal;
            var imagTerm = realAndImaginaryToComplexPrimitive.ImaginaryTerminal;

            // Clear overrides that may prevent incoming types from being propagated to the primitive inputs from the universal terminal.
            realAndImaginaryToComplexPrimitive.ComplexOutTerminal.ClearOverrideForClusterOperations(realAndImaginaryToComplexPrimitive.InputTerminals.ToArray());
            ValriTor determinedType;

            // The output terminal is passed in, so the binary strategy can take its desired type
            // into account when it corrects the two real inputs.
            determinedType = BinaryTypePropagation.CorrectInputsCalculateOutput(
                _callingVisitor,
                realTerm,
                imagTerm,
                new BinaryTypesStrategy(BinaryTypePropagation.BinaryRealNumericArrayClusterTypeVerifier),
                realAndImaginaryToComplexPrimitive.ComplexOutTerminal);

            // Whatever fixed point shapes these terms might have today, we need them to become floating points with the same shape.
            var convertedRealType = realTerm.DataType.RecursiveConvert(TypeConversion.FloatPromoter);
            // After float promotion, any element that is still fixed point is made signed, because
            // a component of a complex value can be negative.
            var safeRealType = convertedRealType.RecursiveConvert(x => x.PromoteToSignedFixedPoint());
            realTerm.DataType = safeRealType;

            var convertedImagType = imagTerm.DataType.RecursiveConvert(TypeConversion.FloatPromoter);
            // This gets the same treatment as the real part, so the two inputs always end up
            // matching in kind.
            var safeImagType = convertedImagType.RecursiveConvert(x => x.PromoteToSignedFixedPoint());
            imagTerm.DataType = safeImagType;

            // Determines the complex output type given the incoming float types of each input terminal.
            determinedType = determinedType.RecursiveConvert(TypeConversion.FloatPromoter);
            // The output is made a signed complex element, which matches the signed real and
            // imaginary inputs above.
            var safeDeterminedType = determinedType.RecursiveConvert(x => x.PromoteToSignedComplex());
            realAndImaginaryToComplexPrimitive.ComplexOutTerminal.DataType = safeDeterminedType;
        }

        /// <summary>
        /// Does semantic analysis for <see cref="AddPrimitive"/>.
        /// </summary>
        /// <param name="addPrimitive">The Add primitive to process.</param>
        protected override void VisitAddPrimitive(AddPrimitive addPrimitive)
        {
            // The last argument says whether the operation is a subtraction, and here it is false.
            AddSubTypeProp(_callingVisitor, addPrimitive.XTerminal, addPrimitive.YTerminal,
                addPrimitive.OutputTerminal, false);
        }

        /// <summary>
        /// Does semantic analysis for <see cref="SubtractPrimitive"/>.
        /// </summary>
        /// <param name="subtractPrimitive">The Subtract primitive to process.</param>
        protected override void VisitSubtractPrimitive(SubtractPrimitive subtractPrimitive)
        {
            // True marks this as a subtraction for the shared add and subtract propagation.
            AddSubTypeProp(_callingVisitor, subtractPrimitive.XTerminal, subtractPrimitive.YTerminal,
                subtractPrimitive.OutputTerminal, true);
        }

        /// <summary>
        /// Does semantic analysis for <see cref="AndPrimitive"/>.
        /// </summary>
        /// <param name="andPrimitive">The binary AND primitive to process.</param>
        protected override void VisitAndPrimitive(AndPrimitive andPrimitive)
        {
            // All the Boolean binary operators share one propagation routine. Their types depend
            // only on the operands, not on which logic function is used.
            BinaryBooleanOpTypeProp(_callingVisitor, andPrimitive.XTerminal, andPrimitive.YTerminal,
                andPrimitive.OutputTerminal);
        }

        /// <summary>
        /// Does semantic analysis for <see cref="OrPrimitive"/>.
        /// </summary>
        /// <param name="orPrimitive">The binary OR primitive to process.</param>
        protected override void VisitOrPrimitive(OrPrimitive orPrimitive)
        {
            BinaryBooleanOpTypeProp(_callingVisitor, orPrimitive.XTerminal, orPrimitive.YTerminal,
                orPrimitive.OutputTerminal);
        }

        /// <summary>
        /// Does semantic analysis for <see cref="ExclusiveOrPrimitive"/>.
        /// </summary>
        /// <param name="exclusiveOrPrimitive">The binary exclusive OR primitive to process.</param>
        protected override void VisitExclusiveOrPrimitive(ExclusiveOrPrimitive exclusiveOrPrimitive)
        {
            BinaryBooleanOpTypeProp(_callingVisitor, exclusiveOrPrimitive.XTerminal, exclusiveOrPrimitive.YTerminal,
                exclusiveOrPrimitive.OutputTerminal);
        }

        /// <summary>
        /// Does semantic analysis for <see cref="NotAndPrimitive"/>.
        /// </summary>
        /// <param name="notAndPrimitive">The binary not AND primitive to process.</param>
        protected override void VisitNotAndPrimitive(NotAndPrimitive notAndPrimitive)
        {
            BinaryBooleanOpTypeProp(_callingVisitor, notAndPrimitive.XTerminal, notAndPrimitive.YTerminal,
                notAndPrimitive.OutputTerminal);
        }

        /// <summary>
        /// Does semantic analysis for <see cref="NotExclusiveOrPrimitive"/>.
        /// </summary>
        /// <param name="notExclusiveOrPrimitive">The binary not exclusive OR primitive to process.</param>
        protected override void VisitNotExclusiveOrPrimitive(NotExclusiveOrPrimitive notExclusiveOrPrimitive)
        {
            BinaryBooleanOpTypeProp(_callingVisitor, notExclusiveOrPrimitive.XTerminal, notExclusiveOrPrimitive.YTerminal,
                notExclusiveOrPrimitive.OutputTerminal);
        }

        /// <summary>
        /// Does semantic analysis for <see cref="NotOrPrimitive"/>.
        /// </summary>
        /// <param name="notOrPrimitive">The binary not OR primitive to process.</param>
        protected override void VisitNotOrPrimitive(NotOrPrimitive notOrPrimitive)
        {
            BinaryBooleanOpTypeProp(_callingVisitor, notOrPrimitive.XTerminal, notOrPrimitive.YTerminal,
                notOrPrimitive.OutputTerminal);
        }

        /// <summary>
        /// Does semantic analysis for <see cref="ImpliesPrimitive"/>.
        /// </summary>
        /// <param name="impliesPrimitive">The binary implies primitive to process.</param>
        protected override void VisitImpliesPrimitive(ImpliesPrimitive impliesPrimitive)
        {
            BinaryBooleanOpTypeProp(_callingVisitor, impliesPrimitive.XTerminal, impliesPrimitive.YTerminal,
                impliesPrimitive.OutputTerminal);
        }

        /// <summary>
        /// Does semantic analysis for <see cref="PowerOfXPrimitive"/>.
        /// </summary>
        /// <param name="powerOfXPrimitive">The Power of X primitive to process.</param>
        protected override void VisitPowerOfXPrimitive(PowerOfXPrimitive powerOfXPrimitive)
        {
            // Power, root and base-X logarithm share one routine, with X and Y always passed in
            // that order.
            MiscExponentialTypeProp(_callingVisitor, powerOfXPrimitive.XTerminal, powerOfXPrimitive.YTerminal,
               powerOfXPrimitive.OutputTerminal);
        }

        /// <summary>
        /// Does semantic analysis for <see cref="YthRootOfXPrimitive"/>.
        /// </summary>
        /// <param name="ythRootOfXPrimitive">The Yth Root of X primitive to process.</param>
        protected override void VisitYthRootOfXPrimitive(YthRootOfXPrimitive ythRootOfXPrimitive)
        {
            MiscExponentialTypeProp(_callingVisitor, ythRootOfXPrimitive.XTerminal, ythRootOfXPrimitive.YTerminal,
               ythRootOfXPrimitive.OutputTerminal);
        }

        /// <summary>
        /// Does semantic analysis for <see cref="LogarithmBaseXPrimitive"/>.
        /// </summary>
        /// <param name="logarithmBaseXPrimitive">The Base-X Logarithm primitive to process.</param>
        protected override void VisitLogarithmBaseXPrimitive(LogarithmBaseXPrimitive logarithmBaseXPrimitive)
        {
            MiscExponentialTypeProp(_callingVisitor, logarithmBaseXPrimitive.XTerminal, logarithmBaseXPrimitive.YTerminal,
               logarithmBaseXPrimitive.OutputTerminal);
        }
    }
}
