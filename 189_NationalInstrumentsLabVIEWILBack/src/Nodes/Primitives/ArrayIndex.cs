/*
 * Emits IL that indexes an array in one or more chunks, where each chunk takes one index per
 * dimension and produces either a single element or a sub-array slice. Compile passes the first
 * input and the remaining index terminals to CompileIndexArray. That method walks the chunks in
 * order and carries state forward, so a chunk with no wired index continues from the last wired
 * one. Indices are range-checked by EmitVerifyIndex, and slices are filled by the CopyArraySlice
 * loops. A null array or an out-of-range index gives the affected outputs their type's default
 * value.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;

using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// The inputs are the array followed by rank index terminals per chunk, and there is one output
    /// per chunk.
    /// </summary>
    public class ArrayIndex : Primitive
    {
        /// <summary>
        /// Gets the number of chunks to operate on in an n-dimensional operation.
        /// </summary>
        public int NumberOfChunks { get; private set; }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="parent">Parent element</param>
        /// <param name="id">Identifier</param>
        /// <param name="numberOfChunks">The number of chunks to operate on in an n-dimensional operation.</param>
        public ArrayIndex(Element parent, int id, int numberOfChunks)
            : base(parent, id, "ArrayIndex")
        {
            // The count is stored before the assert, so a value below 1 makes the constructor
            // raise a LogicException.
            NumberOfChunks = numberOfChunks;
            LogicException.Assert(NumberOfChunks >= 1);
        }
        
        /// <summary>
        /// Generates Common Intermediate Language (CIL)
        /// </summary>
        /// <param name="generator">Generator owner</param>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");

            // Skip(1) leaves the index terminals grouped chunk by chunk; a 2-D array with 3 chunks
            // has 6 index terminals feeding 3 outputs.
            Terminal inputArrayTerminal = InputTerminals.ElementAt(0);
            CompileIndexArray(generator, inputArrayTerminal, InputTerminals.Skip(1), OutputTerminals, NumberOfChunks);

            Compiled = true;
        }

        #region Functions reusable by other primitives

        /// <summary>
        /// Shared with other primitives. The asserts below require rank indices per chunk and
        /// exactly one output per chunk.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        internal static void CompileIndexArray(ILGeneratorWrapper generator, IStackObject array, IEnumerable<Terminal> chunkInputTerminals, IEnumerable<Terminal> chunkOutputTerminals, int numberOfChunks)
        {
            IDataType inputTerminalIDataType = array.GetStackType();
            int rank = inputTerminalIDataType.GetArrayRank();
            LogicException.Assert(chunkInputTerminals.Count() == rank * numberOfChunks);
            LogicException.Assert(chunkOutputTerminals.Count() == numberOfChunks);

            // These record the latest chunk that had any wired index, the last wired dimension
            // within it, and that chunk's index terminals. The values -1 and null mean no chunk
            // has been wired yet.
            int firstConnectedIndex = -1;
            int firstConnectedDimension = 0;
            IEnumerable<Terminal> firstConnectedIndexInputs = null;
            // scalarInputs and indicesToIncrement persist across chunks, so a fully unwired slice
            // chunk starts from the previous chunk's choices.
            IStackObject[] scalarInputs = new IStackObject[rank];
            bool[] indicesToIncrement = new bool[rank];
            List<IStackObject> sliceEndIndices = new List<IStackObject>(rank);
            IStackObject[] sliceStartIndices = null;
            bool[] incrementSliceInputIndices = null;
            ConstantStackObject constantZero = new ConstantStackObject(0);
            // Holds the per-dimension indices of a single-element chunk, pushed in dimension order
            // for the element load.
            IStackObject[] sliceEndValues = new IStackObject[rank];

            Label arrayNULLLabel = generator.DefineLabel();
            Label outputArrayLabel = generator.DefineLabel();
            // A null array skips all chunk code and jumps to the handler that writes default
            // values to every output.
            array.LoadOnStack(generator);
            generator.Emit(OpCodes.Brfalse, arrayNULLLabel);

            for (int chunk = 0; chunk < numberOfChunks; chunk++)
            {
                Terminal chunkOutputTerminal = chunkOutputTerminals.ElementAt(chunk);

                // Loop through all terminals to see if there is a Terminal connected
                bool nextOrNoDimensionConnected = true;
                // nextOrNoDimensionConnected stays true only if none of this chunk's indices turn
                // out to be wired.
                IEnumerable<Terminal> indicesForChunk = GetInputsForChunk(chunk, rank, chunkInputTerminals);

                // A chunk that is not last gets its own label for skipping its out-of-bounds
                // handler. The last chunk reuses outputArrayLabel, which marks the end of all
                // emitted code.
                bool lastChunk = (chunk == (numberOfChunks - 1));
                Label outputDone;
                if (!lastChunk)
                {
                    outputDone = generator.DefineLabel();
                }
                else
                {
                    outputDone = outputArrayLabel;
                }

                int indexDimension = 0;
                // Any wired index marks the chunk as connected. Later wired dimensions overwrite
                // firstConnectedDimension, so it ends as the highest wired dimension of this
                // chunk.
                foreach (Terminal indexTerminal in indicesForChunk)
                {
                    if (indexTerminal.IsInputWired)
                    {
                        firstConnectedIndex = chunk;
                        firstConnectedDimension = indexDimension;
                        firstConnectedIndexInputs = indicesForChunk;
                        nextOrNoDimensionConnected = false;
                    }

                    indexDimension++;
                }

                Label outOfBounds = generator.DefineLabel();
                // A non-array output reads one element; an array output is filled by copying a
                // slice into a new array.
                if (chunkOutputTerminal.GetStackType().IsArray == false)
                {
                    int inputsForChunkIndex = 0;
                    foreach (Terminal indexTerminal in indicesForChunk)
                    {
                        if (indexTerminal.IsInputWired)
                        {
                            sliceEndValues[inputsForChunkIndex] = indexTerminal;
                        }
                        else
                        {
                            // An unwired index is accepted only when the whole chunk is unwired,
                            // so a partly wired chunk cannot read a single element.
                            LogicException.Assert(nextOrNoDimensionConnected, "In order to index a single element, all inputs must be wired.");
                            if (inputsForChunkIndex == firstConnectedDimension)
                            {
                                // When no chunk has been wired so far, the chunk number itself is
                                // the index; for example, chunk 2 reads element 2 of a 1-D array.
                                if (firstConnectedIndex == -1)
                                {
                                    sliceEndValues[inputsForChunkIndex] = new ConstantStackObject(chunk);
                                }
                                else
                                {
                                    // Otherwise the index continues from the last wired chunk. If
                                    // chunk 1 had index 4 wired here, chunk 3 reads 4 + (3 - 1) =
                                    // 6, computed at run time into an Int32 local.
                                    sliceEndValues[inputsForChunkIndex] = new LocalStackObject(BuiltinDataType.Int32);
                                    firstConnectedIndexInputs.ElementAt(inputsForChunkIndex).LoadOnStack(generator);
                                    generator.LoadConstantOnTheStack(chunk - firstConnectedIndex);
                                    generator.Emit(OpCodes.Add);
                                    sliceEndValues[inputsForChunkIndex].StoreFromStack(generator);
                                }
                            }
                            else
                            {
                                // Other dimensions reuse the last wired chunk's terminal
                                // unchanged, and that terminal must itself be wired.
                                LogicException.Assert(firstConnectedIndexInputs != null && firstConnectedIndexInputs.ElementAt(inputsForChunkIndex).IsInputWired,
                                    "In order to index a single element, all inputs must be wired.");
                                sliceEndValues[inputsForChunkIndex] = firstConnectedIndexInputs.ElementAt(inputsForChunkIndex);
                            }
                        }

                        // Each index is checked before the element is loaded, so the load only
                        // runs with in-range indices.
                        EmitVerifyIndex(generator, sliceEndValues[inputsForChunkIndex], array, inputsForChunkIndex, outOfBounds);                      
                        inputsForChunkIndex++;
                    }

                    // The stack holds the array followed by one index per dimension, in dimension
                    // order.
                    array.LoadOnStack(generator);
                    foreach (IStackObject inputIndex in sliceEndValues)
                    {
                        inputIndex.LoadOnStack(generator);
                    }

                    generator.EmitArrayIndex(inputTerminalIDataType);
                    chunkOutputTerminal.OutputWire.StoreFromStack(generator);
                }
                else
                {
                    // The output array is created before the copy loops. Its sizes are the source
                    // lengths of the dimensions left unwired, taken from this chunk if it has
                    // wired indices, otherwise from the last wired chunk.
                    ConstructOutputArray(generator, array, firstConnectedIndexInputs, chunkOutputTerminal);

                    // End bounds are rebuilt for each chunk; they hold the source lengths of the
                    // dimensions that will be looped over.
                    sliceEndIndices.Clear();

                    int inputsForChunkIndex = 0;
                    foreach (Terminal indexTerminal in indicesForChunk)
                    {
                        if (indexTerminal.IsInputWired)
                        {
                            // A wired dimension stays fixed at the wired index and is not
                            // iterated.
                            scalarInputs[inputsForChunkIndex] = indexTerminal;
                            indicesToIncrement[inputsForChunkIndex] = false;
                        }
                        else if (!nextOrNoDimensionConnected)
                        {
                            // In a partly wired chunk, an unwired dimension is copied whole, from
                            // 0 up to its source length.
                            scalarInputs[inputsForChunkIndex] = constantZero;
                            IStackObject sliceEndIndex = new LocalStackObject(typeof(int), generator);
                            generator.EmitGetLength(array, inputsForChunkIndex);
                            sliceEndIndex.StoreFromStack(generator);
                            sliceEndIndices.Add(sliceEndIndex);
                            indicesToIncrement[inputsForChunkIndex] = true;
                        }
                        else
                        {
                            // In a fully unwired chunk, the previous chunk's value for this
                            // dimension is the starting point.
                            var currentInput = scalarInputs[inputsForChunkIndex];
                            if (inputsForChunkIndex == firstConnectedDimension)
                            {
                                if (firstConnectedIndex == -1)
                                {
                                    // Handle initial case (wire 0, 0, 0, 0 to M n-dimensional slice)
                                    scalarInputs[inputsForChunkIndex] = new ConstantStackObject(chunk);
                                }
                                else
                                {
                                    // The value advances by one for each unwired chunk. A terminal
                                    // is first replaced by a new local, so the wired terminal
                                    // itself is never overwritten.
                                    currentInput.LoadOnStack(generator);
                                    if (currentInput is Terminal)
                                    {
                                        scalarInputs[inputsForChunkIndex] = new LocalStackObject(typeof(int), generator);
                                        currentInput = scalarInputs[inputsForChunkIndex];
                                    }
                                    generator.Emit(OpCodes.Ldc_I4_1);
                                    generator.Emit(OpCodes.Add);
                                    currentInput.StoreFromStack(generator);
                                }
                            }
                            else if (firstConnectedIndexInputs == null
                                     || firstConnectedIndexInputs.ElementAt(inputsForChunkIndex).InputWire == null)
                            {
                                // If no chunk was wired, or the last wired chunk also left this
                                // dimension unwired, the whole dimension is copied. In every other
                                // case the previous chunk's index and flag are kept.
                                scalarInputs[inputsForChunkIndex] = constantZero;
                                IStackObject sliceEndIndex = new LocalStackObject(typeof(int), generator);
                                generator.EmitGetLength(array, inputsForChunkIndex);
                                sliceEndIndex.StoreFromStack(generator);
                                sliceEndIndices.Add(sliceEndIndex);
                                indicesToIncrement[inputsForChunkIndex] = true;
                            }
                        }

                        // Only fixed indices are range-checked, because iterated dimensions are
                        // already bounded by the source length.
                        if (!indicesToIncrement[inputsForChunkIndex])
                        {
                            EmitVerifyIndex(generator, scalarInputs[inputsForChunkIndex], array, inputsForChunkIndex, outOfBounds);
                        }

                        inputsForChunkIndex++;
                    }

                    // For the first chunk and any chunk with a wired index, the destination starts
                    // at zero on every output dimension, and every one of them is iterated. A
                    // later fully unwired chunk keeps the previous arrays.
                    if (!nextOrNoDimensionConnected || chunk == 0)
                    {
                        IDataType outputType = chunkOutputTerminal.GetStackType();
                        int arrayRank = outputType.GetArrayRank();
                        sliceStartIndices = new IStackObject[arrayRank];
                        incrementSliceInputIndices = new bool[arrayRank];
                        for (int i = 0; i < arrayRank; ++i)
                        {
                            sliceStartIndices[i] = constantZero;
                            incrementSliceInputIndices[i] = true;
                        }
                    }                    

                    // sliceEndIndices is passed as the source bounds, so the loops run over source
                    // positions while the destination indices advance in step.
                    CopyArraySlice(generator, array, scalarInputs, indicesToIncrement, sliceEndIndices, chunkOutputTerminal, sliceStartIndices, incrementSliceInputIndices, null);
                }

                // Jump to output done to not output any outputs incorrectly
                generator.Emit(OpCodes.Br, outputDone);

                // Out of Bound error handling
                generator.MarkLabel(outOfBounds);
                // Reached only through a failed index check. The chunk's output gets its type's
                // default value, and execution then continues with the next chunk or the end.
                generator.EmitLoadDefaultValue(chunkOutputTerminal.TerminalType);
                chunkOutputTerminal.OutputWire.StoreFromStack(generator);

                if (!lastChunk)
                {
                    // Defer outputting of the error, but jump to output done when generating code.
                    generator.MarkLabel(outputDone);
                }
            }

            // Skips the null-array handler once all chunks have run.
            generator.Emit(OpCodes.Br, outputArrayLabel);

            // No chunk code ran for a null array, so every output is given its type's default
            // value here.
            generator.MarkLabel(arrayNULLLabel);
            for (int chunk = 0; chunk < numberOfChunks; chunk++)
            {
                Terminal chunkOutputTerminal = chunkOutputTerminals.ElementAt(chunk);
                generator.EmitLoadDefaultValue(chunkOutputTerminal.TerminalType);
                chunkOutputTerminal.OutputWire.StoreFromStack(generator);
            }

            generator.MarkLabel(outputArrayLabel);
        }

        /// <summary>
        /// Emits two checks that jump to outOfBoundsLabel, first for index &gt;= the dimension's
        /// length and then for index &lt; 0. With length 3, both 3 and -1 jump, while 0 to 2 fall
        /// through.
        /// </summary>
        static void EmitVerifyIndex(ILGeneratorWrapper generator, IStackObject indexTemp, IStackObject array, int dimension, Label outOfBoundsLabel)
        {
            // Check index is within range [length(inputArray) .. 0]
            indexTemp.LoadOnStack(generator);
            generator.EmitGetLength(array, dimension, false);
            generator.EmitTypedOp(OpCodes.Bge, outOfBoundsLabel, BuiltinDataType.Int32);

            indexTemp.LoadOnStack(generator);
            generator.LoadConstantOnTheStack(0);
            generator.EmitTypedOp(OpCodes.Blt, outOfBoundsLabel, BuiltinDataType.Int32); // Value should be from [0 .. legnth(inputArray)]
        }

        static IEnumerable<Terminal> GetInputsForChunk(int chunk, int chunkSize, IEnumerable<Terminal> chunkInputTerminals)
        {
            // Chunks are consecutive runs of chunkSize terminals; chunk 2 with size 3 takes
            // terminals 6, 7 and 8.
            return chunkInputTerminals.Skip(chunk * chunkSize).Take(chunkSize);
        }

        /// <summary>
        /// Pushes one length per output dimension, then creates the array and stores it into
        /// outputArray.
        /// </summary>
        static void ConstructOutputArray(ILGeneratorWrapper generator, IStackObject arrayTerminal, IEnumerable<Terminal> chunkInputs, Terminal outputArray)
        {
            IDataType outputArrayShape = outputArray.GetStackType();
            // When no chunk was wired, the lengths of source dimensions 1 to rank-1 are pushed and
            // the first dimension is dropped.
            if (chunkInputs == null)
            {
                // Follow LabView behavior
                for (int i = 1; i < arrayTerminal.GetStackType().GetArrayRank(); i++)
                {
                    generator.EmitGetLength(arrayTerminal, i);
                }
            }
            else
            {
                int index = 0;
                foreach (Terminal inputDimension in chunkInputs)
                {
                    // Only unwired dimensions push a length, so each wired index removes one
                    // dimension from the output.
                    if (inputDimension.InputWire == null)
                    {
                        generator.EmitGetLength(arrayTerminal, index);
                    }

                    index++;
                }
            }

            ConstructorInfo constructor;
            // A rank-1 output uses Newarr with the element type, while higher ranks call the array
            // type's constructor with the pushed lengths.
            if (outputArrayShape.GetArrayRank() == 1)
            {
                generator.Emit(OpCodes.Newarr, outputArrayShape.GetElementType().CompiledType);
            }
            else
            {
                constructor = generator.GetArrayConstructor(outputArrayShape.CompiledType);
                generator.Emit(OpCodes.Newobj, constructor);
            }

            outputArray.StoreFromStack(generator);
        }

        /// <summary>
        /// Emits nested loops, one per dimension flagged for incrementing, that copy source
        /// elements to the destination through the array types' Get and Set methods. Flagged
        /// dimensions get new Int32 loop locals that begin at their start values, and the others
        /// stay fixed at their start values. Bounds come from sourceEndValues when it is given,
        /// otherwise from destinationEndValues.
        /// </summary>
        internal static void CopyArraySlice(
            ILGeneratorWrapper generator,
            IStackObject sourceArray, 
            IStackObject[] sourceStartValues,
            bool[] sourceIndicesToIncrement,
            IList<IStackObject> sourceEndValues,
            IStackObject destinationArray,
            IStackObject[] destinationStartValues,
            bool[] destinationIndicesToIncrement,
            IList<IStackObject> destinationEndValues)
        {
            // Source and destination are stepped together, so they need the same number of flagged
            // dimensions; the n-th flagged source dimension pairs with the n-th flagged
            // destination dimension.
            Verifier.Verify(sourceIndicesToIncrement,
                sourceIndicesToIncrement.Count(i => i) == destinationIndicesToIncrement.Count(i => i),
                ExceptionGenerator.Argument, "sourceIndicesToIncrement");

            int numberOfLoops = sourceIndicesToIncrement.Count(i => i);

            IDataType sourceArrayType = sourceArray.GetStackType();
            IDataType destinationArrayType = destinationArray.GetStackType();

            // Getting elements
            MethodInfo getMethod = sourceArrayType.CompiledType.GetMethod("Get", BindingFlags.Instance | BindingFlags.Public);
            MethodInfo setMethod = destinationArrayType.CompiledType.GetMethod("Set", BindingFlags.Instance | BindingFlags.Public);

            // Loop iteration variables
            Label[] labelNextRightDimension = new Label[numberOfLoops];
            Label[] labelCheckBoundsRightDimension = new Label[numberOfLoops];

            // When source end values are given, the loop test compares source indices; otherwise
            // it compares destination indices.
            bool isInputLoop = (sourceEndValues != null);
            IList<IStackObject> iterationBounds = isInputLoop ? sourceEndValues : destinationEndValues;
            IStackObject[] sourceIndices = new IStackObject[sourceStartValues.Length];
            IStackObject[] destinationIndices = new IStackObject[destinationStartValues.Length];

            IStackObject[] sourceLoopIndices = new IStackObject[numberOfLoops];
            IStackObject[] destinationLoopIndices = new IStackObject[numberOfLoops];

            int loopIndex = 0;
            for (int i = 0; i < sourceStartValues.Length; i++)
            {
                if (sourceIndicesToIncrement[i])
                {
                    sourceIndices[i] = new LocalStackObject(typeof(int), generator);
                    sourceLoopIndices[loopIndex] = sourceIndices[i];
                    loopIndex++;
                }
                else
                {
                    sourceIndices[i] = sourceStartValues[i];
                }
            }

            loopIndex = 0;
            for (int i = 0; i < destinationStartValues.Length; i++)
            {
                if (destinationIndicesToIncrement[i])
                {
                    destinationIndices[i] = new LocalStackObject(typeof(int), generator);
                    destinationLoopIndices[loopIndex] = destinationIndices[i];
                    loopIndex++;
                }
                else
                {
                    destinationIndices[i] = destinationStartValues[i];
                }
            }

            int idxSource = 0;
            int idxDestination = 0;
            // Each loop's setup is emitted inside the body of the loop around it, so inner indices
            // restart from their start values on every outer pass. The branch to the bounds check
            // lets an empty range run zero times.
            for (int i = 0; i < numberOfLoops; i++)
            {
                // Define labels for the loop.
                labelCheckBoundsRightDimension[i] = generator.DefineLabel();
                labelNextRightDimension[i] = generator.DefineLabel();

                // Set indices to their initial values.
                idxSource = ListHelper.FindIndex(sourceIndicesToIncrement, idxSource, increment => increment);
                sourceStartValues[idxSource].LoadOnStack(generator);
                sourceLoopIndices[i].StoreFromStack(generator);
                idxSource++;

                idxDestination = ListHelper.FindIndex(destinationIndicesToIncrement, idxDestination, increment => increment);
                destinationStartValues[idxDestination].LoadOnStack(generator);
                destinationLoopIndices[i].StoreFromStack(generator);
                idxDestination++;

                generator.Emit(OpCodes.Br, labelCheckBoundsRightDimension[i]);

                // Code in the for loops.
                generator.MarkLabel(labelNextRightDimension[i]);
            }

            // Initialize inputs to load onto the stack as temporaries.
            destinationArray.LoadOnStack(generator);
            // This stack order lets Get consume the source and its indices, leaving the element on
            // top for Set along with the destination and its indices.
            foreach (IStackObject index in destinationIndices)
            {
                index.LoadOnStack(generator);
            }

            sourceArray.LoadOnStack(generator);
            foreach (IStackObject index in sourceIndices)
            {
                index.LoadOnStack(generator);
            }

            // Emit call to get the element from the array.
            generator.EmitCall(getMethod);

            // Emit call to set the element in the array.
            generator.EmitCall(setMethod);

            // Code that retains the indices of the copy loop.
            for (int i = numberOfLoops - 1; i >= 0; i--)
            {
                // Increment the loop index.
                sourceLoopIndices[i].LoadOnStack(generator);
                // The closing code runs innermost loop first, and each pass advances both the
                // source and destination indices by one.
                generator.Emit(OpCodes.Ldc_I4_1);
                generator.Emit(OpCodes.Add);
                sourceLoopIndices[i].StoreFromStack(generator);

                destinationLoopIndices[i].LoadOnStack(generator);
                generator.Emit(OpCodes.Ldc_I4_1);
                generator.Emit(OpCodes.Add);
                destinationLoopIndices[i].StoreFromStack(generator);

                // Check if we are at the end of the loop.
                generator.MarkLabel(labelCheckBoundsRightDimension[i]);

                // The check label sits after the increments, so the first branch tests the start
                // value before any copy runs.
                if (isInputLoop)
                {
                    sourceLoopIndices[i].LoadOnStack(generator);
                }
                else
                {
                    destinationLoopIndices[i].LoadOnStack(generator);
                }

                // The comparison is Blt, so the bound is exclusive: start 0 and end 3 copies
                // positions 0, 1 and 2. iterationBounds must follow flagged-dimension order.
                iterationBounds[i].LoadOnStack(generator);
                generator.EmitTypedOp(OpCodes.Blt, labelNextRightDimension[i], iterationBounds[i].GetStackType());
            }
        }

        /// <summary>
        /// Turns per-loop lengths into exclusive source end values, then runs the main overload
        /// with those source bounds.
        /// </summary>
        internal static void CopyArraySlice(
            ILGeneratorWrapper generator,
            IStackObject sourceArray,
            IStackObject[] sourceStartValues,
            bool[] sourceIndicesToIncrement,
            IStackObject destinationArray,
            IStackObject[] destinationStartValues,
            bool[] destinationIndicesToIncrement,
            IList<IStackObject> loopIterationLengths)
        {
            // Calculate the size of the loops
            List<IStackObject> sliceEndIndices = new List<IStackObject>(loopIterationLengths.Count);
            // destIndex counts flagged dimensions, so loopIterationLengths is read in flagged
            // order. Source start 2 with length 3 gives end 5, which copies 2, 3 and 4.
            int destIndex = 0;
            for (int i = 0; i < sourceStartValues.Length; i++)
            {
                if (sourceIndicesToIncrement[i])
                {
                    IStackObject sliceEndIndex = new LocalStackObject(typeof(int), generator);
                    sliceEndIndices.Add(sliceEndIndex);
                    sourceStartValues[i].LoadOnStack(generator);
                    loopIterationLengths[destIndex].LoadOnStack(generator);
                    generator.Emit(OpCodes.Add);
                    sliceEndIndex.StoreFromStack(generator);

                    destIndex++;
                }
            }

            // Destination end values are null, so only the computed source ends bound the loops.
            CopyArraySlice(generator, sourceArray, sourceStartValues, sourceIndicesToIncrement, sliceEndIndices,
                            destinationArray, destinationStartValues, destinationIndicesToIncrement, null);
        }

        #endregion
    }
}
