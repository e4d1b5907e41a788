using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection.Emit;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;


namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// Rotate primitive.
    /// </summary>
    public class Rotate : Primitive
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">The container element parent in the hierarchy.</param>
        /// <param name="id">The unique identifier.</param>
        public Rotate(Element parent, int id)
            : base(parent, id, "Rotate")
        { }

        /// <summary>
        /// Creates the compiled code for this primitive.
        /// </summary>
        /// <param name="generator">A compiler context associated with this primitive instance</param>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");
            LogicException.Assert(InputTerminals.Count() == 2);
            LogicException.Assert(OutputTerminals.Count() == 1);

            Terminal valueTerminal = InputTerminals.ElementAt(0);
            Terminal positionTerminal = InputTerminals.ElementAt(1);
            Terminal outputValueTerminal = OutputTerminals.First();

            if (outputValueTerminal.IsOutputWired)
            {
                Label negativeLabel = generator.DefineLabel();
                Label equalZeroLabel = generator.DefineLabel();
                Label endLabel = generator.DefineLabel();
                Label endEqualZeroLabel = generator.DefineLabel();

                // The position terminal's stack type sets the bit width and mask type, so position
                // and value must share a numeric width.
                IDataType valueType = positionTerminal.GetStackType();
                positionTerminal.LoadOnStack(generator);
                LocalStackObject positionObject = new LocalStackObject(valueType);
                
                positionObject.StoreFromStack(generator);

                valueTerminal.LoadOnStack(generator);
                // Width in bits from the type size, for example 32 for a 4-byte type.
                int maxBits = NumericDataTypeHelper.SizeOfNumericType(valueType) * 8;
                // This converted value is used as the rotation count.
                generator.ConvertStackValue(valueTerminal.GetStackType(), BuiltinDataType.Int32);
                LocalStackObject positionInt32Object = new LocalStackObject(BuiltinDataType.Int32);                
                positionInt32Object.StoreFromStack(generator);

                LocalStackObject maskObject = new LocalStackObject(valueType);
                // A 64-bit all-ones mask needs a 64-bit constant; narrower widths use the 32-bit
                // -1.
                if (maxBits == 64)
                {
                    generator.LoadConstantOnTheStack(-1, BuiltinDataType.Int64);
                    if (valueType != BuiltinDataType.Int64)
                    {
                        generator.ConvertStackValue(BuiltinDataType.Int64, valueType);
                    }
                }
                else
                {
                    generator.Emit(OpCodes.Ldc_I4_M1);
                }

                maskObject.StoreFromStack(generator);

                LocalStackObject subtractedObject = new LocalStackObject(BuiltinDataType.Int32);

                positionObject.LoadOnStack(generator); // stack: positionObject
                positionInt32Object.LoadOnStack(generator); // stack: positionObject, positionInt32Object
                generator.LoadConstantOnTheStack(maxBits); // stack: positionObject, positionInt32Object, maxBits
                // Remainder keeps the sign, so a count of -35 on 32 bits becomes -3 and takes the
                // right-rotation path.
                generator.EmitTypedOp(OpCodes.Rem, BuiltinDataType.Int32); // stack: positionObject, positionInt32Object % maxBits
                positionInt32Object.StoreFromStack(generator); // stack: positionObject
                positionInt32Object.LoadOnStack(generator); // stack: positionObject, positionInt32Object
                
                // Check if the number is negative                
                positionInt32Object.LoadOnStack(generator);
                generator.Emit(OpCodes.Ldc_I4_0);
                // A negative count is a right rotation by its magnitude.
                generator.EmitTypedOp(OpCodes.Blt_S, negativeLabel, BuiltinDataType.Int32);
                                       
                // We'll check if position is actually zero, which is a special case
                positionInt32Object.LoadOnStack(generator);
                generator.Emit(OpCodes.Ldc_I4_0);
                // A zero count would make the complementary shift equal the full width, so it is
                // handled on its own.
                generator.EmitTypedOp(OpCodes.Beq_S, equalZeroLabel, BuiltinDataType.Int32);

                // It's positive and not zero, follow the left rotation path
                generator.LoadConstantOnTheStack(maxBits); // stack: positionObject, positionInt32Object, maxBits
                positionInt32Object.LoadOnStack(generator); // stack: positionObject, positionInt32Object, maxBits, positionInt32Object
                // For a left rotation by 3 on 32 bits, the complementary right shift is 29.
                generator.Emit(OpCodes.Sub); // stack: positionObject, positionInt32Object, maxBits - positionInt32Object
                subtractedObject.StoreFromStack(generator); // stack: positionObject, positionInt32Object
                // Shifts are masked so bits moved past the width of narrow types are dropped
                // before the parts are combined.
                generator.Emit(OpCodes.Shl); // stack: positionObject << positionInt32Object
                
                maskObject.LoadOnStack(generator); // stack: positionObject << positionInt32Object, maskObject
                positionInt32Object.LoadOnStack(generator); // stack: positionObject << positionInt32Object, maskObject, positionInt32Object
                generator.Emit(OpCodes.Shl); // stack: positionObject << positionInt32Object, maskObject << positionInt32Object
                generator.Emit(OpCodes.And); // stack: highPart
                
                positionObject.LoadOnStack(generator); // stack: highPart, positionObject
                subtractedObject.LoadOnStack(generator); // stack: highPart, positionObject, subtractedObject
                // Shr_Un brings the high bits down as zeros instead of copies of the sign bit.
                generator.Emit(OpCodes.Shr_Un); // stack: highPart, positionObject >> subtractedObject

                maskObject.LoadOnStack(generator); // stack: highPart, positionObject >> subtractedObject, maskObject
                subtractedObject.LoadOnStack(generator); // stack: highPart, positionObject >> subtractedObject, maskObject, subtractedObject
                generator.Emit(OpCodes.Shr_Un); // stack: highPart, positionObject >> subtractedObject, maskObject >> subtractedObject
                generator.Emit(OpCodes.Br_S, endLabel);

                // Position is zero, just output original value
                generator.MarkLabel(equalZeroLabel);
                // Drops the count so only the untouched value remains for the store.
                generator.Emit(OpCodes.Pop);
                generator.Emit(OpCodes.Br_S, endEqualZeroLabel);

                // Right rotation path
                generator.MarkLabel(negativeLabel);
                // Negates the count still on the stack, so -3 becomes a right shift of 3.
                generator.Emit(OpCodes.Neg);
                positionInt32Object.StoreFromStack(generator); // stack: positionObject

                positionInt32Object.LoadOnStack(generator); // stack: positionObject, positionInt32Object
                generator.LoadConstantOnTheStack(maxBits); // stack: positionObject, positionInt32Object, maxBits
                positionInt32Object.LoadOnStack(generator); // stack: positionObject, positionInt32Object, maxBits, positionInt32Object
                generator.Emit(OpCodes.Sub); // stack: positionObject, positionInt32Object, maxBits - positionInt32Object
                subtractedObject.StoreFromStack(generator); // stack: positionObject, positionInt32Object
                // The unsigned shift keeps sign bits from being copied into the vacated high bits.
                generator.Emit(OpCodes.Shr_Un); // stack: positionObject >> positionInt32Object

                maskObject.LoadOnStack(generator); // stack: positionObject >> positionInt32Object, maskObject
                positionInt32Object.LoadOnStack(generator); // stack: positionObject >> positionInt32Object, maskObject, positionInt32Object
                generator.Emit(OpCodes.Shr_Un); // stack: positionObject >> positionInt32Object, maskObject >> positionInt32Object
                generator.Emit(OpCodes.And); // stack: lowPart
                positionObject.LoadOnStack(generator);
                subtractedObject.LoadOnStack(generator);
                generator.Emit(OpCodes.Shl); // stack: lowPart, positionObject << subtractedObject
                maskObject.LoadOnStack(generator);
                subtractedObject.LoadOnStack(generator);
                generator.Emit(OpCodes.Shl); // stack: lowPart, positionObject << subtractedObject, maskObject << subtractedObject
                // Both rotation paths join here with the same four values on the stack: a combined
                // part, a shifted value and a shifted mask.
                generator.MarkLabel(endLabel);                
                generator.Emit(OpCodes.And); // stack: part, shifted value & shifted mask
                // Merges both parts, for example 0x80000001 rotated left by 1 on 32 bits gives
                // 0x00000003.
                generator.Emit(OpCodes.Or); // stack: rotated value

                generator.MarkLabel(endEqualZeroLabel);
                outputValueTerminal.StoreFromStack(generator);
            }

            Compiled = true;
        }
    }
}
