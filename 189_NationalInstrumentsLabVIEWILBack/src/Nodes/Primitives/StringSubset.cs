namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    using System;
    using System.Linq;
    using System.Reflection;
    using System.Reflection.Emit;
    using NationalInstruments.SourceModel.DataTypes;

    /// <summary>
    /// Represents the String Subset primitive.
    /// </summary>
    public class StringSubset : Primitive
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StringSubset"/> class.
        /// </summary>
        /// <param name="parent">Parent of this node.</param>
        /// <param name="id">ID of this node.</param>
        public StringSubset(Element parent, int id) : base(parent, id, "StringSubset")
        {
        }

        /// <summary>
        /// Compile this node.
        /// </summary>
        /// <param name="generator">Wrapper for ILGenerator to use to emit the IL</param>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            // Inputs are, in order, the string, the offset and the length. An unwired length means
            // everything up to the end of the string.
            LogicException.Assert(InputTerminals.Count() == 3);
            LogicException.Assert(OutputTerminals.Count() == 1);
            // get the terminals
            Terminal subSetOutput = OutputTerminals.First();
            if(subSetOutput.IsOutputWired)
            {
                Terminal stringInput = InputTerminals.ElementAt(0);
                Terminal offsetInput = InputTerminals.ElementAt(1);
                Terminal lengthInput = InputTerminals.ElementAt(2);
				
				Label outOfBounds = generator.DefineLabel();
				stringInput.LoadOnStack(generator);
				// A null string goes straight to the empty-string result, before Length is ever
				// called.
				generator.Emit(OpCodes.Brfalse, outOfBounds);
				// generate checks to make sure we dont 
                // try to access an array element which is out of bounds.				
                // and dont try to determine the length of the subset untill
                // we have validated the offset.
                if(lengthInput.IsInputWired)
                {
                    // A wired length of 0 or less produces an empty string.
                    lengthInput.LoadOnStack(generator);
                    generator.Emit(OpCodes.Ldc_I4_0);
                    generator.EmitTypedOp(OpCodes.Ble, outOfBounds, lengthInput.GetStackType());
                }
                // determine the length of the incoming string.
                IStackObject stringLength = offsetInput;
                LocalStackObject incomingStringLength = new LocalStackObject(BuiltinDataType.Int32);
                MethodInfo getter = typeof(string).GetProperty("Length").GetGetMethod();
                stringInput.LoadOnStack(generator);
                generator.EmitCall(getter);
                incomingStringLength.StoreFromStack(generator);
                if(offsetInput.IsInputWired)
                {
                    // the offset is valid if its in the range 0 - (stringInput.Length - 1)
                    offsetInput.LoadOnStack(generator);
                    incomingStringLength.LoadOnStack(generator);
                    // An offset at or past the string length produces an empty string. For
                    // example, "abc" with offset 3 gives "".
                    generator.EmitTypedOp(OpCodes.Bge, outOfBounds, stringLength.GetStackType());
                    stringLength = new LocalStackObject(BuiltinDataType.Int32);
                    // A negative offset is clamped to 0 rather than rejected.
                    offsetInput.LoadOnStack(generator);
                    generator.Emit(OpCodes.Ldc_I4_0);
                    Label lessThanZero = generator.DefineLabel();
                    generator.EmitTypedOp(OpCodes.Blt, lessThanZero, offsetInput.GetStackType());
                    offsetInput.LoadOnStack(generator);
                    Label endOfIfBlock = generator.DefineLabel();
                    generator.Emit(OpCodes.Br_S, endOfIfBlock);
                    generator.MarkLabel(lessThanZero);
                    generator.Emit(OpCodes.Ldc_I4_0);
                    generator.MarkLabel(endOfIfBlock);
                    stringLength.StoreFromStack(generator);
                }
                else
                {
                    // an unwired offset starts at the beginning of the string.
                    stringLength = new ConstantStackObject(0);
                }
                // the length of the subset can be a maximum of stringLength - offset.
                IStackObject subStringLength = new LocalStackObject(BuiltinDataType.Int32);
                // The requested length is clamped to length minus offset. For example, "hello"
                // with offset 2 and length 10 gives 3, so the result is "llo".
                if(lengthInput.IsInputWired)
                {
                    LocalStackObject maxAllowableLength = new LocalStackObject(BuiltinDataType.Int32);
                    incomingStringLength.LoadOnStack(generator);
                    stringLength.LoadOnStack(generator);
                    generator.Emit(OpCodes.Sub);
                    maxAllowableLength.StoreFromStack(generator);
                    lengthInput.LoadOnStack(generator);
                    maxAllowableLength.LoadOnStack(generator);
                    Label lengthLessThanMaximumAllowable = generator.DefineLabel();
                    generator.EmitTypedOp(OpCodes.Blt_S, lengthLessThanMaximumAllowable, lengthInput.GetStackType());
                    maxAllowableLength.LoadOnStack(generator);
                    Label endOfIfBlock = generator.DefineLabel();
                    generator.Emit(OpCodes.Br_S, endOfIfBlock);
                    generator.MarkLabel(lengthLessThanMaximumAllowable);
                    lengthInput.LoadOnStack(generator);
                    generator.MarkLabel(endOfIfBlock);
                    subStringLength.StoreFromStack(generator);
                }
                // invoke the substring method.

                stringInput.LoadOnStack(generator);
                stringLength.LoadOnStack(generator);
                Type[] signature;
                // The one-argument Substring is used when length is unwired, so it takes the rest
                // of the string.
                if(lengthInput.IsInputWired)
                {
                    signature = new Type[]{typeof(System.Int32), typeof(System.Int32)};
                    subStringLength.LoadOnStack(generator);
                }
                else signature = new Type[]{typeof(System.Int32)};
                MethodInfo substring = typeof(string).GetMethod("Substring", signature);
                generator.EmitCall(substring);
                // store it in the output terminal.
                subSetOutput.StoreFromStack(generator);
                Label afterSubString = generator.DefineLabel();
                generator.Emit(OpCodes.Br_S, afterSubString);
                // in case of errors we just emit an emptry string.
                generator.MarkLabel(outOfBounds);
                generator.LoadConstantOnTheStack(string.Empty);
                subSetOutput.StoreFromStack(generator);
                generator.MarkLabel(afterSubString);
            }
            // mark this node as compiled
            Compiled = true;
        }
   }
}
