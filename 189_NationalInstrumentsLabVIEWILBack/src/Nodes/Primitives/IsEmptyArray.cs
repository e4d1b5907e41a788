using System.Linq;
using System.Reflection.Emit;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// Primitive IsEmptyArray.
    /// </summary>
    public class IsEmptyArray : Primitive
    {
        #region Construction/Disposal
        /// <summary>Constructor for SDD Class</summary>
        /// <param name="parent">Diagram object.</param>
        /// <param name="id">ID string.</param>
        public IsEmptyArray(Element parent, int id) :
            base(parent, id, nameof(IsEmptyArray))
        {
        }
        #endregion

        /// <summary>
        /// Function for compiling the primitive.
        /// </summary>
        /// <param name="generator">IL Generator.</param>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, nameof(generator));

            // Inputs and outputs count should be static
            LogicException.Assert(InputTerminals.Count() == 1);
            LogicException.Assert(OutputTerminals.Count() == 1);

            // Output may be not connected.
            var x = InputTerminals.First();
            var y = OutputTerminals.First();
            if (y.IsOutputWired)
            {
                var isEmptyArray = generator.DefineLabel();
                var done = generator.DefineLabel();

                // Check for empty array
                x.LoadOnStack(generator);
                // A null array counts as empty, in the same way as a zero length.
                generator.Emit(OpCodes.Brfalse, isEmptyArray);
                // The array is empty when any dimension has length zero, for example a 3x0 2D
                // array. Each dimension exits on the first zero.
                for (int i = 0; i < x.TerminalType.GetArrayRank(); ++i)
                {
                    generator.EmitGetLength(x, i, false);
                    generator.Emit(OpCodes.Brfalse, isEmptyArray);
                }

                // Not empty
                generator.Emit(OpCodes.Ldc_I4_0);
                generator.Emit(OpCodes.Br_S, done);

                // Both branches reach done with exactly one int32 on the stack, which the single
                // store below consumes.
                generator.MarkLabel(isEmptyArray);
                // Empty array
                generator.Emit(OpCodes.Ldc_I4_1);

                generator.MarkLabel(done);
                y.StoreFromStack(generator);
            }
            Compiled = true;
        }
    }
}
