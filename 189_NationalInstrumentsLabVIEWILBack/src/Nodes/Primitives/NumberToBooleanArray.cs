using System;
using System.Linq;
using System.Reflection.Emit;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// Primitive node representing the Number To Boolean Array primitive
    /// </summary>
    public class NumberToBooleanArray : Primitive
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NumberToBooleanArray"/> class.
        /// </summary>
        /// <param name="parent">The parent element.</param>
        /// <param name="id">The element ID.</param>
        public NumberToBooleanArray(Element parent, int id)
            : base(parent, id, "NumberToBooleanArray")
        {
        }

        /// <summary>
        /// Builds a Boolean array with one entry per bit of the input, least significant bit first.
        /// A 16-bit input, for example, gives 16 entries, and the input 6 gives false, true, true,
        /// false and so on.
        /// </summary>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");
            LogicException.Assert(InputTerminals.Count() == 1);
            LogicException.Assert(OutputTerminals.Count() == 1);
            LogicException.Assert(ReturnTerminal != null);

            var numberInput = InputTerminals.First().TerminalType;
            var typeOutput = OutputTerminals.First().TerminalType;

            var tempLocal = generator.DeclareLocal(numberInput.CompiledType);
            var array = generator.DeclareLocal(typeOutput.CompiledType);
            var index = generator.DeclareLocal(typeof(int));

            var loopBeginLabel = generator.DefineLabel();
            var loopConditionLabel = generator.DefineLabel();

            // create local array
            generator.Emit(OpCodes.Ldc_I4, NumericDataTypeHelper.SizeOfNumericType(numberInput) * 8);
            // The array size is the input's byte size multiplied by 8, which is the total number
            // of bits.
            generator.Emit(OpCodes.Newarr, typeOutput.GetElementType().CompiledType);
            generator.StoreLocal(array);

            // push input number onto the stack and put it into a local variable for shifting
            InputTerminals.First().LoadOnStack(generator);
            generator.StoreLocal(tempLocal);

            // initialize index
            generator.Emit(OpCodes.Ldc_I4_0);
            generator.StoreLocal(index);

            // The continue test only follows the body here, so the body always runs at least once;
            // this is valid because the array always holds at least 8 entries.
            generator.MarkLabel(loopBeginLabel);

            // code that is run as part of the for loop
            generator.LoadLocal(array);
            generator.LoadLocal(index);
            generator.LoadLocal(tempLocal);
            // Conv_I4 truncates before the mask is applied, so only the lowest bit needs to
            // survive, and it always does.
            generator.Emit(OpCodes.Conv_I4);
            generator.Emit(OpCodes.Ldc_I4_1);
            generator.Emit(OpCodes.And);
            generator.Emit(OpCodes.Stelem, typeOutput.GetElementType().CompiledType);

            // shift the number to examine the next bit
            generator.LoadLocal(tempLocal);
            generator.Emit(OpCodes.Ldc_I4_1);
            // An unsigned shift shifts in zeros, so negative inputs still give their
            // two's-complement bits instead of copies of the sign bit.
            generator.Emit(OpCodes.Shr_Un);
            generator.StoreLocal(tempLocal);

            // increment index
            generator.LoadLocal(index);
            generator.Emit(OpCodes.Ldc_I4_1);
            generator.Emit(OpCodes.Add);
            generator.StoreLocal(index);

            // for loop continue condition
            generator.MarkLabel(loopConditionLabel);
            generator.LoadLocal(index);
            generator.Emit(OpCodes.Ldc_I4, NumericDataTypeHelper.SizeOfNumericType(numberInput) * 8);
            // The loop ends once the index reaches the bit count, so exactly that many entries are
            // written.
            generator.EmitTypedOp(OpCodes.Blt, loopBeginLabel, BuiltinDataType.Int32);

            generator.LoadLocal(array);
            OutputTerminals.First().StoreFromStack(generator);
            Compiled = true;
        }
    }
}
