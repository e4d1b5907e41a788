/*
 * Propagates data types through the build-cluster, build-cluster-array, index-and-bundle,
 * build-array and compound arithmetic nodes during semantic analysis. Each visitor first pulls the
 * types of wired sources onto its inputs, then derives a field, element or widened type from the
 * usable inputs. It writes that type back onto the input terminals and sets the output type,
 * either directly or through ArraySizeInferenceHelper.InferSizeAndFinalizeType. Compound
 * arithmetic splits by mode into a boolean path and a numeric path. Both compute a widened type
 * with CalculateWidenedType and hand a per-input BinaryTypesStrategy array to
 * CalculateTypesForCompoundArithmeticWithNTerminals. Problems are reported with SetDfirMessage;
 * the only exception thrown here is for an unknown compound mode.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    public partial class InternalTypePropagationVisitor
    {
        /// <summary>
        /// Produces a cluster with one field per input whose type is set. The output becomes
        /// SolvaNia.Void if any input is invalid or a required one is unconnected. It becomes the
        /// first usable input's type if the summed complexity is too high.
        /// </summary>
        protected override void VisitBuildClusterNode(BuildClusterNode buildClusterNode)
        {
            // Pulling must happen first, because every check below reads inputTerminal.DataType as
            // delivered by the wires.
            SemanticAnalysisTools.PullInputTypes(buildClusterNode);
            var allInputsValid = SemanticAnalysisTools.TestRequiredTerminalsConnected(buildClusterNode.InputTerminals);

            // Unconnected inputs are forced to SolvaNia.Void, so their type comes from this rule
            // rather than from whatever they carried before.
            foreach (var inputTerminal in buildClusterNode.InputTerminals.Where(inputTerminal => !inputTerminal.IsConnected))
                inputTerminal.DataType = SolvaNia.Void;

            var clusterBuilder = SolvaNia.Factory.DefineCluster();
            var clusterComplexity = 0;
            var firstTerminalType = SolvaNia.Void;
            foreach (var inputTerminal in buildClusterNode.InputTerminals)
            {
                var dataType = inputTerminal.DataType;
                // An input whose type is unset defines no field. It makes the result invalid, but
                // only connected inputs get the InvalidType message.
                if (dataType.IsUnset())
                {
                    if (inputTerminal.IsConnected)
                    {
                        inputTerminal.SetDfirMessage(ClusterNodeSpecificUserMessages.InvalidType);
                    }
                    allInputsValid = false;
                    continue;
                }
                // The field name is derived from the terminal index, so field order and naming
                // follow input order, not type.
                var fieldName = inputTerminal.Index.MakeDefaultFieldName();
                clusterBuilder.DefineField(dataType, fieldName);
                // The complexity is summed across all defined fields before the limit check, so no
                // single input needs to exceed the limit on its own.
                clusterComplexity += CalculateClusterComplexity(dataType);
                // Remembers the first defined field's type as the fallback output when the cluster
                // is too complex.
                if (firstTerminalType.IsVoid())
                {
                    firstTerminalType = dataType;
                }
            }

            // When the limit is exceeded, the output takes the first usable input's type instead
            // of a cluster, and the node gets a message quoting both the actual complexity and the
            // maximum. The return skips the valid/invalid decision below.
            if (clusterComplexity > MaximumClusterComplexity)
            {
                buildClusterNode.ClusterOutTerminal.DataType = firstTerminalType;
                buildClusterNode.SetDfirMessage(CommonNodeUserMessages.CreateTypesExceedsMaximumClusterComplexityMessage(clusterComplexity, MaximumClusterComplexity));
                return;
            }

            // The cluster is only created when every input had a set type and the
            // required-connection test passed. Otherwise the output is explicitly Void.
            if (allInputsValid)
            {
                var clusterType = clusterBuilder.CreateType();
                buildClusterNode.ClusterOutTerminal.DataType = clusterType;
            }
            else
            {
                buildClusterNode.ClusterOutTerminal.DataType = SolvaNia.Void;
            }
        }

        /// <summary>
        /// Widens all usable inputs to one element type and outputs an array of a single-field
        /// cluster holding that element. For example, inputs that widen to Double give an array of
        /// a cluster with one Double field named "Element 1".
        /// </summary>
        protected override void VisitBuildClusterArrayNode(BuildClusterArrayNode buildClusterArrayNode)
        {
            SemanticAnalysisTools.PullInputTypes(buildClusterArrayNode);

            var elementType = SolvaNia.Void;
            // Only inputs wired with a sourced wire and free of Void contribute. Widening starts
            // from SolvaNia.Void, so the first contributor sets the initial type.
            foreach (var terminal in buildClusterArrayNode.InputTerminals)
                if (terminal.IsWiredWithSourcedWire() && !terminal.DataType.IsOrContainsVoid())
                    elementType = SemanticAnalysisTools.Widen(elementType, terminal.DataType);

            // Terminals are rewritten to the common element type only when some input contributed.
            // The required-connection check runs only in this branch, so with no usable input no
            // connection message is raised here.
            if (!elementType.IsVoid())
            {
                foreach (var terminal in buildClusterArrayNode.InputTerminals)
                {
                    terminal.DataType = elementType;
                    SemanticAnalysisTools.TestRequiredTerminalConnected(terminal);
                }
            }

            var clusterBuilder = SolvaNia.Factory.DefineCluster();
            // The field is defined even when elementType is still Void, so the output is always an
            // array of a one-field cluster.
            clusterBuilder.DefineField(elementType, "Element 1");

            var widenedType = clusterBuilder.CreateType().MakeArray();
            // Size inference receives the unsized array and decides the final output type, bounded
            // by MaximumInferredFixedSizeArraySize.
            ArraySizeInferenceHelper.InferSizeAndFinalizeType(
                buildClusterArrayNode,
                widenedType,
                MaximumInferredFixedSizeArraySize);
        }

        /// <summary>
        /// Builds a cluster with one field per input, holding the element type that input iterates
        /// over. Scalar inputs are rewritten as arrays of themselves, so every input terminal ends
        /// up array-typed.
        /// </summary>
        protected override void VisitBuildIndexAndBundleClusterArrayNode(BuildIndexAndBundleClusterArrayNode buildIndexAndBundleClusterArrayNode)
        {
            SemanticAnalysisTools.PullInputTypes(buildIndexAndBundleClusterArrayNode);
            var clusterBuilder = SolvaNia.Factory.DefineCluster();
            foreach (var terminal in buildIndexAndBundleClusterArrayNode.InputTerminals)
            {
                ValriTor elementType;
                if (terminal.IsWiredWithSourcedWire() && !terminal.DataType.IsOrContainsVoid())
                {
                    var originalType = terminal.DataType;
                    // For an array input, the field is its element type. An input with rank above
                    // 1 is retyped to the element type's MakeArray result.
                    if (originalType.IsArray())
                    {
                        var iterType = originalType.GetElementType();
                        if (terminal.DataType.GetRank() > 1)
                        {
                            terminal.DataType = iterType.MakeArray();
                        }
                        elementType = iterType;
                    }
                    else
                    {
                        // A scalar input is retyped to an array of its own type, while its field
                        // keeps the scalar type.
                        terminal.DataType = terminal.DataType.MakeArray();
                        elementType = originalType;
                    }
                }
                else
                {
                    // Unwired or Void-containing inputs become an array of SolvaNia.Void and
                    // contribute a Void field, so field positions still match terminal indexes.
                    terminal.DataType = SolvaNia.Void.MakeArray();
                    elementType = SolvaNia.Void;
                }

                // Invariant culture keeps the digits culture-independent. For example, index 2
                // always yields "Element 2".
                var fieldName = "Element " + terminal.Index.ToString(CultureInfo.InvariantCulture);
                clusterBuilder.DefineField(elementType, fieldName);

                SemanticAnalysisTools.TestRequiredTerminalConnected(terminal);
            }

            // Unlike the build-cluster-array path, the cluster itself, not an array of it, is
            // passed to size inference, together with the terminal constraint provider.
            var widenedType = clusterBuilder.CreateType();
            ArraySizeInferenceHelper.InferSizeAndFinalizeType(
                buildIndexAndBundleClusterArrayNode,
                widenedType,
                MaximumInferredFixedSizeArraySize,
                CallingSemanticAnalyzer.TerminalConstraintProvider);
        }

        /// <summary>
        /// Decides between building (adding a dimension) and concatenating (joining along the outer
        /// dimension). It then derives the depth each input must have and gives the output the
        /// widened element type at the resulting depth.
        /// </summary>
        protected override void VisitBuildArrayNode(BuildArrayNode buildArrayNode)
        {
            SemanticAnalysisTools.PullInputTypes(buildArrayNode);

            // minInputLevels starts at int.MaxValue and maxInputLevels at -1, so the first usable
            // input sets both. firstValueInDepth of -1 marks that no usable input has been seen.
            var minInputLevels = int.MaxValue;
            var maxInputLevels = -1;
            var firstValueInDepth = -1;
            // This becomes true if any input is unwired or contains Void, not only the first one.
            var isFirstInputElement = false;
            var widenedType = SolvaNia.Void;
            foreach (var inputTerminal in buildArrayNode.InputTerminals)
            {
                if (inputTerminal.IsWiredWithSourcedWire() && !inputTerminal.DataType.IsOrContainsVoid())
                {
                    var type = inputTerminal.DataType;
                    var elementType = type;
                    var inputLevels = 0;

                    // The depth is the array rank, or 0 for a scalar input.
                    if (type.IsArray())
                    {
                        elementType = type.GetElementTypeUsingEphemeral();
                        inputLevels = type.GetRank();

                        // Building adds one dimension, so an input already at MaxArrayRank would
                        // exceed it. This warning is skipped when concatenation is requested.
                        if (inputLevels >= MaxArrayRank && !buildArrayNode.ConcatenateInputsIsRequested)
                        {
                            inputTerminal.SetDfirMessage(ArrayNodeSpecificUserMessages.InputArrayTerminalExceededMaximumDimensions);
                        }
                    }

                    // The element types of all usable inputs are widened together, ignoring their
                    // ranks.
                    widenedType = SemanticAnalysisTools.Widen(widenedType, elementType);

                    minInputLevels = Math.Min(minInputLevels, inputLevels);
                    maxInputLevels = Math.Max(maxInputLevels, inputLevels);
                    // This records the depth of the first usable input, which anchors the depth
                    // rules below.
                    if (firstValueInDepth < 0)
                    {
                        firstValueInDepth = inputLevels;
                    }
                }
                else
                {
                    isFirstInputElement = true;
                }
            }

            // With no usable input, all depths are treated as 0, which makes the node behave like
            // a build of scalars.
            if (firstValueInDepth < 0)
            {
                firstValueInDepth = 0;
                maxInputLevels = 0;
                minInputLevels = 0;
            }

            var concatenateInputsIsRequested = buildArrayNode.ConcatenateInputsIsRequested;
            // Both capabilities are reset to true on every pass, and the cases below turn off
            // whichever one does not apply.
            BuildArrayHelper.SetCanBuildArray(buildArrayNode, true);
            BuildArrayHelper.SetCanConcatenateInputs(buildArrayNode, true);

            int higherDepth;
            int lowerDepth;
            int arrayOutputDepth;
            // A single scalar input can only be built into an array, so concatenation is disabled.
            if ((buildArrayNode.NumberOfInputs == 1) && (!buildArrayNode.FirstValueInTerminal.DataType.IsArray()))
            {
                BuildArrayHelper.SetCanConcatenateInputs(buildArrayNode, false);
                concatenateInputsIsRequested = false;
            }
            else if (maxInputLevels == 0)
            {
                // For all-scalar inputs, concatenation is kept only if it was requested and some
                // input is unusable. The first depth is then raised to 1, so that input is typed
                // as an array.
                if (isFirstInputElement && concatenateInputsIsRequested)
                {
                    firstValueInDepth = 1;
                }
                else
                {
                    BuildArrayHelper.SetCanConcatenateInputs(buildArrayNode, false);
                    concatenateInputsIsRequested = false;
                }
            }
            else if (maxInputLevels != minInputLevels)
            {
                // Concatable but not buildable
                BuildArrayHelper.SetCanBuildArray(buildArrayNode, false);
                // For mixed ranks, such as a 1D and a 2D input (min 1, max 2), only concatenation
                // is possible, so it is forced.
                concatenateInputsIsRequested = true;
            }

            if (concatenateInputsIsRequested)
            {
                // Traced examples: for a 1D and a 2D input, both orders give higher 2, lower 1 and
                // output 2. For two 1D inputs, max equals first (1), so higher 1, lower 0 and
                // output 1, meaning scalars may join 1D arrays.
                if ((minInputLevels < firstValueInDepth) || (maxInputLevels == firstValueInDepth))
                {
                    higherDepth = firstValueInDepth;
                    lowerDepth = firstValueInDepth - 1;
                }
                else
                {
                    higherDepth = firstValueInDepth + 1;
                    lowerDepth = firstValueInDepth;
                }

                arrayOutputDepth = higherDepth;
                buildArrayNode.ConcatenateInputsMode = BuildArrayNode.ConcatenateInputsModeResult.ConcatenateInputs;
            }
            else
            {
                // When building, every input sits at the first depth and the output is one deeper.
                // For example, two 1D inputs give a 2D output.
                lowerDepth = firstValueInDepth;
                higherDepth = lowerDepth;
                arrayOutputDepth = higherDepth + 1;
                buildArrayNode.ConcatenateInputsMode = BuildArrayNode.ConcatenateInputsModeResult.BuildInputs;
            }

            // Despite its name, clusterType is the widened element at the first input's depth. It
            // is given only to unusable inputs below.
            var clusterType = widenedType.MakeArrayUsingEphemeral(firstValueInDepth);
            var higherType = widenedType.MakeArrayUsingEphemeral(higherDepth);
            var lowerType = widenedType.MakeArrayUsingEphemeral(lowerDepth);

            IEnumerable<Terminal> inputTerms = buildArrayNode.InputTerminals;
            // With exactly two input terminals, only FirstValueInTerminal is tested for required
            // connection. Otherwise every input is tested.
            if (inputTerms.HasExactly(2))
            {
                SemanticAnalysisTools.TestRequiredTerminalConnected(buildArrayNode.FirstValueInTerminal);
            }
            else
            {
                SemanticAnalysisTools.TestRequiredTerminalsConnected(inputTerms);
            }
            
            foreach (var inputTerminal in inputTerms)
            {
                if (inputTerminal.IsWiredWithSourcedWire() && !inputTerminal.DataType.IsOrContainsVoid())
                {
                    var inputLevels = 0;
                    if (inputTerminal.DataType.IsArray())
                    {
                        inputLevels = inputTerminal.DataType.GetRank();
                    }
                    // Inputs at the lower depth get lowerType, and all others get higherType.
                    // Fixed-size arrays instead keep their own rank sizes with the widened element
                    // type.
                    if (inputLevels == lowerDepth)
                    {
                        SemanticAnalysisTools.UpdateTypeRespectingTypedef(
                            inputTerminal,
                            inputTerminal.DataType.IsFixedSizeArray()
                                ? widenedType.MakeArrayUsingEphemeral(inputTerminal.DataType.GetRankSizes().ToArray())
                                : lowerType);
                    }
                    else
                    {
                        SemanticAnalysisTools.UpdateTypeRespectingTypedef(
                            inputTerminal,
                            inputTerminal.DataType.IsFixedSizeArray()
                                ? widenedType.MakeArrayUsingEphemeral(inputTerminal.DataType.GetRankSizes().ToArray())
                                : higherType);
                    }
                }
                else
                {
                    // Unwired or Void-containing inputs take the first input's depth with the
                    // widened element type.
                    inputTerminal.DataType = clusterType;
                }
            }
            ValriTor outputType;
            // The output depth is capped at MaxArrayRank. Inputs that caused the overflow were
            // already flagged by the warning above.
            if (arrayOutputDepth > MaxArrayRank)
            {
                outputType = widenedType.MakeArrayUsingEphemeral(MaxArrayRank);
            }
            else
            {
                outputType = widenedType.MakeArrayUsingEphemeral(arrayOutputDepth);
            }
            // Size inference must finish before UpdateOutputRespectingTypedef, which then adjusts
            // the finalized output against the input terminals.
            ArraySizeInferenceHelper.InferSizeAndFinalizeType(buildArrayNode, outputType, MaximumInferredFixedSizeArraySize, CallingSemanticAnalyzer.TerminalConstraintProvider);

            SemanticAnalysisTools.UpdateOutputRespectingTypedef(buildArrayNode.ArrayOutTerminal, inputTerms);
        }

        /// <summary>
        /// Returns true if any inverted input is actually wired to a source, or if the output is
        /// inverted. The flags are paired with terminals starting at index 1, so the flag at
        /// position k checks Terminals[k + 1].
        /// </summary>
        private static bool HasInvertedInputOrOutput(CompoundArithmeticNode node)
        {
            var index = 1;
            foreach (var inverted in node.InvertedInputs)
            {
                if (inverted)
                {
                    var terminal = node.Terminals[index];
                    if (terminal.IsWiredWithSourcedWire())
                    {
                        return true;
                    }
                }

                ++index;
            }

            return node.InvertedOutput;
        }

        protected override void VisitCompoundArithmeticNode(CompoundArithmeticNode compoundArithmeticNode)
        {

            // Types are pulled before the override clearing and before the mode-specific
            // calculation, which both read the pulled input types.
            SemanticAnalysisTools.PullInputTypes(compoundArithmeticNode);

            // Clear this if earlier type propagation runs had set it so that we don't preserve outdated cluster override
            // for once unwired wires, but retain it for the common case of user edits in Change Data Type'd node
            // arguments.
            SemanticAnalysisTools.ClearOverrideForClusterOperations(
                compoundArithmeticNode.OutputTerminal,
                compoundArithmeticNode.InputTerminals.ToArray());

            // Only the boolean and numeric modes are handled. Any other mode throws, which stops
            // type propagation for the node.
            switch (compoundArithmeticNode.Mode)
            {
                case CompoundArithmeticNodeMode.Or:
                case CompoundArithmeticNodeMode.Xor:
                case CompoundArithmeticNodeMode.And:
                    CalculateTypesForCompoundBooleanOperator(compoundArithmeticNode);
                    break;
                case CompoundArithmeticNodeMode.Add:
                case CompoundArithmeticNodeMode.Multiply:
                    CalculateTypesForCompoundNumericOperator(compoundArithmeticNode);
                    break;
                default:
                    throw new NotImplementedException("Unknown mode for compound arithmetic node in type prop");
            }

            // Required connections are tested after the types are computed, so connection messages
            // are attached to already-typed terminals.
            foreach (var terminal in compoundArithmeticNode.InputTerminals)
            {
                SemanticAnalysisTools.TestRequiredTerminalConnected(terminal);
            }
        }

        /// <summary>
        /// Every input shares one strategy, whose verifier wraps the boolean/integer/array/cluster
        /// checks so that fixed-point types are rejected. No extra error info is collected, and the
        /// boolean terminals are demoted once the types are set.
        /// </summary>
        private void CalculateTypesForCompoundBooleanOperator(CompoundArithmeticNode node)
        {
            var fixedPointStrategy = new BinaryTypesStrategy(BinaryTypePropagation.CannotUseFixedPointTypeVerifier(BinaryTypePropagation.BinaryErrorBooleanIntegerArrayClusterTypeVerifier));
            var inputYStrategies = new BinaryTypesStrategy[node.InputTerminals.Count];
            for (var index = 0; index < inputYStrategies.Length; index++)
                inputYStrategies[index] = fixedPointStrategy;

            ValriTor outputTerminalType = CalculateWidenedType(node, true, fixedPointStrategy, out _, null);
            this.CalculateTypesForCompoundArithmeticWithNTerminals(node, inputYStrategies, outputTerminalType, null);
            DemoteBooleanTerminals(node);
        }

        /// <summary>
        /// Only desired output limits that reference WholeNumberType are rewritten, to a Custom
        /// limit with the widest input word length; the strategy and range limit are kept. For
        /// example, a widest 16-bit input gives Custom 16. Null limits or other references are
        /// returned unchanged.
        /// </summary>
        private static FixedPointOutputLimits ConvertFixedPointWidestInputWordLengthLimitToCustomLimit(Terminal outputTerminal, short widestFixedPointWordLength)
        {
            var originalLimits = outputTerminal.GetDesiredOutputLimits();
            if (originalLimits is object)
            {
                if (originalLimits.WordLengthLimitReference == FixedPointWordLengthLimit.WholeNumberType)
                {
                    return FixedPointOutputLimits.Create(
                        originalLimits.Strategy,
                        originalLimits.RangeLimit,
                        FixedPointWordLengthLimit.Custom,
                        widestFixedPointWordLength);
                }
            }

            return originalLimits;
        }

        private void CalculateTypesForCompoundNumericOperator(CompoundArithmeticNode node)
        {
            // The mode flags and the inversion test choose the fixed-point formulas and the final
            // floating-point promotion.
            var hasInvertedInputOrOutput = HasInvertedInputOrOutput(node);
            var isAdd = node.Mode == CompoundArithmeticNodeMode.Add;
            var isMultiply = node.Mode == CompoundArithmeticNodeMode.Multiply;
            var isMultiply1DAdsorb = hasInvertedInputOrOutput && isMultiply;

            IAdditionalErrorInfo additionalErrorInfo = new AdditionalClusterErrorInfo();

            // Multiply adds real and complex multiply formulas to the verifier. Add keeps the
            // plain numeric/array/cluster verifier.
            var fixedPointVerifier = new BinaryTypeVerifier(BinaryTypePropagation.BinaryNumericArrayClusterTypeVerifier);
            if (isMultiply)
            {
                fixedPointVerifier = BinaryTypePropagation.AttachFixedPointVerifier(
                    fixedPointVerifier,
                    FixedPointOutputFormula.RealMultiplyFormula,
                    FixedPointOutputFormula.ComplexMultiplyFormula);
            }

            // This base strategy, with no limits, no override and identity formulas, is used only
            // to compute the widened type. The per-input strategies are built later.
            var fixedPointStrategy = new BinaryTypesStrategy(
                fixedPointVerifier,
                BinaryTypePropagation.BasicNumericTypeMergerCustomizedForFixedPoint(
                    node.GetFixedPointParameters(),
                    null,
                    FixedPointOutputLimits.None,
                    ValriTor.Unset,
                    FixedPointOutputFormula.IdentityFormula,
                    FixedPointOutputFormula.IdentityFormula));

            ValriTor outputTerminalType =
                CalculateWidenedType(
                    node,
                    false,
                    fixedPointStrategy,
                    out var widestFixedPointWordLength,
                    additionalErrorInfo);

            var outputTerminal = node.OutputTerminal;

            // Convert to a Custom one that uses the widest input's word length
            var originalLimits = ConvertFixedPointWidestInputWordLengthLimitToCustomLimit(outputTerminal, widestFixedPointWordLength);

            // This derives a scalar override from the widened type and the output's desired type,
            // looking through arrays, ephemeral wrappers and cluster fields.
            var overrideTypeOrUnset = CalculateIntermediateOverrideType(
                outputTerminalType,
                node.OutputTerminal.GetDesiredTypeOrUnset());
            FixedPointOutputLimits actualLimits = null;
            // Because && binds tighter than ||, the test reads as (override is a fixed-point type)
            // or (output limits are specified). Either case clears the override and sets empty
            // limits for the non-first inputs. Otherwise actualLimits stays null.
            if (!overrideTypeOrUnset.IsUnset() && overrideTypeOrUnset.IsAnyFixedPoint() ||
                outputTerminal.GetDesiredOutputLimits() is object)
            {
                // When a fixed-point output type is manually specified, the user is on the hook for specifying the
                // correct word-length.  Also, if the output limits are manually specified, we also avoid widest
                // input type propagation.
                actualLimits = FixedPointOutputLimits.None;
                overrideTypeOrUnset = ValriTor.Unset;
            }

            var nonInvertedOutFormula = isAdd ? FixedPointOutputFormula.AddFormula : FixedPointOutputFormula.RealMultiplyFormula;
            var invertedOutputFormula = isAdd ? FixedPointOutputFormula.AddFormula : FixedPointOutputFormula.ComplexMultiplyFormula;
            var firstTermFormulaWhenInverted = isAdd ? node.GetFixedPointParameters().DefaultOutputLimitsForAdd : node.GetFixedPointParameters().DefaultOutputLimitsForMultiply;
            // The input treated as the first term is the last entry of InputTerminals, not index
            // 0.
            var firstTerminalIndex = node.InputTerminals.IndexOf(node.InputTerminals.LastOrDefault());
            int terminalCount = node.InputTerminals.Count;
            // These flags carry state across the loop. X stays true only while every earlier input
            // is inverted, Y starts from the output inversion, and the cache flag gives index 0
            // the Y-identity formula.
            bool precedingInputsContainXFormula = true;
            bool precedingInputsContainYFormula = node.InvertedOutput;
            bool unavailableOutFormulaCache = true;

            var inputYStrategies = new BinaryTypesStrategy[terminalCount];

            for (var index = 0; index < terminalCount; index++)
            {
                var outFormula = nonInvertedOutFormula;
                var inputFormula = invertedOutputFormula;
                var isFirstTermInput = index == firstTerminalIndex;
                // An input counts as inverted when its own flag differs from the output inversion.
                var isCurrentTermInverted = node.InvertedInputs.ElementAt(index) ^ precedingInputsContainYFormula;

                // Trace for add with no inversions: index 0 gets YIdentity and X becomes false,
                // and later inputs keep AddFormula. If index 1 is inverted, false ^ true selects
                // SubtractFormula. If index 0 and 1 are both inverted, X is still true, so index 1
                // gets SumNegation when it is the first term and keeps AddFormula otherwise.
                if (unavailableOutFormulaCache)
                {
                    outFormula = inputFormula = FixedPointOutputFormula.YIdentityFormula;
                    unavailableOutFormulaCache = false;
                }
                else if (precedingInputsContainXFormula ^ isCurrentTermInverted)
                {
                    outFormula = inputFormula = FixedPointOutputFormula.SubtractFormula;
                }
                else if (isFirstTermInput && isCurrentTermInverted)
                {
                    outFormula = inputFormula = FixedPointOutputFormula.SumNegationFormula;
                }

                // The first-term input gets the converted original limits, the mode's default
                // limits and the output's desired type. Every other input gets actualLimits and
                // the intermediate override.
                inputYStrategies[index] = new BinaryTypesStrategy(fixedPointVerifier, BinaryTypePropagation.BasicNumericTypeMergerCustomizedForFixedPoint(node.GetFixedPointParameters(), isFirstTermInput ? originalLimits : actualLimits, isFirstTermInput ? firstTermFormulaWhenInverted : FixedPointOutputLimits.None, isFirstTermInput ? outputTerminal.GetDesiredTypeOrUnset() : overrideTypeOrUnset, outFormula, inputFormula), false);
                // Once a non-inverted input is seen, X stays false for the rest of the loop.
                precedingInputsContainXFormula = isCurrentTermInverted && precedingInputsContainXFormula;
            }

            this.CalculateTypesForCompoundArithmeticWithNTerminals(node, inputYStrategies, outputTerminalType, additionalErrorInfo);

            // Multiply with any effective inversion passes true here, which changes how
            // floating-point terminals are promoted.
            MaybePromoteFloatingPointTerminals(node, isMultiply1DAdsorb);
        }


        /// <summary>
        /// Looks through arrays, ephemeral wrappers and clusters (returning the first field that
        /// yields a result) to a scalar. For numeric scalars it widens with the override and
        /// demotes complex results to real. It returns Unset when there is no override or the
        /// innermost type is not numeric.
        /// </summary>
        private static ValriTor CalculateIntermediateOverrideType(ValriTor widenedInputType, ValriTor overrideTypeOrUnset)
        {
            if (widenedInputType.IsArray())
            {
                return CalculateIntermediateOverrideType(widenedInputType.GetElementTypeUsingEphemeral(), overrideTypeOrUnset);
            }

            if (widenedInputType.IsEphemeral())
            {
                return CalculateIntermediateOverrideType(widenedInputType.RemoveEphemeralIfIsEphemeral(), overrideTypeOrUnset);
            }

            if (widenedInputType.IsCluster())
            {
                foreach (var fieldType in widenedInputType.GetFields())
                {
                    ValriTor result = CalculateIntermediateOverrideType(fieldType, overrideTypeOrUnset);
                    if (!result.IsUnset())
                    {
                        return result;
                    }
                }

                return ValriTor.Unset;
            }

            if (overrideTypeOrUnset.IsUnset())
            {
                return ValriTor.Unset;
            }

            if (widenedInputType.IsNumeric())
            {
                ValriTor intermediate = WidenVisitor.Widen(widenedInputType, overrideTypeOrUnset);
                if (intermediate.IsComplex())
                {
                    intermediate = intermediate.DemoteComplexToReal();
                }

                return intermediate;
            }

            return ValriTor.Unset;
        }

        /// <summary>
        /// Returns the bit size of fixed-point, integer or enum types, recurses into array
        /// elements, and takes the maximum over cluster fields; any other type gives 0. For
        /// example, a cluster with an 8-bit integer and an array of 32-bit integers gives 32.
        /// </summary>
        private static short FindWidestFixedPointWordLength(ValriTor type)
        {
            if (type.IsAnyFixedPoint() || type.IsIntegerOrEnum())
            {
                return type.GetSizeOfTypeInBits();
            }

            if (type.IsArray())
            {
                return FindWidestFixedPointWordLength(type.GetElementType());
            }

            if (type.IsCluster())
            {
                short widestWdl = 0;
                foreach (var member in type.GetMembers())
                {
                    if (member.IsField())
                    {
                        widestWdl = Math.Max(FindWidestFixedPointWordLength(member.GetDataType()), widestWdl);
                    }
                }

                return widestWdl;
            }

            return 0;
        }

        /// <summary>
        /// Tries the candidate widened type.
        /// </summary>
        /// <param name="candidateType">Type of the candidate.</param>
        /// <param name="strategy">The strategy.</param>
        /// <param name="widenedType">Type of the widened.</param>
        /// <returns><c>true</c> if the candidate was successful; <c>false</c> otherwise.</returns>
        private bool TryCandidateWidenedType(ValriTor candidateType, BinaryTypesStrategy strategy, ref ValriTor widenedType)
        {
            // The candidate is widened against itself only to test whether the strategy accepts
            // it. The ref argument may update the candidate, and that updated value is what gets
            // stored.
            var validityFlags = BinaryTypeValidityFlags.Valid;
            _ = BinaryTypePropagation.BinaryRecursiveWidenType(
                this.Target,
                ref candidateType,
                ref candidateType,
                null,
                null,
                null,
                strategy,
                ref validityFlags);
            // Any validity flag other than Valid rejects the candidate and leaves widenedType
            // untouched.
            if (validityFlags == BinaryTypeValidityFlags.Valid)
            {
                widenedType = candidateType;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Calculates the widened type.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="operationIsBoolean">If set to <c>true</c> [operation is boolean].</param>
        /// <param name="strategy">The strategy.</param>
        /// <returns>The widened type of all the inputs and output of the node.</returns>
        private ValriTor CalculateWidenedType(
            CompoundArithmeticNode node,
            bool operationIsBoolean,
            BinaryTypesStrategy strategy,
            out short widestFixedPointWordLength,
            IAdditionalErrorInfo additionalErrorInfo)
        {
            // Unwired inputs are set to Void here, which persists on the terminals for the later
            // per-input calculation.
            foreach (var terminal in node.InputTerminals)
            {
                if (!terminal.IsWiredWithSourcedWire())
                {
                    terminal.DataType = SolvaNia.Void;
                }
            }

            var explicitWidenedOutputType = node.OutputTerminal.GetDesiredType();
            if (explicitWidenedOutputType.IsUnset())
            {
                if (node.OutputTerminal.GetDesiredOutputLimits() is object)
                {
                    // Simulate a "resolved" compound arithmetic output type; during output limit processing, we must
                    // be able to access the expected raw output type, or hit the assertion about not being able to
                    // determine fixed point output limits without a known output type.
                    explicitWidenedOutputType = FixedPointHelperFunctions.DefaultNormalizedType;
                }
            }

            // A missing desired type becomes Void, so the final widening below still runs against
            // the output.
            if (explicitWidenedOutputType.IsUnset())
            {
                explicitWidenedOutputType = SolvaNia.Void;
            }

            var widenedType = SolvaNia.Void;
            var strategyType = SolvaNia.Void;
            var containsEphemeral = false;
            widestFixedPointWordLength = 0;
            // Holds the name of the last input that was not Void, used to pair neighbouring inputs
            // in cluster error info.
            string previousInput = string.Empty;
            foreach (var terminal in node.InputTerminals)
            {
                var validityFlags = BinaryTypeValidityFlags.Valid;
                var terminalType = terminal.DataType;
                if (terminalType.IsEphemeral())
                {
                    containsEphemeral = true;
                }

                widestFixedPointWordLength = Math.Max(widestFixedPointWordLength, FindWidestFixedPointWordLength(terminalType));
                var previousWidenedType = widenedType;
                // Until an error is recorded, the info holds just one pair, the previous non-void
                // input and the current one, so an error names the two inputs involved.
                if (additionalErrorInfo is AdditionalClusterErrorInfo errorInfo && !errorInfo.ErrorAlreadySet)
                {
                    errorInfo.IncompatibleElements.Clear();
                    var currentInput = TerminalNamesResolveHelper.GuessTerminalNameFromChunkId(terminal.ParentNode, terminal.SourceModelIds.FirstOrDefault().FirstOrDefault()?.SubpartId ?? string.Empty);
                    var incompatibleClusterField = new System.Collections.Generic.KeyValuePair<string, string>(previousInput, currentInput);
                    errorInfo.IncompatibleElements.Add(incompatibleClusterField);

                    if (!terminal.DataType.IsVoid())
                    {
                        previousInput = currentInput;
                    }
                }
                
                // This widens the running type with the current input. An invalid result on the Y
                // side skips the input entirely, leaving widenedType as it was.
                var tempWidenedTypeOneInput = BinaryTypePropagation.BinaryRecursiveWidenType(this.Target, ref previousWidenedType, ref terminalType, null, terminal, null, strategy, ref validityFlags, additionalErrorInfo);
                if (!validityFlags.HasInvalidY())
                {
                    // The candidates are tried in order: the combined type, then the previous
                    // running type, then the input alone. The first one accepted becomes
                    // strategyType and is widened against the output type. strategyType persists
                    // across iterations.
                    if (this.TryCandidateWidenedType(tempWidenedTypeOneInput, strategy, ref strategyType) ||
                        this.TryCandidateWidenedType(previousWidenedType, strategy, ref strategyType) ||
                        this.TryCandidateWidenedType(terminalType, strategy, ref strategyType))
                    {
                        var outputType = explicitWidenedOutputType;
                        var validityFlagsForFinalCheck = BinaryTypeValidityFlags.Valid;

                        widenedType = BinaryTypePropagation.BinaryRecursiveWidenType(this.Target, ref strategyType, ref outputType, null, null, null, strategy, ref validityFlagsForFinalCheck);
                    }
                }
            }

            // If nothing usable was widened, the target's default numeric type for the X terminal
            // is used, falling back to Boolean or Double. Integer or fixed-point defaults also set
            // the word length.
            if (widenedType.IsVoid())
            {
                widenedType =
                    this.Target.GetDefaultNumericType(
                        node.XTerminal,
                        operationIsBoolean ? SolvaNia.Boolean : SolvaNia.Double);

                if (widenedType.IsInteger() || widenedType.IsAnyFixedPoint())
                {
                    widestFixedPointWordLength = widenedType.GetSizeOfTypeInBits();
                }
            }

            // A final widening against the desired output type, or Void, makes the result respect
            // an explicitly chosen output type.
            if (!explicitWidenedOutputType.IsUnset())
            {
                BinaryTypeValidityFlags validityFlags = BinaryTypeValidityFlags.Valid;
                widenedType =
                    BinaryTypePropagation.BinaryRecursiveWidenType(
                        this.Target,
                        ref widenedType,
                        ref explicitWidenedOutputType,
                        null,
                        null,
                        null,
                        strategy,
                        ref validityFlags);
            }

            // If any input was ephemeral, the result is made ephemeral too, so that property
            // survives widening.
            if (containsEphemeral && !widenedType.IsEphemeral())
            {
                widenedType = widenedType.MakeEphemeral();
            }

            return widenedType;
        }
    }
}
