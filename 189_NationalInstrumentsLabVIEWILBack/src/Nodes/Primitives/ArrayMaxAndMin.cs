/*
 * Emits IL that scans an array for its largest and smallest values and the positions where each
 * first occurs, then writes them to whichever of the four output terminals are wired. Compile
 * first routes a null or zero-length input to a shared empty path. For floating-point elements it
 * then skips leading NaNs to find a starting value. It scans the remaining elements with the
 * shared helpers CompareAndStoreMin, CompareAndStoreMax and StoreIndices. A 1-D array yields
 * scalar indices; a higher-rank array yields an int[] of per-dimension indices, filled with -1
 * when nothing was found.
 */
namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    using System;
    using System.Linq;
    using System.Reflection;
    using System.Reflection.Emit;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.DataTypes;

    /// <summary>
    /// The primitive that computes the maximum and minimum of an array
    /// </summary>
    public class ArrayMaxAndMin : Primitive
    {
        /// <summary>
        /// Initializes a new instance of the ArrayMaxAndMin class.
        /// </summary>
        /// <param name="parent">The owner of this node.</param>
        /// <param name="id">The ID of the node.</param>
        public ArrayMaxAndMin(Element parent, int id)
            : base(parent, id, "ArrayMaxAndMin")
        {
        }

        /// <inheritdoc />
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode", Justification = "TODO")]
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");

            // One array input and four outputs are expected; the element positions below are
            // fixed, so any other terminal layout would bind values to the wrong outputs.
            LogicException.Assert((InputTerminals.Count() == 1));
            LogicException.Assert((OutputTerminals.Count() == 4));
            Terminal inputTerminal = InputTerminals.First();
            // Output order is reversed relative to the names: position 0 is the minimum index, 1
            // the minimum, 2 the maximum index and 3 the maximum.
            Terminal maximumTerminal = OutputTerminals.ElementAt(3);
            Terminal maximumIndexTerminal = OutputTerminals.ElementAt(2);
            Terminal minimumTerminal = OutputTerminals.ElementAt(1);
            Terminal minimumIndexTerminal = OutputTerminals.ElementAt(0);

            // When no output is wired no IL is emitted at all, though the node is still marked
            // compiled at the end.
            if (AnyOutputWired())
            {
                IDataType array = inputTerminal.TerminalType;

                int rank = array.GetArrayRank();
                Label emptyArrayLabel = generator.DefineLabel();
                // A null array reference branches straight to the empty path, so the length query
                // below never sees null.
                inputTerminal.LoadOnStack(generator);
                generator.Emit(OpCodes.Brfalse, emptyArrayLabel);

                // The length is kept in a local because the 1-D scan loop compares its index
                // against it on every pass; a zero length also takes the empty path.
                generator.EmitArrayLength(inputTerminal, default(Label));
                LocalStackObject localArrayLength = new LocalStackObject(BuiltinDataType.Int32);
                localArrayLength.StoreFromStack(generator);

                localArrayLength.LoadOnStack(generator);
                generator.Emit(OpCodes.Brfalse, emptyArrayLabel);

                IDataType elementType = inputTerminal.TerminalType.GetElementType();
                IStackObject maximum = new LocalStackObject(elementType);
                IStackObject minimum = new LocalStackObject(elementType);
                IStackObject maximumIndexArray;
                IStackObject minimumIndexArray;

                // The NaN tests are looked up once and shared by every floating-point check below;
                // Single elements use float.IsNaN and all other floating-point types use
                // double.IsNaN.
                MethodInfo doubleIsNaN = typeof(double).GetMethod("IsNaN", BindingFlags.Static | BindingFlags.Public);
                MethodInfo singleIsNaN = typeof(float).GetMethod("IsNaN", BindingFlags.Static | BindingFlags.Public);
                // A 1-D array keeps its positions as plain Int32 locals; lo is the index of the
                // next element to examine.
                if (rank == 1)
                {
                    maximumIndexArray = new LocalStackObject(BuiltinDataType.Int32);
                    minimumIndexArray = new LocalStackObject(BuiltinDataType.Int32);
                    LocalStackObject lo = new LocalStackObject(BuiltinDataType.Int32);
                    // Floating-point arrays cannot simply seed from element 0, because a leading
                    // NaN would make every later comparison meaningless.
                    if (NumericDataTypeHelper.IsFloatingPoint(elementType))
                    {
                        LocalStackObject first = new LocalStackObject(elementType);
                        Label[] endLabels;
                        Label[] repeatLabels;
                        LocalStackObject[] loopCounts;
                        // The loop visits elements until one is not NaN and then jumps out to
                        // skipLabel. If every element is NaN the loop ends and control goes to the
                        // empty path, so an all-NaN array reports default values and -1 indices.
                        generator.EmitArrayLoopBegin(array, out endLabels, out repeatLabels, out loopCounts);
                        inputTerminal.LoadOnStack(generator);
                        loopCounts[0].LoadOnStack(generator);
                        generator.EmitArrayIndex(array);
                        first.StoreFromStack(generator);

                        Label skipLabel = generator.DefineLabel();

                        // Skip initial scan until we get a value that is not Nan
                        first.LoadOnStack(generator);
                        generator.EmitCall((elementType == BuiltinDataType.Single) ? singleIsNaN : doubleIsNaN);
                        generator.Emit(OpCodes.Brfalse, skipLabel);
                        generator.EmitArrayLoopEnd(array, new IStackObject[] { localArrayLength }, endLabels, repeatLabels, loopCounts);
                        generator.Emit(OpCodes.Br, emptyArrayLabel);
                        generator.MarkLabel(skipLabel);

                        // Seeds both extremes from the first non-NaN value and both indices from
                        // its position. Scanning resumes one past it: for [NaN, NaN, 3.0, 1.0],
                        // max and min start at 3.0 with index 2 and lo becomes 3.
                        first.LoadOnStack(generator);
                        maximum.StoreFromStack(generator);
                        first.LoadOnStack(generator);
                        minimum.StoreFromStack(generator);
                        loopCounts[0].LoadOnStack(generator);
                        maximumIndexArray.StoreFromStack(generator);
                        maximumIndexArray.LoadOnStack(generator);
                        minimumIndexArray.StoreFromStack(generator);
                        loopCounts[0].LoadOnStack(generator);
                        generator.Emit(OpCodes.Ldc_I4_1);
                        generator.Emit(OpCodes.Add);
                        lo.StoreFromStack(generator);
                    }
                    else
                    {
                        // Non-floating-point arrays seed max and min from element 0 with index 0
                        // and start scanning at 1; the empty check above guarantees element 0
                        // exists.
                        inputTerminal.LoadOnStack(generator);
                        generator.Emit(OpCodes.Ldc_I4_0);
                        generator.Emit(OpCodes.Ldelem, elementType.CompiledType);
                        maximum.StoreFromStack(generator);
                        generator.Emit(OpCodes.Ldc_I4_0);
                        maximumIndexArray.StoreFromStack(generator);
                        maximum.LoadOnStack(generator);
                        minimum.StoreFromStack(generator);
                        generator.Emit(OpCodes.Ldc_I4_0);
                        minimumIndexArray.StoreFromStack(generator);
                        generator.Emit(OpCodes.Ldc_I4_1);
                        lo.StoreFromStack(generator);
                    }

                    Label gotoLoop = generator.DefineLabel();
                    // Jumping to the condition first makes the loop test lo < length before any
                    // pass. A one-element array therefore runs no body at all.
                    generator.Emit(OpCodes.Br_S, gotoLoop);

                    Label startLoop = generator.DefineLabel();
                    generator.MarkLabel(startLoop);

                    // Look for new values that are less than the minimum or greater than the maximum
                    LocalStackObject current = new LocalStackObject(elementType);
                    // lessThanMinimum is reached when the value is NOT below the current minimum;
                    // it is where the maximum test happens.
                    Label lessThanMinimum = generator.DefineLabel();
                    Label endOfScan = generator.DefineLabel();
                    inputTerminal.LoadOnStack(generator);
                    lo.LoadOnStack(generator);
                    generator.Emit(OpCodes.Ldelem, elementType.CompiledType);
                    current.StoreFromStack(generator);
                    if (NumericDataTypeHelper.IsFloatingPoint(elementType))
                    {
                        current.LoadOnStack(generator);
                        generator.EmitCall((elementType == BuiltinDataType.Single) ? singleIsNaN : doubleIsNaN);
                        // NaN elements after the first valid one are skipped entirely, so they
                        // never become the maximum or minimum.
                        generator.Emit(OpCodes.Brtrue, endOfScan);
                    }

                    // On a new minimum the maximum test is skipped, since a value below the
                    // minimum cannot also exceed the maximum. Comparisons are strict, so ties keep
                    // the earliest index. For [2, 5, 5, 1] the maximum is 5 at index 1 and the
                    // minimum is 1 at index 3.
                    CompareAndStoreMin(generator, minimum, current, elementType, lessThanMinimum);
                    lo.LoadOnStack(generator);
                    minimumIndexArray.StoreFromStack(generator);
                    generator.Emit(OpCodes.Br_S, endOfScan);

                    generator.MarkLabel(lessThanMinimum);
                    CompareAndStoreMax(generator, maximum, current, elementType, endOfScan);
                    lo.LoadOnStack(generator);
                    maximumIndexArray.StoreFromStack(generator);

                    generator.MarkLabel(endOfScan);
                    lo.LoadOnStack(generator);
                    generator.Emit(OpCodes.Ldc_I4_1);
                    generator.Emit(OpCodes.Add);
                    lo.StoreFromStack(generator);

                    // Loop condition: repeat while lo is less than the stored array length.
                    generator.MarkLabel(gotoLoop);
                    lo.LoadOnStack(generator);
                    localArrayLength.LoadOnStack(generator);
                    generator.EmitTypedOp(OpCodes.Blt_S, startLoop, BuiltinDataType.Int32);
                }
                else
                {
                    // For rank above 1 each position is an int[] with one entry per dimension, and
                    // each dimension length is read once into its own local.
                    maximumIndexArray = new LocalStackObject(BuiltinDataType.Int32Array1D);
                    minimumIndexArray = new LocalStackObject(BuiltinDataType.Int32Array1D);
                    LocalStackObject[] arrayLengthArray = new LocalStackObject[rank];
                    LocalStackObject[] loopCounts;

                    for (int n = 0; n < rank; n++)
                    {
                        arrayLengthArray[n] = new LocalStackObject(BuiltinDataType.Int32);
                        generator.EmitGetLength(inputTerminal, n, false);
                        arrayLengthArray[n].StoreFromStack(generator);
                    }

                    // Two separate index arrays are allocated, so later writes to one never alter
                    // the other.
                    generator.LoadConstantOnTheStack(rank);
                    generator.Emit(OpCodes.Newarr, typeof(int));
                    maximumIndexArray.StoreFromStack(generator);
                    generator.LoadConstantOnTheStack(rank);
                    generator.Emit(OpCodes.Newarr, typeof(int));
                    minimumIndexArray.StoreFromStack(generator);

                    // Element reads go through the array type's public instance Get method, called
                    // with one int index per dimension in dimension order.
                    MethodInfo getMethod = array.CompiledType.GetMethod("Get", BindingFlags.Public | BindingFlags.Instance);
                    if (NumericDataTypeHelper.IsFloatingPoint(elementType))
                    {
                        LocalStackObject first = new LocalStackObject(elementType);
                        Label[] endLabels;
                        Label[] loopRepeatLabels;

                        // As in the 1-D case, the search for the first non-NaN element leaves
                        // loopCounts holding its per-dimension position. If every element is NaN,
                        // control goes to the empty path.
                        generator.EmitArrayLoopBegin(array, out endLabels, out loopRepeatLabels, out loopCounts);
                        inputTerminal.LoadOnStack(generator);

                        for (int n = 0; n < rank; n++)
                        {
                            loopCounts[n].LoadOnStack(generator);
                        }

                        generator.EmitCall(getMethod);
                        first.StoreFromStack(generator);
                        Label skipLabel = generator.DefineLabel();

                        // Skip initial scan until we get a value that is not Nan
                        first.LoadOnStack(generator);
                        generator.EmitCall((elementType == BuiltinDataType.Single) ? singleIsNaN : doubleIsNaN);
                        generator.Emit(OpCodes.Brfalse, skipLabel);
                        generator.EmitArrayLoopEnd(array, arrayLengthArray, endLabels, loopRepeatLabels, loopCounts);
                        generator.Emit(OpCodes.Br, emptyArrayLabel);
                        generator.MarkLabel(skipLabel);

                        first.LoadOnStack(generator);
                        maximum.StoreFromStack(generator);
                        first.LoadOnStack(generator);
                        minimum.StoreFromStack(generator);
                        // Copies the position of the first non-NaN element into both index arrays.
                        StoreIndices(generator, loopCounts, maximumIndexArray);
                        StoreIndices(generator, loopCounts, minimumIndexArray);
                    }
                    else
                    {
                        // Non-floating-point arrays seed from the all-zero position, so both index
                        // arrays start as zeros and max and min start as element [0,...,0].
                        loopCounts = new LocalStackObject[rank];
                        for (int n = 0; n < rank; n++)
                        {
                            loopCounts[n] = new LocalStackObject(BuiltinDataType.Int32);
                            generator.Emit(OpCodes.Ldc_I4_0);
                            loopCounts[n].StoreFromStack(generator);
                        }

                        StoreIndices(generator, loopCounts, maximumIndexArray);
                        StoreIndices(generator, loopCounts, minimumIndexArray);
                        inputTerminal.LoadOnStack(generator);
                        for (int n = 0; n < rank; n++)
                        {
                            loopCounts[n].LoadOnStack(generator);
                        }

                        generator.EmitCall(getMethod);
                        maximum.StoreFromStack(generator);
                        maximum.LoadOnStack(generator);
                        minimum.StoreFromStack(generator);
                    }

                    Label gotoLoop = generator.DefineLabel();
                    // Entering at gotoLoop increments the innermost counter from the seed
                    // position. Scanning therefore resumes just after the seed element rather than
                    // restarting at the origin, and elements before it are never revisited.
                    generator.Emit(OpCodes.Br, gotoLoop);
                    Label[] startLabels = new Label[rank];
                    Label[] repeatLabels = new Label[rank];
                    // Emits the loop heads, outermost first. Each repeatLabels[n] resets the next
                    // inner counter to 0 and jumps to that inner counter's test. The scan body
                    // sits inside the innermost head.
                    for (int n = 0; n < rank; n++)
                    {
                        startLabels[n] = generator.DefineLabel();
                        repeatLabels[n] = generator.DefineLabel();
                        generator.Emit(OpCodes.Ldc_I4_0);
                        loopCounts[n].StoreFromStack(generator);
                        generator.Emit(OpCodes.Br, startLabels[n]);
                        generator.MarkLabel(repeatLabels[n]);
                    }

                    // Look for new values that are less than the minimum or greater than the maximum
                    LocalStackObject current = new LocalStackObject(elementType);
                    inputTerminal.LoadOnStack(generator);
                    for (int n = 0; n < rank; n++)
                    {
                        loopCounts[n].LoadOnStack(generator);
                    }

                    generator.EmitCall(getMethod);
                    current.StoreFromStack(generator);

                    Label lessThanMinimum = generator.DefineLabel();
                    Label endOfScan = generator.DefineLabel();
                    if (NumericDataTypeHelper.IsFloatingPoint(elementType))
                    {
                        current.LoadOnStack(generator);
                        generator.EmitCall((elementType == BuiltinDataType.Single) ? singleIsNaN : doubleIsNaN);
                        generator.Emit(OpCodes.Brtrue, endOfScan);
                    }

                    // Same min-then-max ordering as the 1-D scan. A new extreme records the full
                    // current counter vector through StoreIndices.
                    CompareAndStoreMin(generator, minimum, current, elementType, lessThanMinimum);
                    StoreIndices(generator, loopCounts, minimumIndexArray);
                    generator.Emit(OpCodes.Br_S, endOfScan);

                    generator.MarkLabel(lessThanMinimum);
                    CompareAndStoreMax(generator, maximum, current, elementType, endOfScan);
                    StoreIndices(generator, loopCounts, maximumIndexArray);

                    generator.MarkLabel(endOfScan);

                    generator.MarkLabel(gotoLoop);
                    // Loop tails, innermost first. Each increments its counter and branches back
                    // while it is below that dimension's length. When a dimension is exhausted,
                    // control falls through to advance the next outer one. For a 2x3 array the
                    // order is [0,0],[0,1],[0,2],[1,0] and so on.
                    for (int n = rank - 1; n >= 0; n--)
                    {
                        loopCounts[n].LoadOnStack(generator);
                        generator.Emit(OpCodes.Ldc_I4_1);
                        generator.Emit(OpCodes.Add);
                        loopCounts[n].StoreFromStack(generator);
                        generator.MarkLabel(startLabels[n]);
                        loopCounts[n].LoadOnStack(generator);
                        arrayLengthArray[n].LoadOnStack(generator);
                        generator.EmitTypedOp(OpCodes.Blt, repeatLabels[n], BuiltinDataType.Int32);
                    }
                }

                // Only wired outputs are stored; unwired ones receive nothing on the non-empty
                // path.
                if (maximumTerminal.IsOutputWired)
                {
                    maximum.LoadOnStack(generator);
                    maximumTerminal.StoreFromStack(generator);
                }

                if (maximumIndexTerminal.IsOutputWired)
                {
                    maximumIndexArray.LoadOnStack(generator);
                    maximumIndexTerminal.StoreFromStack(generator);
                }

                if (minimumTerminal.IsOutputWired)
                {
                    minimum.LoadOnStack(generator);
                    minimumTerminal.StoreFromStack(generator);
                }

                if (minimumIndexTerminal.IsOutputWired)
                {
                    minimumIndexArray.LoadOnStack(generator);
                    minimumIndexTerminal.StoreFromStack(generator);
                }

                // The successful path jumps over the empty-path stores so they cannot overwrite
                // the results.
                Label skipLabels = generator.DefineLabel();
                generator.Emit(OpCodes.Br_S, skipLabels);

                // All the outputs are set if the input array is null or empty.
                generator.MarkLabel(emptyArrayLabel);

                // On the empty path the max and min outputs receive the element type's default
                // value.
                if (maximumTerminal.IsOutputWired)
                {
                    generator.EmitLoadDefaultValue(elementType);
                    maximumTerminal.StoreFromStack(generator);
                }

                if (minimumTerminal.IsOutputWired)
                {
                    generator.EmitLoadDefaultValue(elementType);
                    minimumTerminal.StoreFromStack(generator);
                }

                // Empty-path indices are -1 for a 1-D array. For rank 2 they are a fresh int[] of
                // length 2, with every element set to -1 through the terminal just stored.
                if (rank == 1)
                {
                    if (maximumIndexTerminal.IsOutputWired)
                    {
                        generator.Emit(OpCodes.Ldc_I4_M1);
                        maximumIndexTerminal.StoreFromStack(generator);
                    }

                    if (minimumIndexTerminal.IsOutputWired)
                    {
                        generator.Emit(OpCodes.Ldc_I4_M1);
                        minimumIndexTerminal.StoreFromStack(generator);
                    }
                }
                else
                {
                    if (maximumIndexTerminal.IsOutputWired)
                    {
                        generator.LoadConstantOnTheStack(rank);
                        generator.Emit(OpCodes.Newarr, typeof(int));
                        maximumIndexTerminal.StoreFromStack(generator);
                        for (int n = 0; n < rank; n++)
                        {
                            maximumIndexTerminal.LoadOnStack(generator);
                            generator.LoadConstantOnTheStack(n);
                            generator.Emit(OpCodes.Ldc_I4_M1);
                            generator.Emit(OpCodes.Stelem_I4);
                        }
                    }

                    if (minimumIndexTerminal.IsOutputWired)
                    {
                        generator.LoadConstantOnTheStack(rank);
                        generator.Emit(OpCodes.Newarr, typeof(int));
                        minimumIndexTerminal.StoreFromStack(generator);
                        for (int n = 0; n < rank; n++)
                        {
                            minimumIndexTerminal.LoadOnStack(generator);
                            generator.LoadConstantOnTheStack(n);
                            generator.Emit(OpCodes.Ldc_I4_M1);
                            generator.Emit(OpCodes.Stelem_I4);
                        }
                    }
                }

                generator.MarkLabel(skipLabels);
            }

            this.Compiled = true;
        }

        /// <summary>
        /// Emits a conditional update of maximum from currentValue that branches to skipMaxLabel
        /// unless currentValue is strictly greater. Primitive types are compared directly on the
        /// stack. Other types go through EmitCompare, whose Int32 result must be above 0 for the
        /// store to happen.
        /// </summary>
        private static void CompareAndStoreMax(ILGeneratorWrapper generator, IStackObject maximum, IStackObject currentValue, IDataType elementType, Label skipMaxLabel)
        {
            if (elementType.IsPrimitive)
            {
                currentValue.LoadOnStack(generator);
                maximum.LoadOnStack(generator);
                generator.EmitTypedOp(OpCodes.Ble_S, skipMaxLabel, elementType);
            }
            else
            {
                LocalStackObject scalarResult = generator.EmitCompare(currentValue, maximum);
                scalarResult.LoadOnStack(generator);
                generator.Emit(OpCodes.Ldc_I4_0);
                generator.EmitTypedOp(OpCodes.Ble_S, skipMaxLabel, BuiltinDataType.Int32);
            }

            currentValue.LoadOnStack(generator);
            maximum.StoreFromStack(generator);
        }

        /// <summary>
        /// Mirror of CompareAndStoreMax: minimum is updated only when currentValue is strictly
        /// less. Otherwise control branches to skipMinLabel, directly for primitives and through an
        /// EmitCompare result that is not below 0 for other types.
        /// </summary>
        private static void CompareAndStoreMin(ILGeneratorWrapper generator, IStackObject minimum, IStackObject currentValue, IDataType elementType, Label skipMinLabel)
        {
            if (elementType.IsPrimitive)
            {
                currentValue.LoadOnStack(generator);
                minimum.LoadOnStack(generator);
                generator.EmitTypedOp(OpCodes.Bge_S, skipMinLabel, elementType);
            }
            else
            {
                LocalStackObject scalarResult = generator.EmitCompare(currentValue, minimum);
                scalarResult.LoadOnStack(generator);
                generator.Emit(OpCodes.Ldc_I4_0);
                generator.EmitTypedOp(OpCodes.Bge_S, skipMinLabel, BuiltinDataType.Int32);
            }

            currentValue.LoadOnStack(generator);
            minimum.StoreFromStack(generator);
        }

        /// <summary>
        /// Writes each loop counter into the matching slot of indexArray, so indexArray[n] =
        /// loopCounts[n]. indexArray must already hold an int[] at least as long as loopCounts.
        /// </summary>
        private static void StoreIndices(ILGeneratorWrapper generator, IStackObject[] loopCounts, IStackObject indexArray)
        {
            for (int n = 0; n < loopCounts.Length; n++)
            {
                indexArray.LoadOnStack(generator);
                generator.LoadConstantOnTheStack(n);
                loopCounts[n].LoadOnStack(generator);
                generator.Emit(OpCodes.Stelem_I4);
            }
        }
    }
}
