using System.Linq;
using System.Reflection.Emit;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// Primitive IsGreaterThan0 (x > 0).
    /// </summary>
    public class IsGreaterThan0 : Primitive
    {
        #region Construction/Disposal
        /// <summary>Constructor for SDD Class</summary>
        /// <param name="parent">Diagram object.</param>
        /// <param name="id">ID string.</param>
        public IsGreaterThan0(Element parent, int id) :
            base(parent, id, nameof(IsGreaterThan0))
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
            var x = InputTerminals.ElementAt(0);
            var dataType = x.TerminalType;

            x.LoadOnStack(generator);
            generator.EnforceRangeIfFloatingPoint(dataType);
            generator.LoadConstantOnTheStack(0, dataType);
            // For NaN, Cgt is false, so the output is false.
            generator.EmitTypedOp(OpCodes.Cgt, dataType);

            ReturnTerminal.OutputWire.StoreFromStack(generator);

            Compiled = true;
        }
    }
}
