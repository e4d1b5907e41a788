namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    using System;
    using System.Linq;
    using System.Reflection.Emit;

    /// <summary>
    /// Represents the Subtract primitive.
    /// </summary>
    public class Subtract : Primitive
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Subtract"/> class.
        /// </summary>
        /// <param name="parent">Parent of this node.</param>
        /// <param name="id">ID of this node.</param>
        public Subtract(Element parent, int id) : base(parent, id, "Subtract")
        {
        }

        /// <summary>
        /// Compiles the primitive specific Element
        /// into the method being built by the generator.
        /// </summary>
        /// <param name="generator">wrapper for ILGenerator to use to emit the IL</param>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            // The first input is the minuend. Swapping the two loads would reverse the sign of the
            // result.
            Verifier.VerifyArgumentIsNotNull(generator, "generator");
			LogicException.Assert(InputTerminals.Count() == 2);
			LogicException.Assert(OutputTerminals.Count() <= 1);
			LogicException.Assert(ReturnTerminal != null);
			InputTerminals.ElementAt(0).LoadOnStack(generator);
			InputTerminals.ElementAt(1).LoadOnStack(generator);		
			// For integer types the subtraction wraps on overflow, because the plain Sub opcode
			// has no overflow check.
			generator.Emit(OpCodes.Sub);
			ReturnTerminal.OutputWire.StoreFromStack(generator);
			// mark this node as compiled
			Compiled = true;
        }
    }
}
