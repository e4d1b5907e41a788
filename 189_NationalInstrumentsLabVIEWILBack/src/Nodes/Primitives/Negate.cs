using System;
using System.Linq;
using System.Reflection.Emit;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// Primitive node representing the negate primitive
    /// </summary>
    public class Negate : Primitive
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Negate"/> class.
        /// </summary>
        /// <param name="parent">The parent element.</param>
        /// <param name="id">The element ID.</param>
        public Negate(Element parent, int id)
            : base(parent, id, "Negate")
        {
        }

        /// <summary>
        /// Emits the IL neg instruction. For the most negative signed integer this wraps back to
        /// the same value, because neg has no overflow check.
        /// </summary>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");
            LogicException.Assert(InputTerminals.Count() == 1);
            LogicException.Assert(OutputTerminals.Count() == 1);
            LogicException.Assert(ReturnTerminal != null);
            InputTerminals.ElementAt(0).LoadOnStack(generator);
            generator.Emit(OpCodes.Neg);
            ReturnTerminal.OutputWire.StoreFromStack(generator);
            Compiled = true;
        }
    }
}
