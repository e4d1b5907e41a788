/*
 * Emits IL that packs a Boolean array into a number, with element i becoming bit i of the result.
 * It walks the array from its last element down to its first. At each step it shifts an
 * accumulator left by one and ORs in the element. The accumulator starts at zero and is always
 * written to the output wire, so an empty array produces 0.
 */
namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    using System;
    using System.Linq;
    using System.Reflection.Emit;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.DataTypes;

    /// <summary>
    /// The primitive that converts a Boolean array into a number.
    /// </summary>
    public class BooleanArrayToNumber : Primitive
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BooleanArrayToNumber"/> class
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="id">The identifier.</param>
        public BooleanArrayToNumber(Element parent, int id) : base(parent, id, "BooleanArrayToNumber")
        {
        }

        /// <summary>
        /// Compiles the specified generator.
        /// </summary>
        /// <param name="generator">The generator.</param>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");
            LogicException.Assert(this.InputTerminals.Count() == 1);
            LogicException.Assert(this.OutputTerminals.Count() == 1);
            LogicException.Assert(this.ReturnTerminal != null);

            IDataType sourceType = this.InputTerminals.First().TerminalType;
            IDataType resultType = this.OutputTerminals.First().TerminalType;

            // The accumulator has the output's compiled type, and offset counts down from the
            // array length.
            LocalBuilder resultAccumulator = generator.DeclareLocal(resultType.CompiledType);
            LocalBuilder offset = generator.DeclareLocal(typeof(int));
            Label loopHead = generator.DefineLabel();
            Label arrayEmptyCheck = generator.DefineLabel();
            Label arrayEmpty = generator.DefineLabel();
            generator.Emit(OpCodes.Ldc_I4_0);
            generator.StoreLocal(resultAccumulator);
            // EmitArrayLength is handed the arrayEmpty label, which skips the loop and goes
            // straight to storing the zero accumulator.
            generator.EmitArrayLength(this.InputTerminals.ElementAt(0), arrayEmpty);
            generator.StoreLocal(offset);
            // The loop is entered at its test, so a zero-length array runs no passes.
            generator.Emit(OpCodes.Br, arrayEmptyCheck);

            // Offset is decremented before the read, which makes it range from length-1 down to 0.
            generator.MarkLabel(loopHead);
            generator.LoadLocal(offset, false);
            generator.Emit(OpCodes.Ldc_I4_1);
            generator.Emit(OpCodes.Sub);
            generator.StoreLocal(offset);

            this.InputTerminals.ElementAt(0).LoadOnStack(generator);
            generator.LoadLocal(offset, false);
            // The element is ORed into the shifted accumulator. Processing from the end puts
            // element 0 in the lowest bit. For [true, false, true, true] the accumulator goes 1,
            // 3, 6, 13, giving bits 0, 2 and 3.
            generator.Emit(OpCodes.Ldelem, sourceType.GetElementType().CompiledType);
            generator.LoadLocal(resultAccumulator, false);
            generator.Emit(OpCodes.Ldc_I4_1);
            generator.Emit(OpCodes.Shl);
            generator.Emit(OpCodes.Or);
            generator.StoreLocal(resultAccumulator);

            generator.MarkLabel(arrayEmptyCheck);
            generator.LoadLocal(offset, false);
            generator.Emit(OpCodes.Ldc_I4_0);
            // Loop while offset is still above 0.
            generator.EmitTypedOp(OpCodes.Bgt, loopHead, BuiltinDataType.Int32);

            generator.MarkLabel(arrayEmpty);
            generator.LoadLocal(resultAccumulator, false);
            // The result is stored through the output terminal's wire rather than the terminal
            // itself.
            this.OutputTerminals.ElementAt(0).OutputWire.StoreFromStack(generator);

            this.Compiled = true;
        }
    }
}
