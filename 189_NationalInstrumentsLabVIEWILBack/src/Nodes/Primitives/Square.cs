namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    using System;
    using System.Linq;
    using System.Reflection.Emit;

    /// <summary>
    /// Represents the Square
    /// primitive.
    /// </summary>
    public class Square : Primitive
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Square"/> class.
        /// </summary>
        /// <param name="parent">Parent of this node.</param>
        /// <param name="id">ID of this node.</param>
        public Square(Element parent, int id) : base(parent, id, "Square")
        {
        }

        /// <summary>
        /// Compiles the primitive specific Element
        /// into the method being built by the generator.
        /// </summary>
        /// <param name="generator">wrapper for ILGenerator to use to emit the IL</param>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            // The input is loaded twice and multiplied, so the result has the input's stack type
            // and integer overflow wraps without a check.
            Verifier.VerifyArgumentIsNotNull(generator, "generator");
            LogicException.Assert(InputTerminals.Count() == 1);
            LogicException.Assert(OutputTerminals.Count() == 1);
            LogicException.Assert(ReturnTerminal != null);
            InputTerminals.ElementAt(0).LoadOnStack(generator);
            InputTerminals.ElementAt(0).LoadOnStack(generator);
            generator.Emit(OpCodes.Mul);
            ReturnTerminal.OutputWire.StoreFromStack(generator);

            // mark this node as compiled
            Compiled = true;
        }
    }
}
