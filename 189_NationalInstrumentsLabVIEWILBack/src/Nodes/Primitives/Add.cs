using System;
using System.Linq;
using System.Reflection.Emit;
using NationalInstruments.SourceModel;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// LifeCycle: Single-Thread only
    /// </summary>
    public class Add : Primitive
    {
        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="id">Identifier</param>
        /// <param name="parent">Parent element</param>
        public Add(Element parent, int id)
            : base(parent, id, "Add")
        {
        }

        /// <summary>
        /// Generates Common Intermediate Language (CIL)
        /// </summary>
        /// <param name="generator">Generator owner</param>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");

            // Add is strictly binary, and the result goes through ReturnTerminal, so at most one
            // output terminal is expected.
            LogicException.Assert(InputTerminals.Count() == 2);
            LogicException.Assert(OutputTerminals.Count() <= 1);
            LogicException.Assert(ReturnTerminal != null);

            InputTerminals.ElementAt(0).LoadOnStack(generator);
            InputTerminals.ElementAt(1).LoadOnStack(generator);

            // The IL add does not check for overflow, so integer sums wrap. For example,
            // 2147483647 + 1 gives -2147483648 for Int32.
            generator.Emit(OpCodes.Add);                   // input0 + input1

            // The sum must still be on the stack here, because StoreFromStack consumes it.
            ReturnTerminal.OutputWire.StoreFromStack(generator);
            Compiled = true;
        }
    }
}
