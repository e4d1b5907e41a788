using System;
using System.Reflection.Emit;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// This primitive accepts any two input types and compares them to find out if they are not equals.
    /// User should make sure that both values being compared are of a type which has instance methods, eg. Int,
    /// otherwise if this primitive is supposed to compare arrays like string[], it could only compare the array's
    /// reference handle.
    /// </summary>
    public class IsNotEqual : ComparisonPrimitive
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">Parent node that owns us</param>
        /// <param name="id">Node Id</param>
        public IsNotEqual(Element parent, int id)
            : base(parent, id, "IsNotEqual", true)
        {
        }

        /// <summary>
        /// Create the instructions to compare two inputs and store the resultant in the output.
        /// This is for scalar comparison.
        /// </summary>
        /// <param name="generator">IL Generator assigned to the method that we are currently emitting</param>
        /// <param name="firstInput">First input to compare.</param>
        /// <param name="secondInput">Second input to compare.</param>
        /// <param name="output">Output for storing the resultant Boolean.</param>
        /// <param name="needNotEqual">Is unequal conditional store necassary?</param>
        internal override IStackObject EmitCompareScalar(ILGeneratorWrapper generator, IStackObject firstInput, IStackObject secondInput, IStackObject output, bool needNotEqual)
        {
            IStackObject unequalConditional = null;
            // Inequality is built as the negation of the shared equality emission so both
            // primitives agree on what counts as equal.
            IsEqual.EmitIsEqual(generator, firstInput, secondInput);
            generator.Emit(OpCodes.Ldc_I4_0);
            generator.Emit(OpCodes.Ceq);
            output.StoreFromStack(generator);
            // Only when the caller asks for it is the stored output returned as the not-equal
            // conditional; otherwise null is returned.
            if (needNotEqual)
            {
                unequalConditional = output;
            }

            return unequalConditional;
        }
    }
}
