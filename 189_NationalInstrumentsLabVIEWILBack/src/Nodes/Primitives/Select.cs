using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection.Emit;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// The Select primitive returns the value of t if the value of s is TRUE or the value of f if s is FALSE.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Select", Justification = "TODO")]
    public class Select : Primitive
    {
        /// <summary>
        /// Initializes a new instance of the Select class.
        /// </summary>
        /// <param name="parent">The Element to which the Node is matched.</param>
        /// <param name="id">Numerical identifier used to map the Node to its corresponding Node.</param>
        public Select(Element parent, int id) : base(parent, id, "Select")
        {
        }

        /// <summary>
        /// Compiles the node.
        /// </summary>
        /// <param name="generator">Used to generate the Intermediate Language code.</param>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");

            // Inputs are true value, condition, false value, in that order.
            LogicException.Assert(InputTerminals.Count() == 3);
            LogicException.Assert(OutputTerminals.Count() == 1);
            LogicException.Assert(ReturnTerminal != null);

            // Result = (Condition) ? RightTrue : LeftFalse

            Label selectTrueLabel = generator.DefineLabel();
            Label selectEndLabel = generator.DefineLabel();

            // First the condition.
            InputTerminals.ElementAt(1).LoadOnStack(generator);

            // Jump to case for select true
            generator.Emit(OpCodes.Brtrue_S, selectTrueLabel);

            // Load the False value onto the IL stack
            InputTerminals.ElementAt(2).LoadOnStack(generator);

            // Jump to the select end label.
            generator.Emit(OpCodes.Br_S, selectEndLabel);

            generator.MarkLabel(selectTrueLabel);

            // Load the True value onto the IL Stack
            InputTerminals.ElementAt(0).LoadOnStack(generator);

            // Emit the select end label
            generator.MarkLabel(selectEndLabel);

            // Both branches leave one value on the stack, stored once at the join.
            ReturnTerminal.OutputWire.StoreFromStack(generator);

            Compiled = true;
        }
    }
}
