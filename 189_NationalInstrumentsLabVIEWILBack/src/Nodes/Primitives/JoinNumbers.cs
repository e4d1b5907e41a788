using System.Linq;
using System.Reflection.Emit;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// Joins the two inputs together to create an unsigned integer of twice the width as the individual
    /// inputs.
    /// </summary>
    /// <example>Inputs X = 0xA54C, Y = 0x2312, join numbers output will be 0xA54C2312</example>
    public class JoinNumbers : Primitive
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">Parent element</param>
        /// <param name="id">SourceModel element Id</param>
        public JoinNumbers(Element parent, int id)
            : base(parent, id, "JoinNumbers")
        {
        }

        /// <summary>
        /// Generates IL code for the associated SourceModel element that this object
        /// holds compilation state for.
        /// </summary>
        /// <param name="generator">.Net IL generator instance</param>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");

            LogicException.Assert(InputTerminals.Count() == 2);
            LogicException.Assert(OutputTerminals.Count() == 1);

            // Terminal 0 becomes the high half and terminal 1 the low half, so the names are the
            // reverse of the bit positions.
            Terminal upperTerminal = InputTerminals.ElementAt(1);
            Terminal lowerTerminal = InputTerminals.ElementAt(0);
            Terminal resultTerminal = OutputTerminals.ElementAt(0);

            // If the inputs are different widths than then the larger of the two
            // is what the inputs will be stored in when calling the runtime join()
            IDataType commonDataType = (lowerTerminal.TerminalType.TypeCode > upperTerminal.TerminalType.TypeCode) ?
                lowerTerminal.TerminalType : upperTerminal.TerminalType;

            // A signed input is first truncated to the unsigned width so sign bits cannot spill
            // into the other half. For example, sbyte -1 becomes 0xFF, not 0xFFFF.
            bool upperNeedsWidening = NumericDataTypeHelper.IsSignedInteger(upperTerminal.TerminalType) || (commonDataType.TypeCode != upperTerminal.TerminalType.TypeCode);
            bool lowerNeedsWidening = NumericDataTypeHelper.IsSignedInteger(lowerTerminal.TerminalType) || (commonDataType.TypeCode != lowerTerminal.TerminalType.TypeCode);

            OpCode unsignTypeConverter;
            OpCode widenTypeConverter;
            byte shiftLeftAmount;

            // All casts must be a zero extension.
            // The joined result will be stored in commonDataType
            switch (commonDataType.TypeCode)
            {
                case System.TypeCode.Byte:
                case System.TypeCode.SByte:
                    unsignTypeConverter = OpCodes.Conv_U1;
                    widenTypeConverter = OpCodes.Conv_U2;
                    shiftLeftAmount = 8;
                    break;
                case System.TypeCode.Int16:
                case System.TypeCode.UInt16:
                    unsignTypeConverter = OpCodes.Conv_U2;
                    widenTypeConverter = OpCodes.Conv_U4;
                    shiftLeftAmount = 16;
                    break;
                case System.TypeCode.Int32:
                case System.TypeCode.UInt32:
                    unsignTypeConverter = OpCodes.Conv_U4;
                    widenTypeConverter = OpCodes.Conv_U8;
                    shiftLeftAmount = 32;
                    break;
                default:
                    // Should never happen
                    throw new System.NotSupportedException("Cannot join number with data type: " + commonDataType);
            }

            // The second input ends up in the low bits
            upperTerminal.LoadOnStack(generator);
            if (upperNeedsWidening)
            {
                generator.Emit(unsignTypeConverter);
            }
            generator.Emit(widenTypeConverter);

            // The first input is shifted into the high bits
            lowerTerminal.LoadOnStack(generator);
            if (lowerNeedsWidening)
            {
                generator.Emit(unsignTypeConverter);
            }
            generator.Emit(widenTypeConverter);
            // The shift equals the common type's width. For example, with 16-bit halves 0xA54C and
            // 0x2312, 0xA54C << 16 | 0x2312 gives 0xA54C2312.
            generator.Emit(OpCodes.Ldc_I4_S, shiftLeftAmount);
            generator.Emit(OpCodes.Shl);

            // Stitch them together
            generator.Emit(OpCodes.Or);

            resultTerminal.StoreFromStack(generator);
            Compiled = true;
        }
    }
}
