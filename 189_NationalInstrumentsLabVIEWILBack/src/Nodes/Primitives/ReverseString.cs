using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Reflection.Emit;
using System.Text;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;


namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// Reverse String primitive.
    /// </summary>
    public class ReverseString : Primitive
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">The container element parent in the hierarchy.</param>
        /// <param name="id">The unique identifier.</param>
        public ReverseString(Element parent, int id)
            : base(parent, id, "ReverseString")
        { }

        /// <summary>
        /// Creates the compiled code for this primitive.
        /// </summary>
        /// <param name="generator">A compiler context associated with this primitive instance</param>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");
            LogicException.Assert(InputTerminals.Count() == 1);
            LogicException.Assert(OutputTerminals.Count() == 1);

            Terminal stringTerminal = InputTerminals.First();
            Terminal outputStringTerminal = OutputTerminals.First();

            if (outputStringTerminal.IsOutputWired)
            {
                // Load the original string onto the stack
                stringTerminal.LoadOnStack(generator);

                // Work with strings that have a non-zero length
                Label emptyStringLabel = generator.DefineLabel();
                // A null string branches to the empty-string result, so the output is never null.
                generator.Emit(OpCodes.Brfalse_S, emptyStringLabel);

                // Get the length of the string
                MethodInfo lengthMethodInfo = typeof(string).GetProperty("Length").GetGetMethod();
                LocalStackObject loopCounter = new LocalStackObject(BuiltinDataType.Int32);
                stringTerminal.LoadOnStack(generator);
                generator.EmitCall(lengthMethodInfo);
                // The length doubles as the loop counter, counting down from the end of the
                // string.
                loopCounter.StoreFromStack(generator);

                // Only loop the new string if the length is 2 or greater
                loopCounter.LoadOnStack(generator);
                generator.Emit(OpCodes.Ldc_I4_1);
                Label singleLengthStringLabel = generator.DefineLabel();
                // Strings of length one, or empty but not null, skip the loop and are output
                // unchanged.
                generator.EmitTypedOp(OpCodes.Ble_S, singleLengthStringLabel, BuiltinDataType.Int32);
                
                // Create the string builder to use later                
                ConstructorInfo stringBuilderConstructorInfo = typeof(StringBuilder).GetConstructor(new Type[] { typeof(int) });
                loopCounter.LoadOnStack(generator);
                // Capacity equals the input length, so the builder never grows while appending.
                generator.Emit(OpCodes.Newobj, stringBuilderConstructorInfo);
                LocalStackObject stringBuilderObject = new LocalStackObject(BuiltinDataType.FromType(typeof(StringBuilder)));
                stringBuilderObject.StoreFromStack(generator);

                // Loop the string backwards
                stringBuilderObject.LoadOnStack(generator);
                Label topOfLoopLabel = generator.DefineLabel();
                generator.MarkLabel(topOfLoopLabel);
                loopCounter.LoadOnStack(generator);
                generator.Emit(OpCodes.Ldc_I4_1);
                // The counter is decremented before indexing, so the first character read is at
                // Length - 1 and the last at 0.
                generator.Emit(OpCodes.Sub);
                loopCounter.StoreFromStack(generator);
                stringTerminal.LoadOnStack(generator);
                loopCounter.LoadOnStack(generator);
                MethodInfo charsMethodInfo = typeof(string).GetProperty("Chars").GetGetMethod();
                generator.EmitCall(charsMethodInfo);
                MethodInfo appendMethodInfo = typeof(StringBuilder).GetMethod("Append", new Type[] { typeof(char) });
                generator.EmitCall(appendMethodInfo);
                loopCounter.LoadOnStack(generator);
                generator.Emit(OpCodes.Ldc_I4_0);
                // The loop repeats while the counter is above zero; for "abc" it appends c, b, a
                // and exits at 0.
                generator.EmitTypedOp(OpCodes.Bgt_S, topOfLoopLabel, BuiltinDataType.Int32);
                MethodInfo toStringMethodInfo = typeof(StringBuilder).GetMethod("ToString", Type.EmptyTypes);
                generator.EmitCall(toStringMethodInfo);

                // End of the loop
                Label endLabel = generator.DefineLabel();
                generator.Emit(OpCodes.Br_S, endLabel);

                // Load the zero length string onto the stack and use that for return value.
                generator.MarkLabel(emptyStringLabel);
                generator.LoadConstantOnTheStack(string.Empty);
                // The null case jumps to the shared store so all three paths leave one string on
                // the stack.
                generator.Emit(OpCodes.Br_S, endLabel);

                // Load the single length string onto the stack and use that for return value.
                generator.MarkLabel(singleLengthStringLabel);
                stringTerminal.LoadOnStack(generator);
            
                // Store the result
                generator.MarkLabel(endLabel);
                outputStringTerminal.StoreFromStack(generator);
            }

            Compiled = true;
        }
    }
}
