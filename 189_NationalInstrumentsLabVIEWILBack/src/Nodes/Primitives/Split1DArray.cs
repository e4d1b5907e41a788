/*
 * Emits IL that splits a one-dimensional array at an index into two new arrays: the elements
 * before the index and the elements from the index on. Compile clamps the index to the range 0 to
 * the input length and keeps it in a local. Then, for each wired output, it allocates an array of
 * the right size and fills it with System.Array.Copy. A null input array yields null on each wired
 * output. When AnyOutputWired reports false, no IL is emitted, yet the node is still marked
 * compiled.
 */
namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    using System;
    using System.Linq;
    using System.Reflection;
    using System.Reflection.Emit;
    using NationalInstruments.SourceModel.DataTypes;
    
    /// <summary>
    /// Represents the Split 1D Array primitive.
    /// </summary>
    public class Split1DArray : Primitive
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Split1DArray"/> class.
        /// </summary>
        /// <param name="parent">Parent of this node.</param>
        /// <param name="id">ID of this node.</param>
        public Split1DArray(Element parent, int id) : base(parent, id, "Split1DArray")
        {
        }

        /// <summary>
        /// Compile this node.
        /// </summary>
        /// <param name="generator">Wrapper for ILGenerator to use to emit the IL</param>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            LogicException.Assert(InputTerminals.Count() == 2);
            LogicException.Assert(OutputTerminals.Count() == 2);
            // get terminals
            Terminal inputArrayBackEndTerminal = InputTerminals.First();
            Terminal indexBackEndTerminal = InputTerminals.ElementAt(1);
            Terminal arrayBackEndTerminal = OutputTerminals.First();
            Terminal arrayElementBackEndTerminal = OutputTerminals.ElementAt(1);

            // determine if the terminals are wired.
            bool isArrayTerminalWired = arrayBackEndTerminal.IsOutputWired;
            bool isArrayElementWired = arrayElementBackEndTerminal.IsOutputWired;

            if (AnyOutputWired())
            {
                //// if the array is null then do nothing.
                Label endOfIfBlock = generator.DefineLabel();
                inputArrayBackEndTerminal.LoadOnStack(generator);
                // Brfalse on an object reference branches when it is null, sending control to the
                // block that stores null in the wired outputs.
                generator.Emit(OpCodes.Brfalse, endOfIfBlock);

                LocalStackObject remainingElementsIndex = new LocalStackObject(BuiltinDataType.Int32);
                Label inBoundsLabel = generator.DefineLabel();
                Label afterLowerBoundIfLabel = generator.DefineLabel();
                Label afterUpperBoundIfLabel = generator.DefineLabel();

                LocalStackObject inputArrayBackEndTerminalLengthLocal = new LocalStackObject(BuiltinDataType.Int32);
                // The length is read once and kept in a local because both the clamp and the
                // second output's element count use it.
                generator.EmitGetLength(inputArrayBackEndTerminal, 0, false);
                inputArrayBackEndTerminalLengthLocal.StoreFromStack(generator);
                // perform bounds check on the index
                indexBackEndTerminal.LoadOnStack(generator);
                // The branches below leave exactly one value on the stack: the index clamped to
                // 0..length. With length 5, an index of -2 gives 0, 7 gives 5 and 3 stays 3. The
                // comparisons are typed by the index terminal's stack type.
                generator.Emit(OpCodes.Ldc_I4_0);
                generator.EmitTypedOp(OpCodes.Blt_S, inBoundsLabel, indexBackEndTerminal.GetStackType());
                indexBackEndTerminal.LoadOnStack(generator);
                inputArrayBackEndTerminalLengthLocal.LoadOnStack(generator);
                generator.EmitTypedOp(OpCodes.Bgt_S, afterLowerBoundIfLabel, indexBackEndTerminal.GetStackType());
                indexBackEndTerminal.LoadOnStack(generator);
                generator.Emit(OpCodes.Br_S, afterUpperBoundIfLabel);
                generator.MarkLabel(afterLowerBoundIfLabel);
                inputArrayBackEndTerminalLengthLocal.LoadOnStack(generator);
                generator.Emit(OpCodes.Br_S, afterUpperBoundIfLabel);
                generator.MarkLabel(inBoundsLabel);
                generator.Emit(OpCodes.Ldc_I4_0);
                generator.MarkLabel(afterUpperBoundIfLabel);
                remainingElementsIndex.StoreFromStack(generator);
                
                Type[] parameterTypes = new Type[] { typeof(System.Array), typeof(int), typeof(System.Array), typeof(int), typeof(int) };
                // This overload takes source array, source index, destination array, destination
                // index and length, so each block below pushes its arguments in that order.
                MethodInfo copyMethod = typeof(System.Array).GetMethod("Copy", parameterTypes);

                if (isArrayTerminalWired)
                {
                    // create arrayTerminal
                    inputArrayBackEndTerminal.LoadOnStack(generator);
                    generator.Emit(OpCodes.Ldc_I4_0);
                    // The input array and source index 0 stay on the stack beneath the new array's
                    // length. Newarr consumes only the length, so after the store, the
                    // destination, 0 and the count complete the Copy arguments.
                    remainingElementsIndex.LoadOnStack(generator);
                    generator.Emit(OpCodes.Newarr, inputArrayBackEndTerminal.TerminalType.GetElementType().CompiledType);
                    arrayBackEndTerminal.StoreFromStack(generator);
                    // and copy the array.
                    arrayBackEndTerminal.LoadOnStack(generator);
                    generator.Emit(OpCodes.Ldc_I4_0); // begin copying from index 0 
                    remainingElementsIndex.LoadOnStack(generator);
                    generator.EmitCall(copyMethod);
                }

                if (isArrayElementWired)
                {
                    // Count of elements remaining after we have spliced and element from the input array.
                    LocalStackObject remainingElementCount = new LocalStackObject(BuiltinDataType.Int32);
                    // With length 5 and clamped index 3 the count is 2, so the second output
                    // receives input elements 3 and 4, while the first received elements 0 to 2.
                    // An index of 0 puts every element here and leaves the first output empty.
                    inputArrayBackEndTerminalLengthLocal.LoadOnStack(generator);
                    remainingElementsIndex.LoadOnStack(generator);
                    generator.Emit(OpCodes.Sub);
                    remainingElementCount.StoreFromStack(generator);
                    // create arrayElementTerminal
                    inputArrayBackEndTerminal.LoadOnStack(generator);
                    remainingElementsIndex.LoadOnStack(generator);
                    remainingElementCount.LoadOnStack(generator);
                    generator.Emit(OpCodes.Newarr,inputArrayBackEndTerminal.TerminalType.GetElementType().CompiledType);
                    arrayElementBackEndTerminal.StoreFromStack(generator);
                    // and copy the array.
                    arrayElementBackEndTerminal.LoadOnStack(generator);
                    generator.Emit(OpCodes.Ldc_I4_0); // begin copying from index 0 
                    remainingElementCount.LoadOnStack(generator);
                    generator.EmitCall(copyMethod);
                }

                Label endOfElseBlock = generator.DefineLabel();
                // The non-null path jumps over the null branch so the copied arrays are not
                // overwritten with null.
                generator.Emit(OpCodes.Br_S, endOfElseBlock);
                generator.MarkLabel(endOfIfBlock);
                if (isArrayTerminalWired)
                {
                    generator.Emit(OpCodes.Ldnull);
                    arrayBackEndTerminal.StoreFromStack(generator);
                }
                if (isArrayElementWired)
                {
                    generator.Emit(OpCodes.Ldnull);
                    arrayElementBackEndTerminal.StoreFromStack(generator);
                }
                generator.MarkLabel(endOfElseBlock);
            }
            // mark this node as compiled
            Compiled = true;
        }
    }
}
