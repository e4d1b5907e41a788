using System.Linq;
using System.Reflection.Emit;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// Primitive IsEqualToZero (x == 0).
    /// </summary>
    public class IsEqualToZero : Primitive
    {
        #region Construction/Disposal
        /// <summary>Constructor for SDD Class</summary>
        /// <param name="parent">Diagram object.</param>
        /// <param name="id">ID string.</param>
        public IsEqualToZero(Element parent, int id) :
            base(parent, id, nameof(IsEqualToZero))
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
            // Floating-point input is normalized before Ceq against a zero of the same type.
            generator.EnforceRangeIfFloatingPoint(dataType);
            generator.LoadConstantOnTheStack(0, dataType);
            generator.Emit(OpCodes.Ceq);

            // The result is stored through the return terminal's wire. The output-wired check that
            // other primitives make is not made here.
            ReturnTerminal.OutputWire.StoreFromStack(generator);

            Compiled = true;
        }
    }
}
