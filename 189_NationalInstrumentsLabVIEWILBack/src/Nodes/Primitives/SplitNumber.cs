using System;
using NationalInstruments.LabVIEW.ILBackEndCompiler.Model;
using NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using System.Linq;
using NationalInstruments.LabVIEW.ILBackEndCompiler;
using System.Reflection.Emit;
using NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// Splits a number (byte, sbyte, uint16, int16, u32, i32, u64, i64) into two numbers of half the number of bits
    /// </summary>
    public class SplitNumber : Primitive
    {
        #region Constructor
        /// <summary>
        /// Constructs a split number primitive with the given parent and id and name
        /// </summary>
        /// <param name="parent">the parent of this primitive</param>
        /// <param name="id">the id of this primitive</param>
        public SplitNumber(Element parent, int id)
            : base(parent, id, @"SplitNumber")
        {
        }
        #endregion        

        /// <summary>
        /// Implements the compilation for the split number primitive
        /// </summary>
        /// <param name="generator">the IL generator</param>
        /// <exception cref="ArgumentNullException">when generator is null</exception>
        /// <exception cref="NotSupportedException">when an unexpected data type is encountered</exception>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");
            LogicException.Assert(InputTerminals.Count() == 1);
            LogicException.Assert(OutputTerminals.Count() == 2);
            Terminal numberTerminal = InputTerminals.ElementAt(0);
            Terminal loNumberTerminal = OutputTerminals.ElementAt(0);
            Terminal hiNumberTerminal = OutputTerminals.ElementAt(1);
            bool isSignedInt = NumericDataTypeHelper.IsSignedInteger(numberTerminal.TerminalType);


            OpCode intOp;
            OpCode retOp;

            // The default only survives for the unsigned types where it is not reassigned; every
            // listed case overwrites it with half the input's bit width.
            byte lowNumBitShift = 8;
            switch (numberTerminal.TerminalType.TypeCode)
            {
                case TypeCode.Int16:
                case TypeCode.UInt16:
                    intOp = OpCodes.Conv_U2;
                    retOp = OpCodes.Conv_U1;
                    lowNumBitShift = 8;
                    break;
                case TypeCode.Int32:
                case TypeCode.UInt32:
                    intOp = OpCodes.Conv_U4;
                    retOp = OpCodes.Conv_U2;
                    lowNumBitShift = 16;
                    break;
                case TypeCode.Int64:
                case TypeCode.UInt64:
                    intOp = OpCodes.Conv_U8;
                    retOp = OpCodes.Conv_U4;
                    lowNumBitShift = 32;
                    break;
                // Byte and sbyte land here, so they are rejected despite the class summary listing
                // them.
                default:
                    throw new NotSupportedException(@"Cannot split number with data type: " +
                                                    numberTerminal.TerminalType);
            }

            numberTerminal.LoadOnStack(generator);
            // Signed inputs are first reinterpreted as unsigned of the same width, so the later
            // logical shift brings in zeros rather than copies of the sign bit.
            if (isSignedInt)
            {
                generator.Emit(intOp);
            }
            // One copy of the value feeds the low half and the other copy feeds the high half, so
            // the input is loaded only once.
            generator.Emit(OpCodes.Dup);
            // Truncating to half the width keeps only the low half. For example, int16 0x1234
            // gives 0x34.
            generator.Emit(retOp);
            loNumberTerminal.StoreFromStack(generator);
            // Shifting right by half the width moves the high half down, so 0x1234 >> 8 gives 0x12
            // before it is truncated.
            generator.Emit(OpCodes.Ldc_I4_S, lowNumBitShift);
            generator.Emit(OpCodes.Shr_Un);
            generator.Emit(retOp);
            hiNumberTerminal.StoreFromStack(generator);
            Compiled = true;
        }
    }
}
