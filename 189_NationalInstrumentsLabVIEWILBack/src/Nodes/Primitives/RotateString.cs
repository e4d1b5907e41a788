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
    /// Rotate String primitive.
    /// </summary>
    public class RotateString : Primitive
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">The container element parent in the hierarchy.</param>
        /// <param name="id">The unique identifier.</param>
        public RotateString(Element parent, int id)
            : base(parent, id, "RotateString")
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
                LocalStackObject stringLengthObject = new LocalStackObject(BuiltinDataType.Int32);
                stringTerminal.LoadOnStack(generator);
                generator.EmitCall(lengthMethodInfo);
                stringLengthObject.StoreFromStack(generator);

                // Only rotate the string if the length is 2 or greater
                stringTerminal.LoadOnStack(generator);
                stringLengthObject.LoadOnStack(generator);
                generator.Emit(OpCodes.Ldc_I4_1);
                Label singleLengthStringLabel = generator.DefineLabel();
                generator.EmitTypedOp(OpCodes.Ble_S, singleLengthStringLabel, BuiltinDataType.Int32);
                
                // Start index 1, Length - 1
                generator.Emit(OpCodes.Ldc_I4_1);
                stringLengthObject.LoadOnStack(generator);
                generator.Emit(OpCodes.Ldc_I4_1);
                generator.Emit(OpCodes.Sub);
                
                // Capacity
                stringLengthObject.LoadOnStack(generator);
                ConstructorInfo stringBuilderConstructorInfo = typeof(StringBuilder).GetConstructor(new Type[] { typeof(string), typeof(int), typeof(int), typeof(int) });
                generator.Emit(OpCodes.Newobj, stringBuilderConstructorInfo);
                LocalStackObject stringBuilderObject = new LocalStackObject(BuiltinDataType.FromType(typeof(StringBuilder)));
                stringBuilderObject.StoreFromStack(generator);

                // Append the first character at the end
                stringBuilderObject.LoadOnStack(generator);
                // The original string loaded before the length test is still beneath the builder
                // and is consumed by this constructor path.
                stringTerminal.LoadOnStack(generator);
                generator.Emit(OpCodes.Ldc_I4_0);
                MethodInfo charsMethodInfo = typeof(string).GetProperty("Chars").GetGetMethod();
                generator.EmitCall(charsMethodInfo);
                MethodInfo appendMethodInfo = typeof(StringBuilder).GetMethod("Append", new Type[] { typeof(char) });
                // Moving the first character to the end rotates left by one, for example "abc"
                // becomes "bca".
                generator.EmitCall(appendMethodInfo);
                MethodInfo toStringMethodInfo = typeof(StringBuilder).GetMethod("ToString", Type.EmptyTypes);
                generator.EmitCall(toStringMethodInfo);
                // Jumps to the shared store, so the single-character and rotated paths end with
                // one string on the stack.
                generator.Emit(OpCodes.Br_S, singleLengthStringLabel);

                // Load the zero length string onto the stack and use that for return value.
                generator.MarkLabel(emptyStringLabel);
                generator.LoadConstantOnTheStack(string.Empty);
            
                // Store the result; a single length string is still on the stack.
                generator.MarkLabel(singleLengthStringLabel);
                outputStringTerminal.StoreFromStack(generator);
            }

            Compiled = true;
        }
    }
}
