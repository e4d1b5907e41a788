using System;
using System.Linq;
using System.Reflection.Emit;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// LabVIEW 'IsLessThan0?' primitive.
    /// </summary>
    public class IsLessThan0 : Primitive
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">The node's parent element</param>
        /// <param name="id">The ID of the node to be created</param>
        public IsLessThan0(Element parent, int id)
            : base(parent, id, "IsLessThan0")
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

            // Terminals[0] is read here while the else branch uses the first input terminal; both
            // must be the input for the type check to hold.
            IDataType inputType = Terminals[0].TerminalType;

            // An unsigned value can never be below zero, so the result is the constant false and
            // the input is never loaded.
            if (inputType.IsUnsignedInteger())
            {
                generator.Emit(OpCodes.Ldc_I4_0);
            }
            else
            {
                IDataType commonType = InputTerminals.ElementAt(0).TerminalType;
                InputTerminals.ElementAt(0).LoadOnStack(generator);
                generator.EnforceRangeIfFloatingPoint(commonType);
                generator.LoadConstantOnTheStack(0, commonType);
                // Clt is false for NaN, so a NaN input reports not less than zero without extra
                // handling.
                generator.EmitTypedOp(OpCodes.Clt, commonType);
            }

            ReturnTerminal.OutputWire.StoreFromStack(generator);
            Compiled = true;
        }
    }
}
