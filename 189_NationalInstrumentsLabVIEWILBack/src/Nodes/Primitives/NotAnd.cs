/*
 * Emits IL for NAND: the two inputs are ANDed and the result is negated, logically for Boolean
 * inputs and bitwise otherwise, then stored on the return terminal's wire.
 */
using System;
using System.Linq;
using System.Reflection.Emit;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// Primitive node representing the Not And primitive
    /// </summary>
    public class NotAnd : Primitive
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NotAnd"/> class.
        /// </summary>
        /// <param name="parent">The parent element.</param>
        /// <param name="id">The element ID.</param>
        public NotAnd(Element parent, int id)
            : base(parent, id, "NotAnd")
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
            generator.Emit(OpCodes.And);
            // Only the first input's type chooses the negation. For Booleans, ceq with 0 turns
            // true AND true = 1 into 0, and any 0 result into 1.
            if (InputTerminals.First().TerminalType == BuiltinDataType.Boolean)
            {
                generator.Emit(OpCodes.Ldc_I4_0);
                generator.Emit(OpCodes.Ceq);
            }
            else
            {
                // Example: 12 AND 10 = 8, whose bitwise complement is -9.
                generator.Emit(OpCodes.Not);
            }

            ReturnTerminal.OutputWire.StoreFromStack(generator);
            Compiled = true;
        }
    }
}
