/*
 * Emits IL that negates one input and stores the result on the return terminal's wire. The first
 * input's terminal type chooses between logical negation for Booleans and bitwise complement for
 * everything else.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection.Emit;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// Primitive node representing the not primitive
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Not", Justification = "TODO")]
    public class Not : Primitive
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Not"/> class.
        /// </summary>
        /// <param name="parent">The parent element.</param>
        /// <param name="id">The element ID.</param>
        public Not(Element parent, int id)
            : base(parent, id, "Not")
        {
        }

        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");
            LogicException.Assert(InputTerminals.Count() == 1);
            LogicException.Assert(OutputTerminals.Count() <= 1);
            LogicException.Assert(ReturnTerminal != null);
            // The input is pushed before the type test, so both negation forms operate on it.
            InputTerminals.ElementAt(0).LoadOnStack(generator);
            
            var type = InputTerminals.First().TerminalType;
            // Booleans are compared with false instead of using the not opcode. ceq yields 1 for
            // false and 0 for true, while a bitwise not of 1 gives -2, which is still nonzero.
            if (type == BuiltinDataType.Boolean)
            {
                generator.LoadConstantOnTheStack(false);
                generator.Emit(OpCodes.Ceq);
            }
            else
            {
                // Bitwise complement: for example, 5 (binary 101) becomes -6 as a 32-bit integer.
                generator.Emit(OpCodes.Not);
            }

            ReturnTerminal.OutputWire.StoreFromStack(generator);
            Compiled = true;
        }
    }
}
