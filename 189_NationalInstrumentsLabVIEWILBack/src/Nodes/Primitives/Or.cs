/*
 * Emits IL for a two-input Or node. Both inputs are pushed in order, combined with the CIL or
 * instruction, and the result is stored through the return terminal's output wire.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection.Emit;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Or", Justification = "TODO")]
    public class Or : Primitive
    {
        public Or(Element parent, int id) : base(parent, id, "Or")
        {
        }

        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");
            LogicException.Assert(InputTerminals.Count() == 2);
            // At most one output terminal is allowed, but a return terminal must exist, because
            // the result is written through its output wire.
            LogicException.Assert(OutputTerminals.Count() <= 1);
            LogicException.Assert(ReturnTerminal != null);

            InputTerminals.ElementAt(0).LoadOnStack(generator);
            InputTerminals.ElementAt(1).LoadOnStack(generator);
            // Bitwise OR of the two stacked values, so 12 (1100) and 10 (1010) give 14 (1110).
            generator.Emit(OpCodes.Or);
            ReturnTerminal.OutputWire.StoreFromStack(generator);
            Compiled = true;
        }
    }
}
