using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.ExecutionFramework;

using System.Collections.ObjectModel;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// Helper methods for the array size inference phase.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Called in Native")]
    public static class ArraySizeInferenceHelper
    {
        /// <summary>
        /// Infers the output array size for an insert in array node.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Called in Dataflow")]
        public static void InferSizeAndFinalizeType(InsertIntoArrayNode insertIntoArrayNode, int maximumInferredSize, ITerminalConstraintProvider terminalConstraintProvider)
        {
            var inputType = insertIntoArrayNode.ArrayInTerminal.DataType;

            // Copy the full type of the incoming array into the output.
            insertIntoArrayNode.ArrayOutTerminal.DataType = inputType;

            var result = InferArraySizes(insertIntoArrayNode, terminalConstraintProvider, out var outputSizes);

            switch (result)
            {
                case ArraySizeInferenceResult.FixedSizeInferred:
                    // Fixed sizes are applied when the input is already fixed size or every
                    // computed size is under the limit. Otherwise the node keeps the input type.
                    if (inputType.IsFixedSizeArray() || outputSizes.All(s => s < maximumInferredSize))
                    {
                        // If the rank of this input is the same as the outputs, use any inferred values, otherwise propagate the input type.
                        insertIntoArrayNode.ArrayOutTerminal.UpdateTypeRespectingTypedef(SemanticAnalysisExtensions.MakeArrayUsingEphemeral(inputType.GetElementTypeUsingEphemeral(), outputSizes));
                    }
                    else
                    {
                        // This reuses the PropagateArrayInput case, which leaves the output set to
                        // the input type copied above.
                        goto case ArraySizeInferenceResult.PropagateArrayInput;
                    }

                    break;
                case ArraySizeInferenceResult.VariableArray:
                    // Setting the type so that native will match what the infer sizes function did
                    insertIntoArrayNode.ArrayOutTerminal.DataType = inputType.GetElementTypeUsingEphemeral().MakeArrayUsingEphemeral(inputType.GetRank());
                    break;
                case ArraySizeInferenceResult.DefaultValueForType:
                    throw new InvalidStateException("This is not a valid state for this node");
                case ArraySizeInferenceResult.PropagateArrayInput:
                    break;
                default:
                    throw new InvalidStateException("We should never get here");
            }
        }

        /// <summary>
        /// This function computes the array output dimensions for the insert node.
        /// </summary>
        /// <param name="insertIntoArrayNode">The node to infer the size of.</param>
        /// <param name = "terminalConstraintProvider">The terminal constraint provider for array sizes if available.</param>
        /// <param name="outputSizes">The array of sizes that would be set on the output if immediately available.</param>
        /// <returns>The inference status.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Called in Dataflow")]
        public static ArraySizeInferenceResult InferArraySizes(InsertIntoArrayNode insertIntoArrayNode, ITerminalConstraintProvider terminalConstraintProvider, out long[] outputSizes)
        {
            var inputTerminal = insertIntoArrayNode.ArrayInTerminal;
            var inputType = insertIntoArrayNode.ArrayInTerminal.DataType;
            outputSizes = null;

            if (IsVariableArray(inputTerminal, terminalConstraintProvider))
            {
                return ArraySizeInferenceResult.PropagateArrayInput;
            }

            var inputArraySizes = TryGetRankSizes(inputTerminal, terminalConstraintProvider);
            var wiredIndexDimension = -1;

            // Go through the dimensions until first connected terminal is found
            Number wiredIndex = FindWiredIndex(insertIntoArrayNode, terminalConstraintProvider, out wiredIndexDimension);

            // No indexes are wired or no value is available for wired index
            if (wiredIndex == null)
            {
                return ArraySizeInferenceResult.VariableArray;
            }

            // If nothing was wired, then the wiredIndexDimension will be -1 so pick dimension 0
            if (wiredIndexDimension == -1)
            {
                wiredIndexDimension = 0;
            }

            // Check if index is in range
            if (wiredIndex < 0 || wiredIndex > inputArraySizes[wiredIndexDimension])
            {
                return ArraySizeInferenceResult.PropagateArrayInput;
            }

            // Inserting along a dimension other than 0 while that dimension is empty keeps the
            // input type instead of a computed size.
            if (wiredIndexDimension > 0 && inputArraySizes[wiredIndexDimension] <= 0)
            {
                // Don't have the case where we are indexing at some arbitrary dimension that is size 0 but
                // not at dimension 0.  This causes to much problems to chase down as the buffer allocation
                // doesn't know (or understand) what index got wired.
                return ArraySizeInferenceResult.PropagateArrayInput;
            }

            // If a value is available for the wired index then process
            outputSizes = ProcessElementTerminals(insertIntoArrayNode, terminalConstraintProvider, inputArraySizes, inputType, wiredIndexDimension);

            return (outputSizes != null) ? ArraySizeInferenceResult.FixedSizeInferred : ArraySizeInferenceResult.VariableArray;
        }

        private static long[] ProcessElementTerminals(InsertIntoArrayNode insertIntoArrayNode, ITerminalConstraintProvider terminalConstraintProvider, ReadOnlyCollection<long> inputArraySizes, ValriTor inputArrayType, int wiredIndexDimension)
        {
            var outputSizes = inputArraySizes.ToArray();

            // Only want to take the unwired dimensions from the first element if the input array has a zero-sized dimension.
            var performIndexAccumulation = inputArraySizes.Any(s => s <= 0);

            // Process each input to determine output size
            for (int i = 0; i < insertIntoArrayNode.NumberOfElements; i++)
            {
                var elementTerminal = insertIntoArrayNode.GetElementInTerminal(i);

                if (elementTerminal.DataType.IsArray())
                {
                    var isFixedSize = IsFixedSizeArray(elementTerminal, terminalConstraintProvider);
                    var sameRank = elementTerminal.DataType.GetRank() == inputArrayType.GetRank();

                    // Only element 0 seeds those dimensions. Later elements only add along the
                    // wired dimension.
                    if (i == 0 && performIndexAccumulation)
                    {
                        if (!isFixedSize)
                        {
                            // An incoming is variable size so the output is going to be variable size so give up.
                            return null;
                        }

                        InitializeOutputWithElementsSizesForUnwiredIndexDimensions(inputArrayType, elementTerminal, outputSizes, terminalConstraintProvider);
                    }

                    if (sameRank)
                    {
                        if (!isFixedSize)
                        {
                            // An incoming is variable size so the output is going to be variable size so give up.
                            return null;
                        }

                        // A same-rank array adds its whole length along the wired dimension.
                        // Example: inserting a [3, 4] array into a [2, 4] array along dimension 0
                        // gives [5, 4].
                        ProcessInsertSameRankElement(elementTerminal, wiredIndexDimension, outputSizes, terminalConstraintProvider);
                    }
                    else
                    {
                        // If the rank is not the same then this is an insert of a smaller rank array,
                        // which is essentially an element insert replacing the wiredIndex dimension.
                        // Adding 1 to the size of the wired index dimension since we are inserting a single element.
                        outputSizes[wiredIndexDimension]++;
                    }
                }
                else
                {
                    outputSizes[wiredIndexDimension]++;
                }
            }

            return outputSizes;
        }

        private static Number FindWiredIndex(InsertIntoArrayNode insertIntoArrayNode, ITerminalConstraintProvider terminalConstraintProvider, out int wiredIndexDimension)
        {
            var inputArraySizes = TryGetRankSizes(insertIntoArrayNode.ArrayInTerminal, terminalConstraintProvider);

            wiredIndexDimension = -1;
            Number wiredIndex = Number.Zero;

            for (int i = 0; i < insertIntoArrayNode.NumberOfValidDimensions; i++)
            {
                var indexTerm = insertIntoArrayNode.GetIndexTerminal(i);

                if (indexTerm.IsConnected)
                {
                    wiredIndexDimension = i;

                    wiredIndex = GetNumberValueForTerminal(indexTerm, terminalConstraintProvider);

                    if (wiredIndex == null)
                    {
                        // The constant is unknown but the index range lies within [0, size]. The
                        // index is then treated as 0 so the element terminals can still be sized.
                        if (IsIndexInRange(indexTerm, inputArraySizes, terminalConstraintProvider, i))
                        {
                            // This case isn't directly handled so mistreat the index as zero and yield control
                            // to ProcessElementTerminals which will handle any size 0 array scenarios
                            wiredIndex = Number.Zero;
                        }
                        else
                        {
                            return null;
                        }
                    }

                    // Only the first connected index terminal is used.
                    break;
                }
            }

            return wiredIndex;
        }

        private static bool IsIndexInRange(Terminal indexTerminal, ReadOnlyCollection<long> inputArraySizes, ITerminalConstraintProvider terminalConstraintProvider, int indexedDimension)
        {
            // Without a provider, or without a range on the terminal, the index counts as out of
            // range.
            return terminalConstraintProvider != null &&
                   terminalConstraintProvider.TryGetRangeOnTerminal(indexTerminal, out NumberRangeConstraint inputRange) &&
                   inputRange.Min >= 0 &&
                   inputRange.Max <= inputArraySizes[indexedDimension];
        }

        private static void ProcessInsertSameRankElement(Terminal elementTerminal, int wiredIndexDimension, long[] outputSizes, ITerminalConstraintProvider terminalConstraintProvider)
        {
            var elementTerminalRankSizes = GetRankSizes(elementTerminal, terminalConstraintProvider);

            // This is an insert of a same rank array, which is essentially "accumulating" the
            // dimensions of all input arrays.
            outputSizes[wiredIndexDimension] += elementTerminalRankSizes[wiredIndexDimension];
        }

        private static void InitializeOutputWithElementsSizesForUnwiredIndexDimensions(ValriTor inputArrayType, Terminal elementTerminal, long[] outputSizes, ITerminalConstraintProvider terminalConstraintProvider)
        {
            var elementTerminalRankSizes = GetRankSizes(elementTerminal, terminalConstraintProvider);
            // A lower-rank element lacks the leading dimension, so its sizes are read one position
            // earlier. Example: a 1-D element of [4] inserted into a 2-D array sets output
            // dimension 1 to 4.
            var startAdjust = (elementTerminal.DataType.GetRank() < inputArrayType.GetRank()) ? 1 : 0;

            // Dimension 0 is skipped because the insert count along it is added later.
            for (int i = 1; i < outputSizes.Length; i++)
            {
                outputSizes[i] = elementTerminalRankSizes[i - startAdjust];
            }
        }

        /// <summary>
        /// NumberToBooleanArray primitive size inference.
        /// </summary>
        public static void InferSizeAndFinalizeType(this NumberToBooleanArrayPrimitive numberToBooleanArray, int maximumInferredSize)
        {
            var result = InferArraySizes(numberToBooleanArray, out long size);

            switch (result)
            {
                case ArraySizeInferenceResult.FixedSizeInferred:
                    // Output type is boolean 1D array
                    // If the size of the output is within the maximum inferred size then convert it to an array of fixed size
                    numberToBooleanArray.OutputTerminal.DataType = size > maximumInferredSize ? SolvaNia.BooleanArray1D : SolvaNia.Boolean.MakeFixedSizeArray(size);

                    break;

                case ArraySizeInferenceResult.VariableArray:
                    throw new InvalidStateException("This is not a valid state for this node");

                case ArraySizeInferenceResult.PropagateArrayInput:
                    throw new InvalidStateException("This is not a valid state for this node");

                case ArraySizeInferenceResult.DefaultValueForType:
                    throw new InvalidStateException("This is not a valid state for this node");

                default:
                    throw new InvalidStateException("We should never get here");
            }
        }

        /// <summary>
        /// NumberToBooleanArray primitive size inference.
        /// </summary>
        public static ArraySizeInferenceResult InferArraySizes(NumberToBooleanArrayPrimitive numberToBooleanArray, out long size)
        {
            // Number of bits is determined based on the input parameter
            size = numberToBooleanArray.InputTerminal.DataType.GetSizeOfTypeInBits();
            return ArraySizeInferenceResult.FixedSizeInferred;
        }

        /// <summary>
        /// Infers the output array size for a build array node.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Called in Native")]
        public static void InferSizeAndFinalizeType(BuildArrayNode buildArrayNode, ValriTor tempOutputType, int maximumInferredSize, ITerminalConstraintProvider terminalConstraintProvider)
        {
            // Use the provided type. It is not wired so it is most accurate.
            buildArrayNode.ArrayOutTerminal.DataType = tempOutputType;

            var result = InferArraySizes(buildArrayNode, terminalConstraintProvider, out var outputSizes);

            switch (result)
            {
                case ArraySizeInferenceResult.FixedSizeInferred:
                    bool containsFixedSizeArray = buildArrayNode.InputTerminals.Any(t => t.DataType.IsFixedSizeArray());
                    // Existing fixed-size inputs keep the output fixed even above the limit.
                    if (outputSizes.All(s => s <= maximumInferredSize) || containsFixedSizeArray)
                    {
                        // Our allowed threshold or Preserve the fixed array element types
                        var elementType = buildArrayNode.ArrayOutTerminal.DataType.GetElementTypeUsingEphemeral();
                        buildArrayNode.ArrayOutTerminal.DataType = elementType.MakeArrayUsingEphemeral(outputSizes);
                    }

                    break;

                case ArraySizeInferenceResult.VariableArray:
                    break;

                case ArraySizeInferenceResult.PropagateArrayInput:
                    throw new InvalidStateException("This is not a valid state for this node");

                case ArraySizeInferenceResult.DefaultValueForType:
                    throw new InvalidStateException("This is not a valid state for this node");

                default:
                    throw new InvalidStateException("We should never get here");
            }
        }

        /// <summary>
        /// This function computes the array output dimensions.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Called in Dataflow")]
        public static ArraySizeInferenceResult InferArraySizes(BuildArrayNode buildArrayNode, ITerminalConstraintProvider terminalConstraintProvider, out long[] outputSizes)
        {
            var outputRank = buildArrayNode.ArrayOutTerminal.DataType.GetRank();
            outputSizes = new long[outputRank];

            // A missing first input always gives a variable output. With more than two inputs, any
            // unconnected input also makes the result variable.
            if (!buildArrayNode.FirstValueInTerminal.IsConnected || buildArrayNode.InputTerminals.Count > 2 && buildArrayNode.InputTerminals.Any(t => !t.IsConnected))
            {
                return ArraySizeInferenceResult.VariableArray;
            }

            foreach (var terminal in buildArrayNode.ConnectedInputs)
            {
                // A scalar input counts as rank 0, so with a 1-D output it adds one element.
                int inputRank = terminal.DataType.IsArray() ? terminal.DataType.GetRank() : 0;
                // One variable array input makes the whole output variable.
                if (inputRank > 0 && IsVariableArray(terminal, terminalConstraintProvider))
                {
                    return ArraySizeInferenceResult.VariableArray;
                }

                // Compute new output dimensions
                // Equal ranks corresponds to simply adding the size along the first
                // dimension to the running total.
                if (inputRank == outputRank)
                {
                    var temp = GetRankSizes(terminal, terminalConstraintProvider);
                    // Inputs of equal rank are concatenated along dimension 0. The other
                    // dimensions take the largest input, because the output must fit every input.
                    // Example: [2, 3] and [4, 5] give [6, 5].
                    outputSizes[0] += temp[0];
                    if (inputRank > 1)
                    {
                        for (int i = 1; i < inputRank; i++)
                        {
                            outputSizes[i] = Math.Max(outputSizes[i], temp[i]);
                        }
                    }
                }
                else
                {
                    // The input rank should be 1 less that the output rank
                    Verifier.Verify(inputRank == outputRank - 1, ExceptionGenerator.InvalidState, "For a build array the rank of an input can only be 1 less than the output");
                    // An input one rank lower adds one entry along dimension 0. Its own sizes
                    // widen the remaining dimensions. Example: a 1-D input of [5] into [2, 3]
                    // gives [3, 5].
                    outputSizes[0]++;
                    if (inputRank > 0)
                    {
                        var temp = GetRankSizes(terminal, terminalConstraintProvider);
                        for (int i = 0; i < inputRank; i++)
                        {
                            outputSizes[i + 1] = Math.Max(outputSizes[i + 1], temp[i]);
                        }
                    }
                }
            }

            return ArraySizeInferenceResult.FixedSizeInferred;
        }

        /// <summary>
        /// Build cluster node -- doesn't call into GIR.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Called in Native")]
        public static void InferSizeAndFinalizeType(BuildClusterArrayNode buildClusterArrayNode, ValriTor tempOutputType, int maximumInferredSize)
        {
            // Use the provided type. It is not wired so it is most accurate.
            buildClusterArrayNode.ClusterArrayOutTerminal.DataType = tempOutputType;

            var result = InferArraySizes(buildClusterArrayNode, out var outputSizes);

            switch (result)
            {
                case ArraySizeInferenceResult.FixedSizeInferred:
                    if (outputSizes <= maximumInferredSize)
                    {
                        var elementType = buildClusterArrayNode.ClusterArrayOutTerminal.DataType.GetElementTypeUsingEphemeral();
                        buildClusterArrayNode.ClusterArrayOutTerminal.DataType = elementType.MakeFixedSizeArray(outputSizes);
                    }

                    break;

                case ArraySizeInferenceResult.VariableArray:
                    // type must be variable if any input is variable
                    var isAnyInputUnconnected = !buildClusterArrayNode.InputTerminals.All(Terminal.IsConnectedPredicate);
                    if (isAnyInputUnconnected)
                    {
                        // unconnected inputs will be initialized with their default value
                        buildClusterArrayNode.ClusterArrayOutTerminal.DataType = buildClusterArrayNode.ClusterArrayOutTerminal.DataType.MakeEphemeral();
                    }

                    break;

                case ArraySizeInferenceResult.PropagateArrayInput:
                    throw new InvalidStateException("This is not a valid state for this node");

                case ArraySizeInferenceResult.DefaultValueForType:
                    throw new InvalidStateException("This is not a valid state for this node");

                default:
                    throw new InvalidStateException("We should never get here");
            }
        }

        /// <summary>
        /// This function computes the array output dimensions.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Called in Dataflow")]
        public static ArraySizeInferenceResult InferArraySizes(BuildClusterArrayNode buildClusterArrayNode, out long size)
        {
            size = 0;

            if (!buildClusterArrayNode.InputTerminals.All(Terminal.IsConnectedPredicate))
            {
                return ArraySizeInferenceResult.VariableArray;
            }

            // With every input connected the output has one entry per input.
            size = buildClusterArrayNode.InputTerminals.Count;
            return ArraySizeInferenceResult.FixedSizeInferred;
        }

        /// <summary>
        /// Build Index And Bundle cluster node -- doesn't call into GIR.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Called in Dataflow")]
        public static void InferSizeAndFinalizeType(BuildIndexAndBundleClusterArrayNode buildIndexAndBundleClusterArrayNode, ValriTor innerClusterType, int maximumInferredSize, ITerminalConstraintProvider terminalConstraintProvider)
        {
            var result = InferArraySizes(buildIndexAndBundleClusterArrayNode, terminalConstraintProvider, out var outputSizes);

            switch (result)
            {
                case ArraySizeInferenceResult.FixedSizeInferred:
                    // Dimension dominating indexes indicate the size of array to output, otherwise
                    // the output is variable. Replace the temporary array type with the correctly
                    // constructed array type.
                    buildIndexAndBundleClusterArrayNode.ClusterArrayOutTerminal.DataType = innerClusterType.MakeFixedSizeArray(outputSizes);
                    break;

                case ArraySizeInferenceResult.VariableArray:
                    buildIndexAndBundleClusterArrayNode.ClusterArrayOutTerminal.DataType = innerClusterType.MakeArray();
                    break;

                case ArraySizeInferenceResult.PropagateArrayInput:
                    throw new InvalidStateException("This is not a valid state for this node");

                case ArraySizeInferenceResult.DefaultValueForType:
                    throw new InvalidStateException("This is not a valid state for this node");

                default:
                    throw new InvalidStateException("We should never get here");
            }
        }

        /// <summary>
        /// This function computes the array output dimensions.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Called in Dataflow")]
        public static ArraySizeInferenceResult InferArraySizes(BuildIndexAndBundleClusterArrayNode buildIndexAndBundleClusterArrayNode, ITerminalConstraintProvider terminalConstraintProvider, out long size)
        {
            size = 0;

            // If all the inputs have a fixed size array then we can determine the output size instead
            // of going to native. If any input is not a fixed size array then simply do the default which
            // is the output having the same rank but all sizes zero.
            var inputTerminals = buildIndexAndBundleClusterArrayNode.InputTerminals;
            if (inputTerminals.All(t => IsOneDimFixedSizeArray(t, terminalConstraintProvider)))
            {
                // Like interleave, the output length is the minimum of the 1-D input sizes.
                // Example: inputs of 3 and 7 give 3.
                size = (int)inputTerminals.Select(t => GetOneDimFixedSize(t, terminalConstraintProvider)).Min();
                return ArraySizeInferenceResult.FixedSizeInferred;
            }
            // A zero-sized fixed input forces an empty output, reported as fixed with size 0.
            if (AnyZeroSizedInputs(buildIndexAndBundleClusterArrayNode, terminalConstraintProvider))
            {
                return ArraySizeInferenceResult.FixedSizeInferred;
            }

            return ArraySizeInferenceResult.VariableArray;
        }

        /// <summary>
        /// Coercion node -- doesn't call into GIR.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Called in Native")]
        public static void InferSizeAndFinalizeType(CoercionNode coercionNode)
        {
            var inputType = coercionNode.InputTerminal.DataType;
            var outputType = coercionNode.OutputTerminal.DataType;
            // Only outputs that are or contain variable arrays can gain sizes from the input.
            if (!outputType.IsOrContainsVariableSizeArray())
            {
                return;
            }

            // The attribute turns off fixed-size propagation for this node.
            if (GetDoNotInferArrayFixedSizes(coercionNode))
            {
                return;
            }

            coercionNode.OutputTerminal.UpdateTypeRespectingTypedef(CopyArraySizeRespectingFixedArrays(outputType, inputType));
        }

        /// <summary>
        /// Given a type and another type copy the array sizes from the second type to the first (in place of variable length array ranks).
        /// It will respect fixed-size inputs and copy the input information for fixed-size elements for those fixed-size arrays.
        /// </summary>
        /// <param name="originalType">Type holding variable-sizes.</param>
        /// <param name="typeToCopyArraySizeFrom">Type to copy the array sizes from.</param>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Called in Dataflow")]
        public static ValriTor CopyArraySizeRespectingFixedArrays(ValriTor originalType, ValriTor typeToCopyArraySizeFrom)
        {
            if (originalType.IsArray())
            {
                if (!typeToCopyArraySizeFrom.IsArray())
                {
                    return originalType;
                }

                var elementType = CopyArraySizeRespectingFixedArrays(originalType.GetElementTypeUsingEphemeral(), typeToCopyArraySizeFrom.GetElementTypeUsingEphemeral());
                // A variable original takes its size from the other type. A fixed original keeps
                // its own size. Either way, only a 1-D fixed size is copied.
                var fixedSize = originalType.IsVariableArray() ? typeToCopyArraySizeFrom.TryGetOneDimFixedSize() : originalType.TryGetOneDimFixedSize();
                if (fixedSize != null)
                {
                    return SemanticAnalysisExtensions.MakeArrayUsingEphemeral(elementType, new[] { (long)fixedSize.Value });
                }

                // When no 1-D fixed size applies, the output keeps the rank of the source type
                // with variable sizes.
                return SemanticAnalysisExtensions.MakeArrayUsingEphemeral(elementType, typeToCopyArraySizeFrom.GetRank());
            }

            if (originalType.IsCluster())
            {
                if (!typeToCopyArraySizeFrom.IsCluster())
                {
                    return originalType;
                }

                // Fields are paired by position, and field names come from the original type.
                var originalClusterFields = originalType.GetFields().ToList();
                var typeToCopyClusterFields = typeToCopyArraySizeFrom.GetFields().ToList();

                NIClusterBuilder clusterBuilder = SolvaNia.Factory.DefineCluster();
                for (int i = 0; i < originalClusterFields.Count; i++)
                {
                    var fieldType = CopyArraySizeRespectingFixedArrays(originalClusterFields[i].GetDataType(), typeToCopyClusterFields[i].GetDataType());
                    clusterBuilder.DefineField(fieldType, originalClusterFields[i].GetName());
                }

                return clusterBuilder.CreateType();
            }

            return originalType;
        }

        /// <summary>
        /// ArraySizePrimitive primitive size inference.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Called in native")]
        public static void InferSizeAndFinalizeType(ArraySizePrimitive node, int maximumInferredSize)
        {
            var result = InferArraySizes(node, out long size);

            switch (result)
            {
                case ArraySizeInferenceResult.FixedSizeInferred:
                    // Size here is the input rank. A rank of 0 or 1 is left variable.
                    if (size <= 1)
                    {
                        // leave 0-D as variable - it generates simpler code
                    }
                    else
                    {
                        if (size < maximumInferredSize)
                        {
                            // set 1-D output array to known size
                            ValriTor outputType = node.OutputTerminal.DataType;
                            Verifier.Verify(outputType.IsArray(), ExceptionGenerator.InvalidState, "Output type should have been set to array by type-prop");

                            // This assumes the type of the output need to be preserved
                            node.OutputTerminal.DataType = outputType.GetElementTypeUsingEphemeral().MakeArrayUsingEphemeral(new[] { size });
                        }
                    }

                    break;

                case ArraySizeInferenceResult.VariableArray:
                    throw new InvalidStateException("This is not a valid state for this node");

                case ArraySizeInferenceResult.PropagateArrayInput:
                    throw new InvalidStateException("This is not a valid state for this node");

                case ArraySizeInferenceResult.DefaultValueForType:
                    throw new InvalidStateException("This is not a valid state for this node");

                default:
                    throw new InvalidStateException("We should never get here");
            }
        }

        /// <summary>
        /// ArraySizePrimitive primitive size inference.
        /// </summary>
        public static ArraySizeInferenceResult InferArraySizes(ArraySizePrimitive arraySizePrimitive, out long size)
        {
            // The output length equals the number of dimensions of the input.
            size = arraySizePrimitive.InputTerminal.DataType.GetRank();
            return ArraySizeInferenceResult.FixedSizeInferred;
        }

        /// <summary>
        /// Array Index node size inference.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Called in Native")]
        public static void InferSizeAndFinalizeType(ArrayIndexNode node, ITerminalConstraintProvider valueProvider)
        {
            var elementType = node.ArrayInTerminal.DataType.GetElementTypeUsingEphemeral();

            // Place holder values for the running dimensionality of the result
            InferArraySizes(node, valueProvider, out var outputSizes);

            foreach (var pair in outputSizes)
            {
                int chunk = pair.Key;
                switch (pair.Value.Item1)
                {
                    case ArraySizeInferenceResult.FixedSizeInferred:
                        // Update the size of the chunk output, preserving the fixed size array element types
                        node.GetElementOutTerminal(chunk).DataType = elementType.MakeArrayUsingEphemeral(pair.Value.Item2);
                        break;

                    case ArraySizeInferenceResult.DefaultValueForType:
                        // default to empty arrays
                        if (node.ArrayInTerminal.DataType.IsFixedSizeArray() && pair.Value.Item2 != null)
                        {
                            node.GetElementOutTerminal(chunk).DataType = elementType.MakeAllVariableSizeArrayTypesZeroSizeRecursively().MakeFixedSizeArray(pair.Value.Item2);
                        }
                        else
                        {
                            node.GetElementOutTerminal(chunk).DataType = node.GetElementOutTerminal(chunk).DataType.MakeAllVariableSizeArrayTypesZeroSizeRecursively();
                        }

                        break;

                    case ArraySizeInferenceResult.PropagateArrayInput:
                        throw new InvalidStateException("This is not a valid state for this node");

                    case ArraySizeInferenceResult.VariableArray:
                        break;
                    default:
                        throw new InvalidStateException("We should never get here");
                }
            }
        }

        /// <summary>
        /// This function computes the array output dimensions.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1801:AvoidUnusedParameters", Justification = "This method is called from native code.")]
        public static void InferArraySizes(ArrayIndexNode node, ITerminalConstraintProvider valueProvider, out Dictionary<int, Tuple<ArraySizeInferenceResult, long[]>> outputSizes)
        {
            // Dictionary containing the map between output chunks and their sizes
            outputSizes = new Dictionary<int, Tuple<ArraySizeInferenceResult, long[]>>();

            // Grab the input array sizes
            var inputType = node.ArrayInTerminal.DataType;
            var inputTerminal = node.ArrayInTerminal;

            var inputRank = inputType.GetRank();
            var isFixedSize = inputTerminal.DataType.IsFixedSizeArray();

            Tuple<ArraySizeInferenceResult, long[]> previousComputationResult = null;
            // A variable input makes every chunk variable, including scalar chunks.
            if (IsVariableArray(inputTerminal, valueProvider))
            {
                for (int i = 0; i < node.NumberOfChunks; i++)
                {
                    outputSizes.Add(i, new Tuple<ArraySizeInferenceResult, long[]>(ArraySizeInferenceResult.VariableArray, null));
                }

                return;
            }

            var inputArraySizes = GetRankSizes(inputTerminal, valueProvider);
            bool previousIsVariable = false;
            bool previousIsOutOfBounds = false;
            var lastWiredIndex = -1;
            var previousRanges = new NumberRangeConstraint[inputRank];
            var runningOffsetFromLastWiredChunk = 0;

            for (int i = 0; i < node.NumberOfChunks; i++)
            {
                // Skip if scalar output, already dealt with
                if (!node.GetElementOutTerminal(i).DataType.IsArray())
                {
                    continue;
                }

                // If all elements are zero size arrays, short circuit to avoid code below
                if (inputArraySizes.All(s => 0 == s))
                {
                    outputSizes.Add(i, new Tuple<ArraySizeInferenceResult, long[]>(ArraySizeInferenceResult.DefaultValueForType, null));
                    continue;
                }

                // Get output rank
                var outputRank = node.GetElementOutTerminal(i).DataType.GetRank();

                // Get list of index terminals on this chunk
                var indexTerms = new List<Terminal>();
                for (int j = 0; j < inputRank; j++)
                {
                    indexTerms.Add(node.GetIndexTerminal(i, j));
                }

                // Check for index terminal wired
                if (i == 0 || indexTerms.Any(t => t.IsConnected))
                {
                    previousComputationResult = ComputeArrayIndexConstraintForWiredChunk(node, valueProvider, isFixedSize,
                        inputRank, i, outputRank, indexTerms, inputArraySizes,
                        out runningOffsetFromLastWiredChunk, out lastWiredIndex, out previousRanges, out previousIsOutOfBounds, out previousIsVariable);
                }
                else
                {
                    // Each unwired chunk reads one position past the previous chunk, counted from
                    // the last wired chunk.
                    runningOffsetFromLastWiredChunk++;
                    previousComputationResult = ComputeArrayIndexConstraintsForUnwiredChunk(inputArraySizes, isFixedSize, i, previousRanges,
                        lastWiredIndex, outputSizes, runningOffsetFromLastWiredChunk,
                        previousIsVariable, ref previousIsOutOfBounds);
                }

                // Results are stored in chunk order, because unwired chunks copy the result of
                // chunk - 1.
                outputSizes.Add(i, previousComputationResult);
            }
        }

        private static Tuple<ArraySizeInferenceResult, long[]> ComputeArrayIndexConstraintForWiredChunk(ArrayIndexNode node, ITerminalConstraintProvider valueProvider, bool fixedSizedSemantics, int inputRank, int chunk, int outputRank, List<Terminal> indexTerms, ReadOnlyCollection<long> inputArraySizes, out int offsetFromWiredChunk, out int lastConnectedIndex, out NumberRangeConstraint[] previousRanges, out bool previousIsOutOfBounds, out bool previousIsVariable)
        {
            offsetFromWiredChunk = 0;
            Tuple<ArraySizeInferenceResult, long[]> computationResult;
            bool firstChunkWithNoConnections = chunk == 0 && indexTerms.All(t => !t.IsConnected);

            // Set up ranges to be at index 0, iff
            // (1) this is the first chunk, and
            // (2) the rank dominant terminal is NOT wired
            var previousWiredChunkRanges = GetIndexRangesForWiredChunk(valueProvider, inputRank, firstChunkWithNoConnections, indexTerms, out lastConnectedIndex);

            previousRanges = previousWiredChunkRanges;
            previousIsOutOfBounds = false;
            previousIsVariable = false;

            // With no range on any index, only the fixed-size path below can still size the
            // output.
            if (previousWiredChunkRanges.All(c => null == c))
            {
                computationResult = ComputeArrayIndexConstraintsForVariableIndexRanges(fixedSizedSemantics, inputRank, outputRank,
                    inputArraySizes,
                    indexTerms, out previousIsVariable);
            }
            else
            {
                computationResult = ComputeArrayIndexConstraintsForKnowIndexRanges(node, fixedSizedSemantics, inputRank, outputRank,
                    inputArraySizes,
                    indexTerms, firstChunkWithNoConnections, previousWiredChunkRanges,
                    ref previousIsOutOfBounds, ref previousIsVariable);
            }

            return computationResult;
        }

        private static Tuple<ArraySizeInferenceResult, long[]> ComputeArrayIndexConstraintsForUnwiredChunk(ReadOnlyCollection<long> inputArraySizes, bool fixedSizedSemantics, int chunk, NumberRangeConstraint[] previousWiredChunkRanges, int lastConnectedIndex, Dictionary<int, Tuple<ArraySizeInferenceResult, long[]>> outputSizes, int offsetFromWiredChunk, bool previousIsVariable, ref bool previousIsOutOfBounds)
        {
            Tuple<ArraySizeInferenceResult, long[]> computationResult;
            if (previousIsVariable)
            {
                // If this was already known to be variable, don't need to go any further
                computationResult = new Tuple<ArraySizeInferenceResult, long[]>(ArraySizeInferenceResult.VariableArray, null);
            }
            else if (previousIsOutOfBounds)
            {
                computationResult = new Tuple<ArraySizeInferenceResult, long[]>(ArraySizeInferenceResult.DefaultValueForType, null);
            }
            else
            {
                // Get ranges from last connected chunk
                var lastWiredChunkRange = previousWiredChunkRanges.ElementAt(lastConnectedIndex);
                var lastWiredChunkLimit = inputArraySizes[lastConnectedIndex];

                // Check for a range of 0
                if (null == lastWiredChunkRange)
                {
                    // If null range, the last known chunk wasn't out of bounds, the size is the same as
                    // the last known chunk's size
                    computationResult = outputSizes[chunk - 1];
                }
                else
                {
                    // Compute the new index range and check it is still in the bounds of the dimension
                    var newRange = NumberRangeConstraint.Create(lastWiredChunkRange.Max + offsetFromWiredChunk,
                        lastWiredChunkRange.Min + offsetFromWiredChunk,
                        lastWiredChunkRange.Delta);

                    // The shifted range must stay strictly inside the dimension. Example: a last
                    // range of [2, 2] shifted by 1 gives [3, 3], which fits a size of 5, so the
                    // previous size is reused.
                    if (newRange.Min > 0 && newRange.Max < lastWiredChunkLimit)
                    {
                        // We know the inferred output is in bounds on the array, continue with the same
                        // sizes as the last chunk
                        computationResult = outputSizes[chunk - 1];
                    }
                    else
                    {
                        // Once a chunk is out of bounds, all later unwired chunks are also out of
                        // bounds and get default values.
                        previousIsOutOfBounds = true;

                        // For a fixed-size input the default output keeps the previous chunk's
                        // sizes.
                        var size = fixedSizedSemantics ? outputSizes[chunk - 1].Item2 : null;
                        computationResult = new Tuple<ArraySizeInferenceResult, long[]>(ArraySizeInferenceResult.DefaultValueForType, size);
                    }
                }
            }

            return computationResult;
        }

        private static Tuple<ArraySizeInferenceResult, long[]> ComputeArrayIndexConstraintsForKnowIndexRanges(ArrayIndexNode node, bool fixedSizedSemantics, int inputRank, int outputRank, ReadOnlyCollection<long> inputArraySizes, List<Terminal> indexTerms, bool firstChunkWithNoConnections, NumberRangeConstraint[] indexRanges, ref bool previousIsOutOfBounds, ref bool previousIsVariable)
        {
            // Computed new output sizes
            var outputSizes = new long[outputRank];
            Tuple<ArraySizeInferenceResult, long[]> computationResult = null;
            var counter = 0;
            bool isArrayIndexOutOfBounds = false;
            for (int dimension = 0; dimension < inputRank; dimension++)
            {
                // Check to see if the index terminal is wired
                var indexTerm = indexTerms[dimension];
                var dimensionLimit = inputArraySizes[dimension];

                if (indexTerm.IsConnected || (dimension == 0 && firstChunkWithNoConnections))
                {
                    var indexRange = indexRanges.ElementAt(dimension);

                    // Check Range specified index
                    // Check to see if this chunk's index is out of bounds
                    if (indexRange != null && indexRange.Min >= 0 && indexRange.Max < dimensionLimit)
                    {
                        // This chunk's index is still in bounds, no change, go onto the next index terminal
                        continue;
                    }

                    // The index is not in bounds
                    if (fixedSizedSemantics && node.NumberOfValidDimensions > 1)
                    {
                        // This is a fixed size output, just remove the dimension from the output and continue to the next array index
                        isArrayIndexOutOfBounds = true;
                        continue;
                    }

                    // Index is variable, can't infer anything - must do default (zero length arrays)
                    if (indexRange != null)
                    {
                        // A range entirely above the size or entirely below 0 gives the default
                        // value. This marks later chunks as out of bounds.
                        if ((indexRange.Max > dimensionLimit && indexRange.Min > dimensionLimit) ||
                            (indexRange.Min < 0 && indexRange.Max < 0))
                        {
                            previousIsOutOfBounds = true;

                            // Both ranges are out of bounds
                            computationResult = new Tuple<ArraySizeInferenceResult, long[]>(ArraySizeInferenceResult.DefaultValueForType, null);
                            break;
                        }
                    }

                    // Having a range crossing the boundary limits or 50..100 should do default (size 0)
                    computationResult = new Tuple<ArraySizeInferenceResult, long[]>(ArraySizeInferenceResult.VariableArray, null);
                    previousIsVariable = true;
                    break;
                }

                // Unwired dimensions copy the input size into the next output slot.
                outputSizes[counter] = dimensionLimit;
                counter++;
            }

            // Only compute the full output dimensions if not out of bounds or previous chunk isn't variable
            if (!previousIsOutOfBounds && !previousIsVariable)
            {
                computationResult = new Tuple<ArraySizeInferenceResult, long[]>(isArrayIndexOutOfBounds ? ArraySizeInferenceResult.DefaultValueForType : ArraySizeInferenceResult.FixedSizeInferred, outputSizes);
            }

            return computationResult;
        }

        private static Tuple<ArraySizeInferenceResult, long[]> ComputeArrayIndexConstraintsForVariableIndexRanges(bool fixedSizedSemantics, int rank, int outputRank, ReadOnlyCollection<long> inputArraySizes, List<Terminal> indexTerms, out bool previousIsVariable)
        {
            // Computed new output sizes
            var outputSizes = new long[outputRank];
            previousIsVariable = false;
            Tuple<ArraySizeInferenceResult, long[]> computationResult;
            // Check to see if this is a fixed size array semantics and report out of bounds
            // This is in the case that a wired contained a range of [-1,0] and thus a previous 1-D
            // fixed size output was computed therefore all other chunks of the input will be
            // out of bounds with respect to the input array, which in the case of fixed array output
            // semantics there just isn't a defined output size.
            if (fixedSizedSemantics && rank > 1)
            {
                if (indexTerms.Any(term => term.IsConnected))
                {
                    int i = 0;
                    int index = 0;

                    // Only unconnected dimensions reach the output, in input order.
                    foreach (var indexTerm in indexTerms)
                    {
                        // Navigate through the connected index terminal
                        if (!indexTerm.IsConnected)
                        {
                            outputSizes[i] = inputArraySizes[index];
                            i++;
                        }

                        index++;
                    }

                    computationResult = new Tuple<ArraySizeInferenceResult, long[]>(ArraySizeInferenceResult.FixedSizeInferred, outputSizes);
                    return computationResult;
                }
            }

            computationResult = new Tuple<ArraySizeInferenceResult, long[]>(ArraySizeInferenceResult.VariableArray, null);
            previousIsVariable = true;
            return computationResult;
        }

        private static NumberRangeConstraint[] GetIndexRangesForWiredChunk(ITerminalConstraintProvider valueProvider, int rank, bool firstChunkWithNoConnections, List<Terminal> indexTerms, out int lastConnectedIndex)
        {
            var indexRanges = new NumberRangeConstraint[rank];

            if (firstChunkWithNoConnections)
            {
                // first chunk with nothing wired uses 0 index
                indexRanges[0] = NumberRangeConstraint.Zero;
                lastConnectedIndex = 0;
            }
            else
            {
                // Search for the index with the biggest "dimensionality", biggest index
                lastConnectedIndex = indexTerms.IndexOf(indexTerms.Last(t => t.IsConnected));
                // Terminals without a known range get null entries.
                indexRanges = indexTerms.Select(t => valueProvider != null && valueProvider.TryGetRangeOnTerminal(t, out var temp) ? temp : null).ToArray();
            }

            return indexRanges;
        }

        /// <summary>
        /// Array subset node size inference.
        /// </summary>
        public static void InferSizeAndFinalizeType(ArraySubsetNode arraySubsetNode, int maximumInferredSize, ITerminalConstraintProvider valueProvider)
        {
            var inputType = arraySubsetNode.ArrayInTerminal.DataType;
            var inputRank = inputType.GetRank();

            var result = InferArraySizes(arraySubsetNode, valueProvider, out var outputSizes);

            switch (result)
            {
                case ArraySizeInferenceResult.FixedSizeInferred:
                    // update the size of the selection output
                    // preserve the fixed size array element types
                    arraySubsetNode.ArrayOutTerminal.DataType = inputType.GetElementTypeUsingEphemeral().MakeArrayUsingEphemeral(outputSizes);
                    break;

                case ArraySizeInferenceResult.VariableArray:
                    // leave the type alone since we dont know what the sizes are going to be
                    // preserve the fixed size array element types
                    arraySubsetNode.ArrayOutTerminal.DataType = inputType.GetElementTypeUsingEphemeral().MakeArrayUsingEphemeral(inputRank);
                    break;

                case ArraySizeInferenceResult.PropagateArrayInput:
                    // The output is the same as the input
                    arraySubsetNode.ArrayOutTerminal.DataType = inputType;
                    break;

                case ArraySizeInferenceResult.DefaultValueForType:
                    throw new InvalidStateException("This result is not valid for this node");

                default:
                    throw new InvalidStateException("We should never get here");
            }
        }

        /// <summary>
        /// Computes the output sizes for auto slice.
        /// </summary>
        public static ArraySizeInferenceResult InferArraySizes(ArraySubsetNode arraySubsetNode, ITerminalConstraintProvider valueProvider, out long[] outputSizes)
        {
            var inputTerminal = arraySubsetNode.ArrayInTerminal;
            outputSizes = null;
            if (IsVariableArray(inputTerminal, valueProvider))
            {
                return ArraySizeInferenceResult.PropagateArrayInput;
            }

            int rank = inputTerminal.DataType.GetRank();

            var inputRankSizes = GetRankSizes(inputTerminal, valueProvider);

            outputSizes = new long[rank];
            int dimension = 0;
            foreach (long dimensionSize in inputRankSizes)
            {
                var length = GetNumberValueForTerminal(arraySubsetNode.GetLengthTerminal(dimension), valueProvider);
                var index = GetNumberValueForTerminal(arraySubsetNode.GetIndexTerminal(dimension), valueProvider);
                var hasIndexInput = arraySubsetNode.GetIndexTerminal(dimension).IsConnected;
                var hasLengthInput = arraySubsetNode.GetLengthTerminal(dimension).IsConnected;

                // Exit if we don't have the values we Require.
                if ((hasIndexInput && index == null) || (hasLengthInput && length == null))
                {
                    // Check to see if the index still falls into a range known to have default output
                    if (valueProvider != null &&
                        valueProvider.TryGetRangeOnTerminal(arraySubsetNode.GetIndexTerminal(dimension), out var indexRange) &&
                        ((length != null && indexRange.Max + length <= dimensionSize) ||
                         (!hasLengthInput && indexRange.Max <= 0)))
                    {
                        index = Number.Zero;
                    }
                    else
                    {
                        // Otherwise return variable array
                        return ArraySizeInferenceResult.VariableArray;
                    }
                }

                // Index is not wired or has value less than zero - set to zero
                if (!hasIndexInput || index < 0)
                {
                    index = Number.Zero;
                }

                if (!hasLengthInput)
                {
                    // An unwired length takes the rest of the dimension from the index.
                    length = dimensionSize;
                }

                var sizeToSet = Number.Zero;
                // If the index and length  are still within "range".
                if (index < dimensionSize && length > 0)
                {
                    // A length that runs past the end is clamped. Example: size 10, index 7 and
                    // length 5 give 3.
                    if (index + length > dimensionSize)
                    {
                        // If the length would pull from beyond the end of this dimension,
                        // just return the size from the index to the end of the dimension
                        sizeToSet = dimensionSize - index;
                    }
                    else
                    {
                        // Otherwise set the index subset length
                        sizeToSet = length;
                    }
                }

                // A zero size in any dimension empties the whole subset, so every dimension is
                // reset to 0 and the loop stops.
                if (sizeToSet != Number.Zero)
                {
                    // If the size to set is initialized (greater than 0 and therefore haven't hit dimensionality collapsing)
                    // set the output
                    outputSizes[dimension] = (long)sizeToSet;
                }
                else
                {
                    // Otherwise set the output to zero and break job is done
                    // Reset to rank
                    outputSizes = new long[rank];
                    break;
                }

                dimension++;
            }

            // Finished inference
            return ArraySizeInferenceResult.FixedSizeInferred;
        }

        /// <summary>
        /// Infers the output array size for an initialize array node.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Called in Native")]
        public static void InferSizeAndFinalizeType(InitializeArrayNode initializeArrayNode, ValriTor elementType, int maximumInferredSize, ITerminalConstraintProvider valueProvider)
        {
            var result = InferArraySizes(initializeArrayNode, valueProvider, out var outputSizes);

            switch (result)
            {
                case ArraySizeInferenceResult.FixedSizeInferred:
                    // Any dimension above the limit keeps the output variable with the same rank.
                    if (outputSizes.All(s => s <= maximumInferredSize))
                    {
                        initializeArrayNode.ArrayOutTerminal.DataType = elementType.MakeArrayUsingEphemeral(outputSizes);
                    }
                    else
                    {
                        initializeArrayNode.ArrayOutTerminal.DataType = elementType.MakeArrayUsingEphemeral(initializeArrayNode.NumberOfDimensions);
                    }

                    break;

                case ArraySizeInferenceResult.VariableArray:
                    // Setting the type so that native will match what the infer sizes function did
                    initializeArrayNode.ArrayOutTerminal.DataType = elementType.MakeArrayUsingEphemeral(initializeArrayNode.NumberOfDimensions);
                    break;

                case ArraySizeInferenceResult.PropagateArrayInput:
                    throw new InvalidStateException("This result is not valid for this node");

                case ArraySizeInferenceResult.DefaultValueForType:
                    throw new InvalidStateException("This result is not valid for this node");

                default:
                    throw new InvalidStateException("We should never get here");
            }
        }

        /// <summary>
        /// Computes the output sizes for initialize array.
        /// </summary>
        public static ArraySizeInferenceResult InferArraySizes(InitializeArrayNode initializeArrayNode, ITerminalConstraintProvider valueProvider, out long[] outputSizes)
        {
            outputSizes = new long[initializeArrayNode.NumberOfDimensions];
            for (int i = 0; i < initializeArrayNode.NumberOfDimensions; i++)
            {
                Number dimensionSizeValue = GetNumberValueForTerminal(initializeArrayNode.GetDimensionSizeTerminal(i), valueProvider);

                // A single unknown dimension size makes the result variable, even when the other
                // sizes are known.
                if (dimensionSizeValue == null)
                {
                    return ArraySizeInferenceResult.VariableArray;
                }

                // A dimension size of zero or below leaves that dimension at 0. The other
                // dimensions keep their values.
                if (dimensionSizeValue > 0)
                {
                    outputSizes[i] = (long)dimensionSizeValue;
                }
            }

            return ArraySizeInferenceResult.FixedSizeInferred;
        }

        /// <summary>
        /// Infers the arrayOut and deletedPortion sizes for a delete from array node.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Called in Native")]
        public static void InferSizeAndFinalizeType(DeleteFromArrayNode deleteFromArray, ValriTor tempDeletedPortionType, int maximumInferredSize, ITerminalConstraintProvider valueProvider)
        {
            var inputType = deleteFromArray.ArrayInTerminal.DataType;

            var result = InferArraySizes(deleteFromArray, valueProvider, out var arrayOutputSizes, out var deletedPortionSizes);

            switch (result)
            {
                case ArraySizeInferenceResult.FixedSizeInferred:
                    // update the size of the selection output, preserving the fixed size array element types
                    deleteFromArray.ArrayOutTerminal.DataType = inputType.GetElementTypeUsingEphemeral().MakeArrayUsingEphemeral(arrayOutputSizes);
                    deleteFromArray.DeletedPortionTerminal.DataType = inputType.GetElementTypeUsingEphemeral().MakeArrayUsingEphemeral(deletedPortionSizes);
                    break;

                case ArraySizeInferenceResult.VariableArray:
                    // Declared deleted portion of array to be an array of rank and size same
                    // as the whole array. This is the maximum size of the deletedportion output
                    deleteFromArray.DeletedPortionTerminal.DataType = tempDeletedPortionType.IsFixedSizeArray()
                        ? tempDeletedPortionType.GetElementTypeUsingEphemeral().MakeArray(tempDeletedPortionType.GetRank())
                        : tempDeletedPortionType;
                    deleteFromArray.ArrayOutTerminal.DataType = inputType.IsFixedSizeArray() ? inputType.GetElementTypeUsingEphemeral().MakeArray(inputType.GetRank()) : inputType;
                    break;

                case ArraySizeInferenceResult.PropagateArrayInput:
                    throw new InvalidStateException("This result is not valid for this node");

                case ArraySizeInferenceResult.DefaultValueForType:
                    throw new InvalidStateException("This result is not valid for this node");

                default:
                    throw new InvalidStateException("We should never get here");
            }
        }

        /// <summary>
        /// Computes the output sizes for delete from array.
        /// </summary>
        public static ArraySizeInferenceResult InferArraySizes(DeleteFromArrayNode deleteFromArray, ITerminalConstraintProvider valueProvider, out long[] arrayOutputSizes, out long[] deletedPortionSizes)
        {
            var arrayInputTerminal = deleteFromArray.ArrayInTerminal;
            deletedPortionSizes = null;
            arrayOutputSizes = null;

            if (IsVariableArray(arrayInputTerminal, valueProvider))
            {
                return ArraySizeInferenceResult.VariableArray;
            }

            var inputRankSizes = GetRankSizes(arrayInputTerminal, valueProvider);

            // Get the delete length from the length input terminal
            var length = GetNumberValueForTerminal(deleteFromArray.LengthTerminal, valueProvider);
            bool hasLengthInput = deleteFromArray.LengthTerminal.IsConnected;
            if (length == null)
            {
                // A wired length with no known constant cannot be sized, so the result is
                // variable.
                if (hasLengthInput)
                {
                    return ArraySizeInferenceResult.VariableArray;
                }

                // An unwired length defaults to deleting one element.
                length = (Number)1;
            }

            // If the length is negative it would cause 0-sized output dims.
            if (length < 0)
            {
                length = 0;
            }

            var arrayIndexDimension = -1;
            Number arrayIndex = Number.Zero;

            // Only the first wired index dimension is used. Later wired indexes are ignored for
            // sizing.
            for (int i = 0; i < deleteFromArray.NumberOfValidDimensions; i++)
            {
                Terminal indexTerm = deleteFromArray.GetIndexTerminal(i);

                if (indexTerm.IsConnected)
                {
                    // This dimension index is wired - use it for inference
                    arrayIndexDimension = i;

                    arrayIndex = GetNumberValueForTerminal(indexTerm, valueProvider);
                    if (arrayIndex == null)
                    {
                        // The index value is unknown, but its whole range [Min, Max] plus the
                        // length fits inside the dimension. That is enough to fix the sizes, so
                        // the index is treated as 0.
                        if (valueProvider != null && valueProvider.TryGetRangeOnTerminal(indexTerm, out var arrayIndexRange) &&
                            arrayIndexRange.Min >= 0 && arrayIndexRange.Max + length <= inputRankSizes[i])
                        {
                            // Index still falls within input array but delete length extends beyond bounds, report no
                            // delete just output values
                            arrayIndex = Number.Zero;
                            break;
                        }

                        return ArraySizeInferenceResult.VariableArray;
                    }

                    break;
                }
            }

            // If no index terminals are wired, the array index is at the end, created as a convenience for index and delete
            // when there are no index wires connected
            if (arrayIndexDimension == -1)
            {
                arrayIndexDimension = 0;
                // With no index wired, the delete takes the last `length` elements of dimension 0.
                // Example: size 10 and length 1 give index 9. A length larger than the size makes
                // this negative, which the branch below handles.
                arrayIndex = inputRankSizes[arrayIndexDimension] - length;
            }

            // Compute the outputs given known inputs
            var outputDimension0 = Number.Zero;

            // Determine the chunk of the input two output arrays are based on
            if ((arrayIndex + length > 0) && (arrayIndex < inputRankSizes[arrayIndexDimension]))
            {
                // A negative start only deletes the part that falls inside the array. Example:
                // index -2 with length 5 deletes 3 elements.
                if (arrayIndex < 0)
                {
                    // Whole length should be output
                    outputDimension0 = arrayIndex + length;
                }
                else if (arrayIndex + length < inputRankSizes[arrayIndexDimension])
                {
                    // Length does not exceed dimension
                    outputDimension0 = length;
                }
                else
                {
                    // The span runs past the end, so only the tail is deleted. Example: size 10,
                    // index 8, length 5 delete 2 and leave 8.
                    outputDimension0 = inputRankSizes[arrayIndexDimension] - arrayIndex;
                }
            }

            // This caps the deleted count at the dimension size, so outputDimension1 below is
            // never negative.
            outputDimension0 = (outputDimension0 > inputRankSizes[arrayIndexDimension]) ? inputRankSizes[arrayIndexDimension] : outputDimension0;
            var outputDimension1 = inputRankSizes[arrayIndexDimension] - outputDimension0;

            // When the length is unwired a single element is deleted, so the deleted portion drops
            // the indexed dimension and has one rank less.
            var arrayOutputDims = hasLengthInput ? arrayInputTerminal.DataType.GetRank() : arrayInputTerminal.DataType.GetRank() - 1;
            var deletedPortionDims = arrayInputTerminal.DataType.GetRank();

            var arrayOutputZeroSized = outputDimension1 <= 0;
            var deletedPortionZeroSized = outputDimension0 <= 0;

            // Allocate the outputs
            deletedPortionSizes = new long[arrayOutputDims];
            arrayOutputSizes = new long[deletedPortionDims];

            if (!arrayOutputZeroSized)
            {
                // Copy the dimensions
                for (int i = 0; i < inputRankSizes.Count; i++)
                {
                    arrayOutputSizes[i] = inputRankSizes[i];
                }

                // Update array output
                arrayOutputSizes[arrayIndexDimension] = (long)outputDimension1;
            }

            if (!deletedPortionZeroSized)
            {
                // Make deleted portion relative to array input so use ranks to
                // determine copying
                int counter = 0;
                for (int i = 0; i < deletedPortionDims; i++)
                {
                    // The indexed dimension takes the deleted count, or is skipped when the length
                    // is unwired. Every other dimension copies the input size.
                    if (i == arrayIndexDimension)
                    {
                        if (!hasLengthInput)
                        {
                            continue;
                        }

                        deletedPortionSizes[counter] = (long)outputDimension0;
                    }
                    else
                    {
                        deletedPortionSizes[counter] = inputRankSizes[i];
                    }

                    counter++;
                }
            }

            return ArraySizeInferenceResult.FixedSizeInferred;
        }

        /// <summary>
        /// Infers the output arrays sizes for a Split 1D array node.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Called in Native")]
        public static void InferSizeAndFinalizeType(Split1DArrayPrimitive split1DArray, int maximumInferredSize, ITerminalConstraintProvider valueProvider)
        {
            ValriTor inputType = split1DArray.ArrayInTerminal.DataType;
            var elementType = inputType.GetElementTypeUsingEphemeral();
            var result = InferArraySizes(split1DArray, valueProvider, out var firstArraySize, out var secondArraySize);

            switch (result)
            {
                case ArraySizeInferenceResult.VariableArray:
                    // varray of single element type (e.g. double, int32, etc)
                    split1DArray.BeforeArrayTerminal.DataType = elementType.MakeArrayUsingEphemeral(1);
                    split1DArray.AfterArrayTerminal.DataType = elementType.MakeArrayUsingEphemeral(1);
                    break;

                case ArraySizeInferenceResult.FixedSizeInferred:
                    split1DArray.BeforeArrayTerminal.DataType = elementType.MakeArrayUsingEphemeral(firstArraySize);
                    split1DArray.AfterArrayTerminal.DataType = elementType.MakeArrayUsingEphemeral(secondArraySize);
                    break;

                case ArraySizeInferenceResult.PropagateArrayInput:
                    throw new InvalidStateException("This result is not valid for this node");

                case ArraySizeInferenceResult.DefaultValueForType:
                    throw new InvalidStateException("This result is not valid for this node");

                default:
                    throw new InvalidStateException("We should never get here");
            }
        }

        /// <summary>
        /// This returns the sizes of the before and after arrays for the node after computing them.
        /// </summary>
        public static ArraySizeInferenceResult InferArraySizes(Split1DArrayPrimitive split1DArray, ITerminalConstraintProvider valueProvider, out long[] firstArraySizes, out long[] secondArraySizes)
        {
            firstArraySizes = null;
            secondArraySizes = null;

            // throw type-prop error
            if (HasMultidimensionalArrayTerminals(split1DArray))
            {
                return ArraySizeInferenceResult.VariableArray;
            }

            Number index = GetNumberValueForTerminal(split1DArray.IndexInTerminal, valueProvider);
            if (index == null)
            {
                return ArraySizeInferenceResult.VariableArray;
            }

            // get the length of the input array to decide which fork must be taken (out of bounds vs. in bounds)
            long? inputLength = TryGetOneDimFixedSize(split1DArray.ArrayInTerminal, valueProvider);
            if (inputLength == null)   // array is variable-size, therefore don't know which fork to take
            {
                return ArraySizeInferenceResult.VariableArray;
            }

            // we know which fork to take now
            // if index is less than zero, then the entire array goes in the second output
            // if index greater than size of input array, entire array goes in first output
            var firstArraySize = index <= 0 ? 0 : (index < inputLength.Value ? index : inputLength.Value);
            // The index is clamped to [0, inputLength], so the second size is never negative.
            // Example: length 10 with index -3 gives sizes 0 and 10, and with index 12 gives 10
            // and 0.
            index = firstArraySize;
            var secondArraySize = inputLength.Value - index; // index was clamped to within in range [0, inputArray.size]
            firstArraySizes = new[] { (long)firstArraySize };
            secondArraySizes = new[] { (long)secondArraySize };

            return ArraySizeInferenceResult.FixedSizeInferred;
        }

        /// <summary>
        /// Infers the output array size for a Reshape array node.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Called in Native")]
        public static void InferSizeAndFinalizeType(ReshapeArrayNode reshapeArray, int maximumInferredSize, ITerminalConstraintProvider valueProvider)
        {
            ValriTor elementType = reshapeArray.ArrayInTerminal.DataType.GetElementTypeUsingEphemeral();

            var result = InferArraySizes(reshapeArray, valueProvider, out var outputSizes);

            switch (result)
            {
                case ArraySizeInferenceResult.FixedSizeInferred:
                    if (reshapeArray.ArrayInTerminal.DataType.IsFixedSizeArray() || outputSizes.All(d => d <= maximumInferredSize))
                    {
                        // Set the type for the reshape with the proper dimensions
                        reshapeArray.ArrayOutTerminal.DataType = elementType.MakeArrayUsingEphemeral(outputSizes);
                    }
                    else
                    {
                        reshapeArray.ArrayOutTerminal.DataType = elementType.MakeArrayUsingEphemeral(reshapeArray.NumberOfDimensions);
                    }

                    break;

                case ArraySizeInferenceResult.VariableArray:
                    // Just set the output array to rank of the number variable dimensions
                    reshapeArray.ArrayOutTerminal.DataType = elementType.MakeArrayUsingEphemeral(reshapeArray.NumberOfDimensions);
                    break;

                case ArraySizeInferenceResult.PropagateArrayInput:
                    throw new InvalidStateException("This result is not valid for this node");

                case ArraySizeInferenceResult.DefaultValueForType:
                    throw new InvalidStateException("This result is not valid for this node");

                default:
                    throw new InvalidStateException("We should never get here");
            }
        }

        /// <summary>
        /// Computes the output sizes of reshape array based on inputs.
        /// </summary>
        public static ArraySizeInferenceResult InferArraySizes(ReshapeArrayNode reshapeArray, ITerminalConstraintProvider valueProvider, out long[] outputSizes)
        {
            outputSizes = null;
            // Every dimension size must be a known constant. One unknown value makes the whole
            // result variable.
            var values = Enumerable.Range(0, reshapeArray.NumberOfDimensions).Select(d => GetNumberValueForTerminal(reshapeArray.GetDimensionSizeTerminal(d), valueProvider)).ToList();

            // If any of the inputs are null then we can't make any decisions on the output array size based on the values.
            if (values.Any(v => v == null))
            {
                return ArraySizeInferenceResult.VariableArray;
            }
            outputSizes = new long[reshapeArray.NumberOfDimensions];

            // If any requested size is zero or negative the output is empty, so all dimensions
            // stay 0 rather than only that one.
            if (!values.Any(v => v <= Number.Zero))
            {
                outputSizes = values.Select(d => (long)d).ToArray();
            }

            return ArraySizeInferenceResult.FixedSizeInferred;
        }

        /// <summary>
        /// Given a set of input arrays interleaves the arrays to create 1D output arrays.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Called in Native")]
        public static void InferSizeAndFinalizeType(InterleaveArrayNode interleaveArray, ValriTor widestType, int maximumInferredSize, ITerminalConstraintProvider terminalConstraintProvider)
        {
            ValriTor outputArrayType;

            var result = InferArraySizes(interleaveArray, terminalConstraintProvider, out var size);

            switch (result)
            {
                case ArraySizeInferenceResult.FixedSizeInferred:
                    outputArrayType = widestType.MakeArrayUsingEphemeral(new[] { size });
                    break;

                case ArraySizeInferenceResult.VariableArray:
                    outputArrayType = widestType.MakeArrayUsingEphemeral(1);
                    break;

                case ArraySizeInferenceResult.PropagateArrayInput:
                    throw new InvalidStateException("This result is not valid for this node");

                case ArraySizeInferenceResult.DefaultValueForType:
                    throw new InvalidStateException("This result is not valid for this node");

                default:
                    throw new InvalidStateException("We should never get here");
            }

            // Based on what was computed earlier as widest types we might need to propagate
            // special types from the widest input type. In auto-casting mode there may have been
            // casts introduced. If a typedef was never cast to another internal type,
            // we don't want to assign it the uwidest type. It should remain the typedef.
            foreach (var input in interleaveArray.InputTerminals)
            {
                // A typedef input that equals the computed type is reused as the output type, so
                // the typedef survives.
                if (input.DataType.IsTypedef() && input.DataType.EqualsWithoutModifiers(outputArrayType))
                {
                    outputArrayType = input.DataType;
                    break;
                }
            }

            // Set the output type
            interleaveArray.ArrayOutTerminal.DataType = outputArrayType;

            // Update the inputs to be arrays, preserving the size and element type we know
            // They may already be the right types if widest was wired.
            foreach (var input in interleaveArray.InputTerminals)
            {
                if (result == ArraySizeInferenceResult.FixedSizeInferred)
                {
                    // Each input is retyped to its own fixed size with the widest element type, so
                    // the inputs can keep different lengths.
                    input.UpdateTypeRespectingTypedef(widestType.MakeArrayUsingEphemeral(new[] { GetOneDimFixedSize(input, terminalConstraintProvider) }));
                }
                else
                {
                    input.DataType = outputArrayType;
                }
            }
        }

        /// <summary>
        /// This function computes the array output dimensions.
        /// </summary>
        public static ArraySizeInferenceResult InferArraySizes(InterleaveArrayNode interleaveArray, ITerminalConstraintProvider terminalConstraintProvider, out long size)
        {
            // We know all the inputs are 1-D arrays by type prop rules. They may be fixed or variable size.
            // If we get all fixed size then we can determine the size from the min of all inputs and
            // multiply by the number of inputs  -- otherwise defer to native code.
            bool allFixed = interleaveArray.InputTerminals.All(x => IsOneDimFixedSizeArray(x, terminalConstraintProvider));
            size = 0;
            if (allFixed)
            {
                var minSize = interleaveArray.InputTerminals.Select(x => GetOneDimFixedSize(x, terminalConstraintProvider)).Min();
                // Interleave takes the same number of elements from each input, so the shortest
                // input bounds the output. Example: input sizes 4, 6 and 5 give 4 * 3 = 12.
                size = (int)minSize * interleaveArray.InputTerminals.Count;
                return ArraySizeInferenceResult.FixedSizeInferred;
            }
            // A zero-sized fixed input makes the output empty even when other inputs are variable.
            // Size stays 0 in that case.
            if (AnyZeroSizedInputs(interleaveArray, terminalConstraintProvider))
            {
                return ArraySizeInferenceResult.FixedSizeInferred;
            }

            return ArraySizeInferenceResult.VariableArray;
        }

        /// <summary>
        /// Decimate1DArray node
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Called in Native")]
        public static void InferSizeAndFinalizeType(Decimate1DArrayNode decimate1DArray, int maximumInferredSize, ITerminalConstraintProvider terminalConstraintProvider)
        {
            var inputArray = decimate1DArray.ArrayInTerminal.DataType;
            long size;
            // Start with input array as default
            var outputDataType = inputArray;
            var result = InferArraySizes(decimate1DArray, terminalConstraintProvider, out size);
            switch (result)
            {
                case ArraySizeInferenceResult.FixedSizeInferred:
                    outputDataType = inputArray.GetElementTypeUsingEphemeral().MakeArrayUsingEphemeral(new[] { size });
                    // This continues into the VariableArray case so that the computed type is
                    // written to every output terminal.
                    goto case ArraySizeInferenceResult.VariableArray;

                case ArraySizeInferenceResult.PropagateArrayInput:
                    throw new InvalidStateException("This result is not valid for this node");

                case ArraySizeInferenceResult.DefaultValueForType:
                    throw new InvalidStateException("This result is not valid for this node");

                case ArraySizeInferenceResult.VariableArray:
                    // Update the output wires
                    foreach (var t in decimate1DArray.OutputTerminals)
                    {
                        t.DataType = outputDataType;
                    }

                    break;
                default:
                    throw new InvalidStateException("We should never get here");
            }
        }

        /// <summary>
        /// Inference method that computes the output array size using terminal constraint provider.
        /// </summary>
        public static ArraySizeInferenceResult InferArraySizes(Decimate1DArrayNode decimate1DArray, ITerminalConstraintProvider terminalConstraintProvider, out long size)
        {
            size = 0;
            var arrayInputTerm = decimate1DArray.ArrayInTerminal;

            // Output array size of the node depends on the array size of the input and number of outputs
            if (IsOneDimFixedSizeArray(arrayInputTerm, terminalConstraintProvider))
            {
                long dimSize = GetOneDimFixedSize(arrayInputTerm, terminalConstraintProvider);
                // Integer division drops the remainder. Example: 10 elements over 3 outputs give 3
                // per output.
                size = (int)dimSize / decimate1DArray.OutputTerminals.Count;
                return ArraySizeInferenceResult.FixedSizeInferred;
            }
            else
            {
                return ArraySizeInferenceResult.VariableArray;
            }
        }

        /// <summary>
        /// ArrayMaxAndMin primitive size inference.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Called in Native")]
        public static void InferSizeAndFinalizeType(ArrayMaxAndMinPrimitive arrayMaxAndMin, int maximumInferredSize)
        {
            // A 1-D input gives scalar index outputs, so there is nothing to size.
            if (arrayMaxAndMin.ArrayInTerminal.DataType.GetRank() <= 1)
            {
                // For 1-D the outputs are scalars
            }
            else
            {
                // Old results for DL for Max & Min when performed on input arrays of rank > 1 is
                // to output 1-D arrays of the total sizes of the input, fall back to that version,
                // the output scalar semantics weren't appropriate, can't mix 1-D, 2-D, 3-D indecis...

                var result = InferArraySizes(arrayMaxAndMin, out var size);

                switch (result)
                {
                    case ArraySizeInferenceResult.FixedSizeInferred:
                        // Output type is Int32 1D array
                        // If the size of the output is within the maximum inferred size then convert it to an array of fixed size
                        if (size <= maximumInferredSize)
                        {
                            var outputType = SolvaNia.Int32.MakeFixedSizeArray(size);
                            arrayMaxAndMin.MaxIndexTerminal.DataType = outputType;
                            arrayMaxAndMin.MinIndexTerminal.DataType = outputType;
                        }

                        break;

                    case ArraySizeInferenceResult.VariableArray:
                        throw new InvalidStateException("This result is not valid for this node");

                    case ArraySizeInferenceResult.PropagateArrayInput:
                        throw new InvalidStateException("This result is not valid for this node");

                    case ArraySizeInferenceResult.DefaultValueForType:
                        throw new InvalidStateException("This result is not valid for this node");

                    default:
                        throw new InvalidStateException("We should never get here");
                }
            }
        }

        /// <summary>
        /// ArrayMaxAndMin primitive size inference.
        /// </summary>
        public static ArraySizeInferenceResult InferArraySizes(ArrayMaxAndMinPrimitive arrayMaxAndMin, out long indexTerminalsSize)
        {
            // Output index terminals sizes are determined by the rank of the input array
            indexTerminalsSize = arrayMaxAndMin.ArrayInTerminal.DataType.GetRank();
            return ArraySizeInferenceResult.FixedSizeInferred;
        }

        /// <summary>
        /// Transpose 2D array primitive size inference.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Called in Native")]
        public static void InferSizeAndFinalizeType(Transpose2DArrayPrimitive transpose2DArray, int maximumInferredSize, ITerminalConstraintProvider terminalConstraintProvider)
        {
            var result = InferArraySizes(transpose2DArray, terminalConstraintProvider, out var outputSizes);

            switch (result)
            {
                case ArraySizeInferenceResult.FixedSizeInferred:
                    // Output type is bigger dimensions first
                    // If the size of the output is less than the maximum then convert it to an array of fixed size
                    if (outputSizes.All(s => s <= maximumInferredSize))
                    {
                        transpose2DArray.OutputTerminal.DataType = transpose2DArray.InputTerminal.DataType.GetElementTypeUsingEphemeral().MakeFixedSizeArray(outputSizes);
                    }

                    break;

                case ArraySizeInferenceResult.PropagateArrayInput:
                    throw new InvalidStateException("This result is not valid for this node");

                case ArraySizeInferenceResult.DefaultValueForType:
                    throw new InvalidStateException("This result is not valid for this node");

                default:
                    throw new InvalidStateException("We should never get here");

                case ArraySizeInferenceResult.VariableArray:
                    break;
            }
        }

        /// <summary>
        /// Transpose 2D array primitive size inference.
        /// </summary>
        public static ArraySizeInferenceResult InferArraySizes(Transpose2DArrayPrimitive transpose2DArray, ITerminalConstraintProvider terminalConstraintProvider, out long[] outputSizes)
        {
            outputSizes = null;
            var inputTerminal = transpose2DArray.InputTerminal;

            // Input array size of the node depends on the array size of the input of the input terminal
            if (IsFixedSizeArray(inputTerminal, terminalConstraintProvider))
            {
                var rankSizes = GetRankSizes(inputTerminal, terminalConstraintProvider);
                // The dimension order is reversed. Example: [3, 5] becomes [5, 3].
                outputSizes = rankSizes.Reverse().ToArray();
                return ArraySizeInferenceResult.FixedSizeInferred;
            }
            else
            {
                return ArraySizeInferenceResult.VariableArray;
            }
        }

        /// <summary>
        /// Checks if the given Dfir terminal has a variable array type.
        /// </summary>
        /// <param name="terminal">Dfir terminal</param>
        /// <param name="arraySizeProvider">The terminal constraint provider array sizes if available.</param>
        /// <returns>Whether it has a variable array type</returns>
        [SuppressMessage("Microsoft.Performance", "CA1814:PreferJaggedArraysOverMultidimensional", MessageId = "System.Boolean[0:,0:]", Justification = "Called in Native")]
        public static bool IsVariableArray(Terminal terminal, ITerminalConstraintProvider arraySizeProvider)
        {
            // A non-array terminal is neither variable nor fixed.
            return terminal.DataType.IsArray() && !IsFixedSizeArray(terminal, arraySizeProvider);
        }

        /// <summary>
        /// Checks if the given Dfir terminal's type or constraint is a fixed size array type.
        /// </summary>
        /// <param name="terminal">Dfir terminal</param>
        /// <param name="arraySizeProvider">The terminal constraint provider array sizes if available.</param>
        /// <returns>Whether it has a fixed size array type</returns>
        [SuppressMessage("Microsoft.Performance", "CA1814:PreferJaggedArraysOverMultidimensional", MessageId = "System.Boolean[0:,0:]", Justification = "Called in Native")]
        public static bool IsFixedSizeArray(Terminal terminal, ITerminalConstraintProvider arraySizeProvider)
        {
            if (!terminal.DataType.IsArray())
            {
                return false;
            }

            if (terminal.DataType.IsFixedSizeArray())
            {
                return true;
            }

            // The type of the terminal could be variable array. But it's possible to be connected to a constant inside DFIR.
            if (arraySizeProvider != null && arraySizeProvider.TryGetArraySizeOnTerminal(terminal, out _))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Checks if the given Dfir terminal has a one dimension fixed size array type.
        /// </summary>
        /// <param name="terminal">Dfir terminal</param>
        /// <param name="arraySizeProvider">The terminal constraint provider array sizes if available.</param>
        /// <returns>Whether it has a one dimension fixed size array type</returns>
        [SuppressMessage("Microsoft.Performance", "CA1814:PreferJaggedArraysOverMultidimensional", MessageId = "System.Boolean[0:,0:]", Justification = "Called in Native")]
        public static bool IsOneDimFixedSizeArray(Terminal terminal, ITerminalConstraintProvider arraySizeProvider)
        {
            return terminal.DataType.IsArray() && terminal.DataType.GetRank() == 1 && IsFixedSizeArray(terminal, arraySizeProvider);
        }

        /// <summary>
        /// Returns the size of a one dim fixed size array Dfir terminal.
        /// </summary>
        public static long GetOneDimFixedSize(Terminal terminal, ITerminalConstraintProvider arraySizeProvider)
        {
            if (!IsOneDimFixedSizeArray(terminal, arraySizeProvider))
            {
                throw new InvalidStateException();
            }

            return TryGetOneDimFixedSize(terminal, arraySizeProvider).Value;
        }

        /// <summary>
        /// Returns the size of a one dim fixed size array Dfir terminal
        /// </summary>
        public static long? TryGetOneDimFixedSize(Terminal terminal, ITerminalConstraintProvider arraySizeProvider)
        {
            if (terminal.DataType.IsOneDimFixedSizeArray())
            {
                return terminal.DataType.GetOneDimFixedSize();
            }

            // The type of the terminal could be variable array. But it's possible to be connected to a constant inside DFIR.
            if (terminal.DataType.IsArray() && terminal.DataType.GetRank() == 1 && arraySizeProvider != null && arraySizeProvider.TryGetArraySizeOnTerminal(terminal, out var arraySize))
            {
                // The terminal is 1-D, so the first size is the only one.
                return arraySize.ArraySizes.First();
            }

            return null;
        }

        /// <summary>
        /// Tries to return the rank sizes of a fixed size array Dfir terminal.
        /// </summary>
        public static ReadOnlyCollection<long> TryGetRankSizes(Terminal terminal, ITerminalConstraintProvider arraySizeProvider)
        {
            if (terminal.DataType.IsFixedSizeArray())
            {
                return new ReadOnlyCollection<long>(terminal.DataType.GetRankSizes());
            }

            // The type of the terminal could be variable array. But it's possible to be connected to a constant inside DFIR.
            if (arraySizeProvider != null &&
                terminal.DataType.IsArray() &&
                arraySizeProvider.TryGetArraySizeOnTerminal(terminal, out IArraySizeConstraint arraySize))
            {
                return arraySize.ArraySizes;
            }

            return null;
        }

        /// <summary>
        /// Returns the rank sizes of a fixed size array Dfir terminal.
        /// </summary>
        public static ReadOnlyCollection<long> GetRankSizes(Terminal terminal, ITerminalConstraintProvider arraySizeProvider)
        {
            if (!IsFixedSizeArray(terminal, arraySizeProvider))
            {
                throw new InvalidStateException();
            }

            // This throws first when the terminal is not fixed size, so the result is never null.
            return TryGetRankSizes(terminal, arraySizeProvider);
        }

        /// <summary>
        /// Gets the constant value from a terminal that is connected to a constant, either directly
        /// from a Dfir constant or from another valued terminal.
        /// </summary>
        internal static Number GetNumberValueForTerminal(Terminal terminal, ITerminalConstraintProvider constraintProvider)
        {
            if (constraintProvider != null && constraintProvider.TryGetConstantOnTerminal(terminal, out var valueConstraint))
            {
                // The dynamic cast uses the runtime conversion from the stored value to Number.
                return (Number)(dynamic)valueConstraint.Value;
            }
            var constant = TryGetConnectedConstant(terminal);
            if (constant == null)
            {
                return null;
            }

            var outputTerminal = constant.OutputTerminal;
            // There may be an adding an element, build array, vs. one from Dfir constant mismatch
            // Cast from signed to unsigned and vice-versa has been disabled since the semantic analysis layer doesn't
            // support Native's allowance for that conversion.
            if (!(outputTerminal.DataType.IsNumeric() || outputTerminal.DataType.IsBoolean()) || outputTerminal.DataType.IsComplex())
            {
                return null;
            }

            // We get the Value as an object here, and since we only support constants used as sizes to be numeric value constants, we assume we have a number value constant.
            // In case the cast is invalid, this will blow up, but the constantness of the input should be checked prior to this so that shouldn't happen.
            if (constant.Value is bool)
            {
                // A boolean constant counts as 1 or 0.
                return ((bool)constant.Value) ? Number.One : Number.Zero;
            }
            else
            {
                return (Number)(dynamic)constant.Value;
            }
        }

        /// <summary>
        /// Tries to match the terminal to a constant node either directly or through an
        /// indirection. The term indirection is used to mean that the feeding node is
        /// NOT a constant node. In this case we just go back upstream to find if the
        /// driving source is eventually a constant node. An example of this would be
        /// opaque expression nodes, build arrays, or converts.
        /// </summary>
        private static Constant TryGetConnectedConstant(Terminal terminal)
        {
            if (!terminal.IsConnected)
            {
                return null;
            }

            var driverTerminal = terminal.GetUltimateSourceTerminal();
            if (driverTerminal != null)
            {
                // The search continues through coercions, so a converted constant still yields its
                // value.
                if (driverTerminal.ParentNode is CoercionNode)
                {
                    return TryGetConnectedConstant(driverTerminal.ParentNode.InputTerminals.First());
                }
                return driverTerminal.ParentNode as Constant;
            }
            return null;
        }

        internal static bool HasMultidimensionalArrayTerminals(Node node)
        {
            return node.Terminals.Any(t => t.DataType.IsArray() && t.DataType.GetRank() > 1);
        }

        /// <summary>
        /// Set whether array fixed size inference should be performed using a Boolean attribute on the node.
        /// </summary>
        public static void SetDoNotInferArrayFixedSizes(Node node, bool doNotInferArrayFixedSizes)
        {
            node.SetAttribute(GetDoNotInferArrayFixedSizesToken(node), doNotInferArrayFixedSizes);
        }

        /// <summary>
        /// Context may require the array fixed size propagation be turned off.
        /// Applies to auto-indexing in Index & Bundle, and cluster interior fixed sizes of shift registers.
        /// Gets whether array fixed size inference should be performed using a Boolean attribute on the node.
        /// When this value is true, we will do array sizes propagation without fixed sizes.
        /// Anything here will have its output allocated based on the runtime size of the inputs.
        /// The value will be false by default causing fixed size inference unless this is overridden by parent node context.
        /// </summary>
        public static bool GetDoNotInferArrayFixedSizes(Node node)
        {
            var token = GetDoNotInferArrayFixedSizesToken(node);
            // An absent attribute means false, so inference is on by default.
            return node.HasAttributeStorage(token) && node.GetAttribute<bool>(token);
        }

        /// <summary>
        /// Gets the attribute token holding whether array fixed size inference should be turned off for the node.
        /// </summary>
        private static SparseAttributeToken<bool> GetDoNotInferArrayFixedSizesToken(this Node node)
        {
            return node.DfirRoot.GetOrCreateNamedSparseAttributeToken<bool>(new AttributeDescriptor("DoNotInferArrayFixedSizes", true));
        }

        /// <summary>
        /// Enables resolution on the immediate upstream node of the given property.
        /// Removes the attribute if it is the only consumer, otherwise it will copy the node.
        /// </summary>
        /// <param name="propertyNode">the property node whose upstream is to be modified to have resolution enabled. </param>
        /// <param name="newNodes">list of new nodes to include in optimization since they are not part of the original copy set</param>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static void EnableResolutionOnUpstreamNode(PropertyNode propertyNode, ICollection<Node> newNodes)
        {
            var upstreamTerminal = WiringHelpers.GetImmediateSourceTerminal(propertyNode.InstanceInTerminal);
            var upstreamNode = upstreamTerminal.ParentNode;

            if (!GetDoNotInferArrayFixedSizes(upstreamNode))
            {
                return;
            }

            // With the property as the only consumer, the flag can be cleared on the node itself.
            // Otherwise a copy is made so other consumers keep their behavior.
            if (upstreamTerminal.GetImmediateSinkTerminals().Count() == 1)
            {
                SetDoNotInferArrayFixedSizes(upstreamNode, false);
                newNodes.Add(upstreamNode);
            }
            else if (upstreamNode is Constant)
            {
                var copy = (Constant)upstreamNode.ParentDiagram.CopyNode(upstreamNode).GetMappingFor(upstreamNode);
                newNodes.Add(copy);

                DecompositionAssociator.UpdateNodesOnly(upstreamNode, new[] { copy });

                // The copy feeds only the property, and the original keeps its other sinks.
                WiringHelpers.WireTogether(copy.OutputTerminal, propertyNode.InstanceInTerminal, SourceModelIdSource.SourceTerminal);
                SetDoNotInferArrayFixedSizes(copy, false);
            }
            else if (upstreamNode is CoercionNode)
            {
                var copy = (CoercionNode)upstreamNode.ParentDiagram.CopyNode(upstreamNode).GetMappingFor(upstreamNode);
                newNodes.Add(copy);

                DecompositionAssociator.UpdateNodesOnly(upstreamNode, new[] { copy });

                // The copy reads from the same source as the original coercion.
                WiringHelpers.WireTogether(WiringHelpers.GetImmediateSourceTerminal(((CoercionNode)upstreamNode).InputTerminal), copy.InputTerminal, SourceModelIdSource.SourceTerminal);
                WiringHelpers.WireTogether(copy.OutputTerminal, propertyNode.InstanceInTerminal, SourceModelIdSource.SourceTerminal);

                // The source terminal's type is aligned with the copy's input type after rewiring.
                copy.InputTerminal.ConnectedTerminal.DataType = copy.InputTerminal.DataType;
                SetDoNotInferArrayFixedSizes(copy, false);
            }
            else
            {
                // Only constants and coercions can be copied here.
                throw new ArgumentException("Unexpected node type in EnableResolutionOnUpstreamNode");
            }
        }

        /// <summary>
        /// Given a set of input sizes for a concatenating output tunnel
        /// computes the output sizes, given a specific number of loop iterations.
        /// </summary>
        /// <param name="inputSizes">The array sizes of the input to the output tunnel.</param>
        /// <param name="loopCount">The number of loop iterations.</param>
        /// <returns>The output tunnel shape to use for the outer tunnel-interface DataType.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Called in Native")]
        public static long[] ComputeConcatenatingOutputTunnelSizes(long[] inputSizes, int loopCount)
        {
            // The input is cloned so the caller's array is not modified when dimension 0 is
            // scaled.
            var outputSizes = (long[])inputSizes.Clone();

            // Multiply the first dimension by the number of iterations, since each iteration's input is concatenated along it
            outputSizes[0] = outputSizes[0] * loopCount;
            return outputSizes;
        }

        /// <summary>
        /// Given a set of input sizes for an auto-indexed output tunnel
        /// computes the output sizes, given a specific number of loop iterations.
        /// </summary>
        /// <param name="inputSizes">The array sizes of the input to the output tunnel.</param>
        /// <param name="loopCount">The number of loop iterations.</param>
        /// <returns>The output tunnel shape to use for the outer tunnel-interface DataType.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Called in Native")]
        public static long[] ComputeAutoIndexedOutputTunnelSizes(long[] inputSizes, int loopCount)
        {
            // Auto-indexing adds a new leading dimension of length loopCount. Example: an input of
            // [4, 2] over 5 iterations gives [5, 4, 2].
            var outputSizes = new long[inputSizes.Length + 1];
            outputSizes[0] = loopCount;

            for (int i = 0; i < inputSizes.Length; i++)
            {
                outputSizes[i + 1] = inputSizes[i];
            }

            return outputSizes;
        }

        /// <summary>
        /// Compute the loop count of a for loop based on the "N" iteration terminal and the given array sizes of the auto-indexed input tunnels.
        /// Since auto-indexing is columnar, use the minimum size over all of the on-boundary iteration terminals (input tunnels).
        /// Note: this shared code, as opposed to the code for Index & Bundle where sizes are scalar and the name on-boundary is dropped -- the wiring is all from the node and no tunnels are provided.
        /// </summary>
        /// <param name="loop">This is the loop that has the tunnels that require loop count inference sizes.</param>
        /// <param name="loopMaxTerminal">The terminal on the loop to compute the loop count.</param>
        /// <param name="provider">The terminal constraint provider for array sizes if available.</param>
        /// <returns>the inferred loopCount or null if inputs are variable</returns>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Called in Native")]
        public static int? ComputeLoopCount(Loop loop, Terminal loopMaxTerminal, ITerminalConstraintProvider provider)
        {
            return ComputeLoopCount(loop, loopMaxTerminal, provider, out _);
        }

        /// <summary>
        /// Compute the loop count of a for loop based on the "N" iteration terminal and the given array sizes of the auto-indexed input tunnels.
        /// Since auto-indexing is columnar, use the minimum size over all of the on-boundary iteration terminals (input tunnels).
        /// Note: this shared code, as opposed to the code for Index & Bundle where sizes are scalar and the name on-boundary is dropped -- the wiring is all from the node and no tunnels are provided.
        /// </summary>
        /// <param name="loop">This is the loop that has the tunnels that require loop count inference sizes.</param>
        /// <param name="loopMaxTerminal">The terminal on the loop to compute the loop count.</param>
        /// <param name="provider">The terminal constraint provider for array sizes if available.</param>
        /// <param name="anyFixedSize">If a for loop has any fixed size tunnels.</param>
        /// <returns>the inferred loopCount or null if inputs are variable</returns>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Called in Native")]
        public static int? ComputeLoopCount(Loop loop, Terminal loopMaxTerminal, ITerminalConstraintProvider provider, out bool anyFixedSize)
        {
            int? loopCount = null;

            // Compute loop count
            var terminalConstantSize = GetNumberValueForTerminal(loopMaxTerminal, provider);
            bool loopMaxWired = loopMaxTerminal.IsConnected;
            // Only auto-indexed input tunnels whose outer terminal has a fixed size, from the type
            // or from the constraint provider, take part in the minimum. Non-indexed tunnels never
            // limit the count.
            var fixedSizeInputTunnels = loop.Tunnels.Where(BorderNode.IsInput).Where(t => t.IsAutoIndexed && IsFixedSizeArray(t.GetOuterTerminal(), provider)).ToList();
            // True only when every auto-indexed array input tunnel is fixed size. A single
            // variable tunnel makes the count unknowable from the sizes alone.
            var loopSizeFixed =
                fixedSizeInputTunnels.Count == loop.Tunnels.Where(BorderNode.IsInput).Count(t => t.IsAutoIndexed && t.GetOuterTerminal().DataType.IsArray());
            // One fixed tunnel of size 0 forces zero iterations whatever the other tunnels are, so
            // it allows inference even when other tunnels are variable.
            var existsZeroSizedInput = fixedSizeInputTunnels.Any(t => GetRankSizes(t.GetOuterTerminal(), provider)[0] == 0);
            // A wired constant N of 0 also forces zero iterations regardless of the tunnels.
            var terminalZero = loopMaxWired && terminalConstantSize is not null && terminalConstantSize == 0;
            // When N is wired, it must hold a known constant before the tunnel sizes alone can
            // settle the count.
            var hasFixedSizedInputs = loopSizeFixed && ((loopMaxWired && terminalConstantSize is not null) || !loopMaxWired);

            //Prevent propagation of parent loop bounds if any of the tunnels are variable size
            var useFixedSizedInputs = hasFixedSizedInputs || existsZeroSizedInput || terminalZero;

            // This is reported even when no count is inferred, so callers can tell that some
            // tunnel was fixed size.
            anyFixedSize = fixedSizeInputTunnels.Any();
            if (useFixedSizedInputs)
            {
                // one potential input is wired, so don't need to compute min across all on boundary sizes, just need to compare against the constant
                // otherwise there are 0 inputs
                var minSizeAcrossIterationTerminals = fixedSizeInputTunnels.Any() ? (int?)fixedSizeInputTunnels.Min(t => GetRankSizes(t.GetOuterTerminal(), provider)[0]) : null;

                // if wired, then take the smallest size between the input and number of iterations terminal
                // this is because all input arrays will have at least, number of iteration terminal elements
                // so to create a consistent iteration each iteration should only process a single element
                if (terminalConstantSize is not null && minSizeAcrossIterationTerminals is not null)
                {
                    // When both N and a fixed tunnel size are known, the smaller one wins. An
                    // auto-indexed tunnel cannot supply more elements than it holds, and N caps
                    // the iterations. Example: N = 10 with tunnels of sizes 7 and 9 gives a loop
                    // count of 7.
                    loopCount = (int)terminalConstantSize < minSizeAcrossIterationTerminals ? (int)terminalConstantSize : minSizeAcrossIterationTerminals;
                }
                else
                {
                    // Only one source is known here. With N unwired the minimum tunnel size is
                    // used. With N known and no fixed tunnels, N is used as is. If neither is
                    // known the result stays null.
                    loopCount = terminalConstantSize is null ? minSizeAcrossIterationTerminals : (int)terminalConstantSize;
                }

                // If the loop count is less than zero, it is a bad situation, so clamp to zero
                if (loopCount is <= 0)
                {
                    loopCount = 0;
                }
            }

            return loopCount;
        }

        private static bool AnyZeroSizedInputs(Node node, ITerminalConstraintProvider provider)
        {
            // Each fixed input is read as a 1-D size, so the inputs are expected to be 1-D arrays.
            return node.InputTerminals.Any(t => IsFixedSizeArray(t, provider) && GetOneDimFixedSize(t, provider) == 0);
        }
    }
}
