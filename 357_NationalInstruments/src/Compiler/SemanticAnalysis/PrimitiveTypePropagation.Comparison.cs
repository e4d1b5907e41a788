/*
 * Propagates data types through arithmetic, comparison, character-class and string primitives
 * during semantic analysis, as overrides on the node visitor that this partial class completes.
 * Each Visit method passes the node's input terminals to UnaryTypePropagation or
 * BinaryTypePropagation. A strategy object decides which input types are accepted and how two of
 * them merge, and the method writes the result onto the output terminals. Predicate primitives
 * pass the verified input type through TypeConversion.RecursiveConvert with a converter that
 * returns SolvaNia.Boolean, so the output follows the input's structure with Boolean leaves. The
 * ordered comparisons, equality tests and MaxAndMin share BinaryComparisonTypeProp, while
 * InRangeAndCoerce resolves its value and two limits pairwise in a fixed order.
 */
using System;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    internal sealed partial class PrimitiveTypePropagation : NodeVisitor
    {
        #region Multiply Primitive

        /// <summary>
        /// The strategy has two parts. The verifier accepts numeric, array and cluster pairs, and
        /// AttachFixedPointVerifier also gives it the real and complex multiply formulas. The
        /// merger is built from the output terminal's fixed-point parameters, its desired limits,
        /// the default multiply limits and its desired type.
        /// </summary>
        protected override void VisitMultiplyPrimitive(MultiplyPrimitive multiplyPrimitive)
        {
            var inputX = multiplyPrimitive.XTerminal;
            var inputY = multiplyPrimitive.YTerminal;
            var output = multiplyPrimitive.OutputTerminal;

            // Sometimes we try to put the output type back in
            // This could cause infinite loop.
            // We should only allow overriding the output when either input changes.
            SemanticAnalysisTools.ClearOverrideForClusterOperations(output, inputX, inputY);

            // Every fixed-point setting is read from the output terminal before its DataType is
            // overwritten, so the output's current preferences feed into the computation of its
            // own new type.
            output.DataType =
                BinaryTypePropagation.CorrectInputsCalculateOutput(_callingVisitor, inputX, inputY,
                    new BinaryTypesStrategy(
                        BinaryTypePropagation.AttachFixedPointVerifier(
                            new BinaryTypeVerifier(BinaryTypePropagation.BinaryNumericArrayClusterTypeVerifier),
                            FixedPointOutputFormula.RealMultiplyFormula,
                            FixedPointOutputFormula.ComplexMultiplyFormula),
                        BinaryTypePropagation.BasicNumericTypeMergerCustomizedForFixedPoint(
                            output.GetFixedPointParameters(),
                            output.GetDesiredOutputLimits(),
                            output.GetFixedPointParameters().DefaultOutputLimitsForMultiply,
                            output.GetDesiredTypeOrUnset(),
                            FixedPointOutputFormula.RealMultiplyFormula,
                            FixedPointOutputFormula.ComplexMultiplyFormula)),
                    output);
        }

        #endregion

        #region Add And Subtract Primitive

        /// <summary>
        /// Works like the multiply visitor, with three differences: no fixed-point verifier is
        /// attached, the default limits are the ones for add, and forceOutputSigned picks the
        /// formula (true gives SubtractFormula, false gives AddFormula).
        /// </summary>
        private static void AddSubTypeProp(
            InternalTypePropagationVisitor callingVisitor,
            Terminal inputXTerminal,
            Terminal inputYTerminal,
            Terminal outputTerminal,
            bool forceOutputSigned)
        {
            // Sometimes we try to put the output type back in
            // This could cause infinite loop.
            // We should only allow overriding the output when either input changes.
            SemanticAnalysisTools.ClearOverrideForClusterOperations(outputTerminal, inputXTerminal, inputYTerminal);

            // The merged type returned by CorrectInputsCalculateOutput is stored directly as the
            // output type, so both inputs fully determine the output's shape and numeric
            // representation.
            outputTerminal.DataType =
                BinaryTypePropagation.CorrectInputsCalculateOutput(callingVisitor, inputXTerminal, inputYTerminal,
                    new BinaryTypesStrategy(
                        new BinaryTypeVerifier(BinaryTypePropagation.BinaryNumericArrayClusterTypeVerifier),
                        BinaryTypePropagation.BasicNumericTypeMergerCustomizedForFixedPoint(
                            outputTerminal.GetFixedPointParameters(),
                            outputTerminal.GetDesiredOutputLimits(),
                            outputTerminal.GetFixedPointParameters().DefaultOutputLimitsForAdd,
                            outputTerminal.GetDesiredTypeOrUnset(),
                            forceOutputSigned ? FixedPointOutputFormula.SubtractFormula : FixedPointOutputFormula.AddFormula)),
                    outputTerminal);
        }


        #endregion

        #region Is Equal To 0

        /// <summary>
        /// The input is checked with the numeric-scalar strategy, which the equality tests against
        /// zero use in place of the real-only strategy that the ordering tests use. The converter
        /// ignores its argument t and returns SolvaNia.Boolean for each type it is applied to.
        /// </summary>
        protected override void VisitIsEqualTo0Primitive(IsEqualTo0Primitive isEqualTo0Primitive)
        {
            // The verified input type is computed first and then converted, so the Boolean output
            // takes the structure of whatever type the input strategy settled on.
            ValriTor result = TypeConversion.RecursiveConvert(
                UnaryTypePropagation.CorrectInputCalculateOutput(_callingVisitor, isEqualTo0Primitive.InputTerminal,
                    UnaryTypesStrategy.NumericScalarMaybeInComplexStructureStrategy), new TypeConverter(t => { return SolvaNia.Boolean; }));
            isEqualTo0Primitive.OutputTerminal.DataType = result;
        }

        #endregion

        #region Is Not Equal To 0

        /// <summary>
        /// Identical to the equal-to-zero visitor in strategy and conversion; only the node type
        /// differs.
        /// </summary>
        protected override void VisitIsNotEqualTo0Primitive(IsNotEqualTo0Primitive isNotEqualTo0Primitive)
        {
            ValriTor result = TypeConversion.RecursiveConvert(
                UnaryTypePropagation.CorrectInputCalculateOutput(_callingVisitor, isNotEqualTo0Primitive.InputTerminal,
                    UnaryTypesStrategy.NumericScalarMaybeInComplexStructureStrategy), new TypeConverter(t => { return SolvaNia.Boolean; }));
            isNotEqualTo0Primitive.OutputTerminal.DataType = result;
        }

        #endregion

        #region Is Greater Than 0

        /// <summary>
        /// Uses the real-numeric strategy, so inputs that this strategy rejects are handled
        /// differently here than by the equal and not-equal tests against zero.
        /// </summary>
        protected override void VisitIsGreaterThan0Primitive(IsGreaterThan0Primitive isGreaterThan0Primitive)
        {
            ValriTor result = TypeConversion.RecursiveConvert(
                UnaryTypePropagation.CorrectInputCalculateOutput(_callingVisitor, isGreaterThan0Primitive.InputTerminal,
                    UnaryTypesStrategy.RealNumericScalarMaybeInComplexStructureStrategy), new TypeConverter(t => { return SolvaNia.Boolean; }));
            isGreaterThan0Primitive.OutputTerminal.DataType = result;
        }

        #endregion

        #region Is greater than or equal to 0 Primitives

        /// <summary>
        /// Same flow as the greater-than-zero visitor: real-numeric strategy, then each type mapped
        /// to SolvaNia.Boolean.
        /// </summary>
        protected override void VisitIsGreaterOrEqualTo0Primitive(IsGreaterOrEqualTo0Primitive isGreaterOrEqualTo0Primitive)
        {
            ValriTor result = TypeConversion.RecursiveConvert(
                UnaryTypePropagation.CorrectInputCalculateOutput(_callingVisitor, isGreaterOrEqualTo0Primitive.InputTerminal,
                    UnaryTypesStrategy.RealNumericScalarMaybeInComplexStructureStrategy), new TypeConverter(t => { return SolvaNia.Boolean; }));
            isGreaterOrEqualTo0Primitive.OutputTerminal.DataType = result;
        }

        #endregion

        #region Is Less Than 0 Primitives

        /// <summary>
        /// Same flow as the other ordered tests against zero, with the real-numeric strategy.
        /// </summary>
        protected override void VisitIsLessThan0Primitive(IsLessThan0Primitive isLessThan0Primitive)
        {
            ValriTor result = TypeConversion.RecursiveConvert(
                UnaryTypePropagation.CorrectInputCalculateOutput(_callingVisitor, isLessThan0Primitive.InputTerminal,
                    UnaryTypesStrategy.RealNumericScalarMaybeInComplexStructureStrategy), new TypeConverter(t => { return SolvaNia.Boolean; }));
            isLessThan0Primitive.OutputTerminal.DataType = result;
        }

        #endregion

        #region Is Less Than Or Equal To 0 Primitives

        /// <summary>
        /// Same flow as the other ordered tests against zero, with the real-numeric strategy.
        /// </summary>
        protected override void VisitIsLessOrEqualTo0Primitive(IsLessOrEqualTo0Primitive isLessOrEqualTo0Primitive)
        {
            ValriTor result = TypeConversion.RecursiveConvert(
                UnaryTypePropagation.CorrectInputCalculateOutput(_callingVisitor, isLessOrEqualTo0Primitive.InputTerminal,
                    UnaryTypesStrategy.RealNumericScalarMaybeInComplexStructureStrategy), new TypeConverter(t => { return SolvaNia.Boolean; }));
            isLessOrEqualTo0Primitive.OutputTerminal.DataType = result;
        }

        #endregion

        #region Is Equal Primitive

        /// <summary>
        /// Passes compareEquality as true, so BinaryComparisonTypeProp picks the equality
        /// verifiers, which are looser than the ordered ones.
        /// </summary>
        protected override void VisitIsEqualPrimitive(IsEqualPrimitive isEqualPrimitive)
        {
            // An explicit cast throws InvalidCastException if the node does not implement
            // IHasCompareAggregatesProperty. The ordered comparison visitors read
            // CompareAggregates straight from their node.
            var comparable = (IHasCompareAggregatesProperty)isEqualPrimitive;

            BinaryComparisonTypeProp(_callingVisitor, isEqualPrimitive, comparable.CompareAggregates, true);
        }

        #endregion

        #region Is Not Equal Primitive

        /// <summary>
        /// Same as the equality visitor: the aggregate flag comes through the interface cast and
        /// compareEquality is true.
        /// </summary>
        protected override void VisitIsNotEqualPrimitive(IsNotEqualPrimitive isNotEqualPrimitive)
        {
            var comparable = (IHasCompareAggregatesProperty)isNotEqualPrimitive;

            BinaryComparisonTypeProp(_callingVisitor, isNotEqualPrimitive, comparable.CompareAggregates, true);
        }

        #endregion

        #region Is Greater Primitive 

        /// <summary>
        /// compareEquality is false, so the verifier must also accept the types as comparable, not
        /// just as matching in structure.
        /// </summary>
        protected override void VisitIsGreaterPrimitive(IsGreaterPrimitive isGreaterPrimitive)
        {
            BinaryComparisonTypeProp(_callingVisitor, isGreaterPrimitive, isGreaterPrimitive.CompareAggregates, false);
        }

        #endregion

        #region Is Less Primitive

        /// <summary>
        /// Same path as the greater-than visitor; only the node type differs.
        /// </summary>
        protected override void VisitIsLessPrimitive(IsLessPrimitive isLessPrimitive)
        {
            BinaryComparisonTypeProp(_callingVisitor, isLessPrimitive, isLessPrimitive.CompareAggregates, false);
        }

        #endregion

        #region Is Greater Or Equal Primitive

        /// <summary>
        /// Same path as the greater-than visitor, with compareEquality false.
        /// </summary>
        protected override void VisitIsGreaterOrEqualPrimitive(IsGreaterOrEqualPrimitive isGreaterOrEqualPrimitive)
        {
            BinaryComparisonTypeProp(_callingVisitor, isGreaterOrEqualPrimitive, isGreaterOrEqualPrimitive.CompareAggregates, false);
        }

        #endregion

        #region Is Less Or Equal Primitive

        /// <summary>
        /// Same path as the greater-than visitor, with compareEquality false.
        /// </summary>
        protected override void VisitIsLessOrEqualPrimitive(IsLessOrEqualPrimitive isLessOrEqualPrimitive)
        {
            BinaryComparisonTypeProp(_callingVisitor, isLessOrEqualPrimitive, isLessOrEqualPrimitive.CompareAggregates, false);
        }

        #endregion

        #region MaxAndMin Primitive

        /// <summary>
        /// Uses the value returned by BinaryComparisonTypeProp, which is the merged input type and
        /// not the Boolean result, so the max and min outputs carry the same type as the inputs.
        /// </summary>
        protected override void VisitMaxAndMinPrimitive(MaxAndMinPrimitive maxAndMinPrimitive)
        {
            // BinaryComparisonTypeProp has already written a Boolean-based type to
            // OutputTerminals[0]. The two assignments below run afterward, so if either terminal
            // is that first output, the merged input type replaces the Boolean type.
            var resultType = BinaryComparisonTypeProp(_callingVisitor, maxAndMinPrimitive, maxAndMinPrimitive.CompareAggregates, false);
            maxAndMinPrimitive.MaxValueTerminal.DataType = resultType;
            maxAndMinPrimitive.MinValueTerminal.DataType = resultType;
        }

        #endregion

        #region Select Primitive

        /// <summary>
        /// Derives the output type from the true and false data inputs only. The select terminal is
        /// always set to SolvaNia.Boolean whatever is wired to it.
        /// </summary>
        protected override void VisitSelectPrimitive(SelectPrimitive selectPrimitive)
        {
            var true_terminal = selectPrimitive.TrueValueTerminal;
            var false_terminal = selectPrimitive.FalseValueTerminal;
            var outputTerminal = selectPrimitive.OutputTerminal;

            // Whether each data input is wired with a sourced wire decides which terminal type, if
            // any, is copied before merging.
            var trueWired = SemanticAnalysisTools.IsWiredWithSourcedWire(true_terminal);
            var falseWired = SemanticAnalysisTools.IsWiredWithSourcedWire(false_terminal);

            // When exactly one data input is wired, the unwired one copies its type, so both enter
            // the merge with the same type. When both or neither are wired, nothing is copied and
            // the merge sees each terminal's own type.
            if ((falseWired) &&
                (!trueWired))
            {
                true_terminal.DataType = false_terminal.DataType;
            }
            else if ((trueWired) &&
                (!falseWired))
            {
                false_terminal.DataType = true_terminal.DataType;
            }

            // only use A and B to calculate Output type
            var verifiedOutputType = BinaryTypePropagation.CorrectInputsCalculateOutput(_callingVisitor, true_terminal, false_terminal,
                new BinaryTypesStrategy(
                    new BinaryTypeVerifier(BinaryTypePropagation.BinaryAllSameStructureTypeVerifier),
                    ArraySizeWideningStrategy.PromoteToVariableSizeWhenSizesMismatch), outputTerminal);

            // The select terminal is typed only after the data inputs have been merged, and it
            // never affects the output type.
            selectPrimitive.SelectTerminal.DataType = SolvaNia.Boolean;
            selectPrimitive.OutputTerminal.DataType = verifiedOutputType;
        }

        #endregion

        #region Is Not A Number Or Path Or Refnum Primitive

        /// <summary>
        /// Unlike the other unary predicates, this one writes the verified type back onto the input
        /// terminal as well as setting the Boolean-shaped output.
        /// </summary>
        protected override void VisitIsNotANumberOrPathOrRefnumPrimitive(IsNotANumberOrPathOrRefnumPrimitive isNotANumberOrPathOrRefnumPrimitive)
        {
            var x = isNotANumberOrPathOrRefnumPrimitive.InputTerminal;
            var o = isNotANumberOrPathOrRefnumPrimitive.OutputTerminal;
            var verifiedInputType = UnaryTypePropagation.CorrectInputCalculateOutput(_callingVisitor, x,
                    UnaryTypesStrategy.IsNotANumberOrPathOrRefnumStrategy);
            // The conversion uses the local verifiedInputType, so the output is computed from the
            // same value that is then stored on the input terminal.
            var verifiedOutputType = TypeConversion.RecursiveConvert(verifiedInputType, new TypeConverter(t => { return SolvaNia.Boolean; }));

            x.DataType = verifiedInputType;
            o.DataType = verifiedOutputType;
        }

        #endregion

        #region Is Whitespace Primitive

        /// <summary>
        /// The character-class visitors below share the string-or-real-numeric strategy and map
        /// each type to SolvaNia.Boolean. A string, a number or a nested structure of them yields a
        /// matching structure of Booleans.
        /// </summary>
        protected override void VisitIsWhiteSpacePrimitive(IsWhiteSpacePrimitive isWhiteSpacePrimitive)
        {
            ValriTor result = TypeConversion.RecursiveConvert(
                UnaryTypePropagation.CorrectInputCalculateOutput(_callingVisitor, isWhiteSpacePrimitive.InputTerminal,
                    UnaryTypesStrategy.StringOrRealNumericMaybeInComplexStructureStrategy), new TypeConverter(t => { return SolvaNia.Boolean; }));
            isWhiteSpacePrimitive.OutputTerminal.DataType = result;
        }

        #endregion

        #region Is Decimal Digit Primitive

        /// <summary>
        /// Same strategy and Boolean mapping as the whitespace visitor.
        /// </summary>
        protected override void VisitIsDecimalDigitPrimitive(IsDecimalDigitPrimitive isDecimalDigitPrimitive)
        {
            ValriTor result = TypeConversion.RecursiveConvert(
                UnaryTypePropagation.CorrectInputCalculateOutput(_callingVisitor, isDecimalDigitPrimitive.InputTerminal,
                    UnaryTypesStrategy.StringOrRealNumericMaybeInComplexStructureStrategy), new TypeConverter(t => { return SolvaNia.Boolean; }));
            isDecimalDigitPrimitive.OutputTerminal.DataType = result;
        }

        #endregion

        #region Is Hexadecimal Digit Primitive

        /// <summary>
        /// Same strategy and Boolean mapping as the whitespace visitor.
        /// </summary>
        protected override void VisitIsHexadecimalDigitPrimitive(IsHexadecimalDigitPrimitive isHexadecimalDigitPrimitive)
        {
            ValriTor result = TypeConversion.RecursiveConvert(
                UnaryTypePropagation.CorrectInputCalculateOutput(_callingVisitor, isHexadecimalDigitPrimitive.InputTerminal,
                    UnaryTypesStrategy.StringOrRealNumericMaybeInComplexStructureStrategy), new TypeConverter(t => { return SolvaNia.Boolean; }));
            isHexadecimalDigitPrimitive.OutputTerminal.DataType = result;
        }

        #endregion

        #region Is Octal Digit Primitive

        /// <summary>
        /// Same strategy and Boolean mapping as the whitespace visitor.
        /// </summary>
        protected override void VisitIsOctalDigitPrimitive(IsOctalDigitPrimitive isOctalDigitPrimitive)
        {
            ValriTor result = TypeConversion.RecursiveConvert(
                UnaryTypePropagation.CorrectInputCalculateOutput(_callingVisitor, isOctalDigitPrimitive.InputTerminal,
                    UnaryTypesStrategy.StringOrRealNumericMaybeInComplexStructureStrategy), new TypeConverter(t => { return SolvaNia.Boolean; }));
            isOctalDigitPrimitive.OutputTerminal.DataType = result;
        }

        #endregion

        #region Is Printable Primitive

        /// <summary>
        /// Same strategy and Boolean mapping as the whitespace visitor.
        /// </summary>
        protected override void VisitIsPrintablePrimitive(IsPrintablePrimitive isPrintablePrimitive)
        {
            ValriTor result = TypeConversion.RecursiveConvert(
                UnaryTypePropagation.CorrectInputCalculateOutput(_callingVisitor, isPrintablePrimitive.InputTerminal,
                    UnaryTypesStrategy.StringOrRealNumericMaybeInComplexStructureStrategy), new TypeConverter(t => { return SolvaNia.Boolean; }));
            isPrintablePrimitive.OutputTerminal.DataType = result;
        }

        #endregion

        #region InRange And Coerce Primitive

        /// <summary>
        /// Resolves a common type for the value input X and its upper and lower limits. It first
        /// tests whether either limit is compatible with X, tests the limits against each other
        /// only when neither is, then runs the pairwise merges in an order set by those results.
        /// The final type goes to ValueOutTerminal and the Boolean in-range output is shaped from
        /// it.
        /// </summary>
        protected override void VisitInRangeAndCoercePrimitive(InRangeAndCoercePrimitive inRangeAndCoercePrimitive)
        {
            ValriTor inputType;

            BinaryTypeVerifier verifier;

            // With CompareAggregates set, the verifier requires the same structure and comparable
            // types. Without it, the array-and-cluster comparable verifier is used, which allows
            // element-wise comparison of differently shaped inputs.
            if (inRangeAndCoercePrimitive.CompareAggregates)
            {
                verifier = new BinaryTypeVerifier(BinaryTypePropagation.BinaryAllSameStructureAndComparableTypeVerifier);
            }
            else
            {
                verifier = new BinaryTypeVerifier(BinaryTypePropagation.BinaryComparableArrayClusterTypeVerifier);
            }

            // The same strategy instance drives every compatibility test and merge below, so all
            // pairs are judged by the same rules.
            BinaryTypesStrategy strategy = new BinaryTypesStrategy(verifier);

            // This test reads the current terminal types without first merging anything. Example:
            // X as I32 and upper as a string would fail the first check, and the result then
            // depends only on X against lower.
            bool isAnyInRangeAndCoerceLimitCompatibleWithX = IsAnyInRangeAndCoerceLimitCompatibleWithX(_callingVisitor,
                                                                                              inRangeAndCoercePrimitive,
                                                                                              strategy);

            // Design Decision: only handle the limits comparison only when the X is not compatible with either N/M fr now
            //       Primitive doc for VarArgPrimitives make clear that coercion can go either way when all terminals are not comparable
            // Design Decision: handle the limits comparison only when both limits are wired and are not equal in type
            bool isInRangeAndCoerceLimitCompatibleWithEachOther = false;

            // When either limit is unconnected this flag stays false. If X is connected, the first
            // branch below is then always taken.
            if (!isAnyInRangeAndCoerceLimitCompatibleWithX &&
                inRangeAndCoercePrimitive.UpperLimitTerminal.IsConnected &&
                inRangeAndCoercePrimitive.LowerLimitTerminal.IsConnected)
            {
                isInRangeAndCoerceLimitCompatibleWithEachOther = AreInRangeAndCoerceLowerAndUpperLimitsCompatible(_callingVisitor, inRangeAndCoercePrimitive, strategy);
            }

            // Design Decision: once we have found that we are going to do the M-N comparison, we no longer attempt to do the X-M/X-N comparison
            // even if the M-N comparison somehow results in common type Y != M nor Y != N, we don't respect this Y
            if (inRangeAndCoercePrimitive.ValueInTerminal.IsConnected &&
                (isAnyInRangeAndCoerceLimitCompatibleWithX || !isInRangeAndCoerceLimitCompatibleWithEachOther))
            {
                // Example of the branch test: X connected and compatible with a limit enters here.
                // X connected, incompatible with both limits, and limits compatible with each
                // other goes to the else branch. This inner step first reconciles two differing
                // limit types; its returned type is not kept, only its effect on the terminals.
                if (inRangeAndCoercePrimitive.UpperLimitTerminal.IsConnected &&
                    (!inRangeAndCoercePrimitive.LowerLimitTerminal.DataType.Equals(inRangeAndCoercePrimitive.UpperLimitTerminal.DataType)))
                {
                    BinaryTypePropagation.CorrectInputsCalculateOutput(_callingVisitor,
                                                  inRangeAndCoercePrimitive.UpperLimitTerminal,
                                                  inRangeAndCoercePrimitive.LowerLimitTerminal,
                                                  strategy,
                                                  inRangeAndCoercePrimitive.ValueOutTerminal);
                }

                // The type from X against the lower limit is kept only to compare with the type
                // from X against the upper limit.
                ValriTor inputN_OutputType =
                    BinaryTypePropagation.CorrectInputsCalculateOutput(
                        _callingVisitor,
                        inRangeAndCoercePrimitive.ValueInTerminal,
                        inRangeAndCoercePrimitive.LowerLimitTerminal,
                        strategy,
                        inRangeAndCoercePrimitive.ValueOutTerminal);

                // X against the upper limit gives the provisional result; when the upper limit is
                // unconnected this is the final value type.
                inputType = BinaryTypePropagation.CorrectInputsCalculateOutput(
                    _callingVisitor,
                    inRangeAndCoercePrimitive.ValueInTerminal,
                    inRangeAndCoercePrimitive.UpperLimitTerminal,
                    strategy,
                    inRangeAndCoercePrimitive.ValueOutTerminal);

                // for InRangeAndCoerce primitive, coercion has a prioty of M-N over X-N,X-M
                // so when X-N, X-M comparison causes coercion, we redo the the M-N comparison and
                // overrides that
                if (inRangeAndCoercePrimitive.UpperLimitTerminal.IsConnected &&
                    !inputN_OutputType.Equals(inputType))
                {
                    // Example: X is I32, lower is I64 and upper is DBL. If the two pairings give
                    // different types, the result of merging upper against lower replaces the
                    // X-based result.
                    inputType = BinaryTypePropagation.CorrectInputsCalculateOutput(_callingVisitor,
                        inRangeAndCoercePrimitive.UpperLimitTerminal,
                        inRangeAndCoercePrimitive.LowerLimitTerminal,
                        strategy,
                        inRangeAndCoercePrimitive.ValueOutTerminal);

                }
            }
            else
            {
                // Reached when X is unconnected, or when neither limit suits X but the limits suit
                // each other. The connected limit is placed first in each pair, and the limit pair
                // alone sets inputType.
                if (inRangeAndCoercePrimitive.UpperLimitTerminal.IsConnected)
                {
                    inputType = BinaryTypePropagation.CorrectInputsCalculateOutput(
                        _callingVisitor,
                        inRangeAndCoercePrimitive.UpperLimitTerminal,
                        inRangeAndCoercePrimitive.LowerLimitTerminal,
                        strategy,
                        inRangeAndCoercePrimitive.ValueOutTerminal);

                    // Merges the upper limit with X; the returned type is discarded, so only what
                    // the call does to the terminals carries forward.
                    BinaryTypePropagation.CorrectInputsCalculateOutput(
                        _callingVisitor,
                        inRangeAndCoercePrimitive.UpperLimitTerminal,
                        inRangeAndCoercePrimitive.ValueInTerminal,
                        strategy,
                        inRangeAndCoercePrimitive.ValueOutTerminal);
                }
                else
                {
                    // The upper limit is unconnected here, so the lower limit leads both merges.
                    inputType = BinaryTypePropagation.CorrectInputsCalculateOutput(
                        _callingVisitor,
                        inRangeAndCoercePrimitive.LowerLimitTerminal,
                        inRangeAndCoercePrimitive.UpperLimitTerminal,
                        strategy,
                        inRangeAndCoercePrimitive.ValueOutTerminal);

                    BinaryTypePropagation.CorrectInputsCalculateOutput(
                        _callingVisitor,
                        inRangeAndCoercePrimitive.LowerLimitTerminal,
                        inRangeAndCoercePrimitive.ValueInTerminal,
                        strategy,
                        inRangeAndCoercePrimitive.ValueOutTerminal);
                }
            }

            // Written only after every pairwise merge has finished, so the value output reflects
            // the last computed common type.
            inRangeAndCoercePrimitive.ValueOutTerminal.DataType = inputType;

            ValriTor booleanType = SolvaNia.Boolean;

            // In case of Compare Aggregates, bounds always have same rank commonType, 
            // This could differ from value Input Terminal...
            if (inRangeAndCoercePrimitive.CompareAggregates)
            {
                // Example: X as a 2D array and upper as a scalar DBL makes the upper limit a 2D
                // array of DBL, and a 1D array limit is rebuilt with rank 2 from its element type.
                // The in-range result is one Boolean, because the whole aggregate is compared at
                // once.
                inRangeAndCoercePrimitive.UpperLimitTerminal.DataType = ConvertToSameRank(inRangeAndCoercePrimitive.UpperLimitTerminal.DataType, inRangeAndCoercePrimitive.ValueInTerminal.DataType);
                inRangeAndCoercePrimitive.LowerLimitTerminal.DataType = ConvertToSameRank(inRangeAndCoercePrimitive.LowerLimitTerminal.DataType, inRangeAndCoercePrimitive.ValueInTerminal.DataType);
                inRangeAndCoercePrimitive.IsInRangeTerminal.DataType = booleanType;
            }
            else
            {
                // Element-wise mode: the in-range output copies the structure of inputType with
                // Boolean leaves, so an array of numbers yields an array of Booleans.
                inRangeAndCoercePrimitive.IsInRangeTerminal.DataType = TypeConversion.RecursiveConvert(inputType, new TypeConverter(t => { return booleanType; }));
            }

            // Every input terminal is checked against the final inputType, so the coercion
            // messages match the type that was chosen.
            inRangeAndCoercePrimitive.InputTerminals.ForEach(terminal =>
                {
                    BinaryTypePropagation.FixTypeCoercionWarningInTerminalMessages(terminal, inputType);
                });
        }

        /// <summary>
        /// Returns typeToConvert reshaped to the array rank of typeForRank, keeping its element
        /// type. Examples: a 1D array of I32 with rank 3 becomes a 3D array of I32; a scalar DBL
        /// with rank 2 becomes a 2D array of DBL; an array with a scalar typeForRank becomes its
        /// element type. An array that already has the right rank, or a scalar against a scalar, is
        /// returned unchanged.
        /// </summary>
        internal static ValriTor ConvertToSameRank(ValriTor typeToConvert, ValriTor typeForRank)
        {
            if (typeForRank.IsArray())
            {
                int rank = typeForRank.GetRank();

                if (typeToConvert.IsArray())
                {
                    if (typeToConvert.GetRank() != rank)
                    {
                        return PFTypes.GetElementTypeUsingEphemeral(typeToConvert).MakeArrayUsingEphemeral(rank);
                    }
                }
                else
                {
                    return typeToConvert.MakeArrayUsingEphemeral(rank);
                }
            }
            else if (typeToConvert.IsArray())
            {
                return PFTypes.GetElementTypeUsingEphemeral(typeToConvert);
            }

            return typeToConvert;
        }

        /// <summary>
        /// Short-circuits: X is tested against the lower limit only when the test against the upper
        /// limit fails. The result is true if at least one limit is compatible.
        /// </summary>
        private static bool IsAnyInRangeAndCoerceLimitCompatibleWithX(
            InternalTypePropagationVisitor callingVisitor,
            InRangeAndCoercePrimitive inRangeAndCoercePrimitive,
            BinaryTypesStrategy typeStrategy)
        {
            bool isAnyInRangeAndCoerceLimitCompatibleWithX = AreTerminalsDataTypesCompatible(callingVisitor.Target,
                                                                        inRangeAndCoercePrimitive.ValueInTerminal,
                                                                        inRangeAndCoercePrimitive.UpperLimitTerminal,
                                                                        inRangeAndCoercePrimitive.ValueOutTerminal,
                                                                        typeStrategy);
            if (!isAnyInRangeAndCoerceLimitCompatibleWithX)
            {
                isAnyInRangeAndCoerceLimitCompatibleWithX = AreTerminalsDataTypesCompatible(callingVisitor.Target,
                                                                                     inRangeAndCoercePrimitive.ValueInTerminal,
                                                                                     inRangeAndCoercePrimitive.LowerLimitTerminal,
                                                                                     inRangeAndCoercePrimitive.ValueOutTerminal,
                                                                                     typeStrategy);
            }
            return isAnyInRangeAndCoerceLimitCompatibleWithX;
        }

        /// <summary>
        /// A single test of the upper limit against the lower limit, with the value output as the
        /// output terminal for the check.
        /// </summary>
        private static bool AreInRangeAndCoerceLowerAndUpperLimitsCompatible(
            InternalTypePropagationVisitor callingVisitor,
            InRangeAndCoercePrimitive inRangeAndCoercePrimitive,
            BinaryTypesStrategy typeStrategy)
        {
            bool areLowerAndUpperLimitsTypesCompatible = AreTerminalsDataTypesCompatible(callingVisitor.Target,
                                                                        inRangeAndCoercePrimitive.UpperLimitTerminal,
                                                                        inRangeAndCoercePrimitive.LowerLimitTerminal,
                                                                        inRangeAndCoercePrimitive.ValueOutTerminal,
                                                                        typeStrategy);
            return areLowerAndUpperLimitsTypesCompatible;
        }

        /// <summary>
        /// The widening runs on local copies of the two terminal types passed by ref, and those
        /// widened locals are dropped. Only the validity flag, which starts as Valid, is returned.
        /// IsValidOrCoerced accepts a pair that needs coercion as well as a pair that matches
        /// exactly.
        /// </summary>
        private static bool AreTerminalsDataTypesCompatible(
            ISemanticAnalysisTargetInfo target,
            Terminal inputTerminal1, Terminal inputTerminal2, Terminal outputTerminal, BinaryTypesStrategy typeStrategy)
        {
            ValriTor inputType1 = inputTerminal1.DataType;
            ValriTor inputType2 = inputTerminal2.DataType;
            var isCompatible = BinaryTypeValidityFlags.Valid;
            BinaryTypePropagation.BinaryRecursiveWidenType(target, ref inputType1, ref inputType2, inputTerminal1, inputTerminal2, outputTerminal, typeStrategy, ref isCompatible);

            return isCompatible.IsValidOrCoerced();
        }

        #endregion

        #region Is Empty String Or Path

        /// <summary>
        /// Checks the input with the string, path and variant strategy and writes a Boolean-shaped
        /// output. The input terminal is not reassigned here.
        /// </summary>
        protected override void VisitIsEmptyStringOrPathPrimitive(IsEmptyStringOrPathPrimitive isEmptyStringOrPathPrimitive)
        {
            var x = isEmptyStringOrPathPrimitive.InputTerminal;
            var o = isEmptyStringOrPathPrimitive.OutputTerminal;

            // Despite its name, verifiedInputType already holds the Boolean-mapped type produced
            // by RecursiveConvert, and it is written only to the output.
            var verifiedInputType = TypeConversion.RecursiveConvert(
                UnaryTypePropagation.CorrectInputCalculateOutput(_callingVisitor, x,
                    UnaryTypesStrategy.StringPathVariantMaybeInComplexStructureStrategy), new TypeConverter(t => { return SolvaNia.Boolean; }));

            o.DataType = verifiedInputType;
        }

        #endregion

        #region Binary Comparison

        /// <summary>
        /// Picks one of four verifiers from two flags. Aggregate equality needs the same structure;
        /// aggregate ordering needs the same structure and comparable types. Element-wise equality
        /// only rejects void; element-wise ordering uses the comparable array-and-cluster verifier.
        /// Returns the merged input type, and sets the output to SolvaNia.Boolean or a
        /// Boolean-shaped copy of that type.
        /// </summary>
        private static ValriTor BinaryComparisonTypeProp(InternalTypePropagationVisitor callingVisitor, Primitive primitive, bool compareAsAggregate, bool compareEquality)
        {
            // Indexes InputTerminals[0], InputTerminals[1] and OutputTerminals[0] directly, so the
            // primitive must have at least two inputs and one output.
            Terminal outputTerminal = primitive.OutputTerminals[0];
            Terminal inputTerminal0 = primitive.InputTerminals[0];
            Terminal inputTerminal1 = primitive.InputTerminals[1];

            BinaryTypeVerifier verifier;

            if (compareAsAggregate)
            {
                if (compareEquality)
                {
                    verifier = new BinaryTypeVerifier(BinaryTypePropagation.BinaryAllSameStructureTypeVerifier);
                }
                else
                {
                    verifier = new BinaryTypeVerifier(BinaryTypePropagation.BinaryAllSameStructureAndComparableTypeVerifier);
                }
            }
            else
            {
                if (compareEquality)
                {
                    verifier = new BinaryTypeVerifier(BinaryTypePropagation.BinaryNonVoidTypeVerifier);
                }
                else
                {
                    verifier = new BinaryTypeVerifier(BinaryTypePropagation.BinaryComparableArrayClusterTypeVerifier);
                }
            }

            // The second input is passed first. The merger gets null desired limits and
            // ValriTor.Unset as the desired type, so only the primitive's fixed-point parameters,
            // the default add limits and the comparison-widening formula shape the merged type.
            var verifiedInputType = BinaryTypePropagation.CorrectInputsCalculateOutput(callingVisitor, inputTerminal1, inputTerminal0,
                new BinaryTypesStrategy(verifier,
                    BinaryTypePropagation.BasicNumericTypeMergerCustomizedForFixedPoint(
                        primitive.GetFixedPointParameters(),
                        null,
                        primitive.GetFixedPointParameters().DefaultOutputLimitsForAdd,
                        ValriTor.Unset,
                        FixedPointOutputFormula.WidenForComparisonFormula)),
                    outputTerminal);

            ValriTor suggestedOutputType = SolvaNia.Boolean;

            // Commpare aggregates is a very strect check that only works on all the same type.  Keep this strictness.
            ValriTor resultType = suggestedOutputType;
            // Example: two 1D arrays of I32 compared element-wise give a 1D array of Booleans,
            // while with compare aggregates the same inputs give a single Boolean.
            if (!compareAsAggregate)
            {
                resultType = TypeConversion.RecursiveConvert(verifiedInputType, new TypeConverter(t => { return (suggestedOutputType); }));
            }

            outputTerminal.DataType = resultType;

            // Return the label for union reordering
            return verifiedInputType;
        }

        #endregion

        #region NumberToDecimalString Primitive

        /// <summary>
        /// The string output type comes wholly from SimpleNumberToStringHelper, given the
        /// numeric-scalar strategy, the constant 0 and FloatDemoter64.
        /// </summary>
        protected override void VisitNumberToDecimalStringPrimitive(NumberToDecimalStringPrimitive numberToDecimalStringPrimitive)
        {
            numberToDecimalStringPrimitive.StringOutTerminal.DataType = SimpleNumberToStringHelper(
                _callingVisitor,
                    numberToDecimalStringPrimitive,
                    0,
                    TypeConversion.FloatDemoter64,
                    UnaryTypesStrategy.NumericScalarMaybeInComplexStructureStrategy);
        }
        #endregion

        #region NumberToHexadecimalString Primitive

        /// <summary>
        /// Same arguments as the decimal variant, including FloatDemoter64.
        /// </summary>
        protected override void VisitNumberToHexadecimalStringPrimitive(NumberToHexadecimalStringPrimitive numberToHexadecimalStringPrimitive)
        {
            numberToHexadecimalStringPrimitive.StringOutTerminal.DataType = SimpleNumberToStringHelper(
                _callingVisitor,
                    numberToHexadecimalStringPrimitive,
                    0,
                    TypeConversion.FloatDemoter64,
                    UnaryTypesStrategy.NumericScalarMaybeInComplexStructureStrategy);
        }
        #endregion

        #region NumberToOctalString Primitive

        /// <summary>
        /// Passes FloatUInt64Demoter64 where the decimal and hexadecimal variants pass
        /// FloatDemoter64; the other arguments match.
        /// </summary>
        protected override void VisitNumberToOctalStringPrimitive(NumberToOctalStringPrimitive numberToOctalStringPrimitive)
        {
            numberToOctalStringPrimitive.StringOutTerminal.DataType = SimpleNumberToStringHelper(
                _callingVisitor,
                    numberToOctalStringPrimitive,
                    0,
                    TypeConversion.FloatUInt64Demoter64,
                    UnaryTypesStrategy.NumericScalarMaybeInComplexStructureStrategy);
        }
        #endregion

        #region To LowerCase/UpperCase Primitives

        /// <summary>
        /// Enumeration types are replaced by the type returned from GetDataType(); every other
        /// accepted type passes through unchanged. A cluster holding an enum and a string keeps its
        /// shape, and only the enum field changes.
        /// </summary>
        protected override void VisitToLowerCasePrimitive(ToLowerCasePrimitive toLowerCasePrimitive)
        {
            var result = UnaryTypePropagation.CorrectInputCalculateOutput(_callingVisitor, toLowerCasePrimitive.InputTerminal,
             UnaryTypesStrategy.StringOrRealNumericOrEnumNotFixedPointScalarMaybeInComplexStructureStrategy);

            toLowerCasePrimitive.OutputTerminal.DataType = TypeConversion.RecursiveConvert(result, new TypeConverter(
                t => { return t.IsEnumeration() ? t.GetDataType() : t; }));
        }

        /// <summary>
        /// Same strategy and enum replacement as the lowercase visitor.
        /// </summary>
        protected override void VisitToUpperCasePrimitive(ToUpperCasePrimitive toUpperCasePrimitive)
        {
            var result = UnaryTypePropagation.CorrectInputCalculateOutput(_callingVisitor, toUpperCasePrimitive.InputTerminal,
                UnaryTypesStrategy.StringOrRealNumericOrEnumNotFixedPointScalarMaybeInComplexStructureStrategy);

            toUpperCasePrimitive.OutputTerminal.DataType = TypeConversion.RecursiveConvert(result, new TypeConverter(
                t => { return t.IsEnumeration() ? t.GetDataType() : t; }));
        }
        #endregion


        #region LexicalClass Primitive

        /// <summary>
        /// Uses the same input strategy as the case conversions, but every type is mapped to
        /// PFTypes.LexicalClass, so the output keeps the input's structure with LexicalClass
        /// leaves.
        /// </summary>
        protected override void VisitLexicalClassPrimitive(LexicalClassPrimitive lexicalClassPrimitive)
        {
            var x = lexicalClassPrimitive.InputTerminal;
            var o = lexicalClassPrimitive.OutputTerminal;

            var result = UnaryTypePropagation.CorrectInputCalculateOutput(_callingVisitor, x,
                UnaryTypesStrategy.StringOrRealNumericOrEnumNotFixedPointScalarMaybeInComplexStructureStrategy);


            o.DataType = TypeConversion.RecursiveConvert(result, new TypeConverter(t => { return PFTypes.LexicalClass; }));
        }
        #endregion


        #region Rotate String Primitives

        /// <summary>
        /// The verified input type is used directly as the output type with no conversion, so the
        /// output always matches the accepted input type exactly.
        /// </summary>
        protected override void VisitRotateStringPrimitive(RotateStringPrimitive rotateStringPrimitive)
        {
            var result = UnaryTypePropagation.CorrectInputCalculateOutput(_callingVisitor, rotateStringPrimitive.InputTerminal,
                UnaryTypesStrategy.StringMaybeInComplexStructureStrategy);

            rotateStringPrimitive.OutputTerminal.DataType = result;
        }

        #endregion
    }
}
