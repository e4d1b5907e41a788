/*
 * Works out the data types of the terminals of unary numeric, Boolean and conversion primitives,
 * as a node visitor with one override per primitive kind. Most overrides follow one path: clear
 * the output's cluster override against the input, build a UnaryTypesStrategy from a type verifier
 * and a fixed-point-aware type calculator, and pass the input terminal and strategy with the
 * calling visitor to UnaryTypePropagation.CorrectInputCalculateOutput. The returned type goes to
 * the output, sometimes after float promotion, complex promotion or demotion, and some overrides
 * then promote the input to match. Static helpers reset terminals to target-chosen default types,
 * and the only instance state is the calling visitor.
 */
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
	#region PrimitiveTypePropagation
	internal sealed partial class PrimitiveTypePropagation : NodeVisitor
	{
		#region Private Data Members
		/// <summary>
		/// Visitor that started this pass. Every propagator below passes it to
		/// CorrectInputCalculateOutput, and the number-to-Boolean-array case reads its array size
		/// limit, so it must be set before any Visit method runs.
		/// </summary>
		private readonly InternalTypePropagationVisitor _callingVisitor;
		#endregion // Private Data Members

		#region Constructors
		/// <summary>
		/// Initializes a new instance of <see cref="PrimitiveTypePropagation"/>.
		/// </summary>
		public PrimitiveTypePropagation(InternalTypePropagationVisitor callingVisitor)
		{
			// Stored as given, with no null check, so a null visitor only fails later inside a
			// Visit method.
			_callingVisitor = callingVisitor;
		}
		#endregion // Constructors

		#region Methods
        /// <summary>
        /// Set the default type of all terminals for a primitive up to the target.
        /// </summary>
        internal static void SetAllTerminalsToDefault(Primitive primitive, ISemanticAnalysisTargetInfo target)
        {
            // Each terminal, input or output, is reset on its own through the two-argument
            // overload, so every terminal goes through the target's default and keeps its own
            // ephemeral flag.
            foreach (Terminal terminal in primitive.Terminals)
            {
                SetTerminalDefaultType(terminal, target);
            }
        }

        /// <summary>
        /// Set the type of a terminal to the given default type, or, if that is unset,
        /// to the default type for its primitive up to the target.
        /// </summary>
        internal static void SetTerminalDefaultType(Terminal terminal, ValriTor defaultType, ISemanticAnalysisTargetInfo target)
        {
            // An unset default counts as "no explicit default", so the type comes from the
            // primitive's declared terminal type as mapped by the target.
            if (defaultType.IsUnset())
            {
                SetTerminalDefaultType(terminal, target);
            }
            else
            {
                // An explicit default is written as is. Unlike the other overload, this branch
                // does not carry over an ephemeral flag from the terminal's current type.
                terminal.DataType = defaultType;
            }
        }

        /// <summary>
        /// Set the type of a terminal to the default type for its primitive, then up to the target.
        /// </summary>
        internal static void SetTerminalDefaultType(Terminal terminal, ISemanticAnalysisTargetInfo target)
        {
            // The cast assumes the terminal's parent is a Primitive, so any other parent node
            // throws InvalidCastException here.
            Primitive primitive = (Primitive)terminal.ParentNode;
            // determine if the element is an ephemeral constant,
            // which should take on a default ephemeral type and keep that ephemeral property
            bool wantEphemeral = terminal.DataType.IsEphemeral();

            // The start point is the type the primitive declares for this terminal index, not the
            // terminal's current type, so any type set by earlier propagation is dropped except
            // for its ephemeral flag.
            ValriTor originalType = primitive.TerminalInfo[terminal.Index].DataType;
            // The target picks the default numeric type and receives the terminal as well as the
            // declared type, so two terminals with the same declared type may still get different
            // defaults.
            ValriTor defaultType = target.GetDefaultNumericType(terminal, originalType);

            // The ephemeral flag is read before the type is overwritten and reapplied only when
            // the target's default lacks it. An ephemeral terminal whose default is already
            // ephemeral is assigned unchanged, and a non-ephemeral terminal never gains the flag
            // here.
            terminal.DataType = (wantEphemeral && !defaultType.IsEphemeral()) ? defaultType.MakeEphemeral() : defaultType;
        }

        /// <summary>
        /// Byte width is turned into a bit width for the factory call, for example 1 gives 8 and 4
        /// gives 32. The false first argument goes with the unsigned result this helper returns.
        /// </summary>
        internal static ValriTor GetUnsignedIntegerByWidth(int byteWidth)
        {
            return SolvaNia.Factory.MakeInteger(false, (short)(byteWidth * 8));
        }
		#endregion // Methods

        #region Type Propagator Methods

        /// <summary>
        /// Shared by the To*Integer and To*PrecisionFloat primitives. The input is checked and
        /// corrected as a real numeric scalar, which may sit inside a complex structure. The output
        /// then takes the corrected type converted so that each type the lambda sees maps to
        /// desiredType.
        /// </summary>
        private void NumericConversionCheck(Terminal inputTerminal, Terminal outputTerminal, ValriTor desiredType)
        {
            // CorrectInputCalculateOutput may change the input terminal's type itself; here its
            // return value only feeds the output.
            ValriTor corrected = UnaryTypePropagation.CorrectInputCalculateOutput(_callingVisitor, inputTerminal, UnaryTypesStrategy.RealNumericScalarMaybeInComplexStructureStrategy);
            // The lambda ignores its argument, so the source element's numeric kind never affects
            // the result. For example, with Int8 as desiredType, every element the conversion
            // touches becomes Int8.
            outputTerminal.DataType = corrected.RecursiveConvert(t => desiredType);
        }

        /// <summary>
        /// Input must be a real numeric scalar without an enclosing structure. The output array
        /// type is then finished by the primitive itself.
        /// </summary>
        protected override void VisitNumberToBooleanArrayPrimitive(NumberToBooleanArrayPrimitive numberToBooleanArrayPrimitive)
        {
            Terminal inputTerminal = numberToBooleanArrayPrimitive.InputTerminal;
            Terminal outputTerminal = numberToBooleanArrayPrimitive.OutputTerminal;

            // correctedType is kept before demotion because its ephemeral flag decides the
            // output's flag below.
            ValriTor correctedType = UnaryTypePropagation.CorrectInputCalculateOutput(_callingVisitor, inputTerminal, UnaryTypesStrategy.RealNumericScalarStrategy);
            // The input is stored after FloatDemoterUnsigned, so the input type the primitive
            // finishes its output from is the demoted one, not correctedType.
            inputTerminal.DataType = correctedType.RecursiveConvert(TypeConversion.FloatDemoterUnsigned);

            // Runs after the input type is final, with the calling visitor's maximum as the bound
            // for any inferred fixed array size.
            numberToBooleanArrayPrimitive.InferSizeAndFinalizeType(_callingVisitor.MaximumInferredFixedSizeArraySize);
            // The output's ephemeral flag follows the corrected input, not the demoted one, so an
            // ephemeral constant wired in keeps the result ephemeral.
            outputTerminal.DataType = outputTerminal.DataType.MakeEphemeralIf(correctedType.IsEphemeral());
        }

        /// <summary>
        /// Increment accepts numeric or enum inputs, alone or in arrays and clusters. Only
        /// Increment and Decrement use the enum-accepting verifier in this set.
        /// </summary>
        protected override void VisitIncrementPrimitive(IncrementPrimitive incrementPrimitive)
        {
            Terminal inputTerminal = incrementPrimitive.InputTerminal;
            Terminal outputTerminal = incrementPrimitive.OutputTerminal;
            IFixedPointParameters fixedPointParameters = incrementPrimitive.GetFixedPointParameters();
            // Called before the output type is computed, so the calculation below starts from the
            // terminal state this call leaves.
            outputTerminal.ClearOverrideForClusterOperations(inputTerminal);
            // The fixed-point calculator takes the primitive's fixed-point parameters, the
            // output's desired limits, the add default limits as a fallback, and the desired type
            // or unset. IncrementFormula picks the fixed-point result format.
            outputTerminal.DataType = UnaryTypePropagation.CorrectInputCalculateOutput(
                _callingVisitor,
                inputTerminal,
                new UnaryTypesStrategy(UnaryTypePropagation.UnaryNumericOrEnumArrayClusterTypeVerifier,
                    UnaryTypesStrategy.TypeCalculatorCustomizedForFixedPoint(
                        fixedPointParameters, 
                        outputTerminal.GetDesiredOutputLimits(),
                        fixedPointParameters.DefaultOutputLimitsForAdd,
                        outputTerminal.GetDesiredTypeOrUnset(),
                        FixedPointOutputFormula.IncrementFormula)));
        }

        /// <summary>
        /// Same path as Increment, with DecrementFormula. It also uses the add default limits as
        /// its fallback.
        /// </summary>
        protected override void VisitDecrementPrimitive(DecrementPrimitive decrementPrimitive)
        {
            Terminal inputTerminal = decrementPrimitive.InputTerminal;
            Terminal outputTerminal = decrementPrimitive.OutputTerminal;
            IFixedPointParameters fixedPointParameters = decrementPrimitive.GetFixedPointParameters();
            // Cleared before the type is computed, as in every propagator that derives an output
            // from the input.
            outputTerminal.ClearOverrideForClusterOperations(inputTerminal);
            outputTerminal.DataType = UnaryTypePropagation.CorrectInputCalculateOutput(
                _callingVisitor,
                inputTerminal,
                new UnaryTypesStrategy(UnaryTypePropagation.UnaryNumericOrEnumArrayClusterTypeVerifier,
                    UnaryTypesStrategy.TypeCalculatorCustomizedForFixedPoint(
                        fixedPointParameters, 
                        outputTerminal.GetDesiredOutputLimits(),
                        fixedPointParameters.DefaultOutputLimitsForAdd,
                        outputTerminal.GetDesiredTypeOrUnset(),
                        FixedPointOutputFormula.DecrementFormula)));
        }

        /// <summary>
        /// Square uses the numeric verifier without enum support and the multiply default limits,
        /// because squaring a fixed-point value needs the wider multiply format.
        /// </summary>
        protected override void VisitSquarePrimitive(SquarePrimitive squarePrimitive)
        {
            Terminal inputTerminal = squarePrimitive.InputTerminal;
            Terminal outputTerminal = squarePrimitive.OutputTerminal;
            IFixedPointParameters fixedPointParameters = squarePrimitive.GetFixedPointParameters();
            outputTerminal.ClearOverrideForClusterOperations(inputTerminal);
            outputTerminal.DataType = UnaryTypePropagation.CorrectInputCalculateOutput(
                _callingVisitor,
                inputTerminal,
                new UnaryTypesStrategy(UnaryTypePropagation.UnaryNumericArrayClusterTypeVerifier,
                    UnaryTypesStrategy.TypeCalculatorCustomizedForFixedPoint(
                        fixedPointParameters, 
                        outputTerminal.GetDesiredOutputLimits(),
                        fixedPointParameters.DefaultOutputLimitsForMultiply,
                        outputTerminal.GetDesiredTypeOrUnset(),
                        FixedPointOutputFormula.RealSquareFormula, FixedPointOutputFormula.ComplexSquareFormula)));
        }

        /// <summary>
        /// Sign wraps the verifier with a fixed-point check tied to SignFormula, so a fixed-point
        /// input the formula cannot handle is rejected before the type is calculated.
        /// </summary>
        protected override void VisitSignPrimitive(SignPrimitive signPrimitive)
        {
            Terminal inputTerminal = signPrimitive.InputTerminal;
            Terminal outputTerminal = signPrimitive.OutputTerminal;
            IFixedPointParameters fixedPointParameters = signPrimitive.GetFixedPointParameters();
            outputTerminal.ClearOverrideForClusterOperations(inputTerminal);
            // Desired output limits are passed as null and the fallback is MaximumWordLength, so
            // the output's own limit settings play no part here, unlike the other propagators.
            outputTerminal.DataType = UnaryTypePropagation.CorrectInputCalculateOutput(
                _callingVisitor,
                inputTerminal,
                new UnaryTypesStrategy(
                    UnaryTypePropagation.AttachFixedPointVerifier(
                        UnaryTypePropagation.UnaryNumericArrayClusterNoComplexFixedPointTypeVerifier,
                        FixedPointOutputFormula.SignFormula),
                    UnaryTypesStrategy.TypeCalculatorCustomizedForFixedPoint(
                        fixedPointParameters,
                        null,
                        FixedPointOutputLimits.MaximumWordLength,
                        outputTerminal.GetDesiredTypeOrUnset(),
                       FixedPointOutputFormula.SignFormula)));
        }

        /// <summary>
        /// Complex conjugate computes the output with NegateFormula, then forces both terminals to
        /// complex floating point.
        /// </summary>
        protected override void VisitComplexConjugatePrimitive(ComplexConjugatePrimitive complexConjugatePrimitive)
        {
            Terminal inputTerminal    = complexConjugatePrimitive.InputTerminal;
            Terminal outputTerminal   = complexConjugatePrimitive.OutputTerminal;
            IFixedPointParameters fixedPointParameters = complexConjugatePrimitive.GetFixedPointParameters();

            outputTerminal.ClearOverrideForClusterOperations(inputTerminal);
            // The output is first calculated from the corrected input, and only afterwards are the
            // terminals promoted, so the calculator sees the input's own numeric kind.
            outputTerminal.DataType = UnaryTypePropagation.CorrectInputCalculateOutput(
                _callingVisitor,
                inputTerminal,
                new UnaryTypesStrategy(UnaryTypePropagation.UnaryNumericArrayClusterTypeVerifier,
                    UnaryTypesStrategy.TypeCalculatorCustomizedForFixedPoint(
                        fixedPointParameters, 
                        outputTerminal.GetDesiredOutputLimits(),
                        fixedPointParameters.DefaultOutputLimitsForAdd,
                        outputTerminal.GetDesiredTypeOrUnset(),
                        FixedPointOutputFormula.NegateFormula)));
            
            // Float promotion comes before complex promotion, so an integer element is made
            // floating point first and then turned into the complex form of that float.
            outputTerminal.DataType = outputTerminal.DataType.RecursiveConvert(TypeConversion.FloatPromoter);
            outputTerminal.DataType = outputTerminal.DataType.RecursiveConvert(x => x.PromoteToComplex());
            
            // The input gets the same two promotions as the output, so the input terminal also
            // shows a complex floating type after this visit.
            inputTerminal.DataType = inputTerminal.DataType.RecursiveConvert(TypeConversion.FloatPromoter);
            inputTerminal.DataType = inputTerminal.DataType.RecursiveConvert(x => x.PromoteToComplex());
        }

        /// <summary>
        /// Round to nearest uses the add default limits with RoundFormula for fixed-point outputs.
        /// </summary>
        protected override void VisitRoundToNearestPrimitive(RoundToNearestPrimitive roundToNearestPrimitive)
        {
            Terminal inputTerminal = roundToNearestPrimitive.InputTerminal;
            Terminal outputTerminal = roundToNearestPrimitive.OutputTerminal;
            IFixedPointParameters fixedPointParameters = roundToNearestPrimitive.GetFixedPointParameters();
            outputTerminal.ClearOverrideForClusterOperations(inputTerminal);
            outputTerminal.DataType = UnaryTypePropagation.CorrectInputCalculateOutput(
                _callingVisitor,
                inputTerminal,
                new UnaryTypesStrategy(UnaryTypePropagation.UnaryNumericArrayClusterTypeVerifier,
                    UnaryTypesStrategy.TypeCalculatorCustomizedForFixedPoint(
                        fixedPointParameters, 
                        outputTerminal.GetDesiredOutputLimits(),
                        fixedPointParameters.DefaultOutputLimitsForAdd,
                        outputTerminal.GetDesiredTypeOrUnset(),
                        FixedPointOutputFormula.RoundFormula)));
        }

        /// <summary>
        /// Uses RoundFormula, the same fixed-point formula as round to nearest, with the add
        /// default limits.
        /// </summary>
        protected override void VisitRoundTowardPositiveInfinityPrimitive(RoundTowardPositiveInfinityPrimitive roundTowardPositiveInfinityPrimitive)
        {
            Terminal inputTerminal = roundTowardPositiveInfinityPrimitive.InputTerminal;
            Terminal outputTerminal = roundTowardPositiveInfinityPrimitive.OutputTerminal;
            IFixedPointParameters fixedPointParameters = roundTowardPositiveInfinityPrimitive.GetFixedPointParameters();
            outputTerminal.ClearOverrideForClusterOperations(inputTerminal);
            outputTerminal.DataType = UnaryTypePropagation.CorrectInputCalculateOutput(
                 _callingVisitor,
                 inputTerminal,
                 new UnaryTypesStrategy(UnaryTypePropagation.UnaryNumericArrayClusterTypeVerifier,
                     UnaryTypesStrategy.TypeCalculatorCustomizedForFixedPoint(
                        fixedPointParameters,
                        outputTerminal.GetDesiredOutputLimits(),
                        fixedPointParameters.DefaultOutputLimitsForAdd,
                        outputTerminal.GetDesiredTypeOrUnset(),
                        FixedPointOutputFormula.RoundFormula)));
        }

        /// <summary>
        /// The only rounding propagator here that uses RoundToNegativeInfinityFormula. Everything
        /// else matches the other rounding cases.
        /// </summary>
        protected override void VisitRoundTowardNegativeInfinityPrimitive(RoundTowardNegativeInfinityPrimitive roundTowardNegativeInfinityPrimitive)
        {
            Terminal inputTerminal = roundTowardNegativeInfinityPrimitive.InputTerminal;
            Terminal outputTerminal = roundTowardNegativeInfinityPrimitive.OutputTerminal;
            IFixedPointParameters fixedPointParameters = roundTowardNegativeInfinityPrimitive.GetFixedPointParameters();
            outputTerminal.ClearOverrideForClusterOperations(inputTerminal);
            outputTerminal.DataType = UnaryTypePropagation.CorrectInputCalculateOutput(
                 _callingVisitor,
                 inputTerminal,
                 new UnaryTypesStrategy(UnaryTypePropagation.UnaryNumericArrayClusterTypeVerifier,
                     UnaryTypesStrategy.TypeCalculatorCustomizedForFixedPoint(
                        fixedPointParameters,
                        outputTerminal.GetDesiredOutputLimits(),
                        fixedPointParameters.DefaultOutputLimitsForAdd,
                        outputTerminal.GetDesiredTypeOrUnset(),
                       FixedPointOutputFormula.RoundToNegativeInfinityFormula)));
        }

        /// <summary>
        /// Square root builds its verifier from the inside out. A scalar numeric check with the
        /// SquareRootFormula fixed-point check is lifted to arrays and clusters, then wrapped with
        /// checks that reject complex fixed-point inside arrays and at the top level.
        /// </summary>
        protected override void VisitSquareRootPrimitive(SquareRootPrimitive squareRootPrimitive)
        {
            Terminal inputTerminal = squareRootPrimitive.InputTerminal;
            Terminal outputTerminal = squareRootPrimitive.OutputTerminal;
            IFixedPointParameters fixedPointParameters = squareRootPrimitive.GetFixedPointParameters();
            outputTerminal.ClearOverrideForClusterOperations(inputTerminal);
            // The inexact-operator default limits are the fallback, since a square root result is
            // not held exactly in a fixed word length.
            ValriTor  correctedType   = UnaryTypePropagation.CorrectInputCalculateOutput(_callingVisitor, inputTerminal,
                             new UnaryTypesStrategy(
                                UnaryTypePropagation.AttachNoComplexFixedPointVerifier(
                                    UnaryTypePropagation.AttachNoComplexFixedPointInArrayVerifier(
                                        UnaryTypePropagation.GetArrayOrClusterAcceptorFor(UnaryTypePropagation.AttachFixedPointVerifier(UnaryTypePropagation.UnaryNumericScalarTypeVerifier, FixedPointOutputFormula.SquareRootFormula)))),
                                UnaryTypesStrategy.TypeCalculatorCustomizedForFixedPoint(
                                     fixedPointParameters,
                                     outputTerminal.GetDesiredOutputLimits(),
                                     fixedPointParameters.DefaultOutputLimitsForInexactOperators,
                                     outputTerminal.GetDesiredTypeOrUnset(),
                                     FixedPointOutputFormula.SquareRootFormula)));
            // The output becomes floating point, so an integer input gives a float output rather
            // than an integer one.
            outputTerminal.DataType = correctedType.RecursiveConvert(TypeConversion.FloatPromoter);
            // The input is then promoted toward the output type, so the wire feeding the primitive
            // matches the float the output carries. For example, an integer input ends with the
            // same float type as the output.
            inputTerminal.DataType = inputTerminal.DataType.RecursivePromote(outputTerminal.DataType);
        }

        /// <summary>
        /// Reciprocal uses the divide default limits and ReciprocalFormula, and rejects complex
        /// fixed-point through its verifier.
        /// </summary>
        protected override void VisitReciprocalPrimitive(ReciprocalPrimitive reciprocalPrimitive)
        {
            Terminal inputTerminal = reciprocalPrimitive.InputTerminal;
            Terminal outputTerminal = reciprocalPrimitive.OutputTerminal;
            IFixedPointParameters fixedPointParameters = reciprocalPrimitive.GetFixedPointParameters();
            outputTerminal.ClearOverrideForClusterOperations(inputTerminal);
            ValriTor correctedType = UnaryTypePropagation.CorrectInputCalculateOutput(
                _callingVisitor,
                inputTerminal,
                new UnaryTypesStrategy(UnaryTypePropagation.UnaryNumericArrayClusterNoComplexFixedPointTypeVerifier,
                    UnaryTypesStrategy.TypeCalculatorCustomizedForFixedPoint(
                        fixedPointParameters,
                        outputTerminal.GetDesiredOutputLimits(),
                        fixedPointParameters.DefaultOutputLimitsForDivide,
                        outputTerminal.GetDesiredTypeOrUnset(),
                        FixedPointOutputFormula.ReciprocalFormula)));
            // As with square root, the output is float-promoted and the input promoted to match,
            // so integer inputs come out as floats on both terminals.
            outputTerminal.DataType = correctedType.RecursiveConvert(TypeConversion.FloatPromoter);
            inputTerminal.DataType = inputTerminal.DataType.RecursivePromote(outputTerminal.DataType);
        }

        /// <summary>
        /// Mantissa and exponent gives all three terminals one type: input, mantissa and exponent
        /// all end equal to the promoted input type.
        /// </summary>
        protected override void VisitMantissaAndExponentPrimitive(MantissaAndExponentPrimitive mantissaAndExponentPrimitive)
        {
            Terminal input = mantissaAndExponentPrimitive.InputTerminal;
            // The input may be a real numeric scalar inside a complex structure. Complex numbers
            // themselves are not part of this strategy's name.
            ValriTor correctedType =
                UnaryTypePropagation.CorrectInputCalculateOutput(_callingVisitor, input, UnaryTypesStrategy.RealNumericScalarMaybeInComplexStructureStrategy);
            // Fixed-point inputs, or structures containing real fixed-point, go through the
            // fixed-point-to-float promoter. All other inputs use the plain float promoter, so
            // every branch ends in a floating type.
            correctedType =
                correctedType.IsOrContainsRealFixedPoint() ?
                    correctedType.RecursiveConvert(TypeConversion.FixedPointToFloatPromoter) :
                    correctedType.RecursiveConvert(TypeConversion.FloatPromoter);
            // The input is overwritten with the promoted type, so it no longer shows the
            // fixed-point or integer type the correction step returned.
            input.DataType = correctedType;
            mantissaAndExponentPrimitive.MantissaTerminal.DataType = correctedType;
            // The exponent gets the same floating type as the mantissa rather than an integer
            // type.
            mantissaAndExponentPrimitive.ExponentTerminal.DataType = correctedType;
        }

        /// <summary>
        /// Negate accepts only signed types through its verifier and uses the add default limits
        /// with NegateFormula.
        /// </summary>
        protected override void VisitNegatePrimitive(NegatePrimitive negatePrimitive)
        {
            Terminal inputTerminal = negatePrimitive.InputTerminal;
            Terminal outputTerminal = negatePrimitive.OutputTerminal;
            IFixedPointParameters fixedPointParameters = negatePrimitive.GetFixedPointParameters();
            outputTerminal.ClearOverrideForClusterOperations(inputTerminal);
            outputTerminal.DataType = UnaryTypePropagation.CorrectInputCalculateOutput(
                _callingVisitor,
                inputTerminal,
                new UnaryTypesStrategy(UnaryTypePropagation.UnarySignedArrayClusterTypeVerifier,
                    UnaryTypesStrategy.TypeCalculatorCustomizedForFixedPoint(
                        fixedPointParameters, 
                        outputTerminal.GetDesiredOutputLimits(),
                        fixedPointParameters.DefaultOutputLimitsForAdd,
                        outputTerminal.GetDesiredTypeOrUnset(),
                        FixedPointOutputFormula.NegateFormula)));
        }

        /// <summary>
        /// Absolute value attaches the AbsoluteValueFormula fixed-point check to its verifier and
        /// uses the inexact-operator default limits.
        /// </summary>
        protected override void VisitAbsoluteValuePrimitive(AbsoluteValuePrimitive absoluteValuePrimitive)
        {
            Terminal inputTerminal = absoluteValuePrimitive.InputTerminal;
            Terminal outputTerminal = absoluteValuePrimitive.OutputTerminal;
            IFixedPointParameters fixedPointParameters = absoluteValuePrimitive.GetFixedPointParameters();
            outputTerminal.ClearOverrideForClusterOperations(inputTerminal);
            // Two formulas are passed: AbsoluteValueFormula for real fixed-point and
            // HypotenuseFormula for complex fixed-point, whose magnitude comes from both parts.
            ValriTor correctedType = UnaryTypePropagation.CorrectInputCalculateOutput(
                _callingVisitor,
                inputTerminal,
                new UnaryTypesStrategy(UnaryTypePropagation.AttachFixedPointVerifier(UnaryTypePropagation.AbsoluteValueArrayClusterTypeVerifier, FixedPointOutputFormula.AbsoluteValueFormula),
                    UnaryTypesStrategy.TypeCalculatorCustomizedForFixedPoint(
                        fixedPointParameters, 
                        outputTerminal.GetDesiredOutputLimits(),
                        fixedPointParameters.DefaultOutputLimitsForInexactOperators,
                        outputTerminal.GetDesiredTypeOrUnset(),
                        FixedPointOutputFormula.AbsoluteValueFormula, FixedPointOutputFormula.HypotenuseFormula)));
            // Any complex element in the result is demoted to real, so a complex input yields a
            // real output of matching structure.
            outputTerminal.DataType = correctedType.RecursiveConvert(x => x.DemoteComplexToReal());
        }

        /// <summary>
        /// Not accepts error, Boolean or real numeric scalar types without fixed-point, possibly
        /// inside a structure. Input and output end with the same type.
        /// </summary>
        protected override void VisitNotPrimitive(NotPrimitive notPrimitive)
        {
            ValriTor matchedType = UnaryTypePropagation.CorrectInputCalculateOutput(_callingVisitor, notPrimitive.InputTerminal, UnaryTypesStrategy.ErrorOrBooleanOrRealNumericScalarNoFixedPointMaybeInComplexStructureStrategy);
            // FloatDemoterUnsigned is applied after correction, and both terminals take the
            // demoted type, so the input terminal is rewritten as well.
            matchedType = matchedType.RecursiveConvert(TypeConversion.FloatDemoterUnsigned);
            notPrimitive.InputTerminal.DataType = matchedType;
            notPrimitive.OutputTerminal.DataType = matchedType;
        }

        /// <summary>
        /// The input must be error or Boolean, possibly inside a structure. The output keeps that
        /// structure, and each type the lambda sees becomes Int16.
        /// </summary>
        protected override void VisitBooleanTo0Or1Primitive(BooleanTo0Or1Primitive booleanTo0Or1Primitive)
        {
            ValriTor matchedType = UnaryTypePropagation.CorrectInputCalculateOutput(_callingVisitor, booleanTo0Or1Primitive.InputTerminal, UnaryTypesStrategy.ErrorOrBooleanMaybeInComplexStructureStrategy);
            booleanTo0Or1Primitive.OutputTerminal.DataType = matchedType.RecursiveConvert(t => SolvaNia.Int16);
        }

        /// <summary>
        /// Each To* conversion below differs only in the target type passed to
        /// NumericConversionCheck.
        /// </summary>
        protected override void VisitToSigned8BitIntegerPrimitive(ToSigned8BitIntegerPrimitive toSigned8BitIntegerPrimitive)
        {
            NumericConversionCheck(toSigned8BitIntegerPrimitive.InputTerminal, toSigned8BitIntegerPrimitive.OutputTerminal, SolvaNia.Int8);
        }

        protected override void VisitToSigned16BitIntegerPrimitive(ToSigned16BitIntegerPrimitive toSigned16BitIntegerPrimitive)
        {
            NumericConversionCheck(toSigned16BitIntegerPrimitive.InputTerminal, toSigned16BitIntegerPrimitive.OutputTerminal, SolvaNia.Int16);
        }

        protected override void VisitToSigned32BitIntegerPrimitive(ToSigned32BitIntegerPrimitive toSigned32BitIntegerPrimitive)
        {
            NumericConversionCheck(toSigned32BitIntegerPrimitive.InputTerminal, toSigned32BitIntegerPrimitive.OutputTerminal, SolvaNia.Int32);
        }

        protected override void VisitToSigned64BitIntegerPrimitive(ToSigned64BitIntegerPrimitive toSigned64BitIntegerPrimitive)
        {
            NumericConversionCheck(toSigned64BitIntegerPrimitive.InputTerminal, toSigned64BitIntegerPrimitive.OutputTerminal, SolvaNia.Int64);
        }

        /// <summary>
        /// The unsigned conversions follow the same path as the signed ones, with an unsigned
        /// target type.
        /// </summary>
        protected override void VisitToUnsigned8BitIntegerPrimitive(ToUnsigned8BitIntegerPrimitive toUnsigned8BitIntegerPrimitive)
        {
            NumericConversionCheck(toUnsigned8BitIntegerPrimitive.InputTerminal, toUnsigned8BitIntegerPrimitive.OutputTerminal, SolvaNia.UInt8);
        }

        protected override void VisitToUnsigned16BitIntegerPrimitive(ToUnsigned16BitIntegerPrimitive toUnsigned16BitIntegerPrimitive)
        {
            NumericConversionCheck(toUnsigned16BitIntegerPrimitive.InputTerminal, toUnsigned16BitIntegerPrimitive.OutputTerminal, SolvaNia.UInt16);
        }

        protected override void VisitToUnsigned32BitIntegerPrimitive(ToUnsigned32BitIntegerPrimitive toUnsigned32BitIntegerPrimitive)
        {
            NumericConversionCheck(toUnsigned32BitIntegerPrimitive.InputTerminal, toUnsigned32BitIntegerPrimitive.OutputTerminal, SolvaNia.UInt32);
        }

        protected override void VisitToUnsigned64BitIntegerPrimitive(ToUnsigned64BitIntegerPrimitive toUnsigned64BitIntegerPrimitive)
        {
            NumericConversionCheck(toUnsigned64BitIntegerPrimitive.InputTerminal, toUnsigned64BitIntegerPrimitive.OutputTerminal, SolvaNia.UInt64);
        }

        /// <summary>
        /// The float conversions also follow that path, so the output takes the target float type
        /// whatever the input's numeric kind.
        /// </summary>
        protected override void VisitToSinglePrecisionFloatPrimitive(ToSinglePrecisionFloatPrimitive toSinglePrecisionFloatPrimitive)
        {
            NumericConversionCheck(toSinglePrecisionFloatPrimitive.InputTerminal, toSinglePrecisionFloatPrimitive.OutputTerminal, SolvaNia.Single);
        }

        protected override void VisitToDoublePrecisionFloatPrimitive(ToDoublePrecisionFloatPrimitive toDoublePrecisionFloatPrimitive)
        {
            NumericConversionCheck(toDoublePrecisionFloatPrimitive.InputTerminal, toDoublePrecisionFloatPrimitive.OutputTerminal, SolvaNia.Double);
        }


        /// <summary>
        /// Sine and cosine share one propagation, with a single output each.
        /// </summary>
        protected override void VisitSinePrimitive(SinePrimitive sinePrimitive)
        {
            SineCosineTypePropagation(sinePrimitive.InputTerminal, sinePrimitive.OutputTerminal);
        }

        protected override void VisitCosinePrimitive(CosinePrimitive cosinePrimitive)
        {
            SineCosineTypePropagation(cosinePrimitive.InputTerminal, cosinePrimitive.OutputTerminal);
        }

        /// <summary>
        /// The two-output form passes its cos terminal as the optional second output, which then
        /// copies the sin output's type.
        /// </summary>
        protected override void VisitSineAndCosinePrimitive(SineAndCosinePrimitive sineAndCosinePrimitive)
        {
            SineCosineTypePropagation(sineAndCosinePrimitive.InputTerminal, sineAndCosinePrimitive.SinTerminal, sineAndCosinePrimitive.CosTerminal);
        }

        /// <summary>
        /// output2Terminal is null for the single-output primitives, and every step touching it is
        /// skipped in that case.
        /// </summary>
        private void SineCosineTypePropagation(Terminal inputTerminal, Terminal output1Terminal, Terminal output2Terminal = null)
        {
            // The cast assumes the input terminal's parent is a Primitive.
            Primitive primitive = (Primitive)inputTerminal.ParentNode;
            IFixedPointParameters fixedPointParameters = primitive.GetFixedPointParameters();
            output1Terminal.ClearOverrideForClusterOperations(inputTerminal);
            // The second output's cluster override is cleared against the same input, because both
            // outputs take their type from it.
            if (output2Terminal != null)
            {
                output2Terminal.ClearOverrideForClusterOperations(inputTerminal);
            }
            // Runs before the input is corrected, so the correction below sees whatever types this
            // call leaves on the primitive's inputs.
            PreconvertInputs(primitive);

            // The verifier attaches the SineCosineFormula fixed-point check and rejects complex
            // fixed-point. Desired limits and desired type come only from the first output.
            ValriTor correctedType = UnaryTypePropagation.CorrectInputCalculateOutput(_callingVisitor, inputTerminal,
                new UnaryTypesStrategy(
                    UnaryTypePropagation.AttachFixedPointVerifier(UnaryTypePropagation.UnaryNumericArrayClusterNoComplexFixedPointTypeVerifier, FixedPointOutputFormula.SineCosineFormula),
                    UnaryTypesStrategy.TypeCalculatorCustomizedForFixedPoint(
                        fixedPointParameters,
                        output1Terminal.GetDesiredOutputLimits(),
                        fixedPointParameters.DefaultOutputLimitsForInexactOperators,
                        output1Terminal.GetDesiredTypeOrUnset(),
                        FixedPointOutputFormula.SineCosineFormula)));
            // Output is float-promoted, so an integer input gives a float sine or cosine.
            output1Terminal.DataType = correctedType.RecursiveConvert(TypeConversion.FloatPromoter);
            // The input is promoted toward the first output's type, the same pattern as square
            // root and reciprocal.
            inputTerminal.DataType = inputTerminal.DataType.RecursivePromote(output1Terminal.DataType);

            if (output2Terminal != null)
            {
                // The second output copies the first output's final type, so sin and cos always
                // match.
                output2Terminal.DataType = output1Terminal.DataType;

                // Errors are reported on the first output only. When there is one, its first
                // error-severity message is copied to the second output so both show the failure.
                if(output1Terminal.HasAnyErrors())
                {
                    output2Terminal.SetDfirMessage(output1Terminal.GetDfirMessages().First(m => m.Severity == MessageSeverity.Error));
                }
            }
        }

        /// <summary>
        /// Tangent and cotangent share TrigLogTypePropagation and differ only in the primitive they
        /// come from.
        /// </summary>
        protected override void VisitTangentPrimitive(TangentPrimitive tangentPrimitive)
        {
            TrigLogTypePropagation(tangentPrimitive.InputTerminal, tangentPrimitive.OutputTerminal);
        }

        protected override void VisitCotangentPrimitive(CotangentPrimitive cotangentPrimitive)
        {
            TrigLogTypePropagation(cotangentPrimitive.InputTerminal, cotangentPrimitive.OutputTerminal);
        }
        #endregion
    }
	#endregion
}
