using System;
using System.Linq;
using System.Reflection.Emit;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// Primitive node representing the multiply primitive
    /// </summary>
    public class Multiply : Primitive
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Multiply"/> class.
        /// </summary>
        /// <param name="parent">The parent element.</param>
        /// <param name="id">The element ID.</param>
        public Multiply(Element parent, int id)
            : base(parent, id, "Multiply")
        {
        }

        /// <summary>
        /// Emits the IL mul instruction on both inputs. Integer overflow wraps rather than
        /// throwing, because mul has no overflow check. The result is always stored through the
        /// return terminal's wire.
        /// </summary>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");
            LogicException.Assert(InputTerminals.Count() == 2);
            LogicException.Assert(OutputTerminals.Count() <= 1);
            LogicException.Assert(ReturnTerminal != null);
            InputTerminals.ElementAt(0).LoadOnStack(generator);
            InputTerminals.ElementAt(1).LoadOnStack(generator);
            // Both operands are assumed to be the same stack type, because no conversion is
            // emitted before the multiplication.
            generator.Emit(OpCodes.Mul);
            ReturnTerminal.OutputWire.StoreFromStack(generator);
            Compiled = true;
        }
    }
}
