using System;
using System.Linq;
using System.Reflection.Emit;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// LabVIEW 'IsLessOrEqualTo0?' primitive that checks whether the given value is less than or equal to zero.
    /// </summary>
    public class IsLessOrEqualTo0 : Primitive
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">The node's parent element</param>
        /// <param name="id">The ID of the node to be created</param>
        public IsLessOrEqualTo0(Element parent, int id)
            : base(parent, id, "IsLessOrEqualTo0")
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

            IDataType inputType = InputTerminals.ElementAt(0).TerminalType;
            InputTerminals.ElementAt(0).LoadOnStack(generator);
            generator.EnforceRangeIfFloatingPoint(inputType);
            // The zero constant is typed like the input so both operands of the comparison share
            // one stack type.
            generator.LoadConstantOnTheStack(0, inputType);
            // Cgt_Un makes NaN compare as greater, so after the negation NaN gives false rather
            // than true.
            generator.EmitTypedOp(inputType.IsFloatingPoint() ? OpCodes.Cgt_Un : OpCodes.Cgt, inputType);
            generator.Emit(OpCodes.Ldc_I4_0);   // Load value 0
            generator.Emit(OpCodes.Ceq);        // Equals to FALSE
            ReturnTerminal.OutputWire.StoreFromStack(generator);
            Compiled = true;
        }
    }
}
