using System;
using System.Linq;
using System.Reflection.Emit;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// LabVIEW 'IsNotEqualToZero?' primitive.
    /// </summary>
    public class IsNotEqualToZero : Primitive
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">The node's parent element</param>
        /// <param name="id">The ID of the node to be created</param>
        public IsNotEqualToZero(Element parent, int id)
            : base(parent, id, "IsNotEqualToZero")
        {
        }

        /// <summary>
        /// Compile the primitive into IL.
        /// </summary>
        /// <param name="generator">Input parameter. The IL generator for the current method, provided by the owning VI.</param>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");

            LogicException.Assert(InputTerminals.Count() == 1);
            LogicException.Assert(OutputTerminals.Count() <= 1);
            LogicException.Assert(ReturnTerminal != null);

            IDataType commonType = InputTerminals.ElementAt(0).TerminalType;
            InputTerminals.ElementAt(0).LoadOnStack(generator);
            generator.EnforceRangeIfFloatingPoint(commonType);
            generator.LoadConstantOnTheStack(0, commonType);
            // Ceq with zero followed by comparison with false inverts the result; for NaN Ceq is
            // false, so NaN reports not equal to zero.
            generator.Emit(OpCodes.Ceq);
            generator.Emit(OpCodes.Ldc_I4_0);   // Load value 0
            generator.Emit(OpCodes.Ceq);        // Equals to FALSE
            ReturnTerminal.OutputWire.StoreFromStack(generator);
            Compiled = true;
        }
    }
}
