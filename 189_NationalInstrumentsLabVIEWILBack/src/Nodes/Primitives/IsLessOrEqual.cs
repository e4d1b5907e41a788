using System;
using System.Reflection.Emit;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// LabVIEW 'IsLessOrEqual?' primitive.
    /// The first input is compared to the second input using the ">" comparator.
    /// The result is negated (the resultant is whether the first is greater than the second) to
    /// result in IsLessOrEqual.
    /// </summary>
    public class IsLessOrEqual : ComparisonPrimitive
    {
        /// <summary>
        /// Primative Constructor
        /// </summary>
        /// <param name="parent">The node's parent element</param>
        /// <param name="id">The ID of the node to be created</param>
        public IsLessOrEqual(Element parent, int id)
            : base(parent, id, "IsLessOrEqual", true)
        {
        }

        /// <summary>
        /// Create the instructions to compare two inputs and store the resultant in the output.
        /// This is for scalar comparison.
        /// </summary>
        /// <param name="generator">IL Generator assigned to the method that we are currently emitting</param>
        /// <param name="firstInput">First input to compare</param>
        /// <param name="secondInput">Second input to compare</param>
        /// <param name="output">Output to store the resultant Boolean</param>
        /// <param name="needNotEqual">Not supported for primitive types</param>
        internal override IStackObject EmitCompareScalar(ILGeneratorWrapper generator, IStackObject firstInput, IStackObject secondInput, IStackObject output, bool needNotEqual)
        {
            LocalStackObject nonPrimitiveComparison = null;
            IDataType inputsDataType = firstInput.GetStackType();
            if (inputsDataType.IsPrimitive)
            {
                if (needNotEqual)
                {
                    // Primitive comparison leaves no separate ordering value to test for
                    // inequality, so the request is rejected.
                    throw new NotImplementedException("Not Equal check skipped on primitive types");
                }

                firstInput.LoadOnStack(generator);
                generator.EnforceRangeIfFloatingPoint(inputsDataType);
                secondInput.LoadOnStack(generator);
                generator.EnforceRangeIfFloatingPoint(inputsDataType);

                // Cgt_Un on floats is true when either value is NaN, so negating it makes a NaN
                // comparison yield false, matching IEEE "not less or equal".
                generator.EmitTypedOp(inputsDataType.IsFloatingPoint() ? OpCodes.Cgt_Un : OpCodes.Cgt, inputsDataType);
                generator.Emit(OpCodes.Ldc_I4_0);
                generator.Emit(OpCodes.Ceq);
            }
            else
            {
                // For non-primitive types EmitCompare leaves a local holding a signed ordering
                // result; the returned local lets the caller reuse it.
                nonPrimitiveComparison = generator.EmitCompare(firstInput, secondInput);
                nonPrimitiveComparison.LoadOnStack(generator);
                generator.Emit(OpCodes.Ldc_I4_0);
                // Ordering result greater than zero means first is greater; negating gives
                // less-or-equal, e.g. -1 or 0 become true.
                generator.EmitTypedOp(OpCodes.Cgt, BuiltinDataType.Int32);
                generator.Emit(OpCodes.Ldc_I4_0);
                generator.Emit(OpCodes.Ceq);
            }

            output.StoreFromStack(generator);
            return nonPrimitiveComparison;
        }
    }
}
