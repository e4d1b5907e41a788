namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    using System;
    using System.Linq;
    using System.Reflection;
    using System.Reflection.Emit;

    /// <summary>
    /// Represents the String Length primitive.
    /// </summary>
    public class StringLength : Primitive
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StringLength"/> class.
        /// </summary>
        /// <param name="parent">Parent of this node.</param>
        /// <param name="id">ID of this node.</param>
        public StringLength(Element parent, int id) : base(parent, id, "StringLength")
        {
        }

        /// <summary>
        /// Compile this node.
        /// </summary>
        /// <param name="generator">Wrapper for ILGenerator to use to emit the IL</param>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            // An unwired output emits nothing, so the string is not touched.
            LogicException.Assert(InputTerminals.Count() == 1);
            LogicException.Assert(OutputTerminals.Count() == 1);
            // get the terminals
            Terminal stringInput = InputTerminals.First();
            Terminal lengthOutput = OutputTerminals.First();
            // if we need to compute the string length
            if(lengthOutput.IsOutputWired)
            {
            	// Check if string is null					
				stringInput.LoadOnStack(generator);
				Label endOfIfBlock = generator.DefineLabel();
				// A null string skips the Length call and yields 0 instead of throwing.
				generator.Emit(OpCodes.Brfalse_S, endOfIfBlock);
				// load the inputTerminal
                stringInput.LoadOnStack(generator);
                // get the length property getter method
                MethodInfo getter = typeof(string).GetProperty("Length").GetGetMethod();
                generator.EmitCall(getter);
                // store the length in the output terminal.
                lengthOutput.StoreFromStack(generator);
				// This jump keeps the computed length from being overwritten by the zero stored in
				// the null branch.
				Label endOfElseBlock = generator.DefineLabel();
				generator.Emit(OpCodes.Br_S, endOfElseBlock);
				generator.MarkLabel(endOfIfBlock);				
				// terminal otherwise 0
				generator.Emit(OpCodes.Ldc_I4_0);
				lengthOutput.StoreFromStack(generator);	
				generator.MarkLabel(endOfElseBlock);
            }
            // mark this node as compiled
            Compiled = true;
        }
    }
}
