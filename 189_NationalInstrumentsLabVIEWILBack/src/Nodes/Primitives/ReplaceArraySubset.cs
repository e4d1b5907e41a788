/*
 * Emits IL that writes a series of chunks into a copy of an input array. Each chunk holds one
 * start index per dimension and one element, which is either a scalar or an array. Compile reads
 * chunk inputs only through GetIndexTerminal and GetElementTerminal, whose offsets need
 * NumberOfDimensions and ChunkSize set first. Chunks are processed in order. State carried between
 * chunks (the last chunk with wired indices, the dimension being advanced, target start indices
 * and copy lengths) lets an unwired chunk continue from the previous one. A null input array gives
 * a null result.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    public class ReplaceArraySubset : Primitive
    {
        /// <summary>
        /// Number of inputs per chunk: one start index per dimension plus the element, so rank + 1.
        /// It is set in Compile before any chunk input is looked up.
        /// </summary>
        private int ChunkSize { get; set; }

        /// <summary>
        /// Number of index-and-element groups after the array input, set by the constructor. The
        /// helper methods reject any chunk argument outside 0 to NumberOfChunks - 1.
        /// </summary>
        public int NumberOfChunks { get; private set; }

        /// <summary>
        /// Rank of the input array, assigned in Compile. It bounds the dimension argument of
        /// GetIndexTerminal and positions each chunk's element input.
        /// </summary>
        private int NumberOfDimensions { get; set; }

        public ReplaceArraySubset(Element parent, int id, int numberOfChunks) : base(parent, id, "ReplaceArraySubset")
        {
            NumberOfChunks = numberOfChunks;
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        [SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode", Justification = "TODO")]
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");
            // Input 0 is the array and output 0 the result. All other inputs are reached through
            // the chunk helpers.
            Terminal array = InputTerminals.ElementAt(0);
            IDataType arrayTerminalType = array.TerminalType;
            Terminal result = OutputTerminals.ElementAt(0);
            IDataType resultTerminalType = result.TerminalType;

            // The expected layout is the array, then NumberOfChunks groups of rank indices each
            // followed by one element. A 2-D array with 3 chunks needs 1 + 3 * 3 = 10 inputs.
            LogicException.Assert(InputTerminals.Count() == 1 + (arrayTerminalType.GetArrayRank() + 1) * NumberOfChunks);
            LogicException.Assert(OutputTerminals.Count() == 1);

            // If the result is unwired, no IL is emitted, but the node is still marked compiled.
            if (result.IsOutputWired)
            {
                // These two must be set before IsDefaultChunk, GetIndexTerminal or
                // GetElementTerminal runs, because their range checks and offsets read them.
                NumberOfDimensions = arrayTerminalType.GetArrayRank();
                ChunkSize = NumberOfDimensions + 1;

                Label nullArrayLabel = generator.DefineLabel();
                Label skipNullArrayLabel = generator.DefineLabel();                                    

                // A null input array branches to the tail, which stores null in the result and
                // skips every chunk.
                array.LoadOnStack(generator);
                generator.Emit(OpCodes.Brfalse, nullArrayLabel);
                // The value produced by EmitArrayClone becomes the result, and every write below
                // targets result rather than the input terminal.
                generator.EmitArrayClone(array);
                result.StoreFromStack(generator);

                // dimToChange is the dimension that later unwired chunks advance along. dimToCopy
                // is the number of the latest chunk with any wired index, or -1 while there has
                // been none.
                int dimToChange = -1;
                int dimToCopy = -1;
                // The public instance Set method of the result's compiled type. It stores a scalar
                // when the array has more than one dimension, while rank-1 arrays use stelem.
                MethodInfo set = resultTerminalType.CompiledType.GetMethod("Set", BindingFlags.Instance | BindingFlags.Public);
                IStackObject[] targetInputLengthArray = new IStackObject[NumberOfDimensions];
                // Every dimension length of the input array is read into a local here. These
                // lengths are what later copy lengths are clipped against.
                for (int lengthDim = 0; lengthDim < NumberOfDimensions; lengthDim++)
                {
                    targetInputLengthArray[lengthDim] = new LocalStackObject(typeof(int), generator);
                    generator.EmitGetLength(array, lengthDim);
                    targetInputLengthArray[lengthDim].StoreFromStack(generator);
                }
                ConstantStackObject constantZero = new ConstantStackObject(0);
                IStackObject[] sourceStartIndexInput = null;
                bool[] sourceDefaults = null;
                IStackObject[] targetStartIndexInput = new IStackObject[NumberOfDimensions];
                bool[] targetDefaults = new bool[NumberOfDimensions];

                // Per-dimension counts of elements to copy from an array element. They are rebuilt
                // by a wired chunk or by chunk 0, then reused and updated in place by the unwired
                // chunks that follow.
                List<IStackObject> maxCopyLengths = new List<IStackObject>(NumberOfDimensions);

                for (int chunkIndex = 0; chunkIndex < NumberOfChunks; chunkIndex++)
                {
                    // Each chunk gets its own try block. Its IndexOutOfRangeException handler
                    // discards the exception, so a chunk that writes outside the array is dropped
                    // and the next chunk still runs.
                    generator.BeginExceptionBlock();
                    bool isDefaultChunk = IsDefaultChunk(chunkIndex);

                    if (!isDefaultChunk)
                    {
                        dimToCopy = chunkIndex;
                    }

                    Terminal elementTerminal = GetElementTerminal(chunkIndex);
                    var elementType = elementTerminal.TerminalType;

                    if (!elementType.IsArray)
                    {
                        result.LoadOnStack(generator);

                        if (isDefaultChunk)                        
                        {                            
                            // This is a pure scalar insert
                            for (int dimIndex = 0; dimIndex < NumberOfDimensions; dimIndex++)
                            {
                                // An unwired first chunk writes at index 0 in every dimension and
                                // makes dimension 0 the one that later unwired chunks advance.
                                if (chunkIndex == 0)
                                {
                                    generator.Emit(OpCodes.Ldc_I4_0);
                                    dimToChange = 0;
                                }
                                else
                                {
                                    // We calculate the index and load it on the stack
                                    if (dimIndex == dimToChange)
                                    {
                                        // With no wired chunk yet, the index is the chunk number,
                                        // so unwired scalars land at 0, 1, 2 and so on. After a
                                        // wired chunk, the index is that chunk's start plus the
                                        // distance from it: a wired start of 5 at chunk 0 puts
                                        // chunk 2 at 5 + 2 = 7.
                                        if (dimToCopy == -1)
                                        {
                                            generator.LoadConstantOnTheStack(chunkIndex);
                                        }
                                        else
                                        {
                                            IStackObject startIndex = GetIndexTerminal(dimToCopy, dimIndex);
                                            startIndex.LoadOnStack(generator);
                                            generator.LoadConstantOnTheStack(chunkIndex - dimToCopy);
                                            generator.Emit(OpCodes.Add);
                                        }
                                    }
                                    else if (dimToCopy == -1)
                                    {
                                        // Dimensions that do not advance stay at 0 when no chunk
                                        // has been wired. Otherwise they keep the wired chunk's
                                        // start index.
                                        generator.Emit(OpCodes.Ldc_I4_0);
                                    }
                                    else
                                    {
                                        IStackObject startIndex = GetIndexTerminal(dimToCopy, dimIndex);
                                        startIndex.LoadOnStack(generator);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // This is a scalar inserted into an array, we just use the indexes as-is
                            for (int dimIndex = 0; dimIndex < NumberOfDimensions; dimIndex++)
                            {
                                // A chunk with wired indices stores its scalar at exactly those
                                // indices. The last dimension then becomes the one that following
                                // unwired chunks advance.
                                IStackObject startIndex = GetIndexTerminal(chunkIndex, dimIndex);
                                startIndex.LoadOnStack(generator);
                            }
                            dimToChange = NumberOfDimensions - 1;
                        }
                        
                        // The stack now holds the array, one index per dimension and the value,
                        // which is the operand order both stelem and Set take.
                        elementTerminal.LoadOnStack(generator);
                        
                        if (arrayTerminalType.GetArrayRank() == 1)
                        {
                            generator.Emit(OpCodes.Stelem, elementType.CompiledType);
                        }
                        else
                        {                            
                            generator.EmitCall(set);
                        }                                        
                    }
                    else
                    {
                        // Every array-element path below branches here when the element is null,
                        // so that chunk copies nothing.
                        Label skipChunkArrayCopyLabel = generator.DefineLabel();
                        if (isDefaultChunk)
                        {                                                     
                            // An unwired first chunk with an array element starts at index 0 of
                            // dimension 0. Element dimension j is paired with target dimension j +
                            // 1, and each copy length is the smaller of the two lengths.
                            if (chunkIndex == 0)
                            {                                
                                targetStartIndexInput[0] = constantZero;
                                targetDefaults[0] = false;
                                dimToChange = 0;

                                elementTerminal.LoadOnStack(generator);
                                generator.Emit(OpCodes.Brfalse, skipChunkArrayCopyLabel);

                                int i = 1;
                                int j = 0;
                                while (i < NumberOfDimensions)
                                {                                    
                                    IStackObject dimensionLengthToCopy = new LocalStackObject(typeof(int), generator);
                                    IStackObject sourceArrayLength = new LocalStackObject(typeof(int), generator);                                    
                                    generator.EmitGetLength(elementTerminal, j);
                                    sourceArrayLength.StoreFromStack(generator);
                                    
                                    if (targetInputLengthArray[i] == null)
                                    {
                                        targetInputLengthArray[i] = new LocalStackObject(typeof(int), generator);
                                        generator.EmitGetLength(array, i);
                                        targetInputLengthArray[i].StoreFromStack(generator);
                                    }                                    

                                    StoreMinimumDimLength(generator, sourceArrayLength, targetInputLengthArray[i], dimensionLengthToCopy);

                                    targetStartIndexInput[i] = constantZero;
                                    maxCopyLengths.Add(dimensionLengthToCopy); 
                                    targetDefaults[i] = true;
                                    i++;
                                    j++;
                                }
                            }
                            else if (dimToCopy == -1)
                            {
                                // Unwired chunks with no wired chunk before them go at the
                                // dimension-0 index equal to the chunk number. They reuse chunk
                                // 0's copy-length locals but recompute them from this element's
                                // lengths.
                                targetStartIndexInput[0] = new ConstantStackObject(chunkIndex);
                                
                                elementTerminal.LoadOnStack(generator);
                                generator.Emit(OpCodes.Brfalse, skipChunkArrayCopyLabel);

                                int i = 1;
                                int j = 0;
                                while (i < NumberOfDimensions)
                                {       
                                    IStackObject dimensionLengthToCopy = maxCopyLengths[j];
                                    IStackObject sourceArrayLength = new LocalStackObject(typeof(int), generator);
                                    
                                    generator.EmitGetLength(elementTerminal, j);
                                    sourceArrayLength.StoreFromStack(generator);

                                    if (targetInputLengthArray[i] == null)
                                    {
                                        targetInputLengthArray[i] = new LocalStackObject(typeof(int), generator);
                                        generator.EmitGetLength(array, i);
                                        targetInputLengthArray[i].StoreFromStack(generator);
                                    }
                                    
                                    StoreMinimumDimLength(generator, sourceArrayLength, targetInputLengthArray[i], dimensionLengthToCopy);
                                    i++;
                                    j++;
                                }
                            }
                            else
                            {                                
                                // After a wired chunk, each following unwired chunk moves the
                                // start index in dimToChange forward by one from the previous
                                // chunk's position.
                                IStackObject targetStartIndex = targetStartIndexInput[dimToChange];
                                targetStartIndex.LoadOnStack(generator);
                                if (targetStartIndex is Terminal)
                                {
                                    // This terminal's value can't be modified in the stack, so we factor it into a local
                                    targetStartIndexInput[dimToChange] = new LocalStackObject(typeof(int), generator);
                                    targetStartIndex = targetStartIndexInput[dimToChange];
                                }
                                
                                // The previous start value is already on the stack, so the local
                                // receives it plus one. A wired start of 3 becomes 4, then 5 for
                                // the next unwired chunk.
                                generator.Emit(OpCodes.Ldc_I4_1);
                                generator.Emit(OpCodes.Add);
                                targetStartIndex.StoreFromStack(generator);

                                // When the element has the full rank, the copy length in the
                                // advancing dimension is reduced by one each time the start moves
                                // forward by one.
                                if (elementType.GetArrayRank() == NumberOfDimensions)
                                {
                                    maxCopyLengths[dimToChange].LoadOnStack(generator);
                                    generator.Emit(OpCodes.Ldc_I4_1);
                                    generator.Emit(OpCodes.Sub);
                                    maxCopyLengths[dimToChange].StoreFromStack(generator);
                                }
                                
                                elementTerminal.LoadOnStack(generator);
                                generator.Emit(OpCodes.Brfalse, skipChunkArrayCopyLabel);

                                int i = 0;
                                int j = 0;
                                for (; i < NumberOfDimensions; i++)
                                {
                                    // Copy lengths are recomputed only for dimensions the wired
                                    // chunk left unwired. j pairs them in order with the element's
                                    // dimensions.
                                    if (GetIndexTerminal(dimToCopy, i).InputWire == null)
                                    {                                        
                                        IStackObject dimensionLengthLocalStackObject = maxCopyLengths[j];
                                        IStackObject sourceArrayLength = new LocalStackObject(typeof(int), generator);
                                        
                                        generator.EmitGetLength(elementTerminal, j);
                                        sourceArrayLength.StoreFromStack(generator);

                                        if (targetInputLengthArray[i] == null)
                                        {
                                            targetInputLengthArray[i] = new LocalStackObject(typeof(int), generator);
                                            generator.EmitGetLength(array, i);
                                            targetInputLengthArray[i].StoreFromStack(generator);
                                        }
                                        IStackObject targetArrayLength = targetInputLengthArray[i];
                                        StoreMinimumDimLength(generator, sourceArrayLength, targetArrayLength, dimensionLengthLocalStackObject);
                                        j++;
                                    }
                                }
                            }
                        }
                        else if (elementType.GetArrayRank() == NumberOfDimensions)
                        {
                            // This is the case where the chunk is an array of the same dimensionality as the 
                            // input array                            

                            maxCopyLengths.Clear();

                            elementTerminal.LoadOnStack(generator);
                            generator.Emit(OpCodes.Brfalse, skipChunkArrayCopyLabel);

                            // Every index must be wired here. The copy starts at those indices,
                            // and each length is clipped to what fits: target length 10, start 7
                            // and source length 5 give min(5, 10 - 7) = 3.
                            for (int i = 0; i < NumberOfDimensions; i++)
                            {
                                Terminal startIndexInputTerminal = GetIndexTerminal(chunkIndex, i);
                                LogicException.Assert(startIndexInputTerminal.IsInputWired);
                                targetStartIndexInput[i] = startIndexInputTerminal;
                                targetDefaults[i] = true;
                                IStackObject dimensionLengthLocalStackObject = new LocalStackObject(typeof(int), generator);
                                maxCopyLengths.Add(dimensionLengthLocalStackObject);

                                IStackObject sourceArrayLength = new LocalStackObject(typeof(int), generator);
                                
                                generator.EmitGetLength(elementTerminal, i);

                                sourceArrayLength.StoreFromStack(generator);

                                if (targetInputLengthArray[i] == null)
                                {
                                    targetInputLengthArray[i] = new LocalStackObject(typeof(int), generator);
                                    generator.EmitGetLength(array, i);
                                    targetInputLengthArray[i].StoreFromStack(generator);
                                }

                                IStackObject targetLengthLocalStackObject = new LocalStackObject(typeof(int), generator);
                                targetInputLengthArray[i].LoadOnStack(generator);                                
                                startIndexInputTerminal.LoadOnStack(generator);
                                generator.Emit(OpCodes.Sub);
                                targetLengthLocalStackObject.StoreFromStack(generator);

                                StoreMinimumDimLength(generator, sourceArrayLength, targetLengthLocalStackObject, dimensionLengthLocalStackObject);
                            }

                            // Unwired chunks after this one advance along the last dimension.
                            dimToChange = NumberOfDimensions - 1;
                        }
                        else
                        {
                            maxCopyLengths.Clear();

                            // This is when we have mixed scalars and arrays in a chunk.
                            elementTerminal.LoadOnStack(generator);
                            generator.Emit(OpCodes.Brfalse, skipChunkArrayCopyLabel);

                            int i = 0;
                            int j = 0;
                            // Wired dimensions fix the target position, and the last wired one
                            // becomes dimToChange. Unwired dimensions take the element's
                            // dimensions in order, with j advancing only on them, and start at 0
                            // with length min(source, target).
                            for (; i < NumberOfDimensions; i++)
                            {
                                Terminal startIndexInputTerminal = GetIndexTerminal(chunkIndex, i);
                                if (startIndexInputTerminal.IsInputWired)
                                {
                                    dimToChange = i;
                                    targetStartIndexInput[i] = startIndexInputTerminal;
                                    targetDefaults[i] = false;
                                }
                                else
                                {
                                    IStackObject dimLengthLocalStackObject = new LocalStackObject(typeof(int), generator);
                                    IStackObject sourceLengthLocalStackObject = new LocalStackObject(typeof(int), generator);
                                    
                                    generator.EmitGetLength(elementTerminal, j);

                                    sourceLengthLocalStackObject.StoreFromStack(generator);

                                    if (targetInputLengthArray[i] == null)
                                    {
                                        targetInputLengthArray[i] = new LocalStackObject(typeof(int), generator);
                                        generator.EmitGetLength(array, i);
                                        targetInputLengthArray[i].StoreFromStack(generator);
                                    }

                                    IStackObject targetLengthLocalStackObject = targetInputLengthArray[i];

                                    StoreMinimumDimLength(generator, sourceLengthLocalStackObject, targetLengthLocalStackObject, dimLengthLocalStackObject);

                                    j++;
                                    targetStartIndexInput[i] = constantZero;
                                    maxCopyLengths.Add(dimLengthLocalStackObject);
                                    targetDefaults[i] = true;
                                }
                            }
                        }

                        // All-zero source start indices are rebuilt whenever the copy-length list
                        // is rebuilt, so both have the same count. Later unwired chunks reuse the
                        // previous arrays.
                        if (!isDefaultChunk || chunkIndex == 0)
                        {
                            sourceStartIndexInput = new IStackObject[maxCopyLengths.Count];
                            sourceDefaults = new bool[maxCopyLengths.Count];
                            for (int i = 0; i < maxCopyLengths.Count; i++)
                            {
                                sourceStartIndexInput[i] = constantZero;
                                sourceDefaults[i] = true;
                            }
                        }

                        // Passes the element as the source and result as the target, together with
                        // their start indices, default flags and the copy lengths gathered above.
                        ArrayIndex.CopyArraySlice(generator, elementTerminal, sourceStartIndexInput, sourceDefaults, result, targetStartIndexInput, targetDefaults, maxCopyLengths);
                        generator.MarkLabel(skipChunkArrayCopyLabel);
                    }

                    // The catch handler begins with the exception object on the stack, and popping
                    // it leaves the stack empty when the block ends.
                    generator.BeginCatchBlock(typeof(IndexOutOfRangeException));
                    generator.Emit(OpCodes.Pop);
                    generator.EndExceptionBlock();
                }

                // The normal path jumps over the null tail, which is reached only from the
                // null-array branch at the top.
                generator.Emit(OpCodes.Br_S, skipNullArrayLabel);
                generator.MarkLabel(nullArrayLabel);
                generator.Emit(OpCodes.Ldnull);
                result.StoreFromStack(generator);
                generator.MarkLabel(skipNullArrayLabel);
            }

            Compiled = true;
        }

        /// <summary>
        /// True when none of the chunk's index terminals is wired. Such a chunk takes its position
        /// from the chunks before it. If NumberOfDimensions is still 0, every chunk counts as
        /// unwired.
        /// </summary>
        private bool IsDefaultChunk(int chunk)
        {
            Verifier.Verify(chunk, chunk >= 0 && chunk < NumberOfChunks, ExceptionGenerator.ArgumentOutOfRange, "chunk");

            for (int dimIndex = 0; dimIndex < NumberOfDimensions; dimIndex++)
            {
                Terminal startIndexInHistory = GetIndexTerminal(chunk, dimIndex);
                if (startIndexInHistory.IsInputWired)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// The offset is 1 + chunk * ChunkSize + dimension. For a 2-D array (ChunkSize 3), chunk 1
        /// dimension 1 is input 5.
        /// </summary>
        private Terminal GetIndexTerminal(int chunk, int dimension)
        {
            Verifier.Verify(chunk, chunk >= 0 && chunk < NumberOfChunks, ExceptionGenerator.ArgumentOutOfRange, "chunk");
            Verifier.Verify(dimension, dimension >= 0 && dimension < NumberOfDimensions, ExceptionGenerator.ArgumentOutOfRange, "dimension");

            // Input1 is reserved for the array
            return InputTerminals.ElementAt(1 + chunk * ChunkSize + dimension);
        }

        /// <summary>
        /// The element comes after the chunk's indices. For a 2-D array, chunk 1's element is input
        /// 1 + 3 + 2 = 6.
        /// </summary>
        private Terminal GetElementTerminal(int chunk)
        {
            Verifier.Verify(chunk, chunk >= 0 && chunk < NumberOfChunks, ExceptionGenerator.ArgumentOutOfRange, "chunk");

            // Input1 is reserved for the array
            return InputTerminals.ElementAt(1 + chunk * ChunkSize + NumberOfDimensions);
        }

        /// <summary>
        /// Emits code that stores the smaller of first and second in dimLength, using the branch
        /// picked for first's stack type. For 4 and 6 the branch is taken and 4 is stored. Equal
        /// values store second, which is the same number.
        /// </summary>
        internal static void StoreMinimumDimLength(ILGeneratorWrapper generator, IStackObject first, IStackObject second, IStackObject dimLength)
        {            
            Label value1IsSmall = generator.DefineLabel();
            Label compareDone = generator.DefineLabel();

            first.LoadOnStack(generator);
            second.LoadOnStack(generator);
            generator.EmitTypedOp(OpCodes.Blt_S, value1IsSmall, first.GetStackType());
            
            second.LoadOnStack(generator);
            generator.Emit(OpCodes.Br_S, compareDone);
            generator.MarkLabel(value1IsSmall);

            first.LoadOnStack(generator);
            generator.MarkLabel(compareDone);
            dimLength.StoreFromStack(generator);
        }
    }
}
