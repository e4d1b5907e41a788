/*
 * Emits IL for NOR: the two inputs are ORed and the result is negated, logically for Boolean
 * inputs and bitwise otherwise, then stored on the return terminal's wire.
 */
using System;
using System.Linq;
using System.Reflection.Emit;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// Primitive node representing the not or primitive
    /// </summary>
    public class NotOr : Primitive
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NotOr"/> class.
        /// </summary>
        /// <param name="parent">The parent element.</param>
        /// <param name="id">The element ID.</param>
        public NotOr(Element parent, int id)
            : base(parent, id, "NotOr")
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
            generator.Emit(OpCodes.Or);
            // Only the first input's type chooses the negation. For Booleans, false OR false = 0,
            // which ceq with 0 turns into 1; any true input yields 0.
            if (InputTerminals.First().TerminalType == BuiltinDataType.Boolean)
            {
                generator.Emit(OpCodes.Ldc_I4_0);
                generator.Emit(OpCodes.Ceq);
            }
            else
            {
                // Example: 4 OR 1 = 5, whose bitwise complement is -6.
                generator.Emit(OpCodes.Not);
            }

            ReturnTerminal.OutputWire.StoreFromStack(generator);
            Compiled = true;
        }
    }
}
