using NationalInstruments.SourceModel.DataTypes;
using System.Reflection.Emit;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// Primitive IsLess (x1 &lt; x2).
    /// </summary>
    public class IsLess : ComparisonPrimitive
    {
        #region Construction/Disposal
        /// <summary>Constructor for SDD Class</summary>
        /// <param name="parent">Diagram object.</param>
        /// <param name="id">ID string.</param>
        public IsLess(Element parent, int id) :
            base(parent, id, nameof(IsLess), true)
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

                // With Clt, a NaN operand on either side gives false.
                generator.EmitTypedOp(OpCodes.Clt, firstType);
            }
            else
            {
                tempCompareResult = generator.EmitCompare(firstInput, secondInput);
                tempCompareResult.LoadOnStack(generator);
                generator.Emit(OpCodes.Ldc_I4_0);
                // A negative EmitCompare result means the first operand is the smaller.
                generator.EmitTypedOp(OpCodes.Clt, BuiltinDataType.Int32);
            }
            output.StoreFromStack(generator);
            return tempCompareResult;
        }
        #endregion
    }
}
