namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    using System;
    using System.Linq;
    using System.Reflection.Emit;
    using NationalInstruments.SourceModel.DataTypes;

    /// <summary>
    /// Represents the Decrement
    /// primitive.
    /// </summary>
    public class Decrement : Primitive
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Decrement"/> class.
        /// </summary>
        /// <param name="parent">Parent of this node.</param>
        /// <param name="id">ID of this node.</param>
        public Decrement(Element parent, int id) : base(parent, id, "Decrement")
        {
        }

        /// <summary>
        /// Compiles the primitive specific Element
        /// into the method being built by the generator.
        /// </summary>
        /// <param name="generator">wrapper for ILGenerator to use to emit the IL</param>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");
            LogicException.Assert(InputTerminals.Count() == 1);
            LogicException.Assert(OutputTerminals.Count() <= 1);
			LogicException.Assert(ReturnTerminal != null);
            // The constant 1 is loaded with the input's own type so that Sub sees matching operand
            // types on the stack.
            InputTerminals.ElementAt(0).LoadOnStack(generator);
            IDataType inputTerminalType = InputTerminals.ElementAt(0).TerminalType;
            generator.LoadConstantOnTheStack(1, inputTerminalType);
			generator.Emit(OpCodes.Sub);
            // Decrementing the smallest integer value wraps around, because Sub has no overflow
            // check.
            ReturnTerminal.OutputWire.StoreFromStack(generator);
            // mark this node as compiled
            Compiled = true;
        }
    }
}
