/*
 * Emits IL for XNOR: the two inputs are XORed and the result is negated, logically for Boolean
 * inputs and bitwise otherwise, then stored on the return terminal's wire.
 */
using System;
using System.Linq;
using System.Reflection.Emit;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// Primitive node representing the not exclusive or primitive
    /// </summary>
    public class NotExclusiveOr : Primitive
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NotExclusiveOr"/> class.
        /// </summary>
        /// <param name="parent">The parent element.</param>
        /// <param name="id">The element ID.</param>
        public NotExclusiveOr(Element parent, int id)
            : base(parent, id, "NotExclusiveOr")
        {
        }

        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");
            LogicException.Assert(InputTerminals.Count() == 2);
            LogicException.Assert(OutputTerminals.Count() <= 1);
            LogicException.Assert(ReturnTerminal != null);
            InputTerminals.ElementAt(0).LoadOnStack(generator);
            InputTerminals.ElementAt(1).LoadOnStack(generator);
            generator.Emit(OpCodes.Xor);
            // Only the first input's type chooses the negation. For Booleans, XOR gives 1 when the
            // inputs differ; ceq with 0 maps that to 0 and equal inputs to 1.
            if (InputTerminals.First().TerminalType == BuiltinDataType.Boolean)
            {
                generator.Emit(OpCodes.Ldc_I4_0);
                generator.Emit(OpCodes.Ceq);
            }
            else
            {
                // Example: 6 XOR 3 = 5, whose bitwise complement is -6.
                generator.Emit(OpCodes.Not);
            }

            ReturnTerminal.OutputWire.StoreFromStack(generator);
            Compiled = true;
        }
    }
}
