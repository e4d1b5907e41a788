using System;
using System.Linq;
using System.Reflection.Emit;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// The ExclusiveOr primitive.
    /// </summary>
    public class ExclusiveOr : Primitive
    {
        #region Constructor
        /// <summary>
        /// Constructor of the node.
        /// </summary>
        /// <param name="parent">The parent element of the Primitive.</param>
        /// <param name="id">The id of the Primitive.</param>
        public ExclusiveOr(Element parent, int id)
            : base(parent, id, "ExclusiveOr")
        {
        }
        #endregion

        /// <summary>
        /// Generates the code. 
        /// </summary>
        /// <param name="generator">The CIL generator.</param>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");

            // Xor works on bits, so the same code gives logical XOR for Booleans and bitwise XOR
            // for integers.
            LogicException.Assert((InputTerminals.Count() == 2));
            LogicException.Assert((OutputTerminals.Count() <= 1));
            LogicException.Assert((ReturnTerminal != null));

            InputTerminals.ElementAt(0).LoadOnStack(generator);
            InputTerminals.ElementAt(1).LoadOnStack(generator);
            generator.Emit(OpCodes.Xor);
            // The result is always stored, even when the output is not wired.
            ReturnTerminal.OutputWire.StoreFromStack(generator);
            Compiled = true;
        }
    }
}
