/*
 * Emits IL for a one-bit right rotation through a carry. The carry output receives bit 0 of the
 * value. The value output receives the value shifted right by one with zero fill, and the incoming
 * carry is ORed into the type's top bit when it is true. Each output is computed independently
 * from the original input and only when that output is wired.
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
    /// Rotate Right with Carry primitive.
    /// </summary>
    public class RotateRightWithCarry : Primitive
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">The container element parent in the hierarchy.</param>
        /// <param name="id">The unique identifier.</param>
        public RotateRightWithCarry(Element parent, int id)
            : base(parent, id, "RotateRightWithCarry")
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
                    // The constant is created with the value's stack type so that And gets
                    // operands of one type; ANDing with 1 leaves bit 0.
                    generator.LoadConstantOnTheStack(1, inputValueTerminal.GetStackType());
                    generator.Emit(OpCodes.And);
                    generator.ConvertStackValue(inputValueTerminal.TerminalType, outputCarryTerminal.TerminalType);
                    outputCarryTerminal.StoreFromStack(generator);
                }

                if (outputValueTerminal.IsOutputWired)
                {
                    Label noCarryLabel = generator.DefineLabel();
                    // The terminal type's byte size selects both the narrow-value mask and the
                    // top-bit constant below.
                    int typeSize = NumericDataTypeHelper.SizeOfNumericType(inputValueTerminal.TerminalType);

                    inputValueTerminal.LoadOnStack(generator);
                    if (typeSize < 4)
                    {
                        // Narrow values are widened on the stack; keep only the bits of their own width.
                        generator.LoadConstantOnTheStack(typeSize == 2 ? 0xFFFF : 0xFF);
                        // For example, a signed byte -1 sits on the stack as 0xFFFFFFFF; without
                        // the mask, shifting right gives 0x7FFFFFFF, whereas with the 0xFF mask it
                        // gives 0x7F.
                        generator.Emit(OpCodes.And);
                    }
                    generator.LoadConstantOnTheStack(1);
                    // Shr_Un fills the vacated top bit with zero, so the carry alone decides that
                    // bit.
                    generator.Emit(OpCodes.Shr_Un);
                    carryTerminal.LoadOnStack(generator); // Boolean test value term
                    // When the carry is false, the branch goes straight to the store with the
                    // shifted value still on the stack, so both paths leave exactly one value.
                    generator.Emit(OpCodes.Brfalse, noCarryLabel); // Pop the test value off the stack
                    // The top-bit constant is boxed at the type's own width so that the constant
                    // loaded matches the value's size.
                    Object carryBitValue;
                    if (typeSize == 8)
                    {
                        // For 8-byte values the top bit is bit 63, and a 64-bit constant is
                        // required because an int cannot hold it.
                        carryBitValue = ((UInt64)1 << 63);
                    }
                    else if (typeSize == 4)
                    {
                        carryBitValue = (UInt32)1 << 31;
                    }
                    else if (typeSize == 2)
                    {
                        carryBitValue = (UInt16)(1 << 15);
                    }
                    else
                    {
                        // Only 1, 2, 4 and 8 byte sizes are handled, so any other size fails this
                        // assertion.
                        LogicException.Assert(typeSize == 1);
                        carryBitValue = (byte)(1 << 7);
                    }
                    generator.LoadConstantOnTheStack(carryBitValue);
                    // For example, a byte 0x03 with carry true shifts to 0x01 and gains 0x80 to
                    // give 0x81, while its carry output is 1.
                    generator.Emit(OpCodes.Or);
                    generator.MarkLabel(noCarryLabel);
                    outputValueTerminal.StoreFromStack(generator);
                }
            }

            // Compiled is set whether or not any IL was emitted.
            Compiled = true;
        }
    }
}
