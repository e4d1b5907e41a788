/*
 * Emits IL for a two-input And node. Both inputs are pushed in order and combined with the CIL And
 * opcode, then the result is stored through the return terminal's wire and the node is marked
 * compiled.
 */
using System;
using System.Linq;

using System.Reflection.Emit;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// LifeCycle: Single-Thread only
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "And", Justification = "TODO")]
    public class And : Primitive
    {
        /// <summary>
        /// Simple constructor
        /// </summary>
        /// <param name="parent">Parent element</param>
        /// <param name="id">Identifier</param>
        public And(Element parent, int id)
            : base(parent, id, "And")
        {
        }

        /// <summary>
        /// Generates Common Intermediate Language (CIL)
        /// </summary>
        /// <param name="generator">Generator owner</param>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");

            // Exactly two inputs and a return terminal are required, and at most one output is
            // allowed.
            LogicException.Assert(InputTerminals.Count() == 2);
            LogicException.Assert(OutputTerminals.Count() <= 1);
            LogicException.Assert(ReturnTerminal != null);

            InputTerminals.ElementAt(0).LoadOnStack(generator);
            InputTerminals.ElementAt(1).LoadOnStack(generator);

            // CIL And works bit by bit on the two values, so operands of 0 or 1 give the logical
            // and, while wider integers combine each bit, e.g. 6 & 3 = 2.
            generator.Emit(OpCodes.And);            // input0 & input1

            ReturnTerminal.OutputWire.StoreFromStack(generator);
            Compiled = true;
        }
    }
}
