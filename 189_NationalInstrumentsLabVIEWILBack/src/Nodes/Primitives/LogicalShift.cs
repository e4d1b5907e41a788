using System.Linq;
using System.Reflection.Emit;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// Shifts the input value either left or right depending on the sign of the bit shift amount.
    /// </summary>
    public class LogicalShift : Primitive
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">Parent element</param>
        /// <param name="id">SourceModel element Id</param>
        public LogicalShift(Element parent, int id)
            : base(parent, id, "LogicalShift")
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

            Terminal toShiftValue = InputTerminals.ElementAt(0);
            Terminal shiftAmountValue = InputTerminals.ElementAt(1);
            Terminal resultValue = OutputTerminals.First();

            if (resultValue.IsOutputWired)
            {
                Label negativeShiftAmountLabel = generator.DefineLabel();
                Label doneLabel = generator.DefineLabel();

                // This stack order matters. The shift amount is pushed first and the value second.
                // The value's Int32 copy is then tested for sign, so the branch depends on the
                // value being shifted, not on the shift amount.
                shiftAmountValue.LoadOnStack(generator);
                toShiftValue.LoadOnStack(generator);
                toShiftValue.LoadOnStack(generator);
                generator.ConvertStackValue(toShiftValue.GetStackType(), BuiltinDataType.Int32);
                generator.Emit(OpCodes.Ldc_I4_0);
                generator.EmitTypedOp(OpCodes.Blt_S, negativeShiftAmountLabel, BuiltinDataType.Int32);
                generator.Emit(OpCodes.Shl);
                generator.Emit(OpCodes.Br_S, doneLabel);
                generator.MarkLabel(negativeShiftAmountLabel);
                // On the negative branch, neg negates the value, and shr_un then shifts the
                // original shift-amount operand, so the operand roles are swapped.
                generator.Emit(OpCodes.Neg);
                generator.Emit(OpCodes.Shr_Un);
                generator.MarkLabel(doneLabel);

                resultValue.StoreFromStack(generator);
            }

            Compiled = true;
        }
    }
}
