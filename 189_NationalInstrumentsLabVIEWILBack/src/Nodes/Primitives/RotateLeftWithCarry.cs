/*
 * Emits IL for a one-bit left rotation through a carry. The carry output receives the value's top
 * bit. The value output receives the value shifted left by one, with the incoming carry placed in
 * bit 0. Each output is computed independently from the original input and only when that output
 * is wired.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection.Emit;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;


namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// Rotate Left with Carry primitive.
    /// </summary>
    public class RotateLeftWithCarry : Primitive
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">The container element parent in the hierarchy.</param>
        /// <param name="id">The unique identifier.</param>
        public RotateLeftWithCarry(Element parent, int id)
            : base(parent, id, "RotateLeftWithCarry")
        { }

        /// <summary>
        /// Creates the compiled code for this primitive.
        /// </summary>
        /// <param name="generator">A compiler context associated with this primitive instance</param>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");
            LogicException.Assert(InputTerminals.Count() == 2);
            LogicException.Assert(OutputTerminals.Count() == 2);

            // Inputs are ordered carry first, then value, and outputs are ordered carry first,
            // then value.
            Terminal carryTerminal = InputTerminals.ElementAt(0);
            Terminal inputValueTerminal = InputTerminals.ElementAt(1);
            Terminal outputCarryTerminal = OutputTerminals.ElementAt(0);
            Terminal outputValueTerminal = OutputTerminals.ElementAt(1);

            // Nothing is emitted unless AnyOutputWired reports a wired output.
            if (AnyOutputWired())
            {
                if (outputCarryTerminal.IsOutputWired)
                {
                    inputValueTerminal.LoadOnStack(generator);
                    // The shift count is the bit width minus one, taken from the terminal type's
                    // byte size, so a 4-byte value shifts by 31 and leaves only its top bit in bit
                    // 0.
                    generator.LoadConstantOnTheStack(((NumericDataTypeHelper.SizeOfNumericType(inputValueTerminal.TerminalType) * 8) - 1));
                    // Shr_Un shifts in zeros, so for a 32- or 64-bit value the result is exactly 0
                    // or 1 whatever the sign.
                    generator.Emit(OpCodes.Shr_Un);
                    generator.ConvertStackValue(inputValueTerminal.TerminalType, outputCarryTerminal.TerminalType);
                    outputCarryTerminal.StoreFromStack(generator);
                }

                if (outputValueTerminal.IsOutputWired)
                {
                    inputValueTerminal.LoadOnStack(generator);
                    // A shift by one frees bit 0, which then receives the carry.
                    generator.LoadConstantOnTheStack(1);
                    generator.Emit(OpCodes.Shl);
                    carryTerminal.LoadOnStack(generator);
                    // The carry is converted to the value's type so that Or operates on two
                    // operands of matching type.
                    generator.ConvertStackValue(carryTerminal.TerminalType, outputValueTerminal.TerminalType);
                    generator.Emit(OpCodes.Or);
                    outputValueTerminal.StoreFromStack(generator);
                }
            }

            Compiled = true;
        }
    }
}
