/*
 * Emits a division of two wired inputs and stores the quotient through the return terminal's
 * output wire.
 */
using System.Diagnostics.CodeAnalysis;
using System.Reflection.Emit;
using NationalInstruments.SourceModel.DataTypes;
using System.Linq;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    public class Divide : Primitive
    {
        public Divide(Element parent, int id)
            : base(parent, id, "Divide")
        {
        }

        /// <summary>
        /// Compiles the model into the method using the provided IL generator.
        /// </summary>
        /// <param name="generator">The IL generator to build the method.</param>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");
            LogicException.Assert(InputTerminals.Count() == 2);
            LogicException.Assert(OutputTerminals.Count() <= 1);
            LogicException.Assert(ReturnTerminal != null);
            // Operand order matters: IL div divides the first pushed value by the second, so input
            // 0 is the dividend and input 1 the divisor.
            InputTerminals.ElementAt(0).LoadOnStack(generator);
            InputTerminals.ElementAt(1).LoadOnStack(generator);
            // The typed op is chosen from the first input's type only.
            generator.EmitTypedOp(OpCodes.Div, InputTerminals.ElementAt(0).TerminalType);
            ReturnTerminal.OutputWire.StoreFromStack(generator);
            Compiled = true;
        }
    }
}
