using System.Linq;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// The Implies primitive.
    /// </summary>
    public class Implies : Primitive
    {
        #region Constructor
        /// <summary>
        /// Constructor of the node.
        /// </summary>
        /// <param name="parent">The parent element of the Primitive.</param>
        /// <param name="id">The id of the Primitive.</param>
        public Implies(Element parent, int id)
            : base(parent, id, "Implies")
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

            LogicException.Assert((InputTerminals.Count() == 2));
            LogicException.Assert((OutputTerminals.Count() <= 1));
            LogicException.Assert((ReturnTerminal != null));

            InputTerminals.ElementAt(0).LoadOnStack(generator);
            // Booleans are negated by comparing to 0, since bitwise not on 1 would give -2, which
            // is not false.
            if (InputTerminals.First().TerminalType == NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Boolean)
            {
                generator.Emit(System.Reflection.Emit.OpCodes.Ldc_I4_0);
                generator.Emit(System.Reflection.Emit.OpCodes.Ceq);
            }
            else
            {
                // Integers use bitwise not, so implication is computed bit by bit as (~a) | b.
                generator.Emit(System.Reflection.Emit.OpCodes.Not);
            }
            InputTerminals.ElementAt(1).LoadOnStack(generator);
            generator.Emit(System.Reflection.Emit.OpCodes.Or);
            ReturnTerminal.OutputWire.StoreFromStack(generator);
            Compiled = true;
        }
    }
}
