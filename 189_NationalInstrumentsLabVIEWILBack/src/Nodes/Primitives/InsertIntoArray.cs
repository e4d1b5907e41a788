/*
 * Emits IL that builds a new array by inserting one or more elements or subarrays into an input
 * array at an index along one dimension. The first wired index input chooses the dimension, and
 * with no index wired the items are appended at the end of dimension 0. The generated code
 * computes the result dimensions, from the input plus the items or from the items alone when the
 * input is empty, and allocates the result. It then copies the input slice before the index, each
 * item in turn at a running position, and the input slice from the index onward. An index outside
 * 0..length, or a null or empty input with an empty first array item, makes the result the input
 * array itself.
 */
using System;
using System.Linq;
using NationalInstruments.SourceModel.DataTypes;
using System.Reflection.Emit;
using NationalInstruments.SourceModel;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    public class InsertIntoArray : Primitive
    {
        #region Constructors
        /// <summary>
        /// InsertIntoArray constructor
        /// </summary>
        /// <param name="parent">The parent element.</param>
        /// <param name="id">The element's id.</param>
        public InsertIntoArray(Element parent, int id)
            : base(parent, id, "InsertIntoArray")
        {
        }
        #endregion

        #region Internal Members
        /// <summary>
        /// Compilation method
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode", Justification = "TODO")]
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");

            // Inputs are laid out as the array, then one index terminal per dimension, then the
            // items to insert. insertTerminals[0] is read below, so at least one item after the
            // index terminals is assumed.
            LogicException.Assert((this.InputTerminals.Count() >= 3));
            LogicException.Assert(this.OutputTerminals.Count() == 1);

            Terminal resultTerminal = OutputTerminals.First();
            
            // Nothing is generated when the result is unwired, but the node is still marked
            // compiled.
            if (resultTerminal.IsOutputWired)
            {
                Terminal arrayInputTerminal = this.InputTerminals.ElementAt(0);
                int rank = arrayInputTerminal.TerminalType.GetArrayRank();
                IStackObject dropIndex = null;
                int dropIndexDim = -1;
                // Only the first wired index is used. For example, for a 2D array with only the
                // second index wired, dropIndexDim is 1.
                for (int i = 0; i < rank; i++)
                {
                    if (this.InputTerminals.ElementAt(1 + i).IsInputWired)
                    {
                        dropIndex = this.InputTerminals.ElementAt(1 + i);
                        dropIndexDim = i;
                        break;
                    }
                }

                // Every input after the array and its rank index terminals is an item, inserted in
                // this order.
                Terminal[] insertTerminals = new Terminal[this.InputTerminals.Count() - rank - 1];
                for (int i = 0; i < insertTerminals.Length; i++)
                {
                    insertTerminals[i] = this.InputTerminals.ElementAt(1 + rank + i);
                }

                Label zeroInputPassThroughLabel = generator.DefineLabel();

                Label inputArrayNonzeroLabel = generator.DefineLabel();
                Label inputArrayHasElementsLabel = generator.DefineLabel();

                // A null reference branches straight to the item check, and so does a zero length;
                // only a non-empty array jumps past it to inputArrayNonzeroLabel.
                arrayInputTerminal.LoadOnStack(generator);
                generator.Emit(OpCodes.Brfalse, inputArrayHasElementsLabel);
                generator.EmitArrayLength(arrayInputTerminal, default(Label));
                generator.Emit(OpCodes.Brtrue, inputArrayNonzeroLabel);

                generator.MarkLabel(inputArrayHasElementsLabel);
             
                // check the inserted term
                if (insertTerminals[0].TerminalType.IsArray)
                {
                    generator.EmitArrayLength(insertTerminals[0], zeroInputPassThroughLabel);
                    generator.Emit(OpCodes.Brfalse, zeroInputPassThroughLabel);
                }
                    
                generator.MarkLabel(inputArrayNonzeroLabel);

                Label noIndexLabel = generator.DefineLabel();

                //  bounds check the index before allocating anything new
                if (dropIndexDim == -1)
                {
                    // set it to 0 to construct the array.
                    dropIndexDim = 0;
                    dropIndex = new LocalStackObject(BuiltinDataType.Int32);
                    generator.EmitGetLength(arrayInputTerminal, 0, true);
                    dropIndex.StoreFromStack(generator);
                    generator.Emit(OpCodes.Br, noIndexLabel);
                }

                // The index must lie in 0..length inclusive along the chosen dimension. For
                // example, for length 3, index 3 appends, while -1 or 4 jump to the pass-through
                // and return the input unchanged.
                dropIndex.LoadOnStack(generator);
                generator.Emit(OpCodes.Ldc_I4_0);
                Label indexBadLabel = zeroInputPassThroughLabel;
                generator.EmitTypedOp(OpCodes.Blt, indexBadLabel, BuiltinDataType.Int32);
                dropIndex.LoadOnStack(generator);
                generator.EmitGetLength(arrayInputTerminal, dropIndexDim, true);
                generator.EmitTypedOp(OpCodes.Bgt, indexBadLabel, BuiltinDataType.Int32);

                // compute new dimensions
                generator.MarkLabel(noIndexLabel);

                IStackObject[] newDimensions = new IStackObject[rank];
                
                for (int i = 0; i < rank; i++)
                {
                    newDimensions[i] = new LocalStackObject(BuiltinDataType.Int32);
                }

                Label indexingLabel = generator.DefineLabel();
                Label arrayExitLabel = generator.DefineLabel();

                // A non-empty input grows along the insert dimension; an empty input takes its
                // shape from the items at arrayExitLabel.
                generator.EmitArrayLength(arrayInputTerminal, arrayExitLabel);

                generator.Emit(OpCodes.Brfalse, arrayExitLabel);

                for (int i = 0; i < rank; i++)
                {
                    // The insert dimension becomes the input length plus each item's extent: an
                    // array of the same rank adds its own length along that dimension, and any
                    // other item adds 1. For example, a 2x3 input with a 1D row and a 2x3 block
                    // inserted along dimension 0 gives 5x3.
                    if (i == dropIndexDim)
                    {
                        IStackObject dim = newDimensions[i];
                        generator.EmitGetLength(arrayInputTerminal, i, false);
                        dim.StoreFromStack(generator);
                        
                        foreach (Terminal t in insertTerminals)
                        {
                            if (t.TerminalType.IsArray && t.TerminalType.GetArrayRank() == rank)
                            {
                                dim.LoadOnStack(generator);
                                generator.EmitGetLength(t, i, true);
                                generator.Emit(OpCodes.Add);
                                dim.StoreFromStack(generator);
                            }
                            else
                            {
                                dim.LoadOnStack(generator);
                                generator.Emit(OpCodes.Ldc_I4_1);
                                generator.Emit(OpCodes.Add);
                                dim.StoreFromStack(generator);
                            }
                        }
                    }
                    else
                    {
                        // Every other dimension keeps the input's length.
                        generator.EmitGetLength(arrayInputTerminal, i, false);
                        newDimensions[i].StoreFromStack(generator);
                    }
                }

                // Skips the empty-input sizing that follows.
                generator.Emit(OpCodes.Br, indexingLabel);
                
                // Create blank
                generator.MarkLabel(arrayExitLabel);

                // read insert terminal dimensions 
                int insertDim = 0;
                // With an empty input, the insert dimension sums the item extents as above. Each
                // other dimension copies a length of the first item: the same dimension for a
                // same-rank array, otherwise the item's next unused dimension counted by
                // insertDim. For example, inserting a 1D array of length 4 into an empty 2D array
                // along dimension 0 gives 1x4.
                for (int i = 0; i < rank; i++)
                {
                    if (i == dropIndexDim)
                    {
                        IStackObject dim = newDimensions[i];
                        if (insertTerminals[0].TerminalType.IsArray && insertTerminals[0].TerminalType.GetArrayRank() == rank)
                        {
                            generator.EmitGetLength(insertTerminals[0], i, false);
                        }
                        else
                        {
                            generator.Emit(OpCodes.Ldc_I4_1);
                        }
                        
                        dim.StoreFromStack(generator);

                        foreach (Terminal t in insertTerminals.Skip(1))
                        {
                            if (t.TerminalType.IsArray && t.TerminalType.GetArrayRank() == rank)
                            {
                                dim.LoadOnStack(generator);
                                generator.EmitGetLength(t, i, true);
                                generator.Emit(OpCodes.Add);
                                dim.StoreFromStack(generator);
                            }
                            else
                            {
                                dim.LoadOnStack(generator);
                                generator.Emit(OpCodes.Ldc_I4_1);
                                generator.Emit(OpCodes.Add);
                                dim.StoreFromStack(generator);
                            }
                        }
                    }
                    else
                    {
                        if (insertTerminals[0].TerminalType.IsArray && insertTerminals[0].TerminalType.GetArrayRank() == rank)
                        {
                            generator.EmitGetLength(insertTerminals[0], i, false);
                        }
                        else
                        {
                            generator.EmitGetLength(insertTerminals[0], insertDim, false);
                            insertDim++;
                        }

                        newDimensions[i].StoreFromStack(generator);
                    }
                }

                // allocate new arrays
                generator.MarkLabel(indexingLabel);
                generator.EmitAllocateArray(resultTerminal, newDimensions); 

                // Source and destination start indexes all begin at 0. The shared
                // ConstantStackObject entries are only read, and the entries at dropIndexDim are
                // later replaced with locals to offset the copies.
                IStackObject[] dimensionIndexes = Enumerable.Repeat<IStackObject>(new ConstantStackObject(0), rank).ToArray();
                bool[] fixes1D = Enumerable.Repeat(true, rank).ToArray();
                IStackObject[] destinationIndexes = Enumerable.Repeat<IStackObject>(new ConstantStackObject(0), rank).ToArray();
                bool[] fixes2D = Enumerable.Repeat(true, rank).ToArray();
                IStackObject[] copyDimensionLimits = Enumerable.Repeat(new ConstantStackObject(0), rank).ToArray<IStackObject>();

                for (int i = 0; i < rank; i++)
                {
                    // Each dimension's copy extent gets its own local so it can be recomputed for
                    // every slice copied below.
                    copyDimensionLimits[i] = new LocalStackObject(BuiltinDataType.Int32);
                }

                // copy first half
                Label skipFirstArrayDataCopyLabel = generator.DefineLabel();
                // The first copy takes the input's leading part: everything before dropIndex along
                // the insert dimension and the full length in the other dimensions.
                generator.EmitArrayLength(arrayInputTerminal, skipFirstArrayDataCopyLabel);
                generator.Emit(OpCodes.Brfalse, skipFirstArrayDataCopyLabel);

                for (int i = 0; i < rank; i++)
                {
                    if (i == dropIndexDim)
                    {
                        dropIndex.LoadOnStack(generator);
                        copyDimensionLimits[i].StoreFromStack(generator);
                    }
                    else
                    {
                        generator.EmitGetLength(arrayInputTerminal, i, false);
                        copyDimensionLimits[i].StoreFromStack(generator);
                    }
                }

                ArrayIndex.CopyArraySlice(generator, arrayInputTerminal, dimensionIndexes, fixes1D, resultTerminal, destinationIndexes, fixes2D, copyDimensionLimits);

                generator.MarkLabel(skipFirstArrayDataCopyLabel);

                // copy insert terminals
                IStackObject currentIndex = new LocalStackObject(BuiltinDataType.Int32);
                // currentIndex tracks where the next item lands along the insert dimension.
                // Placing it in destinationIndexes makes each later copy write at that offset.
                dropIndex.LoadOnStack(generator);
                currentIndex.StoreFromStack(generator);

                destinationIndexes[dropIndexDim] = currentIndex;

                foreach (Terminal t in insertTerminals)
                {
                    if (t.TerminalType.IsArray)
                    {
                        // An array item of length 0 is skipped without moving currentIndex.
                        Label label = generator.DefineLabel();
                        generator.EmitArrayLength(t, label);
                        generator.Emit(OpCodes.Brfalse, label);

                        IStackObject largerSize = new LocalStackObject(BuiltinDataType.Int32);
                        IStackObject smallerSize = new LocalStackObject(BuiltinDataType.Int32);

                        // A same-rank block copies its full extent along the insert dimension.
                        // Each other dimension gets a limit that StoreMinimumDimLength derives
                        // from the result's length and the block's length. currentIndex then
                        // advances by the block's extent.
                        if (t.TerminalType.GetArrayRank() == rank)
                        {
                            fixes2D[dropIndexDim] = true;
                            for (int i = 0; i < rank; i++)
                            {
                                if (i == dropIndexDim)
                                {
                                    generator.EmitGetLength(t, i, false);
                                    copyDimensionLimits[i].StoreFromStack(generator);
                                }
                                else
                                {
                                    generator.EmitGetLength(resultTerminal, i, false);
                                    largerSize.StoreFromStack(generator);
                                    generator.EmitGetLength(t, i, false);
                                    smallerSize.StoreFromStack(generator);
                                    ReplaceArraySubset.StoreMinimumDimLength(generator, largerSize, smallerSize, copyDimensionLimits[i]);
                                }
                            }

                            ArrayIndex.CopyArraySlice(generator, t, dimensionIndexes, fixes1D, resultTerminal, destinationIndexes, fixes2D, copyDimensionLimits);
                            currentIndex.LoadOnStack(generator);
                            copyDimensionLimits[dropIndexDim].LoadOnStack(generator);
                            generator.Emit(OpCodes.Add);
                            currentIndex.StoreFromStack(generator);
                        }
                        else
                        {
                            // smart splay

                            IStackObject[] ones = dimensionIndexes.Take(rank - 1).ToArray();
                            bool[] fix1 = fixes1D.Take(rank - 1).ToArray();
                            IStackObject[] dimensionLimits2 = copyDimensionLimits.Take(rank - 1).ToArray();
                            fixes2D[dropIndexDim] = false;
                            
                            int currentLocControl = 0;
                            // i skips the insert dimension while currentLocControl walks the
                            // item's dimensions and the limit slots. For example, for rank 3
                            // inserting along dimension 1, result dimensions 0 and 2 pair with
                            // item dimensions 0 and 1.
                            for (int i = 0; i < rank; i++)
                            {
                                if (i != dropIndexDim)
                                {
                                    generator.EmitGetLength(resultTerminal, i, false);
                                    largerSize.StoreFromStack(generator);
                                    generator.EmitGetLength(t, currentLocControl, false);
                                    smallerSize.StoreFromStack(generator);
                                    ReplaceArraySubset.StoreMinimumDimLength(generator, largerSize, smallerSize, copyDimensionLimits[currentLocControl]);
                                    currentLocControl++;
                                }
                            }
                            
                            ArrayIndex.CopyArraySlice(generator, t, ones, fix1, resultTerminal, destinationIndexes, fixes2D, dimensionLimits2);
                            // A slice fills one position along the insert dimension, so
                            // currentIndex advances by 1.
                            currentIndex.LoadOnStack(generator);
                            generator.Emit(OpCodes.Ldc_I4_1);
                            generator.Emit(OpCodes.Add);
                            currentIndex.StoreFromStack(generator);
                        }

                        generator.MarkLabel(label);
                    }
                    else
                    {
                        // push on element type.
                        resultTerminal.LoadOnStack(generator);
                        currentIndex.LoadOnStack(generator);
                        t.LoadOnStack(generator);
                        generator.Emit(OpCodes.Stelem, t.TerminalType.CompiledType);
                        currentIndex.LoadOnStack(generator);
                        generator.Emit(OpCodes.Ldc_I4_1);
                        generator.Emit(OpCodes.Add);
                        currentIndex.StoreFromStack(generator);
                    }
                }

                // copy second half
                Label skipSecondArrayDataCopyLabel = generator.DefineLabel();
                // The last copy moves the input from dropIndex onward: the source starts at
                // dropIndex, the destination at the final currentIndex, and the extent is length
                // minus dropIndex. For example, with length 5, index 2 and three elements
                // inserted, two elements are copied first, the items go to 2..4, and source
                // elements 2..4 land at 5..7 of an 8-element result.
                generator.EmitArrayLength(arrayInputTerminal, skipSecondArrayDataCopyLabel);
                generator.Emit(OpCodes.Brfalse, skipSecondArrayDataCopyLabel);

                dimensionIndexes[dropIndexDim] = dropIndex;
                fixes2D[dropIndexDim] = true;
                for (int i = 0; i < rank; i++)
                {
                    if (i == dropIndexDim)
                    {
                        generator.EmitGetLength(arrayInputTerminal, i, false);
                        dropIndex.LoadOnStack(generator);
                        generator.Emit(OpCodes.Sub);
                        copyDimensionLimits[i].StoreFromStack(generator);
                    }
                    else
                    {
                        generator.EmitGetLength(arrayInputTerminal, i, false);
                        copyDimensionLimits[i].StoreFromStack(generator);
                    }
                }

                ArrayIndex.CopyArraySlice(generator, arrayInputTerminal, dimensionIndexes, fixes1D, resultTerminal, destinationIndexes, fixes2D, copyDimensionLimits);
                // Jumps over the pass-through so the built result is kept.
                generator.Emit(OpCodes.Br, skipSecondArrayDataCopyLabel);

                // pass through -> return the input
                generator.MarkLabel(zeroInputPassThroughLabel);

                // Load the input array onto the stack.
                arrayInputTerminal.LoadOnStack(generator);
                resultTerminal.StoreFromStack(generator);

                // An empty input also arrives here from the second-half check, which skips both
                // that copy and the pass-through store.
                generator.MarkLabel(skipSecondArrayDataCopyLabel);
            }
            
            this.Compiled = true;
        }
        #endregion
    }
}
