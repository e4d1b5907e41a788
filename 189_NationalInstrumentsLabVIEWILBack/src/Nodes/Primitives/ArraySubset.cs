namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Reflection.Emit;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.DataTypes;

    /// <summary>
    /// Runtime representation of an array subset primitive.
    /// </summary>
    public class ArraySubset : Primitive
    {
        /// <summary>
        /// Initializes a new instance of the ArraySubset class.
        /// </summary>
        /// <param name="parent">Element to which this node belongs.</param>
        /// <param name="id">ID of this node.</param>
        public ArraySubset(Element parent, int id)
            : base(parent, id, "ArraySubset")
        {
        }

        /// <summary>
        /// Generates code corresponding to the data flow graph
        /// </summary>
        /// <param name="generator">The IL generator.</param>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            // Inputs after the array come in pairs for each dimension, index and then length,
            // which is why the count must equal 1 + 2 * rank.
            Terminal arrayTerminal = InputTerminals.ElementAt(0);
            IDataType arrayType = arrayTerminal.TerminalType;
            int rank = arrayType.GetArrayRank();
            LogicException.Assert(InputTerminals.Count() == 1 + (2 * rank));
            LogicException.Assert(OutputTerminals.Count() == 1);
            Terminal resultTerminal = OutputTerminals.ElementAt(0);

            if (resultTerminal.IsOutputWired)
            {
                IStackObject zero = new ConstantStackObject(0);

                // Output is only non-null if the input array is non-null
                Label outputEmptyLabel = generator.DefineLabel();
                arrayTerminal.LoadOnStack(generator);
                // A null array yields a null output.
                generator.Emit(OpCodes.Brfalse, outputEmptyLabel);

                // Output is only non-null if all wired length inputs are positive
                int dimension;
                Terminal lengthTerminal;
                for (dimension = 0; dimension < rank; dimension++)
                {
                    lengthTerminal = this.GetLengthTerminal(dimension);
                    if (lengthTerminal.IsInputWired)
                    {
                        lengthTerminal.LoadOnStack(generator);
                        generator.Emit(OpCodes.Ldc_I4_0);
                        // A wired length of zero or less also yields a null output instead of an
                        // empty array.
                        generator.EmitTypedOp(OpCodes.Ble, outputEmptyLabel, lengthTerminal.GetStackType());
                    }
                }

                // Get the offsets for the array indices
                IStackObject[] offsetArray = new IStackObject[rank];
                Terminal indexTerminal;
                for (dimension = 0; dimension < rank; dimension++)
                {
                    indexTerminal = this.GetIndexTerminal(dimension);
                    if (indexTerminal.InputWire == null)
                    {
                        offsetArray[dimension] = zero;
                    }
                    else
                    {
                        indexTerminal.LoadOnStack(generator);
                        generator.EmitGetLength(arrayTerminal, dimension, false);
                        // An index at or beyond that dimension's length gives a null output.
                        generator.EmitTypedOp(OpCodes.Bge, outputEmptyLabel, indexTerminal.GetStackType());
                        offsetArray[dimension] = new LocalStackObject(typeof(int), generator);

                        // We have to check if the index input is negative, in which case it is clipped to zero
                        indexTerminal.LoadOnStack(generator);
                        generator.Emit(OpCodes.Ldc_I4_0);
                        Label nonZeroLabel = generator.DefineLabel();
                        // Negative indices are clamped to 0. Example: index -3 gives offset 0.
                        generator.EmitTypedOp(OpCodes.Blt_S, nonZeroLabel, indexTerminal.GetStackType());
                        indexTerminal.LoadOnStack(generator);
                        Label endLabel = generator.DefineLabel();
                        generator.Emit(OpCodes.Br_S, endLabel);

                        generator.MarkLabel(nonZeroLabel);
                        generator.Emit(OpCodes.Ldc_I4_0);

                        generator.MarkLabel(endLabel);
                        offsetArray[dimension].StoreFromStack(generator);
                    }
                }

                // Create the array of resulting array lengths, based on array length and offsets
                IStackObject outputLengthDifference = new LocalStackObject(typeof(int), generator);
                List<IStackObject> outputArrayLengths = new List<IStackObject>(rank);
                for (dimension = 0; dimension < rank; dimension++)
                {
                    lengthTerminal = this.GetLengthTerminal(dimension);
                    outputArrayLengths.Add(new LocalStackObject(typeof(int), generator));
                    if (lengthTerminal.IsInputWired)
                    {
                        lengthTerminal.LoadOnStack(generator);
                        generator.EmitGetLength(arrayTerminal, dimension, false);
                        offsetArray[dimension].LoadOnStack(generator);
                        generator.Emit(OpCodes.Sub);

                        // If there are insufficient elements (i.e. the length input is close to the end), then
                        // the output is only the remaining elements in the array
                        outputLengthDifference.StoreFromStack(generator);
                        outputLengthDifference.LoadOnStack(generator);

                        Label useLengthLabel = generator.DefineLabel();
                        // The smaller of the wired length and the remaining count is used.
                        // Example: length 10, dimension 8, offset 5 gives 3.
                        generator.EmitTypedOp(OpCodes.Blt_S, useLengthLabel, lengthTerminal.GetStackType());
                        outputLengthDifference.LoadOnStack(generator);
                        Label endLengthLabel = generator.DefineLabel();
                        generator.Emit(OpCodes.Br_S, endLengthLabel);

                        generator.MarkLabel(useLengthLabel);
                        lengthTerminal.LoadOnStack(generator);
                        generator.MarkLabel(endLengthLabel);

                        outputArrayLengths[dimension].StoreFromStack(generator);
                        outputArrayLengths[dimension].LoadOnStack(generator);
                    }
                    else
                    {
                        // If the length input is not wired, then the number of elements copied is assumed to be all
                        // the elements remaining after accounting for the offset
                        generator.EmitGetLength(arrayTerminal, dimension, false);
                        offsetArray[dimension].LoadOnStack(generator);
                        generator.Emit(OpCodes.Sub);
                        outputArrayLengths[dimension].StoreFromStack(generator);
                        // The lengths are left on the stack in dimension order because the
                        // allocation below takes them as its arguments.
                        outputArrayLengths[dimension].LoadOnStack(generator);
                    }
                }

                // Now allocate the output array. There are two ways to do this, depending on whether we have a
                // 1-D array or an N-D array
                if (arrayType.GetArrayRank() == 1)
                {
                    // A 1-D array is made with newarr from the single length on the stack; higher
                    // ranks call the array type's constructor with all of them.
                    generator.Emit(OpCodes.Newarr, arrayType.GetElementType().CompiledType);
                }
                else
                {
                    ConstructorInfo constructor = generator.GetArrayConstructor(arrayType.CompiledType);
                    generator.Emit(OpCodes.Newobj, constructor);
                }

                resultTerminal.StoreFromStack(generator);

                // Now copy the relevant elements
                bool[] copySectionAll = new bool[rank];
                bool[] writeSectionAll = new bool[rank];
                IStackObject[] writeZeroOffset = new IStackObject[rank];
                for (dimension = 0; dimension < rank; dimension++)
                {
                    copySectionAll[dimension] = true;
                    writeSectionAll[dimension] = true;
                    writeZeroOffset[dimension] = zero;
                }

                // Copies the selected block into the output starting at position zero in every
                // dimension.
                ArrayIndex.CopyArraySlice(
                    generator,
                    arrayTerminal,
                    offsetArray,
                    copySectionAll,
                    null,
                    resultTerminal,
                    writeZeroOffset,
                    writeSectionAll,
                    outputArrayLengths);

                Label endLabel2 = generator.DefineLabel();
                generator.Emit(OpCodes.Br_S, endLabel2);

                // Output is empty
                generator.MarkLabel(outputEmptyLabel);
                // Every path to the empty label stores null, whatever the reason.
                generator.Emit(OpCodes.Ldnull);
                resultTerminal.StoreFromStack(generator);

                generator.MarkLabel(endLabel2);
            }

            this.Compiled = true;
        }

        private Terminal GetIndexTerminal(int dimension)
        {
            return this.InputTerminals.ElementAt(1 + (dimension * 2));
        }

        private Terminal GetLengthTerminal(int dimension)
        {
            return this.InputTerminals.ElementAt(1 + (dimension * 2) + 1);
        }
    }
}
