using System;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// Builds an array from the inputs.
    /// </summary>
    public class BuildArray : Primitive
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">Parent element</param>
        /// <param name="id">SourceModel element Id</param>
        public BuildArray(Element parent, int id)
            : base(parent, id, "BuildArray")
        {
        }

        /// <summary>
        /// Generates IL code for the associated SourceModel element that this object
        /// holds compilation state for.
        /// </summary>
        /// <param name="generator"> .Net IL generator instance</param>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");

            LogicException.Assert(InputTerminals.Count() >= 1);
            LogicException.Assert(OutputTerminals.Count() == 1);
            LogicException.Assert(ReturnTerminal != null);

            // code for managing the output array
            Terminal OutputTerminal = OutputTerminals.ElementAt(0);
            var arrayOutType = OutputTerminal.TerminalType;
            var underlyingInputType = arrayOutType.GetElementType(); // input type
            
            // determines the length of the output dimensions
            var arrayLengths = CalculateRankLengths(generator, arrayOutType);
            
            if (arrayOutType.GetArrayRank() == 1)
            {
                // For a one-dimensional output the helper returns a plain int local holding the
                // total length, so it is loaded directly as the newarr size.
                generator.LoadLocal(arrayLengths);
                generator.Emit(OpCodes.Newarr, arrayOutType.GetElementType().CompiledType);
            }
            else
            {
                // A multi-dimensional array is created through its constructor, which takes one
                // Int32 length per rank, pushed in rank order.
                var OutArrayConstructor = generator.GetArrayConstructor(arrayOutType.CompiledType);
                // load the array lengths
                for (int index = 0; index < arrayOutType.GetArrayRank(); index++)
                {
                    generator.LoadLocal(arrayLengths);
                    generator.LoadConstantOnTheStack(index);
                    generator.Emit(OpCodes.Ldelem_I4);
                }
                generator.Emit(OpCodes.Newobj, OutArrayConstructor);
            }
            // The output array must be stored before the copy loop, because both the element
            // stores and EmitArrayCopy reload it from the output wire.
            OutputTerminal.OutputWire.StoreFromStack(generator);
            
            // This represents the offset index in the output array to put
            // the next set of input.
            LocalStackObject destIndex = new LocalStackObject(typeof(int), generator);
            generator.Emit(OpCodes.Ldc_I4_0);
            destIndex.StoreFromStack(generator);
            // Every input is copied from its own start, so the source offset is always the
            // constant 0.
            ConstantStackObject SourceIndex = new ConstantStackObject(0);
            foreach (var input in InputTerminals)
            {
                var dataType = input.TerminalType;
                if (dataType.IsArray)
                {
                    var nextStep = generator.DefineLabel();
                    var copyDone = generator.DefineLabel();
                    input.LoadOnStack(generator);
                    // A null input array is not copied. One of the output's rank contributes nothing
                    // and leaves destIndex unchanged; a lower-rank one still takes its row, as
                    // CalculateRankLengths counts it, and the row stays zero.
                    generator.Emit(OpCodes.Brfalse, dataType.GetArrayRank() == arrayOutType.GetArrayRank() ? nextStep : copyDone);
                    
                    // copy the array
                    EmitArrayCopy(generator, input, SourceIndex, OutputTerminal, destIndex);
                    generator.MarkLabel(copyDone);

                    // increment the destination index
                    destIndex.LoadOnStack(generator);
                    // An input of the same rank advances the outer dimension by its own length. A
                    // lower-rank input fills exactly one slice, so it advances by 1. For example,
                    // inputs [2x3] and [3] give offsets 0, then 2, then 3.
                    if (dataType.GetArrayRank() == arrayOutType.GetArrayRank())
                    {
                        generator.EmitGetLength(input, 0, false);
                    }
                    else
                    {
                        // for subarrays with less rank than the output, it should only add 1 to the offset
                        generator.Emit(OpCodes.Ldc_I4_1);
                    }
                    generator.Emit(OpCodes.Add);
                    destIndex.StoreFromStack(generator);
                    
                    // set the next branch
                    generator.MarkLabel(nextStep);
                }
                else // else element input type
                {
                    // A scalar input takes one slot in the outer dimension. This store uses
                    // single-dimension array indexing, so it assumes a rank-1 output.
                    OutputTerminal.OutputWire.LoadOnStack(generator);
                    destIndex.LoadOnStack(generator);
                    input.LoadOnStack(generator);
                    generator.Emit(OpCodes.Stelem, underlyingInputType.CompiledType);


                    destIndex.LoadOnStack(generator);
                    generator.Emit(OpCodes.Ldc_I4_1);
                    generator.Emit(OpCodes.Add);
                    destIndex.StoreFromStack(generator);
                }
                
            }
            
            Compiled = true;
        }

        /// <summary>
        /// Returns an int local for a rank-1 output. For a higher rank it returns an int[] of
        /// per-dimension lengths, where index 0 accumulates the outer length and the other indexes
        /// hold the maximum of the inputs' inner lengths.
        /// </summary>
        private LocalBuilder CalculateRankLengths(ILGeneratorWrapper generator, IDataType arrayOutType)
        {
            // create a stack where each rank length is stored
            LocalBuilder LocalStack;
            LocalBuilder LocalStackLength = null;
            if (arrayOutType.GetArrayRank() > 1)
            {
                // The array starts zero-filled, so every inner dimension's maximum starts at 0 and
                // every input's length is compared against it.
                LocalStack = generator.DeclareLocal(typeof(int[]));
                LocalStackLength = generator.DeclareLocal(typeof(int));
                // a stack of length p, where p is the inferred rank
                generator.Emit(OpCodes.Ldc_I4_0);
                generator.StoreLocal(LocalStackLength);
                generator.LoadConstantOnTheStack(arrayOutType.GetArrayRank());
                generator.Emit(OpCodes.Newarr, typeof(int));
                generator.StoreLocal(LocalStack);      // [Int32[]]
            }
            else
            {
                LocalStack = generator.DeclareLocal(typeof(int));
                generator.Emit(OpCodes.Ldc_I4_0);
                generator.StoreLocal(LocalStack);
                LocalStackLength = null;
                // no need for the localstacklength
            }
            
            // index of maxarraydimsize, any elements less than this index will be handled differently
            int nDimSizes = 0;
            // the array lengths for each input terminal are calculated and put into the stack
            foreach (var iterminal in InputTerminals)
            {
                // calculate information for element inherent length (i.e. arraySize)
                // this supports arrays of less rank than the output

                GetMaxArrayDimSize(generator, iterminal, LocalStack, LocalStackLength, ref nDimSizes, arrayOutType);

            }
            // Each scalar or lower-rank input adds exactly one row to the outer dimension. This
            // runs after the loop, so the count is added once. For example, two scalars plus a
            // 3-element array give 3 + 2 = 5.
            if (nDimSizes > 0)
            {
                LoadOuterArrayLength(generator, LocalStack);
                generator.LoadConstantOnTheStack(nDimSizes);
                generator.Emit(OpCodes.Add);
                StoreOuterArrayLength(generator, LocalStack);
            }
            return LocalStack;
        }
       /// <summary>
        /// Compares the array length to the given information and sets the variable in the generator to the maximum of its length
        /// and the passed maxSize.
        /// </summary>
        /// <param name="generator">Generator reference</param>
        /// <param name="arrayInput">Input terminal</param>
        /// <param name="arrayLengths">the array length information</param>
        /// <param name="inputLengthLocal">Local holding the length of the current input dimension</param>
        /// <param name="inputsWithLessRank">Count of inputs with less rank than the output</param>
        /// <param name="arrayOutType">Output array type</param>
        internal static void GetMaxArrayDimSize(ILGeneratorWrapper generator, IStackObject arrayInput, LocalBuilder arrayLengths, LocalBuilder inputLengthLocal, ref int inputsWithLessRank, IDataType arrayOutType)
        {
            // This is a compile-time type check. Scalar inputs emit no code here and only raise
            // the count of lower-rank inputs.
            var terminalType = arrayInput.GetStackType();

            if (terminalType.IsArray)
            {
                // defining the labels used in this function
                var labelSkip = generator.DefineLabel();

                // ensures terminal is not null and has a real array 
                // unwrapping here also signifies the start of this functionality
                arrayInput.LoadOnStack(generator);
                // A null array at run time skips both the outer-length sum and the inner maximums.
                generator.Emit(OpCodes.Brfalse, labelSkip);

                // compare the arrayIn with the minimum array length passed in
                bool useInnerArrayLength = terminalType.GetArrayRank() == arrayOutType.GetArrayRank();
                if (useInnerArrayLength)
                {
                    // LoadOuterArrayLength leaves the slot's address under its value, so
                    // StoreOuterArrayLength can write back with stobj. The two calls must stay
                    // paired with only the add between them.
                    LoadOuterArrayLength(generator, arrayLengths);
                    generator.EmitGetLength(arrayInput, 0);
                    generator.Emit(OpCodes.Add);

                    StoreOuterArrayLength(generator, arrayLengths);
                }
                else
                {
                    // This count is decided at compile time, but the skip above happens at run
                    // time. A null lower-rank input is therefore still counted as one row.
                    inputsWithLessRank += 1;
                }

                // this handles the other dimensions of the stack [i.e inputLength[i-2] = length(inputarrray, i-1), for i>2]
                for (int dim = 1; dim < arrayOutType.GetArrayRank(); ++dim)
                {
                    var labelCompareDim = generator.DefineLabel();
                    // A lower-rank input has no outer dimension, so output dimension d maps to its
                    // dimension d-1. A same-rank input maps d to d.
                    int dimensionQuery = dim - 1;
                    if (useInnerArrayLength)
                    {
                        dimensionQuery = dim;
                    }
                    generator.EmitGetLength(arrayInput, dimensionQuery);
                    generator.StoreLocal(inputLengthLocal);

                    // compare and store the bigger array size
                    generator.LoadLocal(inputLengthLocal);
                    generator.LoadLocal(arrayLengths);
                    generator.LoadConstantOnTheStack(dim);
                    generator.Emit(OpCodes.Ldelem_I4);
                    // If the current maximum is already larger, the store is skipped, so each slot
                    // keeps the largest length seen.
                    generator.EmitTypedOp(OpCodes.Blt_S, labelCompareDim, BuiltinDataType.Int32);
                    generator.LoadLocal(arrayLengths);
                    generator.LoadConstantOnTheStack(dim);
                    generator.LoadLocal(inputLengthLocal);
                    generator.Emit(OpCodes.Stelem_I4);

                    generator.MarkLabel(labelCompareDim);
                }

                // end the if when terminal is null or is not an array
                generator.MarkLabel(labelSkip);
            }
            else
            {
                inputsWithLessRank += 1;
            }
            return;
        }
        /// <summary>
        /// For an array local, this leaves the address of element 0 and then its value on the
        /// stack. For an int local, it leaves only the value.
        /// </summary>
        private static void LoadOuterArrayLength(ILGeneratorWrapper generator, LocalBuilder localLength)
        {
            if (localLength.LocalType.IsArray)
            {
                generator.LoadLocal(localLength);
                generator.Emit(OpCodes.Ldc_I4_0);
                generator.Emit(OpCodes.Ldelema, typeof(int));
                generator.Emit(OpCodes.Dup);
                generator.Emit(OpCodes.Ldobj, typeof(int));
            }
            else
            {
                generator.LoadLocal(localLength);
            }
        }
        private static void StoreOuterArrayLength(ILGeneratorWrapper generator, LocalBuilder localLength)
        {
            if (localLength.LocalType.IsArray)
            {
                // This consumes the address left by LoadOuterArrayLength together with the new
                // value.
                generator.Emit(OpCodes.Stobj, typeof(int));
            }
            else
            {
                generator.StoreLocal(localLength);
            }
        }
        internal static void EmitArrayCopy(ILGeneratorWrapper generator, IStackObject sourceArray, IStackObject sourceOffset, IStackObject destinationArray, IStackObject destinationOffset)
        {
            var IArrayType = sourceArray.GetStackType();
            var OArrayType =  destinationArray.GetStackType();
            // Array.Copy is used only when both arrays are rank 1. All other shapes use the nested
            // Get/Set loop.
            if (OArrayType.GetArrayRank() == 1 && OArrayType.GetArrayRank() == IArrayType.GetArrayRank())
            {
                // optimization for 1d arrays
                MethodInfo ArrayCopyMethod = typeof(Array).GetMethod(
                "Copy", BindingFlags.Static | BindingFlags.Public,
                null, new Type[] { typeof(Array), typeof(int), 
                    typeof(Array), typeof(int), typeof(int) }, null);
                sourceArray.LoadOnStack(generator);
                sourceOffset.LoadOnStack(generator);
                destinationArray.LoadOnStack(generator);
                destinationOffset.LoadOnStack(generator);
                // The copy length is the source's full length, so the destination must have room
                // from destinationOffset onward.
                generator.EmitArrayLength(sourceArray);
                generator.EmitCall(ArrayCopyMethod);
            }
            else
            {
                MethodInfo OArraySetterMethod = destinationArray.GetStackType().CompiledType.GetMethod("Set",
                            BindingFlags.Public | BindingFlags.Instance);

                MethodInfo IArrayGetterMethod = sourceArray.GetStackType().CompiledType.GetMethod("Get",
                            BindingFlags.Public | BindingFlags.Instance);
                var arrayRank = IArrayType.GetArrayRank();
                Label[] loopStart = new Label[arrayRank];
                Label[] loopEnd = new Label[arrayRank];
                LocalBuilder[] localCounters = new LocalBuilder[arrayRank];
                // Each loop is entered by jumping to its condition test (loopStart), and loopEnd
                // marks its body. The labels are emitted outer-to-inner so the inner loops nest
                // inside the outer ones.
                for (int rank = 0; rank < arrayRank; rank++)
                {
                    loopStart[rank] = generator.DefineLabel();
                    loopEnd[rank] = generator.DefineLabel();
                    localCounters[rank] = generator.DeclareLocal(typeof(int));
                        // initialize counter
                    generator.Emit(OpCodes.Ldc_I4_0);
                    generator.StoreLocal(localCounters[rank]);
                    generator.Emit(OpCodes.Br, loopStart[rank]);
                    generator.MarkLabel(loopEnd[rank]);

                }
                    // load the array the setter will use
                destinationArray.LoadOnStack(generator);
                destinationOffset.LoadOnStack(generator);

                for (int i = 0; i < IArrayType.GetArrayRank(); i++)
                {
                    generator.LoadLocal(localCounters[i]);
                    // When ranks match, the offset is added to the outer index. For a lower-rank
                    // source, the offset stays on the stack as its own leading index, and the
                    // counters fill the remaining dimensions.
                    if (i == 0 && arrayRank == OArrayType.GetArrayRank())
                    {
                        generator.Emit(OpCodes.Add);
                    }
                }
                sourceArray.LoadOnStack(generator);

                for (int i = 0; i < IArrayType.GetArrayRank(); i++)
                {
                    generator.LoadLocal(localCounters[i]);
                }
                generator.EmitCall(IArrayGetterMethod);
                generator.EmitCall(OArraySetterMethod);

                // evaluate conditions
                for (int i = IArrayType.GetArrayRank() - 1; i >= 0; i--)
                {
                    // increment counter
                    generator.LoadLocal(localCounters[i]);
                    generator.Emit(OpCodes.Ldc_I4_1);
                    generator.Emit(OpCodes.Add);
                    generator.StoreLocal(localCounters[i]);

                    generator.MarkLabel(loopStart[i]);

                    generator.LoadLocal(localCounters[i]);
                    generator.EmitGetLength(sourceArray, i);
                    generator.EmitTypedOp(OpCodes.Blt, loopEnd[i], BuiltinDataType.Int32);

                }
            }
        }
    }
}
