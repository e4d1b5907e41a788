/*
 * Emits IL that removes a run of elements along one dimension of an array and yields the shortened
 * array and, if wired, the removed part as a new array or a single element. Compile reads the
 * array, length and per-dimension position terminals. It emits runtime checks that either clamp
 * the index and length or send control to a fallback that clones the input unchanged. It then
 * allocates the output and copies the parts before and after the deleted run into it.
 * CopyDeletedArray is given the already clamped index and length objects plus the chosen
 * dimension, and builds the deleted-portion array. A null input array takes its own path that
 * stores null and a default deleted portion.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Reflection.Emit;

using NationalInstruments.LabVIEW.CoreRuntime;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// The DeleteFromArray primitive.
    /// </summary>
    public class DeleteFromArray : Primitive
    {
        #region Constructor
        /// <summary>
        /// Constructor of the node.
        /// </summary>
        /// <param name="parent">The parent element of the Primitive.</param>
        /// <param name="id">The id of the Primitive.</param>
        public DeleteFromArray(Element parent, int id)
            : base(parent, id, "DeleteFromArray")
        {
        }
        #endregion

        /// <summary>
        /// Generates the code. 
        /// </summary>
        /// <param name="generator">The CIL generator.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");

            // Terminals are read by position: the array at input 0, the deletion length at input
            // 1, then one position terminal per dimension from input 2 on; output 0 is the
            // shortened array and output 1 the deleted portion.
            Terminal arrayTerminal = InputTerminals.ElementAt(0);
            NationalInstruments.SourceModel.DataTypes.IDataType arrayType = arrayTerminal.TerminalType;
            int rank = arrayType.GetArrayRank();
            LogicException.Assert((InputTerminals.Count() == 2 + arrayType.GetArrayRank())); // array input + length input plus position inputs.
            LogicException.Assert((OutputTerminals.Count() == 2)); // output array + deleted portion
            Terminal lengthTerminal = InputTerminals.ElementAt(1);
            Terminal outputArrayTerminal = OutputTerminals.ElementAt(0);
            // Each output is generated only when wired, so the wired flags gate every later block.
            bool outputArrayWired = outputArrayTerminal.IsOutputWired;
            Terminal deletedPortionTerminal = OutputTerminals.ElementAt(1);
            bool deletedPortionWired = deletedPortionTerminal.IsOutputWired;

            // With neither output wired no IL is emitted at all, yet the node is still marked
            // compiled.
            if (outputArrayWired || deletedPortionWired)
            {
                // deleteDim stays 0 when no position terminal is wired, so the default deletion
                // acts on the first dimension; deleteIndex and originalLength are Int32 locals
                // filled at run time.
                int deleteDim = 0;
                IStackObject deleteIndex = new LocalStackObject(NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Int32);
                bool deleteIndexWired = false;
                IStackObject deleteLength;
                IStackObject originalLength = new LocalStackObject(NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Int32);
                Label originalArrayNull = generator.DefineLabel();
                Label end = generator.DefineLabel();
                // Despite its name, positionWithinRange marks the fallback taken whenever there is
                // nothing to delete: the output becomes a clone of the input and the deleted
                // portion gets its default value.
                Label positionWithinRange = generator.DefineLabel();
                // The null test comes first so that none of the length reads below run against a
                // null array.
                arrayTerminal.LoadOnStack(generator);
                generator.Emit(System.Reflection.Emit.OpCodes.Brfalse, originalArrayNull);
                // Only the first wired position terminal counts, and its position picks the
                // dimension, e.g. input 3 means dimension 1.
                for (int i = 2; i < InputTerminals.Count(); ++i)
                {
                    if (InputTerminals.ElementAt(i).IsInputWired)
                    {
                        deleteDim = i - 2; // deleting on this dimension.
                        InputTerminals.ElementAt(i).LoadOnStack(generator);
                        deleteIndex.StoreFromStack(generator);
                        deleteIndexWired = true;
                        // The chosen dimension's length is stored once and reused by the clamps,
                        // the output sizing and the tail copy.
                        generator.EmitGetLength(arrayTerminal, deleteDim, false);
                        originalLength.StoreFromStack(generator);
                        deleteIndex.LoadOnStack(generator);
                        originalLength.LoadOnStack(generator);
                        // An index at or past the end, e.g. 5 on a length of 5, goes to the
                        // fallback; a negative index passes here and is handled below.
                        generator.EmitTypedOp(System.Reflection.Emit.OpCodes.Bge, positionWithinRange, originalLength.GetStackType());
                        break; // we ignore the other terminals.
                    }
                }
                
                if (lengthTerminal.IsInputWired)
                {
                    // The wired length is copied into a local so it can be adjusted in place, e.g.
                    // index -2 with length 5 becomes index 0 with length 3.
                    deleteLength = new LocalStackObject(lengthTerminal.TerminalType);
                    lengthTerminal.LoadOnStack(generator);
                    deleteLength.StoreFromStack(generator);
                    if (deleteIndexWired)
                    {
                        // a negative index shortens the length by its amount and is then set to 0.
                        Label greaterThanZero = generator.DefineLabel();
                        deleteIndex.LoadOnStack(generator);
                        generator.Emit(System.Reflection.Emit.OpCodes.Ldc_I4_0);
                        generator.EmitTypedOp(System.Reflection.Emit.OpCodes.Bge_S, greaterThanZero, deleteIndex.GetStackType());
                        deleteIndex.LoadOnStack(generator);
                        deleteLength.LoadOnStack(generator);
                        generator.Emit(System.Reflection.Emit.OpCodes.Add);
                        deleteLength.StoreFromStack(generator);
                        generator.Emit(System.Reflection.Emit.OpCodes.Ldc_I4_0);
                        deleteIndex.StoreFromStack(generator);
                        generator.MarkLabel(greaterThanZero);
                    }
                    // A length of 0 or less after that adjustment means nothing to delete, e.g.
                    // index -6 with length 5 gives -1, so it goes to the fallback.
                    deleteLength.LoadOnStack(generator);
                    generator.Emit(System.Reflection.Emit.OpCodes.Ldc_I4_0);
                    generator.EmitTypedOp(System.Reflection.Emit.OpCodes.Ble, positionWithinRange, deleteLength.GetStackType());
                }
                else
                {
                    // Without a length terminal exactly one element is deleted, and a negative
                    // index goes to the fallback instead of being clamped.
                    deleteLength = new ConstantStackObject(1);
                    if (deleteIndexWired)
                    {
                        deleteIndex.LoadOnStack(generator);
                        generator.Emit(System.Reflection.Emit.OpCodes.Ldc_I4_0);
                        generator.EmitTypedOp(System.Reflection.Emit.OpCodes.Blt, positionWithinRange, deleteIndex.GetStackType());
                    }
                }

                // With no position wired the deletion targets the end of dimension 0: the index
                // becomes its length minus the deletion length, e.g. length 5 and deletion length
                // 2 give index 3, so the last two elements are removed.
                if (!deleteIndexWired)
                {
                    generator.EmitGetLength(arrayTerminal, deleteDim, false);
                    generator.Emit(System.Reflection.Emit.OpCodes.Dup);
                    originalLength.StoreFromStack(generator);
                    deleteLength.LoadOnStack(generator);
                    generator.Emit(System.Reflection.Emit.OpCodes.Sub);
                    deleteIndex.StoreFromStack(generator);
                    Label indexNotNegative = generator.DefineLabel();
                    deleteIndex.LoadOnStack(generator);
                    generator.Emit(System.Reflection.Emit.OpCodes.Ldc_I4_0);
                    generator.EmitTypedOp(System.Reflection.Emit.OpCodes.Bge_S, indexNotNegative, deleteIndex.GetStackType());
                    generator.Emit(System.Reflection.Emit.OpCodes.Ldc_I4_0);
                    deleteIndex.StoreFromStack(generator);
                    generator.MarkLabel(indexNotNegative);
                    originalLength.LoadOnStack(generator);
                    generator.Emit(System.Reflection.Emit.OpCodes.Ldc_I4_0);
                    // An empty dimension takes the no-op path; a non-empty one goes on with
                    // the index from the subtraction, raised to 0 if negative, so the length
                    // clamp below limits the deletion to the whole dimension.
                    generator.Emit(System.Reflection.Emit.OpCodes.Beq, positionWithinRange);
                }

                if (lengthTerminal.IsInputWired)
                {
                    // if the length terminal is wired, make sure we use the minimun between the length that the user gave us and the actual length to know how much to copy/delete.
                    Label end2 = generator.DefineLabel();
                    // Example: original length 5, index 3 and requested length 4 give 7 > 5, so
                    // the length is cut to 5 - 3 = 2. From here on index plus deleteLength never
                    // passes the end of the dimension, which the sizing and copies below rely on.
                    deleteIndex.LoadOnStack(generator);
                    deleteLength.LoadOnStack(generator);
                    generator.Emit(System.Reflection.Emit.OpCodes.Add);
                    originalLength.LoadOnStack(generator);
                    generator.EmitTypedOp(System.Reflection.Emit.OpCodes.Ble_S, end2, deleteLength.GetStackType());
                    originalLength.LoadOnStack(generator);
                    deleteIndex.LoadOnStack(generator);
                    generator.Emit(System.Reflection.Emit.OpCodes.Sub);
                    deleteLength.StoreFromStack(generator);
                    generator.MarkLabel(end2);
                }

                // Every dimension keeps its length except deleteDim, which loses deleteLength,
                // e.g. deleting 2 rows from dimension 0 of a 10x4 array gives 8x4.
                if (outputArrayWired)
                {
                    // build the new array by copying the beginning of the array.
                    ConstantStackObject zero = new ConstantStackObject(0);
                    int i;
                    for (i = 0; i < rank; ++i)
                    {
                        generator.EmitGetLength(arrayTerminal, i, false);
                        if (i == deleteDim)
                        {
                            deleteLength.LoadOnStack(generator);
                            generator.Emit(OpCodes.Sub);
                        }
                    }
                    // Rank 1 uses newarr with the single length on the stack; higher ranks call
                    // the multi-dimensional array constructor, which takes one length per
                    // dimension in the order pushed above.
                    if (outputArrayTerminal.GetStackType().GetArrayRank() == 1)
                    {
                        generator.Emit(OpCodes.Newarr, outputArrayTerminal.GetStackType().GetElementType().CompiledType);
                    }
                    else
                    {
                        System.Reflection.ConstructorInfo arrayLengthConstructor = generator.GetArrayConstructor(outputArrayTerminal.GetStackType().CompiledType);
                        generator.Emit(OpCodes.Newobj, arrayLengthConstructor);
                    }
                    outputArrayTerminal.StoreFromStack(generator);

                    Label skipDeletedDim = default(Label);
                    // A negative index jumps past the leading copy to the start of the tail copy.
                    if (deleteIndexWired)
                    {
                        skipDeletedDim = generator.DefineLabel();
                        deleteIndex.LoadOnStack(generator);
                        generator.Emit(System.Reflection.Emit.OpCodes.Ldc_I4_0);
                        generator.EmitTypedOp(System.Reflection.Emit.OpCodes.Blt, skipDeletedDim, deleteIndex.GetStackType());
                    }
                    // These parallel arrays describe a slice for ArrayIndex.CopyArraySlice: a
                    // start index and an advance flag per dimension for each array, plus one count
                    // per dimension; the index arrays are reused by the tail copy.
                    IStackObject[] destinationIndices = new IStackObject[rank];
                    bool[] destinationIncrements = new bool[rank];
                    List<IStackObject> length = new List<IStackObject>(rank);
                    IStackObject[] sourceIndices = new IStackObject[rank];
                    bool[] sourceIncrements = new bool[rank];
                    
                    // we fix all dimensions but the array dimension on which deletion occurs, that we copy entirely until the deletion index.
                    for (i = 0; i < rank; ++i)
                    {
                        destinationIndices[i] = zero;
                        destinationIncrements[i] = true;
                        sourceIndices[i] = zero;
                        sourceIncrements[i] = true;
                        if (i == deleteDim)
                        {
                            // Along deleteDim the count is deleteIndex, so elements 0 to
                            // deleteIndex-1 land at the same positions in the output; with no
                            // position wired this copies everything except the trailing run.
                            length.Add(deleteIndex);
                        }
                        else
                        {
                            LocalStackObject dimensionLength = new LocalStackObject(NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Int32);
                            generator.EmitGetLength(arrayTerminal, i, false);
                            dimensionLength.StoreFromStack(generator);
                            length.Add(dimensionLength);
                        }
                    }
                    // Every start index here is zero, so the input and output are addressed at the
                    // same positions.
                    ArrayIndex.CopyArraySlice(generator, arrayTerminal, destinationIndices, destinationIncrements, outputArrayTerminal, sourceIndices, sourceIncrements, length);

                    // we should also copy the end of the array if the index + length is smaller than the length of the array.
                    if (deleteIndexWired)
                    {
                        // deleteEnd is the first element after the deleted run, and when it
                        // reaches the original length there is no tail to move. Example: length
                        // 10, index 3, deletion length 2 give deleteEnd 5, and the 5 elements at
                        // input positions 5-9 go to output positions 3-7.
                        List<IStackObject> length2 = new List<IStackObject>(rank);
                        Label skipCopyEnd = generator.DefineLabel();
                        LocalStackObject deleteEnd = new LocalStackObject(NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Int32);
                        generator.MarkLabel(skipDeletedDim);
                        deleteIndex.LoadOnStack(generator);
                        deleteLength.LoadOnStack(generator);
                        generator.Emit(System.Reflection.Emit.OpCodes.Add);
                        deleteEnd.StoreFromStack(generator);
                        deleteEnd.LoadOnStack(generator);
                        originalLength.LoadOnStack(generator);
                        generator.EmitTypedOp(System.Reflection.Emit.OpCodes.Bge, skipCopyEnd, originalLength.GetStackType());
                        // On deleteDim the input side starts at deleteEnd and the output side at
                        // deleteIndex with count originalLength - deleteEnd; the other dimensions
                        // are copied whole from 0.
                        for (i = 0; i < rank; ++i)
                        {
                            if (i == deleteDim)
                            {
                                destinationIndices[i] = deleteEnd;
                                sourceIndices[i] = deleteIndex;
                                LocalStackObject dimensionLength = new LocalStackObject(NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Int32);
                                originalLength.LoadOnStack(generator);
                                deleteEnd.LoadOnStack(generator);
                                generator.Emit(System.Reflection.Emit.OpCodes.Sub);
                                dimensionLength.StoreFromStack(generator);
                                length2.Add(dimensionLength);
                            }
                            else
                            {
                                destinationIndices[i] = zero;
                                sourceIndices[i] = zero;
                                LocalStackObject dimensionLength = new LocalStackObject(NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Int32);
                                generator.EmitGetLength(arrayTerminal, i, false);
                                dimensionLength.StoreFromStack(generator);
                                length2.Add(dimensionLength);
                            }
                            destinationIncrements[i] = true;
                            sourceIncrements[i] = true;
                        }
                        ArrayIndex.CopyArraySlice(generator, arrayTerminal, destinationIndices, destinationIncrements, outputArrayTerminal, sourceIndices, sourceIncrements, length2);                    
                        generator.MarkLabel(skipCopyEnd);
                    }
                }

                if (deletedPortionWired)
                {
                    // compile the deleted portion output.
                    NationalInstruments.SourceModel.DataTypes.IDataType deletedPortionType = deletedPortionTerminal.GetStackType();
                    // An array-typed deleted portion gets a fresh array filled by
                    // CopyDeletedArray; otherwise a single element is read.
                    if (deletedPortionType.IsArray)
                    {
                        // if array, must allocate new array for it, and copy the section we duplicated.
                        CopyDeletedArray(generator, arrayTerminal, deletedPortionTerminal, deleteLength, deleteIndex, deleteDim);
                    }
                    else
                    {
                        // else, we just get the value at deletedPosition in the array.
                        arrayTerminal.LoadOnStack(generator);
                        deleteIndex.LoadOnStack(generator);
                        // ldelem indexes a one-dimensional array with the single deleteIndex on
                        // the stack.
                        generator.Emit(System.Reflection.Emit.OpCodes.Ldelem, deletedPortionType.CompiledType);
                        deletedPortionTerminal.StoreFromStack(generator);
                    }
                }

                // The normal path ends here; the two fallbacks follow, and each also finishes at
                // end.
                generator.Emit(OpCodes.Br_S, end); // skip loading default values.
                generator.MarkLabel(positionWithinRange);
                if (outputArrayWired)
                {
                    generator.EmitArrayClone(arrayTerminal); // clone the original array.
                    outputArrayTerminal.StoreFromStack(generator); // we clone because LabVIEW doesn't change the datatype of the output if deleted position is invalid and length is 0 by example.
                }
                if (deletedPortionWired)
                {
                    // The deleted portion gets the default value of its own stack type on the
                    // fallback path.
                    generator.EmitLoadDefaultValue(deletedPortionTerminal.GetStackType());
                    deletedPortionTerminal.StoreFromStack(generator);
                }
                generator.Emit(OpCodes.Br_S, end); // skip loading default values.
                // A null input array gives a null output array rather than a clone.
                generator.MarkLabel(originalArrayNull);
                if (outputArrayWired)
                {
                    generator.Emit(OpCodes.Ldnull);
                    outputArrayTerminal.StoreFromStack(generator);
                }
                if (deletedPortionWired)
                {
                    generator.EmitLoadDefaultValue(deletedPortionTerminal.GetStackType());
                    deletedPortionTerminal.StoreFromStack(generator);
                }
                generator.MarkLabel(end);
            }
            Compiled = true;
        }

        /// <summary>
        /// Copies the deleted portion, and/or handles empty arrays.
        /// </summary>
        /// <param name="generator">The IL generator.</param>
        /// <param name="arrayTerminal">The store object corresponding to the input array terminal.</param>
        /// <param name="deletedPortion">The store object corresponding to the output array terminal.</param>
        /// <param name="lengthTerminal">The store object corresponding to the deletion length terminal.</param>
        /// <param name="deleteIndex">The store object corresponding to the deleteion index.</param>
        /// <param name="deleteDim">The dimension to delete data on.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        private void CopyDeletedArray(ILGeneratorWrapper generator, IStackObject arrayTerminal, IStackObject deletedPortion, IStackObject lengthTerminal, IStackObject deleteIndex, int deleteDim)
        {
            // deleteLength arrives here as lengthTerminal, already clamped by Compile to lie
            // inside the dimension.
            ConstantStackObject zero = new ConstantStackObject(0);
            NationalInstruments.SourceModel.DataTypes.IDataType arrayType = arrayTerminal.GetStackType();
            int rank = arrayType.GetArrayRank();
            NationalInstruments.SourceModel.DataTypes.IDataType deletedPortionType = deletedPortion.GetStackType();
            int deletedPortionRank = deletedPortionType.GetArrayRank();
            Label end = generator.DefineLabel();
            
            // When the length object is a Terminal, a zero length branches to end, where the
            // deleted portion is set to null instead of allocated.
            if (lengthTerminal is Terminal)
            {
                lengthTerminal.LoadOnStack(generator);
                generator.Emit(System.Reflection.Emit.OpCodes.Brfalse, end);
            }

            int i;
            // The portion keeps the input's length on every other dimension. On deleteDim it takes
            // the deletion length only when it has the same rank as the input, and otherwise that
            // dimension is dropped. Example: row 1 of a 4x3 array into a rank-1 portion allocates
            // length 3, while 2 rows into a rank-2 portion allocate 2x3.
            for (i = 0; i < rank; ++i)
            {
                if (i != deleteDim)
                {
                    generator.EmitGetLength(arrayTerminal, i, false);
                }
                else if (deletedPortionRank == rank)
                {
                    lengthTerminal.LoadOnStack(generator);
                }
            }

            // Rank 1 uses newarr; other ranks call the array type's constructor with the lengths
            // pushed above.
            if (deletedPortionRank == 1)
            {
                // 1 dimension
                generator.Emit(OpCodes.Newarr, deletedPortionType.GetElementType().CompiledType);
            }
            else
            {
                // ND dimension
                System.Reflection.ConstructorInfo arrayLengthConstructor = generator.GetArrayConstructor(deletedPortionType.CompiledType);
                generator.Emit(OpCodes.Newobj, arrayLengthConstructor);
            }
            deletedPortion.StoreFromStack(generator);


            // These describe the input side of the slice; length collects one count per dimension
            // of the portion, not of the input.
            IStackObject[] destinationSectionIndices = new IStackObject[rank];
            bool[] destinationSectionIncrements = new bool[rank];
            List<IStackObject> length = new List<IStackObject>(deletedPortionRank);
            // we fix all dimensions but the array dimension on which deletion occurs, that we copy entirely.
            for (i = 0; i < rank; ++i)
            {
                if (i == deleteDim)
                {
                    destinationSectionIndices[i] = deleteIndex;
                    // The source starts at deleteIndex on deleteDim. When the portion drops that
                    // dimension the advance flag is false and no count is added, so the index
                    // stays fixed while the other dimensions are walked.
                    destinationSectionIncrements[i] = rank == deletedPortionType.GetArrayRank();
                    if (deletedPortionRank == rank)
                    {
                        length.Add(lengthTerminal);
                    }
                }
                else
                {
                    destinationSectionIndices[i] = zero;
                    destinationSectionIncrements[i] = true;
                    LocalStackObject dimensionLength = new LocalStackObject(NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Int32);
                    generator.EmitGetLength(arrayTerminal, i, false);
                    dimensionLength.StoreFromStack(generator);
                    length.Add(dimensionLength);
                }
            }

            // The portion is written from index 0 and advances on each of its own dimensions.
            IStackObject[] sectionDestinationSectionIndices = new IStackObject[deletedPortionRank];
            bool[] sectionDestinationSectionIncrements = new bool[deletedPortionRank];
            for (int i2 = 0; i2 < deletedPortionRank; ++i2)
            {
                sectionDestinationSectionIndices[i2] = zero;
                sectionDestinationSectionIncrements[i2] = true;
            }

            // The input array and its start indices come first, then the portion and its start
            // indices, then the counts, the same order Compile uses.
            ArrayIndex.CopyArraySlice(generator, arrayTerminal, destinationSectionIndices, destinationSectionIncrements, deletedPortion,
                sectionDestinationSectionIndices, sectionDestinationSectionIncrements, length);

            // load default value for output array, if input array is invalid.
            if (lengthTerminal is Terminal)
            {
                // Only in the Terminal case: the normal path jumps over the null store, which only
                // the zero-length branch from the start reaches.
                Label end2 = generator.DefineLabel();
                generator.Emit(OpCodes.Br_S, end2);
                generator.MarkLabel(end);
                generator.Emit(OpCodes.Ldnull);
                deletedPortion.StoreFromStack(generator);
                generator.MarkLabel(end2);
            }
        }
    }
}
