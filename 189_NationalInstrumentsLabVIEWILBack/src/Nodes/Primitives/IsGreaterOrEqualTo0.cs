using System.Linq;
using System.Reflection.Emit;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// Primitive IsGreaterOrEqualTo0 (x >= 0).
    /// </summary>
    public class IsGreaterOrEqualTo0 : Primitive
    {
        #region Construction/Disposal
        /// <summary>Constructor for SDD Class</summary>
        /// <param name="parent">Diagram object.</param>
        /// <param name="id">ID string.</param>
        public IsGreaterOrEqualTo0(Element parent, int id) :
            base(parent, id, nameof(IsGreaterOrEqualTo0))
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
            LogicException.Assert(OutputTerminals.Count() <= 1);
            LogicException.Assert(ReturnTerminal != null);

            // In current implementation, each terminal is assumed to be unique
            if( NumericDataTypeHelper.IsUnsignedInteger(Terminals[0].TerminalType) )
            {
                // x >= 0 is always true if x is unsigned
                generator.Emit(OpCodes.Ldc_I4_1);
            }
            else
            {
                var x = InputTerminals.ElementAt(0);
                var dataType = x.TerminalType;

                x.LoadOnStack(generator);
                generator.EnforceRangeIfFloatingPoint(dataType);
                generator.LoadConstantOnTheStack(0, dataType);
                // Clt_Un followed by the negation makes NaN give false, because an unordered
                // compare counts as "less".
                generator.EmitTypedOp(NumericDataTypeHelper.IsFloatingPoint(dataType) ? OpCodes.Clt_Un : OpCodes.Clt, dataType);
                generator.Emit(OpCodes.Ldc_I4_0);
                generator.Emit(OpCodes.Ceq);
            }
            ReturnTerminal.OutputWire.StoreFromStack(generator);

            Compiled = true;
        }
    }
}
