/*
 * Assigns data types to the terminals of shift, rotate, polar and rectangular conversion,
 * arctangent, power-of-two scaling, number join and reinterpret, quotient and remainder, and
 * divide primitives. Most visitors run a BinaryTypePropagation or UnaryTypePropagation call that
 * corrects the input terminals and returns a merged output type. They then write the result back,
 * often converted by float promotion, unsigned float demotion or 32-bit integer demotion. Those
 * conversions run after the merge, so they act on the types the propagation call left on the
 * terminals. The shared helpers ShiftTypeProp, RotateWithCarryTypeProp and
 * GetBinaryInexactFixedPointOperatorOutput hold the sequences that several visitors repeat, and
 * _callingVisitor is passed into each propagation call.
 */
using System;
using System.Linq;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    internal sealed partial class PrimitiveTypePropagation : NationalInstruments.Dfir.NodeVisitor
    {
        /// <summary>
        /// Logical shift uses the shared shift sequence; its verifier forbids fractional fixed
        /// point and complex types through the X-terminal attachment.
        /// </summary>
        protected override void VisitLogicalShiftPrimitive(LogicalShiftPrimitive logicalShiftPrimitive)
        {
            ShiftTypeProp(_callingVisitor, logicalShiftPrimitive.XTerminal, logicalShiftPrimitive.YTerminal, logicalShiftPrimitive.OutputTerminal, BinaryTypePropagation.NoFractionalFixedPointAndNoComplexTypeOnXTerminalAttachment(new BinaryTypeVerifier(BinaryTypePropagation.BinaryRealNumericArrayClusterTypeVerifier)));
        }

        protected override void VisitRotatePrimitive(RotatePrimitive rotatePrimitive)
        {
            // Rotate stacks one more restriction on the logical-shift verifier: the
            // NoFixedPointOnYTerminalAttachment wrapper is applied outermost.
            ShiftTypeProp(_callingVisitor, rotatePrimitive.XTerminal, rotatePrimitive.YTerminal, rotatePrimitive.OutputTerminal, BinaryTypePropagation.NoFixedPointOnYTerminalAttachment(BinaryTypePropagation.NoFractionalFixedPointAndNoComplexTypeOnXTerminalAttachment(new BinaryTypeVerifier(BinaryTypePropagation.BinaryRealNumericArrayClusterTypeVerifier))));
        }

        /// <summary>
        /// Left and right rotate-with-carry share one type sequence and differ only in which
        /// primitive supplies the four terminals.
        /// </summary>
        protected override void VisitRotateLeftWithCarryPrimitive(RotateLeftWithCarryPrimitive rotateLeftWithCarryPrimitive)
        {
            RotateWithCarryTypeProp(rotateLeftWithCarryPrimitive.ValueInTerminal, rotateLeftWithCarryPrimitive.CarryInTerminal, rotateLeftWithCarryPrimitive.ValueOutTerminal, rotateLeftWithCarryPrimitive.CarryOutTerminal);
        }

        protected override void VisitRotateRightWithCarryPrimitive(RotateRightWithCarryPrimitive rotateRightWithCarryPrimitive)
        {
            RotateWithCarryTypeProp(rotateRightWithCarryPrimitive.ValueInTerminal, rotateRightWithCarryPrimitive.CarryInTerminal, rotateRightWithCarryPrimitive.ValueOutTerminal, rotateRightWithCarryPrimitive.CarryOutTerminal);
        }

        protected override void VisitRealAndImaginaryToPolarPrimitive(RealAndImaginaryToPolarPrimitive realAndImaginaryToPolarPrimitive)
        {
            Terminal realTerminal = realAndImaginaryToPolarPrimitive.RealTerminal;
            Terminal imaginaryTerminal = realAndImaginaryToPolarPrimitive.ImaginaryTerminal;
            Terminal rhoTerminal = realAndImaginaryToPolarPrimitive.RhoTerminal;
            Terminal thetaTerminal = realAndImaginaryToPolarPrimitive.ThetaTerminal;
            // Each polar output is cleared against both inputs, because rho and theta get their
            // types from separate merges below.
            SemanticAnalysisTools.ClearOverrideForClusterOperations(rhoTerminal, realAndImaginaryToPolarPrimitive.InputTerminals.ToArray());
            SemanticAnalysisTools.ClearOverrideForClusterOperations(thetaTerminal, realAndImaginaryToPolarPrimitive.InputTerminals.ToArray());
            PreconvertInputs(realAndImaginaryToPolarPrimitive);
            BinaryTypeVerifier verifier = new BinaryTypeVerifier(BinaryTypePropagation.BinaryRealNumericArrayClusterTypeVerifier);
            BinaryTypePropagation.CorrectInputsCalculateOutput(_callingVisitor, realTerminal, imaginaryTerminal, new BinaryTypesStrategy(verifier), realAndImaginaryToPolarPrimitive.RhoTerminal);
            // Rho and theta get separate merges with different fixed-point formulas: hypotenuse
            // and two-argument arctangent. Both merges take their fixed-point parameters from the
            // real terminal, which the helper treats as its first input.
            ValriTor rhoOutType = GetBinaryInexactFixedPointOperatorOutput(_callingVisitor, realTerminal, imaginaryTerminal, rhoTerminal, FixedPointOutputFormula.HypotenuseFormula, verifier);
            ValriTor thetaOutType = GetBinaryInexactFixedPointOperatorOutput(_callingVisitor, realTerminal, imaginaryTerminal, thetaTerminal, FixedPointOutputFormula.Arctangent2Formula, verifier);
            // Promotion runs only after both merges, so the merges see the input types as
            // corrected, before any float promotion.
            realTerminal.DataType = TypeConversion.RecursiveConvert(realTerminal.DataType, TypeConversion.FloatPromoter);
            imaginaryTerminal.DataType = TypeConversion.RecursiveConvert(imaginaryTerminal.DataType, TypeConversion.FloatPromoter);
            rhoTerminal.DataType = TypeConversion.RecursiveConvert(rhoOutType, TypeConversion.FloatPromoter);
            thetaTerminal.DataType = TypeConversion.RecursiveConvert(thetaOutType, TypeConversion.FloatPromoter);
        }

        protected override void VisitInverseTangentXYPrimitive(InverseTangentXYPrimitive inverseTangentXYPrimitive)
        {
            Terminal yTerminal = inverseTangentXYPrimitive.YTerminal;
            Terminal xTerminal = inverseTangentXYPrimitive.XTerminal;
            Terminal outTerminal = inverseTangentXYPrimitive.OutputTerminal;
            // Only one output here, so a single override clear against both inputs is enough.
            SemanticAnalysisTools.ClearOverrideForClusterOperations(outTerminal, inverseTangentXYPrimitive.InputTerminals.ToArray());
            PreconvertInputs(inverseTangentXYPrimitive);
            // This verifier differs from the polar case: it accepts numeric arrays and clusters
            // but rejects complex fixed point.
            BinaryTypeVerifier verifier = new BinaryTypeVerifier(BinaryTypePropagation.BinaryNumericArrayClusterNotComplexFixedPointTypeVerifier);
            BinaryTypePropagation.CorrectInputsCalculateOutput(_callingVisitor, yTerminal, xTerminal, new BinaryTypesStrategy(verifier), outTerminal);
            // Y is passed first, so the helper reads the fixed-point parameters from the Y
            // terminal. The argument order matches the two-argument arctangent formula.
            ValriTor outTypeMerged = GetBinaryInexactFixedPointOperatorOutput(_callingVisitor, yTerminal, xTerminal, outTerminal, FixedPointOutputFormula.Arctangent2Formula, verifier);
            yTerminal.DataType = TypeConversion.RecursiveConvert(yTerminal.DataType, TypeConversion.FloatPromoter);
            xTerminal.DataType = TypeConversion.RecursiveConvert(xTerminal.DataType, TypeConversion.FloatPromoter);
            outTerminal.DataType = TypeConversion.RecursiveConvert(outTypeMerged, TypeConversion.FloatPromoter);
        }

        /// <summary>
        /// Merges two inputs for an inexact fixed-point operator. The fixed-point parameters come
        /// from the first input terminal, while the desired output limits and desired type come
        /// from the output terminal. DefaultOutputLimitsForInexactOperators is the fallback limit
        /// set, and the given formula is attached both to the verifier and to the merger.
        /// </summary>
        private static ValriTor GetBinaryInexactFixedPointOperatorOutput(InternalTypePropagationVisitor callingVisitor, Terminal xTerminal, Terminal yTerminal, Terminal outTerminal, FixedPointOutputFormula formula, BinaryTypeVerifier verifier)
        {
            // The first input's fixed-point parameters are read twice: once as the parameter set
            // itself and once for its default inexact-operator limits.
            return BinaryTypePropagation.CorrectInputsCalculateOutput(callingVisitor, xTerminal, yTerminal, new BinaryTypesStrategy(BinaryTypePropagation.AttachFixedPointVerifier(verifier, formula), BinaryTypePropagation.BasicNumericTypeMergerCustomizedForFixedPoint(xTerminal.GetFixedPointParameters(), outTerminal.GetDesiredOutputLimits(), xTerminal.GetFixedPointParameters().DefaultOutputLimitsForInexactOperators, outTerminal.GetDesiredTypeOrUnset(), formula)), outTerminal);
        }

        protected override void VisitPolarToRealAndImaginaryPrimitive(PolarToRealAndImaginaryPrimitive polarToRealAndImaginaryPrimitive)
        {
            // Both rectangular outputs are cleared against the inputs, yet only the real terminal
            // takes part in the merge below.
            SemanticAnalysisTools.ClearOverrideForClusterOperations(polarToRealAndImaginaryPrimitive.RealTerminal, polarToRealAndImaginaryPrimitive.InputTerminals.ToArray());
            SemanticAnalysisTools.ClearOverrideForClusterOperations(polarToRealAndImaginaryPrimitive.ImaginaryTerminal, polarToRealAndImaginaryPrimitive.InputTerminals.ToArray());
            PreconvertInputs(polarToRealAndImaginaryPrimitive);
            // Unlike the inexact helper, the fixed-point parameters here come from the primitive
            // itself. The scaled sine/cosine formula sizes the output, and the desired limits and
            // type are read from the real terminal only.
            ValriTor mergedOutType = BinaryTypePropagation.CorrectInputsCalculateOutput(_callingVisitor, polarToRealAndImaginaryPrimitive.RhoTerminal, polarToRealAndImaginaryPrimitive.ThetaTerminal, new BinaryTypesStrategy(BinaryTypePropagation.AttachFixedPointVerifier(new BinaryTypeVerifier(BinaryTypePropagation.BinaryRealNumericArrayClusterTypeVerifier), FixedPointOutputFormula.ScaledSineCosineFormula), BinaryTypePropagation.BasicNumericTypeMergerCustomizedForFixedPoint(polarToRealAndImaginaryPrimitive.GetFixedPointParameters(), polarToRealAndImaginaryPrimitive.RealTerminal.GetDesiredOutputLimits(), polarToRealAndImaginaryPrimitive.GetFixedPointParameters().DefaultOutputLimitsForInexactOperators, polarToRealAndImaginaryPrimitive.RealTerminal.GetDesiredTypeOrUnset(), FixedPointOutputFormula.ScaledSineCosineFormula)), polarToRealAndImaginaryPrimitive.RealTerminal);
            polarToRealAndImaginaryPrimitive.RhoTerminal.DataType = TypeConversion.RecursiveConvert(polarToRealAndImaginaryPrimitive.RhoTerminal.DataType, TypeConversion.FloatPromoter);
            polarToRealAndImaginaryPrimitive.ThetaTerminal.DataType = TypeConversion.RecursiveConvert(polarToRealAndImaginaryPrimitive.ThetaTerminal.DataType, TypeConversion.FloatPromoter);
            // The imaginary output shares the promoted type computed for the real output. For
            // example, if the merge yields a fixed-point result, both outputs receive the same
            // promoted form.
            mergedOutType = TypeConversion.RecursiveConvert(mergedOutType, TypeConversion.FloatPromoter);
            polarToRealAndImaginaryPrimitive.RealTerminal.DataType = mergedOutType;
            polarToRealAndImaginaryPrimitive.ImaginaryTerminal.DataType = mergedOutType;
            // The imaginary terminal did not take part in the merge, so it would not get the
            // merge's error on its own. The first Error-severity message from the real terminal is
            // copied onto it.
            if (polarToRealAndImaginaryPrimitive.RealTerminal.HasAnyErrors())
            {
                polarToRealAndImaginaryPrimitive.ImaginaryTerminal.SetDfirMessage(polarToRealAndImaginaryPrimitive.RealTerminal.GetDfirMessages().First((DfirMessage m) => m.Severity == NationalInstruments.SourceModel.MessageSeverity.Error));
            }
        }

        protected override void VisitPolarToComplexPrimitive(PolarToComplexPrimitive polarToComplexPrimitive)
        {
            SemanticAnalysisTools.ClearOverrideForClusterOperations(polarToComplexPrimitive.ComplexOutTerminal, polarToComplexPrimitive.InputTerminals.ToArray());
            // Same merge as the polar-to-rectangular case, but the desired limits and type come
            // from the complex output terminal. This visitor does not call PreconvertInputs first.
            ValriTor mergedOutType = BinaryTypePropagation.CorrectInputsCalculateOutput(_callingVisitor, polarToComplexPrimitive.RhoTerminal, polarToComplexPrimitive.ThetaTerminal, new BinaryTypesStrategy(BinaryTypePropagation.AttachFixedPointVerifier(new BinaryTypeVerifier(BinaryTypePropagation.BinaryRealNumericArrayClusterTypeVerifier), FixedPointOutputFormula.ScaledSineCosineFormula), BinaryTypePropagation.BasicNumericTypeMergerCustomizedForFixedPoint(polarToComplexPrimitive.GetFixedPointParameters(), polarToComplexPrimitive.ComplexOutTerminal.GetDesiredOutputLimits(), polarToComplexPrimitive.GetFixedPointParameters().DefaultOutputLimitsForInexactOperators, polarToComplexPrimitive.ComplexOutTerminal.GetDesiredTypeOrUnset(), FixedPointOutputFormula.ScaledSineCosineFormula)), polarToComplexPrimitive.ComplexOutTerminal);
            polarToComplexPrimitive.RhoTerminal.DataType = TypeConversion.RecursiveConvert(polarToComplexPrimitive.RhoTerminal.DataType, TypeConversion.FloatPromoter);
            polarToComplexPrimitive.ThetaTerminal.DataType = TypeConversion.RecursiveConvert(polarToComplexPrimitive.ThetaTerminal.DataType, TypeConversion.FloatPromoter);
            mergedOutType = TypeConversion.RecursiveConvert(mergedOutType, TypeConversion.FloatPromoter);
            // The merged real type is float-promoted and then passed through PromoteToComplex by
            // RecursiveConvert, so the complex output is derived from the real result of the
            // merge.
            polarToComplexPrimitive.ComplexOutTerminal.DataType = TypeConversion.RecursiveConvert(mergedOutType, new TypeConverter((ValriTor type) => PFTypes.PromoteToComplex(type)));
        }

        protected override void VisitScaleByPowerOf2Primitive(ScaleByPowerOf2Primitive scaleByPowerOf2Primitive)
        {
            // N is passed as the first terminal and X as the second, and the output takes the type
            // the TakeTypeY merger returns. The output is stored without any further conversion.
            ValriTor outType = BinaryTypePropagation.CorrectInputsCalculateOutput(_callingVisitor, scaleByPowerOf2Primitive.NTerminal, scaleByPowerOf2Primitive.XTerminal, new BinaryTypesStrategy(BinaryTypePropagation.NoFractionalFixedPointAndNoComplexTypeOnXTerminalAttachment(new BinaryTypeVerifier(BinaryTypePropagation.BinaryNumericArrayClusterTypeVerifier)), BinaryTypePropagation.TakeTypeYNumericTypeMerger, replaceBadTypeWithOtherTerminal: false), scaleByPowerOf2Primitive.OutputTerminal);
            // The exponent terminal is demoted to a 32-bit integer type after the merge, so the
            // merge still saw its original type.
            scaleByPowerOf2Primitive.NTerminal.DataType = TypeConversion.RecursiveConvert(scaleByPowerOf2Primitive.NTerminal.DataType, TypeConversion.To32BitIntegerDemoter);
            scaleByPowerOf2Primitive.OutputTerminal.DataType = outType;
        }

        /// <summary>
        /// Types a rotate-with-carry primitive. The value path goes through unary propagation
        /// restricted to real numeric scalars, and both carry terminals end up Boolean whatever is
        /// wired to them.
        /// </summary>
        private void RotateWithCarryTypeProp(Terminal valueInTerminal, Terminal carryInTerminal, Terminal valueOutTerminal, Terminal carryOutTerminal)
        {
            // Unconnected terminals are corrected first, before the unary propagation reads the
            // value input. The carry is passed first and the value second.
            BinaryTypePropagation.CorrectUnconnectedBinaryTerminals(_callingVisitor, carryInTerminal, valueInTerminal, false);
            ValriTor valueInType = UnaryTypePropagation.CorrectInputCalculateOutput(_callingVisitor, valueInTerminal, UnaryTypesStrategy.RealNumericScalarStrategy);
            // The value type is demoted with FloatDemoterUnsigned, and the output copies the
            // demoted input type, so input and output always match.
            valueInTerminal.DataType = TypeConversion.RecursiveConvert(valueInType, TypeConversion.FloatDemoterUnsigned);
            valueOutTerminal.DataType = valueInTerminal.DataType;
            // Carry in and carry out are set to Boolean here, after the value path, regardless of
            // any earlier correction.
            carryInTerminal.DataType = SolvaNia.Boolean;
            carryOutTerminal.DataType = SolvaNia.Boolean;
        }

        /// <summary>
        /// Shared by logical shift and rotate. The rotation amount is passed as the first terminal
        /// and the value as the second, with the caller's verifier and the TakeTypeY merger. The
        /// output and value are demoted with FloatDemoterUnsigned, and the amount is demoted to a
        /// 32-bit integer type.
        /// </summary>
        private static void ShiftTypeProp(InternalTypePropagationVisitor callingVisitor, Terminal valueToBeRotatedTerminal, Terminal rotationAmountTerminal, Terminal outputTerminal, BinaryTypeVerifier verifier)
        {
            ValriTor outType = BinaryTypePropagation.CorrectInputsCalculateOutput(callingVisitor, rotationAmountTerminal, valueToBeRotatedTerminal, new BinaryTypesStrategy(verifier, BinaryTypePropagation.TakeTypeYNumericTypeMerger, replaceBadTypeWithOtherTerminal: false), outputTerminal);
            // The output conversion uses the merge result, while the two input conversions below
            // read the types left on the terminals after the merge.
            outputTerminal.DataType = TypeConversion.RecursiveConvert(outType, TypeConversion.FloatDemoterUnsigned);
            valueToBeRotatedTerminal.DataType = TypeConversion.RecursiveConvert(valueToBeRotatedTerminal.DataType, TypeConversion.FloatDemoterUnsigned);
            rotationAmountTerminal.DataType = TypeConversion.RecursiveConvert(rotationAmountTerminal.DataType, TypeConversion.To32BitIntegerDemoter);
        }

        /// <summary>
        /// Converts fixed-point content to floating point and then float-promotes the whole type.
        /// </summary>
        private static void PromoteCompatibleTypesToFloat(Terminal terminal)
        {
            // Each check re-reads DataType, so a cluster holding both complex and real fixed-point
            // members gets both conversions in turn.
            if (terminal.DataType.IsOrContainsComplexFixedPoint())
            {
                terminal.DataType = TypeConversion.RecursiveConvert(terminal.DataType, TypeConversion.ComplexFixedPointToComplexDoublePromoter);
            }
            if (terminal.DataType.IsOrContainsRealFixedPoint())
            {
                terminal.DataType = TypeConversion.RecursiveConvert(terminal.DataType, TypeConversion.FixedPointToFloatPromoter);
            }
            // This final promotion always runs, including when neither fixed-point branch applied.
            terminal.DataType = TypeConversion.RecursiveConvert(terminal.DataType, TypeConversion.FloatPromoter);
        }

        /// <summary>
        /// Merges with Y as the first terminal and X as the second, stores the merged type on the
        /// output, then promotes the two inputs and the output through
        /// PromoteCompatibleTypesToFloat.
        /// </summary>
        private static void MiscExponentialTypeProp(InternalTypePropagationVisitor callingVisitor, Terminal inputXTerminal, Terminal inputYTerminal, Terminal outputTerminal)
        {
            BinaryTypePropagation.CorrectInputsCalculateOutput(callingVisitor, inputYTerminal, inputXTerminal, new BinaryTypesStrategy(new BinaryTypeVerifier(BinaryTypePropagation.BinaryNumericArrayClusterTypeVerifier)), outputTerminal);
            ValriTor outType = BinaryTypePropagation.CorrectInputsCalculateOutput(callingVisitor, inputYTerminal, inputXTerminal, new BinaryTypesStrategy(new BinaryTypeVerifier(BinaryTypePropagation.BinaryNumericArrayClusterTypeVerifier)), outputTerminal);
            outputTerminal.DataType = outType;
            // Promotion runs after the output is assigned, so the output's fixed-point content is
            // converted too.
            PromoteCompatibleTypesToFloat(inputXTerminal);
            PromoteCompatibleTypesToFloat(inputYTerminal);
            PromoteCompatibleTypesToFloat(outputTerminal);
        }

        protected override void VisitJoinNumbersPrimitive(JoinNumbersPrimitive joinNumbersPrimitive)
        {
            // This verifier also accepts Boolean. The merger is given the upper half as first
            // input and the lower half as second, and its result is stored directly on the output.
            BinaryTypeVerifier verifier = new BinaryTypeVerifier(BinaryTypePropagation.BinaryBooleanNumericArrayClusterTypeVerifier);
            NumericTypeMerger merger = BinaryTypePropagation.AppendUpperHalfToLowerHalfNumericTypeMerger;
            ValriTor outType = BinaryTypePropagation.CorrectInputsCalculateOutput(_callingVisitor, joinNumbersPrimitive.UpperHalfTerminal, joinNumbersPrimitive.LowerHalfTerminal, new BinaryTypesStrategy(verifier, merger), joinNumbersPrimitive.OutputTerminal);
            joinNumbersPrimitive.OutputTerminal.DataType = outType;
        }

        protected override void VisitReinterpretNumber(ReinterpretNumber reinterpretNumber)
        {
            // Value-in is corrected with a verifier that allows real float, integer, fixed-point
            // or enum arrays. The type passed in this position is a signed fixed point built from
            // (8, 8). The later type-terminal call passes the derived newConstInType in the same
            // position.
            ValriTor preparateValueInType = UnaryTypePropagation.CorrectInputCalculateOutput(_callingVisitor, reinterpretNumber.ValueInTerminal, SolvaNia.Factory.MakeSignedFixedPoint((short)8, (short)8), new UnaryTypesStrategy(UnaryTypePropagation.UnaryRealFloatingPointOrIntegerOrFixedPointOrEnumArrayTypeVerifier));
            // Arrays are reduced to their element type; for example, an array of 16-bit integers
            // yields the 16-bit integer type, and a scalar passes through unchanged.
            ValriTor valueInElementType = (preparateValueInType.IsArray() ? preparateValueInType.GetElementType() : preparateValueInType);
            bool wasEphemeral = false;
            // Counts as valued only when value-in is wired and carries no errors. This choice
            // decides between the width checks and assigning a type to value-in further down.
            bool wasValued = reinterpretNumber.ValueInTerminal.IsConnected && !reinterpretNumber.ValueInTerminal.HasAnyErrors();
            ValriTor newConstInType = valueInElementType;
            // Maps the value element type to its counterpart for the type terminal: fixed point
            // goes to integer, integer to fixed point, and float to integer. Any other type, such
            // as an enum, stays as it is.
            if (valueInElementType.IsAnyFixedPoint())
            {
                SemanticAnalysisExtensions.TryChangeFixedPointToInteger(valueInElementType, out newConstInType);
            }
            else if (valueInElementType.IsInteger())
            {
                // An integer maps to a fixed point with the same signedness and bit width and 0 as
                // the third argument. For example, a signed 16-bit integer gives a signed 16-bit
                // fixed point with 0.
                newConstInType = SolvaNia.Factory.MakeFixedPoint(valueInElementType.IsSigned(), valueInElementType.GetSizeOfTypeInBits(), (short)0);
            }
            else if (valueInElementType.IsRealFloatingPoint())
            {
                SemanticAnalysisExtensions.TryChangeFloatingPointToInteger(valueInElementType, out newConstInType);
            }
            ValriTor typeConstTypeInCorrected = UnaryTypePropagation.CorrectInputCalculateOutput(_callingVisitor, reinterpretNumber.TypeTerminal, newConstInType, new UnaryTypesStrategy(UnaryTypePropagation.UnaryRealFloatingPointOrIntegerOrFixedPointScalarTypeVerifier));
            // This reports a width mismatch only when value-in is valued, the type terminal is
            // wired, and the bit sizes differ. One side must also be a real float, or
            // RestrictToSameWordLength must be set. For example, 32-bit value against 64-bit float
            // is an error, while two integers of different widths are not an error when there is
            // no restriction.
            if (wasValued && reinterpretNumber.TypeTerminal.IsConnected && valueInElementType.GetSizeOfTypeInBits() != typeConstTypeInCorrected.GetSizeOfTypeInBits() && (valueInElementType.IsRealFloatingPoint() || typeConstTypeInCorrected.IsRealFloatingPoint() || reinterpretNumber.RestrictToSameWordLength))
            {
                TerminalUserMessages.SetReinterpretNumberWordLengthMismatchErrorMessage(reinterpretNumber, typeConstTypeInCorrected, (uint)valueInElementType.GetSizeOfTypeInBits());
            }
            ValriTor outputTerminalType = reinterpretNumber.ValueOutTerminal.GetDesiredTypeOrUnset();
            ValriTor correctedValueInType;
            // With no type wired, a desired type already on the output drives the
            // reinterpretation. Otherwise the type-terminal type is used, with any ephemeral
            // marking stripped and noted so it can be restored at the end.
            if (!reinterpretNumber.TypeTerminal.IsConnected && !outputTerminalType.IsUnset())
            {
                correctedValueInType = outputTerminalType;
            }
            else
            {
                correctedValueInType = typeConstTypeInCorrected;
                wasEphemeral = PFTypes.IsEphemeral(correctedValueInType);
                correctedValueInType = PFTypes.RemoveEphemeralIfIsEphemeral(correctedValueInType);
            }
            // Value-in is propagated a second time, now allowing arrays or clusters, and its
            // output is forced to the chosen target type.
            ValriTor correctedValueInFullType = UnaryTypePropagation.CorrectInputCalculateOutput(_callingVisitor, reinterpretNumber.ValueInTerminal, new UnaryTypesStrategy(UnaryTypePropagation.UnaryRealFloatingPointOrIntegerOrFixedPointArrayOrClusterTypeVerifier, UnaryTypesStrategy.ForceOutputToType(correctedValueInType)));
            ValriTor correctedValueInElementType = (correctedValueInFullType.IsArray() ? correctedValueInFullType.GetElementType() : correctedValueInFullType);
            if (wasValued)
            {
                // This second width check covers the path where the type terminal is unwired and
                // the desired output type was the target. The same float or
                // RestrictToSameWordLength condition applies.
                if (correctedValueInElementType.GetSizeOfTypeInBits() != valueInElementType.GetSizeOfTypeInBits() && !reinterpretNumber.TypeTerminal.IsConnected && (correctedValueInElementType.IsRealFloatingPoint() || valueInElementType.IsRealFloatingPoint() || reinterpretNumber.RestrictToSameWordLength))
                {
                    TerminalUserMessages.SetReinterpretNumberWordLengthMismatchErrorMessage(reinterpretNumber, correctedValueInElementType, (uint)valueInElementType.GetSizeOfTypeInBits());
                }
            }
            else if (reinterpretNumber.TypeTerminal.IsConnected || !reinterpretNumber.ValueOutTerminal.GetDesiredTypeOrUnset().IsUnset())
            {
                ValriTor constInType;
                // Value-in is unvalued but a target exists, so value-in gets the counterpart of
                // the target element type using the same mapping as above, now in reverse.
                if (correctedValueInElementType.IsAnyRealFixedPoint())
                {
                    SemanticAnalysisExtensions.TryChangeFixedPointToInteger(correctedValueInElementType, out constInType);
                    reinterpretNumber.ValueInTerminal.DataType = constInType;
                }
                else if (correctedValueInElementType.IsInteger())
                {
                    reinterpretNumber.ValueInTerminal.DataType = SolvaNia.Factory.MakeFixedPoint(correctedValueInElementType.IsSigned(), correctedValueInElementType.GetSizeOfTypeInBits(), (short)0);
                }
                else if (correctedValueInElementType.IsRealFloatingPoint())
                {
                    SemanticAnalysisExtensions.TryChangeFloatingPointToInteger(correctedValueInElementType, out constInType);
                    reinterpretNumber.ValueInTerminal.DataType = constInType;
                }
            }
            // Ephemeral marking is restored only on the full output type. The type terminal
            // receives the element type without it.
            if (wasEphemeral)
            {
                correctedValueInFullType = PFTypes.MakeEphemeral(correctedValueInFullType);
            }
            // The output keeps the full corrected type, which may be an array, while the type
            // terminal receives only its element type.
            reinterpretNumber.ValueOutTerminal.DataType = correctedValueInFullType;
            reinterpretNumber.TypeTerminal.DataType = correctedValueInElementType;
        }

        protected override void VisitQuotientAndRemainderPrimitive(QuotientAndRemainderPrimitive quotientAndRemainderPrimitive)
        {
            // Fixed-point types are rejected. The merge runs against the quotient terminal only,
            // and the remainder then copies that same type.
            ValriTor outType = BinaryTypePropagation.CorrectInputsCalculateOutput(_callingVisitor, quotientAndRemainderPrimitive.XTerminal, quotientAndRemainderPrimitive.YTerminal, new BinaryTypesStrategy(BinaryTypePropagation.CannotUseFixedPointTypeVerifier(new BinaryTypeVerifier(BinaryTypePropagation.BinaryRealNumericArrayClusterTypeVerifier))), quotientAndRemainderPrimitive.QuotientTerminal);
            quotientAndRemainderPrimitive.QuotientTerminal.DataType = outType;
            quotientAndRemainderPrimitive.RemainderTerminal.DataType = outType;
        }

        private static void BinaryBooleanOpTypeProp(InternalTypePropagationVisitor callingVisitor, Terminal inputXTerminal, Terminal inputYTerminal, Terminal outputTerminal)
        {
            // The verifier accepts error, Boolean and real numeric types in arrays and clusters,
            // and rejects fixed point. After the merge, FloatDemoter is applied to both inputs and
            // the output.
            ValriTor outType = BinaryTypePropagation.CorrectInputsCalculateOutput(callingVisitor, inputXTerminal, inputYTerminal, new BinaryTypesStrategy(BinaryTypePropagation.CannotUseFixedPointTypeVerifier(BinaryTypePropagation.BinaryErrorBooleanRealNumericArrayClusterTypeVerifier)), outputTerminal);
            inputXTerminal.DataType = TypeConversion.RecursiveConvert(inputXTerminal.DataType, TypeConversion.FloatDemoter);
            outputTerminal.DataType = TypeConversion.RecursiveConvert(outType, TypeConversion.FloatDemoter);
            inputYTerminal.DataType = TypeConversion.RecursiveConvert(inputYTerminal.DataType, TypeConversion.FloatDemoter);
        }

        protected override void VisitDividePrimitive(DividePrimitive dividePrimitive)
        {
            Terminal xTerminal = dividePrimitive.XTerminal;
            Terminal yTerminal = dividePrimitive.YTerminal;
            Terminal outTerminal = dividePrimitive.OutputTerminal;
            // The override is cleared against both inputs, listed explicitly instead of through
            // InputTerminals.
            SemanticAnalysisTools.ClearOverrideForClusterOperations(outTerminal, new Terminal[2] { xTerminal, yTerminal });
            // Divide reads its fixed-point parameters from the output terminal and uses
            // DefaultOutputLimitsForDivide with DivideFormula. The verifier rejects complex fixed
            // point.
            ValriTor outType = BinaryTypePropagation.CorrectInputsCalculateOutput(_callingVisitor, xTerminal, yTerminal, new BinaryTypesStrategy(new BinaryTypeVerifier(BinaryTypePropagation.BinaryNumericArrayClusterNotComplexFixedPointTypeVerifier), BinaryTypePropagation.BasicNumericTypeMergerCustomizedForFixedPoint(outTerminal.GetFixedPointParameters(), outTerminal.GetDesiredOutputLimits(), outTerminal.GetFixedPointParameters().DefaultOutputLimitsForDivide, outTerminal.GetDesiredTypeOrUnset(), FixedPointOutputFormula.DivideFormula)), outTerminal);
            // Float promotion runs after the merge on the output and on both inputs, so the merge
            // still worked with the unpromoted types.
            outTerminal.DataType = TypeConversion.RecursiveConvert(outType, TypeConversion.FloatPromoter);
            xTerminal.DataType = TypeConversion.RecursiveConvert(xTerminal.DataType, TypeConversion.FloatPromoter);
            yTerminal.DataType = TypeConversion.RecursiveConvert(yTerminal.DataType, TypeConversion.FloatPromoter);
        }
    }
}
