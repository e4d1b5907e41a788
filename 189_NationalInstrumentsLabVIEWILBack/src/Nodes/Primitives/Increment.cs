using System;
using System.Linq;
using NationalInstruments.LabVIEW.ILBackEndCompiler.Model;
using System.Reflection.Emit;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// This primitive takes an input and returns something that is one greater than the input.
    /// </summary>
    public class Increment : Primitive
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="id"></param>
        public Increment(Element parent, int id)
            : base(parent, id, "Increment")
        {}

        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");
            // Exactly one input is required; output terminals are only checked for at most one,
            // and the result goes out through ReturnTerminal.
            LogicException.Assert(InputTerminals.Count() == 1);
            LogicException.Assert(OutputTerminals.Count() <= 1);
            LogicException.Assert(ReturnTerminal != null);

            // Get input on stack
            InputTerminals.ElementAt(0).LoadOnStack(generator);

            // Add 1 to the input
            IDataType terminalType = InputTerminals.ElementAt(0).TerminalType;
            // The constant takes the input's type so the add works on matching operand types, for
            // example 41 becomes 42.
            generator.LoadConstantOnTheStack(1, terminalType);
            // Integer add wraps on overflow without an exception, since no overflow-checked opcode
            // is used.
            generator.Emit(OpCodes.Add);
            ReturnTerminal.OutputWire.StoreFromStack(generator);

            Compiled = true;
        }
    }
}
