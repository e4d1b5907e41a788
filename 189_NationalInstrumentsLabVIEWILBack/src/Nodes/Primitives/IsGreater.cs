using NationalInstruments.SourceModel.DataTypes;
using System.Reflection.Emit;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// Primitive IsGreater (x1 > x2).
    /// </summary>
    public class IsGreater : ComparisonPrimitive
    {
        #region Construction/Disposal
        /// <summary>Constructor for SDD Class</summary>
        /// <param name="parent">Diagram object.</param>
        /// <param name="id">ID string.</param>
        public IsGreater(Element parent, int id) :
            base(parent, id, nameof(IsGreater), true)
        {
        }
        #endregion

        #region ComparisonPrimitive Member Functions
        /// <summary>
        /// Emits the scalar to scalar comparison compiler: firstInput and secondInput are compared, 
        /// and output is a Boolean value indicating the result of the comparison.
        /// </summary>
        /// <param name="generator">IL generator wrapper.</param>
        /// <param name="firstInput">First value for comparison.</param>
        /// <param name="secondInput">Second value for comparison.</param>
        /// <param name="output">Boolean output described above.</param>
        /// <param name="needNotEqual">Whether a not-equal result is needed.</param>
        /// <returns>The intermediate stack object containing the actual comparison result.</returns>
        internal override IStackObject EmitCompareScalar(ILGeneratorWrapper generator, IStackObject firstInput, IStackObject secondInput,
                                                            IStackObject output, bool needNotEqual)
        {
            LocalStackObject tempCompareResult = null;
            var firstType = firstInput.GetStackType();

            if (firstType.IsPrimitive)
            {
                if (needNotEqual)
                {
                    var msg = "Not Equal check skipped on primitive types";
                    throw new System.NotImplementedException(msg);
                }

                firstInput.LoadOnStack(generator);
                generator.EnforceRangeIfFloatingPoint(firstType);
                secondInput.LoadOnStack(generator);
                generator.EnforceRangeIfFloatingPoint(firstType);

                generator.EmitTypedOp(OpCodes.Cgt, firstType);
            }
            else
            {
                // Non-primitive operands go through EmitCompare, whose sign is tested against 0.
                // The raw result is returned so the aggregate loop can stop on any nonzero value.
                tempCompareResult = generator.EmitCompare(firstInput, secondInput);
                tempCompareResult.LoadOnStack(generator);
                generator.Emit(OpCodes.Ldc_I4_0);
                generator.EmitTypedOp(OpCodes.Cgt, BuiltinDataType.Int32);
            }
            output.StoreFromStack(generator);
            return tempCompareResult;
        }
        #endregion
    }
}
